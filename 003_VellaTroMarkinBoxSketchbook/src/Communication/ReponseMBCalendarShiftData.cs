using System.Collections.Generic;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The calendar shifts (layout in MBCalendarShiftDataBinarizer); a shift with no code is an
    /// unused one and is left out.
    /// </summary>
    public class ReponseMBCalendarShiftData
    {
        public bool IsOk { get; private set; }
        public List<MBCalendarShiftData> Value { get; private set; } = new List<MBCalendarShiftData>();

        public ReponseMBCalendarShiftData(IRawResponse raw)
        {
            var bytesOfShift = Sizes.WordsOfCalendarShift * 2;
            IsOk = raw.IsOk && raw.Data.Count >= Sizes.NumOfCalendarShifts * bytesOfShift;
            for (var i = 0; IsOk && i < Sizes.NumOfCalendarShifts; i++)
            {
                var shift = MBCalendarShiftDataBinarizer.ToData(raw.Data, i * bytesOfShift);
                if (shift.Code != 0)
                {
                    Value.Add(shift);
                }
            }
        }
    }
}
