/*
 * Groups five typed stores over one MBCalendarShiftData: the shift code as a char, and the
 * starting and ending hour and minute as bytes. Each store reads and writes the matching property
 * of that one instance through lambdas, so all five share and change the same data object.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftStore
    {
        public CalendarShiftCodeStore CodeStore;
        public CalendarShiftStartingHourStore StartingHourStore;
        public CalendarShiftStartingMinuteStore StartingMinuteStore;
        public CalendarShiftEndingHourStore EndingHourStore;
        public CalendarShiftEndingMinuteStore EndingMinuteStore;

        /// <summary>
        /// Each store gets the Validate method of its own new validator instance. The lambdas
        /// capture data itself, so later changes to its properties are seen by the getters.
        /// </summary>
        public CalendarShiftStore(MBCalendarShiftData data)
        {
            CodeStore = new CalendarShiftCodeStore(new CalendarShiftCodeValidator().Validate, () => data.Code, (char value) => data.Code = value);

            StartingHourStore = new CalendarShiftStartingHourStore(new CalendarShiftStartingHourValidator().Validate, () => data.StartingHour, (byte value) => data.StartingHour = value);

            StartingMinuteStore = new CalendarShiftStartingMinuteStore(new CalendarShiftStartingMinuteValidator().Validate, () => data.StartingMinute, (byte value) => data.StartingMinute = value);

            EndingHourStore = new CalendarShiftEndingHourStore(new CalendarShiftEndingHourValidator().Validate, () => data.EndingHour, (byte value) => data.EndingHour = value);

            EndingMinuteStore = new CalendarShiftEndingMinuteStore(new CalendarShiftEndingMinuteValidator().Validate, () => data.EndingMinute, (byte value) => data.EndingMinute = value);
        }
    }
}
