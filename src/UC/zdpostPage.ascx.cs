/*
 * Code-behind for a user control that shows and saves one squadron's daily diary for a single
 * date, together with three child tables: inspection rows, temporary visiting relatives, and
 * leave-and-absence records. On every request, Page_Load resolves the user from the site cookie
 * and picks the diary date. It decides whether saving is allowed, loads the CompanyDiary and fills
 * the text boxes. It also builds the three child tables as raw HTML whose input names are read
 * back on post. Because Page_Load runs before btnSave_Click, the click handler relies on the
 * _zdysrj and _butianId it set. Saving writes the diary, replaces every child row, closes any
 * make-up permission used, and redirects back to the same URL.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Core;

namespace PRIVOVIO.Web.UC
{
    /// <summary>
    /// Control fields are wired to server controls of the same ID in the markup. Labels ending in
    /// hj and dkl are computed on load rather than typed.
    /// </summary>
    public class zdpostPage :UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Label LabJGmessage;
        protected TextBox rq;
        protected TextBox tq;
        protected TextBox zdld;
        protected TextBox bzrsgb;
        protected TextBox bzrszs;
        protected TextBox syrsgb;
        protected TextBox syrszs;
        protected TextBox zgrsgb;
        protected TextBox zgrszs;
        protected Label bzrshj;
        protected TextBox syrshtzxfy;
        protected Label syrshj;
        protected TextBox zgrshtzxfy;
        protected Label zgrshj;
        protected TextBox zclr;
        protected TextBox zcydrs;
        protected TextBox zcsdrs;
        protected Label zcdkl;
        protected TextBox swlr;
        protected TextBox swydrs;
        protected TextBox swsdrs;
        protected Label swdkl;
        protected TextBox xwlr;
        protected TextBox xwydrs;
        protected TextBox xwsdrs;
        protected Label xwdkl;
        protected TextBox wslr;
        protected TextBox wsydrs;
        protected TextBox wssdrs;
        protected Label wsdkl;
        protected TextBox gcqw;
        protected TextBox ryhzbbd;
        protected TextBox wqzb;
        protected Label lblCpcs;
        protected TextBox gbjiaob;
        protected TextBox gbjieb;
        protected TextBox gbjjsj;
        protected TextBox gbjjqk;
        protected TextBox bzjiaob;
        protected TextBox bzjieb;
        protected TextBox bzjjsj;
        protected TextBox bzjjqk;
        protected Label lblLsldqs;
        protected TextBox bhclqk;
        protected Label lblQjwc;
        protected TextBox sjtzqtzysx;
        protected Button btnSave;

        /// <summary>
        /// Diary being shown or edited. Page_Load replaces it on every request, so btnSave_Click
        /// sees the record for the same date and unit. An id of 0 means no row exists yet.
        /// </summary>
        public CompanyDiary _zdysrj = new CompanyDiary();
        /// <summary>
        /// Id of the approved make-up (Butian) permission matched on load. It stays 0 unless a past
        /// date is opened under a current permission. btnSave_Click marks that permission ended
        /// after saving.
        /// </summary>
        private int _butianId = 0;
        /// <summary>
        /// Public copy of the save-button visibility decided in Page_Load. It is set before
        /// DataBind so bound expressions can read it.
        /// </summary>
        public bool _showSave = true;
        /// <summary>
        /// Settings row loaded at the start of Page_Load. It is public, so it is available once
        /// loading has run.
        /// </summary>
        public setting _set = new setting();
        /// <summary>
        /// Year and week number of the diary date, computed from _zdysrj.rq just before DataBind.
        /// </summary>
        public string year = "";
        public int zhou = 0;
        /// <summary>
        /// Works in a fixed order: permission checks, then loading the record, filling the fields,
        /// computed totals and percentages, DataBind, and finally the three HTML child tables.
        /// Later steps read btnSave.Visible, so its value must be settled first.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            bool showsave = true;
            bool isbutian = false;
            using (DbORM orm = new DbORM())
            {
                // One DbORM is opened for the whole load and disposed at the end of the using
                // block. Every query below shares it.
                _set = orm.GetModel<setting>();
                DateTime qDate = SiteFun.QueryDate("rq");
                SiteCookieModel scm = SiteCookie.Get();
                // The user is looked up again on every request from the cookie's name and
                // encrypted password. Group and organization both come from this record.
                UserInfo me = new UserInfoData(orm).CheckUserInfo(scm.Username, SiteFun.Encryption(scm.Password));
                UserGroup ugp = orm.GetModel<UserGroup>(me.UserGroupID);
                Organization ji = orm.GetModel<Organization>(me.JigouID);
                LabJGmessage.Text = ji.Name;
                // Saving is hidden if the group may not post squadron diaries, or if a jgid query
                // value points to another unit. Other units' diaries can be viewed but not edited.
                if (!ugp.PostZhongDui || (SiteFun.QueryInt("jgid") > 0 && SiteFun.QueryInt("jgid") != me.JigouID)) //不可填写中队日记，或不是本单位的日记
                    showsave = false;
                DateTime dtNow = DateTime.Now;
                // Past dates can only be edited under a make-up permission. It must match this
                // user and exact date, be verified and not yet ended, and have the current time
                // between StartTime and EndTime.
                if (qDate.Date < dtNow.Date)//查看今天之前
                {
                    Butian bt = orm.GetModel<Butian>("[UserInfoID] = " + me.ID.ToString() + " AND [BuTime] = '" + qDate.Date.ToString() + "' AND [IsVerify] = 1 AND [IsEnd] = 0 AND [StartTime] <= '" + DateTime.Now.ToString()+"' AND [EndTime] >= '"+ DateTime.Now.ToString()+"'");
                    _butianId = bt.ID;
                    if (bt.ID == 0)//不是补填
                        showsave = false;
                    // This is set for any past date, even without a permission. It only reaches
                    // the record when a new diary is created, which requires saving to be allowed.
                    isbutian = true;
                }
                // Opening today or a future date works on the day before it. With rq set to day D,
                // the diary for D-1 is loaded or created. A past date under make-up is used as
                // given, without this shift.
                if (qDate.Date >= dtNow.Date)
                {
                    qDate = qDate.AddDays(-1); 
                    if (ugp.IsHR)//是否是节假日值班用户
                    {//是否在允许时间操作
                        // Holiday-duty groups may only save when the hour is at least SHR and
                        // below EHR. With SHR 8 and EHR 18, saving is allowed from 08:00 to 17:59
                        // and hidden from 18:00.
                        if (dtNow.Hour < ugp.SHR || dtNow.Hour >= ugp.EHR)//不在节假日值班的时间内 就不可以操作
                            showsave = false;
                    }
                }
                btnSave.Visible = showsave;
                _showSave = showsave;
                // When jgid is positive, it selects which unit's diary to load. Otherwise the
                // user's own unit is used, which is the only one they can create for.
                int jgid = SiteFun.QueryInt("jgid");
                //查询有没有记录
                _zdysrj = orm.GetModel<CompanyDiary>("[rq] = '" + qDate.Date.ToString() + "' AND [jgid] = " + (jgid > 0 ? jgid : me.JigouID));
                // An existing record keeps its stored date and unit, and the unit name is shown
                // from the record itself. The button then reads 修改 instead of 新建.
                if (_zdysrj.id > 0)
                {
                    rq.Text = _zdysrj.rq.ToString("yyyy-MM-dd");
                    btnSave.Text = "修改";
                    LabJGmessage.Text = orm.GetModel<Organization>(_zdysrj.jgid).Name;
                }
                else //如果没有记录 分为能修改和不能修改
                {
                    // When no record exists and saving is hidden, _zdysrj stays as GetModel
                    // returned it. The fields below then show its defaults and nothing is
                    // prefilled.
                    if (showsave)
                    {
                        rq.Text = qDate.ToString("yyyy-MM-dd");
                        _zdysrj.jgid = me.JigouID;
                        _zdysrj.yhid = me.ID;
                        _zdysrj.isbutian = isbutian;
                        _zdysrj.rq = qDate.Date;
                        btnSave.Text = "新建";
                    }
                }
                //赋值
                bhclqk.Text = _zdysrj.bhclqk;
                bzjiaob.Text = _zdysrj.bzjiaob;
                bzjieb.Text = _zdysrj.bzjieb;
                bzjjqk.Text = _zdysrj.bzjjqk;
                // Handover times are shown only for stored records. This leaves the boxes blank on
                // a new diary instead of printing a default DateTime.
                if (_zdysrj.id > 0)
                    bzjjsj.Text = _zdysrj.bzjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                bzrsgb.Text = _zdysrj.bzrsgb.ToString();
                bzrszs.Text = _zdysrj.bzrszs.ToString();
                gbjiaob.Text = _zdysrj.gbjiaob;
                gbjieb.Text = _zdysrj.gbjieb;
                gbjjqk.Text = _zdysrj.gbjjqk;
                if (_zdysrj.id > 0)
                    gbjjsj.Text = _zdysrj.gbjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                gcqw.Text = _zdysrj.gcqw;
                ryhzbbd.Text = _zdysrj.ryhzbbd;
                sjtzqtzysx.Text = _zdysrj.sjtzqtzysx;
                swlr.Text = _zdysrj.swlr;
                swsdrs.Text = _zdysrj.swsdrs.ToString();
                swydrs.Text = _zdysrj.swydrs.ToString();

                syrsgb.Text = _zdysrj.syrsgb.ToString();
                syrshtzxfy.Text = _zdysrj.syrshtzxfy.ToString();
                syrszs.Text = _zdysrj.syrszs.ToString();
                tq.Text = _zdysrj.tq;
                wqzb.Text = _zdysrj.wqzb;
                wslr.Text = _zdysrj.wslr;
                wssdrs.Text = _zdysrj.wssdrs.ToString();
                wsydrs.Text = _zdysrj.wsydrs.ToString();
                xwlr.Text = _zdysrj.xwlr;
                xwsdrs.Text = _zdysrj.xwsdrs.ToString();
                xwydrs.Text = _zdysrj.xwydrs.ToString();
                zclr.Text = _zdysrj.zclr;
                zcsdrs.Text = _zdysrj.zcsdrs.ToString();
                zcydrs.Text = _zdysrj.zcydrs.ToString();
                zdld.Text = _zdysrj.zdld;
                zgrsgb.Text = _zdysrj.zgrsgb.ToString();
                zgrshtzxfy.Text = _zdysrj.zgrshtzxfy.ToString();
                zgrszs.Text = _zdysrj.zgrszs.ToString();

                // Week and year come from the diary's own date, so a diary for D-1 reports D-1's
                // week.
                zhou = SiteFun.WeekOfYear(_zdysrj.rq);
                year = _zdysrj.rq.Year.ToString();

                //其他信息
                bzrshj.Text = (SiteFun.ToInt(bzrsgb.Text) + SiteFun.ToInt(bzrszs.Text)).ToString();
                // Totals are summed from the text boxes just filled. The bz total adds two counts,
                // while the sy and zg totals also add the htzxfy count. For example, gb 3 + zs 5 +
                // htzxfy 2 gives 10.
                syrshj.Text = (SiteFun.ToInt(syrsgb.Text) + SiteFun.ToInt(syrszs.Text) + SiteFun.ToInt(syrshtzxfy.Text)).ToString();
                zgrshj.Text = (SiteFun.ToInt(zgrsgb.Text) + SiteFun.ToInt(zgrszs.Text) + SiteFun.ToInt(zgrshtzxfy.Text)).ToString();

                // Each expected count below 1 is raised to 1 before dividing, so the rate is never
                // NaN or infinite. Only _zdysrj changes, while the text box keeps the stored
                // value. An expected count of 0 with 3 present shows 300%.
                if (_zdysrj.zcydrs < 1)//如果应到为空，就等于1，不让出现NAN的情况
                _zdysrj.zcydrs = 1;
                // The rate is present divided by expected, times 100, rounded to a whole number.
                // For 45 present of 50 expected, 45/50*100 = 90 gives "90%". btnSave_Click copies
                // this label text into the record.
                zcdkl.Text = ((double)_zdysrj.zcsdrs / _zdysrj.zcydrs * 100).ToString("0") + "%";
                if (_zdysrj.swydrs < 1)
                    _zdysrj.swydrs = 1;
                swdkl.Text = ((double)_zdysrj.swsdrs / _zdysrj.swydrs * 100).ToString("0") + "%";
                if (_zdysrj.xwydrs < 1)
                    _zdysrj.xwydrs = 1;
                xwdkl.Text = ((double)_zdysrj.xwsdrs / _zdysrj.xwydrs * 100).ToString("0") + "%";
                if (_zdysrj.wsydrs < 1)
                    _zdysrj.wsydrs = 1;
                wsdkl.Text = ((double)_zdysrj.wssdrs / _zdysrj.wsydrs * 100).ToString("0") + "%";
                // DataBind runs after the public fields are set and before the tables are built.
                // The error message is shown only when saving is not allowed.
                this.DataBind();
                if (!btnSave.Visible)
                    SiteFun.ShowErrorMsg(panMsg, lblMsg, "现在不可以操作中队日记，请在规定时间内操作");

                //获取查铺查哨的信息
                string htm = string.Empty;
                // The inspection table is built as an HTML string and placed in a Label. Each row
                // posts inputs named cpcs_jcr, cpcs_sj and cpcs_jcqk, which PostCPCS reads back as
                // parallel arrays.
                htm += "<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"tablecpcs\">";
                htm += "<tr>";
                htm += "<td class=\"tabletitlebg\" width=\"120\"><b>检查人</b></td>";
                htm += "<td class=\"tabletitlebg\" width=\"200\"><b>时间</b></td>";
                htm += "<td class=\"tabletitlebg\"><b>检查情况</b></td>";
                // The add-row button is rendered only when saving is allowed. Otherwise the column
                // shows "--", and read-only viewers get no editing controls.
                htm += "<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"120\">" + (btnSave.Visible ? "<input type=\"button\" value=\"增加一行\" id=\"addrowcpcs\"/>" : "--") + "</td>";
                htm += "</tr>";
                // All inspection rows for this diary are fetched in time order. For a new diary,
                // id is 0, so this queries zdysrjid = 0.
                List<SquadronInspection> lsccs = orm.SelectModel<SquadronInspection>(1, int.MaxValue, "[zdysrjid] = " + _zdysrj.id, "sj", "ASC");
                if (lsccs.Count > 0)
                {
                    foreach (SquadronInspection cbcs in lsccs)
                    {
                        htm += "<tr>";
                        htm += "<td width=\"120\"><input style=\"width:105px;\" name=\"cpcs_jcr\" type=\"text\" value=\"" + SiteFun.HtmlEncode(cbcs.jcr) + "\" /></td>";
                        // Stored text values pass through HtmlEncode before going into attributes
                        // and textareas, but dates are printed directly in the fixed format that
                        // the date picker and ToDate use.
                        htm += "<td width=\"200\"><input style=\"width:180px;\" name=\"cpcs_sj\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d %H:%m:%s'})\" type=\"text\" value=\"" + cbcs.sj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        htm += "<td><textarea name=\"cpcs_jcqk\" rows=\"2\" style=\"width:430px;\">" + SiteFun.HtmlEncode(cbcs.jcqk) + "</textarea></td>";
                        htm += "<td style=\"border-right:0;\" width=\"120\">" + (btnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowcpcs(this)\"/>" : "--") + "</td>";
                        htm += "</tr>";
                    }
                }
                else//没有查到数据 输出一行空白的
                {
                    // With no stored rows, one blank row is output, so the form always posts at
                    // least one set of cpcs inputs.
                    htm += "<tr>";
                    htm += "<td width=\"120\"><input style=\"width:105px;\" name=\"cpcs_jcr\" type=\"text\" /></td>";
                    htm += "<td width=\"200\"><input style=\"width:180px;\" name=\"cpcs_sj\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d %H:%m:%s'})\" type=\"text\" /></td>";
                    htm += "<td><textarea name=\"cpcs_jcqk\" rows=\"2\" style=\"width:430px;\"></textarea></td>";
                    htm += "<td style=\"border-right:0;\" width=\"120\">" + (btnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowcpcs(this)\"/>" : "--") + "</td>";
                    htm += "</tr>";
                }
                htm += "</table>";
                lblCpcs.Text = htm;

                //获取临时来队亲属的信息
                string htm1 = string.Empty;
                htm1 += "<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"tablelsldqs\">";
                htm1 += "<tr>";
                htm1 += "<td class=\"tabletitlebg\" width=\"150\"><b>官兵姓名</b></td>";
                htm1 += "<td class=\"tabletitlebg\" width=\"150\"><b>亲属姓名</b></td>";
                htm1 += "<td class=\"tabletitlebg\"><b>关系</b></td>";
                htm1 += "<td class=\"tabletitlebg\" width=\"150\"><b>来队时间</b></td>";
                htm1 += "<td class=\"tabletitlebg\" width=\"150\"><b>离队时间</b></td>";
                htm1 += "<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"120\">" + (btnSave.Visible ? "<input type=\"button\" value=\"增加一行\" id=\"addrowlsldqs\"/>" : "--") + "</td>";
                htm1 += "</tr>";
                // Relatives are listed by arrival time. Their input names start with zdlsldqs_ and
                // are read back by PostLSLDQS in the same column order.
                List<SquadronTempRelative> lszllsl = orm.SelectModel<SquadronTempRelative>(1, int.MaxValue, "[zdysrjid]=" + _zdysrj.id, "laidsj", "ASC");
                if (lszllsl.Count > 0)
                {
                    foreach (SquadronTempRelative lsl in lszllsl)
                    {
                        htm1 += "<tr>";
                        htm1 += "<td width=\"150\"><input style=\"width:140px;\" name=\"zdlsldqs_gbxm\" type=\"text\" value=\"" + SiteFun.HtmlEncode(lsl.gbxm) + "\" /></td>";
                        htm1 += "<td width=\"150\"><input style=\"width:140px;\" name=\"zdlsldqs_qsxm\" type=\"text\" value=\"" + SiteFun.HtmlEncode(lsl.qsxm) + "\" /></td>";
                        htm1 += "<td><input style=\"width:120px;\" name=\"zdlsldqs_gx\" type=\"text\" value=\"" + SiteFun.HtmlEncode(lsl.gx) + "\" /></td>";
                        // The arrival date picker is capped at today. The departure picker has no
                        // cap, so a future leaving date can be entered.
                        htm1 += "<td width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"zdlsldqs_laidsj\" type=\"text\" value=\"" + lsl.laidsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        htm1 += "<td width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"zdlsldqs_lidsj\" type=\"text\" value=\"" + lsl.lidsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        htm1 += "<td style=\"border-right:0;\" width=\"120\">" + (btnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowlsldqs(this)\"/>" : "--") + "</td>";
                        htm1 += "</tr>";
                    }
                }
                else//没有查到数据 输出一行空白的
                {
                    htm1 += "<tr>";
                    htm1 += "<td width=\"150\"><input style=\"width:140px;\" name=\"zdlsldqs_gbxm\" type=\"text\" /></td>";
                    htm1 += "<td width=\"150\"><input style=\"width:140px;\" name=\"zdlsldqs_qsxm\" type=\"text\" /></td>";
                    htm1 += "<td><input style=\"width:120px;\" name=\"zdlsldqs_gx\" type=\"text\" /></td>";
                    htm1 += "<td width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"zdlsldqs_laidsj\" type=\"text\" /></td>";
                    htm1 += "<td width=\"150\"><input style=\"width:140px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"zdlsldqs_lidsj\" type=\"text\" /></td>";
                    htm1 += "<td style=\"border-right:0;\" width=\"120\">" + (btnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowlsldqs(this)\"/>" : "--") + "</td>";
                    htm1 += "</tr>";
                }
                htm1 += "</table>";
                lblLsldqs.Text = htm1;

                //获取请假外出的记录
                string htm2 = string.Empty;
                htm2 += "<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"tableqjwc\">";
                htm2 += "<tr>";
                htm2 += "<td class=\"tabletitlebg\"><b>姓名</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>职务</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>事由</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>时数或天数</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>准假(部门)人</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>离队时间</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>归队时间</b></td>";
                htm2 += "<td class=\"tabletitlebg\"><b>超(误)假时(天)数</b></td>";
                htm2 += "<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"100\">" + (btnSave.Visible ? "<input type=\"button\" value=\"增加一行\" id=\"addrowqjwc\"/>" : "--") + "</td>";
                htm2 += "</tr>";
                // Leave records are listed by departure time and posted as qjwc_ inputs, which
                // PostQJWC reads back in the same column order.
                List<SquadronVisitRecord> lszll = orm.SelectModel<SquadronVisitRecord>(1, int.MaxValue, "[zdysrjid]=" + _zdysrj.id, "ldsj", "ASC");
                if (lszll.Count > 0)
                {
                    foreach (SquadronVisitRecord qjwc in lszll)
                    {
                        htm2 += "<tr>";
                        htm2 += "<td><input style=\"width:50px;\" name=\"qjwc_xm\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwc.xm) + "\" /></td>";
                        htm2 += "<td><input style=\"width:50px;\" name=\"qjwc_zw\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwc.zw) + "\" /></td>";
                        htm2 += "<td><input style=\"width:70px;\" name=\"qjwc_sy\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwc.sy) + "\" /></td>";
                        // Each amount is paired with a unit select offering 天 or 小时. The stored
                        // unit is marked selected; any other stored value leaves the first option
                        // chosen by the browser.
                        htm2 += "<td><input style=\"width:30px;\" name=\"qjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + qjwc.sjts + "\" /><select name=\"qjwc_sjtsunit\"><option value=\"天\"" + (qjwc.sjtsunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (qjwc.sjtsunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>";
                        htm2 += "<td><input style=\"width:70px;\" name=\"qjwc_pzr\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwc.pzr) + "\" /></td>";
                        htm2 += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"qjwc_ldsj\" type=\"text\" value=\"" + qjwc.ldsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        htm2 += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"qjwc_gdsj\" type=\"text\" value=\"" + qjwc.gdsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        htm2 += "<td><input style=\"width:30px;\" name=\"qjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + qjwc.cjss + "\" /><select name=\"qjwc_cjssunit\"><option value=\"天\"" + (qjwc.cjssunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (qjwc.cjssunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>";
                        htm2 += "<td style=\"border-right:0;\" width=\"100\">" + (btnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowqjwc(this)\"/>" : "--") + "</td>";
                        htm2 += "</tr>";
                    }
                }
                else//没有查到数据 输出一行空白的
                {
                    htm2 += "<tr>";
                    htm2 += "<td><input style=\"width:50px;\" name=\"qjwc_xm\" type=\"text\" /></td>";
                    htm2 += "<td><input style=\"width:50px;\" name=\"qjwc_zw\" type=\"text\" /></td>";
                    htm2 += "<td><input style=\"width:70px;\" name=\"qjwc_sy\" type=\"text\" /></td>";
                    // Blank rows start both numeric boxes at 0, so an untouched row posts a number
                    // rather than an empty string.
                    htm2 += "<td><input style=\"width:30px;\" name=\"qjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select name=\"qjwc_sjtsunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>";
                    htm2 += "<td><input style=\"width:70px;\" name=\"qjwc_pzr\" type=\"text\" /></td>";
                    htm2 += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"qjwc_ldsj\" type=\"text\" /></td>";
                    htm2 += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"qjwc_gdsj\" type=\"text\" /></td>";
                    htm2 += "<td><input style=\"width:30px;\" name=\"qjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select name=\"qjwc_cjssunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>";
                    htm2 += "<td style=\"border-right:0;\" width=\"100\">" + (btnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowqjwc(this)\"/>" : "--") + "</td>";
                    htm2 += "</tr>";
                }
                htm2 += "</table>";
                lblQjwc.Text = htm2;
            }
        
        }
        //增加查铺查哨
        private void PostCPCS(DbORM orm, int mainid,int usrid)
        {
            // Every stored inspection row for the diary is deleted first, then rebuilt from the
            // form. A save always replaces the whole set, and a form with no usable rows leaves
            // none.
            orm.DeleteModelOfWhere<SquadronInspection>("[zdysrjid] = " + mainid);
            string jcr = SiteFun.Post("cpcs_jcr");
            string jcsj = SiteFun.Post("cpcs_sj");
            string jcqk = SiteFun.Post("cpcs_jcqk");
            // The single posted value acts as a gate. When it is empty, nothing is inserted after
            // the delete above.
            if (!string.IsNullOrEmpty(jcr))
            {
                // Request.Form.GetValues returns every value posted under a name in form order.
                // Index i across the three arrays is one table row, which relies on each row
                // posting all three inputs.
                string[] p1 = Request.Form.GetValues("cpcs_jcr");
                string[] p2 = Request.Form.GetValues("cpcs_sj");
                string[] p3 = Request.Form.GetValues("cpcs_jcqk");
                for (int i = 0; i < p1.Length; i++)
                {
                    // A row is kept only if inspector and content are non-empty after trimming.
                    // The time is not required and is parsed as given by ToDate.
                    if (!string.IsNullOrEmpty(p1[i].Trim()) && !string.IsNullOrEmpty(p3[i].Trim()))
                    {
                        SquadronInspection cc = new SquadronInspection();
                        cc.zdysrjid = mainid;
                        cc.jcr = p1[i].Trim();
                        cc.sj = SiteFun.ToDate(p2[i].Trim());
                        cc.jcqk = p3[i].Trim();
                        orm.Insert<SquadronInspection>(cc);
                        // One operation-log entry is written per inserted row.
                        OpLogData.Insert("新增了一个中队查铺查哨信息", usrid);
                    }
                }
            }
        }
        //增加临时来队亲戚
        private void PostLSLDQS(DbORM orm, int mainid, int usrid)
        {
            // Relatives follow the same delete-then-reinsert rule as inspections, keyed on the
            // diary id passed in.
            orm.DeleteModelOfWhere<SquadronTempRelative>("[zdysrjid] = " + mainid);
            string gbxm = SiteFun.Post("zdlsldqs_gbxm");
            string gx = SiteFun.Post("zdlsldqs_gx");
            string qsxm = SiteFun.Post("zdlsldqs_qsxm");
            string laidsj = SiteFun.Post("zdlsldqs_laidsj");
            string lidsj = SiteFun.Post("zdlsldqs_lidsj");
            // The five arrays are indexed together. A row needs the soldier name, relation and
            // relative name, while both times are optional and parsed by ToDate.
            if (!string.IsNullOrEmpty(gbxm))
            {
                string[] p1 = Request.Form.GetValues("zdlsldqs_gbxm");
                string[] p2 = Request.Form.GetValues("zdlsldqs_gx");
                string[] p3 = Request.Form.GetValues("zdlsldqs_qsxm");
                string[] p4 = Request.Form.GetValues("zdlsldqs_laidsj");
                string[] p5 = Request.Form.GetValues("zdlsldqs_lidsj");
                for (int i = 0; i < p1.Length; i++)
                {
                    if (!string.IsNullOrEmpty(p1[i].Trim()) && !string.IsNullOrEmpty(p2[i].Trim()) && !string.IsNullOrEmpty(p3[i].Trim()))
                    {
                        SquadronTempRelative zz = new SquadronTempRelative();
                        zz.zdysrjid = mainid;
                        zz.gbxm = p1[i].Trim();
                        zz.gx = p2[i].Trim();
                        zz.qsxm = p3[i].Trim();
                        zz.laidsj = SiteFun.ToDate(p4[i].Trim());
                        zz.lidsj = SiteFun.ToDate(p5[i].Trim());
                        orm.Insert<SquadronTempRelative>(zz);
                        OpLogData.Insert("新增了一个中队临时来队亲戚信息", usrid);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the leave records from ten parallel form arrays using the same
        /// delete-then-reinsert approach as the other child tables.
        /// </summary>
        private void PostQJWC(DbORM orm, int mainid, int usrid)
        {
            // All leave rows for the diary are deleted before any form value is checked. A save
            // therefore never keeps old rows alongside new ones.
            orm.DeleteModelOfWhere<SquadronVisitRecord>("[zdysrjid] = " + mainid);
            string xm = SiteFun.Post("qjwc_xm");
            string zw = SiteFun.Post("qjwc_zw");
            string sy = SiteFun.Post("qjwc_sy");
            string sjts = SiteFun.Post("qjwc_sjts");
            string sjtsunit = SiteFun.Post("qjwc_sjtsunit");
            string pzr = SiteFun.Post("qjwc_pzr");
            string ldsj = SiteFun.Post("qjwc_ldsj");
            string gdsj = SiteFun.Post("qjwc_gdsj");
            string cjss = SiteFun.Post("qjwc_cjss");
            string cjssunit = SiteFun.Post("qjwc_cjssunit");
            if (!string.IsNullOrEmpty(xm))
            {
                string[] p1 = Request.Form.GetValues("qjwc_xm");
                string[] p2 = Request.Form.GetValues("qjwc_zw");
                string[] p3 = Request.Form.GetValues("qjwc_sy");
                string[] p4 = Request.Form.GetValues("qjwc_sjts");
                string[] p5 = Request.Form.GetValues("qjwc_sjtsunit");
                string[] p6 = Request.Form.GetValues("qjwc_pzr");
                string[] p7 = Request.Form.GetValues("qjwc_ldsj");
                string[] p8 = Request.Form.GetValues("qjwc_gdsj");
                string[] p9 = Request.Form.GetValues("qjwc_cjss");
                string[] p10 = Request.Form.GetValues("qjwc_cjssunit");
                for (int i = 0; i < p1.Length; i++)
                {
                    // A row is stored only when name, post, reason and approver are all filled.
                    // Rows missing any of them are dropped without a message.
                    if (!string.IsNullOrEmpty(p1[i].Trim()) && !string.IsNullOrEmpty(p2[i].Trim()) && !string.IsNullOrEmpty(p3[i].Trim()) && !string.IsNullOrEmpty(p6[i].Trim()))
                    {
                        SquadronVisitRecord qw = new SquadronVisitRecord();
                        qw.zdysrjid = mainid;
                        // Both amounts go through ToInt, and the unit strings are stored exactly
                        // as posted from the selects.
                        qw.cjss = SiteFun.ToInt(p9[i].Trim());
                        qw.gdsj = SiteFun.ToDate(p8[i].Trim());
                        qw.ldsj = SiteFun.ToDate(p7[i].Trim());
                        qw.pzr = p6[i].Trim();
                        qw.sjts = SiteFun.ToInt(p4[i].Trim());
                        qw.sy = p3[i].Trim();
                        qw.xm = p1[i].Trim();
                        qw.zw = p2[i].Trim();
                        qw.sjtsunit = p5[i].Trim();
                        qw.cjssunit = p10[i].Trim();
                        orm.Insert<SquadronVisitRecord>(qw);
                        OpLogData.Insert("新增了一个中队请假外出信息", usrid);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the form into the diary loaded by Page_Load, inserts or updates it, and rebuilds
        /// its child rows under the resulting id. It then closes the make-up permission and reloads
        /// the page.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The user is resolved again here, because saving records who last edited and which
            // unit a new diary belongs to.
            SiteCookieModel scm = SiteCookie.Get();
            using (DbORM orm = new DbORM())
            {
                UserInfo me = new UserInfoData(orm).CheckUserInfo(scm.Username, SiteFun.Encryption(scm.Password));
                // Only a new diary takes its date from the rq box and its unit from the user. An
                // existing one keeps the date and unit it was stored with.
                if (_zdysrj.id == 0)
                {
                    _zdysrj.rq = SiteFun.ToDate(rq.Text).Date;
                    _zdysrj.jgid = me.JigouID;
                }
                _zdysrj.bhclqk = bhclqk.Text;
                _zdysrj.bzjiaob = bzjiaob.Text;
                _zdysrj.bzjieb = bzjieb.Text;
                _zdysrj.bzjjqk = bzjjqk.Text;
                _zdysrj.bzjjsj = SiteFun.ToDate(bzjjsj.Text);
                _zdysrj.bzrsgb = SiteFun.ToInt(bzrsgb.Text);
                _zdysrj.bzrszs = SiteFun.ToInt(bzrszs.Text);
                _zdysrj.gbjiaob = gbjiaob.Text;
                _zdysrj.gbjieb = gbjieb.Text;
                _zdysrj.gbjjqk = gbjjqk.Text;
                _zdysrj.gbjjsj = SiteFun.ToDate(gbjjsj.Text);
                _zdysrj.gcqw = gcqw.Text;
                _zdysrj.ryhzbbd = ryhzbbd.Text;
                _zdysrj.sjtzqtzysx = sjtzqtzysx.Text;
                // The rate fields store the label text computed on load, such as "90%", not a
                // value recomputed from the counts posted in this request.
                _zdysrj.swdkl = swdkl.Text;
                _zdysrj.swlr = swlr.Text;
                _zdysrj.swsdrs = SiteFun.ToInt(swsdrs.Text);
                _zdysrj.swydrs = SiteFun.ToInt(swydrs.Text);
                _zdysrj.syrsgb = SiteFun.ToInt(syrsgb.Text);
                _zdysrj.syrshtzxfy = SiteFun.ToInt(syrshtzxfy.Text);
                _zdysrj.syrszs = SiteFun.ToInt(syrszs.Text);
                _zdysrj.tq = tq.Text;
                _zdysrj.wqzb = wqzb.Text;
                _zdysrj.wsdkl = wsdkl.Text;
                _zdysrj.wslr = wslr.Text;
                _zdysrj.wssdrs = SiteFun.ToInt(wssdrs.Text);
                _zdysrj.wsydrs = SiteFun.ToInt(wsydrs.Text);
                _zdysrj.xwdkl = xwdkl.Text;
                _zdysrj.xwlr = xwlr.Text;
                _zdysrj.xwsdrs = SiteFun.ToInt(xwsdrs.Text);
                _zdysrj.xwydrs = SiteFun.ToInt(xwydrs.Text);
                // The editing user is written on every save, replacing the creator recorded on
                // load.
                _zdysrj.yhid = me.ID;
                _zdysrj.zcdkl = zcdkl.Text;
                _zdysrj.zclr = zclr.Text;
                _zdysrj.zcsdrs = SiteFun.ToInt(zcsdrs.Text);
                _zdysrj.zcydrs = SiteFun.ToInt(zcydrs.Text);
                _zdysrj.zdld = zdld.Text;
                _zdysrj.zgrsgb = SiteFun.ToInt(zgrsgb.Text);
                _zdysrj.zgrshtzxfy = SiteFun.ToInt(zgrshtzxfy.Text);
                _zdysrj.zgrszs = SiteFun.ToInt(zgrszs.Text);

                if (_zdysrj.id == 0)
                {
                    // Insert returns the new id, which is written back before the child methods
                    // run, so their rows point at the new diary rather than id 0.
                    _zdysrj.id = orm.Insert<CompanyDiary>(_zdysrj);
                    OpLogData.Insert("新增了一个中队要事日记信息", me.ID);
                }
                else
                {
                    orm.Save<CompanyDiary>(_zdysrj);
                    OpLogData.Insert("修改了一个中队要事日记信息", me.ID);
                }
                // The child tables are rebuilt only after the diary has an id. Each call deletes
                // and reinserts its own table.
                PostCPCS(orm, _zdysrj.id,me.ID);
                PostLSLDQS(orm, _zdysrj.id, me.ID);
                PostQJWC(orm, _zdysrj.id, me.ID);

                // Marking the make-up permission ended means the Butian query on later loads no
                // longer matches it. Saving for that past date is then hidden again.
                if (_butianId > 0)
                {
                    Butian bt = orm.GetModel<Butian>(_butianId);
                    bt.IsEnd = true;
                    orm.Save<Butian>(bt);
                }
                // Redirecting to the same path and query string reloads the control with a fresh
                // request. It shows the stored data and recomputed permissions instead of the
                // posted form.
                Response.Redirect(Request.FilePath + "?" + Request.QueryString.ToString());
            }
        }
    }
}
