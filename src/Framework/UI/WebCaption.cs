using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>A value that is shown and not posted.</summary>
    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter writer, string state, StreamContext context)
        {
            writer.Write("<span id=\"{0}\">{1}</span>", Name, HttpUtility.HtmlEncode(Text));
        }
    }
}
