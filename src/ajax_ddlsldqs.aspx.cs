/*
 * Returns a bare HTML table fragment listing the leave-and-absence rows (请假外出) attached to one
 * duty record, identified by ysrjid. On a permitted POST it first inserts, updates or deletes one
 * of those rows. Nothing is written unless the cookie credentials resolve to a user. Each stored
 * row gets inputs whose ids carry the row id, and a trailing blank row takes new entries. When
 * showbtn is true, each row also gets a button that hands its current values to the client-side
 * SaveDDQJWC function.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web
{
    public partial class ajax_ddlsldqs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var ck = SiteCookie.Get();
            using (DbORM orm = new DbORM())
            {
                var ui = new Data.UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                // An ID of 0 means the cookie matched no user, and the response then stays empty.
                if (ui.ID > 0)
                {
                    // showbtn decides both whether action buttons are drawn and whether a POST is
                    // processed at all.
                    bool show = SiteFun.ToBool(SiteFun.Query("showbtn"));
                    int ysrjid = SiteFun.QueryInt("ysrjid");
                    var str = new System.Text.StringBuilder();
                    str.AppendLine("<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    str.AppendLine("<tr>");
                    // This header order must match the cell order written for every data row and
                    // for the blank row at the end.
                    str.AppendLine("<td class=\"tabletitlebg\"><b>姓名</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>职务</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>事由</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>时数或天数</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>准假(部门)人</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>离队时间</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>归队时间</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\"><b>超(误)假时(天)数</b></td>");
                    str.AppendLine("<td class=\"tabletitlebg\" style=\"border-right:0;\"><b>操作</b></td>");
                    str.AppendLine("</tr>");
                    // A change is applied only when all four hold: the request is a POST, showbtn
                    // is true, the user's group has PostDaDui, and the duty record's jgid equals
                    // the user's JigouID. Otherwise posted fields are ignored and the table is
                    // only redrawn.
                    if (SiteFun.IsPost && show && orm.GetModel<Data.Model.UserGroup>(ui.UserGroupID).PostDaDui && orm.GetModel<Data.Model.DutyRecord>(ysrjid).jgid == ui.JigouID)
                    {
                        int id = SiteFun.PostInt("id");
                        int cjss = SiteFun.PostInt("cjss");
                        DateTime gdsj = SiteFun.PostDate("gdsj");
                        DateTime ldsj = SiteFun.PostDate("ldsj");
                        string pzr = SiteFun.Post("pzr");
                        int sjts = SiteFun.PostInt("sjts");
                        string sy = SiteFun.Post("sy");
                        string xm = SiteFun.Post("xm");
                        string zw = SiteFun.Post("zw");
                        // Clearing name, position and reason together is the delete signal, as the
                        // button tooltip tells the user. The delete also matches ddysrjid, so only
                        // a row under this duty record can be removed.
                        if (string.IsNullOrEmpty(xm) && string.IsNullOrEmpty(zw) && string.IsNullOrEmpty(sy))
                        {
                            orm.DeleteModelOfWhere<Data.Model.ExtraRecordItem>("[id] = @0 AND [ddysrjid] = @1", id, ysrjid);
                            Data.OpLogData.Insert("删除了一个大队请假外出信息", ui.ID);
                        }
                        else
                        {
                            // Looked up by both id and ddysrjid. The add-row button posts id 0,
                            // and the branch below inserts whenever the loaded model's id is 0.
                            var model = orm.GetModel<Data.Model.ExtraRecordItem>("[id] = @0 AND [ddysrjid] = @1", id, ysrjid);
                            // Set explicitly so that an inserted row is linked to this duty
                            // record.
                            model.ddysrjid = ysrjid;
                            model.cjss = cjss;
                            model.gdsj = gdsj;
                            model.ldsj = ldsj;
                            model.pzr = pzr;
                            model.sjts = sjts;
                            model.sy = sy;
                            model.xm = xm;
                            model.zw = zw;
                            // Units are taken from the post as sent; the rendered selects only
                            // offer 天 and 小时.
                            model.sjtsunit = SiteFun.Post("sjtsunit");
                            model.cjssunit = SiteFun.Post("cjssunit");
                            
                            // Each path writes its own operation-log text, one for a new row and
                            // one for a change.
                            if (model.id == 0)
                            {
                                orm.Insert(model);
                                Data.OpLogData.Insert("新增了一个大队请假外出信息", ui.ID);
                            }
                            else
                            {
                                orm.Save(model);
                                Data.OpLogData.Insert("修改了一个大队请假外出信息", ui.ID);
                            }
                        }
                    }
                    // Runs after any change, so the returned table already shows it. Rows are
                    // ordered by departure time (ldsj) ascending, so an inserted row lands in date
                    // order rather than at the end.
                    foreach (var model in orm.SelectModel<Data.Model.ExtraRecordItem>(1, int.MaxValue, "[ddysrjid]=" + ysrjid, "ldsj", "ASC"))
                    {
                        str.AppendLine("<tr>");
                        // Every input id ends with model.id, e.g. qjwc_xm12 for row 12, so the
                        // row's button can read its own values. Free-text fields are HTML-encoded;
                        // numbers and dates are written as formatted values.
                        str.AppendLine("<td><input type=\"hidden\" id=\"qjwc_id" + model.id + "\" value=\"" + model.id + "\"/><input style=\"width:50px;\" id=\"qjwc_xm" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.xm) + "\" /></td>");
                        str.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_zw" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.zw) + "\" /></td>");
                        str.AppendLine("<td><input style=\"width:70px;\" id=\"qjwc_sy" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.sy) + "\" /></td>");
                        // The option equal to the stored unit is marked selected. A stored value
                        // that is neither 天 nor 小时 leaves the browser on the first option, 天.
                        str.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_sjts" + model.id + "\" type=\"text\" class=\"numberinput fvtip\" alt=\"只能输入数字\" value=\"" + model.sjts + "\" /><select id=\"qjwc_sjtsunit" + model.id + "\"><option value=\"天\"" + (model.sjtsunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (model.sjtsunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>");
                        str.AppendLine("<td><input style=\"width:65px;\" id=\"qjwc_pzr" + model.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(model.pzr) + "\" /></td>");
                        // The departure picker adds a maxDate limit to its format; the return-time
                        // picker on the next line has only the format.
                        str.AppendLine("<td><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"qjwc_ldsj" + model.id + "\" type=\"text\" value=\"" + model.ldsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        str.AppendLine("<td><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"qjwc_gdsj" + model.id + "\" type=\"text\" value=\"" + model.gdsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        str.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_cjss" + model.id + "\" type=\"text\" class=\"numberinput fvtip\" alt=\"只能输入数字\" value=\"" + model.cjss + "\" /><select id=\"qjwc_cjssunit" + model.id + "\"><option value=\"天\"" + (model.cjssunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (model.cjssunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>");
                        if (show)
                        {
                            // Arguments in order: record id, row id, name, position, reason,
                            // duration, approver, departure, return, overtime, the two units, then
                            // show as text, which C# renders as True or False.
                            str.AppendLine("<td style=\"border-right:0;\"><input type=\"button\" onclick=\"javascript:SaveDDQJWC(" + ysrjid + ", document.getElementById('qjwc_id" + model.id + "').value, document.getElementById('qjwc_xm" + model.id + "').value, document.getElementById('qjwc_zw" + model.id + "').value, document.getElementById('qjwc_sy" + model.id + "').value, document.getElementById('qjwc_sjts" + model.id + "').value, document.getElementById('qjwc_pzr" + model.id + "').value,document.getElementById('qjwc_ldsj" + model.id + "').value,document.getElementById('qjwc_gdsj" + model.id + "').value,document.getElementById('qjwc_cjss" + model.id + "').value, $('#qjwc_sjtsunit" + model.id + " option:selected').val(), $('#qjwc_cjssunit" + model.id + " option:selected').val(), '" + show + "');\" class=\"vtip\" alt=\"将姓名和职务、事由都清空后点此按钮即可删除这一行\" value=\"修改/删除\"/></td>");
                        } else {
                            // Without showbtn the action column shows a placeholder, so rows stay
                            // read-only.
                            str.AppendLine("<td style=\"border-right:0;\">--</td>");
                        }
                        str.AppendLine("</tr>");
                    }

                    str.AppendLine("<tr>");
                    // The blank row uses fixed newqjwc_ ids rather than a row id. Numeric fields
                    // start at 0 and both date fields start empty.
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_xm\" type=\"text\" value=\"\" /></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_zw\" type=\"text\" value=\"\" /></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:70px;\"  id=\"newqjwc_sy\" type=\"text\" value=\"\" /></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_sjts\" type=\"text\" class=\"numberinput fvtip\" alt=\"只能输入数字\" value=\"0\" /><select id=\"newqjwc_sjtsunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:65px;\" id=\"newqjwc_pzr\" type=\"text\" value=\"\" /></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"newqjwc_ldsj\" type=\"text\" value=\"\" /></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"newqjwc_gdsj\" type=\"text\" value=\"\" /></td>");
                    str.AppendLine("<td style= \"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select id=\"newqjwc_cjssunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>");
                    if (show)
                    {
                        // Passes 0 as the row id, so a permitted POST takes the insert path.
                        str.AppendLine("<td style= \"border-bottom:0;border-right:0;\"><input type=\"button\" onclick=\"javascript:SaveDDQJWC(" + ysrjid + ", 0, $('#newqjwc_xm').val(), $('#newqjwc_zw').val(), $('#newqjwc_sy').val(), $('#newqjwc_sjts').val(), $('#newqjwc_pzr').val(), $('#newqjwc_ldsj').val(), $('#newqjwc_gdsj').val(), $('#newqjwc_cjss').val(), $('#newqjwc_sjtsunit option:selected').val(), $('#newqjwc_cjssunit option:selected').val(), '" + show + "');\" value=\"增加一行\"/></td>");
                    } else {
                        str.AppendLine("<td style= \"border-bottom:0;border-right:0;\">--</td>");
                    }

                    str.AppendLine("</tr>");
                    str.AppendLine("</table>");
                    // The whole table is written in one call, only after every row has been built.
                    Response.Write(str.ToString());
                }
            }
        }
    }
}
