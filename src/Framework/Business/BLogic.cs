using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>Base of a screen's business logic: the request's session, contexts and data state.</summary>
    public class BLogic
    {
        public string ZZLiveBlock { get; set; } = "";
        /// <summary>The writable context, inside one transaction.</summary>
        public StreamContext Trans { get; set; }
        /// <summary>The read-only context.</summary>
        public StreamContext ReadMode { get; set; }
        public string ZZLOGON_ID { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";
        public string PREV_DATA { get; set; } = "";
        /// <summary>NONE, DATA, EOD or BOD.</summary>
        public string DATA_STATUS { get; set; } = "NONE";
        public int DATA_NUMBER { get; set; }
        /// <summary>The looked-up column, or a ';' list of them.</summary>
        public string COLUMN_REFX { get; set; } = "";
        public string COLUMN_DATA { get; set; } = "";
    }
}
