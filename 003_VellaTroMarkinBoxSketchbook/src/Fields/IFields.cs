/*
 * Declares the two visitor contracts for fields, one over the Constant variants and one over the
 * Mutable variants of the same thirteen field kinds. Each has one Visit overload per kind, all
 * with the same Return type and an extra Argument value. The overload is chosen at compile time
 * from the static type of target. A new field kind therefore needs an overload in both interfaces,
 * and every existing implementer must add it.
 */
namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    /// <summary>
    /// Return and Argument are free type parameters, so one implementer can compute any kind of
    /// result with any extra input, for example a drawing routine with its drawing context.
    /// </summary>
    public interface IFieldVisitor<Return, Argument>
    {
        Return Visit(HorizontalText.Constant target, Argument arg);

        Return Visit(YVerticalText.Constant target, Argument arg);

        Return Visit(XVerticalText.Constant target, Argument arg);

        Return Visit(InnerArcText.Constant target, Argument arg);

        Return Visit(OuterArcText.Constant target, Argument arg);

        Return Visit(QrCode.Constant target, Argument arg);

        Return Visit(DataMatrix.Constant target, Argument arg);

        Return Visit(Rectangle.Constant target, Argument arg);

        Return Visit(Triangle.Constant target, Argument arg);

        Return Visit(Circle.Constant target, Argument arg);

        Return Visit(Line.Constant target, Argument arg);

        Return Visit(Bypass.Constant target, Argument arg);

        Return Visit(Ellipse.Constant target, Argument arg);
    }

    /// <summary>
    /// Mirrors IFieldVisitor overload for overload, taking each kind's Mutable type instead of its
    /// Constant type, so code can visit values that are still editable.
    /// </summary>
    public interface IMutableFieldVisitor<Return, Argument>
    {
        Return Visit(HorizontalText.Mutable target, Argument arg);

        Return Visit(YVerticalText.Mutable target, Argument arg);

        Return Visit(XVerticalText.Mutable target, Argument arg);

        Return Visit(InnerArcText.Mutable target, Argument arg);

        Return Visit(OuterArcText.Mutable target, Argument arg);

        Return Visit(QrCode.Mutable target, Argument arg);

        Return Visit(DataMatrix.Mutable target, Argument arg);

        Return Visit(Rectangle.Mutable target, Argument arg);

        Return Visit(Triangle.Mutable target, Argument arg);

        Return Visit(Circle.Mutable target, Argument arg);

        Return Visit(Line.Mutable target, Argument arg);

        Return Visit(Bypass.Mutable target, Argument arg);

        Return Visit(Ellipse.Mutable target, Argument arg);
    }
    
}
