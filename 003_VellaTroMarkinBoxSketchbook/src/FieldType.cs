using System;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// The kind of a field, in IFieldVisitor's order. The value is the Type byte of the record.
    /// </summary>
    public enum FieldType
    {
        HorizontalText,
        YVerticalText,
        XVerticalText,
        InnerArcText,
        OuterArcText,
        QrCode,
        DataMatrix,
        Rectangle,
        Triangle,
        Circle,
        Line,
        Bypass,
        Ellipse,
    }

    public static class FieldTypeExt
    {
        /// <summary>
        /// Thrown when a field is asked to change into a kind outside its ChangeableTypes.
        /// </summary>
        public class NotSupportedTypeException : Exception
        {
            public NotSupportedTypeException(string message) : base(message)
            {
            }
        }
    }
}
