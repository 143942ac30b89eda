using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>The option lists of a screen; this screen sets it up and asks nothing of it.</summary>
    public class XOption
    {
        public string ZZLiveBlock { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string LOGON_LANG { get; set; } = "";
    }
}
