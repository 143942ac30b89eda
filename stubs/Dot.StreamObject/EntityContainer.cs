// Replacement for the outside library Dot.StreamObject, which cannot be had: the rows a query
// returned.
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class EntityContainer
    {
        private readonly List<EntityObject> _Items = new List<EntityObject>();

        public int Count { get { return _Items.Count; } }

        public EntityObject this[int index] { get { return _Items[index]; } }

        internal void Add(EntityObject entity)
        {
            _Items.Add(entity);
        }
    }
}
