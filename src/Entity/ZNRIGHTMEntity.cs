/*
 * Maps one ZNRIGHTM row for the EntityObject framework: each property wraps a private field and
 * carries an EntityMapping that names its table, column and type, and whether it is part of the
 * key. ROLE_CODE, LOGON_ID and UID_CODE together form the key. The ALLOW_ flags are the columns
 * that ZZDocsPermission.AccessRight tests. ZSECURITY_CODE1 to ZSECURITY_CODE6 carry the names of
 * the columns that ZZDataPermission builds its row filters on.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZNRIGHTMEntity : EntityObject
    {
        /// <summary>
        /// Part of the key; when LOGON_ID is 'Everyone', AccessRight matches this against the role
        /// codes that ZNUSERTM holds for the logon.
        /// </summary>
        private string _ROLE_CODE = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ROLE_CODE", Type = "String", Primary = "True")]
        public string ROLE_CODE { get { return _ROLE_CODE; } set { _ROLE_CODE = value; } }

        /// <summary>
        /// Either a logon id or 'Everyone'; an Everyone row grants its flags to every logon whose
        /// ZNUSERTM role equals ROLE_CODE.
        /// </summary>
        private string _LOGON_ID = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "LOGON_ID", Type = "String", Primary = "True")]
        public string LOGON_ID { get { return _LOGON_ID; } set { _LOGON_ID = value; } }

        /// <summary>
        /// The program the row grants rights on; AccessRight selects rows by it before looking at
        /// any flag.
        /// </summary>
        private string _UID_CODE = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "UID_CODE", Type = "String", Primary = "True")]
        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }

        /// <summary>
        /// AccessRight builds its column name as "ALLOW_" + right, so the right UPDATE tests
        /// ALLOW_UPDATE. A new entity starts with every flag false, so it grants nothing until a
        /// flag is set.
        /// </summary>
        private bool _ALLOW_ACCESS = false;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_ACCESS", Type = "Boolean", Primary = "False")]
        public bool ALLOW_ACCESS { get { return _ALLOW_ACCESS; } set { _ALLOW_ACCESS = value; } }

        private bool _ALLOW_ADDNEW = false;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_ADDNEW", Type = "Boolean", Primary = "False")]
        public bool ALLOW_ADDNEW { get { return _ALLOW_ADDNEW; } set { _ALLOW_ADDNEW = value; } }

        private bool _ALLOW_UPDATE = false;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_UPDATE", Type = "Boolean", Primary = "False")]
        public bool ALLOW_UPDATE { get { return _ALLOW_UPDATE; } set { _ALLOW_UPDATE = value; } }

        private bool _ALLOW_DELETE = false;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_DELETE", Type = "Boolean", Primary = "False")]
        public bool ALLOW_DELETE { get { return _ALLOW_DELETE; } set { _ALLOW_DELETE = value; } }

        /// <summary>
        /// The right name POSTE maps to this column exactly as spelled.
        /// </summary>
        private bool _ALLOW_POSTE = false;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_POSTE", Type = "Boolean", Primary = "False")]
        public bool ALLOW_POSTE { get { return _ALLOW_POSTE; } set { _ALLOW_POSTE = value; } }

        /// <summary>
        /// Unlike the string fields, the date stamps have no initializer, so they hold
        /// default(DateTime) until set. ZZDefault exposes DateTime.Now and the logon under these
        /// same four names.
        /// </summary>
        private DateTime _ZADD_DATE;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZADD_DATE", Type = "DateTime", Primary = "False")]
        public DateTime ZADD_DATE { get { return _ZADD_DATE; } set { _ZADD_DATE = value; } }

        private string _ZADD_USER = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZADD_USER", Type = "String", Primary = "False")]
        public string ZADD_USER { get { return _ZADD_USER; } set { _ZADD_USER = value; } }

        private DateTime _ZCHG_DATE;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZCHG_DATE", Type = "DateTime", Primary = "False")]
        public DateTime ZCHG_DATE { get { return _ZCHG_DATE; } set { _ZCHG_DATE = value; } }

        private string _ZCHG_USER = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZCHG_USER", Type = "String", Primary = "False")]
        public string ZCHG_USER { get { return _ZCHG_USER; } set { _ZCHG_USER = value; } }

        /// <summary>
        /// ZZDataPermission.AccessCondition adds ZSECURITY_CODEi = value for each non-empty
        /// SECURITY_CODEi of the logon's ZZDATAAUTH row. An empty code here matches only when that
        /// filter is absent.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE1", Type = "String", Primary = "False")]
        public string ZSECURITY_CODE1 { get { return _ZSECURITY_CODE1; } set { _ZSECURITY_CODE1 = value; } }

        private string _ZSECURITY_CODE2 = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE2", Type = "String", Primary = "False")]
        public string ZSECURITY_CODE2 { get { return _ZSECURITY_CODE2; } set { _ZSECURITY_CODE2 = value; } }

        private string _ZSECURITY_CODE3 = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE3", Type = "String", Primary = "False")]
        public string ZSECURITY_CODE3 { get { return _ZSECURITY_CODE3; } set { _ZSECURITY_CODE3 = value; } }

        private string _ZSECURITY_CODE4 = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE4", Type = "String", Primary = "False")]
        public string ZSECURITY_CODE4 { get { return _ZSECURITY_CODE4; } set { _ZSECURITY_CODE4 = value; } }

        private string _ZSECURITY_CODE5 = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE5", Type = "String", Primary = "False")]
        public string ZSECURITY_CODE5 { get { return _ZSECURITY_CODE5; } set { _ZSECURITY_CODE5 = value; } }

        private string _ZSECURITY_CODE6 = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_CODE6", Type = "String", Primary = "False")]
        public string ZSECURITY_CODE6 { get { return _ZSECURITY_CODE6; } set { _ZSECURITY_CODE6 = value; } }

        /// <summary>
        /// Integer column that defaults to 0; none of the permission checks shown here read it.
        /// </summary>
        private int _ZSECURITY_RIGHT;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ZSECURITY_RIGHT", Type = "Int32", Primary = "False")]
        public int ZSECURITY_RIGHT { get { return _ZSECURITY_RIGHT; } set { _ZSECURITY_RIGHT = value; } }
    }
}
