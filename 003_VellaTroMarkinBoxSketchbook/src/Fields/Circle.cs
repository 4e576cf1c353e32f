/*
 * Wraps a circle parameter in a field object with two sealed forms: Constant holds a
 * CircleParameter and Mutable holds a MutableCircleParameter. Factories accept nothing, raw MBData
 * or any circle parameter, and route each through the matching parameter type's Create or CopyOf.
 * ToMutable and ToConstant cross between the forms by feeding the held parameter to the other
 * form's factory. The base class supplies serialization, validation and type information, all
 * reached through the abstract BaseParameter. No conversion to another field type exists.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
	public abstract class Circle : IBaseField<IBaseCircleParameter>
	{
		#region accessor

		public sealed class Constant : Circle, IField<CircleParameter>
		{
			private readonly CircleParameter parameter;
			public CircleParameter Parameter => this.parameter;
			public override IBaseCircleParameter BaseParameter => this.parameter;

			#region factory

			public static Constant Create() => new Constant(CircleParameter.Create());
			public static Constant Create(IBaseCircleParameter parameter) => new Constant(CircleParameter.CopyOf(parameter));
			public static Constant Create(MBData raw) => new Constant(CircleParameter.Create(raw));
			/// <summary>
			/// Reads only BaseParameter, so a Mutable circle can be the source of a Constant.
			/// </summary>
			public static Constant CopyOf(Circle field) => Create(field.BaseParameter);
			private Constant(CircleParameter parameter) { this.parameter = parameter; }

			#endregion

			#region conversion

			public Mutable ToMutable() => Mutable.Create(this.parameter);
			/// <summary>
			/// Returns the same kind of object as ToMutable, typed through the generic interface
			/// for callers that do not know the concrete field.
			/// </summary>
			public IMutableField<IMutableParameter> ToGenericMutable() => Mutable.Create(this.parameter);

			#endregion

			#region visitor

			public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);

			#endregion
		}
		public sealed class Mutable : Circle, IMutableField<MutableCircleParameter>
		{
			private readonly MutableCircleParameter parameter;
			public MutableCircleParameter Parameter => this.parameter;
			public override IBaseCircleParameter BaseParameter => this.parameter;

			#region factory

			public static Mutable Create() => new Mutable(MutableCircleParameter.Create());
			public static Mutable Create(IBaseCircleParameter parameter) => new Mutable(MutableCircleParameter.CopyOf(parameter));
			public static Mutable CopyOf(Circle field) => Create(field.BaseParameter);
			public static Mutable Create(MBData raw) => new Mutable(MutableCircleParameter.Create(raw));
			private Mutable(MutableCircleParameter parameter) { this.parameter = parameter; }

			#endregion

			#region conversion

			public Constant ToConstant() => Constant.Create(this.parameter);
			public IField<IConstantParameter> ToGenericConstant() => Constant.Create(this.parameter);

			#endregion

			#region visitor

			/// <summary>
			/// Selects the visitor's Circle.Mutable overload at compile time, so constant and
			/// mutable circles reach different Visit methods.
			/// </summary>
			public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);

			#endregion
		}

		#endregion

		#region field type


		/// <summary>
		/// One empty set shared by every circle field. It is consistent with ConvertTo, which has
		/// no branch that succeeds.
		/// </summary>
		static readonly ISet<FieldType> changeableTypes = ImmutableHashSet.Create<FieldType>(/* no convertable type now */);


		public FieldType FieldType => FieldType.Circle;
		public static FieldType Type => FieldType.Circle;
		public ISet<FieldType> ChangeableTypes => changeableTypes;

		#endregion


		#region operators

		/// <summary>
		/// Delegates to the held parameter, so both forms serialize through the same path.
		/// </summary>
		public MBData ToSerializable() => this.BaseParameter.ToSerializable();

		#endregion


		#region validator

		public ValidationResult Validate() => this.BaseParameter.Validate();

		#endregion
		#region conversion

		public abstract IBaseCircleParameter BaseParameter { get; }
		public IField<IConstantParameter> ConvertTo(FieldType type) => throw new FieldTypeExt.NotSupportedTypeException("");

		#endregion
	}
}
