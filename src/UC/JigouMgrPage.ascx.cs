/*
 * A user control that edits a tree of Organization records. Every load rebuilds a hyperlinked,
 * indented list and a parent dropdown from the tree, then fills the form from the record whose ID
 * comes from the "id" query value. Save inserts or updates that record, delete removes it with its
 * whole subtree and their UserInfo rows, and both log the action under the user found from the
 * site cookie. The click handlers work on the record Page_Load loaded earlier in the same request.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Core;

namespace PRIVOVIO.Web.UC
{
    public class JigouMgrPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected BulletedList listJigous;
        protected DropDownList dlParent;
        protected DropDownList jgType;
        protected TextBox txtName;
        protected Button btnSave;
        protected Button btnDel;

        /// <summary>
        /// The record being edited. Page_Load replaces it from the query ID, and the click handlers
        /// then read and change it.
        /// </summary>
        private Organization _jigou = new Organization();
        private void AppendJigousToList(DbORM orm, int parentId, int level)
        {
            // Only the outermost call clears both lists and adds the top-level option with value
            // "0", so the recursive calls keep appending.
            if (level == 0)
            {
                listJigous.Items.Clear();
                dlParent.Items.Clear();
                listJigous.DisplayMode = BulletedListDisplayMode.HyperLink;
                dlParent.Items.Add(new ListItem("--顶级机构--", "0"));
            }
            string space = string.Empty;
            for (int k = 0; k < level; k++)
            {
                space += "　　";
            }
            foreach (Organization ji in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID]=" + parentId, "Sorting", "ASC"))
            {
                // Each link carries act=jigoumgr and the record ID, so clicking it reloads the
                // control with that record in the form.
                listJigous.Items.Add(new ListItem(space + ji.Name, Request.FilePath + "?act=jigoumgr&id=" + ji.ID));
                dlParent.Items.Add(new ListItem(space + ji.Name, ji.ID.ToString()));
                this.AppendJigousToList(orm,ji.ID ,level + 1);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(this.panMsg);
            using (DbORM orm = new DbORM())
            {
                AppendJigousToList(orm, 0, 0);

                _jigou = orm.GetModel<Organization>(SiteFun.QueryInt("id"));
                // Selects the parent option whose value equals ParentID; a ParentID of 0 selects
                // the top-level option.
                foreach (ListItem li in dlParent.Items)
                {
                    int jgid = _jigou.ParentID;
                    if (jgid.ToString() == li.Value)
                        li.Selected = true;
                }
                foreach (ListItem li in jgType.Items)
                {
                    if (_jigou.Type == li.Value)
                        li.Selected = true;
                }
                this.txtName.Text = _jigou.Name;
                // A non-empty name is treated as an existing record, so the button switches to the
                // edit label.
                if (txtName.Text != "")
                {
                    btnSave.Text = "修改";
                }

            }

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(this.panMsg);

            // 获取表单提交数据
            _jigou.ParentID = SiteFun.ToInt( this.dlParent.SelectedValue);
            _jigou.Name = this.txtName.Text;
            _jigou.Type = this.jgType.SelectedValue;
            // 添加数据到数据库
            using (DbORM orm = new DbORM())
            {
                // 获取当前操作员信息
                SiteCookieModel cookie = SiteCookie.Get();
                // The operator is looked up from the cookie credentials only to supply the user ID
                // for the log entry.
                UserInfo userInfo = new UserInfoData(orm).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));


                // Excluding the record's own ID lets an existing record keep its name, while a
                // name held by any other record is rejected.
                if (String.IsNullOrEmpty(_jigou.Name) || orm.GetModel<Organization>("[Name] = '" + orm.DbEncode(_jigou.Name) + "' AND [ID] <> " + _jigou.ID).ID > 0)
                {
                    SiteFun.ShowErrorMsg(this.panMsg, this.lblMsg, "机构名为空或已存在。");
                }
                else
                {
                    // ID 0 means a new record. Only this insert path reruns Page_Load to refresh
                    // the list.
                    if (_jigou.ID == 0)
                    {
                        orm.Insert<Organization>(_jigou);
                        SiteFun.ShowSuccessMsg(this.panMsg, this.lblMsg, "新增用户机构成功。");
                        OpLogData.Insert("成功新增了机构信息", userInfo.ID);
                        this.Page_Load(sender, e);
                    }
                    else
                    {
                        orm.Save<Organization>(_jigou);
                        SiteFun.ShowSuccessMsg(this.panMsg, this.lblMsg, "修改用户机构成功。");
                        OpLogData.Insert("成功修改了机构信息", userInfo.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes bottom-up. Each child's descendants go first, then that child's users and the
        /// child itself, and finally delid's users and delid.
        /// </summary>
        private void DeleteJigous(DbORM orm, int delid)
        {
            foreach (Organization ji in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID]=" + delid, "Sorting", "ASC"))
            {
                DeleteJigous(orm, ji.ID);
                orm.DeleteModelOfWhere<UserInfo>("[JigouID] = " + ji.ID);
                orm.DeleteModel<Organization>(ji.ID);
            }
            orm.DeleteModelOfWhere<UserInfo>("[JigouID] = " + delid);
            orm.DeleteModel<Organization>(delid);
         }
        protected void btnDel_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(this.panMsg);
            // With no loaded record (ID 0) nothing is deleted, but the list is still rebuilt
            // below.
            if (_jigou.ID > 0)
            using (DbORM orm = new DbORM())
            {
                DeleteJigous(orm,_jigou.ID);
                SiteFun.ShowSuccessMsg(this.panMsg, this.lblMsg, "删除用户机构成功。");
                SiteCookieModel cookie = SiteCookie.Get();
                UserInfo userInfo = new UserInfoData(orm).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));

                OpLogData.Insert("成功删除了机构与下属用户", userInfo.ID);
            }

            this.Page_Load(sender, e);
        }

    
        
    }
}
