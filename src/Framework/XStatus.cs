using System.Collections.Generic;
using System.Web;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The window's status: every request value whose name starts with ZZ, and LOGON_LANG. The
    /// window writes them back as hidden inputs, so they go round with each request.
    /// </summary>
    public class XStatus
    {
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public void OnInit(HttpContext context)
        {
            foreach (var values in new[] { context.Request.QueryString, context.Request.Form })
            {
                foreach (string name in values)
                {
                    if (name != null && (name.StartsWith("ZZ") || name == "LOGON_LANG"))
                    {
                        _Values[name] = values[name];
                    }
                }
            }
        }

        public string this[string name]
        {
            get
            {
                string value;
                return _Values.TryGetValue(name, out value) ? value : "";
            }
            set
            {
                _Values[name] = value ?? "";
            }
        }

        public IEnumerable<string> Names { get { return _Values.Keys; } }
    }
}
