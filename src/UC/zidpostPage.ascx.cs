/*
 * Shows and saves one DetachmentWeeklyDiary record for an organization (jgid), year and week
 * (zhou), with its list of LeaveTripRecord rows. Page_Load finds the user from the cookie and
 * takes the target from the query string, defaulting to the user's own organization and the
 * current week. It decides from group flags, the posting weekday and any open Butian record
 * whether saving is allowed, then fills the controls from the stored or new record.
 * BtnZhiDSave_Click writes the controls back into _zhiysrj, inserts or saves it, and replaces its
 * leave rows through PostQJWC. It then ends the Butian record used and redirects to the same URL.
 */
using System;


namespace PRIVOVIO.Web.UC
{
    using System.Web.UI.WebControls;
    using PRIVOVIO.Core;
    using PRIVOVIO.Data;
    using PRIVOVIO.Data.Model;


    public class zidpostPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Panel panZhiDPost;
        protected Label LabJGmessage;
        protected TextBox txtyear;
        protected TextBox djz;
        protected TextBox zdzbgb;
        protected TextBox gbpzrs;
        protected TextBox zspzrs;
        protected TextBox gbsyrs;
        protected TextBox zssyrs;
        protected TextBox gbzgzwrs;
        protected TextBox zszgzwrs;
        protected Label pzrshj;
        protected TextBox wzgysyrs;
        protected Label syrshj;
        protected TextBox wzgyzgzwrs;
        protected Label zgzwrshj;
        protected TextBox x1dbld;
        protected TextBox x1zbgb;
        protected TextBox x1zhz;
        protected TextBox x1zhzzl;
        protected TextBox x1jbjk;
        protected TextBox x2dbld;
        protected TextBox x2zbgb;
        protected TextBox x2zhz;
        protected TextBox x2zhzzl;
        protected TextBox x2jbjk;
        protected TextBox x3dbld;
        protected TextBox x3zbgb;
        protected TextBox x3zhz;
        protected TextBox x3zhzzl;
        protected TextBox x3jbjk;
        protected TextBox x4dbld;
        protected TextBox x4zbgb;
        protected TextBox x4zhz;
        protected TextBox x4zhzzl;
        protected TextBox x4jbjk;
        protected TextBox x5dbld;
        protected TextBox x5zbgb;
        protected TextBox x5zhz;
        protected TextBox x5zhzzl;
        protected TextBox x5jbjk;
        protected TextBox x6dbld;
        protected TextBox x6zbgb;
        protected TextBox x6zhz;
        protected TextBox x6zhzzl;
        protected TextBox x6jbjk;
        protected TextBox x7dbld;
        protected TextBox x7zbgb;
        protected TextBox x7zhz;
        protected TextBox x7zhzzl;
        protected TextBox x7jbjk;
        protected Label lblQjwc;
        protected TextBox zdyzzygz;
        protected TextBox slbyzzygz;
        protected TextBox zzcyzzygz;
        protected TextBox hqcyzzygz;
        protected TextBox fhcyzzygz;
        protected TextBox sjtzzsjqtzssx;
        protected Button BtnZhiDSave;

        /// <summary>
        /// Record being shown and edited; Page_Load replaces this blank instance with the row found
        /// for the chosen organization, year and week, and the save handler writes back into that
        /// same object.
        /// </summary>
        public DetachmentWeeklyDiary _zhiysrj = new DetachmentWeeklyDiary();
        /// <summary>
        /// Id of the open Butian record found for the chosen year and week, or 0 when none; a
        /// positive value makes the save handler mark that record ended.
        /// </summary>
        private int _butianId = 0;
        /// <summary>
        /// Set when the record is entered outside normal current-week posting, either through an
        /// open Butian record for this week or for any other week; copied into a new record's
        /// isbutian flag.
        /// </summary>
        private bool isbutian = false;
        /// <summary>
        /// Copy of BtnZhiDSave.Visible once Page_Load has decided whether saving is allowed.
        /// </summary>
        public bool _showSave = true;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any message left over from a previous request is hidden before this request decides
            // what to show.
            SiteFun.HiddenMsg(panMsg);

            using (DbORM orm = new DbORM())
            {
                SiteCookieModel cookie = SiteCookie.Get();
                UserInfo uinfo = new UserInfoData(orm).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));
                UserGroup ugroup = orm.GetModel<UserGroup>(uinfo.UserGroupID);
                Organization jigou = orm.GetModel<Organization>(uinfo.JigouID);
                LabJGmessage.Text = jigou.Name;
                // A value of 0 from any of these query parameters is replaced below by a default:
                // the user's own organization, the current year, or the current week of the year.
                int jgid = SiteFun.QueryInt("jgid");
                int year = SiteFun.QueryInt("year");
                int week = SiteFun.QueryInt("zhou");
                if (jgid == 0)
                {
                    jgid = jigou.ID;
                }
                if (year == 0)
                {
                    year = DateTime.Now.Year;
                }
                if (week == 0)
                {
                    week = SiteFun.WeekOfYear(DateTime.Now);
                }

                // Saving is offered only to groups with PostZhiDui and only for the user's own
                // organization; any other organization's record is shown read-only.
                Boolean showsave = true;
                if (!ugroup.PostZhiDui || jgid != jigou.ID)
                {
                    showsave = false;
                }
                // Looks for an open Butian record of this user for exactly this year and week:
                // verified, not ended, with now inside its StartTime..EndTime window. The branches
                // below treat bt.ID of 0 as no such record.
                Butian bt = orm.GetModel<Butian>("[UserInfoID] = " + uinfo.ID + " AND [Year] = " + year + " AND [Zhou] = " + week + " AND [IsVerify] = 1 AND [IsEnd] = 0 AND [StartTime] <= '" + DateTime.Now + "' AND [EndTime] >= '" + DateTime.Now + "'");
                //补填页面的
                if (year == DateTime.Now.Year && week == SiteFun.WeekOfYear(DateTime.Now))
                {
                    // Current week: without an open Butian record, saving is limited to the
                    // weekday stored in PostZhiDuiDay, compared with DayOfWeek as an int (Sunday 0
                    // to Saturday 6). Example: PostZhiDuiDay 1 allows saving only on Mondays. An
                    // open record lifts that limit and flags the entry isbutian.
                    _butianId = bt.ID;
                    if (bt.ID == 0)
                    {
                        if ((int)DateTime.Today.DayOfWeek != ugroup.PostZhiDuiDay)
                        {
                            showsave = false;
                        }
                    }
                    else
                    {
                        isbutian = true;
                    }
                }
                else
                {
                    // Any other week can be saved only through an open Butian record for that
                    // week, and is always flagged isbutian.
                    _butianId = bt.ID;
                    if (bt.ID == 0)
                    {
                        showsave = false;
                    }
                    isbutian = true;
                }
                // The leave table built below reads BtnZhiDSave.Visible to decide whether to show
                // its add and delete buttons, so this must be set first.
                BtnZhiDSave.Visible = showsave;
                _showSave = showsave;
                // The record is keyed by jgid, year and djz (the week); id 0 on the result is
                // treated as no stored record.
                _zhiysrj = orm.GetModel<DetachmentWeeklyDiary>("[jgid] = " + jgid + " AND [year] = " + year + " AND [djz] = " + week + "");

                // A new record is stamped only when saving is allowed; jigou.ID equals jgid here
                // because showsave requires it. Otherwise the button is relabelled, which also
                // happens for a missing record when the button is hidden.
                if (_zhiysrj.id == 0 && showsave)
                {
                    _zhiysrj.yhid = uinfo.ID;
                    _zhiysrj.jgid = jigou.ID;

                    //部填
                    _zhiysrj.isbutian = isbutian;

                    _zhiysrj.year = year;
                    _zhiysrj.djz = week;
                }
                else
                {
                    //修改
                    BtnZhiDSave.Text = "修改";
                }
                // A stored record shows the name of its own organization instead of the signed-in
                // user's organization set earlier.
                if (_zhiysrj.id > 0)
                {
                    LabJGmessage.Text = orm.GetModel<Organization>(_zhiysrj.jgid).Name;
                }
                fhcyzzygz.Text = _zhiysrj.fhcyzzygz;
                
                // Counts are shown as text and parsed back with SiteFun.ToInt in the save handler.
                gbpzrs.Text = _zhiysrj.gbpzrs.ToString();
                gbsyrs.Text = _zhiysrj.gbsyrs.ToString();
                gbzgzwrs.Text = _zhiysrj.gbzgzwrs.ToString();
                
                hqcyzzygz.Text = _zhiysrj.hqcyzzygz;
                pzrshj.Text = _zhiysrj.pzrshj.ToString();
                sjtzzsjqtzssx.Text = _zhiysrj.sjtzzsjqtzssx;
                slbyzzygz.Text = _zhiysrj.slbyzzygz;
                syrshj.Text = _zhiysrj.syrshj.ToString();
                wzgysyrs.Text = _zhiysrj.wzgysyrs.ToString();
                wzgyzgzwrs.Text = _zhiysrj.wzgyzgzwrs.ToString();

                // Each of rows x1 to x7 carries the same five text fields: dbld, zbgb, jbjk, zhz
                // and zhzzl.
                x1dbld.Text = _zhiysrj.x1dbld;
                x1zbgb.Text = _zhiysrj.x1zbgb;
                x1jbjk.Text = _zhiysrj.x1jbjk;
                x1zhz.Text = _zhiysrj.x1zhz;
                x1zhzzl.Text = _zhiysrj.x1zhzzl;

                x2dbld.Text = _zhiysrj.x2dbld;
                x2zbgb.Text = _zhiysrj.x2zbgb;
                x2jbjk.Text = _zhiysrj.x2jbjk;
                x2zhz.Text = _zhiysrj.x2zhz;
                x2zhzzl.Text = _zhiysrj.x2zhzzl;

                x3dbld.Text = _zhiysrj.x3dbld;
                x3zbgb.Text = _zhiysrj.x3zbgb;
                x3jbjk.Text = _zhiysrj.x3jbjk;
                x3zhz.Text = _zhiysrj.x3zhz;
                x3zhzzl.Text = _zhiysrj.x3zhzzl;

                x4dbld.Text = _zhiysrj.x4dbld;
                x4zbgb.Text = _zhiysrj.x4zbgb;
                x4jbjk.Text = _zhiysrj.x4jbjk;
                x4zhz.Text = _zhiysrj.x4zhz;
                x4zhzzl.Text = _zhiysrj.x4zhzzl;

                x5dbld.Text = _zhiysrj.x5dbld;
                x5zbgb.Text = _zhiysrj.x5zbgb;
                x5jbjk.Text = _zhiysrj.x5jbjk;
                x5zhz.Text = _zhiysrj.x5zhz;
                x5zhzzl.Text = _zhiysrj.x5zhzzl;

                x6dbld.Text = _zhiysrj.x6dbld;
                x6zbgb.Text = _zhiysrj.x6zbgb;
                x6jbjk.Text = _zhiysrj.x6jbjk;
                x6zhz.Text = _zhiysrj.x6zhz;
                x6zhzzl.Text = _zhiysrj.x6zhzzl;

                x7dbld.Text = _zhiysrj.x7dbld;
                x7zbgb.Text = _zhiysrj.x7zbgb;
                x7jbjk.Text = _zhiysrj.x7jbjk;
                x7zhz.Text = _zhiysrj.x7zhz;
                x7zhzzl.Text = _zhiysrj.x7zhzzl;

                zdyzzygz.Text = _zhiysrj.zdyzzygz;
                zdzbgb.Text = _zhiysrj.zdzbgb;
                zgzwrshj.Text = _zhiysrj.zgzwrshj.ToString();
                zspzrs.Text = _zhiysrj.zspzrs.ToString();
                zssyrs.Text = _zhiysrj.zssyrs.ToString();
                zszgzwrs.Text = _zhiysrj.zszgzwrs.ToString();
                zzcyzzygz.Text = _zhiysrj.zzcyzzygz;


                // For a new record these show the chosen year and week stamped above.
                txtyear.Text = _zhiysrj.year.ToString();
                djz.Text = _zhiysrj.djz.ToString();

                // The totals are recomputed from their parts and replace the stored totals shown
                // above: pzrshj = gbpzrs + zspzrs, syrshj = gbsyrs + zssyrs + wzgysyrs, zgzwrshj =
                // gbzgzwrs + zszgzwrs + wzgyzgzwrs. Example: gbsyrs 3, zssyrs 20, wzgysyrs 2 gives
                // syrshj 25.
                pzrshj.Text = (_zhiysrj.gbpzrs + _zhiysrj.zspzrs).ToString();
                syrshj.Text = (_zhiysrj.gbsyrs + _zhiysrj.zssyrs + _zhiysrj.wzgysyrs).ToString();
                zgzwrshj.Text = (_zhiysrj.gbzgzwrs + _zhiysrj.zszgzwrs + _zhiysrj.wzgyzgzwrs).ToString();

                //请假外出表

                string qjwcZBJL = string.Empty;
                // The leave table is built as an HTML string for lblQjwc. All inputs in one column
                // share a name such as qjwc_xm, so the posted form returns each column as an array
                // that PostQJWC reads in row order.
                qjwcZBJL += "<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"tableqjwc\">";
                qjwcZBJL += "<tr>";

                qjwcZBJL += "<td class=\"tabletitlebg\"><b>姓名</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>职务</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>事由</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>时数或天数</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>准假(部门)人</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>离队时间</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>归队时间</b></td>";
                qjwcZBJL += "<td class=\"tabletitlebg\"><b>超(误)假时(天)数</b></td>";
                // The header cell shows the addrowqjwc button only when saving is allowed, and a
                // dash otherwise.
                qjwcZBJL += "<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"100\">" + (BtnZhiDSave.Visible ? "<input type=\"button\" value=\"增加一行\" id=\"addrowqjwc\"/>" : "--") + "</td>";
                qjwcZBJL += "</tr>";
                // Leave rows belong to the record through zhidysrjid and are listed by ldsj
                // ascending; for a record with id 0 this selects rows whose zhidysrjid is 0.
                DbModelList<LeaveTripRecord> qjList = orm.SelectModel<LeaveTripRecord>(1, int.MaxValue, "[zhidysrjid]=" + _zhiysrj.id, "ldsj", "ASC");
                if (qjList.Count > 0)
                {
                    foreach (var m in qjList)
                    {
                        qjwcZBJL += "<tr>";
                        // Text values go through SiteFun.HtmlEncode before entering value
                        // attributes; the numbers sjts and cjss and the formatted dates are
                        // written directly.
                        qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_xm\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.xm) + "\" /></td>";
                        qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_zw\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.zw) + "\" /></td>";
                        qjwcZBJL += "<td><input style=\"width:70px;\" name=\"qjwc_sy\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.sy) + "\" /></td>";
                        // The option matching the stored unit, 天 or 小时, is marked selected; any
                        // other stored value leaves the first option selected by browser default.
                        qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + m.sjts + "\" /><select name=\"qjwc_sjtsunit\"><option value=\"天\"" + (m.sjtsunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (m.sjtsunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>";
                        qjwcZBJL += "<td><input style=\"width:70px;\" name=\"qjwc_pzr\" type=\"text\" value=\"" + SiteFun.HtmlEncode(m.pzr) + "\" /></td>";
                        // Dates are written as yyyy-MM-dd HH:mm:ss, the text that SiteFun.ToDate
                        // reads back on save.
                        qjwcZBJL += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"qjwc_ldsj\" type=\"text\" value=\"" + m.ldsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        qjwcZBJL += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"qjwc_gdsj\" type=\"text\" value=\"" + m.gdsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + m.cjss + "\" /><select name=\"qjwc_cjssunit\"><option value=\"天\"" + (m.cjssunit == "天" ? " selected=\"selected\"" : string.Empty) + ">天</option><option value=\"小时\"" + (m.cjssunit == "小时" ? " selected=\"selected\"" : string.Empty) + ">小时</option></select></td>";
                        qjwcZBJL += "<td style=\"border-right:0;\" width=\"100\">" + (BtnZhiDSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowqjwc(this)\"/>" : "--") + "</td>";
                        qjwcZBJL += "</tr>";
                    }
                }
                else
                {
                    // With no stored rows, one blank row is emitted with counts 0, so the form
                    // always offers one row to fill.
                    qjwcZBJL += "<tr>";
                    qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_xm\" type=\"text\" /></td>";
                    qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_zw\" type=\"text\" /></td>";
                    qjwcZBJL += "<td><input style=\"width:70px;\" name=\"qjwc_sy\" type=\"text\" /></td>";
                    qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select name=\"qjwc_sjtsunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>";
                    qjwcZBJL += "<td><input style=\"width:70px;\" name=\"qjwc_pzr\" type=\"text\" /></td>";
                    qjwcZBJL += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"qjwc_ldsj\" type=\"text\" /></td>";
                    qjwcZBJL += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"qjwc_gdsj\" type=\"text\" /></td>";
                    qjwcZBJL += "<td><input style=\"width:50px;\" name=\"qjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select name=\"qjwc_cjssunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>";
                    qjwcZBJL += "<td style=\"border-right:0;\" width=\"100\">" + (BtnZhiDSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowqjwc(this)\"/>" : "--") + "</td>";
                    qjwcZBJL += "</tr>";
                }
                qjwcZBJL += "</table>";
                lblQjwc.Text = qjwcZBJL;
            }
            // Binding runs only after every control and the public fields have been set.
            this.DataBind();
            // The error shows whenever saving is not allowed, including when another
            // organization's record is viewed.
            if (!BtnZhiDSave.Visible)
            {
                SiteFun.ShowErrorMsg(panMsg, lblMsg, "现在不可以操作支队周记，请在规定时间内操作");
            }
        }
        /// <summary>
        /// 保存请假未归
        /// </summary>
        private void PostQJWC(DbORM orm, int mainid, int usrid)
        {
            // The record's leave rows are deleted first and the posted rows inserted fresh, so the
            // posted set replaces the stored one entirely; a post with no qjwc_xm value leaves the
            // record with no rows.
            orm.DeleteModelOfWhere<LeaveTripRecord>("[zhidysrjid] = " + mainid);
            // Only qjwc_xm is tested below; the row data itself comes from the Request.Form
            // arrays.
            string qjwc_xm = SiteFun.Post("qjwc_xm");
            string qjwc_zw = SiteFun.Post("qjwc_zw");
            string qjwc_sy = SiteFun.Post("qjwc_sy");
            string qjwc_sjts = SiteFun.Post("qjwc_sjts");
            string qjwc_sjtsunit = SiteFun.Post("qjwc_sjtsunit");
            string qjwc_pzr = SiteFun.Post("qjwc_pzr");
            string qjwc_ldsj = SiteFun.Post("qjwc_ldsj");
            string qjwc_gdsj = SiteFun.Post("qjwc_gdsj");
            string qjwc_cjss = SiteFun.Post("qjwc_cjss");
            string qjwc_cjssunit = SiteFun.Post("qjwc_cjssunit");
            if (!string.IsNullOrEmpty(qjwc_xm))
            {
                // GetValues returns one entry per input of that name in form order, so index i in
                // every array points at the same table row; this depends on each row carrying all
                // ten inputs.
                string[] qjwcXMS = Request.Form.GetValues("qjwc_xm");
                string[] qjwcZWS = Request.Form.GetValues("qjwc_zw");
                string[] qjwcSYS = Request.Form.GetValues("qjwc_sy");
                string[] qjwcSJTSS = Request.Form.GetValues("qjwc_sjts");
                string[] qjwcSJTSUNITS = Request.Form.GetValues("qjwc_sjtsunit");
                string[] qjwcPZRS = Request.Form.GetValues("qjwc_pzr");
                string[] qjwcLDSJS = Request.Form.GetValues("qjwc_ldsj");
                string[] qjwcGDSJS = Request.Form.GetValues("qjwc_gdsj");
                string[] qjwcCJSSS = Request.Form.GetValues("qjwc_cjss");
                string[] qjwcCJSSUNITS = Request.Form.GetValues("qjwc_cjssunit");
                for (int i = 0; i < qjwcXMS.Length; i++)
                {
                    // A row is kept only when name, zw, sy and pzr are all non-blank; other rows
                    // are dropped without a message, while counts and dates go through ToInt and
                    // ToDate as given.
                    if (!string.IsNullOrEmpty(qjwcXMS[i].Trim()) && !string.IsNullOrEmpty(qjwcZWS[i].Trim()) && !string.IsNullOrEmpty(qjwcSYS[i].Trim()) && !string.IsNullOrEmpty(qjwcPZRS[i].Trim()))
                    {
                        LeaveTripRecord lsd = new LeaveTripRecord();
                        lsd.zhidysrjid = mainid;
                        lsd.cjss = SiteFun.ToInt(qjwcCJSSS[i].Trim());
                        lsd.gdsj = SiteFun.ToDate(qjwcGDSJS[i].Trim());
                        lsd.ldsj = SiteFun.ToDate(qjwcLDSJS[i].Trim());
                        lsd.pzr = qjwcPZRS[i].Trim();
                        lsd.sjts = SiteFun.ToInt(qjwcSJTSS[i].Trim());
                        lsd.sy = qjwcSYS[i].Trim();
                        lsd.xm = qjwcXMS[i].Trim();
                        lsd.zw = qjwcZWS[i].Trim();
                        lsd.sjtsunit = qjwcSJTSUNITS[i].Trim();
                        lsd.cjssunit = qjwcCJSSUNITS[i].Trim();
                        orm.Insert<LeaveTripRecord>(lsd);
                        // One log entry is written for each inserted row.
                        OpLogData.Insert("新增了一个支队离岗记录", usrid);
                    }
                }
                
            }

        }

        /// <summary>
        /// Runs after Page_Load within the same postback, so _zhiysrj already holds the record
        /// chosen there, with its id, jgid, year and djz, and _butianId is set; this handler only
        /// overwrites the editable fields.
        /// </summary>
        protected void BtnZhiDSave_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            _zhiysrj.fhcyzzygz = fhcyzzygz.Text;
            
            _zhiysrj.gbpzrs = SiteFun.ToInt(gbpzrs.Text);
            _zhiysrj.gbsyrs = SiteFun.ToInt(gbsyrs.Text);
            _zhiysrj.gbzgzwrs = SiteFun.ToInt(gbzgzwrs.Text);
            
            _zhiysrj.hqcyzzygz = hqcyzzygz.Text;
            // The three totals are read from the Label text that Page_Load computed from their
            // parts.
            _zhiysrj.pzrshj = SiteFun.ToInt(pzrshj.Text);
            _zhiysrj.sjtzzsjqtzssx = sjtzzsjqtzssx.Text;
            _zhiysrj.slbyzzygz = slbyzzygz.Text;
            _zhiysrj.syrshj = SiteFun.ToInt(syrshj.Text);
            _zhiysrj.wzgysyrs = SiteFun.ToInt(wzgysyrs.Text);
            _zhiysrj.wzgyzgzwrs = SiteFun.ToInt(wzgyzgzwrs.Text);

            // Each of rows x1 to x7 is copied field by field, in the same order Page_Load filled
            // them.
            _zhiysrj .x1dbld=x1dbld.Text;
            _zhiysrj .x1zbgb=x1zbgb.Text;
            _zhiysrj .x1jbjk=x1jbjk.Text;
            _zhiysrj .x1zhz=x1zhz.Text;
            _zhiysrj .x1zhzzl=x1zhzzl.Text;

            _zhiysrj .x2dbld=x2dbld.Text;
            _zhiysrj.x2zbgb = x2zbgb.Text;
            _zhiysrj .x2jbjk=x2jbjk.Text;
            _zhiysrj .x2zhz=x2zhz.Text;
            _zhiysrj .x2zhzzl=x2zhzzl.Text;

            _zhiysrj .x3dbld=x3dbld.Text;
            _zhiysrj.x3zbgb = x3zbgb.Text;
            _zhiysrj .x3jbjk=x3jbjk.Text;
            _zhiysrj .x3zhz=x3zhz.Text;
            _zhiysrj .x3zhzzl=x3zhzzl.Text;

            _zhiysrj .x4dbld=x4dbld.Text;
            _zhiysrj.x4zbgb = x4zbgb.Text;
            _zhiysrj .x4jbjk=x4jbjk.Text;
            _zhiysrj .x4zhz=x4zhz.Text;
            _zhiysrj .x4zhzzl=x4zhzzl.Text;

            _zhiysrj .x5dbld=x5dbld.Text;
            _zhiysrj.x5zbgb = x5zbgb.Text;
            _zhiysrj .x5jbjk=x5jbjk.Text;
            _zhiysrj .x5zhz=x5zhz.Text;
            _zhiysrj .x5zhzzl=x5zhzzl.Text;

            _zhiysrj .x6dbld=x6dbld.Text;
            _zhiysrj.x6zbgb = x6zbgb.Text;
            _zhiysrj.x6jbjk = x6jbjk.Text;
            _zhiysrj .x6zhz=x6zhz.Text;
            _zhiysrj .x6zhzzl=x6zhzzl.Text;

            _zhiysrj .x7dbld=x7dbld.Text;
            _zhiysrj.x7zbgb = x7zbgb.Text;
            _zhiysrj .x7jbjk=x7jbjk.Text;
            _zhiysrj .x7zhz=x7zhz.Text;
            _zhiysrj .x7zhzzl=x7zhzzl.Text;

            _zhiysrj .zdyzzygz=zdyzzygz.Text;
            _zhiysrj .zdzbgb=zdzbgb.Text;
            // Of the three totals, zgzwrshj is read here and the other two earlier.
            _zhiysrj .zgzwrshj=SiteFun.ToInt(zgzwrshj.Text);
            _zhiysrj .zspzrs=SiteFun.ToInt(zspzrs.Text);
            _zhiysrj .zssyrs=SiteFun.ToInt(zssyrs.Text);
            _zhiysrj.zszgzwrs = SiteFun.ToInt(zszgzwrs.Text);
            // txtyear and djz are not read back; the record keeps the year and week fixed in
            // Page_Load.
            _zhiysrj.zzcyzzygz = zzcyzzygz.Text;



            using (DbORM orm = new DbORM())
            {
                SiteCookieModel cookie = SiteCookie.Get();
                UserInfo uinfo = new UserInfoData(orm).CheckUserInfo(cookie.Username, SiteFun.Encryption(cookie.Password));

                // An id above 0 means the row exists and is updated in place; otherwise Insert
                // returns the new id, which is stored on _zhiysrj for the leave rows.
                if (_zhiysrj.id > 0)
                {
                    orm.Save<DetachmentWeeklyDiary>(_zhiysrj);
                    SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功更新了此条支队记录。");
                    OpLogData.Insert("成功更新了一条支队记录", uinfo.ID);
                }
                else
                {
                    _zhiysrj.id = orm.Insert<DetachmentWeeklyDiary>(_zhiysrj);
                    SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功新增了支队记录。");
                    OpLogData.Insert("成功新增了一条支队记录", uinfo.ID);
                }
                // Leave rows are written after the main record, so a new record already has its id
                // to link them to.
                PostQJWC(orm, _zhiysrj.id, uinfo.ID);
                // Ending the Butian record makes it fail the IsEnd = 0 filter in later lookups, so
                // it no longer unlocks saving.
                if (_butianId > 0)
                {
                    //补填，关了连接
                    Butian butian = orm.GetModel<Butian>(_butianId);
                    butian.IsEnd = true;
                    orm.Save<Butian>(butian);
                }
                // Reloads the same path and query string so the page shows the saved data on a
                // fresh GET request.
                Response.Redirect(Request.FilePath + "?" + Request.QueryString.ToString());
            }
        }
    }
}
