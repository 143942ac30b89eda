/*
 * Maps one ZNUSERTM row, a logon keyed by LOGON_ID with its USER_NAME01. ZZDocsPermission reads
 * this table to find a logon's roles for Everyone rights.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZNUSERTMEntity : EntityObject
    {
        private string _LOGON_ID = "";
        [EntityMapping(TableName = "ZNUSERTM", ColumnName = "LOGON_ID", Type = "String", Primary = "True")]
        public string LOGON_ID { get { return _LOGON_ID; } set { _LOGON_ID = value; } }

        private string _USER_NAME01 = "";
        [EntityMapping(TableName = "ZNUSERTM", ColumnName = "USER_NAME01", Type = "String", Primary = "False")]
        public string USER_NAME01 { get { return _USER_NAME01; } set { _USER_NAME01 = value; } }
    }
}
