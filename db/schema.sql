-- Tables of screen UID02108A (access rights) and of the framework it runs on, with the screen's
-- own rows: captions, defaults and queries.

CREATE TABLE ZNRIGHTM (
    ROLE_CODE varchar(10) NOT NULL,
    LOGON_ID varchar(10) NOT NULL,
    UID_CODE varchar(10) NOT NULL,
    ALLOW_ACCESS boolean NOT NULL DEFAULT false,
    ALLOW_ADDNEW boolean NOT NULL DEFAULT false,
    ALLOW_UPDATE boolean NOT NULL DEFAULT false,
    ALLOW_DELETE boolean NOT NULL DEFAULT false,
    ALLOW_POSTE boolean NOT NULL DEFAULT false,
    ALLOW_SECURITY_CODE boolean NOT NULL DEFAULT false,
    ZADD_DATE timestamp,
    ZADD_USER varchar(10) NOT NULL DEFAULT '',
    ZCHG_DATE timestamp,
    ZCHG_USER varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE1 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE2 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE3 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE4 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE5 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE6 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_RIGHT integer NOT NULL DEFAULT 0,
    PRIMARY KEY (ROLE_CODE, LOGON_ID, UID_CODE)
);

CREATE TABLE ZNROLETM (
    ROLE_CODE varchar(10) PRIMARY KEY,
    ROLE_NAME01 varchar(40) NOT NULL DEFAULT '',
    ZSECURITY_CODE1 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE2 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE3 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE4 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE5 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE6 varchar(10) NOT NULL DEFAULT ''
);

CREATE TABLE ZNUSERTM (
    LOGON_ID varchar(10) PRIMARY KEY,
    USER_NAME01 varchar(40) NOT NULL DEFAULT '',
    ROLE_CODE varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE1 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE2 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE3 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE4 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE5 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE6 varchar(10) NOT NULL DEFAULT ''
);

CREATE TABLE ZUPRGHDM (
    UID_CODE varchar(10) PRIMARY KEY,
    ABBR_NAME varchar(40) NOT NULL DEFAULT '',
    ZSECURITY_CODE1 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE2 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE3 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE4 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE5 varchar(10) NOT NULL DEFAULT '',
    ZSECURITY_CODE6 varchar(10) NOT NULL DEFAULT ''
);

CREATE TABLE ZZLIVEBLK (
    LIVE_BLOCK varchar(40) PRIMARY KEY,
    LOGON_ID varchar(10) NOT NULL,
    LOGON_LANG varchar(10) NOT NULL DEFAULT '',
    UID_CODE varchar(10) NOT NULL DEFAULT '',
    CHECKIN_DATE timestamp
);

CREATE TABLE ZZDATAAUTH (
    LOGON_ID varchar(10) NOT NULL,
    TABLE_NAME varchar(30) NOT NULL,
    SECURITY_CODE1 varchar(10) NOT NULL DEFAULT '',
    SECURITY_CODE2 varchar(10) NOT NULL DEFAULT '',
    SECURITY_CODE3 varchar(10) NOT NULL DEFAULT '',
    SECURITY_CODE4 varchar(10) NOT NULL DEFAULT '',
    SECURITY_CODE5 varchar(10) NOT NULL DEFAULT '',
    SECURITY_CODE6 varchar(10) NOT NULL DEFAULT '',
    SECURITY_RIGHT integer NOT NULL DEFAULT 0,
    PRIMARY KEY (LOGON_ID, TABLE_NAME)
);

CREATE TABLE ZZSETTING (
    LOGON_ID varchar(10) NOT NULL DEFAULT '',
    SETTING_CODE varchar(40) NOT NULL,
    SETTING_VALUE varchar(40) NOT NULL DEFAULT '',
    PRIMARY KEY (LOGON_ID, SETTING_CODE)
);

CREATE TABLE ZZCAPTION (
    UID_CODE varchar(10) NOT NULL,
    LABEL_ID varchar(40) NOT NULL,
    LOGON_LANG varchar(10) NOT NULL,
    CAPTION varchar(200) NOT NULL,
    PRIMARY KEY (UID_CODE, LABEL_ID, LOGON_LANG)
);

CREATE TABLE ZZDEFAULT (
    UID_CODE varchar(10) NOT NULL,
    COLUMN_NAME varchar(40) NOT NULL,
    DEFAULT_VALUE varchar(200) NOT NULL DEFAULT '',
    PRIMARY KEY (UID_CODE, COLUMN_NAME)
);

CREATE TABLE ZZUSQL (
    USQL_CODE varchar(10) PRIMARY KEY,
    SQL_TEXT text NOT NULL
);

CREATE TABLE ZZCDF (
    UID_CODE varchar(10) NOT NULL,
    CDF_CODE varchar(20) NOT NULL,
    CDF_TP_CODE varchar(1) NOT NULL DEFAULT 'C',
    CDF_NAME01 varchar(40) NOT NULL DEFAULT '',
    LABEL_ID varchar(40) NOT NULL DEFAULT '',
    CDF_LENGTH integer NOT NULL DEFAULT 10,
    DECIMAL_POINT integer NOT NULL DEFAULT 0,
    STAGEU_STATUS varchar(40) NOT NULL DEFAULT '',
    COLUMN_NULLABLE boolean NOT NULL DEFAULT true,
    ORDINAL integer NOT NULL DEFAULT 0,
    PRIMARY KEY (UID_CODE, CDF_CODE)
);

CREATE TABLE ZZUSRDEF (
    UID_CODE varchar(10) NOT NULL,
    STAGE_CODE varchar(10) NOT NULL,
    TABLE_NAME varchar(30) NOT NULL,
    COLUMN_NAME varchar(40) NOT NULL,
    STAGEU_STATUS varchar(40) NOT NULL DEFAULT '',
    PRIMARY KEY (UID_CODE, STAGE_CODE, TABLE_NAME, COLUMN_NAME)
);

CREATE TABLE ZZBTNS (
    BTNS_CODE varchar(40) NOT NULL,
    BTN_CLASS_CODE varchar(10) NOT NULL,
    BTN_CODE varchar(20) NOT NULL,
    LABEL_ID varchar(40) NOT NULL DEFAULT '',
    ORDINAL integer NOT NULL DEFAULT 0,
    PRIMARY KEY (BTNS_CODE, BTN_CLASS_CODE, BTN_CODE)
);

CREATE TABLE ZZDEPEND (
    UID_CODE varchar(10) NOT NULL,
    FIELD_NAME varchar(40) NOT NULL,
    EVENT_NAME varchar(20) NOT NULL,
    SCRIPT text NOT NULL,
    PRIMARY KEY (UID_CODE, FIELD_NAME, EVENT_NAME)
);

-- A new rights row grants access unless the form says otherwise.
INSERT INTO ZZDEFAULT (UID_CODE, COLUMN_NAME, DEFAULT_VALUE) VALUES ('UID02108A', 'ALLOW_ACCESS', 'True');

INSERT INTO ZZCAPTION (UID_CODE, LABEL_ID, LOGON_LANG, CAPTION) VALUES
('UID02108A', 'lbl_UID02108A', 'en', 'Access rights'),
('UID02108A', 'lbl_ROLE_CODE', 'en', 'Role'),
('UID02108A', 'lbl_ROLE_NAME01', 'en', 'Role name'),
('UID02108A', 'lbl_LOGON_ID', 'en', 'Logon'),
('UID02108A', 'lbl_USER_NAME01', 'en', 'User name'),
('UID02108A', 'lbl_UID_CODE', 'en', 'Program'),
('UID02108A', 'lbl_UID_NAME01', 'en', 'Program name'),
('UID02108A', 'lbl_ALLOW_ACCESS', 'en', 'Access'),
('UID02108A', 'lbl_ALLOW_ADDNEW', 'en', 'Add'),
('UID02108A', 'lbl_ALLOW_UPDATE', 'en', 'Update'),
('UID02108A', 'lbl_ALLOW_DELETE', 'en', 'Delete'),
('UID02108A', 'lbl_ALLOW_POSTE', 'en', 'Post'),
('UID02108A', 'lbl_USECURITY_CODE1', 'en', 'Security code 1'),
('UID02108A', 'lbl_USECURITY_CODE2', 'en', 'Security code 2'),
('UID02108A', 'lbl_USECURITY_CODE3', 'en', 'Security code 3'),
('UID02108A', 'lbl_USECURITY_CODE4', 'en', 'Security code 4'),
('UID02108A', 'lbl_USECURITY_CODE5', 'en', 'Security code 5'),
('UID02108A', 'lbl_USECURITY_CODE6', 'en', 'Security code 6'),
('UID02108A', 'lbl_USECURITY_RIGHT', 'en', 'Security right'),
('UID02108A', 'lbl_USTAGE_CODE', 'en', 'Stage'),
('UID02108A', 'lbl_UZADD_DATE', 'en', 'Added on'),
('UID02108A', 'lbl_UZADD_USER', 'en', 'Added by'),
('UID02108A', 'lbl_UZCHG_DATE', 'en', 'Changed on'),
('UID02108A', 'lbl_UZCHG_USER', 'en', 'Changed by'),
('UID02108A', 'lbl_UXDIR_CODE', 'en', 'Folder'),
('UID02108A', 'lbl_XUID_CODE', 'en', 'Screen'),
('UID02108A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'en', 'Any column'),
('UID02108A', 'lbl_Sessiontimeout', 'en', 'Your session has ended: sign in again'),
('UID02108A', 'lbl_InValidLogin', 'en', 'This logon is no longer valid'),
('UID02108A', 'lbl_AccessRight', 'en', 'You have no access to this program'),
('UID02108A', 'lbl_DataMiss', 'en', 'must be filled in'),
('UID02108A', 'lbl_DataNotFd', 'en', 'not found'),
('UID02108A', 'lbl_DataExist', 'en', 'already exists'),
('UID02108A', 'lbl_DataEOF', 'en', 'end of data'),
('UID02108A', 'lbl_DataBOF', 'en', 'beginning of data'),
('UID02108A', 'lbl_DataBlank', 'en', 'no data'),
('UID02108A', 'lbl_NotAccessRight', 'en', 'no right to view'),
('UID02108A', 'lbl_NotAddnewRight', 'en', 'no right to add'),
('UID02108A', 'lbl_NotUpdateRight', 'en', 'no right to update'),
('UID02108A', 'lbl_NotDeleteRight', 'en', 'no right to delete'),
('UID02108A', 'lbl_First', 'en', 'First'),
('UID02108A', 'lbl_Prev', 'en', 'Previous'),
('UID02108A', 'lbl_Next', 'en', 'Next'),
('UID02108A', 'lbl_Last', 'en', 'Last'),
('UID02108A', 'lbl_Add', 'en', 'Add'),
('UID02108A', 'lbl_Edit', 'en', 'Edit'),
('UID02108A', 'lbl_Delete', 'en', 'Delete'),
('UID02108A', 'lbl_Save', 'en', 'Save'),
('UID02108A', 'lbl_Cancel', 'en', 'Cancel'),
('UID02108A', 'lbl_Lookup', 'en', 'Look up'),
('UID02108A', 'lbl_Pick', 'en', 'Pick');

-- The list and the pickers. A list query is plain SELECT text, to which the list appends its
-- WHERE; a name query takes the typed code as @value and the session's language as @lang.
INSERT INTO ZZUSQL (USQL_CODE, SQL_TEXT) VALUES
('QID02108A', 'SELECT ZNRIGHTM.ROLE_CODE, ZNRIGHTM.LOGON_ID, ZNRIGHTM.UID_CODE, ZNRIGHTM.ALLOW_ACCESS, ZNRIGHTM.ALLOW_ADDNEW, ZNRIGHTM.ALLOW_UPDATE, ZNRIGHTM.ALLOW_DELETE, ZNRIGHTM.ALLOW_POSTE FROM ZNRIGHTM'),
('QDD02108A', 'SELECT ROLE_CODE, ROLE_NAME01 FROM ZNROLETM UNION SELECT LOGON_ID, USER_NAME01 FROM ZNUSERTM UNION SELECT UID_CODE, ABBR_NAME FROM ZUPRGHDM'),
('BXD20016A', 'SELECT ROLE_CODE, ROLE_NAME01 FROM ZNROLETM'),
('BXD20018A', 'SELECT LOGON_ID, USER_NAME01 FROM ZNUSERTM'),
('BXD20017A', 'SELECT UID_CODE, ABBR_NAME FROM ZUPRGHDM'),
('BXD20183A', 'SELECT ROLE_NAME01 FROM ZNROLETM WHERE ROLE_CODE = @value'),
('BXD20182A', 'SELECT USER_NAME01 FROM ZNUSERTM WHERE LOGON_ID = @value'),
('BXD20297A', 'SELECT COALESCE((SELECT CAPTION FROM ZZCAPTION WHERE UID_CODE = @value AND LABEL_ID = ''lbl_'' || @value AND LOGON_LANG = @lang), ABBR_NAME) AS UID_NAME01 FROM ZUPRGHDM WHERE UID_CODE = @value');
