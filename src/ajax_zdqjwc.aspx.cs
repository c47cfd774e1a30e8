/*
 * Returns an HTML table fragment listing the leave and outing entries attached to one diary
 * record, chosen by the ysrjid query value. When an add, edit or delete is posted, that change is
 * applied first. Nothing is written unless the cookie resolves to a user with a positive ID. Each
 * stored entry becomes a row of inputs whose element ids end with the entry id, and its button
 * passes those inputs to the client function SaveZDQJWC. A final blank row does the same with id 0
 * to add an entry. The showbtn flag decides both whether buttons appear and whether a post may
 * change data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Data;
using PRIVOVIO.Core;
using PRIVOVIO.Data.Model;
using System.Text;

namespace PRIVOVIO.Web
{
    /// <summary>
    /// 中队请假外出
    /// </summary>
    public class ajax_zdqjwc : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteCookieModel cookieModel = SiteCookie.Get();
            using (DbORM orm = new DbORM())
            {
                UserInfo userModel = new UserInfoData(orm).CheckUserInfo(cookieModel.Username, SiteFun.Encryption(cookieModel.Password));
                if (userModel.ID > 0)
                {
                    // showbtn gates the writes below and decides whether rows get buttons. Its
                    // bool text, "True" or "False", is echoed into every button call.
                    bool showbtn = SiteFun.ToBool(SiteFun.Query("showbtn"));
                    // Id of the CompanyDiary record that owns the entries. Every read, update and
                    // delete below is limited to it.
                    int ysrjid = SiteFun.QueryInt("ysrjid");
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>姓名</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>职务</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>事由</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>时数或天数</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>准假(部门)人</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>离队时间</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>归队时间</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\"><b>超(误)假时(天)数</b></td>");
                    sb.AppendLine("<td class=\"tabletitlebg\" style=\"border-right:0;\"><b>操作</b></td>");
                    sb.AppendLine("</tr>");
                    // A change is applied only when all of these hold: the request is a POST,
                    // showbtn is set, the user's group has PostZhongDui, and the diary's jgid
                    // equals the user's JigouID. Any other request only renders the table.
                    if (SiteFun.IsPost && showbtn && orm.GetModel<UserGroup>(userModel.UserGroupID).PostZhongDui && orm.GetModel<CompanyDiary>(ysrjid).jgid == userModel.JigouID)
                    {
                        int delID = SiteFun.PostInt("id");
                        int cjss = SiteFun.PostInt("cjss");
                        DateTime gdsj = SiteFun.PostDate("gdsj");
                        DateTime ldsj = SiteFun.PostDate("ldsj");
                        string pzr = SiteFun.Post("pzr");
                        int sjts = SiteFun.PostInt("sjts");
                        string sy = SiteFun.Post("sy");
                        string xm = SiteFun.Post("xm");
                        string zw = SiteFun.Post("zw");
                        // Clearing name, position and reason together is the delete signal, as the
                        // row button's tip tells the user. The other posted fields are ignored in
                        // that case.
                        if (string.IsNullOrEmpty(xm) && string.IsNullOrEmpty(zw) && string.IsNullOrEmpty(sy))
                        {
                            // The zdysrjid condition limits the delete to entries of this diary,
                            // even when the posted id belongs to another one.
                            orm.DeleteModelOfWhere<SquadronVisitRecord>("[id] = @0 AND [zdysrjid] = @1", delID, ysrjid);
                            OpLogData.Insert("删除了一个中队请假外出信息", userModel.ID);
                        }
                        else
                        {
                            // The lookup also requires this diary's id. The blank row posts id 0,
                            // which matches no entry; the model then has id 0 and is inserted
                            // below. A matching entry is overwritten field by field.
                            SquadronVisitRecord model = orm.GetModel<SquadronVisitRecord>("[id] = @0 AND [zdysrjid] = @1", delID, ysrjid);
                            // Setting zdysrjid ties a newly inserted entry to this diary.
                            model.zdysrjid = ysrjid;
                            model.cjss = cjss;
                            model.gdsj = gdsj;
                            model.ldsj = ldsj;
                            model.pzr = pzr;
                            model.sjts = sjts;
                            model.sy = sy;
                            model.xm = xm;
                            model.zw = zw;
                            model.sjtsunit = SiteFun.Post("sjtsunit");
                            model.cjssunit = SiteFun.Post("cjssunit");
                            // The id decides between insert and save, and the log text records
                            // which one happened.
                            if (model.id == 0)
                            {
                                orm.Insert<SquadronVisitRecord>(model);
                                OpLogData.Insert("新增了一个中队请假外出信息", userModel.ID);
                            }
                            else
                            {
                                orm.Save<SquadronVisitRecord>(model);
                                OpLogData.Insert("修改了一个中队请假外出信息", userModel.ID);
                            }
                        }
                    }
                    // Reads after any change, so the rendered rows already show the added, edited
                    // or removed entry. Rows are ordered by ldsj ascending.
                    foreach (PRIVOVIO.Data.Model.SquadronVisitRecord model in orm.SelectModel<SquadronVisitRecord>(1, int.MaxValue, "[zdysrjid]=" + ysrjid, "ldsj", "ASC"))
                    {
                        sb.AppendLine("<tr>");
                        // Each input id is a prefix plus the entry id, such as qjwc_xm12 for entry
                        // 12, which lets that row's button find its own inputs. Text fields go
                        // through SiteFun.HtmlEncode before being placed in value attributes.
                        sb.AppendLine("<td><input type=\"hidden\" id=\"qjwc_id" + model.id + "\" value=\"" + model.id + "\"/><input style=\"width:50px;\" id=\"qjwc_xm" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.xm) + "\" /></td>");
                        sb.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_zw" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.zw) + "\" /></td>");
                        sb.AppendLine("<td><input style=\"width:70px;\" id=\"qjwc_sy" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.sy) + "\" /></td>");
                        // Each unit select marks the option equal to the stored unit. A stored
                        // unit that matches neither option leaves none marked, so the browser
                        // shows the first option.
                        sb.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_sjts" + model.id + "\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + model.sjts + "\" /><select id=\"qjwc_sjtsunit" + model.id + "\"><option value=\"天\"" + (model.sjtsunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (model.sjtsunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>");
                        sb.AppendLine("<td><input style=\"width:70px;\" id=\"qjwc_pzr" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.pzr) + "\" /></td>");
                        // Both times are written as yyyy-MM-dd HH:mm:ss, the same format their
                        // pickers use. The leave-time picker also gets a maxDate limit that the
                        // return-time picker does not.
                        sb.AppendLine("<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"qjwc_ldsj" + model.id + "\" type=\"text\" value=\"" + model.ldsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        sb.AppendLine("<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"qjwc_gdsj" + model.id + "\" type=\"text\" value=\"" + model.gdsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        sb.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_cjss" + model.id + "\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + model.cjss + "\" /><select id=\"qjwc_cjssunit" + model.id + "\"><option value=\"天\"" + (model.cjssunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (model.cjssunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>");
                        if (showbtn)
                        {
                            // Arguments in order: diary id, entry id, name, position, reason,
                            // count, approver, leave time, return time, overdue count, the two
                            // units, then the showbtn text. Each value is read from this row's
                            // inputs at click time.
                            sb.AppendLine("<td style=\"border-right:0;\"><input type=\"button\" onclick=\"javascript:SaveZDQJWC(" + ysrjid + ", $('#qjwc_id" + model.id + "').val(), $('#qjwc_xm" + model.id + "').val(), $('#qjwc_zw" + model.id + "').val(), $('#qjwc_sy" + model.id + "').val(), $('#qjwc_sjts" + model.id + "').val(), $('#qjwc_pzr" + model.id + "').val(), $('#qjwc_ldsj" + model.id + "').val(), $('#qjwc_gdsj" + model.id + "').val(), $('#qjwc_cjss" + model.id + "').val(), $('#qjwc_sjtsunit" + model.id + " option:selected').val(), $('#qjwc_cjssunit" + model.id + " option:selected').val(), '" + showbtn + "');\" class=\"vtip\" alt=\"将姓名和职务、事由都清空后点此按钮即可删除这一行\" value=\"修改/删除\"/></td>");
                        }
                        else
                        {
                            // Without showbtn, a dash replaces the button, and any post is ignored
                            // by the check above.
                            sb.AppendLine("<td style=\"border-right:0;\">--</td>");
                        }
                        sb.AppendLine("</tr>");
                    }
                    // The blank row for adding uses ids with the newqjwc_ prefix and no entry id.
                    // Both count fields start at 0.
                    sb.AppendLine("<tr>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_xm\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_zw\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:70px;\" id=\"newqjwc_sy\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select id=\"newqjwc_sjtsunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:70px;\" id=\"newqjwc_pzr\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"newqjwc_ldsj\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"newqjwc_gdsj\" type=\"text\" value=\"\" /></td>");
                    sb.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select id=\"newqjwc_cjssunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>");
                    if (showbtn)
                    {
                        // Passes 0 as the entry id, so the resulting post takes the insert path
                        // above.
                        sb.AppendLine("<td style= \"border-bottom:0;border-right:0;\"><input type=\"button\" onclick=\"javascript:SaveZDQJWC(" + ysrjid + ", 0, $('#newqjwc_xm').val(), $('#newqjwc_zw').val(), $('#newqjwc_sy').val(), $('#newqjwc_sjts').val(), $('#newqjwc_pzr').val(), $('#newqjwc_ldsj').val(), $('#newqjwc_gdsj').val(), $('#newqjwc_cjss').val(), $('#newqjwc_sjtsunit option:selected').val(), $('#newqjwc_cjssunit option:selected').val(), '" + showbtn + "');\" value=\"增加一行\"/></td>");
                    }
                    else
                    {
                        sb.AppendLine("<td style= \"border-bottom:0;border-right:0;\">--</td>");
                    }
                    sb.AppendLine("</tr>");
                    sb.AppendLine("</table>");
                    // The table is written only for a user with a positive ID. Any other request
                    // gets an empty body from this handler.
                    Response.Write(sb.ToString());
                }                
            }
        }
    }
}
