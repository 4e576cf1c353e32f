using System.Collections.Generic;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    /// <summary>
    /// The outcome of a check: the errors found, each under a category. A result holding no error
    /// is valid. Results never change; Merge gives a new one.
    /// </summary>
    public sealed class ValidationResult
    {
        public static readonly ValidationResult Empty = new ValidationResult(new Entry[0]);

        private readonly Entry[] errors;

        private ValidationResult(Entry[] errors)
        {
            this.errors = errors;
        }

        public bool IsValid
        {
            get { return this.errors.Length == 0; }
        }

        /// <summary>
        /// Whether the result holds the given error under the given category.
        /// </summary>
        public bool Contains(ValidationCategory category, ValidationError error)
        {
            return this.errors.Any(e => e.Category == category && e.Error == error);
        }

        /// <summary>
        /// A new result holding the errors of both, this one's first.
        /// </summary>
        public ValidationResult Merge(ValidationResult other)
        {
            return new ValidationResult(this.errors.Concat(other.errors).ToArray());
        }

        public static Builder CreateBuilder()
        {
            return new Builder();
        }

        public sealed class Builder
        {
            private readonly List<Entry> errors = new List<Entry>();

            /// <summary>
            /// Files the error under the category. The message is the wording for people; nothing
            /// reads it back, so it is not kept.
            /// </summary>
            public void PutError(ValidationCategory category, ValidationError error, string message)
            {
                this.errors.Add(new Entry(category, error));
            }

            public ValidationResult Create()
            {
                return new ValidationResult(this.errors.ToArray());
            }
        }

        private sealed class Entry
        {
            public readonly ValidationCategory Category;
            public readonly ValidationError Error;

            public Entry(ValidationCategory category, ValidationError error)
            {
                this.Category = category;
                this.Error = error;
            }
        }
    }
}
