/*
 * Lists detachment weekly diary entries for the signed-in user's organization and all detachments
 * below it, and lets permitted users delete entries or filter the list. Page_Load rebuilds the
 * organization drop-down through the recursive ID collector, whose comma-led ID string is appended
 * to the user's own organization ID before binding. Deleting rebinds in place, while searching
 * redirects with the filters in the query string.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public partial class ZhiDListPage : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel ck = SiteCookie.Get();
                UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                // The delete button appears only when the user's group has the DelZhiDui flag set.
                btnDel.Visible = orm.GetModel<UserGroup>(user.UserGroupID).DelZhiDui;

                // Example: a user in organization 3 with detachments 5 and 9 below it binds with
                // the ID list "3,5,9".
                DiaryList.Bind<DetachmentWeeklyDiary>(orm, user.JigouID + GetJigouIdList(orm, user.JigouID, 0), "zhidlist", true, dlJigou, txtName, txtTime, cbButian, zdysList, lblPager);
            }
        }

        public string GetJigou(int jgid)
        {
            string ret = "--";
            using (DbORM orm = new DbORM())
            {
                Organization jg = orm.GetModel<Organization>(jgid);

                // Only an ID above zero counts as found; otherwise the "--" placeholder is
                // returned.
                if (jg.ID > 0)
                {
                    ret = jg.Name;
                }
            }
            return ret;
        }

        /// <summary>
        /// 获取下级机构ID列表
        /// </summary>
        private string GetJigouIdList(DbORM orm, int jigouCurrId,int level)
        {
            string ret = string.Empty;

            if (level == 0)
            {
                // Clearing first keeps the options from doubling when Page_Load runs again after a
                // delete.
                dlJigou.Items.Clear();
                var currNode = orm.GetModel<Organization>(jigouCurrId);
                dlJigou.Items.Add(new ListItem
                {
                    Text = "--所有下属机构--",
                    Value = "0"
                });
                dlJigou.Items.Add(new ListItem
                {
                    Text = currNode.Name,
                    Value = currNode.ID.ToString()
                });
            }

            string levelStr = "";
            // Indentation grows by one pair of full-width spaces per level, so direct children
            // already get one pair.
            for (int i = 0; i <= level; i++)
            {
                levelStr += "　　";
            }


            //递归获取下属支队
            foreach (var jigou in orm.SelectModel<Organization>(1, int.MaxValue, string.Format("[ParentID] = {0}", jigouCurrId), "Sorting", "ASC"))
            {
                if (jigou.Type == "支队")
                {
                    dlJigou.Items.Add(new ListItem
                    {
                        Text = levelStr + jigou.Name,
                        Value = jigou.ID.ToString()
                    });
                    // Each ID carries a leading comma, so the result joins straight onto the
                    // caller's ID.
                    ret += "," + jigou.ID.ToString();
                }
                

                // Recursion visits every child, not only detachments, so detachments nested under
                // other organization types are still collected.
                ret += GetJigouIdList(orm, jigou.ID,level+1);

            }

            return ret;
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            var dels = SiteFun.Post("delids");
            if (dels != null)
            {
                int id;
                // Only entries that parse as integers are kept, e.g. "4, x,7" becomes "4,7",
                // because the string goes straight into an IN clause.
                dels = string.Join(",", dels.Split(',').Select(s => s.Trim()).Where(s => int.TryParse(s, out id)));
            }

            if (!string.IsNullOrEmpty(dels))
            {
                using (var orm = new DbORM())
                {
                    var cookie = SiteCookie.Get();
                    var userinfo = new UserInfoData(orm).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));

                    // Linked leave and trip records, matched on zhidysrjid, are removed before the
                    // diary rows themselves.
                    orm.DeleteModelOfWhere<LeaveTripRecord>(string.Format("[zhidysrjid] IN ({0})", dels));
                    orm.DeleteModel<DetachmentWeeklyDiary>(dels);

                    OpLogData.Insert("删除了一个支队要事日记信息",userinfo.ID);
                }

                // Rerunning Page_Load rebinds the list so the deleted rows disappear.
                Page_Load(sender,e);

            }

        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // The checkbox state is written into the query string as True or False.
            Response.Redirect(Request.FilePath + string.Format("?act=zhidlist&jgid={0}&name={1}&time={2}&butian={3}", dlJigou.SelectedValue,SiteFun.UrlEncode(txtName.Text),SiteFun.UrlEncode(txtTime.Text),cbButian.Checked));
        }
    }
}
