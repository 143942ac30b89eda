/*
 * Writes a check box field; a Hidden one falls back to the base hidden input so that its value
 * still posts. A read-only box cancels its clicks rather than being disabled, so a ticked box
 * still posts "True".
 */
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>A check box: it posts "True" when ticked and nothing when not.</summary>
    public class WebCheckBox : AComponent
    {
        public override void Render(HtmlTextWriter writer, string state, StreamContext context)
        {
            if (Hidden)
            {
                base.Render(writer, state, context);
                return;
            }

            writer.Write("<input type=\"checkbox\" name=\"{0}\" value=\"True\"{1}{2}{3}>", Name,
                new XConvert().ToBoolean(Text) ? " checked" : "", IsEditable(state) ? "" : " onclick=\"return false\"", Attributes);
        }
    }
}
