/*
 * Lets a visitor handle both constant and mutable fields while containing logic for the constant
 * forms only. The class implements both visitor interfaces. A subclass overrides the thirteen
 * abstract Constant overloads. Each Mutable overload turns its target into a Constant with
 * ToConstant and passes it on, so a mutable field reaches the same code as its constant
 * counterpart.
 */
namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    public abstract class CommonFieldVisitor<Return, Argument> : IFieldVisitor<Return, Argument> , IMutableFieldVisitor<Return, Argument>
    {
        /// <summary>
        /// A subclass must implement each of these thirteen abstract overloads. They receive both
        /// constants visited directly and constants produced from mutables by the overloads below.
        /// </summary>
        public abstract Return Visit(HorizontalText.Constant target, Argument arg);
        public abstract Return Visit(YVerticalText.Constant target, Argument arg);
        public abstract Return Visit(XVerticalText.Constant target, Argument arg);
        public abstract Return Visit(InnerArcText.Constant target, Argument arg);
        public abstract Return Visit(OuterArcText.Constant target, Argument arg);
        public abstract Return Visit(QrCode.Constant target, Argument arg);
        public abstract Return Visit(DataMatrix.Constant target, Argument arg);
        public abstract Return Visit(Rectangle.Constant target, Argument arg);
        public abstract Return Visit(Triangle.Constant target, Argument arg);
        public abstract Return Visit(Circle.Constant target, Argument arg);
        public abstract Return Visit(Line.Constant target, Argument arg);
        public abstract Return Visit(Bypass.Constant target, Argument arg);
        public abstract Return Visit(Ellipse.Constant target, Argument arg);
        /// <summary>
        /// The static type of ToConstant's result selects the abstract Constant overload at compile
        /// time, so no runtime type test is needed. For the field kinds whose code is shown,
        /// ToConstant builds a new Constant object on every call. The visitor therefore works on
        /// that object and never sees the Mutable instance itself.
        /// </summary>
        public Return Visit(HorizontalText.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(YVerticalText.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(XVerticalText.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(InnerArcText.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(OuterArcText.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(QrCode.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(DataMatrix.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(Rectangle.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(Triangle.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(Circle.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(Line.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(Bypass.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }

        public Return Visit(Ellipse.Mutable target, Argument arg)
        {
            return Visit(target.ToConstant(), arg);
        }
    }
}
