/*
 * Handles the sign-in form: on submit it first seeds an empty database with one user group and an
 * admin account, then checks the typed username and password against the stored users. A match
 * stores the credentials with SiteCookie, logs the login and redirects to Default.aspx. Empty
 * input or a failed match puts an alert script into lblMsg and shows panMsg, and failed attempts
 * are logged with user ID 0.
 */
using System;
using System.Web.UI;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Core;
using System.Web.UI.WebControls;

namespace PRIVOVIO.Web
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Redirects to the page's own path, so the form reloads as a fresh request instead of a
        /// postback.
        /// </summary>
        protected void btnCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect(Request.FilePath);
        }

        protected void btnRun_Click(object sender, ImageClickEventArgs e)
        {
            panMsg.Visible = false;
            
            if (!string.IsNullOrEmpty(uid.Text) && !string.IsNullOrEmpty(pwd.Text))
            {
                using (DbORM db = new DbORM())
                {
                    int groupID = 0;
                    // With no groups yet, this creates one group with both manager flags set, so
                    // the first admin has a group ID. Otherwise the admin below joins the group
                    // that GetModel<UserGroup>() returns.
                    if (db.CountRows<UserGroup>() == 0)
                    {//创建一个默认组
                        var g = new UserGroup();
                        g.Name = "默认组";
                        g.SHR = 1; g.EHR = 23;
                        g.UserMgr = g.GroupMgr = true;
                        groupID = db.Insert(g);
                    }
                    else {
                        groupID = db.GetModel<UserGroup>().ID;
                    }
                    if (db.CountRows<UserInfo>() == 0)
                    {//创建默认管理员
                        var u = new UserInfo();
                        u.Name = "管理员";
                        u.Username = "admin";
                        // Stored through Encryption(), the same transform applied to the typed
                        // password before CheckUserInfo, so the seeded account matches when the
                        // configured AdminPassword is entered.
                        u.Password = System.Configuration.ConfigurationManager.AppSettings["AdminPassword"].Encryption();
                        u.UserGroupID = groupID;
                        db.Insert(u);
                    }

                    UserInfo user = new PRIVOVIO.Data.UserInfoData(db).CheckUserInfo(uid.Text, pwd.Text.Encryption());

                    // An ID of 0 means no match. The cookie keeps the raw typed values because
                    // PostKCBPage runs CheckUserInfo on them again, encrypting the password
                    // itself.
                    if (user.ID > 0)
                    {
                        SiteCookie.Set(uid.Text, pwd.Text);
                        OpLogData.Insert("成功登入到管理平台", user.ID);
                        Response.Redirect("Default.aspx");
                    }
                    else
                    {
                        OpLogData.Insert("尝试登录" + uid.Text + "帐户，但没有成功", 0);
                        panMsg.Visible = true;
                        lblMsg.Text = "<script type=\"text/javascript\">alert('用户名或密码错误，请输入正确用户名和密码');</script>";
                    }
                }
            }
            else
            {
                panMsg.Visible = true;
                lblMsg.Text = "<script type=\"text/javascript\">alert('请输入用户名和密码');</script>";
            }
        }
    }
}
