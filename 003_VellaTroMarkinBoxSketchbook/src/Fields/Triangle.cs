/*
 * Represents a triangle field by wrapping a triangle parameter object, in a Constant and a Mutable
 * form under the abstract Triangle. Shared members report the field kind and hand serialization
 * and validation to the parameter of the concrete form. Static factories create either form from a
 * default parameter, another triangle parameter, or raw MBData. The forms convert into each other
 * by constructing a new field from the current parameter. Converting a triangle into any other
 * field type throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    public abstract class Triangle : IBaseField<IBaseTriangleParameter>
    {
        /// <summary>
        /// Each form overrides this to expose its own parameter field, which lets the base class
        /// serialize and validate without a type test.
        /// </summary>
        public abstract IBaseTriangleParameter BaseParameter { get; }

        public FieldType FieldType => FieldType.Triangle;
        public static FieldType Type => FieldType.Triangle;

        /// <summary>
        /// An empty immutable set shared across all triangle instances, meaning no type is offered
        /// as a conversion target.
        /// </summary>
        public ISet<FieldType> ChangeableTypes => changeableTypes;
        private static readonly ISet<FieldType> changeableTypes =
            ImmutableHashSet.Create<FieldType>();

        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        /// <summary>
        /// The validation result comes straight from the parameter; the field adds no checks of its
        /// own.
        /// </summary>
        public ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Throws for every requested type, the same as for the other shape fields shown.
        /// </summary>
        public IField<IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }

        /// <summary>
        /// Constant instances come only from the static factories or from Mutable.ToConstant,
        /// because the constructor is private.
        /// </summary>
        public sealed class Constant : Triangle, IField<TriangleParameter>
        {
            private readonly TriangleParameter parameter;

            public TriangleParameter Parameter => parameter;
            public override IBaseTriangleParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(TriangleParameter.Create());
            }

            /// <summary>
            /// TriangleParameter.CopyOf is applied to the argument before wrapping, so the argument
            /// may be a constant or a mutable parameter.
            /// </summary>
            public static Triangle.Constant Create(IBaseTriangleParameter parameter)
            {
                return new Triangle.Constant(TriangleParameter.CopyOf(parameter));
            }

            public static Triangle.Constant Create(MBData raw)
            {
                return new Triangle.Constant(TriangleParameter.Create(raw));
            }

            /// <summary>
            /// Either form can be passed, because only BaseParameter is read.
            /// </summary>
            public static Triangle.Constant CopyOf(Triangle field)
            {
                return Create(field.BaseParameter);
            }

            private Constant(TriangleParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Creates a new Mutable whose parameter is produced by MutableTriangleParameter.CopyOf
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
            /// The visitor's Triangle.Constant overload is chosen here because `this` has the
            /// Constant type.
            /// </summary>
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }

        /// <summary>
        /// The readonly reference means a Mutable keeps the same parameter object for its whole
        /// life.
        /// </summary>
        public sealed class Mutable : Triangle, IMutableField<MutableTriangleParameter>
        {
            private readonly MutableTriangleParameter parameter;

            public MutableTriangleParameter Parameter => parameter;
            public override IBaseTriangleParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(MutableTriangleParameter.Create());
            }

            public static Mutable Create(IBaseTriangleParameter parameter)
            {
                return new Mutable(MutableTriangleParameter.CopyOf(parameter));
            }

            /// <summary>
            /// Reads only BaseParameter, so it can copy from a Constant or a Mutable triangle.
            /// </summary>
            public static Mutable CopyOf(Triangle field)
            {
                return Create(field.BaseParameter);
            }

            public static Mutable Create(MBData raw)
            {
                return new Mutable(MutableTriangleParameter.Create(raw));
            }

            private Mutable(MutableTriangleParameter parameter)
            {
                this.parameter = parameter;
            }

            public Constant ToConstant()
            {
                return Constant.Create(parameter);
            }

            /// <summary>
            /// Returns the same kind of result as ToConstant, but through the generic field
            /// interface.
            /// </summary>
            public IField<IConstantParameter> ToGenericConstant()
            {
                return Constant.Create(parameter);
            }

            /// <summary>
            /// This Accept takes the mutable visitor interface, and it is the one visitors reach
            /// when handed a Mutable triangle.
            /// </summary>
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }
    }
}
