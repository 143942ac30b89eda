/*
 * Builds a paged pick list. AddXWhereClause and AddSimpleWhereClause collect WHERE parts along
 * with their named parameters. Process reads the page number from a PAGE event and runs the stored
 * query with those parts. Render writes the current page of rows with Pick buttons and page
 * buttons. Clauses added after Process have no effect until it runs again, and Render writes
 * nothing until Process has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The list of the ZZUSQL query USQL_CODE, narrowed by its WHERE clauses, PageSize rows a page;
    /// VIEW_STATUS is the page shown, and a PAGE;n event turns to page n. Each row has a Pick
    /// button that posts RETRIEVE;PICKUP with its columns, each the Base64 of COLUMN=value.
    /// </summary>
    public class WebCellsPanel
    {
        private readonly List<string> _Where = new List<string>();
        private readonly List<object> _Parameters = new List<object>();
        private DataTable _Rows;

        public string Name { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string USQL_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public string VIEW_STATUS { get; set; } = "";
        public string ZZMUKI_EDITION { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public string STAGEU_STATUS { get; set; } = "";
        public bool IsRender { get; set; }
        public int PageSize { get; set; } = 10;
        public bool WxfLook_Up { get; set; } = true;
        public int Height { get; set; }

        /// <summary>Any of the ';' separated columns contains the text.</summary>
        public void AddXWhereClause(string kind, string columns, string text)
        {
            string name = Parameter(text);
            // Example: columns 'CODE;NAME' and text 'ab' give (CODE ILIKE '%' || @w0 || '%' OR
            // NAME ILIKE '%' || @w0 || '%'). The text is bound once and shared by every column,
            // and empty entries from a stray ';' are skipped.
            _Where.Add("(" + string.Join(" OR ", columns.Split(';').Where(c => c != "").Select(c => c + " ILIKE '%' || " + name + " || '%'")) + ")");
        }

        public void AddSimpleWhereClause(string table, string column, string value)
        {
            _Where.Add(table + "." + column + " = " + Parameter(value));
        }

        public void Process()
        {
            if (ZZEventArgs.StartsWith("PAGE;"))
            {
                // 'PAGE;3' sets VIEW_STATUS to '3'. The text is not checked here; Render parses
                // it.
                VIEW_STATUS = ZZEventArgs.Substring(5);
            }

            // The clauses are joined with AND, so every clause must hold, while the columns inside
            // one AddXWhereClause are ORed.
            _Rows = Trans.DoAsDataTable(WebBrowser.Sql(Trans, USQL_CODE) + (_Where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _Where)), _Parameters.ToArray());
            // The view sorts by the first column, then the second, and so on, so the pages follow
            // that order whatever order the query returns.
            _Rows.DefaultView.Sort = string.Join(", ", _Rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        public void Render(HtmlTextWriter writer)
        {
            // Without a prior Process, or with IsRender false, nothing is written.
            if (_Rows == null || !IsRender)
            {
                return;
            }

            var captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG, ZZLiveBlock = ZZLiveBlock };
            var columns = _Rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            int page;
            // A VIEW_STATUS that is empty, not a number or below 2 shows page 1; a page past the
            // end shows only the header row.
            page = int.TryParse(VIEW_STATUS, out page) && page > 1 ? page : 1;
            writer.Write("<table class=\"list\" id=\"{0}\"><tr><th></th>{1}</tr>", Name,
                string.Concat(columns.Select(c => "<th>" + HttpUtility.HtmlEncode(captions.Caption(UID_CODE, "lbl_" + c)) + "</th>")));
            // Example: PageSize 10 and page 3 skip 20 rows and show rows 21 to 30 of the sorted
            // view.
            foreach (DataRowView row in _Rows.DefaultView.Cast<DataRowView>().Skip((page - 1) * PageSize).Take(PageSize))
            {
                writer.Write("<tr><td>");
                WebBTNS.Button(writer, captions.Caption(UID_CODE, "lbl_Pick"), "RETRIEVE;PICKUP", "VIEW",
                    string.Join("|", columns.Select(c => ZZGeneral.Base64Encoder(c + "=" + row[c]))));
                writer.Write("</td>{0}</tr>", string.Concat(columns.Select(c => "<td>" + HttpUtility.HtmlEncode(Convert.ToString(row[c])) + "</td>")));
            }

            writer.Write("</table><div class=\"pages\">");
            // The page count rounds up: 25 rows with PageSize 10 give (25 + 9) / 10 = 3 buttons.
            // An empty result still gets one button.
            for (int i = 1; i <= Math.Max(1, (_Rows.Rows.Count + PageSize - 1) / PageSize); i++)
            {
                // The current page is shown in brackets. Its empty state keeps the window's own
                // state.
                WebBTNS.Button(writer, i == page ? "[" + i + "]" : i.ToString(), "PAGE;" + i, "", "");
            }

            writer.Write("</div>");
        }

        private string Parameter(string value)
        {
            // Each call adds two entries, so Count / 2 numbers the parameters @w0, @w1 and so on,
            // in the order of the calls.
            string name = "@w" + _Parameters.Count / 2;
            _Parameters.Add(name);
            _Parameters.Add(value);
            return name;
        }
    }
}
