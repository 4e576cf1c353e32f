/*
 * Declares validation contracts for field properties, with one interface per field kind matching
 * the thirteen kinds in the field visitors, plus ClosedValidator. Each method takes only the
 * proposed new value of one property and returns a ValidationResult, so its signature fits
 * ValidatorDelegate<T>. That lets a method group such as ValidatePower be passed to a Store<T>,
 * which calls it before the setter and raises OnFailure instead of writing when IsValid is false.
 * Because each call gets only one value, any rule that relates two properties must read the other
 * value from state the implementer holds.
 */
using System;

namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    /// <summary>
    /// Takes no argument, so the implementer must judge state it already holds, unlike the
    /// per-property methods below, which take the value to check; it therefore does not fit
    /// ValidatorDelegate&lt;T&gt; directly.
    /// </summary>
    public interface ClosedValidator
    {
        ValidationResult Validate();
    }

    /// <summary>
    /// Fifteen checks; the X and Y vertical text interfaces declare exactly the same members in the
    /// same order, so one class can implement all three.
    /// </summary>
    public interface IHorizontalTextGeometryValidator
    {
        /// <summary>
        /// Power and Speed are Int16, and Jogging, Reverse and Pause are Boolean, in all thirteen
        /// field interfaces of this file.
        /// </summary>
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        /// <summary>
        /// BasePoint is a single Byte here and in every kind that has it; Line and Bypass have no
        /// BasePoint check.
        /// </summary>
        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        /// <summary>
        /// Font is the only check that takes a FontMode, and only the five text kinds declare it.
        /// </summary>
        ValidationResult ValidateFont(FontMode newValue);

        /// <summary>
        /// decimal and Decimal name the same type, so these signatures match the Decimal ones in
        /// the other interfaces.
        /// </summary>
        ValidationResult ValidatePitch(decimal newValue);

        ValidationResult ValidateHeight(decimal newValue);

        ValidationResult ValidateAspect(decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }

    /// <summary>
    /// Same fifteen members as the horizontal text validator.
    /// </summary>
    public interface IXVerticalTextGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        ValidationResult ValidateFont(FontMode newValue);

        ValidationResult ValidatePitch(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }

    /// <summary>
    /// Same fifteen members again, in the same order as the other two text validators.
    /// </summary>
    public interface IYVerticalTextGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        ValidationResult ValidateFont(FontMode newValue);

        ValidationResult ValidatePitch(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }

    /// <summary>
    /// The horizontal text set plus ValidateRadius, making sixteen checks.
    /// </summary>
    public interface IInnerArcTextGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        ValidationResult ValidateFont(FontMode newValue);

        ValidationResult ValidatePitch(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        /// <summary>
        /// Radius is checked only for the two arc text kinds and Circle.
        /// </summary>
        ValidationResult ValidateRadius(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);

    }
    /// <summary>
    /// Member for member the same as the inner arc validator.
    /// </summary>
    public interface IOuterArcTextGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        ValidationResult ValidateFont(FontMode newValue);

        ValidationResult ValidatePitch(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        ValidationResult ValidateRadius(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);

    }

    /// <summary>
    /// Keeps Text, Height and Angle but has no Font, Pitch or Aspect check, so a code field is
    /// sized by Height alone here.
    /// </summary>
    public interface IQrCodeGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }

    /// <summary>
    /// The QR code set plus ValidateDotCount.
    /// </summary>
    public interface IDataMatrixGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateMirrored(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateText(String newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);

        /// <summary>
        /// The only check that takes a DotCount2D value.
        /// </summary>
        ValidationResult ValidateDotCount(DotCount2D newValue);
    }

    /// <summary>
    /// No Mirrored or Text check; the shape is described by X, Y, Height, Aspect and Angle. Ellipse
    /// declares the same eleven members.
    /// </summary>
    public interface IRectangleGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }

    /// <summary>
    /// The rectangle set plus ValidateHornX.
    /// </summary>
    public interface ITriangleGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        /// <summary>
        /// HornX is declared only for the triangle.
        /// </summary>
        ValidationResult ValidateHornX(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }

    /// <summary>
    /// Nine checks; Radius is the only size check, with no Height, Aspect or Angle.
    /// </summary>
    public interface ICircleGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateRadius(Decimal newValue);
    }

    /// <summary>
    /// Has no BasePoint and no single X and Y; instead it checks three separate coordinate pairs
    /// and IsBezierCurve. Each pair is validated one coordinate at a time.
    /// </summary>
    public interface ILineGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateStartX(Decimal newValue);

        ValidationResult ValidateStartY(Decimal newValue);

        ValidationResult ValidateCenterX(Decimal newValue);

        ValidationResult ValidateCenterY(Decimal newValue);

        ValidationResult ValidateEndX(Decimal newValue);

        ValidationResult ValidateEndY(Decimal newValue);

        /// <summary>
        /// A Boolean switch, the only check of its kind in this file.
        /// </summary>
        ValidationResult ValidateIsBezierCurve(Boolean newValue);
    }

    /// <summary>
    /// The smallest set, with seven checks: the five shared Power, Speed and flag checks plus X and
    /// Y, and no BasePoint.
    /// </summary>
    public interface IBypassGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

    }

    /// <summary>
    /// The same eleven members as the rectangle validator.
    /// </summary>
    public interface IEllipseGeometryValidator
    {
        ValidationResult ValidatePower(Int16 newValue);

        ValidationResult ValidateSpeed(Int16 newValue);

        ValidationResult ValidateJogging(Boolean newValue);

        ValidationResult ValidateReverse(Boolean newValue);

        ValidationResult ValidatePause(Boolean newValue);

        ValidationResult ValidateBasePoint(Byte newValue);

        ValidationResult ValidateX(Decimal newValue);

        ValidationResult ValidateY(Decimal newValue);

        ValidationResult ValidateHeight(Decimal newValue);

        ValidationResult ValidateAspect(Decimal newValue);

        ValidationResult ValidateAngle(Decimal newValue);
    }
}
