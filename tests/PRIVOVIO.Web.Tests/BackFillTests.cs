/*
 * End-to-end tests of back-fill requests. An applicant asks to fill in a past day, a reviewer in
 * the parent 支队 approves or refuses the request with a time window, and an approved request lets
 * the applicant save that day's diary once. Units sets up both signed-in users, Apply posts a
 * request, and Review answers the first request waiting on the reviewer's list.
 */
using System;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class BackFillTests
    {
        /// <summary>
        /// Formats the date daysBack days before today as yyyy-MM-dd, the form in which the request
        /// pages take and show dates.
        /// </summary>
        private static string Day(int daysBack)
        {
            return DateTime.Today.AddDays(-daysBack).ToString("yyyy-MM-dd");
        }

        /// <summary>A reviewer in a new 支队 and an applicant in a new unit of the given type below it.</summary>
        private static (Browser applicant, Browser reviewer, string unit) Units(string type, params string[] rights)
        {
            var admin = Setup.Admin();
            string top = Setup.Unique("支队"), unit = Setup.Unique(type), reviewGroup = Setup.Unique("组"), applyGroup = Setup.Unique("组");
            string reviewer = Setup.Unique("r"), applicant = Setup.Unique("a");
            Setup.AddUnit(admin, top, "支队");
            Setup.AddUnit(admin, unit, type, top);
            // The reviewer group gets the review, 支队 review, list and delete rights; the applicant
            // group gets whatever rights the test passes in.
            Setup.AddGroup(admin, reviewGroup, "cbBuTianMgr", "cbZhiDuiButianMgr", "cbButianList", "cbDelButian");
            Setup.AddGroup(admin, applyGroup, rights);
            Setup.AddUser(admin, reviewer, top, reviewGroup);
            Setup.AddUser(admin, applicant, unit, applyGroup);
            var a = new Browser();
            a.SignIn(applicant, "pw");
            var r = new Browser();
            r.SignIn(reviewer, "pw");
            return (a, r, unit);
        }

        private static Page Apply(Browser applicant, string day)
        {
            return applicant.Post(applicant.Get("Default.aspx?act=butiansq"), "btnSubmit", ("txtBuTime", day), ("txtContent", "漏填"));
        }

        /// <summary>
        /// Opens the first request linked as 审核 and posts the decision. The window always starts
        /// ten minutes ago and ends minutes after that, so with 60 it runs from now-10 to now+50
        /// and is already open. A null cbIsVerify leaves the box unposted, which refuses the
        /// request.
        /// </summary>
        private static Page Review(Browser reviewer, bool verify, int minutes, string reason = "")
        {
            var page = reviewer.Get("Default.aspx?act=butianmgr&id=" + Setup.LinkId(reviewer.Get("Default.aspx?act=butianmgr"), "butianmgr", "审核"));
            return reviewer.Post(page, "btnSave", ("cbIsVerify", verify ? "true" : null), ("txtNoVerify", reason),
                ("txtStartTime", DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss")),
                ("txtEndTime", DateTime.Now.AddMinutes(minutes - 10).ToString("yyyy-MM-dd HH:mm:ss")));
        }

        [Fact]
        public void ApplyingTakesOnlyPastDaysAndResubmitsTheSameDay()
        {
            var (applicant, _, _) = Units("中队", "cbPostZhongDui", "cbBuTian");
            Assert.Contains("申请要事日记补录", applicant.Get("Default.aspx?act=butiansq").Html);
            // Today and an empty date are both refused, while two days back is accepted. Asking
            // for that day again resubmits the same request instead of adding a second one, so
            // 等待审核 appears only once.
            Assert.Contains("只能申请今天之前的补填日期。", Apply(applicant, Day(0)).Html);
            Assert.Contains("只能申请今天之前的补填日期。", Apply(applicant, "").Html);
            Assert.Contains("成功提交了补填申请。", Apply(applicant, Day(2)).Html);
            var again = Apply(applicant, Day(2)).Html;
            Assert.Contains("成功地重新提交了补填申请。", again);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(again, "等待审核"));
        }

        [Fact]
        public void ReviewChecksTheWindowAndAnswersTheRequest()
        {
            var (applicant, reviewer, unit) = Units("中队", "cbPostZhongDui", "cbBuTian");
            Apply(applicant, Day(3));
            var pending = reviewer.Get("Default.aspx?act=butianmgr").Html;
            Assert.Contains(unit, pending);
            Assert.Contains(Day(3), pending);

            // A 1-minute window is under the 5-minute minimum and a two-day window is longer than
            // one day, so both are refused before the 60-minute refusal goes through.
            Assert.Contains("有效期限的设置相互不能低于5分钟间隔。", Review(reviewer, true, 1).Html);
            Assert.Contains("有效期限的设置有误，结束时间不能超过开始时间的间隔一天。", Review(reviewer, true, 2 * 24 * 60).Html);
            var refused = Review(reviewer, false, 60, "理由不足");
            Assert.Contains("成功将补录申请反馈给了所属单位。", refused.Html);
            // Once answered, the request loses its 审核 link, and the applicant sees both the
            // refusal and its reason.
            Assert.DoesNotContain("\">审核<", refused.Html);
            Assert.Contains("未通过审核", applicant.Get("Default.aspx?act=butiansq").Html);
            Assert.Contains("理由不足", applicant.Get("Default.aspx?act=butiansq").Html);

            // Applying again for the same day reopens the request, which can then be approved.
            Apply(applicant, Day(3));
            Assert.Contains("成功将补录申请反馈给了所属单位。", Review(reviewer, true, 60).Html);
            Assert.Contains("中队补填", applicant.Get("Default.aspx?act=butiansq").Html);
        }

        [Fact]
        public void RequestsAreListedSearchedAndDeleted()
        {
            var (applicant, reviewer, unit) = Units("中队", "cbPostZhongDui", "cbBuTian");
            Apply(applicant, Day(4));
            Apply(applicant, Day(5));
            var list = reviewer.Get("Default.aspx?act=butianlist");
            Assert.Contains(unit, list.Html);
            Assert.Contains("等待审核", list.Html);

            // Searching by unit and date keeps only Day(4), and the date box keeps the searched
            // value.
            var found = reviewer.Post(list, "btnSear", ("jgSel", list.Option("jgSel", unit)), ("txtRQ", Day(4)));
            Assert.Contains(Day(4), found.Html);
            Assert.DoesNotContain(Day(5), found.Html);
            Assert.Contains("value=\"" + Day(4) + "\"", found.Html);

            // The request id is read from the first delids checkbox in the search result.
            int id = int.Parse(System.Text.RegularExpressions.Regex.Match(found.Html, "name=\"delids\" value=\"(\\d+)\"").Groups[1].Value);
            Assert.DoesNotContain(">" + Day(4) + "<", reviewer.Post(found, "btnDel", ("delids", id.ToString())).Html);
        }

        [Theory]
        [InlineData("中队", "cbPostZhongDui", "zdpost", "btnSave")]
        [InlineData("大队", "cbPostDaDui", "ddpost", "BtnSave")]
        [InlineData("支队", "cbPostZhiDui", "zidpost", "BtnZhiDSave")]
        public void ApprovedPastDayIsFilledInOnceAndMarkedBackFilled(string type, string right, string act, string save)
        {
            // Runs once per unit type, each with that type's post right, form act and save button
            // name.
            var (applicant, reviewer, _) = Units(type, right, "cbBuTian", "cbListZhongDui", "cbListDaDui", "cbListZhiDui");
            DateTime day = DateTime.Today.AddDays(-8);
            Apply(applicant, day.ToString("yyyy-MM-dd"));
            Review(reviewer, true, 60);

            var welcome = applicant.Get("Default.aspx").Html;
            Assert.Contains("已通过审核的补录申请", welcome);
            // The 补填 link for this form is read from the welcome page, and its &amp; is turned
            // back into & to build the request URL.
            string link = System.Text.RegularExpressions.Regex.Match(welcome, "href=\"\\?(act=" + act + "[^\"]*)\">补填").Groups[1].Value.Replace("&amp;", "&");
            var form = applicant.Get("Default.aspx?" + link);
            Assert.Contains("name=\"" + form.Name(save) + "\"", form.Html);

            // After one save the day is closed again: the page says it cannot be edited and the
            // save button is gone. The welcome page also drops the approved section, and the
            // record shows the 补录 mark when the list is filtered by butian=True.
            var saved = applicant.Post(form, save);
            Assert.Contains("现在不可以操作", saved.Html);
            Assert.DoesNotContain(form.Name(save), saved.Html);
            Assert.DoesNotContain("已通过审核的补录申请", applicant.Get("Default.aspx").Html);
            var list = type == "中队" ? "zdlist" : type == "大队" ? "ddlist" : "zhidlist";
            Assert.Contains(">补录<", applicant.Get("Default.aspx?act=" + list + "&butian=True").Html);
        }
    }
}
