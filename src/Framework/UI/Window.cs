/*
 * Builds the whole page for one request. Components are attached through the Add methods. OnInit
 * copies the posted XPanels, field values and lookup values into them. Render then writes the head
 * and script, the hidden event and status inputs, and the messages. When a form is attached it
 * goes on to the tab button, toolbar, lookup, form and lists, in that order. XEvent posts back to
 * the same form, so the next request's OnInit reads what Render wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The whole page: one form that posts back to the page. It carries the status as hidden
    /// inputs, the panel state, and the event inputs that a button fills before it submits
    /// (ZZEventArgs, ZZEventStatus, ZZEventStage, ZZEventOpts); then the messages, and for an
    /// authorised request the tab, toolbar, lookup, fields and lists.
    /// </summary>
    public class Window
    {
        /// <summary>
        /// Set by AddPanels. When it is null, XPanels is written as "" and the posted value is not
        /// loaded.
        /// </summary>
        private WebPanels _Panels;
        private WebLookup _Lookup;
        private XForm _Form;
        private WebBTNS _ToolBar;
        /// <summary>
        /// AddWxfPanel and AddWxfDetail both append here, and the lists render in the order they
        /// were added.
        /// </summary>
        private readonly List<WebCellsPanel> _Lists = new List<WebCellsPanel>();
        private readonly List<string> _Messages = new List<string>();

        public string ZZLiveBlock { get; set; } = "";
        public string XMessage { get; set; } = "";
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();
        public string DbName { get; set; } = "";
        /// <summary>The window's state, which decides what is editable.</summary>
        public string UID_STAGE_CODE { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";
        /// <summary>
        /// Each name in it becomes a hidden input, except names that start with ZZEvent. Render
        /// also sets ZZXNowBlock to UID_CODE.
        /// </summary>
        public XStatus WindowsStatus { get; set; } = new XStatus();
        public string UID_CODE { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string Template { get; set; } = "";
        public string APP_PATH { get; set; } = "";
        public StreamContext Trans { get; set; }

        public void MessageBox(string text)
        {
            _Messages.Add(text);
        }

        public void AddPanels(WebPanels panels)
        {
            _Panels = panels;
        }

        public void AddLookUp(WebLookup lookup)
        {
            _Lookup = lookup;
        }

        public void AddWebForm(XForm form)
        {
            _Form = form;
        }

        public void AddWxfPanel(WebCellsPanel panel)
        {
            _Lists.Add(panel);
        }

        public void AddWxfDetail(WebCellsPanel panel)
        {
            _Lists.Add(panel);
        }

        public void AddToolBar(WebBTNS toolBar)
        {
            _ToolBar = toolBar;
        }

        /// <summary>Takes the posted panel state, field values and search.</summary>
        public void OnInit(HttpContext context)
        {
            // Components must be attached before this runs; a component attached later keeps its
            // old Text.
            var request = context.Request;
            if (_Panels != null)
            {
                _Panels.Load(request["XPanels"]);
            }

            foreach (var component in _Form == null ? new List<AComponent>() : _Form.Objects)
            {
                // A name missing from the post, such as an unchecked check box, sets Text to "".
                component.Text = request[component.Name] ?? "";
            }

            if (_Lookup != null)
            {
                _Lookup.Text = request[_Lookup.Name] ?? "";
                _Lookup.XWebOption.Text = request[_Lookup.XWebOption.Name] ?? "";
            }
        }

        public void Render(HtmlTextWriter writer)
        {
            var captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG, ZZLiveBlock = ZZLiveBlock };
            // The title is the caption of lbl_<UID_CODE>. It is HTML-encoded once and used for
            // both <title> and <h1>.
            string title = HttpUtility.HtmlEncode(captions.Caption(UID_CODE, "lbl_" + UID_CODE));
            // The CSS braces are doubled because the string is a format pattern whose {0} is the
            // title.
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{0}</title><style>" +
                "body{{font-family:sans-serif}} .line{{margin:6px 0}} label{{margin-right:14px}} .message{{color:#a00}} " +
                ".list{{border-collapse:collapse;margin-top:10px}} .list td,.list th{{border:1px solid #bbb;padding:2px 6px}}</style>", title);
            CodeBlock(writer);
            writer.Write("</head><body><form id=\"XForm\" method=\"post\">");
            // These four inputs start empty on every page. XEvent fills them just before it
            // submits, so a plain post carries no event.
            foreach (string name in new[] { "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts" })
            {
                Hidden(writer, name, "");
            }

            // ZZXNowBlock is set before the loop so that it is written as a hidden input too. The
            // ZZEvent filter stops status names from repeating the four event inputs above.
            WindowsStatus["ZZXNowBlock"] = UID_CODE;
            foreach (string name in WindowsStatus.Names.Where(n => !n.StartsWith("ZZEvent")).ToList())
            {
                Hidden(writer, name, WindowsStatus[name]);
            }

            Hidden(writer, "XPanels", _Panels == null ? "" : _Panels.ToString());
            writer.Write("<h1>{0}</h1>", title);
            // Messages appear in this order: XMessage, then one per exception through MessageInfo,
            // then the MessageBox texts. Each is HTML-encoded.
            var messages = new List<string>();
            if (XMessage != "")
            {
                messages.Add(XMessage);
            }

            var info = new MessageInfo { DbName = DbName, Trans = Trans, ZZLiveBlock = ZZLiveBlock };
            messages.AddRange(Exceptions.Select(e => info.XMessageInfo(UID_CODE, e.Name, e.Logistic, e.Refx)));
            foreach (string message in messages.Concat(_Messages))
            {
                writer.Write("<p class=\"message\">{0}</p>", HttpUtility.HtmlEncode(message));
            }

            // Without a form, only the hidden inputs, the title and the messages are drawn.
            if (_Form != null)
            {
                writer.Write("<div class=\"tabs\">");
                WebBTNS.Button(writer, captions.Caption(UID_CODE, "lbl_" + UID_CODE), "RETRIEVE;ACTIVETAB", "VIEW", "");
                writer.Write("</div>");
                if (_ToolBar != null)
                {
                    // The toolbar and the form are drawn in UID_STAGE_CODE, the state that decides
                    // which buttons and fields apply.
                    _ToolBar.Render(writer, UID_STAGE_CODE);
                }

                if (_Lookup != null)
                {
                    _Lookup.Render(writer, captions.Caption(UID_CODE, "lbl_Lookup"));
                }

                _Form.Render(writer, UID_STAGE_CODE, Trans);
                foreach (var list in _Lists)
                {
                    list.Render(writer);
                }
            }

            writer.Write("</form></body></html>");
        }

        /// <summary>
        /// The page's script: XEvent fills the event inputs and submits; RefreshData asks the
        /// browse handler for query uget with the box's value and writes each column of the answer
        /// into the box whose name ends with _COLUMN.
        /// </summary>
        public void CodeBlock(TextWriter writer)
        {
            // When no status is passed, XEvent reads the ZZXNowState input, and RefreshData reads
            // the ZZLiveBlock input, so both must be hidden inputs written from WindowsStatus.
            // APP_PATH is trimmed of trailing '/' so that, for example, "/app/" gives
            // "/app/ZZBrowse.aspx".
            writer.Write("<script>" +
                "function XEvent(args, status, opts) { var f = document.forms.XForm; f.ZZEventArgs.value = args; " +
                "f.ZZEventStatus.value = f.ZZEventStage.value = status || f.ZZXNowState.value; f.ZZEventOpts.value = opts || ''; f.submit(); }\n" +
                "function RefreshData(uget, mode, field) { var f = document.forms.XForm; " +
                "fetch('" + APP_PATH.TrimEnd('/') + "/ZZBrowse.aspx?ZZLiveBlock=' + encodeURIComponent(f.ZZLiveBlock.value) + '&UGET_CODE=' + uget + " +
                "'&value=' + encodeURIComponent(f.elements[field].value)).then(function (r) { return r.json(); }).then(function (row) { " +
                "for (var column in row) { var box = f.querySelector('[name$=\"_' + column + '\"]'); if (box) { box.value = row[column]; } } }); }" +
                "</script>");
        }

        private static void Hidden(HtmlTextWriter writer, string name, string value)
        {
            // The value is attribute-encoded, so quotes and ampersands in status data cannot end
            // the tag early.
            writer.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", name, HttpUtility.HtmlAttributeEncode(value));
        }
    }
}
