/*
 * Drives the business logic of the rights rows through Verify, Default, AddNew, Update, Delete and
 * record navigation against the test database, which the constructor reloads with the demo rows
 * before each test. Each test builds its logic through Db.Logic for one logon and feeds it rows
 * made by Row. It reads the outcome either as the Failures string of field name and failure kind
 * or by querying the stored rows back through Db.Query and Db.Rights. Several tests narrow what a
 * logon may see by inserting ZZDATAAUTH rows, then expect DataNotFd or DataBlank where a row would
 * otherwise be found. Writing tests commit logic.Trans before querying, since Db.Query reads
 * through a context of its own.
 */
using System.Linq;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
    public class BusinessTests
    {
        public BusinessTests()
        {
            // Reset clears ZZDATAAUTH and ZZSETTING among others, so the permission and order rows
            // a test inserts do not reach the next test.
            Db.Reset();
        }

        private static UID02108AEntity Row(string role, string logon, string uid)
        {
            // Only the three key codes are set; callers set any ALLOW flags themselves.
            return new UID02108AEntity { ROLE_CODE = role, LOGON_ID = logon, UID_CODE = uid };
        }

        private static string Failures(UID02108AEntity entity)
        {
            // Joins each failure as Name:Logistic with commas, in the order the logic recorded
            // them; an empty string means no failure, and a blank role and UID code give
            // ROLE_CODE:DataMiss,UID_CODE:DataMiss.
            return string.Join(",", entity.Exceptions.Select(e => e.Name + ":" + e.Logistic));
        }

        [Fact]
        public void VerifyReportsMissingAndUnknownCodesAndTakesStoredForm()
        {
            var logic = Db.Logic("ADMIN");
            // A blank LOGON_ID is not reported, so Verify lets it pass.
            Assert.Equal("ROLE_CODE:DataMiss,UID_CODE:DataMiss", Failures(logic.Verify(Row("", "", ""))));
            // Codes that match no row give DataNotFd for each of the three fields.
            Assert.Equal("ROLE_CODE:DataNotFd,LOGON_ID:DataNotFd,UID_CODE:DataNotFd", Failures(logic.Verify(Row("NO", "NOBODY", "UID9"))));
            // Padded codes are accepted, and the entity is expected back holding the trimmed,
            // stored codes.
            var found = logic.Verify(Row(" ADM ", " ADMIN", "UID00101A "));
            Assert.Equal("", Failures(found));
            Assert.Equal("ADM|ADMIN|UID00101A", found.ROLE_CODE + "|" + found.LOGON_ID + "|" + found.UID_CODE);

            // A data permission on the roles hides the role whose security code differs.
            Db.Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'ZNROLETM', 'R1')");
            Db.Sql("UPDATE ZNROLETM SET ZSECURITY_CODE1 = 'R1' WHERE ROLE_CODE = 'CLK'");
            // ADM is now not found while CLK, set to R1 just above, still verifies; LOGON_ID is
            // blank in both rows, so it raises nothing.
            Assert.Equal("ROLE_CODE:DataNotFd", Failures(logic.Verify(Row("ADM", "", "UID00101A"))));
            Assert.Equal("", Failures(logic.Verify(Row("CLK", "", "UID00101A"))));
        }

        [Fact]
        public void DefaultFillsOnlyWhatIsEmpty()
        {
            // ON CONFLICT DO NOTHING lets the insert pass if this default already exists; Reset
            // does not clear ZZDEFAULT, hence the finally below.
            Db.Sql("INSERT INTO ZZDEFAULT VALUES ('UID02108A', 'ROLE_CODE', 'CLK') ON CONFLICT DO NOTHING");
            try
            {
                var logic = Db.Logic("ADMIN");
                // An empty entity takes ROLE_CODE from the ZZDEFAULT row and is expected with
                // ALLOW_ACCESS set and ALLOW_ADDNEW clear.
                var empty = logic.Default(new UID02108AEntity());
                Assert.Equal("CLK", empty.ROLE_CODE);
                Assert.True(empty.ALLOW_ACCESS);
                Assert.False(empty.ALLOW_ADDNEW);
                // A role already given, ADM, is kept over the default CLK.
                Assert.Equal("ADM", logic.Default(Row("ADM", "", "")).ROLE_CODE);
            }
            finally
            {
                // Removes the default again, since Reset leaves ZZDEFAULT untouched.
                Db.Sql("DELETE FROM ZZDEFAULT WHERE COLUMN_NAME = 'ROLE_CODE'");
            }
        }

        [Fact]
        public void AddNewStoresTheRowWithStampsAndSecurityCodes()
        {
            // The permission gives ADMIN codes 1 and 3 and right 40 on ZNRIGHTM; the stored row is
            // expected to carry exactly these, with code 2 empty.
            Db.Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_CODE3, SECURITY_RIGHT) VALUES ('ADMIN', 'ZNRIGHTM', 'A1', 'A3', 40)");
            var logic = Db.Logic("ADMIN");
            // A blank LOGON_ID is expected to be stored as Everyone.
            var entity = Row("SAL", "", "UID00102A");
            entity.ALLOW_ACCESS = entity.ALLOW_POSTE = true;
            var added = logic.AddNew(entity);
            // Commits so that Db.Query, reading on its own connection, sees the new row.
            logic.Trans.Commit();
            Assert.Equal("", Failures(added));
            // The reply is filled with the names of role, user and program, the add user of the
            // current logon and its first security code.
            Assert.Equal("Everyone|Sales|Everyone|Stock on hand|ADMIN|A1", added.LOGON_ID + "|" + added.ROLE_NAME01 + "|" + added.USER_NAME01 + "|" + added.UID_NAME01 + "|" + added.UZADD_USER + "|" + added.USECURITY_CODE1);
            var row = Db.Query("SELECT * FROM ZNRIGHTM WHERE ROLE_CODE = 'SAL' AND LOGON_ID = 'Everyone' AND UID_CODE = 'UID00102A'").Rows[0];
            Assert.Equal("ADMIN|A1||A3|40", row["ZADD_USER"] + "|" + row["ZSECURITY_CODE1"] + "|" + row["ZSECURITY_CODE2"] + "|" + row["ZSECURITY_CODE3"] + "|" + row["ZSECURITY_RIGHT"]);
            // ZADD_DATE must be stamped, whatever its value.
            Assert.False(row["ZADD_DATE"] is System.DBNull);
            // Flags in the order ACCESS, ADDNEW, UPDATE, DELETE, POSTE: only the two set above are
            // stored true.
            Assert.Equal("True,False,False,False,True", Db.Rights("ROLE_CODE = 'SAL' AND UID_CODE = 'UID00102A'"));

            // Adding the same three codes again, now with Everyone spelled out, fails as DataExist
            // on UID_CODE.
            Assert.Equal("UID_CODE:DataExist", Failures(Db.Logic("ADMIN").AddNew(Row("SAL", "Everyone", "UID00102A"))));
            // CLERK lacks the add right on program UID02108A, so the failure is named after the
            // program, not a field.
            Assert.Equal("UID02108A:NotAddnewRight", Failures(Db.Logic("CLERK").AddNew(Row("SAL", "", "UID00102A"))));
        }

        [Fact]
        public void UpdateStoresFlagsAndChangeStampWithinThePermission()
        {
            var logic = Db.Logic("ADMIN");
            // Only UPDATE and DELETE are set, so the stored flags of the existing CLK row become
            // exactly those two.
            var entity = Row("CLK", "CLERK", "UID00102A");
            entity.ALLOW_UPDATE = entity.ALLOW_DELETE = true;
            var updated = logic.Update(entity);
            logic.Trans.Commit();
            Assert.Equal("", Failures(updated));
            // The add user stays as stored while the change user and date are stamped; USER_NAME01
            // comes back filled.
            Assert.Equal("ADMIN|ADMIN|Carl Clerk", updated.UZADD_USER + "|" + updated.UZCHG_USER + "|" + updated.USER_NAME01);
            Assert.NotEqual("", updated.UZCHG_DATE);
            Assert.Equal("False,False,True,True,False", Db.Rights("ROLE_CODE = 'CLK' AND UID_CODE = 'UID00102A'"));
            Assert.Equal("ADMIN", Db.Query("SELECT ZCHG_USER FROM ZNRIGHTM WHERE ROLE_CODE = 'CLK' AND UID_CODE = 'UID00102A'").Rows[0][0]);

            // The three keys are reported missing first, then ROLE_CODE and UID_CODE again, the
            // same pair Verify reports for blank codes.
            Assert.Equal("ROLE_CODE:DataMiss,LOGON_ID:DataMiss,UID_CODE:DataMiss,ROLE_CODE:DataMiss,UID_CODE:DataMiss", Failures(Db.Logic("ADMIN").Update(Row("", "", ""))));
            Db.Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'ZNRIGHTM', 'S1')");
            // Under ADMIN's new S1 permission on ZNRIGHTM, the update of the CLK row expects
            // DataNotFd.
            Assert.Equal("UID_CODE:DataNotFd", Failures(Db.Logic("ADMIN").Update(Row("CLK", "CLERK", "UID00102A"))));
            Db.Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE2) VALUES ('ADMIN', 'ZUPRGHDM', 'X2')");
            Assert.Equal("UID_CODE:DataNotFd", Failures(Db.Logic("ADMIN").Update(Row("CLK", "CLERK", "UID00102A"))));
            // CLERK has no update right on the program at all.
            Assert.Equal("UID02108A:NotUpdateRight", Failures(Db.Logic("CLERK").Update(Row("CLK", "CLERK", "UID00102A"))));
        }

        [Fact]
        public void DeleteRemovesTheRowAndTheRightsItGranted()
        {
            // The reader uses the read context of another ADMIN logic; the assert after the delete
            // expects SALLY's access to UID00101A to be gone once the Everyone row of SAL is
            // removed.
            var rights = new ZZDocsPermission { Trans = Db.Logic("ADMIN").ReadMode };
            Assert.True(rights.AccessRight("UID00101A", "SALLY", "ACCESS"));
            var logic = Db.Logic("ADMIN");
            Assert.Equal("", Failures(logic.Delete(Row("SAL", "Everyone", "UID00101A"))));
            logic.Trans.Commit();
            // The count takes every ZNRIGHTM row with this program code, not just the deleted key.
            Assert.Equal(0, Db.Query("SELECT 1 FROM ZNRIGHTM WHERE UID_CODE = 'UID00101A'").Rows.Count);
            Assert.False(rights.AccessRight("UID00101A", "SALLY", "ACCESS"));

            // Only LOGON_ID is reported missing, though UID_CODE is blank too.
            Assert.Equal("LOGON_ID:DataMiss", Failures(Db.Logic("ADMIN").Delete(Row("SAL", "", ""))));
            // Deleting the same row a second time gives DataNotFd.
            Assert.Equal("UID_CODE:DataNotFd", Failures(Db.Logic("ADMIN").Delete(Row("SAL", "Everyone", "UID00101A"))));
            Assert.Equal("UID02108A:NotDeleteRight", Failures(Db.Logic("CLERK").Delete(Row("CLK", "CLERK", "UID00102A"))));

            // After Verify's lookups on the same logic, the delete still keeps to the rights rows' permission.
            Db.Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'ZNRIGHTM', 'S1')");
            logic = Db.Logic("ADMIN");
            logic.Verify(Row("CLK", "CLERK", "UID00102A"));
            Assert.Equal("UID_CODE:DataNotFd", Failures(logic.Delete(Row("CLK", "CLERK", "UID00102A"))));
        }

        private static UID02108AEntity Retrieve(UID02108ABB logic, string code, string uid = "")
        {
            // Passes the command as UDEF_CODE with a row whose role and logon are blank and whose
            // UID code is the starting point, empty for FIRST and LAST.
            return logic.XRetrieves(new XEventArgs { UDEF_CODE = code }, Row("", "", uid));
        }

        [Fact]
        public void XRetrievesNavigatesInTheSetOrder()
        {
            var logic = Db.Logic("ADMIN");
            var first = Retrieve(logic, "FIRST");
            // FIRST lands on UID00101A with role SAL, and the logic reports DATA_STATUS DATA and
            // DATA_NUMBER 1.
            Assert.Equal("UID00101A|SAL|Sales|Everyone|Sales orders|DATA|1", first.UID_CODE + "|" + first.ROLE_CODE + "|" + first.ROLE_NAME01 + "|" + first.USER_NAME01 + "|" + first.UID_NAME01 + "|" + logic.DATA_STATUS + "|" + logic.DATA_NUMBER);
            Assert.Equal("UID02108A", Retrieve(logic, "LAST").UID_CODE);
            // NEXT and PREV step from the given code in ascending order: UID00101A, UID00102A,
            // UID02108A.
            Assert.Equal("UID02108A", Retrieve(logic, "NEXT", "UID00102A").UID_CODE);
            Assert.Equal("UID00101A", Retrieve(logic, "PREV", "UID00102A").UID_CODE);
            // Stepping past either end gives DataEOF or DataBOF, and DATA_NUMBER drops to 0.
            Assert.Equal("UID_CODE:DataEOF", Failures(Retrieve(logic, "NEXT", "UID02108A")));
            Assert.Equal(0, logic.DATA_NUMBER);
            Assert.Equal("UID_CODE:DataBOF", Failures(Retrieve(logic, "PREV", "UID00101A")));

            // ACTIVETAB and empty arguments alike fetch the row by role CLK and UID02108A,
            // expected as CLERK's row with ACCESS set and ADDNEW clear.
            var filtered = logic.XRetrieves(new XEventArgs { UDEF_CODE = "ACTIVETAB" }, Row("CLK", "", "UID02108A"));
            Assert.Equal("CLERK|True|False", filtered.LOGON_ID + "|" + filtered.ALLOW_ACCESS + "|" + filtered.ALLOW_ADDNEW);
            Assert.Equal("CLERK", logic.XRetrieves(new XEventArgs(), Row("CLK", "", "UID02108A")).LOGON_ID);

            // ZZOrderByAsc set to NO for ADMIN reverses the order: FIRST gives the highest code
            // and NEXT goes down.
            Db.Sql("INSERT INTO ZZSETTING VALUES ('ADMIN', 'ZZOrderByAsc', 'NO')");
            Assert.Equal("UID02108A", Retrieve(Db.Logic("ADMIN"), "FIRST").UID_CODE);
            Assert.Equal("UID00102A", Retrieve(Db.Logic("ADMIN"), "NEXT", "UID02108A").UID_CODE);

            // SALLY has no access right to the program, so navigation fails on the program name.
            Assert.Equal("UID02108A:NotAccessRight", Failures(Retrieve(Db.Logic("SALLY"), "FIRST")));
            // Only the UID02108A row stays, with code S9, while ADMIN may now see S1 only, so LAST
            // finds nothing and reports DataBlank.
            Db.Sql("DELETE FROM ZNRIGHTM WHERE UID_CODE <> 'UID02108A'; UPDATE ZNRIGHTM SET ZSECURITY_CODE1 = 'S9'");
            Db.Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'ZNRIGHTM', 'S1')");
            Assert.Equal("UID_CODE:DataBlank", Failures(Retrieve(Db.Logic("ADMIN"), "LAST")));
            logic = Db.Logic("ADMIN");
            // Running Verify first on the same logic must not widen what LAST can see.
            logic.Verify(Row("ADM", "ADMIN", "UID02108A"));
            Assert.Equal("UID_CODE:DataBlank", Failures(Retrieve(logic, "LAST")));
        }

        [Fact]
        public void RightsComeFromTheLogonOrFromEveryoneOfItsRole()
        {
            var rights = new ZZDocsPermission { Trans = Db.Logic("ADMIN").ReadMode };
            // Each call asks one right by name for a program and logon; SECURITY_CODE is asked the
            // same way as the ALLOW flags.
            Assert.True(rights.AccessRight("UID00101A", "SALLY", "UPDATE"));
            Assert.False(rights.AccessRight("UID00101A", "SALLY", "DELETE"));
            Assert.False(rights.AccessRight("UID00101A", "CLERK", "ACCESS"));
            Assert.True(rights.AccessRight("UID02108A", "ADMIN", "SECURITY_CODE"));
        }
    }
}
