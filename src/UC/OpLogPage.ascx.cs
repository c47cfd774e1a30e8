/*
 * Shows a paged, filterable list of operation log entries and lets users whose group allows it
 * delete selected entries. Filters travel in the query string: the search button redirects with
 * them, and Page_Load reads them back, builds a parameterised condition, fills the organisation
 * drop-down from the user's organisation tree and writes a pager link that keeps them. Deleting
 * runs Page_Load again so the list is rebound.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using PRIVOVIO.Core;
using System.Web.UI.WebControls;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public partial class OpLogPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Repeater logList;
        protected Button btnDel;
        protected Label lblPager;
        protected DropDownList dlJigou;
        protected TextBox txtNameKey;
        protected TextBox txtContentKey;
        protected TextBox txtTime;
        protected Button btnSear;

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel ck = SiteCookie.Get();
                UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                // The delete button is shown only when the user's group has the DelOpLog flag; the
                // user is looked up from the cookie name and encrypted password on every request.
                btnDel.Visible = orm.GetModel<UserGroup>(user.UserGroupID).DelOpLog;

                //按用户姓名、内容、用户所属机构与日期筛选
                string namekey = SiteFun.Query("namekey") ?? string.Empty;
                string ckey = SiteFun.Query("ckey") ?? string.Empty;
                int jgid = SiteFun.QueryInt("jgid");
                string rq = SiteFun.Query("rq") ?? string.Empty;
                // Rebuilds the organisation drop-down from the user's own organisation downwards
                // and re-selects jgid; the returned id string is not kept here.
                GetJigouIdList(orm, user.JigouID, 0, jgid.ToString());
                List<string> where = new List<string>();
                List<object> args = new List<object>();
                // Each placeholder number is the count of args before its value is added, so names
                // line up with positions: with namekey and rq both set, the name filter uses @0
                // and the date filter uses @1 and @2.
                if (namekey.Length > 0)
                {
                    where.Add("[UserInfoID] IN (SELECT [ID] FROM [UserInfo] WHERE [Name] LIKE @" + args.Count + ")");
                    args.Add("%" + namekey + "%");
                }
                if (ckey.Length > 0)
                {
                    where.Add("[Content] LIKE @" + args.Count);
                    args.Add("%" + ckey + "%");
                }
                if (jgid > 0)
                {
                    where.Add("[UserInfoID] IN (SELECT [ID] FROM [UserInfo] WHERE [JigouID] = @" + args.Count + ")");
                    args.Add(jgid);
                }
                // A date matches the whole day, from midnight of rq up to, but not including,
                // midnight of the next day.
                if (rq.Length > 0)
                {
                    where.Add("[AddTime] >= @" + args.Count + " AND [AddTime] < @" + (args.Count + 1));
                    args.Add(SiteFun.ToDate(rq).Date);
                    args.Add(SiteFun.ToDate(rq).Date.AddDays(1));
                }
                // Writes the filters back into the text boxes so they still show after the search
                // redirect.
                txtNameKey.Text = namekey;
                txtContentKey.Text = ckey;
                txtTime.Text = rq;

                // A missing, zero or negative page number becomes 1.
                int page = Math.Max(SiteFun.QueryInt("page"), 1);
                // With no filters the joined condition is an empty string; rows come 20 per page,
                // highest ID first.
                DbModelList<OpLog> list = orm.SelectModel<OpLog>(page, 20, string.Join(" AND ", where), "ID", "DESC", args.ToArray());
                logList.DataSource = list;
                logList.DataBind();
                // The pager link repeats every filter so paging keeps them; the ampersands are
                // HTML-escaped because the text goes into markup.
                lblPager.Text = new SitePager().Make(list.Number, page, 20, "?act=oplog&amp;namekey=" + SiteFun.UrlEncode(namekey) + "&amp;ckey=" + SiteFun.UrlEncode(ckey) + "&amp;jgid=" + jgid + "&amp;rq=" + SiteFun.UrlEncode(rq) + "&amp;page={0}");
            }
        }

        /// <summary>
        /// 递归树形获取机构列表
        /// </summary>
        private string GetJigouIdList(DbORM orm, int jigouCurrId, int level, string defaVal)
        {
            // Walks the tree depth-first in Sorting order and returns all descendant ids as a
            // comma-led string, e.g. ",5,8,6" for child 5 with grandchild 8, then child 6.
            string listIdString = string.Empty;
            // Only the top call clears the list and adds the "0" placeholder and the starting
            // organisation, so recursive calls append beneath them.
            if (level == 0)
            {
                dlJigou.Items.Clear();
                dlJigou.Items.Add(new ListItem("--请选择机构进行查询--", "0"));
                Organization model = orm.GetModel<Organization>(jigouCurrId);
                dlJigou.Items.Add(new ListItem(model.Name, model.ID.ToString()));
            }
            string ts = string.Empty;
            // Indent grows with depth: level 0 children get one pair of ideographic spaces, their
            // children two.
            for (int i = 0; i <= level; i++) { ts += "　　"; }
            foreach (Organization jigou in orm.SelectModel<Organization>(1, Int32.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                dlJigou.Items.Add(new ListItem(ts + jigou.Name, jigou.ID.ToString()));
                // Only descendant items are compared with defaVal, so the starting organisation
                // itself is not re-selected here.
                if (jigou.ID.ToString() == defaVal) { dlJigou.SelectedValue = defaVal; }
                listIdString += "," + jigou.ID.ToString();
                listIdString += GetJigouIdList(orm, jigou.ID, level + 1, defaVal);
            }
            return listIdString;
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // Reduces the posted value to numeric ids so the delete gets only a comma-separated id
            // list.
            string delids = ToIdList(SiteFun.Post("delids"));
            if (!string.IsNullOrEmpty(delids))
            {
                using (DbORM orm = new DbORM())
                {
                    orm.DeleteModel<OpLog>(delids);
                }
                // Page_Load has already run before this click handler, so it is called again to
                // rebind the list without the deleted rows.
                this.Page_Load(sender, e);
            }
        }

        private static string ToIdList(string ids)
        {
            // Null or empty input, or input with no valid numbers, yields an empty string, which
            // skips the delete; " 3, x,7" gives "3,7".
            if (string.IsNullOrEmpty(ids)) { return string.Empty; }
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id)) { list.Add(id.ToString()); }
            }
            return string.Join(",", list);
        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // Puts the filters into the query string instead of filtering here, because Page_Load
            // reads them only from there.
            Response.Redirect(
                 string.Concat
                 (
                    Request.FilePath, "?act=oplog&",
                    "namekey=", Server.UrlEncode(txtNameKey.Text),
                    "&ckey=", Server.UrlEncode(txtContentKey.Text),
                    "&jgid=", Server.UrlEncode(dlJigou.SelectedValue),
                    "&rq=", Server.UrlEncode(txtTime.Text)
                 )
                 );
        }
    }
}
