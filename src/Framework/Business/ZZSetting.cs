using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>A YES/NO setting: the logon's own row, else the row for every logon (''), else the default.</summary>
    public class ZZSetting
    {
        public string ZZLOGON_ID { get; set; } = "";
        public StreamContext Trans { get; set; }

        public bool getBoolean(string code, string defaultValue)
        {
            var table = Trans.DoAsDataTable(
                "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @code AND LOGON_ID IN (@logon, '') ORDER BY LOGON_ID DESC LIMIT 1",
                "@code", code, "@logon", ZZLOGON_ID);
            return (table.Rows.Count == 0 ? defaultValue : Convert.ToString(table.Rows[0][0])) == "YES";
        }
    }
}
