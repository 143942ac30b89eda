/*
 * Fills a screen's form values from its ZZDEFAULT rows and supplies the add and change stamps. The
 * defaults for UID_CODE load through Trans on the first getDefault call and are kept for the life
 * of the instance. Trans and UID_CODE must therefore be set before that first call, and rows
 * changed afterwards are not seen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The ZZDEFAULT values of a screen fill what is empty or false, and the add and change stamps
    /// are now and the logon.
    /// </summary>
    public class ZZDefault
    {
        private Dictionary<string, string> _Defaults;

        public string UID_CODE { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; } = "";

        /// <summary>
        /// Each read calls DateTime.Now again, so ZADD_DATE and ZCHG_DATE read in turn can differ
        /// slightly.
        /// </summary>
        public DateTime ZADD_DATE { get { return DateTime.Now; } }
        public string ZADD_USER { get { return ZZLOGON_ID; } }
        public DateTime ZCHG_DATE { get { return DateTime.Now; } }
        public string ZCHG_USER { get { return ZZLOGON_ID; } }

        public bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public string getDefault(string column, string value)
        {
            return IsNullOrEmpty(value) ? Default(column) : value;
        }

        /// <summary>
        /// A true value stays true; only false takes the default, parsed by XConvert. A default can
        /// therefore turn a flag on but never off.
        /// </summary>
        public bool getDefault(string column, bool value)
        {
            return value || new XConvert().ToBoolean(Default(column));
        }

        private string Default(string column)
        {
            if (_Defaults == null)
            {
                _Defaults = new Dictionary<string, string>();
                foreach (DataRow row in Trans.DoAsDataTable("SELECT COLUMN_NAME, DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @uid", "@uid", UID_CODE).Rows)
                {
                    // If a column appears twice, the later row overwrites the earlier one.
                    _Defaults[(string)row["COLUMN_NAME"]] = (string)row["DEFAULT_VALUE"];
                }
            }

            string value;
            // A column with no default gives "", so getDefault(column, null) returns "" rather
            // than null.
            return _Defaults.TryGetValue(column, out value) ? value : "";
        }
    }
}
