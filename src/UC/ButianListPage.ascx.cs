/*
 * Lists supplementary-entry (补填) requests for the signed-in user's organization and every
 * organization below it, 20 per page, with optional organization and date filters. Page_Load
 * checks the cookie credentials again, builds a parameterized filter and binds the repeater.
 * GetJigouIdList walks the organization tree to collect the IDs for that filter and, in the same
 * pass, to fill the organization dropdown. Searching redirects with the filters in the query
 * string. Deleting removes the posted IDs and then reruns Page_Load to rebind.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web.UC
{
    public partial class ButianListPage : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                var ck = SiteCookie.Get();
                var user = new Data.UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                // The delete button is shown only when the user's group has its DelButian flag
                // set.
                btnDel.Visible = orm.GetModel<Data.Model.UserGroup>(user.UserGroupID).DelButian;

                //本单位与下属单位的补填申请，按机构与补填日期筛选
                int jgid = SiteFun.QueryInt("jgid");
                string rq = SiteFun.Query("rq") ?? string.Empty;
                // GetJigouIdList returns each descendant ID with a leading comma. With own ID 5
                // and children 7 and 9 the clause reads [jgid] IN (5,7,9); with no children it is
                // just (5). The same call refills jgSel, so it has to run on every load.
                string where = "[jgid] IN (" + user.JigouID + GetJigouIdList(orm, user.JigouID, 0, jgid) + ")";
                var args = new System.Collections.Generic.List<object>();
                // Placeholder names come from args.Count, so each one matches its position in
                // args. With both filters set, jgid binds to @0 and the date to @1; with only a
                // date, the date becomes @0.
                if (jgid > 0)
                {
                    where += " AND [jgid] = @" + args.Count;
                    args.Add(jgid);
                }
                if (rq.Length > 0)
                {
                    where += " AND [BuTime] = @" + args.Count;
                    // Only the date part is kept, so this is an equality match against a midnight
                    // value of that day.
                    args.Add(SiteFun.ToDate(rq).Date);
                }
                txtRQ.Text = rq;

                // A missing, zero or negative page number falls back to page 1.
                int page = Math.Max(SiteFun.QueryInt("page"), 1);
                var list = orm.SelectModel<Data.Model.Butian>(page, 20, where, "ID", "DESC", args.ToArray());
                butianList.DataSource = list;
                butianList.DataBind();
                // The URL is emitted into HTML, hence &amp;. {0} is left for the pager to fill
                // with each page number, and the current filters are carried along so paging keeps
                // them.
                lblPager.Text = new SitePager().Make(list.Number, page, 20, "?act=butianlist&amp;jgid=" + jgid + "&amp;rq=" + SiteFun.UrlEncode(rq) + "&amp;page={0}");
            }
        }

        /// <summary>
        /// 根据机构ID获取单位名称
        /// </summary>
        /// <param name="jgid"></param>
        /// <returns></returns>
        public string GetButianDanwei(int jgid)
        {
            // Returns "--" when the loaded organization's ID is not positive. Each call opens its
            // own DbORM.
            string vl = "--";
            using (DbORM orm = new DbORM())
            {
                var jigou = orm.GetModel<Data.Model.Organization>(jgid);
                if (jigou.ID > 0)
                {
                    vl = jigou.Name;
                }
            }

            return vl;
        }



        /// <summary>
        /// 递归获取下级机构ID列表
        /// </summary>
        /// <param name="orm">ORM</param>
        /// <param name="jigouCurrId">当前机构ID</param>
        /// <param name="level">层级</param>
        /// <param name="defaVal">默认选中的机构ID</param>
        /// <returns>机构ID列表</returns>
        private string GetJigouIdList(DbORM orm, int jigouCurrId, int level, int defaVal)
        {
            string retval = string.Empty;
            // Only the top-level call resets the dropdown and puts the user's own organization
            // first, without indent.
            if (level == 0)
            {
                jgSel.Items.Clear();
                var currJg = orm.GetModel<Data.Model.Organization>(jigouCurrId);
                jgSel.Items.Add(new ListItem(currJg.Name, currJg.ID.ToString()));
            }
            string pfix = string.Empty;
            // The loop runs level+1 times, adding two full-width spaces each time: direct children
            // get two, grandchildren four, giving a tree-shaped list.
            for (int i = 0; i <= level; i++)
            {
                pfix += "　　";
            }
            var jgs = orm.SelectModel<Data.Model.Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC");
            foreach (var item in jgs)
            {
                jgSel.Items.Add(new ListItem(pfix + item.Name, item.ID.ToString()));
                // Only descendants are compared here. If defaVal is the root or 0, the first item
                // stays selected.
                if (defaVal == item.ID)
                {
                    jgSel.SelectedValue = defaVal.ToString();
                }
                retval += "," + item.ID.ToString();
                // Depth-first: each child's descendants follow it directly, in both the returned
                // ID string and the dropdown order.
                retval += this.GetJigouIdList(orm, item.ID, level + 1, defaVal);
            }

            return retval;
        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // Page_Load on the next request reads jgid and rq back from this query string.
            Response.Redirect("?act=butianlist&jgid=" + jgSel.SelectedValue + "&rq=" + txtRQ.Text);
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string ids = SiteFun.Post("delids");
            if (!string.IsNullOrEmpty(ids))
            {
                // Keeps only entries that parse as integers, so " 3, x ,5" becomes "3,5". If
                // nothing survives, the inner check skips the delete.
                ids = string.Join(",", ids.Split(',').Select(s => s.Trim()).Where(s => { int n; return int.TryParse(s, out n); }));
                using (DbORM orm = new DbORM())
                {
                    if (!string.IsNullOrEmpty(ids))
                    {
                        orm.DeleteModel<Data.Model.Butian>(ids);
                    }
                    var ck = SiteCookie.Get();
                    var ui = new Data.UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                    // The log entry is written whether or not any IDs remained after filtering.
                    Data.OpLogData.Insert("成功删除了补填申请", ui.ID);
                }
                // Page_Load runs again so the repeater and pager reflect the deletion within this
                // postback.
                Page_Load(sender, e);
            }
        }
}
}
