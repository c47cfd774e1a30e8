/*
 * Returns an HTML table fragment listing the SquadronInspection rows linked to one CompanyDiary id
 * (the ysrjid query value), after first applying any posted add, edit or delete. The user is
 * checked again from the site cookie on every request, and an unmatched user gets an empty
 * response. A POST is honoured only when showbtn is true, the user's group has PostZhongDui, and
 * the CompanyDiary's jgid equals the user's JigouID. The change is written before the rows are
 * read, so the returned table already shows it. Each row's button calls the client function
 * SaveZDCPCS with ysrjid, the row id and that row's current input values.
 */
using System;
using System.Web;
using System.Text;
using System.Data.SqlClient;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web
{
    /// <summary>
    /// 中队查铺查哨
    /// </summary>
    public class SquadronInspectionPage : System.Web.UI.Page
    {
        /// <summary>
        /// 加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteCookieModel cookie = SiteCookie.Get();
            using (DbORM db = new DbORM())
            {
                // The cookie password goes through SiteFun.Encryption before the lookup. The ID >
                // 0 test below guards everything, so a failed check writes nothing at all.
                UserInfo UserDb = new UserInfoData(db).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));
                if (UserDb.ID > 0)
                {
                    // showbtn decides both whether buttons render and whether a POST is applied.
                    // It is also passed back as text in every button call.
                    bool showbtn = SiteFun.ToBool(SiteFun.Query("showbtn"));
                    int ysrjid = SiteFun.QueryInt("ysrjid");

                    #region 填充数据表

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td class=\"tabletitlebg\" width=\"120\"><b>检查人</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" width=\"200\"><b>时间</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>检查情况</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"120\"><b>操作</b></td>");
                    sb.AppendLine("</tr>");
                    // The && chain short-circuits left to right, so the two GetModel lookups run
                    // only for POSTs with showbtn set. All four conditions must hold or the post
                    // is ignored and only the list is shown.
                    if (SiteFun.IsPost && showbtn && db.GetModel<UserGroup>(UserDb.UserGroupID).PostZhongDui && db.GetModel<CompanyDiary>(ysrjid).jgid == UserDb.JigouID)
                    {
                        int id = SiteFun.PostInt("id");
                        string jcr = SiteFun.Post("jcr");
                        DateTime sj = SiteFun.PostDate("sj");
                        string qk = SiteFun.Post("qk");
                        // A blank jcr together with a blank qk means delete, whatever sj holds.
                        // The delete matches both id and zdysrjid, so an id under a different
                        // diary removes nothing.
                        if (string.IsNullOrEmpty(jcr) && string.IsNullOrEmpty(qk))
                        {
                            db.DeleteModelOfWhere<SquadronInspection>("[id] = @0 AND [zdysrjid] = @1", id, ysrjid);
                            OpLogData.Insert("删除了一个中队查铺查哨信息", UserDb.ID);
                        }
                        else
                        {
                            // The code relies on this id plus zdysrjid lookup returning a record
                            // even when nothing matches. A record whose id is 0 (for example, from
                            // the add row, which posts id 0) takes the insert branch below.
                            SquadronInspection cpcs = db.GetModel<SquadronInspection>("[id] = @0 AND [zdysrjid] = @1", id, ysrjid);
                            // zdysrjid is set again so that a newly inserted record is linked to
                            // this diary.
                            cpcs.zdysrjid = ysrjid;
                            cpcs.jcr = jcr;
                            cpcs.sj = sj;
                            cpcs.jcqk = qk;
                            if (cpcs.id == 0)
                            {
                                db.Insert(cpcs);
                                OpLogData.Insert("新增了一个中队查铺查哨信息", UserDb.ID);
                            }
                            else
                            {
                                db.Save(cpcs);
                                OpLogData.Insert("修改了一个中队查铺查哨信息", UserDb.ID);
                            }
                        }
                    }
                    // Page 1 with a page size of int.MaxValue reads every row for this diary,
                    // ordered by sj ascending so the oldest check comes first.
                    var cpcss = db.SelectModel<SquadronInspection>(1, int.MaxValue, "[zdysrjid]=" + ysrjid, "sj", "ASC");
                    foreach (SquadronInspection cpcs in cpcss)
                    {
                        sb.AppendLine("<tr>");
                        // Element ids end with the row id (cpcs_jcr12 for id 12), so each row's
                        // button reads only its own inputs. Text values are HtmlEncoded before
                        // being placed in attributes or the textarea.
                        sb.AppendLine("<td width=\"120\"><input  type=\"hidden\" id=\"cpcs_id" + cpcs.id + "\" value=\"" + cpcs.id + "\"/><input style=\"width:105px;\" id=\"cpcs_jcr" + cpcs.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(cpcs.jcr) + "\" /></td>");
                        // The stored time is printed in the same yyyy-MM-dd HH:mm:ss format the
                        // date picker uses, and the picker's maxDate limits choices to the present
                        // or earlier.
                        sb.AppendLine("<td width=\"200\"><input style=\"width:180px;\" id=\"cpcs_sj" + cpcs.id + "\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d %H:%m:%s'})\" type=\"text\" value=\"" + cpcs.sj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        sb.AppendLine("<td><textarea id=\"cpcs_jcqk" + cpcs.id + "\" rows=\"2\" style=\"width:430px;\">" + SiteFun.HtmlEncode(cpcs.jcqk) + "</textarea></td>");
                        if (showbtn)
                        {
                            // The tooltip tells users that clearing the inspector and situation
                            // fields deletes the row, which matches the delete branch above.
                            sb.AppendLine("<td style=\"border-right:0;\" width=\"120\"><input type=\"button\" onclick=\"javascript:SaveZDCPCS(" + ysrjid + ", document.getElementById('cpcs_id" + cpcs.id + "').value, document.getElementById('cpcs_jcr" + cpcs.id + "').value, document.getElementById('cpcs_sj" + cpcs.id + "').value, document.getElementById('cpcs_jcqk" + cpcs.id + "').value, '" + showbtn + "');\" class=\"vtip\" alt=\"将检查人和检查情况清空后点此按钮即可删除这一行\" value=\"修改/删除\"/></td>");
                        }
                        else
                        {
                            sb.AppendLine("<td style=\"border-right:0;\" width=\"120\">--</td>");
                        }
                        sb.AppendLine("</tr>");
                    }

                    // A blank entry row always closes the table. Its button sends id 0, which
                    // leads to the insert path.
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td style=\"border-bottom:0;\" width=\"120\"><input style=\"width:105px;\" id=\"cpcs_newjcr\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\" width=\"200\"><input style=\"width:180px;\" id=\"cpcs_newsj\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d %H:%m:%s'})\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><textarea id=\"cpcs_newjcqk\" rows=\"2\" style=\"width:430px;\"></textarea></td>");
                    if (showbtn)
                    {
                        sb.AppendLine("<td style= \"border-bottom:0;border-right:0;\" width=\"120\"><input type=\"button\" onclick=\"javascript:SaveZDCPCS(" + ysrjid + ", 0, document.getElementById('cpcs_newjcr').value, document.getElementById('cpcs_newsj').value, document.getElementById('cpcs_newjcqk').value, '" + showbtn + "');\" value=\"增加一行\"/></td>");
                    }
                    else
                    {
                        sb.AppendLine("<td style= \"border-bottom:0;border-right:0;\" width=\"120\">--</td>");
                    }
                    sb.AppendLine("</tr>");
                    sb.AppendLine("</table>");
                    // The finished fragment is written directly to the response.
                    Response.Write(sb.ToString());

                    #endregion
                }
            }
        }
    }
}
