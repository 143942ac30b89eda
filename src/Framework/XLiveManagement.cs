/*
 * Looks up, checks and stamps live sessions in ZZLIVEBLK through one shared instance. Each call
 * opens its own StreamContext and closes it in finally, so no connection is held between calls.
 * The indexer returns the session or null, and ZZLOGON_ID builds on it. CheckValidRequest also
 * requires the logon to exist in ZNUSERTM, and CheckIn writes the current program and time.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>The live sessions of ZZLIVEBLK, which the sign-in opens.</summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        /// <summary>
        /// Read from appSettings once, when the shared instance is created.
        /// </summary>
        public string DbName { get; set; } = ZZGeneral.DbName();

        /// <summary>The session, or null when there is none of that name.</summary>
        public XLiveBlock this[string block]
        {
            get
            {
                var context = new StreamContext { DbName = DbName };
                try
                {
                    var live = new XLiveBlock { LIVE_BLOCK = block ?? "" };
                    context.DoRetrieveObject(live);
                    // IsPersistent tells whether the retrieve found a row; when it did not, the
                    // caller gets null rather than an empty object.
                    return live.IsPersistent ? live : null;
                }
                finally
                {
                    context.Close();
                }
            }
        }

        /// <summary>The session's logon, or "" for no such session.</summary>
        public string ZZLOGON_ID(string block)
        {
            var live = this[block];
            return live == null ? "" : live.LOGON_ID;
        }

        /// <summary>The session's logon still exists.</summary>
        public bool CheckValidRequest(string block)
        {
            var context = new StreamContext { DbName = DbName };
            try
            {
                // A session whose logon has no ZNUSERTM row counts as invalid, even when the
                // session row exists.
                return context.DoAsDataTable("SELECT 1 FROM ZZLIVEBLK JOIN ZNUSERTM ON ZNUSERTM.LOGON_ID = ZZLIVEBLK.LOGON_ID WHERE LIVE_BLOCK = @block",
                    "@block", block ?? "").Rows.Count > 0;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>Stamps the session with the program it is on and the time.</summary>
        public void CheckIn(string block, string dbName, string uid)
        {
            // CheckIn uses the dbName passed in rather than DbName, and opens the context as
            // writeable.
            var context = new StreamContext { DbName = dbName, Writeable = true };
            try
            {
                var live = new XLiveBlock { LIVE_BLOCK = block ?? "" };
                context.DoRetrieveObject(live);
                // An unknown block is ignored: nothing is saved and nothing is thrown.
                if (live.IsPersistent)
                {
                    live.UID_CODE = uid;
                    live.CHECKIN_DATE = DateTime.Now;
                    context.SaveChanges(live);
                    context.Commit();
                }
            }
            finally
            {
                context.Close();
            }
        }
    }
}
