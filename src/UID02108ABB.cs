/*
 * Maintains rows of ZNRIGHTM, each keyed by ROLE_CODE, LOGON_ID and UID_CODE and carrying the five
 * ALLOW_ flags, and reads and writes them through a UID02108AEntity. Initialize must run first,
 * because it copies ZZLiveBlock, ReadMode and ZZLOGON_ID from the base class into the helper
 * objects that every later query and permission check uses. Verify checks the three codes against
 * ZNROLETM, ZNUSERTM and ZUPRGHDM and records each problem in the entity's Exceptions list. AddNew
 * and Update both run Verify before they write. XRetrieves, AddNew, Update and Delete each start
 * with a document-right check through _DocsPermission and then add a data filter through
 * _DataPermission, whose TABLE_NAME is shared state that is set again before each query. After a
 * read or a save, the role, user and program names are looked up and filled into the entity for
 * display.
 */
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using System;
using System.Collections.Generic;
using Ixlelin.Entity;
namespace Ixlelin.UserPanel
{
    public class UID02108ABB : BLogic
    {
        /// <summary>
        /// Tag passed to every ZZDebug and ZZTrace write, so all SQL text and progress traces from
        /// this class can be told apart in the log.
        /// </summary>
        private const string ZFILE_NAME = "UID02108ABB";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Reused by every query in the class and replaced on each one, so it holds only the most
        /// recent lookup and never carries state between calls.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Result of the most recent lookup. It is read only right after the query that fills it.
        /// </summary>
        private EntityContainer objEntityContainer;
        /// <summary>
        /// Condition of the query being built. Each lookup takes a fresh one from GetNewCondition
        /// before adding its clauses.
        /// </summary>
        private Condition objCondition;
        /// <summary>
        /// Supplies IsNullOrEmpty, field defaults and the audit stamps. Its UID_CODE is set in the
        /// constructor, and its context is set in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Data-level permission filter shared by all queries. Its TABLE_NAME must name the table
        /// being queried before AccessCondition, UpdateCondition or DeleteCondition is called, so
        /// it is reset before each query.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers whether the current logon holds ACCESS, ADDNEW, UPDATE or DELETE on document
        /// UID02108A. Every public operation checks this first.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Source of the ZZOrderByAsc setting, which decides the sort direction used by XRetrieves.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the stored audit dates into the strings kept on the entity.
        /// </summary>
        private XConvert _Convert = new XConvert();
        public UID02108ABB()
        {
            // The same code is the document code passed to AccessRight and used in the
            // NotAccessRight family of exceptions.
            objDefault.UID_CODE = "UID02108A";
        }
        public void Initialize()
        {
            // These helpers are created with no context at field initialization. Any query or
            // permission call made before these assignments would run without the live block,
            // transaction or logon.
            objDefault.ZZLiveBlock = this.ZZLiveBlock;
            objDefault.Trans = this.ReadMode;
            objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
            _Convert.ZZLiveBlock = this.ZZLiveBlock;
            _Convert.Trans = this.ReadMode;
            _DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DataPermission.Trans = this.ReadMode;
            // TABLE_NAME and ZZLOGON_ID are assigned before DataAccessRight, so the rights it
            // loads are those of this logon on ZNRIGHTM. AddNew repeats the call after Verify has
            // moved TABLE_NAME to other tables.
            _DataPermission.TABLE_NAME = "ZNRIGHTM";
            _DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            _DataPermission.DataAccessRight();
            _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DocsPermission.Trans = this.ReadMode;
            _Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            _Setting.Trans = this.ReadMode;
        }
        /// <summary>
        /// Trims the three codes and then checks them, so each code must be non-null, because Trim
        /// on null throws. Problems are added to Exceptions, and Verify keeps running after a
        /// problem so that every field is reported in one pass. ROLE_CODE and UID_CODE are
        /// required. LOGON_ID is checked against ZNUSERTM only when it is present. The same
        /// instance is returned, changed in place.
        /// </summary>
        public UID02108AEntity Verify(UID02108AEntity _Entity)
        {
            _Entity.ROLE_CODE = _Entity.ROLE_CODE.Trim();
            _Entity.LOGON_ID = _Entity.LOGON_ID.Trim();
            _Entity.UID_CODE = _Entity.UID_CODE.Trim();
            if (objDefault.IsNullOrEmpty(_Entity.ROLE_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataMiss", ""));
            }

            if (objDefault.IsNullOrEmpty(_Entity.UID_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataMiss", ""));
            }

            // Each lookup asks for at most one row with an exact match on the code, and the
            // permission filter is applied so that a row the logon may not see counts as not
            // found.
            if (!objDefault.IsNullOrEmpty(_Entity.ROLE_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.GetNewCondition();
                objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
                // TABLE_NAME is switched to the table being queried before AccessCondition. This
                // leaves it at ZUPRGHDM when Verify returns, so callers set it back to ZNRIGHTM
                // before their own ZNRIGHTM queries.
                _DataPermission.TABLE_NAME = "ZNROLETM";
                _DataPermission.AccessCondition(objCondition);
                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                // No match adds DataNotFd, carrying the value that was looked up, so the caller
                // can show which code failed.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataNotFd", _Entity.ROLE_CODE));
                }
                else
                {
                    var objZNROLETM = (ZNROLETMEntity)objEntityContainer[0];
                    if (objZNROLETM.IsPersistent)
                    {
                        // The code is replaced by the value as stored, so later keys and saves use
                        // the database's form of the code and not the typed form.
                        _Entity.ROLE_CODE = objZNROLETM.ROLE_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataNotFd", _Entity.ROLE_CODE));
                    }
                }

            }

            // An empty LOGON_ID is not an error here. AddNew replaces an empty value with
            // "Everyone" before it calls Verify, and Update adds its own DataMiss for an empty
            // value.
            if (!objDefault.IsNullOrEmpty(_Entity.LOGON_ID))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.GetNewCondition();
                objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
                _DataPermission.TABLE_NAME = "ZNUSERTM";
                _DataPermission.AccessCondition(objCondition);
                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataNotFd", _Entity.LOGON_ID));
                }
                else
                {
                    var objZNUSERTM = (ZNUSERTMEntity)objEntityContainer[0];
                    if (objZNUSERTM.IsPersistent)
                    {
                        _Entity.LOGON_ID = objZNUSERTM.LOGON_ID;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataNotFd", _Entity.LOGON_ID));
                    }
                }

            }

            // Same pattern for UID_CODE against ZUPRGHDM. This is the last table Verify touches,
            // so _DataPermission.TABLE_NAME is left at ZUPRGHDM afterwards.
            if (!objDefault.IsNullOrEmpty(_Entity.UID_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.GetNewCondition();
                objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
                _DataPermission.TABLE_NAME = "ZUPRGHDM";
                _DataPermission.AccessCondition(objCondition);
                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", _Entity.UID_CODE));
                }
                else
                {
                    var objZUPRGHDM = (ZUPRGHDMEntity)objEntityContainer[0];
                    if (objZUPRGHDM.IsPersistent)
                    {
                        _Entity.UID_CODE = objZUPRGHDM.UID_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", _Entity.UID_CODE));
                    }
                }

            }

            return _Entity;
        }
        /// <summary>
        /// Verifies each entity in input order and returns a new list holding the same instances.
        /// An empty list gives an empty list, and a null element would throw inside Verify when its
        /// codes are trimmed.
        /// </summary>
        public List<UID02108AEntity> Verify(List<UID02108AEntity> _Entitys)
        {
            var objUID02108AEntitys = new List<UID02108AEntity>();
            foreach (UID02108AEntity _Entity in _Entitys)
            {
                objUID02108AEntitys.Add(Verify(_Entity));
            }

            return objUID02108AEntitys;
        }
        /// <summary>
        /// Passes each display and key field through objDefault.getDefault with its column name,
        /// and whatever getDefault returns replaces the field. The audit and security fields are
        /// not touched.
        /// </summary>
        public UID02108AEntity Default(UID02108AEntity _Entity)
        {
            _Entity.ROLE_CODE = objDefault.getDefault("ROLE_CODE", _Entity.ROLE_CODE);
            _Entity.ROLE_NAME01 = objDefault.getDefault("ROLE_NAME01", _Entity.ROLE_NAME01);
            _Entity.LOGON_ID = objDefault.getDefault("LOGON_ID", _Entity.LOGON_ID);
            _Entity.USER_NAME01 = objDefault.getDefault("USER_NAME01", _Entity.USER_NAME01);
            _Entity.UID_CODE = objDefault.getDefault("UID_CODE", _Entity.UID_CODE);
            _Entity.UID_NAME01 = objDefault.getDefault("UID_NAME01", _Entity.UID_NAME01);
            _Entity.ALLOW_ACCESS = objDefault.getDefault("ALLOW_ACCESS", _Entity.ALLOW_ACCESS);
            _Entity.ALLOW_ADDNEW = objDefault.getDefault("ALLOW_ADDNEW", _Entity.ALLOW_ADDNEW);
            _Entity.ALLOW_UPDATE = objDefault.getDefault("ALLOW_UPDATE", _Entity.ALLOW_UPDATE);
            _Entity.ALLOW_DELETE = objDefault.getDefault("ALLOW_DELETE", _Entity.ALLOW_DELETE);
            _Entity.ALLOW_POSTE = objDefault.getDefault("ALLOW_POSTE", _Entity.ALLOW_POSTE);
            return _Entity;
        }
        /// <summary>
        /// Applies Default to each entity in order and returns a new list holding the same
        /// instances. Empty input gives empty output.
        /// </summary>
        public List<UID02108AEntity> Default(List<UID02108AEntity> _Entitys)
        {
            var objUID02108AEntitys = new List<UID02108AEntity>();
            foreach (UID02108AEntity _Entity in _Entitys)
            {
                objUID02108AEntitys.Add(Default(_Entity));
            }

            return objUID02108AEntitys;
        }
        /// <summary>
        /// Fetches ZNRIGHTM rows for navigation or lookup, with UDEF_CODE choosing the query.
        /// FIRST, LAST and CANCEL only set the sort. NEXT and PREV anchor on a UID_CODE. LOOKUP
        /// turns the Data pairs into clauses. ACTIVETAB and every other code filter on whichever
        /// key fields are non-empty. The rows found are then copied into the entity, names are
        /// filled in, and an empty result is mapped to an end-of-data exception.
        /// </summary>
        public UID02108AEntity XRetrieves(XEventArgs objEventArgs, UID02108AEntity _Entity)
        {
            // Without the ACCESS right, nothing is queried. The entity is returned with
            // NotAccessRight.
            if (!_DocsPermission.AccessRight("UID02108A", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02108A", "NotAccessRight", ""));
                return _Entity;
            }

            var objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
            // Top comes from the caller, so one call can fetch several rows. The copy loop below
            // writes each one into the same entity.
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.GetNewCondition();
            // The sort direction comes from the ZZOrderByAsc setting, with "YES" passed as the
            // default. Every branch derives its ordering and comparison from this one flag.
            var cOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            // A null UDEF_CODE is turned into "", which matches no case and so takes the default
            // branch.
            switch (objEventArgs.UDEF_CODE ?? "")
            {
                case "FIRST":
                    objRetrieveEntity.OrderBy("UID_CODE", cOrderByAsc);
                    break;
                // LAST reverses the configured order, so the first row returned is the far end.
                // For example, with ascending order the highest UID_CODE comes first.
                case "LAST":
                    objRetrieveEntity.OrderBy("UID_CODE", !cOrderByAsc);
                    break;
                // NEXT keeps rows beyond the anchor in the configured direction and sorts them the
                // same way, so the nearest row comes first. Example: ascending order and an anchor
                // of "B" gives UID_CODE > "B" ordered ascending. The anchor is PREV_DATA when that
                // is non-empty; otherwise it is the entity's own UID_CODE.
                case "NEXT":
                    if (this.PREV_DATA == "")
                    {
                        if (cOrderByAsc)
                        {
                            objCondition.AddGreaterThan("UID_CODE", _Entity.UID_CODE);
                        }
                        else
                        {
                            objCondition.AddLessThan("UID_CODE", _Entity.UID_CODE);
                        }
                    }
                    else
                    {
                        if (cOrderByAsc)
                        {
                            objCondition.AddGreaterThan("UID_CODE", this.PREV_DATA);
                        }
                        else
                        {
                            objCondition.AddLessThan("UID_CODE", this.PREV_DATA);
                        }
                    }

                    objRetrieveEntity.OrderBy("UID_CODE", cOrderByAsc);
                    this.DATA_STATUS = "DATA";
                    break;
                // PREV keeps rows before the entity's UID_CODE and sorts them in the opposite
                // direction, so the closest one comes first. Example: ascending order and "B"
                // gives UID_CODE < "B" ordered descending, and the first row is the one just
                // before "B".
                case "PREV":
                    if (cOrderByAsc)
                    {
                        objCondition.AddLessThan("UID_CODE", _Entity.UID_CODE);
                    }
                    else
                    {
                        objCondition.AddGreaterThan("UID_CODE", _Entity.UID_CODE);
                    }

                    objRetrieveEntity.OrderBy("UID_CODE", !cOrderByAsc);
                    this.DATA_STATUS = "DATA";
                    break;
                case "CANCEL":
                    objRetrieveEntity.OrderBy("UID_CODE", cOrderByAsc);
                    break;
                // Each Data key is a column expression whose value goes into AddExpressClause.
                // With more than one pair, each clause is placed in a sub-condition taken from
                // GetNewCondition. With a single pair, it is added to the main condition directly.
                case "LOOKUP":
                    foreach (KeyValuePair<string, string> KeyValue in objEventArgs.Data)
                    {
                        if (objEventArgs.Data.Count > 1)
                        {
                            var objOrCondition = objCondition.GetNewCondition();
                            objOrCondition.AddExpressClause(KeyValue.Key, objEventArgs.Data[KeyValue.Key]);
                        }
                        else
                        {
                            objCondition.AddExpressClause(KeyValue.Key, objEventArgs.Data[KeyValue.Key]);
                        }
                    }

                    objRetrieveEntity.OrderBy("UID_CODE", cOrderByAsc);
                    break;
                // Filters only on the key fields that are non-empty. With all three empty, the
                // only filters left are the data permission and any link value below.
                case "ACTIVETAB":
                    if (_Entity.ROLE_CODE != "")
                    {
                        objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
                    }

                    if (_Entity.LOGON_ID != "")
                    {
                        objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
                    }

                    if (_Entity.UID_CODE != "")
                    {
                        objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
                    }

                    objRetrieveEntity.OrderBy("UID_CODE", cOrderByAsc);
                    break;
                // Same filtering as ACTIVETAB. The two cases differ only in how an empty result is
                // handled after the query.
                default:
                    if (_Entity.ROLE_CODE != "")
                    {
                        objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
                    }

                    if (_Entity.LOGON_ID != "")
                    {
                        objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
                    }

                    if (_Entity.UID_CODE != "")
                    {
                        objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
                    }

                    objRetrieveEntity.OrderBy("UID_CODE", cOrderByAsc);
                    break;
            }

            // A lnk_ZNRIGHTM_UID_CODE request value adds a UID_CODE equality on top of whatever
            // the chosen branch built, including NEXT and PREV.
            if (ZZGeneral.XRequest("lnk_ZNRIGHTM_UID_CODE") != "")
            {
                objCondition.AddEqualTo("UID_CODE", ZZGeneral.XRequest("lnk_ZNRIGHTM_UID_CODE"));
            }

            // The data-permission filter is applied last, after all branch conditions, under
            // ZNRIGHTM's permission, since earlier lookups leave TABLE_NAME at another table.
            _DataPermission.TABLE_NAME = "ZNRIGHTM";
            _DataPermission.AccessCondition(objCondition);
            ZZTrace.Write(ZFILE_NAME, "SQLString=" + objRetrieveEntity.SqlString);
            var objZNRIGHTMEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            // The raw row count is published before any exception is raised, so a caller can see a
            // count of zero even when the entity carries DataEOF or DataBOF.
            this.DATA_NUMBER = objZNRIGHTMEntityContainer.Count;
            // An empty result is reported by direction: DataEOF for NEXT, DataBOF for PREV, and
            // DataBlank for FIRST or LAST. Each returns at once, leaving the entity's fields as
            // they were.
            if (objZNRIGHTMEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objZNRIGHTMEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objZNRIGHTMEntityContainer.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objZNRIGHTMEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
                // For an empty LOOKUP, a COLUMN_REFX that contains ";" adds no exception, and
                // control falls through to the final return with the entity unchanged.
                if (this.COLUMN_REFX.IndexOf(";") >= 0)
                {
                }
                else
                {
                    // A single column reference is reported under its column part. Example:
                    // "ZNRIGHTM.UID_CODE" splits to "UID_CODE". A dot at position 0 is not split,
                    // because the test is > 0.
                    var cColumn_Name = this.COLUMN_REFX;
                    if (cColumn_Name.IndexOf('.') > 0)
                    {
                        var cDatasourceField = cColumn_Name.Split('.');
                        cColumn_Name = cDatasourceField[1];
                    }

                    _Entity.Exceptions.Add(new LogisticException(cColumn_Name, "DataNotFd", "DataBlank"));
                    return _Entity;
                }
            }
            else if (!(objZNRIGHTMEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {
                if (objZNRIGHTMEntityContainer.Count != 0)
                {
                    ZZTrace.Write(ZFILE_NAME, "objZNRIGHTMEntityContainer.Count =" + objZNRIGHTMEntityContainer.Count);
                    for (int i = 0; i < objZNRIGHTMEntityContainer.Count; i++)
                    {
                        ZZTrace.Write(ZFILE_NAME, "cDefined_Code =" + i);
                    }

                    // Every row is copied into the same entity in turn, so with Top above 1 the
                    // entity ends up holding the last persistent row in the branch's sort order.
                    // The lookups below reassign objRetrieveEntity and objCondition, but this does
                    // not affect the loop, because the row container was already fetched.
                    for (int i = 0; i < objZNRIGHTMEntityContainer.Count; i++)
                    {
                        ZZTrace.Write(ZFILE_NAME, "cDefined_Code =" + i);
                        ZNRIGHTMEntity objZNRIGHTM = (ZNRIGHTMEntity)objZNRIGHTMEntityContainer[i];
                        ZZTrace.Write(ZFILE_NAME, "IsPersistent=" + objZNRIGHTM.IsPersistent);
                        if (objZNRIGHTM.IsPersistent)
                        {
                            ZZTrace.Write(ZFILE_NAME, "A");
                            _Entity.ROLE_CODE = objZNRIGHTM.ROLE_CODE;
                            _Entity.LOGON_ID = objZNRIGHTM.LOGON_ID;
                            _Entity.UID_CODE = objZNRIGHTM.UID_CODE;
                            _Entity.ALLOW_ACCESS = objZNRIGHTM.ALLOW_ACCESS;
                            _Entity.ALLOW_ADDNEW = objZNRIGHTM.ALLOW_ADDNEW;
                            _Entity.ALLOW_UPDATE = objZNRIGHTM.ALLOW_UPDATE;
                            _Entity.ALLOW_DELETE = objZNRIGHTM.ALLOW_DELETE;
                            _Entity.ALLOW_POSTE = objZNRIGHTM.ALLOW_POSTE;
                            // The audit dates are stored as strings through _Convert. The security
                            // codes are copied so the client can show the data-permission stamps
                            // of the row.
                            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objZNRIGHTM.ZADD_DATE);
                            _Entity.UZADD_USER = objZNRIGHTM.ZADD_USER;
                            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objZNRIGHTM.ZCHG_DATE);
                            _Entity.UZCHG_USER = objZNRIGHTM.ZCHG_USER;
                            _Entity.USECURITY_CODE1 = objZNRIGHTM.ZSECURITY_CODE1;
                            _Entity.USECURITY_CODE2 = objZNRIGHTM.ZSECURITY_CODE2;
                            _Entity.USECURITY_CODE3 = objZNRIGHTM.ZSECURITY_CODE3;
                            _Entity.USECURITY_CODE4 = objZNRIGHTM.ZSECURITY_CODE4;
                            _Entity.USECURITY_CODE5 = objZNRIGHTM.ZSECURITY_CODE5;
                            _Entity.USECURITY_CODE6 = objZNRIGHTM.ZSECURITY_CODE6;
                            if (objDefault.IsNullOrEmpty(_Entity.ROLE_CODE))
                            {
                            }

                            // The ZNROLETM lookup runs with whatever ROLE_CODE the row holds. With
                            // no match, ROLE_NAME01 keeps its prior value and no exception is
                            // added.
                            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
                            objRetrieveEntity.Top = 1;
                            objCondition = objRetrieveEntity.GetNewCondition();
                            objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
                            _DataPermission.TABLE_NAME = "ZNROLETM";
                            _DataPermission.AccessCondition(objCondition);
                            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                            if (objEntityContainer.Count > 0)
                            {
                                var objZNROLETM = (ZNROLETMEntity)objEntityContainer[0];
                                if (objZNROLETM.IsPersistent)
                                {
                                    _Entity.ROLE_CODE = objZNROLETM.ROLE_CODE;
                                    _Entity.ROLE_NAME01 = objZNROLETM.ROLE_NAME01;
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }

                            // The user name is looked up only for a non-empty LOGON_ID. Otherwise
                            // USER_NAME01 keeps its prior value.
                            if (!objDefault.IsNullOrEmpty(_Entity.LOGON_ID))
                            {
                                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
                                objRetrieveEntity.Top = 1;
                                objCondition = objRetrieveEntity.GetNewCondition();
                                objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
                                _DataPermission.TABLE_NAME = "ZNUSERTM";
                                _DataPermission.AccessCondition(objCondition);
                                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                                if (objEntityContainer.Count > 0)
                                {
                                    var objZNUSERTM = (ZNUSERTMEntity)objEntityContainer[0];
                                    if (objZNUSERTM.IsPersistent)
                                    {
                                        _Entity.LOGON_ID = objZNUSERTM.LOGON_ID;
                                        _Entity.USER_NAME01 = objZNUSERTM.USER_NAME01;
                                    }
                                    else
                                    {
                                    }
                                }
                                else
                                {
                                }
                            }

                            if (objDefault.IsNullOrEmpty(_Entity.UID_CODE))
                            {
                            }

                            // For a found program row, UID_NAME01 ends as the caption looked up
                            // under "lbl_" plus the code, so for a code of "X1" the key is
                            // "lbl_X1". The caption replaces the ABBR_NAME value assigned just
                            // before it.
                            objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
                            objRetrieveEntity.Top = 1;
                            objCondition = objRetrieveEntity.GetNewCondition();
                            objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
                            _DataPermission.TABLE_NAME = "ZUPRGHDM";
                            _DataPermission.AccessCondition(objCondition);
                            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                            if (objEntityContainer.Count > 0)
                            {
                                var objZUPRGHDM = (ZUPRGHDMEntity)objEntityContainer[0];
                                if (objZUPRGHDM.IsPersistent)
                                {
                                    _Entity.UID_CODE = objZUPRGHDM.UID_CODE;
                                    _Entity.UID_NAME01 = objZUPRGHDM.ABBR_NAME;
                                    var objCaption = new ZZCaptions();
                                    objCaption.ZZLiveBlock = ZZLiveBlock;
                                    _Entity.UID_NAME01 = objCaption.Caption(_Entity.UID_CODE, "lbl_" + _Entity.UID_CODE);
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }

                            // DATA_STATUS is set to "DATA" only once a persistent row has been
                            // copied. An empty result leaves it as the branch set it.
                            this.DATA_STATUS = "DATA";
                        }
                        else
                        {
                            ZZTrace.Write(ZFILE_NAME, "B");
                            // A returned row that is not persistent stops the whole read with a
                            // thrown LogisticException named after UDEF_CODE, instead of an entry
                            // added to Exceptions.
                            throw new LogisticException(objEventArgs.UDEF_CODE, "XXX", "");
                        }

                        ZZTrace.Write(ZFILE_NAME, "C");
                    }
                }
            }

            return _Entity;
        }
        /// <summary>
        /// Inserts one ZNRIGHTM row. The order is: ADDNEW right check, Verify, key-clash check,
        /// stamp audit and security codes, save, then fill the display names. Any failure before
        /// the save returns the entity with Exceptions and writes nothing.
        /// </summary>
        public UID02108AEntity AddNew(UID02108AEntity _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02108A", this.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02108A", "NotAddnewRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "ADDNEW";
            // An empty LOGON_ID becomes "Everyone" before Verify, so that value is what Verify
            // looks up in ZNUSERTM and what forms part of the stored key.
            if (_Entity.LOGON_ID == "")
            {
                _Entity.LOGON_ID = "Everyone";
            }

            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // The three key fields are loaded into a new object, and DoRetrieveObject fills it
            // from any row with that key. IsPersistent then tells whether that key combination
            // already exists, and if so the insert is refused with DataExist.
            ZNRIGHTMEntity objZNRIGHTM = new ZNRIGHTMEntity();
            objZNRIGHTM.ROLE_CODE = _Entity.ROLE_CODE;
            objZNRIGHTM.LOGON_ID = _Entity.LOGON_ID;
            objZNRIGHTM.UID_CODE = _Entity.UID_CODE;
            Trans.DoRetrieveObject(objZNRIGHTM);
            if (objZNRIGHTM.IsPersistent)
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataExist", _Entity.UID_CODE));
                return _Entity;
            }

            objZNRIGHTM.ZADD_DATE = objDefault.ZADD_DATE;
            objZNRIGHTM.ZADD_USER = objDefault.ZADD_USER;
            // Verify left TABLE_NAME at ZUPRGHDM, so it is set back to ZNRIGHTM and
            // DataAccessRight is called again, which ensures ACCESS_AUTH holds this logon's
            // ZNRIGHTM rights before they are stamped.
            _DataPermission.TABLE_NAME = "ZNRIGHTM";
            _DataPermission.DataAccessRight();
            // The new row takes its six security codes and its security right from the logon's
            // access rights on ZNRIGHTM, and the same codes are echoed back to the entity.
            objZNRIGHTM.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objZNRIGHTM.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objZNRIGHTM.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objZNRIGHTM.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objZNRIGHTM.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objZNRIGHTM.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objZNRIGHTM.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objZNRIGHTM.ZADD_DATE);
            _Entity.UZADD_USER = objZNRIGHTM.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objZNRIGHTM.ZCHG_DATE);
            _Entity.UZCHG_USER = objZNRIGHTM.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objZNRIGHTM.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objZNRIGHTM.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objZNRIGHTM.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objZNRIGHTM.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objZNRIGHTM.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objZNRIGHTM.ZSECURITY_CODE6;
            var objDocsPermission = new ZZDocsPermission();
            objDocsPermission.Clear();
            // The key is assigned again from the verified entity together with the ALLOW_ flags,
            // so the saved row carries the stored forms of the codes that Verify returned.
            objZNRIGHTM.ROLE_CODE = _Entity.ROLE_CODE;
            objZNRIGHTM.LOGON_ID = _Entity.LOGON_ID;
            objZNRIGHTM.UID_CODE = _Entity.UID_CODE;
            objZNRIGHTM.ALLOW_ACCESS = _Entity.ALLOW_ACCESS;
            objZNRIGHTM.ALLOW_ADDNEW = _Entity.ALLOW_ADDNEW;
            objZNRIGHTM.ALLOW_UPDATE = _Entity.ALLOW_UPDATE;
            objZNRIGHTM.ALLOW_DELETE = _Entity.ALLOW_DELETE;
            objZNRIGHTM.ALLOW_POSTE = _Entity.ALLOW_POSTE;
            Trans.SaveChanges(objZNRIGHTM);
            if (objDefault.IsNullOrEmpty(_Entity.ROLE_CODE))
            {
            }

            // These lookups run after the save and change only the returned entity's display
            // fields. A failed lookup leaves the saved row in place and adds no exception.
            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
            _DataPermission.TABLE_NAME = "ZNROLETM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count > 0)
            {
                var objZNROLETM = (ZNROLETMEntity)objEntityContainer[0];
                if (objZNROLETM.IsPersistent)
                {
                    _Entity.ROLE_CODE = objZNROLETM.ROLE_CODE;
                    _Entity.ROLE_NAME01 = objZNROLETM.ROLE_NAME01;
                }
                else
                {
                }
            }
            else
            {
            }

            if (!objDefault.IsNullOrEmpty(_Entity.LOGON_ID))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.GetNewCondition();
                objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
                _DataPermission.TABLE_NAME = "ZNUSERTM";
                _DataPermission.AccessCondition(objCondition);
                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    var objZNUSERTM = (ZNUSERTMEntity)objEntityContainer[0];
                    if (objZNUSERTM.IsPersistent)
                    {
                        _Entity.LOGON_ID = objZNUSERTM.LOGON_ID;
                        _Entity.USER_NAME01 = objZNUSERTM.USER_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            if (objDefault.IsNullOrEmpty(_Entity.UID_CODE))
            {
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
            _DataPermission.TABLE_NAME = "ZUPRGHDM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count > 0)
            {
                var objZUPRGHDM = (ZUPRGHDMEntity)objEntityContainer[0];
                if (objZUPRGHDM.IsPersistent)
                {
                    _Entity.UID_CODE = objZUPRGHDM.UID_CODE;
                    _Entity.UID_NAME01 = objZUPRGHDM.ABBR_NAME;
                    var objCaption = new ZZCaptions();
                    objCaption.ZZLiveBlock = ZZLiveBlock;
                    _Entity.UID_NAME01 = objCaption.Caption(_Entity.UID_CODE, "lbl_" + _Entity.UID_CODE);
                }
                else
                {
                }
            }
            else
            {
            }

            return _Entity;
        }
        /// <summary>
        /// Rewrites the ALLOW_ flags of an existing ZNRIGHTM row found by its full key. All three
        /// key fields must be non-empty and valid. Each missing field adds DataMiss here, and
        /// Verify then adds its own entries, so an empty ROLE_CODE yields DataMiss from both
        /// places. Any exception stops the method before the query.
        /// </summary>
        public UID02108AEntity Update(UID02108AEntity _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02108A", this.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02108A", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";
            if (_Entity.ROLE_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataMiss", ""));
            }

            if (_Entity.LOGON_ID == "")
            {
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataMiss", ""));
            }

            if (_Entity.UID_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataMiss", ""));
            }

            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // Matches on all three key parts with no Top. The query result is read through
            // DoAsEntity, and a null result means no visible row.
            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
            objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
            objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
            // UpdateCondition limits the match to rows this logon may update, so a row outside
            // that scope is reported as DataNotFd rather than as a permission error. Verify has
            // left TABLE_NAME at the program table, so it is set back to ZNRIGHTM first.
            _DataPermission.TABLE_NAME = "ZNRIGHTM";
            _DataPermission.UpdateCondition(objCondition);
            ZZTrace.Write(ZFILE_NAME, "SQLString=" + objRetrieveEntity.SqlString);
            // A null result and a non-persistent result are both reported as DataNotFd on
            // UID_CODE, with nothing saved.
            var objMExist = Trans.DoAsEntity(objRetrieveEntity);
            if (objMExist != null)
            {
                var objZNRIGHTM = (ZNRIGHTMEntity)objMExist;
                if (objZNRIGHTM.IsPersistent)
                {
                    // Only the change stamps are refreshed. ZADD_DATE, ZADD_USER and the security
                    // codes keep their stored values, and they are echoed back to the entity after
                    // the save.
                    objZNRIGHTM.ZCHG_DATE = objDefault.ZCHG_DATE;
                    objZNRIGHTM.ZCHG_USER = objDefault.ZCHG_USER;
                    var objDocsPermission = new ZZDocsPermission();
                    objDocsPermission.Clear();
                    objZNRIGHTM.ROLE_CODE = _Entity.ROLE_CODE;
                    objZNRIGHTM.LOGON_ID = _Entity.LOGON_ID;
                    objZNRIGHTM.UID_CODE = _Entity.UID_CODE;
                    objZNRIGHTM.ALLOW_ACCESS = _Entity.ALLOW_ACCESS;
                    objZNRIGHTM.ALLOW_ADDNEW = _Entity.ALLOW_ADDNEW;
                    objZNRIGHTM.ALLOW_UPDATE = _Entity.ALLOW_UPDATE;
                    objZNRIGHTM.ALLOW_DELETE = _Entity.ALLOW_DELETE;
                    objZNRIGHTM.ALLOW_POSTE = _Entity.ALLOW_POSTE;
                    Trans.SaveChanges(objZNRIGHTM);
                    if (objDefault.IsNullOrEmpty(_Entity.ROLE_CODE))
                    {
                    }

                    // As in AddNew, these lookups only fill the display names after the save, and
                    // they add no exception on failure.
                    objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.GetNewCondition();
                    objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
                    _DataPermission.TABLE_NAME = "ZNROLETM";
                    _DataPermission.AccessCondition(objCondition);
                    ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                    objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                    if (objEntityContainer.Count > 0)
                    {
                        var objZNROLETM = (ZNROLETMEntity)objEntityContainer[0];
                        if (objZNROLETM.IsPersistent)
                        {
                            _Entity.ROLE_CODE = objZNROLETM.ROLE_CODE;
                            _Entity.ROLE_NAME01 = objZNROLETM.ROLE_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }

                    if (!objDefault.IsNullOrEmpty(_Entity.LOGON_ID))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(ZNUSERTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.GetNewCondition();
                        objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
                        _DataPermission.TABLE_NAME = "ZNUSERTM";
                        _DataPermission.AccessCondition(objCondition);
                        ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                        objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                        if (objEntityContainer.Count > 0)
                        {
                            var objZNUSERTM = (ZNUSERTMEntity)objEntityContainer[0];
                            if (objZNUSERTM.IsPersistent)
                            {
                                _Entity.LOGON_ID = objZNUSERTM.LOGON_ID;
                                _Entity.USER_NAME01 = objZNUSERTM.USER_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

                    if (objDefault.IsNullOrEmpty(_Entity.UID_CODE))
                    {
                    }

                    objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.GetNewCondition();
                    objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
                    _DataPermission.TABLE_NAME = "ZUPRGHDM";
                    _DataPermission.AccessCondition(objCondition);
                    ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                    objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                    if (objEntityContainer.Count > 0)
                    {
                        var objZUPRGHDM = (ZUPRGHDMEntity)objEntityContainer[0];
                        if (objZUPRGHDM.IsPersistent)
                        {
                            _Entity.UID_CODE = objZUPRGHDM.UID_CODE;
                            _Entity.UID_NAME01 = objZUPRGHDM.ABBR_NAME;
                            var objCaption = new ZZCaptions();
                            objCaption.ZZLiveBlock = ZZLiveBlock;
                            _Entity.UID_NAME01 = objCaption.Caption(_Entity.UID_CODE, "lbl_" + _Entity.UID_CODE);
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }

                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objZNRIGHTM.ZADD_DATE);
                    _Entity.UZADD_USER = objZNRIGHTM.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objZNRIGHTM.ZCHG_DATE);
                    _Entity.UZCHG_USER = objZNRIGHTM.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objZNRIGHTM.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objZNRIGHTM.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objZNRIGHTM.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objZNRIGHTM.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objZNRIGHTM.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objZNRIGHTM.ZSECURITY_CODE6;
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", ""));
            }

            return _Entity;
        }
        /// <summary>
        /// Removes one ZNRIGHTM row by its full key. The codes are neither trimmed nor verified
        /// here. The checks return on the first empty key field, so at most one DataMiss is
        /// reported, in the order ROLE_CODE, LOGON_ID, UID_CODE.
        /// </summary>
        public UID02108AEntity Delete(UID02108AEntity _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02108A", this.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02108A", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";
            if (_Entity.ROLE_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataMiss", ""));
                return _Entity;
            }
            else if (_Entity.LOGON_ID == "")
            {
                _Entity.Exceptions.Add(new LogisticException("LOGON_ID", "DataMiss", ""));
                return _Entity;
            }
            else if (_Entity.UID_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataMiss", ""));
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNRIGHTMEntity));
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("ROLE_CODE", _Entity.ROLE_CODE);
            objCondition.AddEqualTo("LOGON_ID", _Entity.LOGON_ID);
            objCondition.AddEqualTo("UID_CODE", _Entity.UID_CODE);
            // DeleteCondition restricts the match to rows this logon may delete, so a row outside
            // that scope is reported as DataNotFd.
            _DataPermission.TABLE_NAME = "ZNRIGHTM";
            _DataPermission.DeleteCondition(objCondition);
            var objMExist = Trans.DoAsEntity(objRetrieveEntity);
            if (objMExist != null)
            {
                if (objMExist.IsPersistent)
                {
                    // The row is deleted only when the fetched object is persistent. Both a null
                    // result and a non-persistent result add DataNotFd instead.
                    Trans.DoDeleteObject(objMExist);
                    var objDocsPermission = new ZZDocsPermission();
                    objDocsPermission.Clear();
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", ""));
            }

            return _Entity;
        }
    }
}
