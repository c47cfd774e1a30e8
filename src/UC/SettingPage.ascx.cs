/*
 * Edits one global setting record: each request loads it and puts its text into the text box, and
 * saving writes the text back, inserting when the record has no id and updating otherwise, then
 * shows a success message and logs the operation under the user found from the cookie.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web.UC
{
    public class SettingPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected TextBox txsm;
        protected Button btnSave;

        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM orm = new DbORM())
            {
                _set = orm.GetModel<setting>();
                txsm.Text = _set.txsm;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            _set.txsm = txsm.Text;
            using (DbORM orm = new DbORM())
            {
                // An id of 0 is treated as a record not yet stored, so it is inserted instead of
                // saved.
                if (_set.id == 0) { orm.Insert<setting>(_set); }
                else { orm.Save<setting>(_set); }
                SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功保存了全局变量。");
                //记录操作日志
                SiteCookieModel scm = SiteCookie.Get();
                UserInfo info = new UserInfoData(orm).CheckUserInfo(scm.Username, SiteFun.Encryption(scm.Password));
                OpLogData.Insert("保存了全局变量", info.ID);
            }
        }
        /// <summary>
        /// Filled by Page_Load on each request; btnSave_Click relies on that load having run first.
        /// </summary>
        private setting _set = new setting();
    }
}
