using System;
using System.Collections.Generic;
using System.Data;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The ZZCAPTION texts of the labels in one language. Without a context it reads through its
    /// own, and without a language it takes the live session's.
    /// </summary>
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions;

        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = ZZGeneral.DbName();
        public string LOGON_LANG { get; set; } = "";

        public void LoadCaption()
        {
            string lang = LOGON_LANG;
            if (lang == "")
            {
                var block = XLiveManagement.getInstance()[ZZLiveBlock];
                lang = block == null ? "" : block.LOGON_LANG;
            }

            var context = Trans ?? new StreamContext { DbName = DbName };
            try
            {
                // With no language known, any language's caption is better than the label id.
                _Captions = new Dictionary<string, string>();
                foreach (DataRow row in context.DoAsDataTable("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION WHERE LOGON_LANG = @lang OR @lang = ''", "@lang", lang).Rows)
                {
                    _Captions[row["UID_CODE"] + "." + row["LABEL_ID"]] = Convert.ToString(row["CAPTION"]);
                }
            }
            finally
            {
                if (Trans == null)
                {
                    context.Close();
                }
            }
        }

        /// <summary>The caption of the label, or the label id itself when there is none.</summary>
        public string Caption(string uid, string label)
        {
            if (_Captions == null)
            {
                LoadCaption();
            }

            string caption;
            return _Captions.TryGetValue(uid + "." + label, out caption) ? caption : label;
        }
    }
}
