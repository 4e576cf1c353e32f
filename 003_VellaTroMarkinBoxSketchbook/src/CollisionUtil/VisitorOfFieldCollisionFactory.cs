/*
 * Turns each kind of layout field into its hit-test ICollision by visiting it and forwarding to
 * that field type's productor class. A single flag, fixed when the visitor is constructed, chooses
 * CreatePrecision when true and Create when false for every visited field. The Nil argument is
 * never read. For line fields the two modes differ: Create adds start, control and end point
 * collisions next to the curve, and CreatePrecision gives the curve alone. For ellipse, text, arc
 * text, QR, rectangle and triangle fields, both modes give the same shape.
 */
using VellaTro.MarkinBox.Sketchbook.Fields;
using static VellaTro.MarkinBox.Sketchbook.Fields.Bypass;
using static VellaTro.MarkinBox.Sketchbook.Fields.Circle;
using static VellaTro.MarkinBox.Sketchbook.Fields.DataMatrix;
using static VellaTro.MarkinBox.Sketchbook.Fields.Ellipse;
using static VellaTro.MarkinBox.Sketchbook.Fields.HorizontalText;
using static VellaTro.MarkinBox.Sketchbook.Fields.InnerArcText;
using static VellaTro.MarkinBox.Sketchbook.Fields.Line;
using static VellaTro.MarkinBox.Sketchbook.Fields.OuterArcText;
using static VellaTro.MarkinBox.Sketchbook.Fields.QrCode;
using static VellaTro.MarkinBox.Sketchbook.Fields.Rectangle;
using static VellaTro.MarkinBox.Sketchbook.Fields.Triangle;
using static VellaTro.MarkinBox.Sketchbook.Fields.XVerticalText;
using static VellaTro.MarkinBox.Sketchbook.Fields.YVerticalText;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class VisitorOfFieldCollisionFactory : CommonFieldVisitor<ICollision, Nil>
    {
        /// <summary>
        /// Set once in the constructor and read by every Visit override to choose between the two
        /// creation methods.
        /// </summary>
        private readonly bool precision;

        /// <summary>
        /// The parameterless form uses the non-precision mode, so each visit calls Create.
        /// </summary>
        public VisitorOfFieldCollisionFactory() : this(false)
        {

        }

        /// <summary>
        /// Pass true to make every visit call CreatePrecision.
        /// </summary>
        public VisitorOfFieldCollisionFactory(bool precision)
        {
            this.precision = precision;
        }

        /// <summary>
        /// Both branches run the same steps for horizontal text, because its two methods are
        /// written out alike.
        /// </summary>
        public override ICollision Visit(Fields.HorizontalText.Constant target, Nil arg)
        {
            if (precision)
            {
                return HorizontalTextCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return HorizontalTextCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Either branch ends in CreatePrecision, because Create forwards to it.
        /// </summary>
        public override ICollision Visit(Fields.YVerticalText.Constant target, Nil arg)
        {
            if (precision)
            {
                return YVerticalTextCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return YVerticalTextCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// As for Y-vertical text, Create forwards to CreatePrecision, so the flag does not change
        /// the box.
        /// </summary>
        public override ICollision Visit(Fields.XVerticalText.Constant target, Nil arg)
        {
            if (precision)
            {
                return XVerticalTextCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return XVerticalTextCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Create forwards to CreatePrecision, so both branches give the same arc band.
        /// </summary>
        public override ICollision Visit(Fields.OuterArcText.Constant target, Nil arg)
        {
            if (precision)
            {
                return OuterArcTextCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return OuterArcTextCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// As for outer arc text, the flag does not change the result.
        /// </summary>
        public override ICollision Visit(Fields.InnerArcText.Constant target, Nil arg)
        {
            if (precision)
            {
                return InnerArcTextCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return InnerArcTextCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Data matrix fields are dispatched on the flag in the same way.
        /// </summary>
        public override ICollision Visit(Fields.DataMatrix.Constant target, Nil arg)
        {
            if (precision)
            {
                return DataMatrixCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return DataMatrixCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Create forwards to CreatePrecision, so the square is the same in both modes.
        /// </summary>
        public override ICollision Visit(Fields.QrCode.Constant target, Nil arg)
        {
            if (precision)
            {
                return QrCodeCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return QrCodeCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Create forwards to CreatePrecision, so the flag does not change the box.
        /// </summary>
        public override ICollision Visit(Fields.Rectangle.Constant target, Nil arg)
        {
            if (precision)
            {
                return RectangleCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return RectangleCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Circle fields are dispatched on the flag in the same way.
        /// </summary>
        public override ICollision Visit(Fields.Circle.Constant target, Nil arg)
        {
            if (precision)
            {
                return CircleCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return CircleCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Create forwards to CreatePrecision, so the flag does not change the triangle.
        /// </summary>
        public override ICollision Visit(Fields.Triangle.Constant target, Nil arg)
        {
            if (precision)
            {
                return TriangleCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return TriangleCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Here the flag matters: precision drops the start, control and end point handles and
        /// keeps only the curve.
        /// </summary>
        public override ICollision Visit(Fields.Line.Constant target, Nil arg)
        {
            if (precision)
            {
                return LineCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return LineCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// Bypass fields are dispatched on the flag in the same way.
        /// </summary>
        public override ICollision Visit(Fields.Bypass.Constant target, Nil arg)
        {
            if (precision)
            {
                return BypassCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return BypassCollisionProductor.Create(target);
            }
        }

        /// <summary>
        /// The ellipse forwarding runs the other way, with CreatePrecision calling Create, so both
        /// branches give the same shape.
        /// </summary>
        public override ICollision Visit(Fields.Ellipse.Constant target, Nil arg)
        {
            if (precision)
            {
                return EllipseCollisionProductor.CreatePrecision(target);
            }
            else
            {
                return EllipseCollisionProductor.Create(target);
            }
        }
    }
}
