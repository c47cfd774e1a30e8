/*
 * Covers the detachment's weekly diary: filing it on the configured weekday, editing its rows,
 * printing it and viewing it from another unit. A second test shows the form is read-only on any
 * other weekday or for a past week. Each save posts back the page it returned, so edits apply to
 * the same diary.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class WeeklyDiaryTests
    {
        /// <summary>
        /// Sets the detachment's filing weekday to today, which keeps the form writable.
        /// </summary>
        private static readonly string Today = "txtPostZhiDuiDay=" + (int)DateTime.Today.DayOfWeek;

        [Fact]
        public void DetachmentDiaryIsFiledOnItsWeekdayWithItsRowsAndPrinted()
        {
            string unit;
            var user = Setup.User("支队", out unit, "cbPostZhiDui", "cbListZhiDui", Today);
            var form = user.Get("Default.aspx?act=zidpost");
            Assert.Contains("value=\"" + DateTime.Today.Year + "\"", form.Html);

            // The qjwc_ fields add one row with several values.
            var saved = user.Post(form, "BtnZhiDSave", ("zdzbgb", "孙八"), ("x2zbgb", "周二值班"), ("x6jbjk", "周六讲评"), ("gbsyrs", "4"), ("wzgysyrs", "1"),
                ("qjwc_xm", "吴九"), ("qjwc_zw", "参谋"), ("qjwc_sy", "休假,探亲"), ("qjwc_pzr", "郑十"));
            Assert.Contains("value=\"修改\"", saved.Html);
            Assert.Contains("value=\"孙八\"", saved.Html);
            Assert.Contains("value=\"周二值班\"", saved.Html);
            Assert.Contains("周六讲评</textarea>", saved.Html);
            // The total 5 is the sum of gbsyrs 4 and wzgysyrs 1.
            Assert.Contains(">5<", saved.Html);
            Assert.Contains("value=\"吴九\"", saved.Html);
            Assert.Contains("value=\"休假,探亲\"", saved.Html);

            // Posting an empty qjwc_xm removes the row added above.
            saved = user.Post(saved, "BtnZhiDSave", ("zdzbgb", "李十一"), ("qjwc_xm", ""));
            Assert.Contains("value=\"李十一\"", saved.Html);
            Assert.DoesNotContain("吴九", saved.Html);

            var print = user.Get("zhidprint.aspx?id=" + Setup.DiaryId(user, "zhidlist", "zhidprint.aspx")).Html;
            Assert.Contains("李十一", print);
            Assert.Contains("周六讲评", print);
            Assert.Contains("无记录", print);

            // Another unit sees the saved values but no save button.
            var other = Setup.OtherUnitsView(unit, "支队", "zidpost", "cbPostZhiDui", Today);
            Assert.Contains("value=\"李十一\"", other);
            Assert.DoesNotContain("BtnZhiDSave", other);
        }

        [Fact]
        public void AnotherWeekdayOrAnotherWeekIsReadOnly()
        {
            string unit;
            // Shifts to the next weekday; % 7 wraps Saturday (6) to Sunday (0).
            var other = "txtPostZhiDuiDay=" + ((int)DateTime.Today.DayOfWeek + 1) % 7;
            var html = Setup.User("支队", out unit, "cbPostZhiDui", other).Get("Default.aspx?act=zidpost").Html;
            Assert.Contains("现在不可以操作支队周记，请在规定时间内操作", html);
            Assert.DoesNotContain("BtnZhiDSave", html);

            // Week 1 of last year stays closed even on the right weekday, with no row-adding
            // control.
            html = Setup.User("支队", out unit, "cbPostZhiDui", Today).Get("Default.aspx?act=zidpost&year=" + (DateTime.Today.Year - 1) + "&zhou=1").Html;
            Assert.Contains("现在不可以操作支队周记，请在规定时间内操作", html);
            Assert.DoesNotContain("增加一行", html);
        }
    }
}
