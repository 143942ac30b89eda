using System.Collections.Generic;

namespace Ixlelin.Framework.Business
{
    /// <summary>What a retrieve or user-defined event asks of the business logic.</summary>
    public class XEventArgs
    {
        public string UDEF_CODE { get; set; } = "";
        /// <summary>How many rows a retrieve reads.</summary>
        public int Top { get; set; } = 1;
        /// <summary>Looked-up column and searched text.</summary>
        public Dictionary<string, string> Data { get; } = new Dictionary<string, string>();
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
    }
}
