/*
 * Process loads each ZZCDF column for UID_CODE into ZZCDFS as one XContext per row, sorted by
 * ORDINAL. Before Process runs the list is empty, and each call replaces it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>The custom fields ZZCDF defines for a screen, in their ORDINAL order.</summary>
    public class ZZCDF
    {
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string LOGON_LANG { get; set; } = "";
        public List<XContext> ZZCDFS { get; private set; } = new List<XContext>();

        public void Process()
        {
            ZZCDFS = Trans.DoAsDataTable("SELECT * FROM ZZCDF WHERE UID_CODE = @uid ORDER BY ORDINAL", "@uid", UID_CODE)
                .Rows.Cast<DataRow>().Select(row => new XContext(row)).ToList();
        }
    }
}
