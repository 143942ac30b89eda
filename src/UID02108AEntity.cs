/*
 * Holds one row of the ZNRIGHTM table: the five permission flags for a combination of role, logon
 * and UID code, plus display names and bookkeeping values. Properties with EntityMapping are tied
 * to columns, and ROLE_CODE, LOGON_ID and UID_CODE are the three primary key parts. The remaining
 * properties have no column mapping and carry request, security and audit values. PK_DATA rebuilds
 * a key string from the three key properties on every read, so it reflects whichever values were
 * set last. Every backing field starts non-null, so unset properties read as "", false or a fixed
 * number.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02108AEntity : EntityObject
    {
        /// <summary>
        /// First of three primary key parts. A row is identified only by ROLE_CODE, LOGON_ID and
        /// UID_CODE together.
        /// </summary>
        private string _ROLE_CODE = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ROLE_CODE", Type = "String", Primary = "True")]
        public string ROLE_CODE { get { return _ROLE_CODE; } set { _ROLE_CODE = value; } }
        private string _ROLE_NAME01 = "";
        /// <summary>
        /// Mapped to the VARIABLE table, not ZNRIGHTM. The other *_NAME01 properties follow the
        /// same pattern and are display values beside their codes.
        /// </summary>
        [EntityMapping(TableName = "VARIABLE", ColumnName = "ROLE_NAME01", Type = "String", Primary = "False")]
        public string ROLE_NAME01 { get { return _ROLE_NAME01; } set { _ROLE_NAME01 = value; } }

        private string _LOGON_ID = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "LOGON_ID", Type = "String", Primary = "True")]
        public string LOGON_ID { get { return _LOGON_ID; } set { _LOGON_ID = value; } }
        private string _USER_NAME01 = "";
        [EntityMapping(TableName = "VARIABLE", ColumnName = "USER_NAME01", Type = "String", Primary = "False")]
        public string USER_NAME01 { get { return _USER_NAME01; } set { _USER_NAME01 = value; } }

        private string _UID_CODE = "";
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "UID_CODE", Type = "String", Primary = "True")]
        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }
        private string _UID_NAME01 = "";
        [EntityMapping(TableName = "VARIABLE", ColumnName = "UID_NAME01", Type = "String", Primary = "False")]
        public string UID_NAME01 { get { return _UID_NAME01; } set { _UID_NAME01 = value; } }

        /// <summary>
        /// All five ALLOW_* flags default to false, so any permission not loaded or set reads as
        /// not granted.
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

        private bool _ALLOW_POSTE = false;
        [EntityMapping(TableName = "ZNRIGHTM", ColumnName = "ALLOW_POSTE", Type = "Boolean", Primary = "False")]
        public bool ALLOW_POSTE { get { return _ALLOW_POSTE; } set { _ALLOW_POSTE = value; } }

        /// <summary>
        /// Created per instance, so it starts empty rather than null, and it is not a mapped
        /// column.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        /// <summary>
        /// From here on, properties have no EntityMapping attribute and are not tied to a column
        /// through it.
        /// </summary>
        private string _DATA_ACTION_CODE = "";
        public string DATA_ACTION_CODE { get { return _DATA_ACTION_CODE; } set { _DATA_ACTION_CODE = value; } }
        private string _ATVT_CODE = "";
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }

        public string PK_DATA
        {
            get
            {
                // Each "NAME=value" pair is encoded on its own and the three results are joined by
                // "|", always in ROLE_CODE, LOGON_ID, UID_CODE order. For example, ROLE_CODE "R1"
                // contributes Base64Encoder("ROLE_CODE=R1") as the first segment. An empty code
                // still yields a segment, so the string always has three parts.
                return
                    ZZGeneral.Base64Encoder("ROLE_CODE=" + ROLE_CODE) + "|" +
                    ZZGeneral.Base64Encoder("LOGON_ID=" + LOGON_ID) + "|" +
                    ZZGeneral.Base64Encoder("UID_CODE=" + UID_CODE);
            }
        }

        private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1 { get { return _USECURITY_CODE1; } set { _USECURITY_CODE1 = value; } }

        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2 { get { return _USECURITY_CODE2; } set { _USECURITY_CODE2 = value; } }

        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3 { get { return _USECURITY_CODE3; } set { _USECURITY_CODE3 = value; } }

        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4 { get { return _USECURITY_CODE4; } set { _USECURITY_CODE4 = value; } }

        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5 { get { return _USECURITY_CODE5; } set { _USECURITY_CODE5 = value; } }

        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6 { get { return _USECURITY_CODE6; } set { _USECURITY_CODE6 = value; } }

        /// <summary>
        /// Unlike the other fields here, this starts at 50 rather than the type's zero default.
        /// </summary>
        private int _USECURITY_RIGHT = 50;
        public int USECURITY_RIGHT { get { return _USECURITY_RIGHT; } set { _USECURITY_RIGHT = value; } }

        /// <summary>
        /// The four UZ* audit values are plain strings with no column mapping, so dates are held as
        /// text.
        /// </summary>
        private string _UZADD_DATE = "";
        public string UZADD_DATE { get { return _UZADD_DATE; } set { _UZADD_DATE = value; } }

        private string _UZADD_USER = "";
        public string UZADD_USER { get { return _UZADD_USER; } set { _UZADD_USER = value; } }

        private string _UZCHG_DATE = "";
        public string UZCHG_DATE { get { return _UZCHG_DATE; } set { _UZCHG_DATE = value; } }

        private string _UZCHG_USER = "";
        public string UZCHG_USER { get { return _UZCHG_USER; } set { _UZCHG_USER = value; } }
    }
}
