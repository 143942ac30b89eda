using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Script.Serialization;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The browse handler behind RefreshData: for a live session (ZZLiveBlock) it runs the ZZUSQL
    /// query UGET_CODE with @value and @lang, the session's language, and answers the first row as
    /// JSON, each column "" when no row was found. Without a live session it answers {}.
    /// </summary>
    public class ZZBrowse : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            var row = new Dictionary<string, string>();
            var live = XLiveManagement.getInstance()[context.Request["ZZLiveBlock"]];
            if (live != null)
            {
                var read = new StreamContext { DbName = ZZGeneral.DbName() };
                try
                {
                    var table = read.DoAsDataTable(WebBrowser.Sql(read, context.Request["UGET_CODE"] ?? ""),
                        "@value", context.Request["value"] ?? "", "@lang", live.LOGON_LANG);
                    foreach (DataColumn column in table.Columns)
                    {
                        row[column.ColumnName] = table.Rows.Count == 0 ? "" : Convert.ToString(table.Rows[0][column]);
                    }
                }
                finally
                {
                    read.Close();
                }
            }

            context.Response.ContentType = "application/json";
            context.Response.Write(new JavaScriptSerializer().Serialize(row));
        }
    }
}
