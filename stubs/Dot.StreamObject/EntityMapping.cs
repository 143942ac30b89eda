// Replacement for the outside library Dot.StreamObject, which cannot be had: maps a property to a
// column. TableName "VARIABLE" marks a property that is no column.
using System;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class EntityMapping : Attribute
    {
        public string TableName { get; set; } = "";
        public string ColumnName { get; set; } = "";
        public string Type { get; set; } = "";
        public string Primary { get; set; } = "False";
    }
}
