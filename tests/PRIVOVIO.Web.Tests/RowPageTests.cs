/*
 * Exercises the per-diary row pages that take posted fields directly rather than through a form.
 * Each case files a diary for its unit type and adds a row with a fixed timestamp. It then edits
 * the first name field and tries to delete the row three ways; only the owner, asking with
 * showbtn=True, succeeds. The deletion must then appear in the admin's operation log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    /// <summary>The diaries' row pages: GET lists a diary's rows (names: the fields in the order of their columns), POST adds, changes or (name fields empty) deletes one.</summary>
    public class RowPageTests
    {
        /// <summary>
        /// Each case gives the page, its name fields in column order, its date field, the expected
        /// log text and the unit type.
        /// </summary>
        public static IEnumerable<object[]> RowPages()
        {
            yield return new object[] { "SquadronInspectionPage.aspx", new[] { "jcr", "qk" }, "sj", "删除了一个中队查铺查哨信息", "中队" };
            yield return new object[] { "ajax_zhidlgry.aspx", new[] { "gbxm", "qsxm", "gx" }, "laidsj", "删除了一个中队临时来队亲戚信息", "中队" };
            yield return new object[] { "ajax_zdqjwc.aspx", new[] { "xm", "zw", "sy" }, "ldsj", "删除了一个中队请假外出信息", "中队" };
            yield return new object[] { "ajax_ddcpcs.aspx", new[] { "jcr", "qk" }, "sj", "删除了一个大队查铺查哨信息", "大队" };
            yield return new object[] { "LeaveTripPage.aspx", new[] { "xm", "zw", "sy" }, "ldsj", "删除一个请假外出探亲休假人员信息", "支队" };
            yield return new object[] { "ajax_ddlsldqs.aspx", new[] { "xm", "zw", "sy" }, "ldsj", "删除了一个大队请假外出信息", "大队" };
        }

        /// <summary>For each unit type: its diary form, save button, list, print view, and the rights that fill and list it.</summary>
        private static readonly Dictionary<string, string[]> Diaries = new()
        {
            ["中队"] = new[] { "zdpost", "btnSave", "zdlist", "zdprint.aspx", "cbPostZhongDui", "cbListZhongDui" },
            ["大队"] = new[] { "ddpost", "BtnSave", "ddlist", "ddprint.aspx", "cbPostDaDui", "cbListDaDui" },
            ["支队"] = new[] { "zidpost", "BtnZhiDSave", "zhidlist", "zhidprint.aspx", "cbPostZhiDui", "cbListZhiDui", "txtPostZhiDuiDay=" + (int)DateTime.Today.DayOfWeek },
        };

        [Theory]
        [MemberData(nameof(RowPages))]
        public void RowPageAddsChangesAndDeletesARow(string page, string[] names, string date, string log, string type)
        {
            // Without a logged-in user the page returns an empty body.
            Assert.Equal("", new Browser().Get(page + "?ysrjid=1&showbtn=True").Html.Trim());
            var d = Diaries[type];
            // Entries from index 4 onward are the rights, plus the weekday setting for 支队.
            var owner = Setup.User(type, out _, d.Skip(4).ToArray());
            owner.Post(owner.Get("Default.aspx?act=" + d[0]), d[1]);
            int diary = Setup.DiaryId(owner, d[2], d[3]);
            string url = page + "?ysrjid=" + diary + "&showbtn=True";
            // An id of 0 asks for a new row. The list order matters: index 0 is id, 1 the date, 2
            // the first name field.
            var fields = new List<KeyValuePair<string, string>> { new("id", "0"), new(date, "2026-01-02 03:04:05") };
            foreach (var name in names) fields.Add(new(name, "甲" + name));
            var added = owner.Send(new Uri(Browser.Base, url), fields).Html;
            Assert.Contains("value=\"甲" + names[0] + "\"", added);
            Assert.Contains("2026-01-02 03:04:05", added);
            // The joined pattern requires the values in column order; for jcr and qk it is
            // 甲jcr[\s\S]*甲qk.
            Assert.Matches(string.Join("[\\s\\S]*", names.Select(n => "甲" + n)), added);
            Assert.Contains("修改/删除", added);

            // The second group is the row id held in the first hidden input's value.
            string id = Regex.Match(added, "type=\"hidden\" id=\"\\w+?(\\d+)\" value=\"(\\d+)\"").Groups[2].Value;
            fields[0] = new("id", id);
            fields[2] = new(names[0], "乙");
            Assert.Contains("value=\"乙\"", owner.Send(new Uri(Browser.Base, url), fields).Html);

            var empty = new List<KeyValuePair<string, string>> { new("id", id) };
            // With showbtn=False the delete request leaves the row in place.
            Assert.Contains("value=\"乙\"", owner.Send(new Uri(Browser.Base, url.Replace("True", "False")), empty).Html);
            // A second user set up with the same rights cannot delete the row either.
            Assert.Contains("value=\"乙\"", Setup.User(type, out _, d.Skip(4).ToArray()).Send(new Uri(Browser.Base, url), empty).Html);
            Assert.DoesNotContain("value=\"乙\"", owner.Send(new Uri(Browser.Base, url), empty).Html);
            // With showbtn=False the edit/delete column is not rendered.
            Assert.DoesNotContain("修改/删除", owner.Get(page + "?ysrjid=" + diary + "&showbtn=False").Html);
            Assert.Contains(log, Setup.Admin().Get("Default.aspx?act=oplog").Html);
        }
    }
}
