/*
 * Represents a rectangle field by wrapping a rectangle parameter object, in a Constant and a
 * Mutable form that both derive from the abstract Rectangle. The base class reports the field kind
 * and forwards serialization and validation to the parameter held by the concrete form. Factories
 * build either form from defaults, from any rectangle parameter, or from raw MBData. ToMutable and
 * ToConstant move between forms by creating a new field from the current parameter. Conversion to
 * another field kind is refused.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    public abstract class Rectangle : IBaseField<IBaseRectangleParameter>
    {
        /// <summary>
        /// This abstract property gives the base-class methods access to the parameter without
        /// knowing whether it is the constant or the mutable kind.
        /// </summary>
        public abstract IBaseRectangleParameter BaseParameter { get; }

        public FieldType FieldType => FieldType.Rectangle;
        /// <summary>
        /// The static Type lets code ask for the field kind without an instance, and it returns the
        /// same value as the instance FieldType.
        /// </summary>
        public static FieldType Type => FieldType.Rectangle;

        public ISet<FieldType> ChangeableTypes => changeableTypes;
        private static readonly ISet<FieldType> changeableTypes =
            ImmutableHashSet.Create<FieldType>();

        /// <summary>
        /// Serialization is entirely the parameter's job; this method adds nothing of its own to
        /// the MBData.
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
        /// No target type is accepted: every call throws, in line with the empty changeable-type
        /// set above.
        /// </summary>
        public IField<IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }

        /// <summary>
        /// A Constant holds a RectangleParameter in a readonly field, set once by the private
        /// constructor.
        /// </summary>
        public sealed class Constant : Rectangle, IField<RectangleParameter>
        {
            private readonly RectangleParameter parameter;

            public RectangleParameter Parameter => parameter;
            public override IBaseRectangleParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(RectangleParameter.Create());
            }

            /// <summary>
            /// The incoming parameter goes through RectangleParameter.CopyOf before it is wrapped,
            /// so the interface type lets either parameter kind be passed.
            /// </summary>
            public static Rectangle.Constant Create(IBaseRectangleParameter parameter)
            {
                return new Rectangle.Constant(RectangleParameter.CopyOf(parameter));
            }

            public static Rectangle.Constant Create(MBData raw)
            {
                return new Rectangle.Constant(RectangleParameter.Create(raw));
            }

            /// <summary>
            /// Reads only BaseParameter, so a Constant or a Mutable rectangle can be the source.
            /// </summary>
            public static Rectangle.Constant CopyOf(Rectangle field)
            {
                return Create(field.BaseParameter);
            }

            private Constant(RectangleParameter parameter)
            {
                this.parameter = parameter;
            }

            public Mutable ToMutable()
            {
                return Mutable.Create(parameter);
            }

            /// <summary>
            /// Produces the same Mutable as ToMutable, typed through the generic interface for
            /// callers that do not know the concrete field kind.
            /// </summary>
            public IMutableField<IMutableParameter> ToGenericMutable()
            {
                return Mutable.Create(parameter);
            }

            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }

        /// <summary>
        /// The Mutable form keeps a MutableRectangleParameter whose reference never changes after
        /// construction.
        /// </summary>
        public sealed class Mutable : Rectangle, IMutableField<MutableRectangleParameter>
        {
            private readonly MutableRectangleParameter parameter;

            public MutableRectangleParameter Parameter => parameter;
            public override IBaseRectangleParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(MutableRectangleParameter.Create());
            }

            public static Mutable Create(IBaseRectangleParameter parameter)
            {
                return new Mutable(MutableRectangleParameter.CopyOf(parameter));
            }

            public static Mutable CopyOf(Rectangle field)
            {
                return Create(field.BaseParameter);
            }

            /// <summary>
            /// Raw data is interpreted by MutableRectangleParameter.Create, and the result is
            /// wrapped unchanged.
            /// </summary>
            public static Mutable Create(MBData raw)
            {
                return new Mutable(MutableRectangleParameter.Create(raw));
            }

            private Mutable(MutableRectangleParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Each call returns a new Constant built through Constant.Create, which passes the
            /// mutable parameter through RectangleParameter.CopyOf.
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
            /// Static overload selection on `this` sends the call to the visitor's
            /// Rectangle.Mutable overload.
            /// </summary>
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }
    }
}
