using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>The text of a failure: the caption of its name, then the caption of what went wrong.</summary>
    public class MessageInfo
    {
        public string DbName { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";

        public string XMessageInfo(string uid, string name, string logistic, string refx)
        {
            var captions = new ZZCaptions { DbName = DbName, Trans = Trans, ZZLiveBlock = ZZLiveBlock };
            string message = captions.Caption(uid, "lbl_" + name) + ": " + captions.Caption(uid, "lbl_" + logistic);
            return refx == "" ? message : message + " " + refx;
        }
    }
}
