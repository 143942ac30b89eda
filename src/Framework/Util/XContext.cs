/*
 * Reads one DataRow by column name as text, integer or boolean, each through getValue. A null row,
 * a missing column or an unparsable value does not throw; for example, a column holding "abc"
 * gives getInteger 0.
 */
using System;
using System.Data;

namespace Ixlelin.Framework.Util
{
    /// <summary>One row; an absent row or column reads as "", 0 or false.</summary>
    public class XContext
    {
        private readonly DataRow _Row;

        public XContext(DataRow row)
        {
            _Row = row;
        }

        public string getValue(string name)
        {
            return _Row == null || !_Row.Table.Columns.Contains(name) ? "" : Convert.ToString(_Row[name]);
        }

        public int getInteger(string name)
        {
            int value;
            return int.TryParse(getValue(name), out value) ? value : 0;
        }

        public bool getBoolean(string name)
        {
            return new XConvert().ToBoolean(getValue(name));
        }
    }
}
