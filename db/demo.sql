-- Sample roles, users, programs, rights and data permissions for screen UID02108A.

INSERT INTO ZNROLETM (ROLE_CODE, ROLE_NAME01) VALUES
('ADM', 'Administrators'),
('CLK', 'Clerks'),
('SAL', 'Sales');

INSERT INTO ZNUSERTM (LOGON_ID, USER_NAME01, ROLE_CODE) VALUES
('ADMIN', 'Ada Admin', 'ADM'),
('CLERK', 'Carl Clerk', 'CLK'),
('SALLY', 'Sally Seller', 'SAL'),
('Everyone', 'Everyone', '');

INSERT INTO ZUPRGHDM (UID_CODE, ABBR_NAME) VALUES
('UID02108A', 'Rights'),
('UID00101A', 'Orders'),
('UID00102A', 'Stock');

INSERT INTO ZZCAPTION (UID_CODE, LABEL_ID, LOGON_LANG, CAPTION) VALUES
('UID00101A', 'lbl_UID00101A', 'en', 'Sales orders'),
('UID00102A', 'lbl_UID00102A', 'en', 'Stock on hand');

INSERT INTO ZNRIGHTM (ROLE_CODE, LOGON_ID, UID_CODE, ALLOW_ACCESS, ALLOW_ADDNEW, ALLOW_UPDATE, ALLOW_DELETE, ALLOW_POSTE, ALLOW_SECURITY_CODE, ZADD_USER) VALUES
('ADM', 'ADMIN', 'UID02108A', true, true, true, true, true, true, 'ADMIN'),
('CLK', 'CLERK', 'UID02108A', true, false, false, false, false, false, 'ADMIN'),
('SAL', 'Everyone', 'UID00101A', true, true, true, false, false, false, 'ADMIN'),
('CLK', 'CLERK', 'UID00102A', true, false, false, false, false, false, 'ADMIN');

-- SALLY sees only the rows of security code S1.
INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES
('SALLY', 'ZNRIGHTM', 'S1', 10);

INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, CDF_LENGTH, STAGEU_STATUS, ORDINAL) VALUES
('UID02108A', 'AUDITED', 'L', 'Audited', 2, 'ADDNEW,UPDATE', 113000);
