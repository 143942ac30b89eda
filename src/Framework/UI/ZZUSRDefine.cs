/*
 * Applies per-stage overrides of a field's STAGEU_STATUS. The first USRDefine call reads each
 * ZZUSRDEF row for UID_CODE and STAGE_CODE into a cache keyed TABLE.COLUMN. Later calls only use
 * that cache, so UID_CODE and STAGE_CODE must be set before the first call.
 */
using System.Collections.Generic;
using System.Data;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>A ZZUSRDEF row for the screen, the stage and a field's column sets that field's STAGEU_STATUS.</summary>
    public class ZZUSRDefine
    {
        private Dictionary<string, string> _Defines;

        public string ZZLiveBlock { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";

        public void USRDefine(AComponent component, string table, string column)
        {
            if (_Defines == null)
            {
                _Defines = new Dictionary<string, string>();
                foreach (DataRow row in Trans.DoAsDataTable("SELECT TABLE_NAME, COLUMN_NAME, STAGEU_STATUS FROM ZZUSRDEF WHERE UID_CODE = @uid AND STAGE_CODE = @stage",
                    "@uid", UID_CODE, "@stage", STAGE_CODE).Rows)
                {
                    _Defines[row["TABLE_NAME"] + "." + row["COLUMN_NAME"]] = (string)row["STAGEU_STATUS"];
                }
            }

            string status;
            // With no matching row the component keeps its status; for example, ORDERS.QTY with no
            // row keeps its own STAGEU_STATUS.
            if (_Defines.TryGetValue(table + "." + column, out status))
            {
                component.STAGEU_STATUS = status;
            }
        }
    }
}
