/*
 * Lists the DutyRecord diaries of the signed-in user's unit and the 大队 units below it. A search
 * redirects back with its filters in the query string, and a delete removes the checked records
 * together with their dependent rows. Page_Load shows the delete button only when the user's group
 * has DDPostDel, builds the unit list and dropdown through GetJigouIdList, and passes the rest to
 * DiaryList.Bind with byWeek false. The delete handler reruns Page_Load afterwards so the list
 * reflects what was removed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;
using System.Collections.Generic;

namespace PRIVOVIO.Web.UC
{
	public partial class ddlistPage : System.Web.UI.UserControl
	{
        protected Panel panMsg;
        protected Label lblMsg;
        protected Repeater zdysList;
        protected Button btnDel;
        protected Label lblPager;
        protected DropDownList dlJigou;
        protected TextBox txtTime;
        protected TextBox txtName;
        protected CheckBox cbButian;
        protected Button btnSear;

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel ck = SiteCookie.Get();
                UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                btnDel.Visible = orm.GetModel<UserGroup>(user.UserGroupID).DDPostDel;

                // The id list starts with the user's own unit, and GetJigouIdList returns each
                // further id with a leading comma, so "7" + ",12,15" gives "7,12,15".
                DiaryList.Bind<DutyRecord>(orm, user.JigouID + GetJigouIdList(orm, user.JigouID, 0), "ddlist", false, dlJigou, txtName, txtTime, cbButian, zdysList, lblPager);
            }
        }

        //得到机构名称
        public string GetJigou(int jgid)
        {
            string result = "--";

            using (DbORM orm = new DbORM())
            {
                //从数据库得到model
                Organization model = orm.GetModel<Organization>(jgid);
                // When the loaded model's ID is not positive, the result stays "--".
                if (model.ID > 0)
                {
                    result = model.Name;
                }
            }

            return result;
        }
        /// <summary>
        /// 递归下级机构ID列表
        /// </summary>
        private string GetJigouIdList(DbORM orm,int jigouCurrId, int level)
        {
            string idlist =string.Empty;
            // Only the outermost call resets the dropdown and adds the "0" choice for all units.
            // DiaryList treats that choice as no unit filter, because it filters on jgid only when
            // jgid > 0.
            if (level == 0)
            {
                //清空dlJigou机构列表框
                this.dlJigou.Items.Clear();
                this.dlJigou.Items.Add(new ListItem("--所有下属机构--", "0"));
            }
            string space = string.Empty;
            // Each level adds two full-width spaces, so a child unit is shown indented under its
            // parent.
            for (int k = 0; k < level; k++)
            {
                space += "　　";
            }
            //查询父ID为jigouCurrId的机构，类型为大队的加入列表，再递归下级（level每次加1）
            foreach (Organization ji in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                // Only units of type 大队 are listed and returned, but the recursion below runs for
                // every child. A 大队 beneath a unit of another type is therefore still found.
                if (ji.Type == "大队")
                {
                    this.dlJigou.Items.Add(new ListItem(space + ji.Name, ji.ID.ToString()));
                    idlist = idlist + "," + ji.ID.ToString();
                }
                idlist += GetJigouIdList(orm,ji.ID, level + 1);
            }
            return idlist;
        }
        
        protected void btnDel_Click(object sender, EventArgs e)
        {
            // 获取表单提交数据
           string delids = SiteFun.Post("delids");

            if (!string.IsNullOrEmpty(delids))
            {
                List<string> ids = new List<string>();
                // Only parts that parse as integers are kept and rejoined, so " 3,x, 5" becomes
                // "3,5" and the IN lists below hold only numbers. If no part parses, delids ends
                // up empty and nothing is deleted.
                foreach (string part in delids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        ids.Add(id.ToString());
                }
                delids = string.Join(",", ids.ToArray());
            }

            // 删除数据库里的相关值
            if (!string.IsNullOrEmpty(delids))
            {
                using (DbORM orm = new DbORM())
                {
                    // 获取当前操作员信息
                    SiteCookieModel cookie = SiteCookie.Get();
                    UserInfo userInfo = new UserInfoData(orm).CheckUserInfo(
                        cookie.Username, SiteFun.Encryption(cookie.Password));

                    // Rows that refer to the records through ddysrjid are removed before the
                    // records themselves.
                    orm.DeleteModelOfWhere<BattalionInspection>("[ddysrjid] IN (" + delids + ")");
                    orm.DeleteModelOfWhere<ExtraRecordItem>("[ddysrjid] IN (" + delids + ")");
                    // One log entry is written per click, however many records were removed.
                    orm.DeleteModel<DutyRecord>(delids);
                    // 记录操作日志
                    OpLogData.Insert("删除了一个大队要事日记信息", userInfo.ID);
                }

                // 重载列表
                this.Page_Load(sender, e);
            }
        }

        /// <summary>
        /// 搜索检索按钮的单击事件处理
        /// </summary>
        protected void btnSear_Click(object sender, EventArgs e)
        {
            // These query keys are the ones DiaryList.Bind reads back; Checked appears in the URL
            // as True or False.
            Response.Redirect(Request.FilePath + "?act=ddlist&jgid=" +
                this.dlJigou.SelectedValue + "&name=" + SiteFun.UrlEncode(this.txtName.Text) + "&time=" + SiteFun.UrlEncode(this.txtTime.Text) + "&butian=" + this.cbButian.Checked);
        }
    }
}
