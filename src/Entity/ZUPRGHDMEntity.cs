/*
 * Maps one ZUPRGHDM row, a program keyed by UID_CODE with its ABBR_NAME. ZNRIGHTM rows and the
 * ZZDEFAULT and ZZCAPTION lookups also key on a UID_CODE column.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZUPRGHDMEntity : EntityObject
    {
        private string _UID_CODE = "";
        [EntityMapping(TableName = "ZUPRGHDM", ColumnName = "UID_CODE", Type = "String", Primary = "True")]
        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }

        private string _ABBR_NAME = "";
        [EntityMapping(TableName = "ZUPRGHDM", ColumnName = "ABBR_NAME", Type = "String", Primary = "False")]
        public string ABBR_NAME { get { return _ABBR_NAME; } set { _ABBR_NAME = value; } }
    }
}
