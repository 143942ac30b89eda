using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The choices of a key box: the ACTIVE_FIELD column of the ZZUSQL query UGET_CODE, each
    /// labelled with the row's other columns.
    /// </summary>
    public class WebBrowser
    {
        public string UGET_CODE { get; set; } = "";
        public string Data_Viewer { get; set; } = "";
        /// <summary>TABLE.COLUMN; the first column when empty.</summary>
        public string ACTIVE_FIELD { get; set; } = "";

        public void RenderList(HtmlTextWriter writer, string id, StreamContext context)
        {
            var table = context.DoAsDataTable(Sql(context, UGET_CODE));
            int active = Math.Max(0, table.Columns.IndexOf(ACTIVE_FIELD.Substring(ACTIVE_FIELD.IndexOf('.') + 1)));
            writer.Write("<datalist id=\"{0}\">", id);
            foreach (DataRow row in table.Rows)
            {
                writer.Write("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlAttributeEncode(Convert.ToString(row[active])),
                    HttpUtility.HtmlEncode(string.Join(" ", row.ItemArray.Where((value, i) => i != active))));
            }

            writer.Write("</datalist>");
        }

        /// <summary>The SELECT text kept in ZZUSQL under that code.</summary>
        public static string Sql(StreamContext context, string code)
        {
            var table = context.DoAsDataTable("SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = @code", "@code", code);
            if (table.Rows.Count == 0)
            {
                throw new ObjectException("No query " + code + " in ZZUSQL");
            }

            return (string)table.Rows[0][0];
        }
    }
}
