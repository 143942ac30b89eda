// Replacement for the outside library Dot.StreamObject, which cannot be had: a SELECT of one
// entity's table.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        internal readonly Type EntityType;
        /// <summary>Parameter names and values, in pairs.</summary>
        internal readonly List<object> Parameters = new List<object>();
        private Condition _Condition;
        private readonly List<string> _OrderBy = new List<string>();

        public CriteriaRetrieve(Type entityType)
        {
            EntityType = entityType;
        }

        /// <summary>How many rows at most; 0 means all.</summary>
        public int Top { get; set; }

        public Condition GetNewCondition()
        {
            return _Condition ?? (_Condition = new Condition(Parameters));
        }

        public void OrderBy(string column, bool ascending)
        {
            _OrderBy.Add(column + (ascending ? " ASC" : " DESC"));
        }

        public string SqlString
        {
            get
            {
                string where = _Condition == null ? "" : _Condition.ToSql();
                return "SELECT " + string.Join(", ", EntityObject.Columns(EntityType).Select(c => c.Value.ColumnName)) +
                    " FROM " + EntityObject.TableName(EntityType) +
                    (where == "" ? "" : " WHERE " + where) +
                    (_OrderBy.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _OrderBy)) +
                    (Top > 0 ? " LIMIT " + Top : "");
            }
        }
    }
}
