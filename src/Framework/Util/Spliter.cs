/*
 * Parses parts separated by '|', each NAME=value and optionally the Base64 of UTF-8 text, into a
 * lookup by name. Split must run before Names or the indexer return anything.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Splits "a|b|c" into named parts, each NAME=value; with DecodeBase64 each part is the Base64
    /// of NAME=value, the form of PK_DATA. An unknown name gives "".
    /// </summary>
    public class Spliter
    {
        private readonly string _Text;
        private readonly Dictionary<string, string> _Parts = new Dictionary<string, string>();

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public char Separator { get; set; } = '|';
        public char Separatorb { get; set; } = '=';
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            // Empty parts, such as those from a trailing '|' or empty text, are skipped.
            foreach (string part in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Convert.FromBase64String throws a FormatException on a part that is not Base64.
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
                int at = pair.IndexOf(Separatorb);
                // Only the first '=' splits, so a value may contain '='. A part with no name, such
                // as "=x" or "x", is dropped, and a repeated name keeps its last value.
                if (at > 0)
                {
                    _Parts[pair.Substring(0, at)] = pair.Substring(at + 1);
                }
            }
        }

        public IEnumerable<string> Names { get { return _Parts.Keys; } }

        public string this[string name]
        {
            get
            {
                string value;
                return _Parts.TryGetValue(name, out value) ? value : "";
            }
        }
    }
}
