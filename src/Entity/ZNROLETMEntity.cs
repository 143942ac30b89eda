/*
 * Maps one ZNROLETM row, a role keyed by ROLE_CODE with its ROLE_NAME01, through EntityMapping
 * attributes; both strings start empty rather than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZNROLETMEntity : EntityObject
    {
        private string _ROLE_CODE = "";
        [EntityMapping(TableName = "ZNROLETM", ColumnName = "ROLE_CODE", Type = "String", Primary = "True")]
        public string ROLE_CODE { get { return _ROLE_CODE; } set { _ROLE_CODE = value; } }

        private string _ROLE_NAME01 = "";
        [EntityMapping(TableName = "ZNROLETM", ColumnName = "ROLE_NAME01", Type = "String", Primary = "False")]
        public string ROLE_NAME01 { get { return _ROLE_NAME01; } set { _ROLE_NAME01 = value; } }
    }
}
