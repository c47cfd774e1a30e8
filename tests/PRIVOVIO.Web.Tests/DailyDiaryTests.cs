/*
 * End-to-end tests of the 中队 and 大队 daily diaries: filing yesterday's record with its repeated
 * rows, changing it, printing it, viewing it from another unit, and the cases where the form is
 * read-only.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class DailyDiaryTests
    {
        /// <summary>
        /// The diary form defaults to yesterday, and both the date checks and the posted detail
        /// times use this string.
        /// </summary>
        private static readonly string Yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");

        [Fact]
        public void SquadronDiaryIsFiledForYesterdayWithItsRowsAndChangedAgain()
        {
            string unit;
            var user = Setup.User("中队", out unit, "cbPostZhongDui", "cbListZhongDui");
            var form = user.Get("Default.aspx?act=zdpost");
            Assert.Contains("value=\"新建\"", form.Html);
            Assert.Contains("value=\"" + Yesterday + "\"", form.Html);

            // Fields named with a prefix and an underscore are row cells. A comma inside a value
            // stays part of that one cell, as the assertions on 李父,李母 and 探亲,休假 show.
            var saved = user.Post(form, "btnSave", ("tq", "晴"), ("zcydrs", "10"), ("zcsdrs", "9"), ("bzrsgb", "2"), ("bzrszs", "3"),
                ("cpcs_jcr", "张三"), ("cpcs_sj", Yesterday + " 22:00:00"), ("cpcs_jcqk", "正常,无异常"),
                ("zdlsldqs_gbxm", "李四"), ("zdlsldqs_gx", "父子"), ("zdlsldqs_qsxm", "李父,李母"),
                ("qjwc_xm", "王五"), ("qjwc_zw", "班长"), ("qjwc_sy", "探亲,休假"), ("qjwc_pzr", "赵六"));
            Assert.Contains("value=\"修改\"", saved.Html);
            Assert.Contains("value=\"晴\"", saved.Html);
            // The page is expected to show derived figures: 90% from 9 of 10, and 5 from 2 plus 3.
            Assert.Contains(">90%<", saved.Html);
            Assert.Contains(">5<", saved.Html);
            Assert.Contains("value=\"张三\"", saved.Html);
            Assert.Matches("value=\"李父,李母\"[\\s\\S]*value=\"父子\"", saved.Html);
            Assert.Contains("value=\"王五\"", saved.Html);
            Assert.Contains(">正常,无异常</textarea>", saved.Html);
            Assert.Contains("value=\"探亲,休假\"", saved.Html);

            // Emptying qjwc_xm removes that row, while the other rows and fields keep their
            // values.
            saved = user.Post(saved, "btnSave", ("tq", "雨"), ("qjwc_xm", ""));
            Assert.Contains("value=\"雨\"", saved.Html);
            Assert.DoesNotContain("value=\"王五\"", saved.Html);
            Assert.Contains("value=\"张三\"", saved.Html);

            var print = user.Get("zdprint.aspx?id=" + Setup.DiaryId(user, "zdlist", "zdprint.aspx")).Html;
            Assert.Contains(unit + DateTime.Today.AddDays(-1).ToString("yyyy年MM月dd日"), print);
            Assert.Contains("雨", print);
            Assert.Contains("张三", print);
            Assert.Contains("李父", print);
            // Only the emptied section prints 无记录.
            Assert.Single(Regex.Matches(print, "无记录"));

            // Another unit's view shows the saved data but no save button.
            var other = Setup.OtherUnitsView(unit, "中队", "zdpost", "cbPostZhongDui");
            Assert.Contains("value=\"雨\"", other);
            Assert.DoesNotContain("btnSave", other);
        }

        [Fact]
        public void PastSquadronDayWithoutBackFillIsReadOnly()
        {
            string unit;
            var user = Setup.User("中队", out unit, "cbPostZhongDui");
            user.Post(user.Get("Default.aspx?act=zdpost"), "btnSave", ("tq", "晴"));
            // Opening yesterday by rq after it has been filed, without an approved back-fill,
            // shows the data read-only with no save or add-row controls.
            var past = user.Get("Default.aspx?act=zdpost&rq=" + Yesterday).Html;
            Assert.Contains("value=\"晴\"", past);
            Assert.Contains("现在不可以操作中队日记，请在规定时间内操作", past);
            Assert.DoesNotContain("btnSave", past);
            Assert.DoesNotContain("增加一行", past);
        }

        [Fact]
        public void HolidayGroupOutsideItsDutyHoursMayNotSave()
        {
            string unit;
            // With cbIsHR and txtEHR=0 in the group, even today's form refuses saving at the time
            // the test runs.
            var user = Setup.User("中队", out unit, "cbPostZhongDui", "cbIsHR", "txtEHR=0");
            Assert.Contains("现在不可以操作中队日记，请在规定时间内操作", user.Get("Default.aspx?act=zdpost").Html);
        }

        [Fact]
        public void BattalionDiaryIsFiledWithItsRowsAndPrinted()
        {
            string unit;
            var user = Setup.User("大队", out unit, "cbPostDaDui", "cbListDaDui");
            // The 大队 form's save button is BtnSave, with a capital B.
            var saved = user.Post(user.Get("Default.aspx?act=ddpost"), "BtnSave", ("tq", "阴"), ("syrs", "7"), ("sywzgy", "2"),
                ("cpcs_jcr", "钱七"), ("cpcs_sj", Yesterday + " 23:00:00"), ("cpcs_jcqk", "良好,无异常"));
            Assert.Contains("value=\"修改\"", saved.Html);
            Assert.Contains("value=\"阴\"", saved.Html);
            // The page is expected to show 9 from the posted 7 and 2.
            Assert.Contains(">9<", saved.Html);
            Assert.Contains("value=\"钱七\"", saved.Html);
            Assert.Contains(">良好,无异常</textarea>", saved.Html);

            var past = user.Get("Default.aspx?act=ddpost&rq=" + Yesterday).Html;
            Assert.Contains("现在不可以操作大队日记，请在规定时间内操作", past);
            Assert.DoesNotContain("BtnSave", past);

            var print = user.Get("ddprint.aspx?id=" + Setup.DiaryId(user, "ddlist", "ddprint.aspx")).Html;
            Assert.Contains("阴", print);
            Assert.Contains("钱七", print);
            Assert.Single(Regex.Matches(print, "无记录"));

            var other = Setup.OtherUnitsView(unit, "大队", "ddpost", "cbPostDaDui");
            Assert.Contains("value=\"阴\"", other);
            Assert.DoesNotContain("BtnSave", other);

            // A leave row can still be added to the saved battalion record afterwards.
            saved = user.Post(saved, "BtnSave", ("qjwc_xm", "孙八"), ("qjwc_zw", "排长"), ("qjwc_sy", "探亲,休假"), ("qjwc_pzr", "周九"));
            Assert.Contains("value=\"探亲,休假\"", saved.Html);
        }
    }
}
