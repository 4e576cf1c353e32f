using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A straight line from start to end, or a quadratic Bezier curve through the centre as its
    /// control point when IsBezierCurve is set. X and Y are left to the subclasses.
    /// </summary>
    public abstract class IBaseLineParameter : IParameter
    {
        public readonly MBData raw;

        public abstract short Power { get; set; }
        public abstract short Speed { get; set; }
        public abstract bool Jogging { get; set; }
        public abstract bool Reverse { get; set; }
        public abstract bool Pause { get; set; }
        public abstract decimal StartX { get; set; }
        public abstract decimal StartY { get; set; }
        public abstract decimal CenterX { get; set; }
        public abstract decimal CenterY { get; set; }
        public abstract decimal EndX { get; set; }
        public abstract decimal EndY { get; set; }
        public abstract bool IsBezierCurve { get; set; }

        public abstract MBData ToSerializable();

        protected IBaseLineParameter(MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate() => LineValidator.Validate(this);
    }
}
