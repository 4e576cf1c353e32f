using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    /// <summary>
    /// What every field of one kind offers, Constant or Mutable, through its base parameter.
    /// </summary>
    public interface IBaseField<P>
    {
        P BaseParameter { get; }

        FieldType FieldType { get; }

        /// <summary>
        /// The kinds ConvertTo accepts.
        /// </summary>
        ISet<FieldType> ChangeableTypes { get; }

        MBData ToSerializable();

        ValidationResult Validate();

        /// <summary>
        /// Throws FieldTypeExt.NotSupportedTypeException for a kind outside ChangeableTypes.
        /// </summary>
        IField<IConstantParameter> ConvertTo(FieldType type);
    }

    /// <summary>
    /// A fixed (Constant) field seen through its parameter type.
    /// </summary>
    public interface IField<out P>
    {
        P Parameter { get; }

        FieldType FieldType { get; }

        ISet<FieldType> ChangeableTypes { get; }

        MBData ToSerializable();

        ValidationResult Validate();

        IField<IConstantParameter> ConvertTo(FieldType type);

        IMutableField<IMutableParameter> ToGenericMutable();

        Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg);
    }

    /// <summary>
    /// An editable (Mutable) field seen through its parameter type.
    /// </summary>
    public interface IMutableField<out P>
    {
        P Parameter { get; }

        FieldType FieldType { get; }

        ISet<FieldType> ChangeableTypes { get; }

        MBData ToSerializable();

        ValidationResult Validate();

        IField<IConstantParameter> ConvertTo(FieldType type);

        IField<IConstantParameter> ToGenericConstant();

        Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg);
    }
}
