/*
 * Abstract base for bypass parameters. It keeps the raw MBData record, declares the fields as
 * abstract properties, reports a zero-size bounding box at (X, Y), and hands validation to
 * BypassValidator.
 */
using VellaTro.MarkinBox.Sketchbook.Communication;
using VellaTro.MarkinBox.Sketchbook.Validators;
using static VellaTro.MarkinBox.Sketchbook.Fields.Bypass;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public abstract class IBaseBypassParameter : IParameter
    {
        /// <summary>
        /// The record the object was built from; BypassParameter.ToSerializable starts from it.
        /// </summary>
        public readonly MBData raw;

        public abstract short Power { get; set; }
        public abstract short Speed { get; set; }
        public abstract bool Jogging { get; set; }
        public abstract bool Reverse { get; set; }
        public abstract bool Pause { get; set; }
        public abstract decimal X { get; set; }
        public abstract decimal Y { get; set; }

        public abstract MBData ToSerializable();

        /// <summary>
        /// Recomputed on each read from the current X and Y. Width and height are always 0, since a
        /// bypass is a single point.
        /// </summary>
        public RectangleArea Bounds => CalcBoundingBox();
        public RectangleArea CalcBoundingBox() => new RectangleArea((double)X, (double)Y, 0, 0);

        protected IBaseBypassParameter(MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate() => BypassValidator.Validate(this);
    }
}
