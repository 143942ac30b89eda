// Replacement for the outside library Dot.StreamObject, which cannot be had: the base of every
// entity, and the reading of its mapping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Dot.StreamObject
{
    public class EntityObject
    {
        /// <summary>True once the row was read from or written to the database.</summary>
        public bool IsPersistent { get; set; }

        internal static List<KeyValuePair<PropertyInfo, EntityMapping>> Columns(Type type)
        {
            return type.GetProperties()
                .Select(p => new KeyValuePair<PropertyInfo, EntityMapping>(p, p.GetCustomAttribute<EntityMapping>()))
                .Where(m => m.Value != null && m.Value.TableName != "VARIABLE")
                .ToList();
        }

        internal static string TableName(Type type)
        {
            var columns = Columns(type);
            if (columns.Count == 0)
            {
                throw new ObjectException(type.Name + " maps no column");
            }

            return columns[0].Value.TableName;
        }
    }
}
