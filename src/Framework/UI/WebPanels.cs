/*
 * Keeps panel values under "panel.key" and carries them round in one hidden field. ToString writes
 * each pair as the Base64 of key=value and joins them with '|', and Load reads that form back
 * through Spliter. Window writes ToString into XPanels, and OnInit passes the posted XPanels to
 * Load.
 */
using System.Collections.Generic;
using System.Linq;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Values a panel keeps from one request to the next. They go round in one hidden input, each
    /// the Base64 of PANEL.KEY=value, joined by '|'.
    /// </summary>
    public class WebPanels
    {
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string panel, string key]
        {
            get
            {
                string value;
                // A key that was never set reads as "", so callers never get null.
                return _Values.TryGetValue(panel + "." + key, out value) ? value : "";
            }
            set
            {
                // Null is stored as "", so this["P","K"] = null leaves P.K reading "".
                _Values[panel + "." + key] = value ?? "";
            }
        }

        public void setValue(string panel, string key, string value)
        {
            this[panel, key] = value;
        }

        public string getVContexts(string panel, string key)
        {
            return this[panel, key];
        }

        public void Load(string state)
        {
            var spliter = new Spliter(state) { DecodeBase64 = true };
            spliter.Split();
            foreach (string name in spliter.Names)
            {
                // Posted values overwrite values of the same name that are already set; the others
                // stay.
                _Values[name] = spliter[name];
            }
        }

        public override string ToString()
        {
            return string.Join("|", _Values.Select(v => ZZGeneral.Base64Encoder(v.Key + "=" + v.Value)));
        }
    }
}
