/*
 * Represents an ellipse field by wrapping an ellipse parameter object, in a Constant and a Mutable
 * form that both derive from the abstract Ellipse. The base class answers type queries and
 * forwards serialization and validation to whichever parameter the concrete form holds. Each form
 * has factories that start from a default parameter, from any ellipse parameter, or from raw
 * MBData. Each form converts to the other by building a new field around its current parameter.
 * Converting to a different field type is not supported.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
    public abstract class Ellipse : IBaseField<IBaseEllipseParameter>
    {
        /// <summary>
        /// Each form returns its own stored parameter through this shared interface, so
        /// ToSerializable and Validate work the same for Constant and Mutable.
        /// </summary>
        public abstract IBaseEllipseParameter BaseParameter { get; }

        public FieldType FieldType => FieldType.Ellipse;
        public static FieldType Type => FieldType.Ellipse;

        /// <summary>
        /// The set is empty and shared by all instances. Adding to an ImmutableHashSet through the
        /// ISet interface throws NotSupportedException.
        /// </summary>
        public ISet<FieldType> ChangeableTypes => changeableTypes;
        private static readonly ISet<FieldType> changeableTypes =
            ImmutableHashSet.Create<FieldType>();

        public MBData ToSerializable()
        {
            return BaseParameter.ToSerializable();
        }

        public ValidationResult Validate()
        {
            return BaseParameter.Validate();
        }

        /// <summary>
        /// Throws for every argument, including FieldType.Ellipse itself, which matches the empty
        /// ChangeableTypes.
        /// </summary>
        public IField<IConstantParameter> ConvertTo(FieldType type)
        {
            throw new FieldTypeExt.NotSupportedTypeException("");
        }

        /// <summary>
        /// The constructor is private, so a Constant can only be obtained through the static
        /// factories or by conversion from a Mutable.
        /// </summary>
        public sealed class Constant : Ellipse, IField<EllipseParameter>
        {
            private readonly EllipseParameter parameter;

            public EllipseParameter Parameter => parameter;
            public override IBaseEllipseParameter BaseParameter => parameter;
            public static Constant Create()
            {
                return new Constant(EllipseParameter.Create());
            }

            /// <summary>
            /// Because the argument is run through EllipseParameter.CopyOf, a mutable parameter can
            /// be passed here as well.
            /// </summary>
            public static Ellipse.Constant Create(IBaseEllipseParameter parameter)
            {
                return new Ellipse.Constant(EllipseParameter.CopyOf(parameter));
            }

            public static Ellipse.Constant Create(MBData raw)
            {
                return new Ellipse.Constant(EllipseParameter.Create(raw));
            }

            /// <summary>
            /// Accepts either form, since it only reads BaseParameter.
            /// </summary>
            public static Ellipse.Constant CopyOf(Ellipse field)
            {
                return Create(field.BaseParameter);
            }

            private Constant(EllipseParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Creates a new Mutable around MutableEllipseParameter.CopyOf of this constant's
            /// parameter. ToGenericMutable below does the same but returns the generic interface
            /// type.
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
            /// Here `this` is typed as Constant, which selects the visitor's Ellipse.Constant
            /// overload.
            /// </summary>
            public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }

        /// <summary>
        /// The parameter reference is readonly, so any change to a mutable ellipse happens on the
        /// parameter object it holds, not by replacing it.
        /// </summary>
        public sealed class Mutable : Ellipse, IMutableField<MutableEllipseParameter>
        {
            private readonly MutableEllipseParameter parameter;

            public MutableEllipseParameter Parameter => parameter;
            public override IBaseEllipseParameter BaseParameter => parameter;
            public static Mutable Create()
            {
                return new Mutable(MutableEllipseParameter.Create());
            }

            public static Mutable Create(IBaseEllipseParameter parameter)
            {
                return new Mutable(MutableEllipseParameter.CopyOf(parameter));
            }

            public static Mutable CopyOf(Ellipse field)
            {
                return Create(field.BaseParameter);
            }

            public static Mutable Create(MBData raw)
            {
                return new Mutable(MutableEllipseParameter.Create(raw));
            }

            private Mutable(MutableEllipseParameter parameter)
            {
                this.parameter = parameter;
            }

            /// <summary>
            /// Builds a new Constant on each call. The CommonFieldVisitor Mutable overload relies
            /// on this to reach its Constant logic.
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
            /// When the visitor is a CommonFieldVisitor, this call ends in ToConstant followed by
            /// the Constant overload.
            /// </summary>
            public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg)
            {
                return visitor.Visit(this, arg);
            }
        }
    }
}
