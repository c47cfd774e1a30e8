/*
 * Shows the signed-in user's welcome area: it finds the user again from the cookie credentials and
 * shows the three add panels according to the user's group flags. It also binds the user's open,
 * verified Butian records to the repeater and renders the txsm setting with line breaks.
 */
namespace PRIVOVIO.Web.UC
{
    using PRIVOVIO.Core;
    using PRIVOVIO.Data;
    using PRIVOVIO.Data.Model;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class WelcomePage : UserControl
    {
        protected Panel panMyButian;
        protected Repeater myVerifyButians;
        protected Panel panZhiDAdd;
        protected Panel panDDAdd;
        protected Panel panZDAdd;
        protected Label lbltxsm;

        protected void Page_Load(object sender, EventArgs e)
        {
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel cookie = SiteCookie.Get();
                UserInfo uinfo = new UserInfoData(orm).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));
                UserGroup ugroup = orm.GetModel<UserGroup>(uinfo.UserGroupID);
                panZDAdd.Visible = ugroup.PostZhongDui;
                panDDAdd.Visible = ugroup.PostDaDui;
                panZhiDAdd.Visible = ugroup.PostZhiDui;

                // Selects every Butian row of this user that is verified, not ended, and whose
                // StartTime..EndTime window contains now; page 1 with page size int.MaxValue
                // returns all matches.
                DbModelList<Butian> myVerifyButianList = orm.SelectModel<Butian>(1, int.MaxValue, "[UserInfoID] = " + uinfo.ID + " AND [IsVerify] = 1 AND [IsEnd] = 0 AND [StartTime] <= '" + DateTime.Now + "' AND [EndTime] >= '" + DateTime.Now + "'");
                // panMyButian is only ever switched on here, so with no matches it keeps the
                // visibility set in markup.
                if (myVerifyButianList.Count > 0)
                {
                    this.panMyButian.Visible = true;
                }
                this.myVerifyButians.DataSource = myVerifyButianList;
                this.myVerifyButians.DataBind();
                // Newlines become <br/> so the text keeps its line breaks when the Label renders
                // it as HTML.
                lbltxsm.Text = orm.GetModel<setting>().txsm.Replace("\n", "<br/>");
            }
        }
    }
}
