using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The BASIC toolbar. Viewing: First and Prev (not at the beginning of data), Next and Last
    /// (not at its end), Add, and Edit and Delete when a record is shown. Adding or editing: Save
    /// and Cancel.
    /// </summary>
    public class dbToolbar
    {
        public string BTNS_CODE { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string LOGON_LANG { get; set; } = "";
        /// <summary>NONE, DATA, EOD or BOD.</summary>
        public string DATA_STATUS { get; set; } = "NONE";
        public WebBTNS XWebBTNS { get; private set; }

        public void Create()
        {
            var captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG };
            XWebBTNS = new WebBTNS();
            if (DATA_STATUS != "BOD")
            {
                XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_First"), "RETRIEVE;FIRST", "VIEW", "VIEW");
                XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Prev"), "RETRIEVE;PREV", "VIEW", "VIEW");
            }

            if (DATA_STATUS != "EOD")
            {
                XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Next"), "RETRIEVE;NEXT", "VIEW", "VIEW");
                XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Last"), "RETRIEVE;LAST", "VIEW", "VIEW");
            }

            XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Add"), "DEFAULT", "ADDNEW", "VIEW");
            if (DATA_STATUS == "DATA")
            {
                XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Edit"), "RETRIEVE;ACTIVETAB", "UPDATE", "VIEW");
                XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Delete"), "DELETE", "VIEW", "VIEW");
            }

            XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Save"), "ADDNEW", "VIEW", "ADDNEW");
            XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Save"), "UPDATE", "VIEW", "UPDATE");
            XWebBTNS.Add(captions.Caption(UID_CODE, "lbl_Cancel"), "RETRIEVE;CANCEL", "VIEW", "ADDNEW,UPDATE");
        }
    }
}
