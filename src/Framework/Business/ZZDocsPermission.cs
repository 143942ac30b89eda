using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The rights of a logon on a program: a ZNRIGHTM row whose ALLOW_ flag is set, for the logon
    /// itself or for Everyone of the logon's role. Answers are kept for the process until Clear.
    /// </summary>
    public class ZZDocsPermission
    {
        private static readonly Dictionary<string, bool> _Answers = new Dictionary<string, bool>();

        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }

        /// <summary>right is ACCESS, ADDNEW, UPDATE, DELETE, POSTE or SECURITY_CODE.</summary>
        public bool AccessRight(string uid, string logon, string right)
        {
            string key = uid + "|" + logon + "|" + right;
            bool answer;
            lock (_Answers)
            {
                if (_Answers.TryGetValue(key, out answer))
                {
                    return answer;
                }
            }

            answer = Trans.DoAsDataTable(
                "SELECT 1 FROM ZNRIGHTM WHERE UID_CODE = @uid AND ALLOW_" + right + " AND (LOGON_ID = @logon OR " +
                "LOGON_ID = 'Everyone' AND ROLE_CODE IN (SELECT ROLE_CODE FROM ZNUSERTM WHERE LOGON_ID = @logon))",
                "@uid", uid, "@logon", logon).Rows.Count > 0;
            lock (_Answers)
            {
                _Answers[key] = answer;
            }

            return answer;
        }

        public void Clear()
        {
            lock (_Answers)
            {
                _Answers.Clear();
            }
        }
    }
}
