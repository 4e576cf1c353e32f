using System.Collections.Generic;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// Several shapes under keys, taken as one: it intersects when any part does.
    /// </summary>
    public sealed class CombinedCollision : ICollision
    {
        readonly IReadOnlyDictionary<object, ICollision> parts;

        CombinedCollision(IReadOnlyDictionary<object, ICollision> parts)
        {
            this.parts = parts;
        }

        public bool Intersects(ICollision other) => parts.Values.Any(part => part.Intersects(other));

        public static Builder CreateBuilder() => new Builder();

        public sealed class Builder
        {
            readonly Dictionary<object, ICollision> parts = new Dictionary<object, ICollision>();

            /// <summary>
            /// A second part under the same key replaces the first.
            /// </summary>
            public Builder AddCollision(object key, ICollision collision)
            {
                parts[key] = collision;
                return this;
            }

            public CombinedCollision Build() => new CombinedCollision(new Dictionary<object, ICollision>(parts));
        }
    }
}
