/*
 * Represents an XVerticalText field by wrapping an XVerticalText parameter object, in a Constant
 * and a Mutable form below the abstract XVerticalText. The base class exposes the field kind and
 * forwards serialization and validation to the concrete form's parameter. Each form can be created
 * from a default parameter, from any XVerticalText parameter, or from raw MBData. Each form
 * converts to the other by building a new field from its current parameter. Changing the field to
 * another type is not supported.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    public abstract class XVerticalText : IBaseField<IBaseXVerticalTextParameter>
    {
        /// <summary>
        /// Overridden by each form to return its stored parameter, so the methods below work the
        /// same for Constant and Mutable.
        /// </summary>
        public abstract IBaseXVerticalTextParameter BaseParameter { get; }

        public FieldType FieldType => FieldType.XVerticalText;
        public static FieldType Type => FieldType.XVerticalText;

        /// <summary>
        /// The set is empty, so callers find no other field type this one can turn into. Because it
        /// is an ImmutableHashSet, adding to it through ISet throws NotSupportedException.
        /// </summary>
        public ISet<FieldType> ChangeableTypes => changeableTypes;
        private static readonly ISet<FieldType> changeableTypes =
            ImmutableHashSet.Create<FieldType>();

        /// <summary>
        /// The MBData produced is exactly what the parameter returns; the field adds nothing to it.
        /// </summary>
        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        public ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Every call throws, whatever type is requested, which agrees with the empty
        /// ChangeableTypes.
        /// </summary>
        public IField<IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }

        /// <summary>
        /// A Constant stores an XVerticalTextParameter in a readonly field. Outside code cannot
        /// call the constructor.
        /// </summary>
        public sealed class Constant : XVerticalText, IField<XVerticalTextParameter>
        {
            private readonly XVerticalTextParameter parameter;

            public XVerticalTextParameter Parameter => parameter;
            public override IBaseXVerticalTextParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(XVerticalTextParameter.Create());
            }

            /// <summary>
            /// Passing the argument through XVerticalTextParameter.CopyOf is what allows a mutable
            /// parameter to be turned into a Constant here.
            /// </summary>
            public static XVerticalText.Constant Create(IBaseXVerticalTextParameter parameter)
            {
                return new XVerticalText.Constant(XVerticalTextParameter.CopyOf(parameter));
            }

            /// <summary>
            /// Raw data is parsed by XVerticalTextParameter.Create. Malformed input is handled
            /// there, not in this method.
            /// </summary>
            public static XVerticalText.Constant Create(MBData raw)
            {
                return new XVerticalText.Constant(XVerticalTextParameter.Create(raw));
            }

            /// <summary>
            /// Because only BaseParameter is read, the source field may be either form.
            /// </summary>
            public static XVerticalText.Constant CopyOf(XVerticalText field)
            {
                return Create(field.BaseParameter);
            }

            private Constant(XVerticalTextParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Creates a new Mutable; MutableXVerticalTextParameter.CopyOf builds its parameter
            /// from this constant's parameter.
            /// </summary>
            public Mutable ToMutable()
            {
                return Mutable.Create(parameter);
            }

            public IMutableField<IMutableParameter> ToGenericMutable()
            {
                return Mutable.Create(parameter);
            }

            /// <summary>
            /// The static type of `this` selects the visitor's XVerticalText.Constant overload.
            /// </summary>
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }

        /// <summary>
        /// The parameter reference is readonly, so a change to this field is a change to the
        /// parameter object it holds.
        /// </summary>
        public sealed class Mutable : XVerticalText, IMutableField<MutableXVerticalTextParameter>
        {
            private readonly MutableXVerticalTextParameter parameter;

            public MutableXVerticalTextParameter Parameter => parameter;
            public override IBaseXVerticalTextParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(MutableXVerticalTextParameter.Create());
            }

            public static Mutable Create(IBaseXVerticalTextParameter parameter)
            {
                return new Mutable(MutableXVerticalTextParameter.CopyOf(parameter));
            }

            public static Mutable CopyOf(XVerticalText field)
            {
                return Create(field.BaseParameter);
            }

            public static Mutable Create(MBData raw)
            {
                return new Mutable(MutableXVerticalTextParameter.Create(raw));
            }

            private Mutable(MutableXVerticalTextParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Each call creates a new Constant. CommonFieldVisitor calls this so that its
            /// Constant-only logic can handle a Mutable.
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
            /// With a CommonFieldVisitor, this call leads to ToConstant followed by the Constant
            /// overload.
            /// </summary>
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }
    }
}
