/*
 * Tests of the record form of program UID02108A through whole page requests: who may open it,
 * moving between records, adding, editing, deleting, link values, user definitions and function
 * buttons. Each test resets the data and posts as the DEMO session, mostly through Post, then
 * reads field values or markup back from the HTML. Values of read-only boxes come back with a "
 * (read-only)" suffix, which the assertions include. Stored rows are checked directly with
 * Db.Query and Db.Rights.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Tests
{
    public class PageTests
    {
        public PageTests()
        {
            Db.Reset();
        }

        [Fact]
        public void OpeningShowsTheFormOnlyToALiveSessionWithAccess()
        {
            // A custom field of type N for the program appears as a number box named
            // Txt_CDF_HOURS.
            Db.Sql("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, ORDINAL) VALUES ('UID02108A', 'HOURS', 'N', 'Hours', 114000)");
            string html = Db.Page("ZZLiveBlock", "DEMO");
            foreach (string name in new[] { "ROLE_CODE", "LOGON_ID", "UID_CODE" })
            {
                // On opening, no record is loaded, so each key box is empty and shown read-only.
                Assert.Equal(" (read-only)", Db.Value(html, "Txt_ZNRIGHTM_" + name));
            }

            Assert.Contains("Role *", html);
            Assert.Contains("Program name", html);
            Assert.NotNull(Db.Value(html, "Txt_VARIABLE_USER_NAME01"));
            Assert.Contains("type=\"checkbox\" name=\"Txt_ZNRIGHTM_ALLOW_POSTE\"", html);
            Assert.Contains("type=\"checkbox\" name=\"Txt_CDF_AUDITED\"", html);
            Assert.Contains("type=\"number\" name=\"Txt_CDF_HOURS\"", html);
            Assert.Contains("XEvent('RETRIEVE;FIRST','VIEW','')\">First", html);
            // The security code box shows for DEMO but not for CLERK, so it depends on the
            // session's logon.
            Assert.Contains("Txt_ZNRIGHTM_USECURITY_CODE1", html);
            Assert.DoesNotContain("Txt_ZNRIGHTM_USECURITY_CODE1", Db.Page("ZZLiveBlock", "CLERK"));

            // An unknown live block, a session with no rights, and a logon whose user row is gone
            // each get a message instead of the form, so the role box is absent.
            Assert.Contains("Your session has ended", html = Db.Page("ZZLiveBlock", "NOSUCH"));
            Assert.Null(Db.Value(html, "Txt_ZNRIGHTM_ROLE_CODE"));
            Db.Sql("INSERT INTO ZZLIVEBLK (LIVE_BLOCK, LOGON_ID, LOGON_LANG) VALUES ('SALLY', 'SALLY', 'en')");
            Assert.Contains("You have no access to this program", html = Db.Page("ZZLiveBlock", "SALLY"));
            Assert.Null(Db.Value(html, "Txt_ZNRIGHTM_ROLE_CODE"));
            Db.Sql("DELETE FROM ZNUSERTM WHERE LOGON_ID = 'CLERK'");
            Assert.Contains("This logon is no longer valid", html = Db.Page("ZZLiveBlock", "CLERK"));
            Assert.Null(Db.Value(html, "Txt_ZNRIGHTM_ROLE_CODE"));
        }

        /// <summary>The page after a button posts EVENT to the state, from a form showing these keys and more values.</summary>
        private static string Post(string args, string status, string role, string logon, string uid, params string[] more)
        {
            // The status is sent as both the event status and the stage; unlike the list tests, no
            // current state is posted, and empty keys mean no record.
            var values = new List<string> { "ZZLiveBlock", "DEMO", "ZZXNowBlock", "UID02108A", "ZZEventArgs", args, "ZZEventStatus", status, "ZZEventStage", status,
                "Txt_ZNRIGHTM_ROLE_CODE", role, "Txt_ZNRIGHTM_LOGON_ID", logon, "Txt_ZNRIGHTM_UID_CODE", uid };
            values.AddRange(more);
            return Db.Page(values.ToArray());
        }

        [Fact]
        public void NavigationFillsTheFormAndSaysWhenDataEnds()
        {
            // FIRST and LAST ignore the posted keys, while NEXT and PREV move from them, here from
            // UID00101A to UID00102A and back.
            Assert.Equal("UID00101A (read-only)", Db.Value(Post("RETRIEVE;FIRST", "VIEW", "", "", ""), "Txt_ZNRIGHTM_UID_CODE"));
            string html = Post("RETRIEVE;NEXT", "VIEW", "SAL", "Everyone", "UID00101A");
            Assert.Equal("UID00102A (read-only)", Db.Value(html, "Txt_ZNRIGHTM_UID_CODE"));
            Assert.Equal("Carl Clerk (read-only)", Db.Value(html, "Txt_VARIABLE_USER_NAME01"));
            Assert.Equal("UID00101A (read-only)", Db.Value(Post("RETRIEVE;PREV", "VIEW", "CLK", "CLERK", "UID00102A"), "Txt_ZNRIGHTM_UID_CODE"));
            Assert.Equal("UID02108A (read-only)", Db.Value(Post("RETRIEVE;LAST", "VIEW", "", "", ""), "Txt_ZNRIGHTM_UID_CODE"));

            // NEXT from the last program reports end of data and keeps the posted record in the
            // form.
            html = Post("RETRIEVE;NEXT", "VIEW", "CLK", "CLERK", "UID02108A");
            Assert.Contains("Program: end of data", html);
            Assert.Equal("CLERK (read-only)", Db.Value(html, "Txt_ZNRIGHTM_LOGON_ID"));
        }

        [Fact]
        public void AddFillsDefaultsAndSaveStoresTheRow()
        {
            // DEFAULT in ADDNEW state gives an empty form with access checked, and its Save button
            // posts ADDNEW.
            string html = Post("DEFAULT", "ADDNEW", "", "", "");
            Assert.Equal("", Db.Value(html, "Txt_ZNRIGHTM_ROLE_CODE"));
            Assert.True(Db.Checked(html, "Txt_ZNRIGHTM_ALLOW_ACCESS"));
            Assert.Contains("XEvent('ADDNEW','VIEW','')\">Save", html);

            // Saving stores the posted flags with the rest false and records ADMIN as the adding
            // user; the page then shows the names looked up for the new keys.
            html = Post("ADDNEW", "VIEW", "SAL", "SALLY", "UID00102A", "Txt_ZNRIGHTM_ALLOW_ACCESS", "True", "Txt_ZNRIGHTM_ALLOW_UPDATE", "True");
            Assert.Equal("Sally Seller (read-only)", Db.Value(html, "Txt_VARIABLE_USER_NAME01"));
            Assert.Equal("Stock on hand (read-only)", Db.Value(html, "Txt_VARIABLE_UID_NAME01"));
            Assert.Contains("id=\"Txt_ZNRIGHTM_UZADD_USER\">ADMIN<", html);
            Assert.Equal("True,False,True,False,False|ADMIN", Db.Rights("LOGON_ID = 'SALLY'") + "|" + Db.Query("SELECT ZADD_USER FROM ZNRIGHTM WHERE LOGON_ID = 'SALLY'").Rows[0][0]);

            // A failed save says why, keeps the form open and stores nothing.
            html = Db.Page("ZZLiveBlock", "DEMO", "ZZXNowBlock", "UID02108A", "ZZXNowState", "ADDNEW", "ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "Txt_ZNRIGHTM_UID_CODE", "UID00102A");
            // The form keeps the posted program code, here without the read-only suffix, since the
            // form stays open for adding.
            Assert.Contains("Role: must be filled in", html);
            Assert.Equal("UID00102A", Db.Value(html, "Txt_ZNRIGHTM_UID_CODE"));
            // The second save of the same keys is refused, so the count of 5 holds only the one
            // SALLY row added above on top of the reset data.
            Assert.Contains("Program: already exists UID00102A", Post("ADDNEW", "VIEW", "SAL", "SALLY", "UID00102A"));
            Assert.Equal(5, Db.Query("SELECT 1 FROM ZNRIGHTM").Rows.Count);
        }

        [Fact]
        public void EditOpensTheFlagsAndSaveStoresThem()
        {
            string shown = Post("RETRIEVE;NEXT", "VIEW", "SAL", "Everyone", "UID00101A");
            // The XPanels value of the shown record lets the tab request reload UID00102A even
            // though it posts empty keys.
            string panels = Regex.Match(shown, "name=\"XPanels\" value=\"([^\"]*)\"").Groups[1].Value;
            string html = Post("RETRIEVE;ACTIVETAB", "UPDATE", "", "", "", "XPanels", panels);
            Assert.Equal("UID00102A (read-only)", Db.Value(html, "Txt_ZNRIGHTM_UID_CODE"));
            Assert.Equal("True", Db.Value(html, "Txt_ZNRIGHTM_ALLOW_POSTE"));
            Assert.Contains("XEvent('UPDATE','VIEW','')\">Save", html);

            // Only ALLOW_POSTE is posted, so the other flags are stored as false; ADMIN is stored
            // and shown as the changing user.
            html = Post("UPDATE", "VIEW", "CLK", "CLERK", "UID00102A", "Txt_ZNRIGHTM_ALLOW_POSTE", "True");
            Assert.Equal("False,False,False,False,True|ADMIN", Db.Rights("UID_CODE = 'UID00102A'") + "|" + Db.Query("SELECT ZCHG_USER FROM ZNRIGHTM WHERE UID_CODE = 'UID00102A'").Rows[0][0]);
            Assert.Contains("id=\"Txt_ZNRIGHTM_UZCHG_USER\">ADMIN<", html);
        }

        [Fact]
        public void DeleteRemovesTheRowAndShowsTheNext()
        {
            // After the deletion, the form moves on to the next program, UID00102A.
            string html = Post("DELETE", "VIEW", "SAL", "Everyone", "UID00101A");
            Assert.Equal(0, Db.Query("SELECT 1 FROM ZNRIGHTM WHERE UID_CODE = 'UID00101A'").Rows.Count);
            Assert.Equal("UID00102A (read-only)", Db.Value(html, "Txt_ZNRIGHTM_UID_CODE"));
        }

        [Fact]
        public void LinkValuesFillTheKeyBoxesOnTheFirstRequest()
        {
            // Without a current program, the lnk_ values are copied into the key boxes.
            string html = Db.Page("ZZLiveBlock", "DEMO", "lnk_ZNRIGHTM_ROLE_CODE", "CLK", "lnk_ZNRIGHTM_LOGON_ID", "CLERK", "lnk_ZNRIGHTM_UID_CODE", "UID00102A");
            Assert.Equal("CLK|CLERK|UID00102A", string.Join("|", new[] { "ROLE_CODE", "LOGON_ID", "UID_CODE" }.Select(n => Db.Value(html, "Txt_ZNRIGHTM_" + n).Replace(" (read-only)", ""))));
        }

        [Fact]
        public void UserDefinitionsAndFunctionButtonsApply()
        {
            // Two user definitions hide ALLOW_POSTE while adding and set ALLOW_DELETE to VIEW in
            // view state, and the ZZBTNS row adds a RECALC function button.
            Db.Sql("INSERT INTO ZZUSRDEF VALUES ('UID02108A', 'ADDNEW', 'ZNRIGHTM', 'ALLOW_POSTE', 'HIDDEN'), ('UID02108A', 'VIEW', 'ZNRIGHTM', 'ALLOW_DELETE', 'VIEW')");
            Db.Sql("INSERT INTO ZZBTNS VALUES ('UID02108A_FUNS', 'FUNS', 'RECALC', 'lbl_Recalc', 1)");
            string html = Post("DEFAULT", "ADDNEW", "", "", "");
            Assert.Contains("type=\"hidden\" name=\"Txt_ZNRIGHTM_ALLOW_POSTE\"", html);
            Assert.Contains("XEvent('USERDEF;RECALC','','')\">lbl_Recalc", html);
            // The function event keeps the posted keys and the posted ALLOW_DELETE value in the
            // form.
            html = Post("USERDEF;RECALC", "VIEW", "CLK", "CLERK", "UID00102A", "Txt_ZNRIGHTM_ALLOW_DELETE", "True");
            Assert.Equal("CLERK (read-only)", Db.Value(html, "Txt_ZNRIGHTM_LOGON_ID"));
            Assert.Equal("True", Db.Value(html, "Txt_ZNRIGHTM_ALLOW_DELETE"));
        }
    }
}
