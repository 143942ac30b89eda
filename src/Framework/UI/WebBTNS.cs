using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A row of buttons. Each posts its event (ZZEventArgs) and the state the window takes when the
    /// event succeeds; an empty state keeps the window's own. A button shows in the states it lists,
    /// or in every state when it lists none.
    /// </summary>
    public class WebBTNS
    {
        private readonly List<string[]> _Buttons = new List<string[]>();

        public void Add(string caption, string args, string status, string states)
        {
            _Buttons.Add(new[] { caption, args, status, states });
        }

        public void Render(HtmlTextWriter writer, string state)
        {
            writer.Write("<div class=\"buttons\">");
            foreach (var button in _Buttons.Where(b => b[3] == "" || b[3].Split(',').Contains(state == "" ? "VIEW" : state)))
            {
                Button(writer, button[0], button[1], button[2], "");
            }

            writer.Write("</div>");
        }

        public static void Button(HtmlTextWriter writer, string caption, string args, string status, string opts)
        {
            writer.Write("<button type=\"button\" onclick=\"XEvent('{0}','{1}','{2}')\">{3}</button>", HttpUtility.HtmlAttributeEncode(args),
                status, opts, HttpUtility.HtmlEncode(caption));
        }
    }
}
