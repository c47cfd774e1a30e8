/*
 * Lists course-schedule records (PeriodRecord) that belong to the signed-in user's organization or
 * its descendants, twenty per page, highest id first. Filters come only from the query string:
 * jgid narrows the list to one organization and dt to one year. The search button turns the form
 * values into that query string by redirecting. Page_Load rebuilds the dropdown and the list on
 * every request, and the delete handler calls it again so the list reflects the deletion.
 */
using System;
using System.Linq;
using System.Web.UI;
using PRIVOVIO.Data;
using PRIVOVIO.Core;
using System.Web.UI.WebControls;
using PRIVOVIO.Data.Model;
using System.Data;

namespace PRIVOVIO.Web.UC
{
    /// <summary>
    /// 课程表汇总
    /// </summary>
    public partial class KCBListPage : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Panel panMsg;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.Repeater kcbList;
        protected System.Web.UI.WebControls.Button btnDel;
        protected System.Web.UI.WebControls.Label lblPager;
        protected System.Web.UI.WebControls.DropDownList dlJigou;
        protected System.Web.UI.WebControls.TextBox txtYear;
        protected System.Web.UI.WebControls.Button btnSear;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any earlier message. The list is rebuilt on every request, postbacks
            // included.
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel cookieModel = SiteCookie.Get();
                UserInfo userInfoModel = new UserInfoData(orm).CheckUserInfo(cookieModel.Username, SiteFun.Encryption(cookieModel.Password));

                //本单位与下属单位的课程表，按机构（0为全部）与年份筛选
                int jgid = SiteFun.QueryInt("jgid");
                int year = SiteFun.QueryInt("dt");
                // The user's own id comes first and the helper appends ",id" for each descendant,
                // so organization 5 with children 7 and 9 gives "[jgid] IN (5,7,9)". The call also
                // refills dlJigou, so it must run before the selection is restored below.
                string where = "[jgid] IN (" + userInfoModel.JigouID + GetJigouIdList(orm, userInfoModel.JigouID, 0) + ")";
                // Placeholders are added only for positive filters, but both values are always
                // passed to SelectModel, which keeps @0 bound to jgid and @1 to year.
                if (jgid > 0)
                {
                    where += " AND [jgid] = @0";
                }
                if (year > 0)
                {
                    where += " AND [year] = @1";
                }
                // A jgid outside the user's tree has no dropdown item, so the selection is left as
                // it is, and the IN clause combined with that jgid returns no rows.
                if (dlJigou.Items.FindByValue(jgid.ToString()) != null)
                {
                    dlJigou.SelectedValue = jgid.ToString();
                }
                txtYear.Text = year > 0 ? year.ToString() : string.Empty;

                // Page numbers below 1 are clamped to 1.
                int page = Math.Max(SiteFun.QueryInt("page"), 1);
                DbModelList<PeriodRecord> list = orm.SelectModel<PeriodRecord>(page, 20, where, "id", "DESC", jgid, year);
                kcbList.DataSource = list;
                kcbList.DataBind();
                // Pager links carry jgid and dt so that paging keeps both filters. The {0} slot
                // receives each page number.
                lblPager.Text = new SitePager().Make(list.Number, page, 20, "?act=kcblist&amp;jgid=" + jgid + "&amp;dt=" + year + "&amp;page={0}");
            }
        }
        /// <summary>
        /// 根据ID获取单位
        /// </summary>
        public string GetDanwei(int jgid)
        {
            // The "--" default is replaced by the organization's Name after the lookup.
            string danweiStr = "--";
            using (DbORM orm = new DbORM())
            {
                PRIVOVIO.Data.Model.Organization model = orm.GetModel<Organization>(jgid);
                danweiStr = model.Name;
            }
            return danweiStr;
        }
        /// <summary>
        /// 递归单位的子机构
        /// </summary>
        private string GetJigouIdList(DbORM orm, int jigouCurrId, int level)
        {
            string idString = string.Empty;
            // The outer call adds a "0" entry first, which Page_Load treats as no organization
            // filter.
            if (level == 0)
            {
                dlJigou.Items.Clear();
                PRIVOVIO.Data.Model.Organization currModel = orm.GetModel<Organization>(jigouCurrId);
                dlJigou.Items.Add(new ListItem("--所有下属机构--", "0"));
                dlJigou.Items.Add(new ListItem(currModel.Name, currModel.ID.ToString()));
            }
            //本次需要添加的缩进
            string space = string.Empty;
            for (int i = 0; i <= level; i++)
            {
                space += "　　";
            }
            foreach (PRIVOVIO.Data.Model.Organization model in orm.SelectModel<PRIVOVIO.Data.Model.Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                dlJigou.Items.Add(new ListItem(space + model.Name, model.ID.ToString()));
                idString += "," + model.ID.ToString();
                idString += GetJigouIdList(orm, model.ID, level + 1);
            }
            return idString;
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            // Keeps only comma-separated tokens that parse as integers, so "3, x,5" becomes "3,5".
            // An empty or missing post yields an empty string, and nothing is deleted.
            string delIds = string.Join(",", (SiteFun.Post("delids") ?? string.Empty).Split(',').Select(id => id.Trim()).Where(id => { int value; return int.TryParse(id, out value); }));
            if (!string.IsNullOrEmpty(delIds))
            {
                using (DbORM orm = new DbORM())
                {
                    SiteCookieModel cookieModel = SiteCookie.Get();
                    UserInfo userInfoModel = new UserInfoData(orm).CheckUserInfo(cookieModel.Username, SiteFun.Encryption(cookieModel.Password));
                    orm.DeleteModel<PeriodRecord>(delIds);
                    OpLogData.Insert("删除了一个课程表信息", userInfoModel.ID);
                }
                // Running Page_Load again rebinds the list, so the deleted rows are gone in this
                // same response.
                this.Page_Load(sender, e);
            }
        }
        /// <summary>
        /// 搜索按钮
        /// </summary>
        protected void btnSear_Click(object sender, EventArgs e)
        {
            // Redirects instead of binding directly, so the filters end up in the query string,
            // where Page_Load and the pager read them.
            Response.Redirect(Request.FilePath + "?act=kcblist&jgid=" + dlJigou.SelectedValue + "&dt=" + txtYear.Text);
        }
    }
}
