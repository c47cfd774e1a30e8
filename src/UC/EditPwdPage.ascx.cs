/*
 * Lets the signed-in user change their password. The user is reloaded from the cookie's name and
 * password, and the typed old password is checked against the stored one. The new password must
 * then be non-empty and typed the same twice before its Encryption form is saved.
 */
using System;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public class EditPwdPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected TextBox txtold;
        protected TextBox txtpwd;
        protected TextBox txtchk;
        protected Button btnUpdate;

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);

            using (DbORM dbOrm = new DbORM())
            {
                SiteCookieModel model = SiteCookie.Get();
                UserInfo user = new PRIVOVIO.Data.UserInfoData(dbOrm).CheckUserInfo(model.Username, SiteFun.Encryption(model.Password));

                // Both sides are in Encryption form, so encrypted values are compared. Each failed
                // check returns before anything is saved, and the checks run in this order.
                if (SiteFun.Encryption(txtold.Text) != user.Password)
                {
                    SiteFun.ShowErrorMsg(panMsg, lblMsg, "请输入正确的旧密码。");
                    return;
                }
                if (string.IsNullOrEmpty(txtpwd.Text))
                {
                    SiteFun.ShowErrorMsg(panMsg, lblMsg, "新密码不可为空。");
                    return;
                }
                if (txtpwd.Text != txtchk.Text)
                {
                    SiteFun.ShowErrorMsg(panMsg, lblMsg, "两次输入的密码不一致。");
                    return;
                }

                user.Password = SiteFun.Encryption(txtpwd.Text);
                dbOrm.Save<UserInfo>(user);
                SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功修改了登录密码，您可能需要重新登录。");
            }
        }
    }
}
