/*
 * Describes one form field and writes it as an HTML input. Render asks IsEditable whether the
 * window's state is one of the comma-separated states in STAGEU_STATUS, then writes the field
 * read-only or not. Subclasses change the input type through InputType, add attributes through
 * Extra, or replace Render outright.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A field of the form. It is editable when STAGEU_STATUS lists the window's state; HIDDEN
    /// makes it a hidden input. A read-only field still posts its value.
    /// </summary>
    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        public string STAGEU_STATUS { get; set; } = "";
        public string OnBlurEvents { get; set; } = "";
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public bool Compulsory { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public string OBJECT_CLASS { get; set; } = "";
        /// <summary>Event handlers that the form's dependencies add.</summary>
        public string Attributes { get; set; } = "";

        public bool Hidden { get { return STAGEU_STATUS == "HIDDEN"; } }

        public bool IsEditable(string state)
        {
            // Example: with STAGEU_STATUS 'ADDNEW,UPDATE', a field is editable in UPDATE but not
            // in VIEW. The state != "" test matters: splitting an empty STAGEU_STATUS yields one
            // empty entry, which an empty state would otherwise match.
            return state != "" && STAGEU_STATUS.Split(',').Contains(state);
        }

        protected virtual string InputType { get { return "text"; } }

        public virtual void Render(HtmlTextWriter writer, string state, StreamContext context)
        {
            bool editable = IsEditable(state);
            // Hidden overrides InputType. A HIDDEN field is editable only in a state literally
            // named HIDDEN, so it is normally written readonly as well.
            writer.Write("<input type=\"{0}\" name=\"{1}\" value=\"{2}\"{3}{4}>", Hidden ? "hidden" : InputType, Name,
                HttpUtility.HtmlAttributeEncode(Text), editable ? "" : " readonly", Extra(editable));
        }

        protected virtual string Extra(bool editable)
        {
            // maxlength is written only when Length is positive, and onblur only while the field
            // is editable, so a read-only field runs no blur handler. Attributes are appended in
            // every state.
            return (Length > 0 ? " maxlength=\"" + Length + "\"" : "") +
                (editable && OnBlurEvents != "" ? " onblur=\"" + HttpUtility.HtmlAttributeEncode(OnBlurEvents) + "\"" : "") + Attributes;
        }
    }
}
