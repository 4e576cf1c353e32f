using System;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.CollisionUtil;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Tables;
using VellaTro.MarkinBox.Sketchbook.Validators;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class GeometryCollisionTests
    {
        // A field of the kind with its base point on (x, y): texts "ABCD" 2 high, aspect 60, pitch 3
        // (10.2 long), arc texts on radius 10; shapes 4 high and 2 wide (a QR code 4, a Data Matrix
        // 8, a circle of radius 2); lines 4 across from x - 2, the curved one bulging up to (x, y)
        // with its ends and control point 4 off it.
        static IField<object> Field(string kind, decimal x, decimal y, byte basePoint = BasePointIndex.RightMiddle, decimal angle = 0)
        {
            switch (kind)
            {
                case "HorizontalText": { var f = HorizontalText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "YVerticalText": { var f = YVerticalText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "XVerticalText": { var f = XVerticalText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "InnerArcText": { var f = InnerArcText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.Radius = 10; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "OuterArcText": { var f = OuterArcText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.Radius = 10; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "QrCode": { var f = QrCode.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "DataMatrix": { var f = DataMatrix.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.DotCount = new DotCount2D(16, 8); p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "Rectangle": { var f = Rectangle.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.Aspect = 50; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "Triangle": { var f = Triangle.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.Aspect = 50; p.HornX = -1; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "Circle": { var f = Circle.Mutable.Create(); var p = f.Parameter; p.Radius = 2; p.BasePoint = basePoint; p.X = x; p.Y = y; return f.ToConstant(); }
                case "Ellipse": { var f = Ellipse.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.Aspect = 50; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y; return f.ToConstant(); }
                case "Bypass": { var f = Bypass.Mutable.Create(); var p = f.Parameter; p.X = x; p.Y = y; return f.ToConstant(); }
                default:
                {
                    var f = Line.Mutable.Create(); var p = f.Parameter;
                    bool curved = kind == "CurvedLine";
                    p.IsBezierCurve = curved; p.StartX = x - 2; p.CenterX = x; p.EndX = x + 2;
                    p.StartY = p.EndY = curved ? y + 4 : y; p.CenterY = curved ? y - 4 : y;
                    return f.ToConstant();
                }
            }
        }

        static ICollision Collision(IField<object> field, bool precision = false)
            => field.Accept(new VisitorOfFieldCollisionFactory(precision), (Nil)null);

        static RectangleArea Bounds(IField<object> field) => ((dynamic)field.Parameter).Bounds;

        static void AssertBox(RectangleArea box, double left, double top, double width, double height)
        {
            Assert.Equal(left, box.X, 3);
            Assert.Equal(top, box.Y, 3);
            Assert.Equal(width, box.Width, 3);
            Assert.Equal(height, box.Height, 3);
        }

        static bool Hits(IField<object> field, double x, double y)
            => Collision(field).Intersects(Collision(Field("Bypass", (decimal)x, (decimal)y)));

        // Job 1. At base point RightMiddle a box's right edge lies on X = 50 and it is centred on
        // Y = 20; an arc text ends there, its arc bending down from the top of its circle.
        [Theory]
        [InlineData("HorizontalText", 39.8, 19, 10.2, 2)]
        [InlineData("YVerticalText", 48.8, 14.5, 1.2, 11)]
        [InlineData("XVerticalText", 48.8, 14.5, 1.2, 11)]
        [InlineData("InnerArcText", 41.4789, 19, 8.5211, 5.8131)]
        [InlineData("OuterArcText", 39.7747, 19, 10.2253, 6.7663)]
        [InlineData("QrCode", 46, 18, 4, 4)]
        [InlineData("DataMatrix", 42, 18, 8, 4)]
        [InlineData("Rectangle", 48, 18, 2, 4)]
        [InlineData("Triangle", 48, 18, 2, 4)]
        [InlineData("Circle", 46, 18, 4, 4)]
        [InlineData("Ellipse", 48, 18, 2, 4)]
        [InlineData("Bypass", 50, 20, 0, 0)]
        public void BoundsAreTheBoxOfTheShapePlacedByItsBasePoint(string kind, double left, double top, double width, double height)
        {
            AssertBox(Bounds(Field(kind, 50, 20)), left, top, width, height);
        }

        // Job 2. A box may lie on the canvas border; past an edge it is out, by the distance given.
        [Fact]
        public void CanvasCheckAcceptsTheBorderAndMeasuresTheOverflow()
        {
            var size = MachineModelNoManager.Get().LatticeSize();

            Assert.True(Validators.IsRectangleInCanvas(new RectangleArea(0, 0, size.X, size.Y)));
            Assert.False(Validators.IsRectangleInCanvas(new RectangleArea(size.X - 5, 0, 10, 10)));
            var movement = Validators.GetMovementRectangleIntoCanvas(new RectangleArea(size.X - 5, -2, 10, 10));
            Assert.Equal((-5m, 2m), (movement.X, movement.Y));
            var inside = Validators.GetMovementRectangleIntoCanvas(new RectangleArea(1, 1, 2, 2));
            Assert.Equal((0m, 0m), (inside.X, inside.Y));
        }

        // Job 3. Each kind meets a rectangle on its base point and misses one far off, both ways
        // round and with either visitor. The curved line meets it only through its bulge.
        [Theory]
        [InlineData("HorizontalText")]
        [InlineData("YVerticalText")]
        [InlineData("XVerticalText")]
        [InlineData("InnerArcText")]
        [InlineData("OuterArcText")]
        [InlineData("QrCode")]
        [InlineData("DataMatrix")]
        [InlineData("Rectangle")]
        [InlineData("Triangle")]
        [InlineData("Circle")]
        [InlineData("Ellipse")]
        [InlineData("Bypass")]
        [InlineData("StraightLine")]
        [InlineData("CurvedLine")]
        public void FieldsThatOverlapIntersectAndFieldsApartDoNot(string kind)
        {
            var near = Collision(Field("Rectangle", 50, 50, BasePointIndex.CenterMiddle));
            var far = Collision(Field("Rectangle", 80, 80, BasePointIndex.CenterMiddle));
            foreach (bool precision in new[] { false, true })
            {
                var shape = Collision(Field(kind, 50, 50), precision);

                Assert.True(shape.Intersects(near) && near.Intersects(shape), kind);
                Assert.False(shape.Intersects(far) || far.Intersects(shape), kind);
            }
        }

        // The column (value / 3) and row (value % 3) of the base point say where (X, Y) sits on the
        // shape; Y grows downwards, so a bottom base point has the shape above it. The probes lie
        // 0.5 inside the middle of each edge of the box.
        [Theory]
        [InlineData("DataMatrix", BasePointIndex.LeftBottom, 10, 6)]
        [InlineData("DataMatrix", BasePointIndex.LeftMiddle, 10, 8)]
        [InlineData("DataMatrix", BasePointIndex.LeftTop, 10, 10)]
        [InlineData("DataMatrix", BasePointIndex.CenterBottom, 6, 6)]
        [InlineData("DataMatrix", BasePointIndex.CenterMiddle, 6, 8)]
        [InlineData("DataMatrix", BasePointIndex.CenterTop, 6, 10)]
        [InlineData("DataMatrix", BasePointIndex.RightBottom, 2, 6)]
        [InlineData("DataMatrix", BasePointIndex.RightMiddle, 2, 8)]
        [InlineData("DataMatrix", BasePointIndex.RightTop, 2, 10)]
        [InlineData("Circle", BasePointIndex.LeftBottom, 10, 6)]
        [InlineData("Circle", BasePointIndex.CenterMiddle, 8, 8)]
        [InlineData("Circle", BasePointIndex.RightTop, 6, 10)]
        public void BasePointPlacesTheBoundsAndTheCollision(string kind, int basePoint, double left, double top)
        {
            var field = Field(kind, 10, 10, (byte)basePoint);
            var box = Bounds(field);
            double midX = left + box.Width / 2, midY = top + box.Height / 2;

            Assert.Equal((left, top), (box.X, box.Y));
            Assert.True(Hits(field, left + 0.5, midY) && Hits(field, left + box.Width - 0.5, midY));
            Assert.True(Hits(field, midX, top + 0.5) && Hits(field, midX, top + box.Height - 0.5));
        }

        // A positive Angle turns the shape counter-clockwise on the Y-down canvas: a rectangle
        // hanging below its LeftTop base point (10, 10) lies right of it and above at 90 degrees;
        // -90 gives the point reflection of that through (10, 10).
        [Theory]
        [InlineData(90, 10, 8)]
        [InlineData(-90, 6, 10)]
        public void PositiveAngleTurnsCounterClockwise(int angle, double left, double top)
        {
            var rectangle = Field("Rectangle", 10, 10, BasePointIndex.LeftTop, angle);

            AssertBox(Bounds(rectangle), left, top, 4, 2);
            Assert.True(Hits(rectangle, left + 2, top + 1));
            Assert.False(Hits(rectangle, 20 - (left + 2), 20 - (top + 1)));
        }

        // An arc text starts at its base point for a left column, is centred on it for a centre
        // one and ends at it for a right one, in its bounds and its collision alike. The arc runs
        // clockwise from the top of its circle (centre 9 below the base point) and spans 1.02
        // radians; the probes sit on its middle circle 0.1 radians inside and outside each end.
        [Theory]
        [InlineData(BasePointIndex.LeftMiddle, 50, 8.5211, 5.8131)]
        [InlineData(BasePointIndex.CenterMiddle, 45.1182, 9.7635, 3.0180)]
        [InlineData(BasePointIndex.RightMiddle, 41.4789, 8.5211, 5.8131)]
        public void ArcTextStartAngleFollowsTheBasePointColumn(int basePoint, double left, double width, double height)
        {
            var arc = Field("InnerArcText", 50, 20, (byte)basePoint);
            double start = -1.02 * (basePoint / 3) / 2, end = start + 1.02;
            Func<double, bool> hitsAt = a => Hits(arc, 50 + 9 * Math.Sin(a), 29 - 9 * Math.Cos(a));

            AssertBox(Bounds(arc), left, 19, width, height);
            Assert.True(hitsAt(start + 0.1) && hitsAt(end - 0.1));
            Assert.False(hitsAt(start - 0.1) || hitsAt(end + 0.1));
        }
    }
}
