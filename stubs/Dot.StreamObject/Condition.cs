// Replacement for the outside library Dot.StreamObject, which cannot be had: a WHERE clause whose
// values are parameters. The children of one condition are joined with OR, and that group with
// AND to the condition's own clauses.
using System.Collections.Generic;
using System.Linq;

namespace Dot.StreamObject
{
    public class Condition
    {
        private readonly List<object> _Parameters;
        private readonly List<string> _Clauses = new List<string>();
        private readonly List<Condition> _Children = new List<Condition>();

        internal Condition(List<object> parameters)
        {
            _Parameters = parameters;
        }

        public void AddEqualTo(string column, object value)
        {
            Add(column + " = {0}", value);
        }

        public void AddGreaterThan(string column, object value)
        {
            Add(column + " > {0}", value);
        }

        public void AddLessThan(string column, object value)
        {
            Add(column + " < {0}", value);
        }

        /// <summary>The column contains the text, whatever its case.</summary>
        public void AddExpressClause(string column, string text)
        {
            Add(column + " ILIKE '%' || {0} || '%'", text);
        }

        public Condition GetNewCondition()
        {
            var child = new Condition(_Parameters);
            _Children.Add(child);
            return child;
        }

        private void Add(string clause, object value)
        {
            _Clauses.Add(string.Format(clause, StreamContext.Parameter(_Parameters, value)));
        }

        internal string ToSql()
        {
            var parts = new List<string>(_Clauses);
            var group = _Children.Select(c => c.ToSql()).Where(s => s != "").ToList();
            if (group.Count > 0)
            {
                parts.Add("(" + string.Join(" OR ", group) + ")");
            }

            return parts.Count == 0 ? "" : "(" + string.Join(" AND ", parts) + ")";
        }
    }
}
