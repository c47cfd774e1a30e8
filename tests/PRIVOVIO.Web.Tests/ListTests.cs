/*
 * Checks that each diary list and the operation log find a freshly saved entry, narrow it away
 * with non-matching filters and delete it. A user is set up with the needed rights, files an entry
 * through its form, then searches the list page by unit, name, date or flag. Every check looks for
 * a print link or a delete checkbox in the returned HTML. The last step of each test shows that a
 * user without the delete right gets no delete button.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class ListTests
    {
        [Theory]
        [InlineData("中队", "cbPostZhongDui", "cbListZhongDui", "cbZDPostDel", "zdpost", "btnSave", "zdlist", "zdprint.aspx")]
        [InlineData("大队", "cbPostDaDui", "cbListDaDui", "cbDDPostDel", "ddpost", "BtnSave", "ddlist", "ddprint.aspx")]
        [InlineData("支队", "cbPostZhiDui", "cbListZhiDui", "cbDelZhiDui", "zidpost", "BtnZhiDSave", "zhidlist", "zhidprint.aspx")]
        public void DiaryListSearchesAndDeletesWithTheRight(string type, string post, string list, string del, string act, string save, string listAct, string print)
        {
            string unit;
            // The weekday setting equals today's, so the weekly form is writable for the 支队 case.
            var user = Setup.User(type, out unit, post, list, del, "txtPostZhiDuiDay=" + (int)DateTime.Today.DayOfWeek);
            var form = user.Get("Default.aspx?act=" + act);
            user.Post(form, save);
            // Daily diaries are filed for the day before, the weekly one for today: if today is
            // the 10th, a 中队 list links to the 9th.
            var day = DateTime.Today.AddDays(act == "zidpost" ? 0 : -1);

            var page = user.Get("Default.aspx?act=" + listAct);
            Assert.Contains(unit, page.Html);
            Assert.Contains(print + "?id=", page.Html);
            // Edit links are HTML-encoded, hence &amp;. The weekly link carries year and week
            // (zhou); daily links carry the date (rq) and jgid.
            Assert.Contains(act == "zidpost" ? "act=zidpost&amp;year=" + day.Year + "&amp;zhou=" : "act=" + act + "&amp;rq=" + day.ToString("yyyy-MM-dd") + "&amp;jgid=", page.Html);

            // A 中队 or 大队 list offers only the units below the user's own; a 支队 list offers its own too.
            string name = Regex.Match(user.Get("Default.aspx").Html, "lblGuest\">([^<]*)<").Groups[1].Value;
            var found = user.Post(page, "btnSear", ("dlJigou", type == "支队" ? page.Option("dlJigou", unit) : "0"), ("txtName", name), ("txtTime", day.ToString("yyyy-MM-dd")));
            Assert.Contains(print + "?id=", found.Html);
            Assert.Contains("value=\"" + name + "\"", found.Html);
            // Each search below changes one filter so it no longer matches: a name with an extra
            // character, a date a week earlier, or cbButian ticked.
            Assert.DoesNotContain(print + "?id=", user.Post(page, "btnSear", ("txtName", name + "x")).Html);
            Assert.DoesNotContain(print + "?id=", user.Post(page, "btnSear", ("txtTime", day.AddDays(-7).ToString("yyyy-MM-dd"))).Html);
            Assert.DoesNotContain(print + "?id=", user.Post(page, "btnSear", ("cbButian", "on")).Html);

            int id = Setup.DiaryId(user, listAct, print);
            Assert.DoesNotContain(print + "?id=", user.Post(page, "btnDel", ("delids", id.ToString())).Html);
            // A fresh user holding only the list right must not see the delete button.
            Assert.DoesNotContain("btnDel", Setup.User(type, out unit, list).Get("Default.aspx?act=" + listAct).Html);
        }

        [Fact]
        public void OperationLogSearchesAndDeletesWithTheRight()
        {
            string unit;
            var user = Setup.User("中队", out unit, "cbOpLog", "cbDelOpLog", "cbAppSetMgr");
            // Saving the settings page writes the log entry searched for below.
            user.Post(user.Get("Default.aspx?act=setting"), "btnSave", ("txsm", "说明"));
            string name = Regex.Match(user.Get("Default.aspx").Html, "lblGuest\">([^<]*)<").Groups[1].Value;

            var page = user.Get("Default.aspx?act=oplog");
            // Dropping the name's first character checks that the name key matches part of a name.
            var found = user.Post(page, "btnSear", ("txtNameKey", name.Substring(1)), ("txtContentKey", "全局变量"),
                ("dlJigou", page.Option("dlJigou", unit)), ("txtTime", DateTime.Today.ToString("yyyy-MM-dd")));
            // Exactly one delete checkbox means the filters leave just the settings entry.
            Assert.Single(Regex.Matches(found.Html, "name=\"delids\""));
            Assert.Contains("保存了全局变量", found.Html);
            Assert.DoesNotContain("name=\"delids\"", user.Post(page, "btnSear", ("txtNameKey", name), ("txtTime", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"))).Html);

            string id = Regex.Match(found.Html, "name=\"delids\" value=\"(\\d+)\"").Groups[1].Value;
            Assert.DoesNotContain("保存了全局变量", user.Post(found, "btnDel", ("delids", id)).Html);
            // Without cbDelOpLog the log page shows no delete button.
            Assert.DoesNotContain("btnDel", Setup.User("中队", out unit, "cbOpLog").Get("Default.aspx?act=oplog").Html);
        }
    }
}
