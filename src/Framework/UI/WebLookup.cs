/*
 * Draws the search strip: a text box that takes its choices from the UGET_CODE query browser, then
 * the column chooser, then a button that posts RETRIEVE;LOOKUP. Window.OnInit fills in Text and
 * the chooser's Text from the post before Render runs.
 */
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>The search box, with the choices of query UGET_CODE, its column list and the Lookup button.</summary>
    public class WebLookup
    {
        /// <summary>
        /// Name of the posted field; Window.OnInit reads request[Name] into Text.
        /// </summary>
        public string Name { get; set; } = "Txt_Quick_Value";
        public string Text { get; set; } = "";
        public string UGET_CODE { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public StreamContext Trans { get; set; }
        public WebOption XWebOption { get; set; }

        public void Render(HtmlTextWriter writer, string lookupCaption)
        {
            writer.Write("<div class=\"lookup\">");
            new WebTextBox { Name = Name, Text = Text, STAGEU_STATUS = "VIEW", Browser = new WebBrowser { UGET_CODE = UGET_CODE } }
                .Render(writer, "VIEW", Trans);
            // XWebOption must be set before Render. It is drawn in its own UID_STAGE_CODE state.
            XWebOption.Render(writer, XWebOption.UID_STAGE_CODE, Trans);
            WebBTNS.Button(writer, lookupCaption, "RETRIEVE;LOOKUP", "VIEW", "");
            writer.Write("</div>");
        }
    }
}
