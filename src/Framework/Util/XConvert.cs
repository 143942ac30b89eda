using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    /// <summary>Turns values into the text the form shows and back; a check box is "True" or "False".</summary>
    public class XConvert
    {
        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }

        public string ToString(object value)
        {
            return Convert.ToString(value);
        }

        public bool ToBoolean(string text)
        {
            bool value;
            return bool.TryParse(text, out value) && value;
        }

        /// <summary>"" for an unset date.</summary>
        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
