using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>The tab of a screen: it holds the screen's panel state.</summary>
    public class dbTab
    {
        public string ZZLiveBlock { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
        }
    }
}
