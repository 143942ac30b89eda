/*
 * XAction loads each ZZDEPEND row for UID_CODE into Depends as an XContext; until it is called,
 * Depends is empty. XForm.AddXDepend then turns each row into an event attribute on the matching
 * field.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>The ZZDEPEND rows of a screen: a script that a field runs on an event.</summary>
    public class XDepend
    {
        public string ZZLiveBlock { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string LOGON_LANG { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public List<XContext> Depends { get; private set; } = new List<XContext>();

        public void XAction()
        {
            // Each call replaces Depends rather than adding to it.
            Depends = Trans.DoAsDataTable("SELECT FIELD_NAME, EVENT_NAME, SCRIPT FROM ZZDEPEND WHERE UID_CODE = @uid", "@uid", UID_CODE)
                .Rows.Cast<DataRow>().Select(row => new XContext(row)).ToList();
        }
    }
}
