using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The buttons of class BTN_CLASS_CODE that ZZBTNS lists under any of the ';' separated
    /// BTNS_CODE; each posts USERDEF with its BTN_CODE. BTNS is null when there are none.
    /// </summary>
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string BTN_CLASS_CODE { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public WebBTNS BTNS { get; private set; }

        public void Action()
        {
            var rows = Trans.DoAsDataTable("SELECT BTN_CODE, LABEL_ID FROM ZZBTNS WHERE BTNS_CODE = ANY(@codes) AND BTN_CLASS_CODE = @class ORDER BY ORDINAL",
                "@codes", BTNS_CODE.Split(';'), "@class", BTN_CLASS_CODE).Rows.Cast<DataRow>().ToList();
            if (rows.Count == 0)
            {
                return;
            }

            var captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG };
            BTNS = new WebBTNS();
            foreach (var row in rows)
            {
                BTNS.Add(captions.Caption(UID_CODE, (string)row["LABEL_ID"]), "USERDEF;" + row["BTN_CODE"], "", "");
            }
        }
    }
}
