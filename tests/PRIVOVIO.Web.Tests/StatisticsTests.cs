/*
 * Checks the filling statistics pages against a squadron that filed only yesterday's daily diary.
 * Month detail, quarter and year reports must count exactly one filled day, and every other day in
 * the period must show as missing. A detachment files today's weekly diary, and the year and grid
 * views must mark just that week as filled. Row splits a result table by the unit's name cell, so
 * the cell counts can be compared with calendar arithmetic.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class StatisticsTests
    {
        /// <summary>
        /// A squadron diary saved today is filed for yesterday, so all expected dates derive from
        /// this.
        /// </summary>
        private static readonly DateTime Yesterday = DateTime.Today.AddDays(-1);

        /// <summary>The cells of the table row that starts with the given unit's name.</summary>
        private static string[] Row(Page page, string unit)
        {
            // Captures everything after the unit's name cell up to the row's end. Singleline lets
            // it span line breaks, and Escape guards special characters in the name.
            string row = Regex.Match(page.Html, "<tr>\\s*<td>" + Regex.Escape(unit) + "</td>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
            // Returns an empty array when no such row exists.
            return Regex.Matches(row, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).ToArray();
        }

        private static Browser SquadronWithYesterday(out string unit)
        {
            var user = Setup.User("中队", out unit, "cbPostZhongDui", "cbJiluInfo");
            user.Post(user.Get("Default.aspx?act=zdpost"), "btnSave");
            return user;
        }

        [Fact]
        public void MonthDetailMarksFilledAndMissingDays()
        {
            string unit;
            var user = SquadronWithYesterday(out unit);
            var page = user.Get("Default.aspx?act=jiluyue");
            // modeSel 0 lists every day of the month.
            var all = user.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", Yesterday.ToString("yyyy-MM")), ("modeSel", "0"));
            Assert.Contains(unit + " " + Yesterday.ToString("yyyy年MM月份") + "要事日记信息录入明细表", all.Html);
            var cells = Row(all, unit);
            // One cell per day: 31 cells in a 31-day month, and yesterday the 15th is cells[14].
            Assert.Equal(DateTime.DaysInMonth(Yesterday.Year, Yesterday.Month), cells.Length);
            Assert.Equal("√", cells[Yesterday.Day - 1]);
            Assert.Equal(cells.Length - 1, cells.Count(c => c == "--"));

            var missing = user.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", Yesterday.ToString("yyyy-MM")), ("modeSel", "1"));
            // modeSel 1 lists only the missing days, so the row has one cell fewer.
            Assert.Equal(cells.Length - 1, Row(missing, unit).Length);
        }

        [Fact]
        public void QuarterAndYearCountFilledAndMissingDaysAndWeeks()
        {
            string unit;
            var user = SquadronWithYesterday(out unit);
            var page = user.Get("Default.aspx?act=jiluji");
            // The period follows Yesterday, so a run on the 1st still reports the month that holds
            // the filed day.
            var html = user.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", Yesterday.ToString("yyyy-MM"))).Html;
            Assert.Contains(unit + " " + Yesterday.Year + "（年）要事日记信息录入情况", html);
            Assert.Contains(Yesterday.Year + "年总统计", html);
            Assert.Contains("已填：1<", html);
            int days = DateTime.IsLeapYear(Yesterday.Year) ? 366 : 365;
            // In a 365-day year, one filled day leaves 364 missing.
            Assert.Contains("未填：" + (days - 1) + "<", html);

            var detachment = Setup.User("支队", out unit, "cbPostZhiDui", "cbJiluInfo", "txtPostZhiDuiDay=" + (int)DateTime.Today.DayOfWeek);
            detachment.Post(detachment.Get("Default.aspx?act=zidpost"), "BtnZhiDSave");
            page = detachment.Get("Default.aspx?act=jiluji");
            // The weekly diary is dated today, so today's month is searched.
            html = detachment.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", DateTime.Today.ToString("yyyy-MM"))).Html;
            Assert.Contains(unit + " " + DateTime.Today.Year + "（年）要事周记信息录入情况", html);
            Assert.Contains("已填：1<", html);
        }

        [Fact]
        public void EntryStatisticsShowMonthQuarterAndWeekGrid()
        {
            string unit;
            var user = SquadronWithYesterday(out unit);
            var page = user.Get("Default.aspx?act=jilu");
            var month = user.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", Yesterday.ToString("yyyy-MM")), ("modeSel", "0"));
            Assert.Contains(unit + " " + Yesterday.ToString("yyyy-MM") + " 要事日记信息录入明细表", month.Html);
            Assert.Contains("√", month.Html);
            var quarter = user.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", Yesterday.ToString("yyyy-MM")), ("modeSel", "1"));
            Assert.Contains("要事日记信息录入情况（季报表）", quarter.Html);
            // First day of yesterday's quarter: May gives (5-1)/3*3+1 = 4, so April 1.
            var start = new DateTime(Yesterday.Year, (Yesterday.Month - 1) / 3 * 3 + 1, 1);
            // April to June spans 91 days, so one filled day leaves 90 missing.
            Assert.Matches("已填：1</span><span[^>]*>未填：" + ((start.AddMonths(3) - start).Days - 1) + "<", quarter.Html);

            var detachment = Setup.User("支队", out unit, "cbPostZhiDui", "txtPostZhiDuiDay=" + (int)DateTime.Today.DayOfWeek);
            var form = detachment.Get("Default.aspx?act=zidpost");
            // The form's djz field holds the week number the diary will be filed under.
            string week = Regex.Match(form.Html, "value=\"(\\d+)\"[^>]*name=\"[^\"]*djz\"").Groups[1].Value;
            detachment.Post(form, "BtnZhiDSave");
            // The squadron user's page, with the detachment's unit selected, shows the weekly
            // grid.
            page = user.Get("Default.aspx?act=jilu");
            var grid = user.Post(page, "btnSear", ("jigouSel", page.Option("jigouSel", unit)), ("txtDate", DateTime.Today.ToString("yyyy-MM"))).Html;
            Assert.Contains(unit + " " + DateTime.Today.Year + " 年要事周记信息录入情况", grid);
            // The filed week is drawn green; week 1 is expected red, as no diary exists for it.
            Assert.Contains("background-color:green;\">第" + week + "周", grid);
            Assert.Contains("background-color:red;\">第1周", grid);
        }
    }
}
