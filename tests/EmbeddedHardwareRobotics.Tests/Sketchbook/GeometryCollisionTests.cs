using System;
using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.CollisionUtil;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Tables;
using VellaTro.MarkinBox.Sketchbook.Validators;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class SketchbookGeometryTests
    {
        static ICollision Collision<P>(IField<P> field)
            => field.Accept(new VisitorOfFieldCollisionFactory(), null);

        static Rectangle.Constant Square(decimal x, decimal y, byte basePoint = BasePointIndex.CenterMiddle, decimal angle = 0)
        {
            var field = Rectangle.Mutable.Create();
            var p = field.Parameter;
            p.Height = 4; p.Aspect = 100; p.BasePoint = basePoint; p.Angle = angle; p.X = x; p.Y = y;
            return field.ToConstant();
        }

        static Bypass.Constant Point(double x, double y)
        {
            var field = Bypass.Mutable.Create();
            field.Parameter.X = (decimal)x;
            field.Parameter.Y = (decimal)y;
            return field.ToConstant();
        }

        // One field of each kind, about 4 across, with its base point at (x, y).
        public static IEnumerable<object[]> Kinds()
        {
            var kinds = new Dictionary<string, Func<decimal, decimal, ICollision>>
            {
                ["HorizontalText"] = (x, y) => { var f = HorizontalText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["YVerticalText"] = (x, y) => { var f = YVerticalText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["XVerticalText"] = (x, y) => { var f = XVerticalText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["InnerArcText"] = (x, y) => { var f = InnerArcText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Radius = 10; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["OuterArcText"] = (x, y) => { var f = OuterArcText.Mutable.Create(); var p = f.Parameter; p.Text = "ABCD"; p.Radius = 10; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["QrCode"] = (x, y) => { var f = QrCode.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["DataMatrix"] = (x, y) => { var f = DataMatrix.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["Rectangle"] = (x, y) => Collision(Square(x, y)),
                ["Triangle"] = (x, y) => { var f = Triangle.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.Aspect = 100; p.HornX = 0; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["Circle"] = (x, y) => { var f = Circle.Mutable.Create(); var p = f.Parameter; p.Radius = 2; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["Ellipse"] = (x, y) => { var f = Ellipse.Mutable.Create(); var p = f.Parameter; p.Height = 4; p.Aspect = 50; p.BasePoint = 4; p.X = x; p.Y = y; return Collision(f.ToConstant()); },
                ["StraightLine"] = (x, y) => { var f = Line.Mutable.Create(); var p = f.Parameter; p.StartX = x - 2; p.StartY = y; p.CenterX = x; p.CenterY = y; p.EndX = x + 2; p.EndY = y; return Collision(f.ToConstant()); },
                ["CurvedLine"] = (x, y) => { var f = Line.Mutable.Create(); var p = f.Parameter; p.IsBezierCurve = true; p.StartX = x - 2; p.StartY = y + 1; p.CenterX = x; p.CenterY = y - 1; p.EndX = x + 2; p.EndY = y + 1; return Collision(f.ToConstant()); },
                ["Bypass"] = (x, y) => Collision(Point((double)x, (double)y)),
            };
            foreach (var kind in kinds) yield return new object[] { kind.Key, kind.Value };
        }

        // Job 1: the bounds of a field are the box of its shape placed by its base point.
        [Fact]
        public void HorizontalTextBoundsAreCentredOnItsBasePoint()
        {
            var field = HorizontalText.Mutable.Create();
            var p = field.Parameter;
            p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.BasePoint = BasePointIndex.CenterMiddle; p.X = 50; p.Y = 20;

            var bounds = field.ToConstant().Parameter.Bounds;

            Assert.Equal(10.2, bounds.Width, 4);
            Assert.Equal(2, bounds.Height, 4);
            Assert.Equal(50, bounds.X + bounds.Width / 2, 4);
            Assert.Equal(20, bounds.Y + bounds.Height / 2, 4);
        }

        // Job 2: a box is in the canvas up to its border, and the movement says how far it lies past an edge.
        [Fact]
        public void CanvasCheckAcceptsTheBorderAndMeasuresTheOverflow()
        {
            var size = MachineModelNoManager.Get().LatticeSize();

            Assert.True(Validators.IsRectangleInCanvas(new RectangleArea(0, 0, size.X, size.Y)));
            Assert.False(Validators.IsRectangleInCanvas(new RectangleArea(size.X - 5, 0, 10, 10)));
            var movement = Validators.GetMovementRectangleIntoCanvas(new RectangleArea(size.X - 5, -2, 10, 10));
            Assert.Equal(5m, movement.X);
            Assert.Equal(2m, movement.Y);
            var inside = Validators.GetMovementRectangleIntoCanvas(new RectangleArea(1, 1, 2, 2));
            Assert.Equal(0m, inside.X);
            Assert.Equal(0m, inside.Y);
        }

        // Job 3: the visitor gives each field's collision; it meets a square on it and misses one far away.
        [Theory]
        [MemberData(nameof(Kinds))]
        public void FieldsThatOverlapIntersectAndFieldsApartDoNot(string kind, Func<decimal, decimal, ICollision> create)
        {
            var shape = create(50, 50);
            var near = Collision(Square(50, 50));
            var far = Collision(Square(80, 80));

            Assert.True(shape.Intersects(near), kind);
            Assert.True(near.Intersects(shape), kind);
            Assert.False(shape.Intersects(far), kind);
            Assert.False(far.Intersects(shape), kind);
        }

        [Fact]
        public void TouchingShapesIntersect()
        {
            Assert.True(Collision(Square(10, 10)).Intersects(Collision(Square(14, 10))));
            Assert.False(Collision(Square(10, 10)).Intersects(Collision(Square(14.01m, 10))));
        }

        // The base point picks which corner, edge middle or centre of the shape sits on (X, Y);
        // Y grows downwards, so a bottom base point has the shape at smaller Y.
        [Theory]
        [InlineData(BasePointIndex.LeftBottom, 10.0, 6.0)]
        [InlineData(BasePointIndex.LeftMiddle, 10.0, 8.0)]
        [InlineData(BasePointIndex.LeftTop, 10.0, 10.0)]
        [InlineData(BasePointIndex.CenterMiddle, 8.0, 8.0)]
        [InlineData(BasePointIndex.RightTop, 6.0, 10.0)]
        public void BasePointPlacesTheBoundsAndTheCollision(int basePoint, double left, double top)
        {
            var square = Square(10, 10, (byte)basePoint);
            var bounds = square.Parameter.Bounds;

            Assert.Equal(left, bounds.X, 6);
            Assert.Equal(top, bounds.Y, 6);
            Assert.True(Collision(square).Intersects(Collision(Point(left + 0.5, top + 0.5))));
            Assert.True(Collision(square).Intersects(Collision(Point(left + 3.5, top + 3.5))));
        }

        // A positive Angle turns the shape counter-clockwise on a Y-down canvas: a square hanging
        // right of its left-top base point at 0 degrees stands above it at 90.
        [Fact]
        public void PositiveAngleTurnsTowardsSmallerY()
        {
            var square = Square(10, 10, BasePointIndex.LeftTop, 90);
            var bounds = square.Parameter.Bounds;

            Assert.Equal(10, bounds.X, 6);
            Assert.Equal(6, bounds.Y, 6);
            Assert.True(Collision(square).Intersects(Collision(Point(12, 8))));
            Assert.False(Collision(square).Intersects(Collision(Point(12, 12))));
        }

        // An arc text starts at its base point for a left base point, is centred on it for a
        // centre one and ends at it for a right one; the probe sits on the text's middle circle,
        // the given degrees along the arc from the base point (positive towards larger X).
        [Theory]
        [InlineData(BasePointIndex.LeftMiddle, 25.0, true)]
        [InlineData(BasePointIndex.LeftMiddle, -25.0, false)]
        [InlineData(BasePointIndex.CenterMiddle, 20.0, true)]
        [InlineData(BasePointIndex.CenterMiddle, -20.0, true)]
        [InlineData(BasePointIndex.CenterMiddle, 40.0, false)]
        [InlineData(BasePointIndex.RightMiddle, -25.0, true)]
        [InlineData(BasePointIndex.RightMiddle, 25.0, false)]
        public void ArcTextStartAngleFollowsTheBasePointColumn(int basePoint, double degrees, bool hit)
        {
            var field = InnerArcText.Mutable.Create();
            var p = field.Parameter;
            p.Text = "ABCD"; p.Height = 2; p.Aspect = 60; p.Pitch = 3; p.Radius = 10; p.BasePoint = (byte)basePoint; p.X = 50; p.Y = 50;
            // The text spans 10.2 / 10 radians (about 58 degrees) on its outer circle; the base
            // point's row puts the circle centre 9 below it.
            var radians = degrees * Math.PI / 180;

            var probe = Point(50 + 9 * Math.Sin(radians), 59 - 9 * Math.Cos(radians));

            Assert.Equal(hit, Collision(field.ToConstant()).Intersects(Collision(probe)));
        }
    }
}
