/*
 * Models five sketchbook field kinds, each as an abstract base with a nested Constant and Mutable
 * variant that wraps a matching parameter object. Every variant is built only through static
 * Create or CopyOf factories. Constant and Mutable convert into each other by rebuilding from the
 * current parameter. Serialization and validation on the base delegate to BaseParameter, which
 * each variant overrides to expose its own parameter. A static set on each base names the field
 * types it may be converted to, and ConvertTo accepts exactly those: it turns the field into
 * MBData with ToSerializable and reads that data back as the target type's Constant.
 */
namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    /// <summary>
    /// Base for the horizontal text field. It holds no state and reaches everything through the
    /// abstract BaseParameter, so both nested variants share one implementation of type,
    /// serialization, validation and conversion.
    /// </summary>
    public abstract class HorizontalText : IBaseField<Parameters.IBaseHorizontalTextParameter>
    {
        /// <summary>
        /// Constant variant. Its parameter reference is readonly and set once by the private
        /// constructor, so moving to the editable form goes through ToMutable rather than changing
        /// this object.
        /// </summary>
        public sealed class Constant : HorizontalText, IField<Parameters.HorizontalTextParameter>
        {
            private readonly Parameters.HorizontalTextParameter parameter;
            public Parameters.HorizontalTextParameter Parameter => parameter;
            public override Parameters.IBaseHorizontalTextParameter BaseParameter => parameter;
            /// <summary>
            /// No-argument factory that wraps whatever default parameter
            /// HorizontalTextParameter.Create builds, for starting a new field from scratch.
            /// </summary>
            public static Constant Create()
            {
                return new Constant(Parameters.HorizontalTextParameter.Create());
            }
            /// <summary>
            /// Accepts any base parameter, constant or mutable. It wraps the result of
            /// HorizontalTextParameter.CopyOf rather than the argument itself, which is how a
            /// mutable parameter can end up inside a Constant field.
            /// </summary>
            public static Constant Create(Parameters.IBaseHorizontalTextParameter parameter)
            {
                return new Constant(Parameters.HorizontalTextParameter.CopyOf(parameter));
            }
            /// <summary>
            /// Rebuilds the field from serialized data. This overload is the return path for
            /// ToSerializable, and the arc and code conversions in this file call this overload on
            /// their target type.
            /// </summary>
            public static Constant Create(MBData raw)
            {
                return new Constant(Parameters.HorizontalTextParameter.Create(raw));
            }
            /// <summary>
            /// Takes the abstract base, so a Mutable field can be passed in as well. It reads the
            /// field's BaseParameter and hands it to the parameter overload of Create.
            /// </summary>
            public static Constant CopyOf(HorizontalText field)
            {
                return Create(field.BaseParameter);
            }
            /// <summary>
            /// Private so that every instance comes from a factory. Each caller passes a parameter
            /// produced by one of the HorizontalTextParameter factories.
            /// </summary>
            private Constant(Parameters.HorizontalTextParameter parameter)
            {
                this.parameter = parameter;
            }
            /// <summary>
            /// Builds a new Mutable field through Mutable.Create, which runs the parameter through
            /// MutableHorizontalTextParameter.CopyOf. This Constant is left as it was.
            /// </summary>
            public Mutable ToMutable() => Mutable.Create(parameter);
            /// <summary>
            /// Same conversion as ToMutable, typed to the generic interface so a caller holding
            /// only IField can get an editable field without knowing the concrete kind.
            /// </summary>
            public IMutableField<Parameters.IMutableParameter> ToGenericMutable() => Mutable.Create(parameter);
            /// <summary>
            /// Double dispatch: visitor.Visit binds at compile time to the overload for
            /// HorizontalText.Constant, so a visitor can handle each concrete field kind without
            /// type checks.
            /// </summary>
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public sealed class Mutable : HorizontalText, IMutableField<Parameters.MutableHorizontalTextParameter>
        {
            /// <summary>
            /// Readonly fixes which parameter object this field wraps for its whole life. Edits are
            /// made on that object through Parameter, not by swapping it.
            /// </summary>
            private readonly Parameters.MutableHorizontalTextParameter parameter;
            public Parameters.MutableHorizontalTextParameter Parameter => parameter;
            public override Parameters.IBaseHorizontalTextParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(Parameters.MutableHorizontalTextParameter.Create());
            }
            /// <summary>
            /// Like the Constant overload, this accepts either parameter variant and wraps the
            /// result of MutableHorizontalTextParameter.CopyOf on it.
            /// </summary>
            public static Mutable Create(Parameters.IBaseHorizontalTextParameter parameter)
            {
                return new Mutable(Parameters.MutableHorizontalTextParameter.CopyOf(parameter));
            }
            public static Mutable CopyOf(HorizontalText field)
            {
                return Create(field.BaseParameter);
            }
            public static Mutable Create(MBData raw)
            {
                return new Mutable(Parameters.MutableHorizontalTextParameter.Create(raw));
            }
            private Mutable(Parameters.MutableHorizontalTextParameter parameter)
            {
                this.parameter = parameter;
            }
            /// <summary>
            /// Returns a new Constant built from the parameter as it stands now, via
            /// Constant.Create and HorizontalTextParameter.CopyOf. This Mutable stays usable
            /// afterwards.
            /// </summary>
            public Constant ToConstant() => Constant.Create(parameter);
            public IField<Parameters.IConstantParameter> ToGenericConstant() => Constant.Create(parameter);
            /// <summary>
            /// Mutable variants accept a separate visitor interface, IMutableFieldVisitor, so
            /// visitors for editable fields and for constant fields are written apart.
            /// </summary>
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        /// <summary>
        /// Each nested variant implements this to return its own parameter. Every shared member
        /// below reads state only through this property.
        /// </summary>
        public abstract Parameters.IBaseHorizontalTextParameter BaseParameter { get; }
        public FieldType FieldType => FieldType.HorizontalText;
        /// <summary>
        /// Static twin of the FieldType property, with the same value, available without an
        /// instance.
        /// </summary>
        public static FieldType Type => FieldType.HorizontalText;
        /// <summary>
        /// Built once and shared by all HorizontalText fields. It is empty, so this kind has no
        /// conversion target. It is exposed as ISet, but the underlying ImmutableHashSet throws
        /// NotSupportedException on Add or any other change made through that interface.
        /// </summary>
        private static readonly System.Collections.Generic.ISet<FieldType> changeableTypes =
            System.Collections.Immutable.ImmutableHashSet<FieldType>.Empty;
        public System.Collections.Generic.ISet<FieldType> ChangeableTypes => changeableTypes;
        /// <summary>
        /// Delegates to the parameter, so the serialized form holds whatever the parameter writes.
        /// The Create(MBData) factories read this form back.
        /// </summary>
        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        /// <summary>
        /// Validation is left entirely to the parameter; the field adds no checks of its own.
        /// </summary>
        public Validators.ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Always throws, with an empty message, in line with the empty ChangeableTypes set.
        /// Callers that consult ChangeableTypes first never reach this.
        /// </summary>
        public IField<Parameters.IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }
    }
    /// <summary>
    /// Inner arc text field. It is structured like HorizontalText, but it can also be turned into
    /// an outer arc text field.
    /// </summary>
    public abstract class InnerArcText : IBaseField<Parameters.IBaseInnerArcTextParameter>
    {
        /// <summary>
        /// Constant variant with the same factory set and conversions as HorizontalText.Constant,
        /// typed to InnerArcText parameters.
        /// </summary>
        public sealed class Constant : InnerArcText, IField<Parameters.InnerArcTextParameter>
        {
            private readonly Parameters.InnerArcTextParameter parameter;
            public Parameters.InnerArcTextParameter Parameter => parameter;
            public override Parameters.IBaseInnerArcTextParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(Parameters.InnerArcTextParameter.Create());
            }
            public static Constant Create(Parameters.IBaseInnerArcTextParameter parameter)
            {
                return new Constant(Parameters.InnerArcTextParameter.CopyOf(parameter));
            }
            public static Constant Create(MBData raw)
            {
                return new Constant(Parameters.InnerArcTextParameter.Create(raw));
            }
            public static Constant CopyOf(InnerArcText field)
            {
                return Create(field.BaseParameter);
            }
            private Constant(Parameters.InnerArcTextParameter parameter)
            {
                this.parameter = parameter;
            }
            public Mutable ToMutable() => Mutable.Create(parameter);
            public IMutableField<Parameters.IMutableParameter> ToGenericMutable() => Mutable.Create(parameter);
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        /// <summary>
        /// Mutable variant whose parameter reference is readonly. ToConstant rebuilds a Constant
        /// from it via InnerArcTextParameter.CopyOf.
        /// </summary>
        public sealed class Mutable : InnerArcText, IMutableField<Parameters.MutableInnerArcTextParameter>
        {
            private readonly Parameters.MutableInnerArcTextParameter parameter;
            public Parameters.MutableInnerArcTextParameter Parameter => parameter;
            public override Parameters.IBaseInnerArcTextParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(Parameters.MutableInnerArcTextParameter.Create());
            }
            public static Mutable Create(Parameters.IBaseInnerArcTextParameter parameter)
            {
                return new Mutable(Parameters.MutableInnerArcTextParameter.CopyOf(parameter));
            }
            public static Mutable CopyOf(InnerArcText field)
            {
                return Create(field.BaseParameter);
            }
            public static Mutable Create(MBData raw)
            {
                return new Mutable(Parameters.MutableInnerArcTextParameter.Create(raw));
            }
            private Mutable(Parameters.MutableInnerArcTextParameter parameter)
            {
                this.parameter = parameter;
            }
            public Constant ToConstant() => Constant.Create(parameter);
            public IField<Parameters.IConstantParameter> ToGenericConstant() => Constant.Create(parameter);
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public abstract Parameters.IBaseInnerArcTextParameter BaseParameter { get; }
        /// <summary>
        /// Crosses field kinds through the serialized form: OuterArcText.Constant.Create(raw) reads
        /// this field's MBData. The result is a Constant even when called on a Mutable, so a caller
        /// that wants to keep editing must call ToMutable on it. Whether values carry over depends
        /// on both parameter types reading the same MBData.
        /// </summary>
        public IField<Parameters.IConstantParameter> ToOuterArcText()
        {
            return OuterArcText.Constant.Create(ToSerializable());
        }
        public FieldType FieldType => FieldType.InnerArcText;
        public static FieldType Type => FieldType.InnerArcText;
        /// <summary>
        /// Lists the one type ConvertTo accepts. This set and the check in ConvertTo must be
        /// changed together, or ChangeableTypes would promise a conversion that throws.
        /// </summary>
        private static readonly System.Collections.Generic.ISet<FieldType> changeableTypes =
            System.Collections.Immutable.ImmutableHashSet<FieldType>.Empty
            .Add(VellaTro.MarkinBox.Sketchbook.FieldType.OuterArcText);
        public System.Collections.Generic.ISet<FieldType> ChangeableTypes => changeableTypes;
        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        public Validators.ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Compares the target against a single allowed type rather than against changeableTypes,
        /// so the two are kept in step by hand. For example, ConvertTo(FieldType.OuterArcText)
        /// returns a new OuterArcText.Constant, while ConvertTo(FieldType.InnerArcText) throws,
        /// since the set does not hold the field's own kind.
        /// </summary>
        public IField<Parameters.IConstantParameter> ConvertTo(FieldType type)
        {
            if (type == FieldType.OuterArcText)
                return ToOuterArcText();
            throw new FieldTypeExt.NotSupportedTypeException("");
        }
    }
    /// <summary>
    /// Line field, with the same Constant and Mutable layout as the text fields and no conversion
    /// target.
    /// </summary>
    public abstract class Line : IBaseField<Parameters.IBaseLineParameter>
    {
        public sealed class Constant : Line, IField<Parameters.LineParameter>
        {
            private readonly Parameters.LineParameter parameter;
            public Parameters.LineParameter Parameter => parameter;
            public override Parameters.IBaseLineParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(Parameters.LineParameter.Create());
            }
            public static Constant Create(Parameters.IBaseLineParameter parameter)
            {
                return new Constant(Parameters.LineParameter.CopyOf(parameter));
            }
            public static Constant Create(MBData raw)
            {
                return new Constant(Parameters.LineParameter.Create(raw));
            }
            public static Constant CopyOf(Line field)
            {
                return Create(field.BaseParameter);
            }
            private Constant(Parameters.LineParameter parameter)
            {
                this.parameter = parameter;
            }
            public Mutable ToMutable() => Mutable.Create(parameter);
            public IMutableField<Parameters.IMutableParameter> ToGenericMutable() => Mutable.Create(parameter);
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public sealed class Mutable : Line, IMutableField<Parameters.MutableLineParameter>
        {
            private readonly Parameters.MutableLineParameter parameter;
            public Parameters.MutableLineParameter Parameter => parameter;
            public override Parameters.IBaseLineParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(Parameters.MutableLineParameter.Create());
            }
            public static Mutable Create(Parameters.IBaseLineParameter parameter)
            {
                return new Mutable(Parameters.MutableLineParameter.CopyOf(parameter));
            }
            public static Mutable CopyOf(Line field)
            {
                return Create(field.BaseParameter);
            }
            public static Mutable Create(MBData raw)
            {
                return new Mutable(Parameters.MutableLineParameter.Create(raw));
            }
            private Mutable(Parameters.MutableLineParameter parameter)
            {
                this.parameter = parameter;
            }
            public Constant ToConstant() => Constant.Create(parameter);
            public IField<Parameters.IConstantParameter> ToGenericConstant() => Constant.Create(parameter);
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public abstract Parameters.IBaseLineParameter BaseParameter { get; }
        public FieldType FieldType => FieldType.Line;
        public static FieldType Type => FieldType.Line;
        /// <summary>
        /// Empty and shared by every Line field, so ChangeableTypes reports nothing and ConvertTo
        /// below throws for any input.
        /// </summary>
        private static readonly System.Collections.Generic.ISet<FieldType> changeableTypes =
            System.Collections.Immutable.ImmutableHashSet<FieldType>.Empty;
        public System.Collections.Generic.ISet<FieldType> ChangeableTypes => changeableTypes;
        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        public Validators.ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Throws NotSupportedTypeException for every type, matching the empty set above.
        /// </summary>
        public IField<Parameters.IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }
    }
    /// <summary>
    /// Outer arc text field, the mirror of InnerArcText. It converts to the inner form by the same
    /// serialize-and-re-read path.
    /// </summary>
    public abstract class OuterArcText : IBaseField<Parameters.IBaseOuterArcTextParameter>
    {
        public sealed class Constant : OuterArcText, IField<Parameters.OuterArcTextParameter>
        {
            private readonly Parameters.OuterArcTextParameter parameter;
            public Parameters.OuterArcTextParameter Parameter => parameter;
            public override Parameters.IBaseOuterArcTextParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(Parameters.OuterArcTextParameter.Create());
            }
            public static Constant Create(Parameters.IBaseOuterArcTextParameter parameter)
            {
                return new Constant(Parameters.OuterArcTextParameter.CopyOf(parameter));
            }
            public static Constant Create(MBData raw)
            {
                return new Constant(Parameters.OuterArcTextParameter.Create(raw));
            }
            public static Constant CopyOf(OuterArcText field)
            {
                return Create(field.BaseParameter);
            }
            private Constant(Parameters.OuterArcTextParameter parameter)
            {
                this.parameter = parameter;
            }
            public Mutable ToMutable() => Mutable.Create(parameter);
            public IMutableField<Parameters.IMutableParameter> ToGenericMutable() => Mutable.Create(parameter);
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public sealed class Mutable : OuterArcText, IMutableField<Parameters.MutableOuterArcTextParameter>
        {
            private readonly Parameters.MutableOuterArcTextParameter parameter;
            public Parameters.MutableOuterArcTextParameter Parameter => parameter;
            public override Parameters.IBaseOuterArcTextParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(Parameters.MutableOuterArcTextParameter.Create());
            }
            public static Mutable Create(Parameters.IBaseOuterArcTextParameter parameter)
            {
                return new Mutable(Parameters.MutableOuterArcTextParameter.CopyOf(parameter));
            }
            public static Mutable CopyOf(OuterArcText field)
            {
                return Create(field.BaseParameter);
            }
            public static Mutable Create(MBData raw)
            {
                return new Mutable(Parameters.MutableOuterArcTextParameter.Create(raw));
            }
            private Mutable(Parameters.MutableOuterArcTextParameter parameter)
            {
                this.parameter = parameter;
            }
            public Constant ToConstant() => Constant.Create(parameter);
            public IField<Parameters.IConstantParameter> ToGenericConstant() => Constant.Create(parameter);
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public abstract Parameters.IBaseOuterArcTextParameter BaseParameter { get; }
        /// <summary>
        /// Serializes this field and reads the data back as InnerArcText.Constant. Together with
        /// InnerArcText.ToOuterArcText, this lets a field be converted back and forth, and each
        /// step yields a new Constant.
        /// </summary>
        public IField<Parameters.IConstantParameter> ToInnerArcText()
        {
            return InnerArcText.Constant.Create(ToSerializable());
        }
        public FieldType FieldType => FieldType.OuterArcText;
        public static FieldType Type => FieldType.OuterArcText;
        /// <summary>
        /// Holds only InnerArcText, matching the one branch ConvertTo accepts.
        /// </summary>
        private static readonly System.Collections.Generic.ISet<FieldType> changeableTypes =
            System.Collections.Immutable.ImmutableHashSet<FieldType>.Empty
            .Add(VellaTro.MarkinBox.Sketchbook.FieldType.InnerArcText);
        public System.Collections.Generic.ISet<FieldType> ChangeableTypes => changeableTypes;
        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        public Validators.ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Returns ToInnerArcText for FieldType.InnerArcText and throws for every other type,
        /// FieldType.OuterArcText included.
        /// </summary>
        public IField<Parameters.IConstantParameter> ConvertTo(FieldType type)
        {
            if (type == FieldType.InnerArcText)
                return ToInnerArcText();
            throw new FieldTypeExt.NotSupportedTypeException("");
        }
    }
    /// <summary>
    /// QR code field, with the same layout as the other kinds. It is the only kind here whose
    /// conversion target, DataMatrix, is not one of the kinds in this file.
    /// </summary>
    public abstract class QrCode : IBaseField<Parameters.IBaseQrCodeParameter>
    {
        public sealed class Constant : QrCode, IField<Parameters.QrCodeParameter>
        {
            private readonly Parameters.QrCodeParameter parameter;
            public Parameters.QrCodeParameter Parameter => parameter;
            public override Parameters.IBaseQrCodeParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(Parameters.QrCodeParameter.Create());
            }
            public static Constant Create(Parameters.IBaseQrCodeParameter parameter)
            {
                return new Constant(Parameters.QrCodeParameter.CopyOf(parameter));
            }
            public static Constant Create(MBData raw)
            {
                return new Constant(Parameters.QrCodeParameter.Create(raw));
            }
            public static Constant CopyOf(QrCode field)
            {
                return Create(field.BaseParameter);
            }
            private Constant(Parameters.QrCodeParameter parameter)
            {
                this.parameter = parameter;
            }
            public Mutable ToMutable() => Mutable.Create(parameter);
            public IMutableField<Parameters.IMutableParameter> ToGenericMutable() => Mutable.Create(parameter);
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        /// <summary>
        /// Mutable QR code field. Like the other Mutable variants, it wraps a readonly reference to
        /// its mutable parameter.
        /// </summary>
        public sealed class Mutable : QrCode, IMutableField<Parameters.MutableQrCodeParameter>
        {
            private readonly Parameters.MutableQrCodeParameter parameter;
            public Parameters.MutableQrCodeParameter Parameter => parameter;
            public override Parameters.IBaseQrCodeParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(Parameters.MutableQrCodeParameter.Create());
            }
            public static Mutable Create(Parameters.IBaseQrCodeParameter parameter)
            {
                return new Mutable(Parameters.MutableQrCodeParameter.CopyOf(parameter));
            }
            public static Mutable CopyOf(QrCode field)
            {
                return Create(field.BaseParameter);
            }
            public static Mutable Create(MBData raw)
            {
                return new Mutable(Parameters.MutableQrCodeParameter.Create(raw));
            }
            private Mutable(Parameters.MutableQrCodeParameter parameter)
            {
                this.parameter = parameter;
            }
            public Constant ToConstant() => Constant.Create(parameter);
            public IField<Parameters.IConstantParameter> ToGenericConstant() => Constant.Create(parameter);
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);
        }
        public abstract Parameters.IBaseQrCodeParameter BaseParameter { get; }
        /// <summary>
        /// Passes this field's MBData to DataMatrix.Constant.Create(raw), so the new field's
        /// content is whatever that factory reads from the QR code's serialized data.
        /// </summary>
        public IField<Parameters.IConstantParameter> ToDataMatrix()
        {
            return DataMatrix.Constant.Create(ToSerializable());
        }
        public FieldType FieldType => FieldType.QrCode;
        public static FieldType Type => FieldType.QrCode;
        /// <summary>
        /// Single entry, DataMatrix, kept in step with the check in ConvertTo.
        /// </summary>
        private static readonly System.Collections.Generic.ISet<FieldType> changeableTypes =
            System.Collections.Immutable.ImmutableHashSet<FieldType>.Empty
            .Add(VellaTro.MarkinBox.Sketchbook.FieldType.DataMatrix);
        public System.Collections.Generic.ISet<FieldType> ChangeableTypes => changeableTypes;
        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        public Validators.ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Accepts only FieldType.DataMatrix. Any other value, FieldType.QrCode included, reaches
        /// the throw with an empty message.
        /// </summary>
        public IField<Parameters.IConstantParameter> ConvertTo(FieldType type)
        {
            if (type == FieldType.DataMatrix)
                return ToDataMatrix();
            throw new FieldTypeExt.NotSupportedTypeException("");
        }
    }
}
