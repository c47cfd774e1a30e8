/*
 * Serves an HTML table fragment listing the temporary relative rows of one diary entry, chosen by
 * ysrjid from the query string, after first applying any posted add, edit or delete. A reply is
 * written only when the cookie's user name and password match a user; otherwise the response stays
 * empty. The post is handled before the list query, so the returned rows already show the change.
 * Each row's button passes its own field values to the client function SaveZDZDLSLDQS.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web
{
    public class SquadronRelativesAjax : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteCookieModel model = SiteCookie.Get();

            using (DbORM dbOrm = new DbORM())
            {
                // The cookie's password goes through SiteFun.Encryption before the lookup. A
                // result whose ID is not above 0 is treated as no match, and nothing at all is
                // written for it.
                UserInfo user = new PRIVOVIO.Data.UserInfoData(dbOrm).CheckUserInfo(model.Username, SiteFun.Encryption(model.Password));
                if (user.ID > 0)
                {
                    // showbtn decides two things: whether a post may change data, and whether
                    // action buttons or "--" are rendered. ysrjid selects the diary whose rows are
                    // listed and changed.
                    bool showbtn = SiteFun.ToBool(SiteFun.Query("showbtn"));
                    int ysrjid = SiteFun.QueryInt("ysrjid");

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td class=\"tabletitlebg\" width=\"150\"><b>官兵姓名</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" width=\"150\"><b>亲属姓名</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>关系</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" width=\"150\"><b>来队时间</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" width=\"150\"><b>离队时间</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"120\"><b>操作</b></td>");
                    sb.AppendLine("</tr>");

                    // A change is applied only when all of these hold: the request is a post,
                    // showbtn is on, the user's group has PostZhongDui set, and the diary's jgid
                    // equals user.JigouID. The && chain short-circuits, so the two database
                    // lookups run only after the first two checks pass.
                    if(SiteFun.IsPost && showbtn && dbOrm.GetModel<UserGroup>(user.UserGroupID).PostZhongDui && dbOrm.GetModel<CompanyDiary>(ysrjid).jgid == user.JigouID)
                    {
                        int id = SiteFun.PostInt("id");
                        string gbxm = SiteFun.Post("gbxm");
                        string gx = SiteFun.Post("gx");
                        string qsxm = SiteFun.Post("qsxm");
                        DateTime laidsj = SiteFun.PostDate("laidsj");
                        DateTime lidsj = SiteFun.PostDate("lidsj");

                        // Clearing all three text fields is the delete signal, and the button's
                        // tooltip tells the user this. The dates are ignored in that case. The
                        // delete matches both id and zdysrjid, so only a row of this diary can be
                        // removed.
                        if (string.IsNullOrEmpty(gbxm) && string.IsNullOrEmpty(gx) && string.IsNullOrEmpty(qsxm))
                        {
                            dbOrm.DeleteModelOfWhere<SquadronTempRelative>("[id] = @0 AND [zdysrjid] = @1", id, ysrjid);
                            OpLogData.Insert("删除了一个中队临时来队亲戚信息", user.ID);
                        }
                        else
                        {
                            // The lookup is scoped to this diary as well. The returned model is
                            // used without a null check, and an id of 0 is taken as a row not yet
                            // stored. That is how the blank entry row, which always posts id 0,
                            // becomes an insert, while an existing row's id becomes an update.
                            SquadronTempRelative m = dbOrm.GetModel<SquadronTempRelative>("[id] = @0 AND [zdysrjid] = @1", id, ysrjid);
                            m.zdysrjid = ysrjid;
                            m.gbxm = gbxm;
                            m.gx = gx;
                            m.laidsj = laidsj;
                            m.lidsj = lidsj;
                            m.qsxm = qsxm;
                            if(m.id==0)
                            {
                                dbOrm.Insert(m);
                                OpLogData.Insert("新增了一个中队临时来队亲戚信息", user.ID);
                            }
                            else
                            {
                                dbOrm.Save(m);
                                OpLogData.Insert("修改了一个中队临时来队亲戚信息", user.ID);
                            }
                        }
                    }

                    // Page 1 with int.MaxValue as the page size returns every row of the diary in
                    // one page, ordered by laidsj ascending.
                    DbModelList<SquadronTempRelative> list = dbOrm.SelectModel<SquadronTempRelative>(1, int.MaxValue, "[zdysrjid]=" + ysrjid, "laidsj", "ASC");
                    foreach (SquadronTempRelative m in list)
                    {
                        sb.AppendLine("<tr>");
                        // Every input id carries the row id as a suffix, e.g. zdlsldqs_gbxm12 for
                        // row 12. This lets that row's button read its own fields by id, and the
                        // hidden input holds the id itself. Text values are HTML-encoded, and
                        // dates use the same format the pickers produce.
                        sb.AppendLine("<td width=\"150\"><input type=\"hidden\" id=\"zdlsldqs_id"+m.id+"\" value=\""+m.id+"\"/><input style=\"width:140px;\" id=\"zdlsldqs_gbxm" + m.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.gbxm) + "\" /></td>");
                        sb.AppendLine("<td width=\"150\"><input style=\"width:140px;\" id=\"zdlsldqs_qsxm" + m.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.qsxm) + "\" /></td>");
                        sb.AppendLine("<td><input style=\"width:120px;\" id=\"zdlsldqs_gx" + m.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.gx) + "\" /></td>");
                        // The arrival picker is given a maxDate option and the departure picker is
                        // not, so the two fields are limited differently on the client.
                        sb.AppendLine("<td width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"zdlsldqs_laidsj" + m.id + "\" type=\"text\" value=\"" + m.laidsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        sb.AppendLine("<td width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"zdlsldqs_lidsj" + m.id + "\" type=\"text\" value=\"" + m.lidsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        if (showbtn)
                        {
                            // The arguments go in the order ysrjid, id, gbxm, gx, qsxm, laidsj,
                            // lidsj, showbtn, which differs from the column order, where qsxm
                            // comes before gx. The call and the handler must stay in step. showbtn
                            // is written as bool text, True or False.
                            sb.AppendLine("<td style=\"border-right:0;\" width=\"120\"><input type=\"button\" onclick=\"javascript:SaveZDZDLSLDQS(" + ysrjid + ", document.getElementById('zdlsldqs_id" + m.id + "').value, document.getElementById('zdlsldqs_gbxm" + m.id + "').value, document.getElementById('zdlsldqs_gx" + m.id + "').value, document.getElementById('zdlsldqs_qsxm" + m.id + "').value, document.getElementById('zdlsldqs_laidsj" + m.id + "').value, document.getElementById('zdlsldqs_lidsj" + m.id + "').value, '" + showbtn + "');\" class=\"vtip\" alt=\"将官兵姓名和亲属姓名、关系都清空后点此按钮即可删除这一行\" value=\"修改/删除\"/></td>");
                        }
                        else
                        {
                             sb.AppendLine("<td style=\"border-right:0;\" width=\"120\">--</td>");   
                        }
                        sb.AppendLine("</tr>");
                    }

                    // A blank trailing row is always rendered for new entries. Since only one such
                    // row exists, its inputs use fixed newzdlsldqs_ ids, and its button sends 0 as
                    // the id so the post path inserts.
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td style=\"border-bottom:0;\" width=\"150\"><input style=\"width:140px;\" id=\"newzdlsldqs_gbxm\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\" width=\"150\"><input style=\"width:140px;\" id=\"newzdlsldqs_qsxm\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:120px;\" id=\"newzdlsldqs_gx\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\" width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"newzdlsldqs_laidsj\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\" width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"newzdlsldqs_lidsj\" type=\"text\" value=\"\" /></td>");
                    if (showbtn)
                    {
                        sb.AppendLine("<td style= \"border-bottom:0;border-right:0;\" width=\"120\"><input type=\"button\" onclick=\"javascript:SaveZDZDLSLDQS(" + ysrjid + ", 0, document.getElementById('newzdlsldqs_gbxm').value, document.getElementById('newzdlsldqs_gx').value, document.getElementById('newzdlsldqs_qsxm').value, document.getElementById('newzdlsldqs_laidsj').value, document.getElementById('newzdlsldqs_lidsj').value, '" + showbtn + "');\" value=\"增加一行\"/></td>");
                    }
                    else
                    {
                        sb.AppendLine("<td style= \"border-bottom:0;border-right:0;\" width=\"120\">--</td>");
                    }
                    sb.AppendLine("</tr>");
                    sb.AppendLine("</table>");

                    Response.Write(sb.ToString());
                }
            }
        }
    }
}
