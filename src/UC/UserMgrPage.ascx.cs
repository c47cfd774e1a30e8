/*
 * Manages user accounts. BindDB runs on every load: it fetches the user named by the "id" query
 * value into _user and rebuilds the organization and group drop-downs. It fills the form when
 * editing and binds a 20-row page of users filtered by the "jg" and "un" query values. Saving
 * checks for a unique username and a non-empty password, then inserts or updates, logs the action
 * and rebinds. Deleting removes the user and every user linked below it through ParentUserID.
 * Searching redirects with the filters in the query string, where BindDB reads them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public partial class UserMgrPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Repeater listUsers;
        protected Label lblPager;
        protected DropDownList dlJigou;
        protected TextBox txtUsername;
        protected TextBox txtPwd;
        protected TextBox txtName;
        protected DropDownList dlGroup;
        protected Button btnSave;
        protected Button btnDel;
        protected DropDownList searJigou;
        protected TextBox sUsername;
        protected Button btnSear;

        /// <summary>
        /// ID 0 means new-user mode; the button handlers change the instance BindDB loaded earlier
        /// in the same request.
        /// </summary>
        PRIVOVIO.Data.Model.UserInfo _user = new PRIVOVIO.Data.Model.UserInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            BindDB();
            DataBind();
        }

        /// <summary>
        /// 绑定表单、下拉列表与用户列表
        /// </summary>
        private void BindDB()
        {
            using (DbORM orm = new DbORM())
            {
                _user = orm.GetModel<PRIVOVIO.Data.Model.UserInfo>(SiteFun.QueryInt("id"));

                searJigou.Items.Clear();
                // Only the top-level call clears dlJigou and adds the "all organizations" entry
                // (value 0), which is why searJigou is cleared here.
                AppendJigousToList(orm, 0, 0);
                dlGroup.Items.Clear();
                foreach (UserGroup group in orm.SelectModel<UserGroup>(1, int.MaxValue))
                {
                    dlGroup.Items.Add(new ListItem(group.Name, group.ID.ToString()));
                }

                if (_user.ID > 0)
                {
                    txtUsername.Text = _user.Username;
                    txtName.Text = _user.Name;
                    SelectValue(dlJigou, _user.JigouID);
                    SelectValue(dlGroup, _user.UserGroupID);
                    btnSave.Text = "修改";
                }
                // Delete is offered only when an existing user is loaded.
                btnDel.Visible = _user.ID > 0;

                //按机构与用户名筛选
                int jg = SiteFun.QueryInt("jg");
                string un = SiteFun.Query("un") ?? string.Empty;
                // "1 = 1" lets each filter be appended with AND. Both arguments are always passed
                // at fixed positions, so @0 and @1 keep their meaning. Example: jg=0 and un="ab"
                // gives "1 = 1 AND [Username] LIKE @1" with arguments (0, "%ab%").
                string where = "1 = 1";
                if (jg > 0)
                {
                    where += " AND [JigouID] = @0";
                }
                if (un.Length > 0)
                {
                    where += " AND [Username] LIKE @1";
                }
                SelectValue(searJigou, jg);
                sUsername.Text = un;

                // Missing or negative page values become page 1.
                int page = Math.Max(SiteFun.QueryInt("page"), 1);
                DbModelList<PRIVOVIO.Data.Model.UserInfo> list = orm.SelectModel<PRIVOVIO.Data.Model.UserInfo>(page, 20, where, "ID", "DESC", jg, "%" + un + "%");
                listUsers.DataSource = list;
                listUsers.DataBind();
                // The filters travel in the pager links, with the username URL-encoded; "&amp;" is
                // used because the text is rendered as HTML.
                lblPager.Text = new SitePager().Make(list.Number, page, 20, "?act=usermgr&amp;jg=" + jg + "&amp;un=" + SiteFun.UrlEncode(un) + "&amp;page={0}");
            }
        }

        /// <summary>
        /// Setting SelectedValue to a value not in the list throws, so an unknown id leaves the
        /// current selection unchanged.
        /// </summary>
        private static void SelectValue(DropDownList list, int value)
        {
            if (list.Items.FindByValue(value.ToString()) != null)
            {
                list.SelectedValue = value.ToString();
            }
        }

        public string GetJigouName(int jigouid)
        {
            // Replaced by the organization's name once the lookup finishes.
            string rstr = "--";

            using (DbORM orm = new DbORM())
            {
                Organization jigou = orm.GetModel<Organization>(jigouid);
                rstr = jigou.Name;
            }

            return rstr;
        }

        /// <summary>
        /// Walks the organization tree depth-first, with children in Sorting order. Each level adds
        /// two full-width spaces of indent, so a level-2 organization gets four. Both lists receive
        /// the same entries, and searJigou also has the leading "all" entry.
        /// </summary>
        private void AppendJigousToList(DbORM orm, int parentId, int level)
        {
            if (level == 0)
            {
                dlJigou.Items.Clear();
                searJigou.Items.Add(new ListItem("--所有机构--", "0"));
            }

            string space = string.Empty;
            for (int i = 0; i < level; i++)
            {
                space += "　　";
            }

            foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID]=" + parentId, "Sorting", "ASC"))
            {
                this.dlJigou.Items.Add(new ListItem(space + jigou.Name, jigou.ID.ToString()));
                searJigou.Items.Add(new ListItem(space + jigou.Name, jigou.ID.ToString()));
                AppendJigousToList(orm, jigou.ID, level + 1);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            // Users saved here always get ParentUserID 0, so they have no parent in the tree
            // DeleteUsers follows.
            _user.ParentUserID = 0;
            _user.UserGroupID = SiteFun.ToInt(this.dlGroup.SelectedValue);
            _user.JigouID = SiteFun.ToInt(this.dlJigou.SelectedValue);
            _user.Username = txtUsername.Text;
            _user.Name = txtName.Text;

            using (DbORM orm = new DbORM())
            {
                SiteCookieModel ck = SiteCookie.Get();
                PRIVOVIO.Data.Model.UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));

                // A name is taken if another row has it with a different ID. For a new user (ID 0)
                // any existing row with that name counts.
                if (string.IsNullOrEmpty(_user.Username) || orm.GetModel<PRIVOVIO.Data.Model.UserInfo>("[Username] = '" + orm.DbEncode(_user.Username) + "' AND [ID] <> " + _user.ID).ID > 0)
                {
                    SiteFun.ShowErrorMsg(panMsg, lblMsg, "用户名为空或已存在。");
                }
                else
                {
                    if (_user.ID == 0)
                    {
                        // For a new user, the check runs on the encrypted result of the typed
                        // password.
                        _user.Password = SiteFun.Encryption(txtPwd.Text);
                        if (string.IsNullOrEmpty(_user.Password))
                        {
                            SiteFun.ShowErrorMsg(panMsg, lblMsg, "密码不可为空。");
                        }
                        else
                        {
                            orm.Insert(_user);
                            SiteFun.ShowSuccessMsg(panMsg, lblMsg, "新增用户成功。");
                            OpLogData.Insert("新增了一个用户信息", user.ID);
                        }
                    }
                    else
                    {
                        string msg = string.Empty;
                        // When editing, a blank password box keeps the stored value. Any other
                        // text that differs from the stored string is encrypted and replaces it.
                        if (!string.IsNullOrEmpty(txtPwd.Text) && txtPwd.Text != _user.Password)
                        {
                            _user.Password = SiteFun.Encryption(txtPwd.Text);
                            msg = "且修改了密码。";
                        }

                        if (string.IsNullOrEmpty(_user.Password))
                        {
                            SiteFun.ShowErrorMsg(panMsg, lblMsg, "密码不可为空。");
                        }
                        else
                        {
                            orm.Save<PRIVOVIO.Data.Model.UserInfo>(_user);
                            SiteFun.ShowSuccessMsg(panMsg, lblMsg, "修改用户成功。" + msg);
                            OpLogData.Insert("修改了一个用户信息", user.ID);
                        }
                    }

                    // The form and list are rebound only after a successful save.
                    BindDB();
                }
            }
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        private void DeleteUsers(DbORM orm, int delid)
        {
            // Children linked by ParentUserID are removed depth-first before the user itself.
            foreach (PRIVOVIO.Data.Model.UserInfo user in orm.SelectModel<PRIVOVIO.Data.Model.UserInfo>(1, int.MaxValue, "[ParentUserID]=" + delid))
            {
                DeleteUsers(orm, user.ID);
                orm.DeleteModel<PRIVOVIO.Data.Model.UserInfo>(user.ID);
            }

            orm.DeleteModel<PRIVOVIO.Data.Model.UserInfo>(delid);
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);

            using (DbORM orm = new DbORM())
            {
                // Uses the user that BindDB loaded during Page_Load in this request.
                DeleteUsers(orm, this._user.ID);

                SiteFun.ShowSuccessMsg(panMsg, lblMsg, "删除用户成功。");

                SiteCookieModel ck = SiteCookie.Get();
                PRIVOVIO.Data.Model.UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                OpLogData.Insert("删除了一个用户信息", user.ID);
            }

            // Runs the load again so the list and form reflect the deletion.
            Page_Load(sender, e);
        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // The redirect puts the filters into the query string, so the list restarts at the
            // first page.
            Response.Redirect(this.Request.FilePath + "?act=usermgr&jg=" + this.searJigou.SelectedValue + "&un=" + SiteFun.UrlEncode(sUsername.Text));
        }
    }
}
