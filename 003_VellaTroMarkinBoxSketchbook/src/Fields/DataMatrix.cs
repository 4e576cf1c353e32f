/*
 * Wraps a data-matrix parameter in a field object with two sealed forms, Constant over
 * DataMatrixParameter and Mutable over MutableDataMatrixParameter. Each form converts to the other
 * by passing its parameter to the other form's factory. Serialization and validation live on the
 * base and go through the abstract BaseParameter. Unlike fields that allow no conversion, this one
 * can become a QR code field: ToSerializable produces the field's raw MBData and
 * QrCode.Constant.Create reads it back. FieldType.QrCode is the only entry in the set of
 * changeable types.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Fields
{
	public abstract class DataMatrix : IBaseField<IBaseDataMatrixParameter>
	{
		#region accessor

		public sealed class Constant : DataMatrix, IField<DataMatrixParameter>
		{
			private readonly DataMatrixParameter parameter;
			public DataMatrixParameter Parameter => this.parameter;
			public override IBaseDataMatrixParameter BaseParameter => this.parameter;

			#region factory

			public static Constant Create() => new Constant(DataMatrixParameter.Create());
			public static Constant Create(IBaseDataMatrixParameter parameter) => new Constant(DataMatrixParameter.CopyOf(parameter));
			public static Constant Create(MBData raw) => new Constant(DataMatrixParameter.Create(raw));
			/// <summary>
			/// Because it reads only BaseParameter, a Constant can be built from either form.
			/// </summary>
			public static Constant CopyOf(DataMatrix field) => Create(field.BaseParameter);
			private Constant(DataMatrixParameter parameter) { this.parameter = parameter; }

			#endregion

			#region conversion

			public Mutable ToMutable() => Mutable.Create(this.parameter);
			public IMutableField<IMutableParameter> ToGenericMutable() => Mutable.Create(this.parameter);

			#endregion

			#region visitor

			/// <summary>
			/// Visitor dispatch to the DataMatrix.Constant overload.
			/// </summary>
			public Return Accept<Return, Argument>(IFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);

			#endregion
		}
		public sealed class Mutable : DataMatrix, IMutableField<MutableDataMatrixParameter>
		{
			private readonly MutableDataMatrixParameter parameter;
			public MutableDataMatrixParameter Parameter => this.parameter;
			public override IBaseDataMatrixParameter BaseParameter => this.parameter;

			#region factory

			public static Mutable Create() => new Mutable(MutableDataMatrixParameter.Create());
			public static Mutable Create(IBaseDataMatrixParameter parameter) => new Mutable(MutableDataMatrixParameter.CopyOf(parameter));
			public static Mutable CopyOf(DataMatrix field) => Create(field.BaseParameter);
			public static Mutable Create(MBData raw) => new Mutable(MutableDataMatrixParameter.Create(raw));
			private Mutable(MutableDataMatrixParameter parameter) { this.parameter = parameter; }

			#endregion

			#region conversion

			/// <summary>
			/// Builds the constant through DataMatrixParameter.CopyOf applied to the current
			/// mutable parameter.
			/// </summary>
			public Constant ToConstant() => Constant.Create(this.parameter);
			public IField<IConstantParameter> ToGenericConstant() => Constant.Create(this.parameter);

			#endregion

			#region visitor

			public Return Accept<Return, Argument>(IMutableFieldVisitor<Return, Argument> visitor, Argument arg) => visitor.Visit(this, arg);

			#endregion
		}

		#endregion

		#region convert to qr

		/// <summary>
		/// Goes through the raw data rather than the typed parameter. The QR field parses the
		/// data-matrix MBData, and the result is a Constant QR field even when called on a Mutable
		/// data matrix.
		/// </summary>
		public IField<IConstantParameter> ToQrCode() => QrCode.Constant.Create(this.ToSerializable());

		#endregion

		#region field type


		/// <summary>
		/// Holds only QrCode. Keep it in step with ConvertTo, whose only non-throwing branch is
		/// QrCode.
		/// </summary>
		static readonly ISet<FieldType> changeableTypes = ImmutableHashSet.Create<FieldType>(FieldType.QrCode);


		public FieldType FieldType => FieldType.DataMatrix;
		public static FieldType Type => FieldType.DataMatrix;
		public ISet<FieldType> ChangeableTypes => changeableTypes;

		#endregion


		#region operators

		public MBData ToSerializable() => this.BaseParameter.ToSerializable();

		#endregion


		#region validator

		public ValidationResult Validate() => this.BaseParameter.Validate();

		#endregion
		#region conversion

		public abstract IBaseDataMatrixParameter BaseParameter { get; }
		/// <summary>
		/// A request for QrCode delegates to ToQrCode. Every other value throws, including
		/// FieldType.DataMatrix itself.
		/// </summary>
		public IField<IConstantParameter> ConvertTo(FieldType type) => type == FieldType.QrCode ? this.ToQrCode() :
				throw new FieldTypeExt.NotSupportedTypeException("");

		#endregion
	}
}
