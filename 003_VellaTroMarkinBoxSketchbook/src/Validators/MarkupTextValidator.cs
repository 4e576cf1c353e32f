/*
 * Checks the text content of markup elements: horizontal, X- and Y-vertical, inner and outer arc
 * text, QR codes and Data Matrix codes. Callers get an instance from a CreateOf factory method,
 * which wraps the matching parameter interface in a private subclass that only exposes that
 * parameter's Text. ValidateText and AdjustText work on the string passed in, not on the wrapped
 * Text, so one length rule applies to every element kind. When the rule fails, the result is built
 * through the ValidationResult builder; otherwise it is ValidationResult.Empty.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public abstract class MarkupTextValidator : TextValidator
    {
        /// <summary>
        /// Text of the wrapped parameter, read on each access so it reflects later edits; each
        /// subclass supplies it from its own parameter type.
        /// </summary>
        protected abstract string Text { get; }

        /// <summary>
        /// text must not be null, since reading text.Length on null throws NullReferenceException.
        /// An empty string passes, 50 characters still give Empty, and 51 give one
        /// TextLengthOutOfRange error under the Text category.
        /// </summary>
        public ValidationResult ValidateText(string text)
        {
            if (50 < text.Length)
            {
                // The builder collects errors, and Create turns them into the returned result.
                var b = ValidationResult.CreateBuilder();
                b.PutError(ValidationCategory.Text, ValidationError.TextLengthOutOfRange,
                        " Character counts must be less than 50.");
                return b.Create();
            }

            return ValidationResult.Empty;
        }

        /// <summary>
        /// Returns text unchanged, so any string, null included, comes back as is.
        /// </summary>
        public string AdjustText(string text)
        {
            return text;
        }

        /// <summary>
        /// The returned validator holds param by reference and reads its Text lazily; no null check
        /// is made here.
        /// </summary>
        public static MarkupTextValidator CreateOfHorizontalText(IBaseHorizontalTextParameter param)
        {
            return new OfHorizontalTextParameter(param);
        }

        public static MarkupTextValidator CreateOfYVerticalText(IBaseYVerticalTextParameter param)
        {
            return new OfYVerticalTextParameter(param);
        }

        public static MarkupTextValidator CreateOfXVerticalText(IBaseXVerticalTextParameter param)
        {
            return new OfXVerticalTextParameter(param);
        }

        public static MarkupTextValidator CreateOfInnerArcText(IBaseInnerArcTextParameter param)
        {
            return new OfInnerArcTextParameter(param);
        }

        public static MarkupTextValidator CreateOfOuterArcText(IBaseOuterArcTextParameter param)
        {
            return new OfOuterArcTextParameter(param);
        }

        public static MarkupTextValidator CreateOfQrCode(IBaseQrCodeParameter param)
        {
            return new OfQrCodeParameter(param);
        }

        public static MarkupTextValidator CreateOfDataMatrix(IBaseDataMatrixParameter param)
        {
            return new OfDataMatrixParameter(param);
        }

        /// <summary>
        /// Adapter for horizontal text; the other six nested classes follow the same pattern, each
        /// with its own parameter interface.
        /// </summary>
        private class OfHorizontalTextParameter : MarkupTextValidator
        {
            private IBaseHorizontalTextParameter p;

            public OfHorizontalTextParameter(IBaseHorizontalTextParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }

        private class OfYVerticalTextParameter : MarkupTextValidator
        {
            private IBaseYVerticalTextParameter p;

            public OfYVerticalTextParameter(IBaseYVerticalTextParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }

        private class OfXVerticalTextParameter : MarkupTextValidator
        {
            private IBaseXVerticalTextParameter p;

            public OfXVerticalTextParameter(IBaseXVerticalTextParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }

        private class OfInnerArcTextParameter : MarkupTextValidator
        {
            private IBaseInnerArcTextParameter p;

            public OfInnerArcTextParameter(IBaseInnerArcTextParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }

        private class OfOuterArcTextParameter : MarkupTextValidator
        {
            private IBaseOuterArcTextParameter p;

            public OfOuterArcTextParameter(IBaseOuterArcTextParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }

        private class OfQrCodeParameter : MarkupTextValidator
        {
            private IBaseQrCodeParameter p;

            public OfQrCodeParameter(IBaseQrCodeParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }

        private class OfDataMatrixParameter : MarkupTextValidator
        {
            private IBaseDataMatrixParameter p;

            public OfDataMatrixParameter(IBaseDataMatrixParameter p)
            {
                this.p = p;
            }

            protected override string Text
            {
                get
                {
                    return this.p.Text;
                }
            }
        }
    }
}
