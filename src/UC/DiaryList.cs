/*
 * Builds the filter for a diary list from the query string, writes that filter back into the
 * page's search controls, and binds one page of matching rows to a Repeater with a pager below it.
 * Each condition is appended to a WHERE string, and its @n placeholder is numbered by the args
 * count at the moment it is added, so the text and the argument array stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web.UC
{
    /// <summary>
    /// 中队、大队、支队要事列表的查询：本单位与下属单位的记录，按单位、填写人、日期（支队为该日所在的年与周）与是否补录筛选，新的在前，每页20条
    /// </summary>
    internal static class DiaryList
    {
        public static void Bind<T>(DbORM orm, string jigouIds, string act, bool byWeek,
            DropDownList dlJigou, TextBox txtName, TextBox txtTime, CheckBox cbButian, Repeater list, Label lblPager)
        {
            int jgid = SiteFun.QueryInt("jgid");
            string name = SiteFun.Query("name") ?? string.Empty;
            string time = SiteFun.Query("time") ?? string.Empty;
            bool butian = SiteFun.ToBool(SiteFun.Query("butian"));
            string where = "[jgid] IN (" + jigouIds + ")";
            List<object> args = new List<object>();
            // With jgid=5 and name "x", the clause becomes "... AND [jgid] = @0 AND [yhid] IN (...
            // = @1)" and args is {5, "x"}.
            if (jgid > 0)
            {
                where += " AND [jgid] = @" + args.Count;
                args.Add(jgid);
            }
            if (name.Length > 0)
            {
                where += " AND [yhid] IN (SELECT [ID] FROM [UserInfo] WHERE [Name] = @" + args.Count + ")";
                args.Add(name);
            }
            // In week mode the date gives its year and its WeekOfYear, which take two
            // placeholders, @n and @n+1, so they are added in that order.
            if (time.Length > 0 && byWeek)
            {
                DateTime day = SiteFun.ToDate(time);
                where += " AND [year] = @" + args.Count + " AND [djz] = @" + (args.Count + 1);
                args.Add(day.Year);
                args.Add(day.WeekOfYear());
            }
            else if (time.Length > 0)
            {
                where += " AND [rq] = @" + args.Count;
                args.Add(SiteFun.ToDate(time).Date);
            }
            if (butian)
            {
                where += " AND [isbutian] = 1";
            }
            // The unit is selected only when an option with that value exists, so an unknown jgid
            // leaves the dropdown's default choice in place.
            if (dlJigou.Items.FindByValue(jgid.ToString()) != null)
            {
                dlJigou.SelectedValue = jgid.ToString();
            }
            txtName.Text = name;
            txtTime.Text = time;
            cbButian.Checked = butian;

            // A missing page number, or one below 1, becomes page 1.
            int page = Math.Max(SiteFun.QueryInt("page"), 1);
            DbModelList<T> rows = orm.SelectModel<T>(page, 20, where, "id", "DESC", args.ToArray());
            list.DataSource = rows;
            list.DataBind();
            // The pager URL repeats every filter so that paging keeps it; {0} receives the page
            // number, and &amp; is used because the link is written into HTML.
            lblPager.Text = new SitePager().Make(rows.Number, page, 20, "?act=" + act + "&amp;jgid=" + jgid + "&amp;name=" + SiteFun.UrlEncode(name) + "&amp;time=" + SiteFun.UrlEncode(time) + "&amp;butian=" + butian + "&amp;page={0}");
        }
    }
}
