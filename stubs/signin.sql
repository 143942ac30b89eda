-- Stand-in for the sign-in screen, which this code does not hold: it opens the live sessions
-- DEMO for logon ADMIN and CLERK for logon CLERK, in English.
INSERT INTO ZZLIVEBLK (LIVE_BLOCK, LOGON_ID, LOGON_LANG) VALUES
('DEMO', 'ADMIN', 'en'),
('CLERK', 'CLERK', 'en')
ON CONFLICT (LIVE_BLOCK) DO NOTHING;
