/*
 * Reads the logon's ZZDATAAUTH row for one table and turns its SECURITY_CODE1 to SECURITY_CODE6
 * into equality filters on ZSECURITY_CODE1 to ZSECURITY_CODE6. Every method queries through Trans
 * afresh, so Trans, ZZLOGON_ID and TABLE_NAME must be set before the first call. DataAccessRight
 * keeps the row in ACCESS_AUTH, while the condition methods read the table again and do not use
 * ACCESS_AUTH.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The logon's ZZDATAAUTH row for TABLE_NAME: its non-empty security codes limit the rows the
    /// logon may see, change and delete. With no row there is no limit.
    /// </summary>
    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string TABLE_NAME { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public XContext ACCESS_AUTH { get; private set; } = new XContext(null);

        public void DataAccessRight()
        {
            ACCESS_AUTH = Auth();
        }

        public void AccessCondition(Condition condition)
        {
            var auth = Auth();
            // Example: SECURITY_CODE2 = 'A' with the other five codes empty adds only
            // ZSECURITY_CODE2 = 'A'.
            for (int i = 1; i <= 6; i++)
            {
                if (auth.getValue("SECURITY_CODE" + i) != "")
                {
                    condition.AddEqualTo("ZSECURITY_CODE" + i, auth.getValue("SECURITY_CODE" + i));
                }
            }
        }

        /// <summary>
        /// Updates and deletes are limited by exactly the same rule as reads.
        /// </summary>
        public void UpdateCondition(Condition condition)
        {
            AccessCondition(condition);
        }

        public void DeleteCondition(Condition condition)
        {
            AccessCondition(condition);
        }

        private XContext Auth()
        {
            var table = Trans.DoAsDataTable("SELECT * FROM ZZDATAAUTH WHERE LOGON_ID = @logon AND TABLE_NAME = @table",
                "@logon", ZZLOGON_ID, "@table", TABLE_NAME);
            // When several rows match, only the first is used.
            return new XContext(table.Rows.Count == 0 ? null : table.Rows[0]);
        }
    }
}
