/*
 * Builds the signed-in user's navigation menu and picks the content control for the page. Each
 * request first reads the "act" query value; "exit" clears the login cookie and reloads the page.
 * Otherwise the cookie's username and password are checked against the database. A known user gets
 * a nested HTML list of links, one section per group of permission flags on their UserGroup, along
 * with their name, organization and group labels. The control UC/{act}Page.ascx is then loaded
 * into panDsp. An unknown user is sent to Login.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using System.Text;
using System.IO;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web
{
    public class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Receives the menu markup built in Page_Load as a raw string; Label renders Text without
        /// HTML-encoding it, so the tags appear as a real list.
        /// </summary>
        protected Label lblMenu;
        protected Label lblGuest;
        protected Label lblUG;
        protected Label lblJigou;
        /// <summary>
        /// Container for the single user control chosen by the act value.
        /// </summary>
        protected Panel panDsp;
        protected Label lblDebug;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every menu link points back to this page as "?act=...", so this one value drives
            // both logout and the choice of content control.
            string act = SiteFun.Query("act");

            if (act == "exit")
            {
                SiteCookie.Clear();
                // Response.Redirect(string) ends the response, so nothing below runs on logout;
                // Request.FilePath has no query string, so "act=exit" is not repeated.
                Response.Redirect(Request.FilePath);
            }

            StringBuilder sb = new StringBuilder();

            SiteCookieModel ck = SiteCookie.Get();

            using (DbORM orm = new DbORM())
            {
                // The cookie password goes through SiteFun.Encryption before the check, the same
                // call UserMgrPage applies before storing passwords. user.ID is read directly
                // afterwards, so the call must return an object, with ID 0 or less meaning no
                // match.
                PRIVOVIO.Data.Model.UserInfo user = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));

                if (user.ID > 0)
                {
                    sb.AppendLine("<ul>");
                    UserGroup group = orm.GetModel<UserGroup>(user.UserGroupID);

                    // Each section follows the same pattern: a combined flag opens the parent item
                    // and its inner list, and the same flag closes them. This keeps the tags
                    // balanced and avoids empty submenus. For example, a group with only PostDaDui
                    // gets the header, the ddpost link, the txsm link and the closing tags.
                    bool CanPost = group.PostZhongDui || group.PostDaDui || group.PostZhiDui;
                    if (CanPost)
                    {
                        sb.AppendLine("<li><a>要事录入</a>");
                        sb.AppendLine("<ul>");
                    }

                    if (group.PostZhongDui)
                    {
                        sb.AppendLine("<li><a href=\"?act=zdpost\">填写要事日记</a></li>");
                    }
                    // The zdpost and ddpost links share the same visible text; only the act value
                    // differs.
                    if (group.PostDaDui)
                    {
                        sb.AppendLine("<li><a href=\"?act=ddpost\">填写要事日记</a></li>");
                    }
                    if (group.PostZhiDui)
                    {
                        sb.AppendLine("<li><a href=\"?act=zidpost\">填写要事周记</a></li>");
                    }

                    if (CanPost)
                    {
                        // The txsm link appears whenever any posting right is present.
                        sb.AppendLine("<li><a href=\"?act=txsm\">要事日记填写说明</a></li>");
                        sb.AppendLine("</ul>");
                        sb.AppendLine("</li>");
                    }


                    //添加补录菜单选项
                    //申请当前用户只要有申请补录的权限就显示。
                    //审核只有有审核权限的用户才显示。
                    bool ZhibuShow = group.BuTian || group.BuTianMgr;
                    if (ZhibuShow)
                    {
                        sb.AppendLine("<li><a>要事补录</a>");
                        sb.AppendLine("<ul>");
                    }

                    if (group.BuTian)
                    {
                        sb.AppendLine("<li><a href=\"?act=butiansq\">申请要事补录</a></li>");
                    }
                    if (group.BuTianMgr)
                    {
                        sb.AppendLine("<li><a href=\"?act=butianmgr\">审核要事补录</a></li>");
                    }

                    if (ZhibuShow)
                    {
                        sb.AppendLine("</ul>");
                        sb.AppendLine("</li>");
                    }


                    // A single-link section, so it is opened and closed inside one block.
                    if (group.PostKCB)
                    {
                        sb.AppendLine("<li><a>周课程表</a>");
                        sb.AppendLine("<ul>");
                        sb.AppendLine("<li><a href=\"?act=PostKCB\">填写周课程表</a></li>");
                        sb.AppendLine("</ul>");
                        sb.AppendLine("</li>");
                    }

                    // ShowLogs is the same flag as JiluInfo, so whenever the section is open both
                    // links inside it are written.
                    bool ShowLogs = group.JiluInfo;
                    if (ShowLogs)
                    {
                        sb.AppendLine("<li><a>要事统计</a>");
                        sb.AppendLine("<ul>");
                    }

                    if (group.JiluInfo)
                    {
                        sb.AppendLine("<li><a href=\"?act=jiluyue\">月录入情况明细表</a></li>");
                    }
                    if (group.JiluInfo)
                    {
                        sb.AppendLine("<li><a href=\"?act=jiluji\">季度年度录入情况</a></li>");
                    }

                    if (ShowLogs)
                    {
                        sb.AppendLine("</ul>");
                        sb.AppendLine("</li>");
                    }

                    // This flag must name every flag tested inside the section. A link whose flag
                    // is missing here would be written without the section's header.
                    bool ShowChakan = group.ListZhongDui || group.ListDaDui || group.ListZhiDui || group.OpLog || group.ListKCB || group.ButianList;
                    if (ShowChakan)
                    {
                        sb.AppendLine("<li><a>综合查询</a>");
                        sb.AppendLine("<ul>");
                    }

                    if (group.ListZhongDui)
                    {
                        sb.AppendLine("<li><a href=\"?act=zdlist\">中队要事查询</a></li>");
                    }
                    if (group.ListDaDui)
                    {
                        sb.AppendLine("<li><a href=\"?act=ddlist\">大队要事查询</a></li>");
                    }
                    if (group.ListZhiDui)
                    {
                        sb.AppendLine("<li><a href=\"?act=zhidlist\">支队要事查询</a></li>");
                    }
                    if (group.ListKCB)
                    {
                        sb.AppendLine("<li><a href=\"?act=kcblist\">周课程表</a></li>");
                    }
                    if (group.ButianList)
                    {
                        sb.AppendLine("<li><a href=\"?act=butianlist\">要事补录查询</a></li>");
                    }
                    if (group.OpLog)
                    {
                        sb.AppendLine("<li><a href=\"?act=oplog\">操作日志</a></li>");
                    }

                    if (ShowChakan)
                    {
                        sb.AppendLine("</ul>");
                        sb.AppendLine("</li>");
                    }

                    // The flag order here differs from the link order below; only the set of flags
                    // has to match.
                    bool ShowSystem = group.AppSetMgr || group.UserMgr || group.GroupMgr || group.JigouMgr;
                    if (ShowSystem)
                    {
                        sb.AppendLine("<li><a>系统管理</a>");
                        sb.AppendLine("<ul>");
                    }

                    if (group.UserMgr)
                    {
                        sb.AppendLine("<li><a href=\"?act=usermgr\">用户管理</a></li>");
                    }
                    if (group.GroupMgr)
                    {
                        sb.AppendLine("<li><a href=\"?act=groupmgr\">用户组权限管理</a></li>");
                    }
                    if (group.JigouMgr)
                    {
                        sb.AppendLine("<li><a href=\"?act=jigoumgr\">机构设置</a></li>");
                    }
                    if (group.AppSetMgr)
                    {
                        sb.AppendLine("<li><a href=\"?act=setting\">填写说明修改</a></li>");
                    }

                    if (ShowSystem)
                    {
                        sb.AppendLine("</ul>");
                        sb.AppendLine("</li>");
                    }

                    // Closes the outer list opened at the start of the menu.
                    sb.AppendLine("</ul>");


                    this.lblGuest.Text = user.Name;
                    this.lblJigou.Text = orm.GetModel<Organization>(user.JigouID).Name;
                    this.lblUG.Text = group.Name;

                    // With no act, UC/WelcomePage.ascx is loaded.
                    if (string.IsNullOrEmpty(act))
                    {
                        act = "Welcome";
                    }

                    // For example, act=butianmgr gives "UC/butianmgrPage.ascx". If no such file
                    // exists, the panel stays empty and only the menu shows.
                    string UrlStr = "UC/" + act + "Page.ascx";
                    if (File.Exists(Server.MapPath(UrlStr)))
                    {
                        // A new UserControl is created only to call LoadControl on it.
                        panDsp.Controls.Add(new UserControl().LoadControl(UrlStr));
                    }
                }
                else
                {
                    // Redirect ends the response, so lblMenu is never set for an unknown user.
                    Response.Redirect("Login.aspx");
                }
            }

            lblMenu.Text = sb.ToString();
        }

    }
}
