using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    /// <summary>The diaries' row pages: GET lists a diary's rows, POST adds, changes or (name fields empty) deletes one.</summary>
    public class RowPageTests
    {
        public static IEnumerable<object[]> RowPages()
        {
            yield return new object[] { "SquadronInspectionPage.aspx", new[] { "jcr", "qk" }, "sj", "删除了一个中队查铺查哨信息" };
            yield return new object[] { "ajax_zhidlgry.aspx", new[] { "gbxm", "gx", "qsxm" }, "laidsj", "删除了一个中队临时来队亲戚信息" };
            yield return new object[] { "ajax_zdqjwc.aspx", new[] { "xm", "zw", "sy" }, "ldsj", "删除了一个中队请假外出信息" };
            yield return new object[] { "ajax_ddcpcs.aspx", new[] { "jcr", "qk" }, "sj", "删除了一个大队查铺查哨信息" };
            yield return new object[] { "LeaveTripPage.aspx", new[] { "xm", "zw", "sy" }, "ldsj", "删除一个请假外出探亲休假人员信息" };
            yield return new object[] { "ajax_ddlsldqs.aspx", new[] { "xm", "zw", "sy" }, "ldsj", "删除了一个大队请假外出信息" };
        }

        [Theory]
        [MemberData(nameof(RowPages))]
        public void RowPageAddsChangesAndDeletesARow(string page, string[] names, string date, string log)
        {
            Assert.Equal("", new Browser().Get(page + "?ysrjid=1&showbtn=True").Html.Trim());
            var admin = Setup.Admin();
            int diary = new Random().Next(100000, 900000);
            string url = page + "?ysrjid=" + diary + "&showbtn=True";
            var fields = new List<KeyValuePair<string, string>> { new("id", "0"), new(date, "2026-01-02 03:04:05") };
            foreach (var name in names) fields.Add(new(name, "甲" + name));
            var added = admin.Send(new Uri(Browser.Base, url), fields).Html;
            Assert.Contains("value=\"甲" + names[0] + "\"", added);
            Assert.Contains("2026-01-02 03:04:05", added);
            Assert.Contains("修改/删除", added);

            string id = Regex.Match(added, "type=\"hidden\" id=\"\\w+?(\\d+)\" value=\"(\\d+)\"").Groups[2].Value;
            fields[0] = new("id", id);
            fields[2] = new(names[0], "乙");
            Assert.Contains("value=\"乙\"", admin.Send(new Uri(Browser.Base, url), fields).Html);

            var empty = new List<KeyValuePair<string, string>> { new("id", id) };
            Assert.DoesNotContain("value=\"乙\"", admin.Send(new Uri(Browser.Base, url), empty).Html);
            Assert.DoesNotContain("修改/删除", admin.Get(page + "?ysrjid=" + diary + "&showbtn=False").Html);
            Assert.Contains(log, admin.Get("Default.aspx?act=oplog").Html);
        }
    }
}
