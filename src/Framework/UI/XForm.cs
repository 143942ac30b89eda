/*
 * Holds a screen's fields and button groups and renders them. AddXDepend decorates only components
 * already in Objects, so it must run after the fields are added. Render writes the ordinary fields
 * sorted by Index, then AuthObjects in the order they were added, each group in its own run of
 * lines. Then it writes each button group in the state it was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The fields of a screen in Index order, a new line where a field asks for one; then the
    /// fields shown only to the authorised (AuthObject), and the function and print buttons.
    /// </summary>
    public class XForm
    {
        private readonly List<WebBTNS> _Buttons = new List<WebBTNS>();

        public string ZZLiveBlock { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public List<AComponent> Objects { get; } = new List<AComponent>();
        public List<AComponent> AuthObjects { get; } = new List<AComponent>();

        public void AddObject(AComponent component)
        {
            Objects.Add(component);
        }

        public void AuthObject(AComponent component)
        {
            AuthObjects.Add(component);
        }

        /// <summary>Each dependency adds its script to its field, under the event's name.</summary>
        public void AddXDepend(List<XContext> depends)
        {
            foreach (var depend in depends)
            {
                // Each field with that name gets the attribute, and a row for an unknown field
                // changes nothing.
                foreach (var component in Objects.Where(o => o.Name == depend.getValue("FIELD_NAME")))
                {
                    // For example, FIELD_NAME=QTY, EVENT_NAME=onchange, SCRIPT=calc() adds
                    // onchange="calc()" to QTY.
                    component.Attributes += " " + depend.getValue("EVENT_NAME") + "=\"" + HttpUtility.HtmlAttributeEncode(depend.getValue("SCRIPT")) + "\"";
                }
            }
        }

        public void AddXFuns(WebBTNS buttons)
        {
            _Buttons.Add(buttons);
        }

        /// <summary>
        /// Function and print buttons share one list and render in the order they were added.
        /// </summary>
        public void AddXPrints(WebBTNS buttons)
        {
            _Buttons.Add(buttons);
        }

        public void Render(HtmlTextWriter writer, string state, StreamContext context)
        {
            writer.Write("<div class=\"form\">");
            // OrderBy is a stable sort, so fields with equal Index keep the order they were added
            // in.
            Lines(writer, Objects.OrderBy(o => o.Index), state, context);
            Lines(writer, AuthObjects, state, context);
            writer.Write("</div>");
            foreach (var buttons in _Buttons)
            {
                buttons.Render(writer, state);
            }
        }

        private static void Lines(HtmlTextWriter writer, IEnumerable<AComponent> components, string state, StreamContext context)
        {
            writer.Write("<div class=\"line\">");
            foreach (var component in components)
            {
                if (!component.Hidden)
                {
                    if (component.NEW_LINE)
                    {
                        // A NEW_LINE field closes the current line div and opens another. So if
                        // the first visible field asks for a new line, an empty line comes first.
                        writer.Write("</div><div class=\"line\">");
                    }

                    writer.Write("<label>{0}{1} ", HttpUtility.HtmlEncode(component.Caption), component.Compulsory ? " *" : "");
                }

                component.Render(writer, state, context);
                writer.Write(component.Hidden ? "" : "</label>");
            }

            writer.Write("</div>");
        }
    }
}
