/*
 * Holds value/caption pairs in the order they were added. Render draws them as a select, with the
 * entry whose key equals Text marked selected, or as one hidden input when Hidden is set.
 * Window.OnInit sets Text from the post, so the choice is kept from one request to the next.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The list of columns the lookup may search. Hidden, it carries the chosen value, or the first
    /// one as a list would.
    /// </summary>
    public class WebOption : AComponent
    {
        /// <summary>
        /// Duplicate keys are kept, and each entry whose key equals Text is marked selected.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

        public string UID_STAGE_CODE { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";

        public void Add(string value, string caption)
        {
            _Options.Add(new KeyValuePair<string, string>(value, caption));
        }

        public override void Render(HtmlTextWriter writer, string state, StreamContext context)
        {
            if (Hidden)
            {
                writer.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Name,
                    HttpUtility.HtmlAttributeEncode(Text == "" && _Options.Count > 0 ? _Options[0].Key : Text));
                return;
            }

            writer.Write("<select name=\"{0}\">", Name);
            foreach (var option in _Options)
            {
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(option.Key),
                    option.Key == Text ? " selected" : "", HttpUtility.HtmlEncode(option.Value));
            }

            writer.Write("</select>");
        }
    }
}
