/*
 * Edits user-group permission records through one form. Every load binds all groups to the
 * repeater, loads the group named by the "id" query value into the shared _ug field, and copies
 * its flags, name and numbers into the checkboxes and text boxes. Saving copies the controls back
 * onto that same _ug. Its ID then chooses the action: 0 means insert and anything else means
 * update. Deleting takes the posted IDs and removes the users in those groups, then the groups
 * themselves. Save and delete are both logged against the user found from the site cookie, and the
 * page is refreshed by calling Page_Load again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web.UC
{
    public class GroupMgrPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected TextBox txtName;
        protected CheckBox cbBuTian;
        protected CheckBox cbBuTianMgr;
        protected CheckBox cbZhiDuiButianMgr;
        protected CheckBox cbButianList;
        protected CheckBox cbDelButian;
        protected CheckBox cbPostDaDui;
        protected CheckBox cbListDaDui;
        protected CheckBox cbDDPostDel;
        protected CheckBox cbPostZhongDui;
        protected CheckBox cbListZhongDui;
        protected CheckBox cbZDPostDel;
        protected CheckBox cbPostZhiDui;
        protected CheckBox cbListZhiDui;
        protected CheckBox cbDelZhiDui;
        protected TextBox txtPostZhiDuiDay;
        protected CheckBox cbTongJi;
        protected CheckBox cbAppSetMgr;
        protected CheckBox cbGroupMgr;
        protected CheckBox cbJigouMgr;
        protected CheckBox cbUserMgr;
        protected CheckBox cbOpLog;
        protected CheckBox cbDelOpLog;
        protected CheckBox cbJiluInfo;
        protected CheckBox cbListKCB;
        protected CheckBox cbPostKCB;
        protected TextBox txtPostKCBDay;
        protected CheckBox cbIsHR;
        protected TextBox txtSHR;
        protected TextBox txtEHR;
        protected Button btnSave;
        protected Repeater userGroups;
        protected Button btnDel;

        /// <summary>
        /// Starts as an empty UserGroup and is replaced by the model loaded in Page_Load. ASP.NET
        /// runs Load before postback click handlers, so btnSave_Click works on the instance loaded
        /// earlier in the same request, including its ID.
        /// </summary>
        private UserGroup _ug = new UserGroup();

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);

            DbORM dborm = new DbORM();

            try
            {

                // Page 1 with a page size of int.MaxValue fetches every group in a single page.
                userGroups.DataSource = dborm.SelectModel<UserGroup>(1, int.MaxValue);
                userGroups.DataBind();

                // The loaded model's ID switches the form between new and edit. btnSave_Click
                // later uses the same _ug.ID to choose between Insert and Save.
                _ug = dborm.GetModel<UserGroup>(SiteFun.QueryInt("id"));

                if (_ug.ID > 0)
                {
                    btnSave.Text = "修改";
                }

                cbBuTian.Checked = _ug.BuTian;
                // The numeric fields SHR, EHR, PostKCBDay and PostZhiDuiDay are shown as text and
                // read back through SiteFun.ToInt when saving.
                txtSHR.Text = _ug.SHR.ToString();
                cbGroupMgr.Checked = _ug.GroupMgr;
                cbIsHR.Checked = _ug.IsHR;
                cbListDaDui.Checked = _ug.ListDaDui;
                cbListZhongDui.Checked = _ug.ListZhongDui;
                txtName.Text = _ug.Name;
                cbPostDaDui.Checked = _ug.PostDaDui;
                cbPostZhongDui.Checked = _ug.PostZhongDui;
                txtEHR.Text = _ug.EHR.ToString();
                cbTongJi.Checked = _ug.TongJi;
                cbUserMgr.Checked = _ug.UserMgr;
                cbListZhiDui.Checked = _ug.ListZhiDui;
                cbPostZhiDui.Checked = _ug.PostZhiDui;
                cbBuTianMgr.Checked = _ug.BuTianMgr;
                cbJigouMgr.Checked = _ug.JigouMgr;
                cbDDPostDel.Checked = _ug.DDPostDel;
                cbZDPostDel.Checked = _ug.ZDPostDel;
                cbAppSetMgr.Checked = _ug.AppSetMgr;
                cbOpLog.Checked = _ug.OpLog;
                cbDelOpLog.Checked = _ug.DelOpLog;
                cbPostKCB.Checked = _ug.PostKCB;
                cbJiluInfo.Checked = _ug.JiluInfo;
                txtPostKCBDay.Text = _ug.PostKCBDay.ToString();
                cbZhiDuiButianMgr.Checked = _ug.ZhiDuiButianMgr;
                txtPostZhiDuiDay.Text = _ug.PostZhiDuiDay.ToString();
                cbListKCB.Checked = _ug.ListKCB;
                cbButianList.Checked = _ug.ButianList;
                cbDelButian.Checked = _ug.DelButian;
                cbDelZhiDui.Checked = _ug.DelZhiDui;
            }
            finally
            {
                // Disposing in finally releases the ORM even when a query throws.
                if (dborm != null) dborm.Dispose();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);

            // Every field is copied before the name check below. _ug therefore already holds the
            // form values when validation rejects the save.
            _ug.BuTian = cbBuTian.Checked;
            _ug.EHR = SiteFun.ToInt(txtEHR.Text);
            _ug.GroupMgr = cbGroupMgr.Checked;
            _ug.IsHR = cbIsHR.Checked;
            _ug.ListDaDui = cbListDaDui.Checked;
            _ug.ListZhongDui = cbListZhongDui.Checked;
            _ug.Name = txtName.Text;
            _ug.PostDaDui = cbPostDaDui.Checked;
            _ug.PostZhongDui = cbPostZhongDui.Checked;
            _ug.SHR = SiteFun.ToInt(txtSHR.Text);
            _ug.TongJi = cbTongJi.Checked;
            _ug.UserMgr = cbUserMgr.Checked;
            _ug.ListZhiDui = cbListZhiDui.Checked;
            _ug.PostZhiDui = cbPostZhiDui.Checked;
            _ug.BuTianMgr = cbBuTianMgr.Checked;
            _ug.JigouMgr = cbJigouMgr.Checked;
            _ug.DDPostDel = cbDDPostDel.Checked;
            _ug.ZDPostDel = cbZDPostDel.Checked;
            _ug.AppSetMgr = cbAppSetMgr.Checked;
            _ug.OpLog = cbOpLog.Checked;
            _ug.DelOpLog = cbDelOpLog.Checked;
            _ug.PostKCB = cbPostKCB.Checked;
            _ug.JiluInfo = cbJiluInfo.Checked;
            _ug.PostKCBDay = SiteFun.ToInt(txtPostKCBDay.Text);
            _ug.ZhiDuiButianMgr = cbZhiDuiButianMgr.Checked;
            _ug.PostZhiDuiDay = SiteFun.ToInt(txtPostZhiDuiDay.Text);
            _ug.ListKCB = cbListKCB.Checked;
            _ug.ButianList = cbButianList.Checked;
            _ug.DelButian = cbDelButian.Checked;
            _ug.DelZhiDui = cbDelZhiDui.Checked;

            // An empty name stops the save before any database work. Only the error message is
            // shown.
            if (string.IsNullOrEmpty(_ug.Name))
            {
                SiteFun.ShowErrorMsg(panMsg, lblMsg, "组名称不可为空。");
                return;
            }
            DbORM orm = new DbORM();
            try
            {
                // The acting user is looked up by the cookie's username and its password passed
                // through SiteFun.Encryption. That user's ID is what goes into the operation log.
                var cok = SiteCookie.Get();
                var user = new UserInfoData(orm).CheckUserInfo(cok.Username, SiteFun.Encryption(cok.Password));

                if (_ug.ID == 0)
                {
                    // An ID of 0 means the group has no stored record yet, so it is inserted
                    // rather than saved.
                    orm.Insert<UserGroup>(_ug);

                    SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功新增了用户组。");
                    OpLogData.Insert("成功新增了用户组", user.ID);

                    // Re-running Page_Load rebinds the repeater so the new group appears, and
                    // refills the form from the query id. The update branch does not do this.
                    Page_Load(sender, e);
                }
                else
                {
                    orm.Save<UserGroup>(_ug);

                    SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功修改了用户组。");
                    OpLogData.Insert("成功修改了用户组", user.ID);
                }
            }
            finally
            {
                if (orm != null)
                    orm.Dispose();
            }
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // delids is expected to be a comma-separated list of group IDs.
            String ids = SiteFun.Post("delids");
            // Only entries that parse as integers survive. For example, " 3, x,5," splits into "
            // 3", " x", "5" and "", then trims and filters to "3" and "5", giving "3,5". A null
            // post becomes an empty string, so nothing is deleted.
            ids = String.Join(",", (ids ?? String.Empty).Split(',')
                .Select(s => s.Trim())
                .Where(s => { int n; return int.TryParse(s, out n); })
                .ToArray());

            if (!String.IsNullOrEmpty(ids))
            {
                DbORM orm = new DbORM();
                try
                {
                    // Users whose UserGroupID is in the list are removed before the groups they
                    // point to.
                    orm.DeleteModelOfWhere<UserInfo>("[UserGroupID] IN (" + ids + ")");
                    orm.DeleteModel<UserGroup>(ids);
                    var cok = SiteCookie.Get();
                    var user = new UserInfoData(orm).CheckUserInfo(cok.Username, SiteFun.Encryption(cok.Password));
                    OpLogData.Insert("成功删除了用户组与下属用户", user.ID);
                }
                finally
                {
                    if (orm != null)
                        orm.Dispose();
                }

                // The list is rebound only when something was deleted.
                Page_Load(sender, e);
            }
        }
    }
}
