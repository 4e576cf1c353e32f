using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    // Draft by Area F (issue 4, record, text parser). Not in the test project.
    public class SketchbookRecordTests
    {
        [Fact]
        public void HorizontalTextSurvivesSaveAndReopen()
        {
            var mutable = HorizontalText.Constant.Create().ToMutable();
            var p = mutable.Parameter;
            p.Text = "Lot 7"; p.Font = FontMode.MincyoB4; p.Angle = 30m; p.Power = 70; p.Speed = 20;
            p.X = 4; p.Y = 5; p.Height = 3; p.Pitch = 2; p.Aspect = 80; p.BasePoint = 4;

            var reopened = HorizontalText.Constant.Create(mutable.ToConstant().ToSerializable()).Parameter;

            Assert.Equal(("Lot 7", FontMode.MincyoB4, 30m, (short)70, (short)20, (byte)4),
                (reopened.Text, reopened.Font, reopened.Angle, reopened.Power, reopened.Speed, reopened.BasePoint));
            Assert.Equal((4m, 5m, 3m, 2m, 80m), (reopened.X, reopened.Y, reopened.Height, reopened.Pitch, reopened.Aspect));
        }

        [Theory]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(false, false, true)]
        public void EachOptionBitIsKeptOnItsOwn(bool reverse, bool pause, bool mirrored)
        {
            var mutable = HorizontalText.Constant.Create().ToMutable();
            mutable.Parameter.Reverse = reverse; mutable.Parameter.Pause = pause; mutable.Parameter.Mirrored = mirrored;

            var reopened = HorizontalText.Constant.Create(mutable.ToConstant().ToSerializable()).Parameter;

            Assert.Equal((reverse, pause, mirrored), (reopened.Reverse, reopened.Pause, reopened.Mirrored));
        }

        [Theory]
        [InlineData("No @S[0000-2]", true, 2)]
        [InlineData("No @S[0000-4]", true, 4)]
        [InlineData("No @S[0000-5]", false, 0)]
        [InlineData("No @S[0000-0]", false, 0)]
        public void ASerialTagSetsTheSerialModeAndNumberOnlyWhenItsIndexIsValid(string text, bool serial, int serialNo)
        {
            var mutable = HorizontalText.Constant.Create().ToMutable();
            mutable.Parameter.Text = text;

            var raw = mutable.ToConstant().ToSerializable();

            Assert.Equal(serial, new ModeWrapper(raw.ToMutable()).Serial);
            Assert.Equal(serialNo, raw.SerialNo);
        }

        [Fact]
        public void ACalendarTagSetsTheCalendarMode()
        {
            var mutable = XVerticalText.Constant.Create().ToMutable();
            mutable.Parameter.Text = "@C[Y]@C[M]";

            var raw = mutable.ToConstant().ToSerializable();

            Assert.True(new ModeWrapper(raw.ToMutable()).Calender);
        }

        [Fact]
        public void ATagCountsAsWideAsItPrintsInTheBoxWidth()
        {
            // Height 2 and Aspect 50 give a glyph 1 wide; pitch 2. "A" + serial of 3 + calendar of 1 = 5.
            var p = HorizontalText.Mutable.Create().Parameter;
            p.Height = 2; p.Aspect = 50; p.Pitch = 2; p.Text = "A@S[000-1]@C[D]";

            Assert.Equal(1f + 4 * 2f, p.BoxWidth);
        }

        [Theory]
        [InlineData("AB", 2, 2)]
        [InlineData("@S[ 0 0-1]", 4, 4)]
        [InlineData("@L[12]x", 2, 7)]
        [InlineData("@C[S]@C[Q]", 6, 6)]
        public void ThePrintedWidthOfATextWithAndWithoutLogos(string text, int withLogo, int withoutLogo)
        {
            Assert.Equal(withLogo, FieldTextParser.ParseText(text).ElementCount());
            Assert.Equal(withoutLogo, FieldTextParser.ParseTextWithoutLogo(text).ElementCount());
        }

        [Fact]
        public void TheRecordHoldsSpeedAtWord70AndPowerAtWord72()
        {
            var mutable = new MutableMBData();
            mutable.Speed = 0x0132;
            mutable.Power = 0x0164;

            var bytes = new MBData(mutable).ToBytes();

            Assert.Equal(176, bytes.Length);
            Assert.Equal((0x01, 0x32, 0x01, 0x64), (bytes[140], bytes[141], bytes[144], bytes[145]));
            Assert.Equal((short)0x0164, new MBData(bytes).Power);
        }

        [Fact]
        public void TheRecordHoldsFiftyCharactersOfText()
        {
            var text = new string('M', 49) + "Z";
            var mutable = QrCode.Constant.Create().ToMutable();
            mutable.Parameter.Text = text;

            Assert.Equal(text, QrCode.Constant.Create(mutable.ToConstant().ToSerializable()).Parameter.Text);
        }

        [Fact]
        public void EditingTheMutableCopyLeavesTheRecordAsItWas()
        {
            var record = Circle.Constant.Create().ToSerializable();
            var copy = record.ToMutable();

            copy.Power = 99;

            Assert.NotEqual((short)99, record.Power);
        }
    }
}
