/*
 * Wraps a bypass parameter in a field object that comes in two sealed forms: Constant holds a
 * BypassParameter and Mutable holds a MutableBypassParameter. Static factories build each form
 * from defaults, from raw MBData or from another field's parameter, and each form converts to the
 * other by handing its parameter to the other form's factory. Serialization and validation are
 * written once on the abstract base and reach the concrete parameter through the abstract
 * BaseParameter property.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
	public abstract class Bypass : IBaseField<IBaseBypassParameter>
	{
		#region accessor

		/// <summary>
		/// The private constructor means the static Create overloads and CopyOf are the only ways
		/// to build one.
		/// </summary>
		public sealed class Constant : Bypass, IField<BypassParameter>
		{
			private readonly BypassParameter parameter;
			public BypassParameter Parameter => this.parameter;
			public override IBaseBypassParameter BaseParameter => this.parameter;

			#region factory

			public static Constant Create() => new Constant(BypassParameter.Create());
			public static Constant Create(IBaseBypassParameter parameter) => new Constant(BypassParameter.CopyOf(parameter));
			public static Constant Create(MBData raw) => new Constant(BypassParameter.Create(raw));
			/// <summary>
			/// Accepts either form as the source because it reads only the shared BaseParameter.
			/// </summary>
			public static Constant CopyOf(Bypass field) => Create(field.BaseParameter);
			private Constant(BypassParameter parameter) { this.parameter = parameter; }

			#endregion

			#region conversion

			public Mutable ToMutable() => Mutable.Create(this.parameter);
			public IMutableField<IMutableParameter> ToGenericMutable() => Mutable.Create(this.parameter);

			#endregion

			#region visitor

			/// <summary>
			/// Double dispatch: calls the visitor overload for Bypass.Constant, so the visitor gets
			/// the concrete type without a cast.
			/// </summary>
			public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);

			#endregion
		}
		public sealed class Mutable : Bypass, IMutableField<MutableBypassParameter>
		{
			private readonly MutableBypassParameter parameter;
			public MutableBypassParameter Parameter => this.parameter;
			public override IBaseBypassParameter BaseParameter => this.parameter;

			#region factory

			public static Mutable Create() => new Mutable(MutableBypassParameter.Create());
			public static Mutable Create(IBaseBypassParameter parameter) => new Mutable(MutableBypassParameter.CopyOf(parameter));
			public static Mutable CopyOf(Bypass field) => Create(field.BaseParameter);
			public static Mutable Create(MBData raw) => new Mutable(MutableBypassParameter.Create(raw));
			private Mutable(MutableBypassParameter parameter) { this.parameter = parameter; }

			#endregion

			#region conversion

			/// <summary>
			/// Passes the current parameter to Constant.Create, which builds a BypassParameter from
			/// it with BypassParameter.CopyOf.
			/// </summary>
			public Constant ToConstant() => Constant.Create(this.parameter);
			public IField<IConstantParameter> ToGenericConstant() => Constant.Create(this.parameter);

			#endregion

			#region visitor

			public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);

			#endregion
		}

		#endregion

		#region field type


		/// <summary>
		/// Empty and shared by every bypass field. It agrees with ConvertTo, which throws for any
		/// requested type.
		/// </summary>
		static readonly ISet<FieldType> changeableTypes = ImmutableHashSet.Create<FieldType>(/* no convertable type now */);


		public FieldType FieldType => FieldType.Bypass;
		public static FieldType Type => FieldType.Bypass;
		public ISet<FieldType> ChangeableTypes => changeableTypes;

		#endregion


		#region operators

		public MBData ToSerializable() => this.BaseParameter.ToSerializable();

		#endregion


		#region validator

		public ValidationResult Validate() => this.BaseParameter.Validate();

		#endregion
		#region conversion

		public abstract IBaseBypassParameter BaseParameter { get; }
		/// <summary>
		/// Throws whatever type is passed, even FieldType.Bypass.
		/// </summary>
		public IField<IConstantParameter> ConvertTo(FieldType type) => throw new FieldTypeExt.NotSupportedTypeException("");

		#endregion
	}
}
