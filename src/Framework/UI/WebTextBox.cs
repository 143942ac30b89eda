/*
 * Renders a text box through the base component. When a Browser is set and the state is editable,
 * it also writes a list named Name_list, and Extra adds list="Name_list" so the box points at that
 * list.
 */
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>A text box; with a Browser it offers that browser's choices while editable.</summary>
    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; } = "";

        public override void Render(HtmlTextWriter writer, string state, StreamContext context)
        {
            base.Render(writer, state, context);
            if (Browser != null && IsEditable(state))
            {
                Browser.RenderList(writer, Name + "_list", context);
            }
        }

        protected override string Extra(bool editable)
        {
            return base.Extra(editable) + (Browser != null && editable ? " list=\"" + Name + "_list\"" : "");
        }
    }
}
