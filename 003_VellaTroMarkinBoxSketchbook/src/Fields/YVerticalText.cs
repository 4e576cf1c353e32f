/*
 * Represents a YVerticalText field by wrapping a YVerticalText parameter object, in a Constant and
 * a Mutable form deriving from the abstract YVerticalText. The base class reports the field kind
 * and delegates serialization and validation to the parameter held by the concrete form. Factories
 * build either form from defaults, another YVerticalText parameter, or raw MBData. ToMutable and
 * ToConstant switch forms by creating a new field from the current parameter. Conversion to a
 * different field type is refused.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    public abstract class YVerticalText : IBaseField<IBaseYVerticalTextParameter>
    {
        /// <summary>
        /// This abstract property is how the shared methods reach the parameter, whichever form the
        /// field is.
        /// </summary>
        public abstract IBaseYVerticalTextParameter BaseParameter { get; }

        public FieldType FieldType => FieldType.YVerticalText;
        /// <summary>
        /// The static Type gives the field kind without an instance and matches the instance
        /// FieldType.
        /// </summary>
        public static FieldType Type => FieldType.YVerticalText;

        /// <summary>
        /// An empty set shared by every instance, meaning no conversion target is offered.
        /// </summary>
        public ISet<FieldType> ChangeableTypes => changeableTypes;
        private static readonly ISet<FieldType> changeableTypes =
            ImmutableHashSet.Create<FieldType>();

        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        /// <summary>
        /// The parameter alone decides the validation result; the field adds no checks.
        /// </summary>
        public ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Throws for any requested type, including YVerticalText itself.
        /// </summary>
        public IField<IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }

        /// <summary>
        /// Instances exist only through the static factories or Mutable.ToConstant, because the
        /// constructor is private.
        /// </summary>
        public sealed class Constant : YVerticalText, IField<YVerticalTextParameter>
        {
            private readonly YVerticalTextParameter parameter;

            public YVerticalTextParameter Parameter => parameter;
            public override IBaseYVerticalTextParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(YVerticalTextParameter.Create());
            }

            /// <summary>
            /// The argument is passed through YVerticalTextParameter.CopyOf before wrapping, so the
            /// interface type admits either parameter kind.
            /// </summary>
            public static YVerticalText.Constant Create(IBaseYVerticalTextParameter parameter)
            {
                return new YVerticalText.Constant(YVerticalTextParameter.CopyOf(parameter));
            }

            public static YVerticalText.Constant Create(MBData raw)
            {
                return new YVerticalText.Constant(YVerticalTextParameter.Create(raw));
            }

            /// <summary>
            /// Reads only BaseParameter, so a Constant or a Mutable can be the source.
            /// </summary>
            public static YVerticalText.Constant CopyOf(YVerticalText field)
            {
                return Create(field.BaseParameter);
            }

            private Constant(YVerticalTextParameter parameter)
            {
                this.parameter = parameter;
            }

            public Mutable ToMutable()
            {
                return Mutable.Create(parameter);
            }

            /// <summary>
            /// Gives the same Mutable as ToMutable, typed through the generic interface for code
            /// that handles fields without knowing their kind.
            /// </summary>
            public IMutableField<IMutableParameter> ToGenericMutable()
            {
                return Mutable.Create(parameter);
            }

            /// <summary>
            /// Because `this` is typed as Constant, the visitor's YVerticalText.Constant overload
            /// runs.
            /// </summary>
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }

        /// <summary>
        /// The Mutable form holds a MutableYVerticalTextParameter whose reference is fixed once the
        /// field is constructed.
        /// </summary>
        public sealed class Mutable : YVerticalText, IMutableField<MutableYVerticalTextParameter>
        {
            private readonly MutableYVerticalTextParameter parameter;

            public MutableYVerticalTextParameter Parameter => parameter;
            public override IBaseYVerticalTextParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(MutableYVerticalTextParameter.Create());
            }

            public static Mutable Create(IBaseYVerticalTextParameter parameter)
            {
                return new Mutable(MutableYVerticalTextParameter.CopyOf(parameter));
            }

            public static Mutable CopyOf(YVerticalText field)
            {
                return Create(field.BaseParameter);
            }

            /// <summary>
            /// Raw data is parsed by MutableYVerticalTextParameter.Create, and the result is
            /// wrapped without further checks.
            /// </summary>
            public static Mutable Create(MBData raw)
            {
                return new Mutable(MutableYVerticalTextParameter.Create(raw));
            }

            private Mutable(MutableYVerticalTextParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Returns a new Constant on every call, built from the parameter by way of
            /// YVerticalTextParameter.CopyOf in Constant.Create.
            /// </summary>
            public Constant ToConstant()
            {
                return Constant.Create(parameter);
            }

            public IField<IConstantParameter> ToGenericConstant()
            {
                return Constant.Create(parameter);
            }

            /// <summary>
            /// Static overload selection on `this` reaches the visitor's YVerticalText.Mutable
            /// overload. In CommonFieldVisitor, that overload converts the field and delegates to
            /// the Constant overload.
            /// </summary>
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }
    }
}
