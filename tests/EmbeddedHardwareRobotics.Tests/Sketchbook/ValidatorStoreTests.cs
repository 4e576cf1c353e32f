using System;
using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class SketchbookValidationTests
    {
        public static IEnumerable<object[]> DefaultFields()
        {
            yield return new object[] { (Func<ValidationResult>)(() => HorizontalText.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => YVerticalText.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => XVerticalText.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => InnerArcText.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => OuterArcText.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => QrCode.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => DataMatrix.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => Rectangle.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => Triangle.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => Circle.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => Line.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => Bypass.Constant.Create().Validate()) };
            yield return new object[] { (Func<ValidationResult>)(() => Ellipse.Constant.Create().Validate()) };
        }

        // Job 1: every kind of field is valid with its defaults.
        [Theory]
        [MemberData(nameof(DefaultFields))]
        public void DefaultFieldIsValid(Func<ValidationResult> validate)
        {
            Assert.True(validate().IsValid);
        }

        // Job 1: a code field's text may hold 50 characters, not 51.
        [Theory]
        [InlineData(50, true)]
        [InlineData(51, false)]
        public void CodeFieldTextIsLimitedTo50Characters(int length, bool valid)
        {
            var qr = QrCode.Mutable.Create();
            qr.Parameter.Text = new string('A', length);
            var dm = DataMatrix.Mutable.Create();
            dm.Parameter.Text = new string('A', length);

            foreach (var result in new[] { qr.Validate(), dm.Validate() })
            {
                Assert.Equal(valid, result.IsValid);
                Assert.Equal(!valid, result.Contains(ValidationCategory.Text, ValidationError.TextLengthOutOfRange));
            }
        }

        // Job 1: a text field leaves the limit to its TextStore.
        [Fact]
        public void TextFieldValidateLeavesTheLimitToItsStore()
        {
            var field = HorizontalText.Mutable.Create();
            field.Parameter.Text = new string('A', 51);

            Assert.True(field.Validate().IsValid);
        }

        // Job 2: power and speed in range change the parameter.
        [Fact]
        public void StoreWritesAValueInRange()
        {
            var param = MutableCircleParameter.Create();

            param.PowerStore.Value = 100;
            param.SpeedStore.Value = 50;

            Assert.Equal(100, param.Power);
            Assert.Equal(50, param.Speed);
        }

        // Job 2: out of range raises OnFailure with the result and the store, and writes nothing.
        [Theory]
        [InlineData(PowerRange.Min - 1)]
        [InlineData(PowerRange.Max + 1)]
        public void StoreRefusesPowerOutOfRange(int power)
        {
            var param = MutableRectangleParameter.Create();
            var before = param.Power;
            ValidationResult failure = null;
            object sender = null;
            param.PowerStore.OnFailure += (result, s) => { failure = result; sender = s; };

            param.PowerStore.Value = (short)power;

            Assert.Equal(before, param.Power);
            Assert.True(failure.Contains(ValidationCategory.Marking, ValidationError.PowerOutOfRange));
            Assert.Same(param.PowerStore, sender);
        }

        [Fact]
        public void StoreRefusesSpeedOutOfRange()
        {
            var param = MutableRectangleParameter.Create();
            var before = param.Speed;
            var failed = false;
            param.SpeedStore.OnFailure += (result, s) => failed = true;

            param.SpeedStore.Value = SpeedRange.Max + 1;

            Assert.True(failed);
            Assert.Equal(before, param.Speed);
        }

        // Job 2: a text field's TextStore refuses 51 characters.
        [Fact]
        public void TextStoreRefuses51Characters()
        {
            var param = MutableHorizontalTextParameter.Create();
            var before = param.Text;

            param.TextStore.Value = new string('A', 51);

            Assert.Equal(before, param.Text);
        }

        // A listener taken off is not called again.
        [Fact]
        public void RemovedListenerIsNotCalled()
        {
            var param = MutableRectangleParameter.Create();
            var calls = 0;
            ModificationListener listener = (result, s) => calls++;
            param.PowerStore.OnFailure += listener;
            param.PowerStore.Value = PowerRange.Max + 1;
            param.PowerStore.OnFailure -= listener;
            param.PowerStore.Value = PowerRange.Max + 1;

            Assert.Equal(1, calls);
        }

        // Job 3: the serial stores edit the very objects they were given.
        [Fact]
        public void SerialStoresEditTheGivenSettingAndCounter()
        {
            var setting = new MBSerialData();
            var counter = new MBSerialCounterData();
            var stores = new SerialStores(setting, counter);

            stores.FormatStore.Value = 2;
            stores.MaxValueStore.Value = 9999;
            stores.ClearingTimeMMStore.Value = 30;
            stores.CounterSerialNoStore.Value = 3;
            stores.CounterCurrentValueStore.Value = 42;

            Assert.Equal(2, setting.Format);
            Assert.Equal(9999, setting.MaxValue);
            Assert.Equal(30, setting.ClearingTimeMM);
            Assert.Equal(3, counter.SerialNo);
            Assert.Equal(42, counter.CurrentValue);
        }

        // Job 4: a shift takes its code and times.
        [Fact]
        public void CalendarShiftStoreEditsTheShift()
        {
            var shift = new MBCalendarShiftData();
            var store = new CalendarShiftStore(shift);

            store.CodeStore.Value = 'B';
            store.StartingHourStore.Value = 23;
            store.StartingMinuteStore.Value = 59;
            store.EndingHourStore.Value = 7;
            store.EndingMinuteStore.Value = 0;

            Assert.Equal('B', shift.Code);
            Assert.Equal(23, shift.StartingHour);
            Assert.Equal(59, shift.StartingMinute);
            Assert.Equal(7, shift.EndingHour);
            Assert.Equal(0, shift.EndingMinute);
        }

        // Job 4: hour 24 and minute 60 are refused and leave the shift as it was.
        [Fact]
        public void CalendarShiftStoreRefusesHour24AndMinute60()
        {
            var shift = new MBCalendarShiftData { StartingHour = 8, StartingMinute = 15, EndingHour = 17, EndingMinute = 45 };
            var store = new CalendarShiftStore(shift);
            var failures = 0;
            store.StartingHourStore.OnFailure += (r, s) => failures++;
            store.StartingMinuteStore.OnFailure += (r, s) => failures++;
            store.EndingHourStore.OnFailure += (r, s) => failures++;
            store.EndingMinuteStore.OnFailure += (r, s) => failures++;

            store.StartingHourStore.Value = 24;
            store.StartingMinuteStore.Value = 60;
            store.EndingHourStore.Value = 24;
            store.EndingMinuteStore.Value = 60;

            Assert.Equal(4, failures);
            Assert.Equal(8, shift.StartingHour);
            Assert.Equal(15, shift.StartingMinute);
            Assert.Equal(17, shift.EndingHour);
            Assert.Equal(45, shift.EndingMinute);
        }

        // Merge gives a new result holding both sides' errors and leaves its inputs as they were.
        [Fact]
        public void MergeKeepsBothErrorsInANewResult()
        {
            var b = ValidationResult.CreateBuilder();
            b.PutError(ValidationCategory.Text, ValidationError.TextLengthOutOfRange);
            var text = b.Create();
            b = ValidationResult.CreateBuilder();
            b.PutError(ValidationCategory.Marking, ValidationError.PowerOutOfRange);
            var power = b.Create();

            var merged = ValidationResult.Empty.Merge(text).Merge(power);

            Assert.True(merged.Contains(ValidationCategory.Text, ValidationError.TextLengthOutOfRange));
            Assert.True(merged.Contains(ValidationCategory.Marking, ValidationError.PowerOutOfRange));
            Assert.True(ValidationResult.Empty.IsValid);
            Assert.False(text.Contains(ValidationCategory.Marking, ValidationError.PowerOutOfRange));
        }

        // A closed validator judges the parameter as it is when Validate is called.
        [Fact]
        public void ClosedValidatorSeesLaterEdits()
        {
            var param = MutableDataMatrixParameter.Create();
            var closed = DataMatrixValidator.CreateClosed(param);
            Assert.True(closed.Validate().IsValid);

            param.Text = new string('A', 51);

            Assert.False(closed.Validate().IsValid);
        }
    }
}
