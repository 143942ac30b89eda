/*
 * Maps one ZZLIVEBLK row to properties through EntityMapping attributes, with LIVE_BLOCK as the
 * key. XLiveManagement sets LIVE_BLOCK and retrieves the row by it. On CheckIn it writes UID_CODE
 * and CHECKIN_DATE back.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>One live session of ZZLIVEBLK: who is signed in, in which language, on which program.</summary>
    public class XLiveBlock : EntityObject
    {
        /// <summary>
        /// The string backing fields start at "", so a session that was never loaded reads as empty
        /// text, not null.
        /// </summary>
        private string _LIVE_BLOCK = "";
        /// <summary>
        /// LIVE_BLOCK is the only column marked Primary = "True", so it is the key the row is
        /// retrieved by.
        /// </summary>
        [EntityMapping(TableName = "ZZLIVEBLK", ColumnName = "LIVE_BLOCK", Type = "String", Primary = "True")]
        public string LIVE_BLOCK { get { return _LIVE_BLOCK; } set { _LIVE_BLOCK = value; } }

        private string _LOGON_ID = "";
        [EntityMapping(TableName = "ZZLIVEBLK", ColumnName = "LOGON_ID", Type = "String", Primary = "False")]
        public string LOGON_ID { get { return _LOGON_ID; } set { _LOGON_ID = value; } }

        private string _LOGON_LANG = "";
        [EntityMapping(TableName = "ZZLIVEBLK", ColumnName = "LOGON_LANG", Type = "String", Primary = "False")]
        public string LOGON_LANG { get { return _LOGON_LANG; } set { _LOGON_LANG = value; } }

        private string _UID_CODE = "";
        [EntityMapping(TableName = "ZZLIVEBLK", ColumnName = "UID_CODE", Type = "String", Primary = "False")]
        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }

        /// <summary>
        /// Stays DateTime.MinValue until loaded, and XConvert.ToDateTimeString shows that value as
        /// "".
        /// </summary>
        private DateTime _CHECKIN_DATE;
        [EntityMapping(TableName = "ZZLIVEBLK", ColumnName = "CHECKIN_DATE", Type = "DateTime", Primary = "False")]
        public DateTime CHECKIN_DATE { get { return _CHECKIN_DATE; } set { _CHECKIN_DATE = value; } }
    }
}
