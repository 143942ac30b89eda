/*
 * Tests of the record list under the form of program UID02108A: paging, quick lookup, picking a
 * row, and restoring a search from the XPanels value. Each test starts from reset data plus the
 * rows the constructor inserts. Pages are requested through Db.Page as name/value pairs. The
 * helpers below count the listed rows by their pick links and read back the three key boxes, so
 * each assertion checks both the list and the record shown in the form.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Tests
{
    public class ListTests
    {
        public ListTests()
        {
            Db.Reset();
            // 16 more rows of program UID00101A: 20 in all, two pages of the list.
            Db.Sql("INSERT INTO ZNRIGHTM (ROLE_CODE, LOGON_ID, UID_CODE) SELECT 'R' || lpad(i::text, 2, '0'), 'Everyone', 'UID00101A' FROM generate_series(1, 16) i");
        }

        /// <summary>
        /// Posts an event as the DEMO session to program UID02108A in VIEW state, with args as the
        /// event and any extra name/value pairs appended after the fixed ones.
        /// </summary>
        private static string Event(string args, params string[] more)
        {
            return Db.Page(new[] { "ZZLiveBlock", "DEMO", "ZZXNowBlock", "UID02108A", "ZZXNowState", "VIEW", "ZZEventArgs", args, "ZZEventStatus", "VIEW", "ZZEventStage", "VIEW" }.Concat(more).ToArray());
        }

        private static int Rows(string html)
        {
            // Each listed row carries one pick link, so the count of that text is the count of
            // rows on the page.
            return Regex.Matches(html, "RETRIEVE;PICKUP").Count;
        }

        private static string Keys(string html)
        {
            // Joins role, logon and program as "role|logon|program" and strips the read-only
            // suffix, so viewed and editable boxes compare alike.
            return string.Join("|", new[] { "ROLE_CODE", "LOGON_ID", "UID_CODE" }.Select(n => Db.Value(html, "Txt_ZNRIGHTM_" + n).Replace(" (read-only)", "")));
        }

        private static string Panels(string html)
        {
            // Returns an empty string when the page has no XPanels field, since an unmatched
            // group's value is empty.
            return Regex.Match(html, "name=\"XPanels\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void TheListShowsTheRowsAPageAtATime()
        {
            string html = Db.Page("ZZLiveBlock", "DEMO");
            // The twenty rows give 15 on the first page and the remaining 5 on page 2, while a
            // link value for program UID00102A narrows the list to its one row.
            Assert.Equal(15, Rows(html));
            Assert.Contains("<th>Role</th><th>Logon</th><th>Program</th><th>Access</th>", html);
            Assert.Contains("XEvent('PAGE;2','','')", html);
            Assert.Equal(5, Rows(Event("PAGE;2")));
            Assert.Equal(1, Rows(Db.Page("ZZLiveBlock", "DEMO", "lnk_ZNRIGHTM_UID_CODE", "UID00102A")));
        }

        [Fact]
        public void LookupSearchesAnyKeyColumnOrTheChosenOne()
        {
            // The lowercase text "clerk" finds rows keyed CLERK, so the match ignores case, and
            // the form shows the first row found.
            string html = Event("RETRIEVE;LOOKUP", "Txt_Quick_Value", "clerk", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN");
            Assert.Equal(2, Rows(html));
            Assert.Equal("CLK|CLERK|UID00102A", Keys(html));
            Assert.Equal(1, Rows(html = Event("RETRIEVE;LOOKUP", "Txt_Quick_Value", "SAL", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN")));
            Assert.Equal("SAL|Everyone|UID00101A", Keys(html));
            // A lookup that finds nothing while any-column search is on leaves the posted key in
            // place and shows no message.
            html = Event("RETRIEVE;LOOKUP", "Txt_Quick_Value", "nowhere", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_ZNRIGHTM_UID_CODE", "UID02108A");
            Assert.Equal(0, Rows(html));
            Assert.Equal("UID02108A (read-only)", Db.Value(html, "Txt_ZNRIGHTM_UID_CODE"));
            Assert.DoesNotContain("class=\"message\"", html);

            // With the any-column setting turned off, that choice drops out, so the field list
            // starts with Role, and a miss is then reported by column name.
            Db.Sql("INSERT INTO ZZSETTING VALUES ('', 'ZZLOOKUP_ANY_COLUMN', 'NO')");
            Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"ZNRIGHTM.ROLE_CODE\">Role</option>", Db.Page("ZZLiveBlock", "DEMO"));
            html = Event("RETRIEVE;LOOKUP", "Txt_Quick_Value", "SAL", "Txt_Quick_Field", "ZNRIGHTM.LOGON_ID", "Txt_ZNRIGHTM_UID_CODE", "UID02108A");
            Assert.Equal(0, Rows(html));
            Assert.Contains("Logon: not found", html);
            Assert.Equal("UID02108A (read-only)", Db.Value(html, "Txt_ZNRIGHTM_UID_CODE"));
            Assert.Equal("SAL|Everyone|UID00101A", Keys(Event("RETRIEVE;LOOKUP", "Txt_Quick_Value", "SAL", "Txt_Quick_Field", "ZNRIGHTM.ROLE_CODE")));
        }

        [Fact]
        public void PickShowsThePickedRow()
        {
            // Takes the options of the first pick link on page 2, which is the sixteenth row in
            // list order, R13.
            string opts = Regex.Match(Event("PAGE;2"), "RETRIEVE;PICKUP','VIEW','([^']*)'").Groups[1].Value;
            Assert.Equal("R13|Everyone|UID00101A", Keys(Event("RETRIEVE;PICKUP", "ZZEventOpts", opts)));
        }

        [Fact]
        public void TheTabBringsBackTheSearchPageAndRecord()
        {
            string found = Event("RETRIEVE;LOOKUP", "Txt_Quick_Value", "UID00101", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN");
            // Page 2 is posted with the lookup's XPanels, the search text and a record, so the
            // next XPanels value holds all three.
            string paged = Event("PAGE;2", "XPanels", Panels(found), "Txt_Quick_Value", "UID00101", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN",
                "Txt_ZNRIGHTM_ROLE_CODE", "R01", "Txt_ZNRIGHTM_LOGON_ID", "Everyone", "Txt_ZNRIGHTM_UID_CODE", "UID00101A");
            Assert.Equal(2, Rows(paged));

            // The tab brings back the stored search text in place of the posted one, along with
            // page 2 and record R01.
            string html = Event("RETRIEVE;ACTIVETAB", "XPanels", Panels(paged), "Txt_Quick_Value", "something else");
            Assert.Equal("UID00101", Db.Value(html, "Txt_Quick_Value"));
            Assert.Contains("XEvent('PAGE;2','','')\">[2]", html);
            Assert.Equal(2, Rows(html));
            Assert.Equal("R01|Everyone|UID00101A", Keys(html));
        }
    }
}
