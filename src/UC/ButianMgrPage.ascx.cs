/*
 * Lets a reviewer handle pending Butian requests from organizations below their own. Page_Load
 * fills a paged list of requests that are neither verified nor refused. It also loads the request
 * named by the "id" query value into _bu and shows its fields. btnSave_Click runs after Page_Load
 * in the same request: it copies the form back into that same _bu, checks the validity window and
 * saves. The list query depends on GetXJIDs filling the selectids field with organization ids.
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
    public class ButianMgrPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Panel panNewInfo;
        protected Panel dspPan;
        protected Label lblBuTime;
        protected Label lblPublish;
        protected Label txtContent;
        protected TextBox txtNoVerify;
        protected TextBox txtStartTime;
        protected TextBox txtEndTime;
        protected CheckBox cbIsEnd;
        protected Button btnSave;
        protected Repeater butianList;
        protected Label lblPager;

        /// <summary>
        /// Loaded from the database in Page_Load; btnSave_Click then changes this same instance
        /// rather than reloading it.
        /// </summary>
        Butian _bu = new Butian();
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            using (DbORM db = new DbORM())
            {
                ReloadBindList(db);
                _bu = db.GetModel<Butian>(SiteFun.QueryInt("id"));

                // ID 0 means no request was found for the query id; panNewInfo shows instead of
                // the detail panel.
                if (_bu.ID == 0)
                {
                    dspPan.Visible = false;
                    panNewInfo.Visible = true;
                }
                else
                {
                    dspPan.Visible = true;
                    panNewInfo.Visible = false;
                }

                // The fields are filled even when ID is 0, so the empty object's default values
                // appear.
                lblBuTime.Text = _bu.BuTime.ToString("yyyy-MM-dd");
                txtEndTime.Text = _bu.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                cbIsEnd.Checked = _bu.IsEnd;
                _isVerify = _bu.IsVerify;
                lblPublish.Text = _bu.Publish.ToString();
                txtStartTime.Text = _bu.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                txtContent.Text = _bu.Content;
                txtNoVerify.Text = _bu.NoVerify;
            }
            DataBind();
        }

        /// <summary>
        /// 获取补录申请的单位名称
        /// </summary>
        public string GetButianDanwei(int userid)
        {
            // Replaced by the organization name whenever the lookups finish.
            string rstr = "--";

            using (DbORM orm = new DbORM())
            {
                PRIVOVIO.Data.Model.UserInfo uinfo = orm.GetModel<PRIVOVIO.Data.Model.UserInfo>(userid);
                Organization jigou = orm.GetModel<Organization>(uinfo.JigouID);
                rstr = jigou.Name;
            }

            return rstr;
        }

        /// <summary>
        /// Starts with "0" so the IN list is never empty. It is never reset, so a second
        /// ReloadBindList call appends the ids again; repeated values in an IN list match the same
        /// rows.
        /// </summary>
        string selectids = "0";

        /// <summary>
        /// Adds descendants depth-first but not the starting organization itself. Example: org 3
        /// with children 5 and 6, where 5 has child 9, leaves "0,5,9,6".
        /// </summary>
        private void GetXJIDs(DbORM orm, int parentidjgid)
        {
            foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID]=" + parentidjgid))
            {
                selectids += "," + jigou.ID;
                GetXJIDs(orm, jigou.ID);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            _bu.EndTime = SiteFun.ToDate(this.txtEndTime.Text);
            _bu.IsEnd = cbIsEnd.Checked;
            // cbIsVerify is read straight from the posted form, not from a server control.
            _bu.IsVerify = SiteFun.ToBool(SiteFun.Post("cbIsVerify"));
            _bu.StartTime = SiteFun.ToDate(this.txtStartTime.Text);
            _bu.Content = txtContent.Text;
            // A refusal reason is kept only when the request is not verified. Either verifying it
            // or giving a reason removes it from the pending list.
            if (!_bu.IsVerify)
            {
                _bu.NoVerify = this.txtNoVerify.Text;
            }
            else
            {
                _bu.NoVerify = string.Empty;
            }

            // When verified, the end must be 5 minutes to 1 day after the start. Start 08:00 with
            // end 08:03 fails the first check; an end of 09:00 the next day fails the second.
            // Unverified requests skip both checks.
            if (_bu.IsVerify && _bu.StartTime.AddMinutes(5) > _bu.EndTime)
            {
                SiteFun.ShowErrorMsg(panMsg, lblMsg, "有效期限的设置相互不能低于5分钟间隔。");
            }
            else if (_bu.IsVerify && _bu.StartTime.AddDays(1) < _bu.EndTime)
            {
                SiteFun.ShowErrorMsg(panMsg, lblMsg, "有效期限的设置有误，结束时间不能超过开始时间的间隔一天。");
            }
            else
            {
                using (DbORM db = new DbORM())
                {
                    // A request with ID 0 is never saved; only the list is refreshed.
                    if (_bu.ID > 0)
                    {
                        db.Save<Butian>(_bu);
                        SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功将补录申请反馈给了所属单位。");
                        SiteCookieModel ck = SiteCookie.Get();
                        PRIVOVIO.Data.Model.UserInfo user = new UserInfoData(db).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                        OpLogData.Insert("成功反馈了补填申请", user.ID);
                    }

                    ReloadBindList(db);
                }
            }
            // The controls are refilled from _bu even after a validation error, so the values just
            // entered are shown again.
            lblBuTime.Text = _bu.BuTime.ToString("yyyy-MM-dd");
            txtEndTime.Text = _bu.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            cbIsEnd.Checked = _bu.IsEnd;
            _isVerify = _bu.IsVerify;
            lblPublish.Text = _bu.Publish.ToString();
            txtStartTime.Text = _bu.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            txtContent.Text = _bu.Content;
            txtNoVerify.Text = _bu.NoVerify;
            DataBind();
        }
        public bool _isVerify = false;

        private void ReloadBindList(DbORM orm)
        {
            SiteCookieModel ck = SiteCookie.Get();
            PRIVOVIO.Data.Model.UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
            //当前用户权限分析
            UserGroup group = orm.GetModel<UserGroup>(user.UserGroupID);
            string querystr = string.Empty;
            // Without ZhiDuiButianMgr, requests with IsZhidui set are left out.
            if (!group.ZhiDuiButianMgr)
            {
                //如果不是支队级别人员，就不显示支队要事的补录申请审核
                querystr += " AND [IsZhidui] = 0";
            }

            //处理分页事项
            int pager = SiteFun.QueryInt("page");
            if (pager < 1)
            {
                pager = 1;
            }

            int shownum = 20;

            GetXJIDs(orm, user.JigouID);

            // Pending means IsVerify is 0 and NoVerify is empty; DATALENGTH is the SQL Server
            // byte-length function.
            DbModelList<Butian> _datas = orm.SelectModel<Butian>(pager, shownum, "[jgid] IN (" + selectids + ") AND [IsVerify] = 0 AND DATALENGTH([NoVerify]) = 0" + querystr);

            this.butianList.DataSource = _datas;
            this.butianList.DataBind();

            // The pager keeps the current id so the open request stays shown while paging; "&amp;"
            // is used because the URL is written into HTML.
            this.lblPager.Text = new SitePager().Make(_datas.Number, pager, shownum, "?act=butianmgr&amp;id=" + PRIVOVIO.Core.SiteFun.QueryInt("id") + "&amp;page={0}");
        }
    }
}
