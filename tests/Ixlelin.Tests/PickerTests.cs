/*
 * Tests of the pickers. While adding, each key box and the quick lookup box get a datalist of
 * stored codes with their names, and ZZBrowse answers a typed code with its name as JSON. The
 * datalists are read out of the page HTML, and ZZBrowse is called through Db.Get with a live
 * block, a lookup code and the value.
 */
using System.Text.RegularExpressions;
using Ixlelin.Framework.UI;
using Xunit;

namespace Ixlelin.Tests
{
    public class PickerTests
    {
        public PickerTests()
        {
            Db.Reset();
        }

        private static string Choices(string html, string box)
        {
            // Returns the inner text of the box's datalist, matched lazily up to its first closing
            // tag, or an empty string when the box has none.
            return Regex.Match(html, "<datalist id=\"" + box + "_list\">(.*?)</datalist>").Groups[1].Value;
        }

        [Fact]
        public void KeyBoxesOfferTheStoredCodesWhileAdding()
        {
            string html = Db.Page("ZZLiveBlock", "DEMO", "ZZXNowBlock", "UID02108A", "ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW", "ZZEventStage", "ADDNEW");
            Assert.Contains("<option value=\"CLK\">Clerks</option>", Choices(html, "Txt_ZNRIGHTM_ROLE_CODE"));
            Assert.Contains("<option value=\"SALLY\">Sally Seller</option>", Choices(html, "Txt_ZNRIGHTM_LOGON_ID"));
            Assert.Contains("<option value=\"UID00102A\">Stock</option>", Choices(html, "Txt_ZNRIGHTM_UID_CODE"));
            Assert.Contains("list=\"Txt_ZNRIGHTM_LOGON_ID_list\"", html);
            Assert.Contains("onblur=\"RefreshData(", html);
            Assert.Contains("<option value=\"Everyone\">Everyone</option>", Choices(html, "Txt_Quick_Value"));

            // Opening the form in view state offers no role choices.
            Assert.Equal("", Choices(Db.Page("ZZLiveBlock", "DEMO"), "Txt_ZNRIGHTM_ROLE_CODE"));
        }

        [Fact]
        public void BrowseAnswersTheNameOfATypedCodeOnlyToALiveSession()
        {
            Assert.Equal("{\"ROLE_NAME01\":\"Clerks\"}", Db.Get(new ZZBrowse(), "ZZLiveBlock", "DEMO", "UGET_CODE", "BXD20183A", "value", "CLK"));
            Assert.Equal("{\"USER_NAME01\":\"Carl Clerk\"}", Db.Get(new ZZBrowse(), "ZZLiveBlock", "DEMO", "UGET_CODE", "BXD20182A", "value", "CLERK"));
            Assert.Equal("{\"UID_NAME01\":\"Stock on hand\"}", Db.Get(new ZZBrowse(), "ZZLiveBlock", "DEMO", "UGET_CODE", "BXD20297A", "value", "UID00102A"));
            // An unknown code gets the name field with an empty value, while an unknown live block
            // gets an empty object.
            Assert.Equal("{\"ROLE_NAME01\":\"\"}", Db.Get(new ZZBrowse(), "ZZLiveBlock", "DEMO", "UGET_CODE", "BXD20183A", "value", "NONE"));
            Assert.Equal("{}", Db.Get(new ZZBrowse(), "ZZLiveBlock", "NOSUCH", "UGET_CODE", "BXD20183A", "value", "CLK"));
        }
    }
}
