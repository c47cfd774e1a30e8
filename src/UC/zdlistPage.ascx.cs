/*
 * Shows a paged list of diary records for the signed-in user's own organization and the matching
 * organizations below it, and lets the user search it and delete entries. On each load, the user
 * is looked up from cookie credentials, and the delete button is shown only when the user's group
 * allows it. The dropdown is filled with the organization tree, and the collected ID list is
 * passed to the shared list binder. Deleting records removes the related rows, then reloads the
 * page to rebind the list. Searching redirects with the filters in the query string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Core;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web.UC
{
    public partial class zdlistPage : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel ck = SiteCookie.Get();
                UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                // The delete button is visible only when the ZDPostDel flag of the user's group is
                // set.
                btnDel.Visible = orm.GetModel<UserGroup>(user.UserGroupID).ZDPostDel;

                // The ID list is built before Bind runs, so the dropdown is already filled. For
                // example, JigouID 5 with matching descendants 12 and 20 gives "5,12,20".
                DiaryList.Bind<CompanyDiary>(orm, user.JigouID + GetJigouIdList(orm, user.JigouID, 0), "zdlist", false, dlJigou, txtName, txtTime, cbButian, zdysList, lblPager);
            }
        }

        public string GetButianDanwei(int jgid)
        {
            string res = "--";
            PRIVOVIO.Data.DbORM orm = new PRIVOVIO.Data.DbORM();
            PRIVOVIO.Data.Model.Organization jg;
            try
            {
                jg = orm.GetModel<PRIVOVIO.Data.Model.Organization>(jgid);
                // Only a positive ID replaces the "--" placeholder.
                if (jg.ID > 0)
                {
                    res = jg.Name;
                }
            }
            finally
            {
                if (orm != null) orm.Dispose();
            }
            return res;
        }

        private string GetJigouIdList(PRIVOVIO.Data.DbORM orm, int jigouCurrId, int level)
        {
            string idlist = string.Empty;

            // The dropdown is reset only at the top call, so recursive calls add to the same list.
            if (level == 0)
            {
                dlJigou.Items.Clear();
                dlJigou.Items.Add(new ListItem("--所有下属机构--", "0"));
            }

            string deep = string.Empty;
            // Each level adds two full-width spaces of indent to the item names.
            for (int i = 0; i < level; i++) deep += "　　";
            foreach (var item in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                // An organization that does not match the type is left out, but its children are
                // still searched on the next line.
                if (item.Type == "中队")
                {
                    dlJigou.Items.Add(new ListItem(deep + item.Name, item.ID.ToString()));
                    idlist += "," + item.ID.ToString();
                }
                idlist += GetJigouIdList(orm, item.ID, level + 1);
            }

            return idlist;
        }

        private static string GetSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return string.Empty;
            }
            List<string> list = new List<string>();
            // Any part that does not parse as an int is dropped. For example, " 3, x,7" becomes
            // "3,7".
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    list.Add(id.ToString());
                }
            }
            return string.Join(",", list);
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string delids = GetSafeIdList(SiteFun.Post("delids"));
            if (string.IsNullOrEmpty(delids))
            {
                return;
            }
            PRIVOVIO.Data.DbORM orm = new PRIVOVIO.Data.DbORM();
            try
            {
                var site = SiteCookie.Get();
                var userobj = new PRIVOVIO.Data.UserInfoData(orm).CheckUserInfo(site.Username, SiteFun.Encryption(site.Password));

                //删除
                orm.DeleteModelOfWhere<PRIVOVIO.Data.Model.SquadronInspection>("[zdysrjid] IN (" + delids + ")");
                orm.DeleteModelOfWhere<PRIVOVIO.Data.Model.SquadronTempRelative>("[zdysrjid] IN (" + delids + ")");
                orm.DeleteModelOfWhere<PRIVOVIO.Data.Model.SquadronVisitRecord>("[zdysrjid] IN (" + delids + ")");
                orm.DeleteModel<PRIVOVIO.Data.Model.CompanyDiary>(delids);

                //记录日志
                PRIVOVIO.Data.OpLogData.Insert("删除了一个中队要事日记信息", userobj.ID);
            }
            finally
            {
                if (orm != null) orm.Dispose();
            }

            // Runs the load logic again so the list reflects the deletion.
            Page_Load(sender, e);
        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // The checkbox value is written into the query string as "True" or "False".
            Response.Redirect(Request.FilePath + "?act=zdlist&jgid=" + dlJigou.SelectedValue + "&name=" + SiteFun.UrlEncode(txtName.Text) + "&time=" + SiteFun.UrlEncode(txtTime.Text) + "&butian=" + cbButian.Checked);
        }
    }
}
