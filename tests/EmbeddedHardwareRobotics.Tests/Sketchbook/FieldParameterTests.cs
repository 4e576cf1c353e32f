using System;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    // Draft by Area P (issue 4, parameters). Not in the test project.
    public class SketchbookParameterTests
    {
        [Fact]
        public void InnerArcTextIsEditedThroughItsMutableAndTheConstantRefusesASet()
        {
            var mutable = InnerArcText.Constant.Create().ToMutable();
            mutable.Parameter.Radius = 12.5m;
            mutable.Parameter.Text = "AB";

            var constant = mutable.ToConstant();

            Assert.Equal(12.5m, constant.Parameter.Radius);
            Assert.Equal("AB", constant.Parameter.Text);
            Assert.Throws<NotSupportedException>(() => constant.Parameter.Radius = 1m);
        }

        [Fact]
        public void ArcTextSurvivesSaveAndReopenWithFontAnglePowerAndOptions()
        {
            var mutable = OuterArcText.Constant.Create().ToMutable();
            var p = mutable.Parameter;
            p.Text = "Arc"; p.Font = FontMode.MincyoB4; p.Angle = 30m; p.Power = 70; p.Speed = 40;
            p.Radius = 15m; p.Reverse = true; p.Pause = true; p.Mirrored = true;

            var reopened = OuterArcText.Constant.Create(mutable.ToConstant().ToSerializable()).Parameter;

            Assert.Equal(("Arc", FontMode.MincyoB4, 30m, (short)70, (short)40, 15m),
                (reopened.Text, reopened.Font, reopened.Angle, reopened.Power, reopened.Speed, reopened.Radius));
            Assert.True(reopened.Reverse && reopened.Pause && reopened.Mirrored);
        }

        [Fact]
        public void XVerticalTextKeepsItsPowerWhenSaved()
        {
            var mutable = XVerticalText.Constant.Create().ToMutable();
            mutable.Parameter.Power = 88;

            var reopened = XVerticalText.Constant.Create(mutable.ToConstant().ToSerializable());

            Assert.Equal(88, reopened.Parameter.Power);
        }

        [Fact]
        public void LineSurvivesSaveAndReopenWithItsCurve()
        {
            var mutable = Line.Constant.Create().ToMutable();
            var p = mutable.Parameter;
            p.StartX = 1; p.StartY = 2; p.CenterX = 3; p.CenterY = 4; p.EndX = 5; p.EndY = 6; p.IsBezierCurve = true;

            var reopened = Line.Constant.Create(mutable.ToConstant().ToSerializable()).Parameter;

            Assert.Equal((1m, 2m, 3m, 4m, 5m, 6m, true),
                (reopened.StartX, reopened.StartY, reopened.CenterX, reopened.CenterY, reopened.EndX, reopened.EndY, reopened.IsBezierCurve));
        }

        [Fact]
        public void ArcTextChangesKindBothWaysKeepingTextPositionAndSize()
        {
            var mutable = InnerArcText.Constant.Create().ToMutable();
            mutable.Parameter.Text = "Turn"; mutable.Parameter.X = 4; mutable.Parameter.Radius = 9;

            var outer = (OuterArcText.Constant)mutable.ToConstant().ConvertTo(FieldType.OuterArcText);
            var inner = (InnerArcText.Constant)outer.ConvertTo(FieldType.InnerArcText);

            Assert.Equal(("Turn", 4m, 9m), (outer.Parameter.Text, outer.Parameter.X, outer.Parameter.Radius));
            Assert.Equal(("Turn", 4m, 9m), (inner.Parameter.Text, inner.Parameter.X, inner.Parameter.Radius));
            Assert.Throws<FieldTypeExt.NotSupportedTypeException>(() => inner.ConvertTo(FieldType.QrCode));
        }

        [Fact]
        public void QrCodeTurnsIntoADataMatrixAndBack()
        {
            var mutable = QrCode.Constant.Create().ToMutable();
            mutable.Parameter.Text = "Q1"; mutable.Parameter.X = 2; mutable.Parameter.Height = 5;

            var dataMatrix = (DataMatrix.Constant)mutable.ToConstant().ConvertTo(FieldType.DataMatrix);
            var qr = (QrCode.Constant)dataMatrix.ConvertTo(FieldType.QrCode);

            Assert.Equal(("Q1", 2m, 5m), (dataMatrix.Parameter.Text, dataMatrix.Parameter.X, dataMatrix.Parameter.Height));
            Assert.Equal(("Q1", 2m, 5m), (qr.Parameter.Text, qr.Parameter.X, qr.Parameter.Height));
        }

        [Fact]
        public void OuterArcPivotRotationMovesTheBasePointAlongTheCircle()
        {
            // The example in MutableOuterArcTextParameter: distance 10, a 180-degree turn.
            var p = OuterArcText.Mutable.Create().Parameter;
            p.X = 0; p.Y = 0; p.Angle = 0; p.BasePoint = 0; p.Radius = 10;

            p.ApplyPivotRotation(180);

            Assert.Equal(0.0, (double)p.X, 9);
            Assert.Equal(20m, p.Y);
            Assert.Equal(-180m, p.Angle);
        }

        [Fact]
        public void InnerArcPivotRotationTurnsAboutTheCircleCentre()
        {
            var p = InnerArcText.Mutable.Create().Parameter;
            p.X = 0; p.Y = 0; p.Angle = 0; p.BasePoint = 2; p.Radius = 10;

            p.ApplyPivotRotation(90);

            Assert.Equal(10.0, (double)p.X, 9);
            Assert.Equal(10.0, (double)p.Y, 9);
            Assert.Equal(-90m, p.Angle);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(4)]
        [InlineData(8)]
        public void TriangleCornerConversionGivesBackTheBasePointAndHorn(byte basePoint)
        {
            var mutable = Triangle.Constant.Create().ToMutable();
            var p = mutable.Parameter;
            p.BasePoint = basePoint; p.X = 10; p.Y = 20; p.Height = 8; p.Aspect = 75; p.HornX = 2;

            var raw = mutable.ToConstant().ToSerializable();
            var reopened = Triangle.Constant.Create(raw).Parameter;

            Assert.Equal((10m, 20m, 2m), (reopened.X, reopened.Y, reopened.HornX));
        }

        [Fact]
        public void TriangleRecordHoldsTheLowXHighYCorner()
        {
            // The example in TriangleParameter.ToSerializable.
            var mutable = Triangle.Constant.Create().ToMutable();
            var p = mutable.Parameter;
            p.BasePoint = 4; p.X = 10; p.Y = 20; p.Height = 8; p.Aspect = 75;

            var raw = mutable.ToConstant().ToSerializable();

            Assert.Equal((7f, 24f, 13f, 16f), (raw.X, raw.Y, raw.Height, raw.Pitch));
        }

        [Fact]
        public void DataMatrixWidthFollowsTheDotCounts()
        {
            var p = DataMatrix.Mutable.Create().Parameter;
            p.Height = 4; p.DotCount = new DotCount2D(18, 8);

            Assert.Equal(9m, p.Width);
        }
    }
}
