/*
 * End-to-end tests of the weekly course table. A user whose group allows editing on today's
 * weekday creates, updates, lists, prints, searches and deletes a table. Any other weekday, or an
 * earlier week, makes the form read-only.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class CourseTableTests
    {
        /// <summary>
        /// Today's DayOfWeek number, from 0 for Sunday to 6 for Saturday, passed as a group setting
        /// that decides the weekday on which the table may be edited.
        /// </summary>
        private static readonly string Today = "txtPostKCBDay=" + (int)DateTime.Today.DayOfWeek;

        [Fact]
        public void WeekTableIsCreatedChangedListedAndPrinted()
        {
            string unit;
            var user = Setup.User("中队", out unit, "cbPostKCB", "cbListKCB", Today);
            var form = user.Get("Default.aspx?act=PostKCB");
            Assert.Contains(unit + DateTime.Today.Year + "年第", form.Html);
            var saved = user.Post(form, "BtnKCBSave", ("x1zclr", "跑步"), ("x3cklr2", "体能训练"), ("x6ckdd2", "操场"), ("x7kwhdzzr", "周一"));
            Assert.Contains("成功新增了本周次的课程表。", saved.Html);

            var again = user.Get("Default.aspx?act=PostKCB");
            Assert.Contains("value=\"修改\"", again.Html);
            Assert.Contains("value=\"体能训练\"", again.Html);
            // Only x1zclr gets a new value here, yet the printout below still shows all four
            // fields, with x1zclr now reading 队列.
            Assert.Contains("成功更新了本周次的课程表。", user.Post(again, "BtnKCBSave", ("x1zclr", "队列")).Html);

            var other = Setup.OtherUnitsView(unit, "中队", "PostKCB", "cbPostKCB", Today);
            Assert.Contains("value=\"体能训练\"", other);
            Assert.DoesNotContain("BtnKCBSave", other);

            var list = user.Get("Default.aspx?act=kcblist");
            Assert.Contains(unit, list.Html);
            int id = int.Parse(Regex.Match(list.Html, "kcbprint.aspx\\?id=(\\d+)").Groups[1].Value);
            var print = user.Get("kcbprint.aspx?id=" + id).Html;
            Assert.Matches("x1zclr\">队列", print);
            Assert.Matches("x3cklr2\">体能训练", print);
            Assert.Matches("x6ckdd2\">操场", print);
            Assert.Matches("x7kwhdzzr\">周一", print);

            // Searching last year's tables finds none and keeps the year in the box; the delete
            // post then removes the table from the list.
            var found = user.Post(list, "btnSear", ("dlJigou", list.Option("dlJigou", unit)), ("txtYear", (DateTime.Today.Year - 1).ToString()));
            Assert.DoesNotContain("kcbprint.aspx?id=", found.Html);
            Assert.Contains("value=\"" + (DateTime.Today.Year - 1) + "\"", found.Html);
            Assert.DoesNotContain("kcbprint.aspx?id=", user.Post(list, "btnDel", ("delids", id.ToString())).Html);
        }

        [Fact]
        public void AnotherWeekdayOrAnEarlierWeekIsReadOnly()
        {
            string unit;
            // Adding one modulo 7 gives tomorrow's weekday, so Saturday 6 becomes Sunday 0.
            var other = "txtPostKCBDay=" + ((int)DateTime.Today.DayOfWeek + 1) % 7;
            var html = Setup.User("中队", out unit, "cbPostKCB", other).Get("Default.aspx?act=PostKCB").Html;
            Assert.Contains("现在不可以操作课程表，请在规定时间内操作", html);
            Assert.DoesNotContain("BtnKCBSave", html);
            Assert.Matches("readonly=\"ReadOnly\"[^>]*name=\"[^\"]*x1zclr\"", html);

            // Even on the allowed weekday, week 1 of this year is read-only.
            html = Setup.User("中队", out unit, "cbPostKCB", Today).Get("Default.aspx?act=PostKCB&zhou=1&year=" + DateTime.Today.Year).Html;
            Assert.Contains("现在不可以操作课程表，请在规定时间内操作", html);
        }
    }
}
