/*
 * Lets the logged-in user request a back-fill (补录) for a past date, and lists that user's open
 * requests. Every method rebuilds the current user from the site cookie by calling CheckUserInfo
 * with the encrypted password, then loads the user's group. The group flags PostZhongDui,
 * PostDaDui and PostZhiDui decide the heading and which links a request offers. In a postback,
 * Page_Load runs first: it sets the heading, hides the message panel and binds the list.
 * btnSubmit_Click then checks the date, inserts or overwrites one Butian row per user and date,
 * and rebinds the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public class ButianSqPage : System.Web.UI.UserControl
    {
        protected Label labBT;
        protected Panel panMsg;
        protected Label lblMsg;
        protected Repeater butianList;
        protected Label lblPager;
        protected TextBox txtBuTime;
        protected TextBox txtContent;
        protected Button btnSubmit;

        /// <summary>
        /// 获取当前补录ID后台管理处理的链接
        /// </summary>
        /// <param name="butianid"></param>
        /// <returns></returns>
        public string GetButianLink(int butianid)
        {
            // Opens its own DbORM, so it can be called per item without a connection from the
            // caller.
            string ret = string.Empty;
            using (DbORM orm = new DbORM())
            {
                SiteCookieModel login = SiteCookie.Get();
                PRIVOVIO.Data.Model.UserInfo userinfo = new PRIVOVIO.Data.UserInfoData(orm).CheckUserInfo(login.Username, SiteFun.Encryption(login.Password));
                PRIVOVIO.Data.Model.UserGroup usergroup = orm.GetModel<UserGroup>(userinfo.UserGroupID);
                Butian postinfo = orm.GetModel<Butian>(butianid);
                // A request is actionable only when it is verified, not ended, and now lies
                // strictly between StartTime and EndTime. Each enabled group flag adds its own
                // link, so a user with several flags gets several links.
                if (postinfo.IsVerify && !postinfo.IsEnd && DateTime.Now > postinfo.StartTime && DateTime.Now < postinfo.EndTime)
                {
                    if (usergroup.PostZhongDui == true)
                    {
                        // rq carries BuTime in yyyy-MM-dd form, so the target page opens on that
                        // day.
                        ret += " <a href=\"?act=zdpost&amp;rq=" + postinfo.BuTime.ToString("yyyy-MM-dd") + "\">中队补填</a> ";
                    }
                    if (usergroup.PostDaDui == true)
                    {
                        ret += " <a href=\"?act=ddpost&amp;rq=" + postinfo.BuTime.ToString("yyyy-MM-dd") + "\">大队补填</a> ";
                    }
                    if (usergroup.PostZhiDui == true)
                    {
                        // This link passes a year and a SiteFun.WeekOfYear number instead of a
                        // day, because the PostZhiDui records are weekly.
                        ret += " <a href=\"?act=zidpost&amp;year=" + postinfo.BuTime.Year + "&amp;zhou=" + SiteFun.WeekOfYear(postinfo.BuTime) + "\">支队补填</a> ";
                    }
                }
                else
                {
                    // Outside the window, only a rejection reason produces markup. Single quotes
                    // are removed before encoding so the reason cannot end the single-quoted alert
                    // literal.
                    if (!string.IsNullOrEmpty(postinfo.NoVerify))//审核不通过原因
                    {
                        ret = "<a href=\"###\" onclick=\"alert('" + SiteFun.HtmlEncode(postinfo.NoVerify.Replace("'", "")) + "');return false;\">未通过审核</a>";
                    }
                }
                // An empty result falls back on IsVerify: a verified request gives the
                // deadline-passed text, an unverified one gives the awaiting-review text. For
                // example, a verified request inside its window whose group has no flags set also
                // gets the deadline-passed text.
                ret = ((string.IsNullOrEmpty(ret) && postinfo.IsVerify) ? "已过补填期限" : (string.IsNullOrEmpty(ret)) ? "等待审核" : ret);
            }
            return ret;
        }

        private void ReloadBuLuList(DbORM orm)
        {
            SiteCookieModel login = SiteCookie.Get();
            PRIVOVIO.Data.Model.UserInfo userInfo = new PRIVOVIO.Data.UserInfoData(orm).CheckUserInfo(login.Username, SiteFun.Encryption(login.Password));
            // Missing or invalid page values below 1 are clamped to the first page.
            int page = SiteFun.QueryInt("page");
            if (page < 1)
            {
                page = 1;
            }
            int pagesize = 20;
            // Only this user's rows with IsEnd = 0 are listed, 20 per page. Number is used as the
            // pager's total.
            DbModelList<Butian> butianList1 = orm.SelectModel<Butian>(page, pagesize, "[UserInfoID] = " + userInfo.ID + " AND [IsEnd] = 0");
            this.butianList.DataSource = butianList1;
            this.butianList.DataBind();
            // The pager URL keeps act=butiansq so paging stays on this control.
            this.lblPager.Text = new SitePager().Make(butianList1.Number, page, pagesize, "?act=butiansq&amp;page={0}");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteCookieModel login = SiteCookie.Get();
            using (DbORM orm = new DbORM())
            {
                PRIVOVIO.Data.Model.UserInfo userinfo = new PRIVOVIO.Data.UserInfoData(orm).CheckUserInfo(login.Username, SiteFun.Encryption(login.Password));
                PRIVOVIO.Data.Model.UserGroup usergroup = orm.GetModel<UserGroup>(userinfo.UserGroupID);
                // PostZhiDui groups request weekly records; every other group requests daily ones.
                if (usergroup.PostZhiDui)
                {
                    this.labBT.Text = "申请要事周记补录";
                }
                else
                {
                    this.labBT.Text = "申请要事日记补录";
                }
            }
            // The panel is hidden before the click handler runs, so any message it shows comes
            // only from the current submit.
            SiteFun.HiddenMsg(this.panMsg);
            using (DbORM orm = new DbORM())
            {
                ReloadBuLuList(orm);
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(this.panMsg);
            SiteCookieModel login = SiteCookie.Get();
            using (DbORM orm = new DbORM())
            {
                DateTime curDate = SiteFun.ToDate(this.txtBuTime.Text);
                // Only dates before today pass. Today or any later date shows the error and
                // returns before anything is saved.
                if (curDate.Date >= DateTime.Now.Date)
                {
                    SiteFun.ShowErrorMsg(this.panMsg, this.lblMsg, "只能申请今天之前的补填日期。");
                    return;
                }
                PRIVOVIO.Data.Model.UserInfo userinfo = new PRIVOVIO.Data.UserInfoData(orm).CheckUserInfo(login.Username, SiteFun.Encryption(login.Password));
                PRIVOVIO.Data.Model.UserGroup usergroup = orm.GetModel<UserGroup>(userinfo.UserGroupID);
                Butian butianInfo = new Butian();
                // The time of day is dropped so the lookup below matches on the date alone.
                butianInfo.BuTime = curDate.Date;
                butianInfo.Content = this.txtContent.Text;
                butianInfo.UserInfoID = userinfo.ID;
                butianInfo.Year = butianInfo.BuTime.Year;
                // Year and Zhou are derived from BuTime so the request can be found by week as
                // well as by day.
                butianInfo.Zhou = SiteFun.WeekOfYear(butianInfo.BuTime);
                butianInfo.jgid = userinfo.JigouID;
                // IsZhidui is set only for PostZhiDui groups; otherwise it keeps the Butian
                // default.
                if (usergroup.PostZhiDui == true)
                {
                    butianInfo.IsZhidui = true;
                }
                Butian butianInfo1 = orm.GetModel<Butian>("[UserInfoID]=" + userinfo.ID + " AND [BuTime] = '" + butianInfo.BuTime + "'");
                // An ID above zero means this user already asked for this date. The new object is
                // then saved under the old ID with verification, reason, IsEnd and Publish reset,
                // which keeps one request per user and day.
                if (butianInfo1.ID > 0)
                {
                    butianInfo.ID = butianInfo1.ID;
                    butianInfo.IsVerify = false;
                    butianInfo.NoVerify = string.Empty;
                    butianInfo.IsEnd = false;
                    butianInfo.Publish = DateTime.Now;
                    orm.Save<PRIVOVIO.Data.Model.Butian>(butianInfo);
                    SiteFun.ShowSuccessMsg(this.panMsg, this.lblMsg, "成功地重新提交了补填申请。");
                    OpLogData.Insert("重新提交了补填申请", userinfo.ID);
                }
                else
                {
                    orm.Insert<PRIVOVIO.Data.Model.Butian>(butianInfo);
                    SiteFun.ShowSuccessMsg(this.panMsg, this.lblMsg, "成功提交了补填申请。");
                    OpLogData.Insert("成功提交了补填申请", userinfo.ID);
                }
                // Rebinding reuses the open DbORM so the list includes the row just saved.
                ReloadBuLuList(orm);
            }
        }
    }
}
