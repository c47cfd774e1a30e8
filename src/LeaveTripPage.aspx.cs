/*
 * Builds an HTML table fragment of LeaveTripRecord rows for the DetachmentWeeklyDiary whose id
 * arrives as the ysrjid query value, and writes it straight into the response. A POST to the same
 * page first inserts, updates or deletes one row. The rendered buttons call SaveZHIDQJWC in the
 * browser with the row's input values, which come back as the id, xm, zw, sy, sjts, pzr, ldsj,
 * gdsj, cjss and unit fields read by the POST branch. Nothing is written unless the cookie's
 * credentials match a user, and changes need the showbtn flag, the group's PostZhiDui right and a
 * diary in the user's own institution.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Core;

namespace PRIVOVIO.Web
{
    public class LeaveTripPage : System.Web.UI.Page
    {
        //登录角色权限验证
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取站点Cookie模型
            SiteCookieModel session_sitecookie = SiteCookie.Get();

            // One DbORM serves the user check, the optional change and the row listing, and is
            // disposed after the response is written.
            using (DbORM db = new DbORM())
            {
                //检查管理员账号是否有效
                UserInfo user = new UserInfoData(db).CheckUserInfo(session_sitecookie.Username, SiteFun.Encryption(session_sitecookie.Password));
                // When no user matches, the page writes nothing at all, not even the header row.
                if (user.ID > 0)
                {
                    // showbtn controls both whether the action buttons are drawn and whether a
                    // POST may change data. It is also passed back to the client in each button
                    // call.
                    bool showbtn = SiteFun.ToBool(SiteFun.Query("showbtn"));
                    int id = SiteFun.QueryInt("ysrjid");
                    var sbhtml = new StringBuilder();
                    sbhtml.AppendLine("<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                    sbhtml.AppendLine("<tr>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>姓名</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>职务</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>事由</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>时数或天数</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>准假(部门)人</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>离队时间</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>归队时间</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\"><b>超(误)假时(天)数</b></td>");
                    sbhtml.AppendLine("<td class=\"tabletitlebg\" style=\"border-right:0;\"><b>操作</b></td>");
                    sbhtml.AppendLine("</tr>");
                    // The && chain short-circuits in order, so the group and diary are loaded only
                    // for a POST with showbtn set. The jgid comparison keeps users from changing
                    // rows of a diary that belongs to another institution.
                    if (SiteFun.IsPost && showbtn && db.GetModel<UserGroup>(user.UserGroupID).PostZhiDui && db.GetModel<DetachmentWeeklyDiary>(id).jgid == user.JigouID)
                    {
                        // zid is the record id posted by a button; the blank-row button always
                        // sends 0.
                        int zid = SiteFun.PostInt("id");
                        int cjss = SiteFun.PostInt("cjss");
                        DateTime gdsj = SiteFun.PostDate("gdsj");
                        DateTime ldsj = SiteFun.PostDate("ldsj");
                        string pzr = SiteFun.Post("pzr");
                        int sjts = SiteFun.PostInt("sjts");
                        string sy = SiteFun.Post("sy");
                        string xm = SiteFun.Post("xm");
                        string zw = SiteFun.Post("zw");
                        // Clearing xm, zw and sy together is the delete signal. The other fields
                        // are ignored in that case.
                        if (string.IsNullOrEmpty(xm) && string.IsNullOrEmpty(zw) && string.IsNullOrEmpty(sy))
                        {
                            // The filter pairs the record id with the diary id, so a posted id
                            // from another diary matches no row and deletes nothing.
                            db.DeleteModelOfWhere<LeaveTripRecord>("[id] = @0 AND [zhidysrjid] = @1", zid, id);
                            OpLogData.Insert("删除一个请假外出探亲休假人员信息", user.ID);
                        }
                        else
                        {
                            // The same id-and-diary filter is used here. With zid 0, as from the
                            // blank row, the code relies on getting back a model whose id is 0,
                            // which the check below sends to Insert.
                            var model = db.GetModel<LeaveTripRecord>("[id] = @0 AND [zhidysrjid] = @1", zid, id);
                            // Setting zhidysrjid ties a newly created row to the current diary.
                            model.zhidysrjid = id;
                            model.cjss = cjss;
                            model.gdsj = gdsj;
                            model.ldsj = ldsj;
                            model.pzr = pzr;
                            model.sjts = sjts;
                            model.sy = sy;
                            model.xm = xm;
                            model.zw = zw;
                            // The unit values are stored as posted, with no check against the two
                            // offered options.
                            model.sjtsunit = SiteFun.Post("sjtsunit");
                            model.cjssunit = SiteFun.Post("cjssunit");
                            // A model id of 0 marks a row not yet stored. Any other id is an
                            // existing row of this diary, and Save overwrites it.
                            if (model.id == 0)
                            {
                                db.Insert<LeaveTripRecord>(model);
                                OpLogData.Insert("新增了一个请假外出探亲休假人员信息", user.ID);
                            }
                            else
                            {
                                db.Save<LeaveTripRecord>(model);
                                OpLogData.Insert("修改了一个请假外出探亲休假人员信息", user.ID);
                            }
                        }
                    }
                    // Page 1 with a page size of int.MaxValue returns every row in one call,
                    // sorted by ldsj ascending. id is an int, so the concatenated filter holds
                    // only a number. The listing runs after any change, so the table already shows
                    // the result of this POST.
                    foreach (var zr in db.SelectModel<LeaveTripRecord>(1, int.MaxValue, "[zhidysrjid]=" + id, "ldsj", "ASC"))
                    {
                        sbhtml.AppendLine("<tr>");
                        // Each input id ends with the record id, e.g. qjwc_xm12 for record 12.
                        // This keeps ids unique across rows, and the button in the last column
                        // reads its row's values by those ids.
                        sbhtml.AppendLine("<td><input type=\"hidden\" id=\"qjwc_id" + zr.id + "\" value=\"" + zr.id + "\"/><input style=\"width:50px;\" id=\"qjwc_xm" + zr.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(zr.xm) + "\" /></td>");
                        sbhtml.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_zw" + zr.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(zr.zw) + "\" /></td>");
                        sbhtml.AppendLine("<td><input style=\"width:70px;\" id=\"qjwc_sy" + zr.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(zr.sy) + "\" /></td>");
                        // The option whose value equals the stored unit is marked selected. If the
                        // stored value is neither option, none is marked and the browser shows the
                        // first one.
                        sbhtml.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_sjts" + zr.id + "\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + zr.sjts + "\" /><select id=\"qjwc_sjtsunit" + zr.id + "\"><option value=\"天\"" + (zr.sjtsunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (zr.sjtsunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>");
                        sbhtml.AppendLine("<td><input style=\"width:65px;\" id=\"qjwc_pzr" + zr.id + "\" type=\"text\" value=\"" + SiteFun.HtmlEncode(zr.pzr) + "\" /></td>");
                        // Only the ldsj picker sets maxDate; the gdsj picker below has no upper
                        // limit.
                        sbhtml.AppendLine("<td><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"qjwc_ldsj" + zr.id + "\" type=\"text\" value=\"" + zr.ldsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        sbhtml.AppendLine("<td><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"qjwc_gdsj" + zr.id + "\" type=\"text\" value=\"" + zr.gdsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>");
                        sbhtml.AppendLine("<td><input style=\"width:50px;\" id=\"qjwc_cjss" + zr.id + "\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + zr.cjss + "\" /><select id=\"qjwc_cjssunit" + zr.id + "\"><option value=\"天\"" + (zr.cjssunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (zr.cjssunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>");
                        if (showbtn)
                        {
                            // The arguments are the diary id, the row's id and its field values in
                            // the order the POST branch reads them, followed by showbtn rendered
                            // as True or False.
                            sbhtml.AppendLine("<td style=\"border-right:0;\"><input type=\"button\" onclick=\"javascript:SaveZHIDQJWC(" + id + ", $('#qjwc_id" + zr.id + "').val(), $('#qjwc_xm" + zr.id + "').val(), $('#qjwc_zw" + zr.id + "').val(), $('#qjwc_sy" + zr.id + "').val(), $('#qjwc_sjts" + zr.id + "').val(), $('#qjwc_pzr" + zr.id + "').val(), $('#qjwc_ldsj" + zr.id + "').val(), $('#qjwc_gdsj" + zr.id + "').val(), $('#qjwc_cjss" + zr.id + "').val(), $('#qjwc_sjtsunit" + zr.id + " option:selected').val(), $('#qjwc_cjssunit" + zr.id + " option:selected').val(), '" + showbtn + "');\" class=\"vtip\" alt=\"将姓名和职务、事由都清空后点此按钮即可删除这一行\" value=\"修改/删除\"/></td>");
                        }
                        else
                        {
                            sbhtml.AppendLine("<td style=\"border-right:0;\">--</td>");
                        }
                        sbhtml.AppendLine("</tr>");
                    }
                    // The trailing blank row is the entry form for a new record. Its ids use the
                    // newqjwc_ prefix so they never clash with the per-record ids above.
                    sbhtml.AppendLine("<tr>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_xm\" type=\"text\" value=\"\" /></td>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_zw\" type=\"text\" value=\"\" /></td>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:70px;\" id=\"newqjwc_sy\" type=\"text\" value=\"\" /></td>");
                    // The sjts and cjss inputs start at 0 so a new row posts a number even when
                    // left untouched.
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select id=\"newqjwc_sjtsunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:65px;\" id=\"newqjwc_pzr\" type=\"text\" value=\"\" /></td>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" id=\"newqjwc_ldsj\" type=\"text\" value=\"\" /></td>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:110px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" id=\"newqjwc_gdsj\" type=\"text\" value=\"\" /></td>");
                    sbhtml.AppendLine("<td style=\"border-bottom:0;\"><input style=\"width:50px;\" id=\"newqjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select id=\"newqjwc_cjssunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>");
                    if (showbtn)
                    {
                        // 0 is passed as the record id, so the server finds no existing row and
                        // takes the insert path.
                        sbhtml.AppendLine("<td style= \"border-bottom:0;border-right:0;\"><input type=\"button\" onclick=\"javascript:SaveZHIDQJWC(" + id + ", 0, $('#newqjwc_xm').val(), $('#newqjwc_zw').val(), $('#newqjwc_sy').val(), $('#newqjwc_sjts').val(), $('#newqjwc_pzr').val(), $('#newqjwc_ldsj').val(), $('#newqjwc_gdsj').val(), $('#newqjwc_cjss').val(), $('#newqjwc_sjtsunit option:selected').val(), $('#newqjwc_cjssunit option:selected').val(), '" + showbtn + "');\" value=\"增加一行\"/></td>");
                    }
                    else
                    {
                        sbhtml.AppendLine("<td style= \"border-bottom:0;border-right:0;\">--</td>");
                    }
                    sbhtml.AppendLine("</tr>");
                    sbhtml.AppendLine("</table>");
                    // The fragment is written with Response.Write rather than into a control, so
                    // the client receives the table markup directly.
                    Response.Write(sbhtml.ToString());
                }
            }
        }
    }
}
