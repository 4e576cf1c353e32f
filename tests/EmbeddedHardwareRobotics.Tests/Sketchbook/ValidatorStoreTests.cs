/*
 * Tests how fields, stores and validation results report and enforce limits. They check that
 * default fields pass, that code fields cap their text at 50 characters, and that stores write
 * values in range but refuse the rest. They also check that the serial and shift stores write into
 * the data objects they wrap, that Merge builds a new result, and that a closed validator reads
 * its parameter when it is called. Each test builds its own objects, so the tests share no state
 * and can run in any order.
 */
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class ValidatorStoreTests
    {
        // Job 1: a field of every kind is valid with its defaults.
        [Fact]
        public void FieldOfEveryKindIsValidWithItsDefaults()
        {
            var fields = new IField<IConstantParameter>[]
            {
                HorizontalText.Constant.Create(), YVerticalText.Constant.Create(), XVerticalText.Constant.Create(),
                InnerArcText.Constant.Create(), OuterArcText.Constant.Create(), QrCode.Constant.Create(),
                DataMatrix.Constant.Create(), Rectangle.Constant.Create(), Triangle.Constant.Create(),
                Circle.Constant.Create(), Line.Constant.Create(), Bypass.Constant.Create(), Ellipse.Constant.Create(),
            };

            // The second argument is the failure message, so a field that fails names its
            // FieldType.
            Assert.All(fields, field => Assert.True(field.Validate().IsValid, field.FieldType.ToString()));
        }

        // Job 1: a code field's text may hold 50 characters, not 51; a text field leaves that to its TextStore.
        [Theory]
        [InlineData(50, true)]
        [InlineData(51, false)]
        public void CodeFieldRefusesTextOver50CharactersAndTextFieldLeavesItToItsStore(int length, bool valid)
        {
            var qr = QrCode.Mutable.Create();
            qr.Parameter.Text = new string('A', length);
            var dm = DataMatrix.Mutable.Create();
            dm.Parameter.Text = new string('A', length);
            var text = HorizontalText.Mutable.Create();
            text.Parameter.Text = new string('A', length);

            // Both code kinds are judged alike: at 51 characters each must be invalid and carry
            // TextLengthOutOfRange under Text, and at 50 neither may carry that error.
            foreach (var result in new[] { qr.Validate(), dm.Validate() })
            {
                Assert.Equal(valid, result.IsValid);
                Assert.Equal(!valid, result.Contains(ValidationCategory.Text, ValidationError.TextLengthOutOfRange));
            }
            // The text field passes at both lengths, so its field validation does not check the
            // length that the code fields refuse.
            Assert.True(text.Validate().IsValid);
        }

        // Job 2: a store writes power and speed in range; out of range it raises OnFailure and writes
        // nothing; a text field's TextStore refuses 51 characters.
        [Fact]
        public void StoreWritesValuesInRangeAndRefusesOthers()
        {
            var param = MutableRectangleParameter.Create();
            ValidationResult failure = null;
            object sender = null;
            // The handler keeps the result and the sender so the test can check what was raised
            // and by whom; only PowerStore is watched, so failure comes from the power write.
            param.PowerStore.OnFailure += (result, s) => { failure = result; sender = s; };

            param.PowerStore.Value = PowerRange.Max;
            param.SpeedStore.Value = SpeedRange.Min;
            // Max and Min themselves are accepted, so the ends of both ranges are inclusive.
            Assert.Null(failure);
            // One past each end; the later asserts expect Power and Speed to still hold Max and
            // Min, so each refused write keeps the earlier value.
            param.PowerStore.Value = PowerRange.Max + 1;
            param.SpeedStore.Value = SpeedRange.Min - 1;

            Assert.Equal(PowerRange.Max, param.Power);
            Assert.Equal(SpeedRange.Min, param.Speed);
            Assert.False(failure.IsValid);
            Assert.Same(param.PowerStore, sender);

            var text = MutableHorizontalTextParameter.Create();
            // The starting text is kept so the refused write can be compared with whatever the
            // parameter begins with.
            var before = text.Text;
            text.TextStore.Value = new string('A', 51);
            Assert.Equal(before, text.Text);
        }

        // Job 3: the serial stores edit the very setting and counter they were given.
        [Fact]
        public void SerialStoresEditTheGivenSettingAndCounter()
        {
            var setting = new MBSerialData();
            var counter = new MBSerialCounterData();
            // The asserts read the same setting and counter objects that were passed in, so each
            // store must write into them rather than into copies.
            var stores = new SerialStores(setting, counter);

            stores.FormatStore.Value = 1;
            stores.ClearingConditionStore.Value = 2;
            stores.MaxValueStore.Value = 9999;
            stores.MinValueStore.Value = 10;
            stores.RepeatingCountStore.Value = 3;
            stores.ClearingTimeHHStore.Value = 6;
            stores.ClearingTimeMMStore.Value = 30;
            // The last two stores write to the counter, not the setting.
            stores.CounterSerialNoStore.Value = 4;
            stores.CounterCurrentValueStore.Value = 42;

            Assert.Equal(1, setting.Format);
            Assert.Equal(2, setting.ClearingCondition);
            Assert.Equal(9999, setting.MaxValue);
            Assert.Equal(10, setting.MinValue);
            Assert.Equal(3, setting.RepeatingCount);
            Assert.Equal(6, setting.ClearingTimeHH);
            Assert.Equal(30, setting.ClearingTimeMM);
            Assert.Equal(4, counter.SerialNo);
            Assert.Equal(42, counter.CurrentValue);
        }

        // Job 4: a shift takes its code and times; hour 24 and minute 60 are refused.
        [Fact]
        public void CalendarShiftStoreEditsTheShiftAndRefusesHour24AndMinute60()
        {
            var shift = new MBCalendarShiftData();
            var store = new CalendarShiftStore(shift);

            store.CodeStore.Value = 'B';
            store.StartingHourStore.Value = 23;
            store.StartingMinuteStore.Value = 59;
            store.EndingHourStore.Value = 7;
            store.EndingMinuteStore.Value = 5;
            // The bad values come after good ones, and the expected array holds the good ones, so
            // 23 and 59 are accepted while 24 and 60 are refused without a change.
            store.StartingHourStore.Value = 24;
            store.StartingMinuteStore.Value = 60;
            store.EndingHourStore.Value = 24;
            store.EndingMinuteStore.Value = 60;

            Assert.Equal('B', shift.Code);
            Assert.Equal(new byte[] { 23, 59, 7, 5 },
                new[] { shift.StartingHour, shift.StartingMinute, shift.EndingHour, shift.EndingMinute });
        }

        // Merge gives a new result holding both sides' errors and leaves its inputs as they were.
        [Fact]
        public void MergeGivesANewResultHoldingBothErrors()
        {
            // Each result gets a fresh builder, so the power result holds only its own error.
            var b = ValidationResult.CreateBuilder();
            b.PutError(ValidationCategory.Text, ValidationError.TextLengthOutOfRange, "text");
            var text = b.Create();
            b = ValidationResult.CreateBuilder();
            b.PutError(ValidationCategory.Marking, ValidationError.PowerOutOfRange, "power");
            var power = b.Create();

            // Starting from Empty, Merge is chained so the merged result gathers errors from both
            // sides.
            var merged = ValidationResult.Empty.Merge(text).Merge(power);

            Assert.True(merged.Contains(ValidationCategory.Text, ValidationError.TextLengthOutOfRange));
            Assert.True(merged.Contains(ValidationCategory.Marking, ValidationError.PowerOutOfRange));
            // Empty stays valid after being merged from, and the text result gains no power error,
            // so Merge leaves its receiver and its argument unchanged.
            Assert.True(ValidationResult.Empty.IsValid);
            Assert.False(text.Contains(ValidationCategory.Marking, ValidationError.PowerOutOfRange));
        }

        // A closed validator judges the parameter as it is when Validate is called.
        [Fact]
        public void ClosedValidatorSeesLaterEdits()
        {
            var param = MutableDataMatrixParameter.Create();
            // The validator is bound to param when it is created, so Validate takes no argument.
            var closed = DataMatrixValidator.CreateClosed(param);
            Assert.True(closed.Validate().IsValid);

            // The edit happens after the validator is created; 51 characters is one over the code
            // field limit, so the next Validate must fail.
            param.Text = new string('A', 51);

            Assert.False(closed.Validate().IsValid);
        }
    }
}
