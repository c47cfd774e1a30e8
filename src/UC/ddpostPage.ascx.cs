/*
 * Shows and saves one day's DutyRecord for an organization, together with its BattalionInspection
 * and ExtraRecordItem child rows. Page_Load runs on every request. It resolves the user from the
 * cookie and decides whether saving is allowed from the group flags, the jgid query value, an open
 * Butian entry for past dates and an hour window. It then loads the record for the chosen date
 * into the text boxes and renders the child rows as HTML input tables. BtnSave_Click runs after
 * Page_Load on a postback and relies on the _ddysrj and _butianId that Page_Load left behind. It
 * inserts or saves the main record, PostCPCS and PostQJWC replace the child rows from the posted
 * arrays, and a redirect reloads the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Core;

namespace PRIVOVIO.Web.UC
{
    /// <summary>
    /// The protected fields below are matched by ID to server controls declared in the accompanying
    /// markup, so renaming one needs the same change there.
    /// </summary>
    public class DDPostPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Panel panDDPost;
        protected Label LabJGmessage;
        protected TextBox rq;
        protected TextBox tq;
        protected TextBox dddbld;
        protected TextBox bzrs;
        protected TextBox syrs;
        protected TextBox sywzgy;
        protected TextBox zgzwrs;
        protected TextBox zgzwwzgy;
        /// <summary>
        /// syrshj and zgzwrshj are labels, not text boxes: they only display sums computed on the
        /// server from the two text boxes beside them.
        /// </summary>
        protected Label syrshj;
        protected Label zgzwrshj;
        protected TextBox ldjiaobz;
        protected TextBox ldjiebz;
        protected TextBox ldjjsj;
        protected TextBox ldjjqk;
        protected TextBox gbjiaobz;
        protected TextBox gbjiebz;
        protected TextBox gbjjsj;
        protected TextBox gbjjqk;
        /// <summary>
        /// lblCpcs and lblQjwc receive raw HTML tables built in Page_Load; their inputs are plain
        /// form fields, not server controls, and are read back through Request.Form.
        /// </summary>
        protected Label lblCpcs;
        protected Label lblQjwc;
        protected TextBox xfjdywgz;
        protected TextBox zqxl;
        protected TextBox mhjy;
        protected TextBox dwgljygz;
        protected TextBox sjtzqtzysx;
        protected Button BtnSave;

        /// <summary>
        /// Filled in Page_Load on every request, postbacks included, and then read by
        /// BtnSave_Click; an id of 0 means no record exists yet for the date and organization.
        /// </summary>
        public DutyRecord _ddysrj = new DutyRecord();
        /// <summary>
        /// Holds the id of the matching open Butian row found in Page_Load for a past date and
        /// stays 0 otherwise; BtnSave_Click closes a Butian row only when this is positive.
        /// </summary>
        private int _butianId = 0;
        public bool _showSave = true;
        public setting _set = new setting();
        protected void Page_Load(object sender, EventArgs e)
        {
            bool _showsave = true;

            // Hides the message panel first, so a message appears only when one is set later in
            // this request.
            SiteFun.HiddenMsg(panMsg);

            bool isbutian = false;

            using (DbORM orm = new DbORM())
            {
                _set = orm.GetModel<setting>();

                // SiteFun.QueryDate reads the rq query value; the steps below may shift this date
                // before it is used for the lookup.
                DateTime dt = SiteFun.QueryDate("rq");

                SiteCookieModel ck = SiteCookie.Get();

                // The user is resolved again from the cookie credentials on every request, with
                // the password passed through SiteFun.Encryption before CheckUserInfo compares it.
                UserInfo usr = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));
                UserGroup usgp = orm.GetModel<UserGroup>(usr.UserGroupID);

                Organization jg = orm.GetModel<Organization>(usr.JigouID);
                // Defaults the organization label to the user's own organization; it is replaced
                // below when an existing record is found.
                LabJGmessage.Text = jg.Name;

                // Saving is hidden when the group lacks PostDaDui, or when a positive jgid query
                // value names an organization other than the user's, so another unit's record can
                // be loaded below but not edited.
                if (!usgp.PostDaDui || (SiteFun.QueryInt("jgid") > 0 && SiteFun.QueryInt("jgid") != usr.JigouID)) _showsave = false;

                DateTime nowDate = DateTime.Now;
                // A past date needs a Butian row for this user and date that is verified, not
                // ended, and whose StartTime..EndTime window contains the current time; for a date
                // three days back with no such row, ID stays 0 and saving is hidden.
                if (dt.Date < nowDate.Date)
                {
                    Butian but = orm.GetModel<Butian>("[UserInfoID] = " + usr.ID + " AND [BuTime] = '" + dt.Date + "' AND [IsVerify] = 1 AND [IsEnd] = 0 AND [StartTime] <= '" + System.DateTime.Now + "' AND [EndTime] >= '" + System.DateTime.Now + "'");
                    _butianId = but.ID;
                    if (but.ID == 0) _showsave = false;//补填日记,但是没有申请补填记录
                    // isbutian is copied onto the record only when a new record is prepared below.
                    isbutian = true;
                }

                //当天日记只能在规定时段内填写
                if (dt.Date >= nowDate.Date)
                {
                    // A request for today or a later date is moved back one day, so rq equal to
                    // today loads or creates yesterday's record; this shift comes after the
                    // past-date check, so it never triggers the Butian lookup.
                    dt = dt.AddDays(-1);//减去一天
                    // HR groups may save only while the current hour h satisfies SHR <= h < EHR;
                    // with SHR 8 and EHR 18, 17:59 passes and 18:00 fails. Other groups have no
                    // hour limit here.
                    if (usgp.IsHR)
                    {
                        if (nowDate.Hour >= usgp.SHR && nowDate.Hour < usgp.EHR)
                        {
                        }
                        else
                        {
                            _showsave = false;
                        }
                    }
                }

                // From here on, BtnSave.Visible is the flag that decides the error message and
                // whether the add and delete row buttons are rendered.
                BtnSave.Visible = _showsave;
                _showSave = _showsave;

                int jgid = SiteFun.QueryInt("jgid");
                // Uses the computed date and the jgid query organization when it is positive,
                // otherwise the user's own organization.
                _ddysrj = orm.GetModel<DutyRecord>("[rq]='" + dt.Date + "' AND jgid=" + (jgid > 0 ? jgid : usr.JigouID));

                if (_ddysrj.id > 0)
                {
                    rq.Text = _ddysrj.rq.ToString("yyyy-MM-dd");
                    BtnSave.Text = "修改";

                    // Takes the label from the record's jgid, which can differ from the user's
                    // organization when browsing by jgid.
                    Organization thisjigou = orm.GetModel<Organization>(_ddysrj.jgid);
                    LabJGmessage.Text = thisjigou.Name;
                }
                else
                {
                    // Without save rights and without a stored record, the fields keep the
                    // defaults of a new DutyRecord and rq stays empty.
                    if (_showsave)
                    {
                        rq.Text = dt.ToString("yyyy-MM-dd");

                        // These values stay on _ddysrj for the same request's BtnSave_Click, which
                        // inserts the record while id is still 0.
                        _ddysrj.jgid = usr.JigouID;
                        _ddysrj.yhid = usr.ID;

                        _ddysrj.isbutian = isbutian;
                        _ddysrj.rq = dt.Date;

                        BtnSave.Text = "新建";
                    }
                }

                tq.Text = _ddysrj.tq;
                dddbld.Text = _ddysrj.dddbld;
                bzrs.Text = _ddysrj.bjrs.ToString();
                syrs.Text = _ddysrj.syrs.ToString();
                sywzgy.Text = _ddysrj.sywzgy.ToString();
                // The total is derived rather than stored here: syrs 10 and sywzgy 2 show 12.
                syrshj.Text = (_ddysrj.syrs + _ddysrj.sywzgy).ToString();
                zgzwrs.Text = _ddysrj.zgzwrs.ToString();
                zgzwwzgy.Text = _ddysrj.zgzwwzgy.ToString();
                zgzwrshj.Text = (_ddysrj.zgzwrs + _ddysrj.zgzwwzgy).ToString();
                ldjiaobz.Text = _ddysrj.ldjiaobz;
                ldjiebz.Text = _ddysrj.ldjiebz;
                // The time boxes are filled only for stored records, so a new record shows them
                // empty instead of a default DateTime.
                if (_ddysrj.id > 0) ldjjsj.Text = _ddysrj.ldjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                ldjjqk.Text = _ddysrj.ldjbqk;
                gbjiaobz.Text = _ddysrj.gbjiaobz;
                gbjiebz.Text = _ddysrj.gbjiebz;
                if (_ddysrj.id > 0) gbjjsj.Text = _ddysrj.gbjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                gbjjqk.Text = _ddysrj.gbjbqk;
                xfjdywgz.Text = _ddysrj.xfjdywgz;
                zqxl.Text = _ddysrj.zqxl;
                mhjy.Text = _ddysrj.mhjy;
                sjtzqtzysx.Text = _ddysrj.sjtzqtzysx;
                dwgljygz.Text = _ddysrj.dwgljygz;

                // Runs after all fields are set, so binding expressions in the markup see the
                // final _set, _showSave and _ddysrj.
                DataBind();

                // Shows a fixed error message in panMsg whenever saving is hidden.
                if (!BtnSave.Visible) SiteFun.ShowErrorMsg(panMsg, lblMsg, "现在不可以操作大队日记，请在规定时间内操作");

                #region 大队日记查铺查哨情况
                // Stored text passes through SiteFun.HtmlEncode before it goes into value
                // attributes and textarea bodies.
                string contcpsc = String.Empty;
                contcpsc += "<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"tablecpcs\">";
                contcpsc += "<tr>";
                contcpsc += "<td class=\"tabletitlebg\" width=\"120\"><b>检查人</b></td>";
                contcpsc += "<td class=\"tabletitlebg\" width=\"200\"><b>时间</b></td>";
                contcpsc += "<td class=\"tabletitlebg\"><b>检查情况</b></td>";
                // The add-row button is rendered only when saving is visible; otherwise the cell
                // shows "--".
                contcpsc += "<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"120\">" + (BtnSave.Visible ? "<input type=\"button\" value=\"增加一行\" id=\"addrowcpcs\"/>" : "--") + "</td>";
                contcpsc += "</tr>";
                // Page 1 with a page size of Int32.MaxValue loads every inspection row of the
                // record, ordered by sj ascending.
                var cbcsmlist = orm.SelectModel<BattalionInspection>(1, Int32.MaxValue, "[ddysrjid] = " + _ddysrj.id, "sj", "ASC");
                if (cbcsmlist.Count > 0)
                {
                    foreach (var cbcsm in cbcsmlist)
                    {
                        contcpsc += "<tr>";
                        // Every row repeats the names cpcs_jcr, cpcs_sj and cpcs_jcqk, so the form
                        // posts one value per row under each name, in row order; PostCPCS pairs
                        // them by index.
                        contcpsc += "<td width=\"120\"><input style=\"width:105px;\" name=\"cpcs_jcr\" type=\"text\" value=\"" + SiteFun.HtmlEncode(cbcsm.jcr) + "\" /></td>";
                        contcpsc += "<td width=\"200\"><input style=\"width:180px;\" name=\"cpcs_sj\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d %H:%m:%s'})\" type=\"text\" value=\"" + cbcsm.sj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        contcpsc += "<td><textarea name=\"cpcs_jcqk\" rows=\"2\" style=\"width:430px;\">" + SiteFun.HtmlEncode(cbcsm.jcqk) + "</textarea></td>";
                        contcpsc += "<td style=\"border-right:0;\" width=\"120\">" + (BtnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowcpcs(this)\"/>" : "--") + "</td>";
                        contcpsc += "</tr>";
                    }
                }
                else
                {
                    // With no stored rows, one empty row is rendered so there is always a row to
                    // fill.
                    contcpsc += "<tr>";
                    contcpsc += "<td width=\"120\"><input style=\"width:105px;\" name=\"cpcs_jcr\" type=\"text\" /></td>";
                    contcpsc += "<td width=\"200\"><input style=\"width:180px;\" name=\"cpcs_sj\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d %H:%m:%s'})\" type=\"text\" /></td>";
                    contcpsc += "<td><textarea name=\"cpcs_jcqk\" rows=\"2\" style=\"width:430px;\"></textarea></td>";
                    contcpsc += "<td style=\"border-right:0;\" width=\"120\">" + (BtnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowcpcs(this)\"/>" : "--") + "</td>";
                    contcpsc += "</tr>";
                }

                contcpsc += "</table>";

                lblCpcs.Text = contcpsc;

                #endregion

                #region 大队请假外出
                string contqjwc = String.Empty;
                contqjwc += "<table class=\"nomargin\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" id=\"tableqjwc\">";
                contqjwc += "<tr>";
                contqjwc += "<td class=\"tabletitlebg\"><b>姓名</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>职务</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>事由</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>时数或天数</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>准假(部门)人</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>离队时间</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>归队时间</b></td>";
                contqjwc += "<td class=\"tabletitlebg\"><b>超(误)假时(天)数</b></td>";
                contqjwc += "<td class=\"tabletitlebg\" style=\"border-right:0;\" width=\"100\">" + (BtnSave.Visible ? "<input type=\"button\" value=\"增加一行\" id=\"addrowqjwc\"/>" : "--") + "</td>";
                contqjwc += "</tr>";
                // Loads all ExtraRecordItem rows of the record, ordered by ldsj ascending.
                var qjwcmlist = orm.SelectModel<ExtraRecordItem>(1, Int32.MaxValue, "[ddysrjid]=" + _ddysrj.id, "ldsj", "ASC");
                if (qjwcmlist.Count > 0)
                {
                    foreach (var qjwcm in qjwcmlist)
                    {
                        contqjwc += "<tr>";
                        contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_xm\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwcm.xm) + "\" /></td>";
                        contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_zw\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwcm.zw) + "\" /></td>";
                        contqjwc += "<td><input style=\"width:70px;\" name=\"qjwc_sy\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwcm.sy) + "\" /></td>";
                        // Each unit select marks the option equal to the stored unit; a unit
                        // matching neither option leaves none marked, and the browser then shows
                        // the first.
                        contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + qjwcm.sjts + "\" /><select name=\"qjwc_sjtsunit\"><option value=\"天\"" + (qjwcm.sjtsunit == "天" ? " selected=\"selected\"" : String.Empty) + ">天</option><option value=\"小时\"" + (qjwcm.sjtsunit == "小时" ? " selected=\"selected\"" : String.Empty) + ">小时</option></select></td>";
                        contqjwc += "<td><input style=\"width:70px;\" name=\"qjwc_pzr\" type=\"text\" value=\"" + SiteFun.HtmlEncode(qjwcm.pzr) + "\" /></td>";
                        contqjwc += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"qjwc_ldsj\" type=\"text\" value=\"" + qjwcm.ldsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        contqjwc += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"qjwc_gdsj\" type=\"text\" value=\"" + qjwcm.gdsj.ToString("yyyy-MM-dd HH:mm:ss") + "\" /></td>";
                        contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"" + qjwcm.cjss + "\" /><select name=\"qjwc_cjssunit\"><option value=\"天\"" + (qjwcm.cjssunit == "天" ? " selected=\"selected\"" : String.Empty) + ">天</option><option value=\"小时\"" + (qjwcm.cjssunit == "小时" ? " selected=\"selected\"" : String.Empty) + ">小时</option></select></td>";
                        contqjwc += "<td style=\"border-right:0;\" width=\"100\">" + (BtnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowqjwc(this)\"/>" : "--") + "</td>";
                        contqjwc += "</tr>";
                    }
                }
                else
                {
                    contqjwc += "<tr>";
                    contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_xm\" type=\"text\" /></td>";
                    contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_zw\" type=\"text\" /></td>";
                    contqjwc += "<td><input style=\"width:70px;\" name=\"qjwc_sy\" type=\"text\" /></td>";
                    // The empty row pre-fills both numeric boxes with 0.
                    contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_sjts\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select name=\"qjwc_sjtsunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>";
                    contqjwc += "<td><input style=\"width:70px;\" name=\"qjwc_pzr\" type=\"text\" /></td>";
                    contqjwc += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss',maxDate:'%y-%M-%d'})\" name=\"qjwc_ldsj\" type=\"text\" /></td>";
                    contqjwc += "<td><input style=\"width:100px;\" onfocus=\"WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})\" name=\"qjwc_gdsj\" type=\"text\" /></td>";
                    contqjwc += "<td><input style=\"width:50px;\" name=\"qjwc_cjss\" class=\"numberinput fvtip\" alt=\"只能输入数字\" type=\"text\" value=\"0\" /><select name=\"qjwc_cjssunit\"><option value=\"天\">天</option><option value=\"小时\">小时</option></select></td>";
                    contqjwc += "<td style=\"border-right:0;\" width=\"100\">" + (BtnSave.Visible ? "<input type=\"button\" value=\"删除这行\" onclick=\"delrowqjwc(this)\"/>" : "--") + "</td>";
                    contqjwc += "</tr>";
                }
                contqjwc += "</table>";
                lblQjwc.Text = contqjwc;
                #endregion
            }

        }

        /// <summary>
        /// 大队查铺查哨信息
        /// </summary>
        private void PostCPCS(DbORM orm, int mainid, int usrid)
        {
            // Deletes every inspection row for _ddysrj.id, which equals mainid as called, before
            // reinserting from the form, so a save replaces the whole set and rows deleted in the
            // browser disappear.
            orm.DeleteModelOfWhere<BattalionInspection>("[ddysrjid] = " + _ddysrj.id);
            //先删除
            string cpcs_jcrp = SiteFun.Post("cpcs_jcr");
            string cpcs_sjp = SiteFun.Post("cpcs_sj");
            string cpcs_jcqkp = SiteFun.Post("cpcs_jcqk");
            // When SiteFun.Post gives an empty cpcs_jcr, nothing is reinserted, and the delete
            // above has already cleared the rows.
            if (!String.IsNullOrEmpty(cpcs_jcrp))
            {
                string[] cpcs_jcr = Request.Form.GetValues("cpcs_jcr");
                string[] cpcs_sj = Request.Form.GetValues("cpcs_sj");
                string[] cpcs_jcqk = Request.Form.GetValues("cpcs_jcqk");
                // The three arrays are indexed in parallel up to cpcs_jcr's length, relying on
                // every rendered row posting all three fields.
                for (int i = 0; i < cpcs_jcr.Length; i++)
                {
                    // Rows with a blank inspector or blank details are skipped; the time is not
                    // required and is converted by SiteFun.ToDate.
                    if (!String.IsNullOrEmpty(cpcs_jcr[i].Trim()) && !String.IsNullOrEmpty(cpcs_jcqk[i].Trim()))
                    {
                        BattalionInspection model = new BattalionInspection();
                        model.ddysrjid = mainid;
                        model.jcr = cpcs_jcr[i].Trim();
                        model.sj = SiteFun.ToDate(cpcs_sj[i].Trim());
                        model.jcqk = cpcs_jcqk[i].Trim();

                        orm.Insert(model);
                        // Writes one log entry per inserted row.
                        OpLogData.Insert("新增了一个大队查铺查哨信息", usrid);
                    }
                }
            }
        }

        /// <summary>
        /// 大队请假外出信息
        /// </summary>
        private void PostQJWC(DbORM orm, int mainid, int usrid)
        {
            // Same replace pattern as PostCPCS: every stored row for mainid is removed before the
            // posted rows are inserted.
            orm.DeleteModelOfWhere<ExtraRecordItem>("[ddysrjid] = " + mainid);
            //先删除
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

            if (!String.IsNullOrEmpty(qjwc_xm))
            {
                string[] qjwcm_xm = Request.Form.GetValues("qjwc_xm");
                string[] qjwcm_zw = Request.Form.GetValues("qjwc_zw");
                string[] qjwcm_sy = Request.Form.GetValues("qjwc_sy");
                string[] qjwcm_sjts = Request.Form.GetValues("qjwc_sjts");
                string[] qjwcm_sjtsunit = Request.Form.GetValues("qjwc_sjtsunit");
                string[] qjwcm_pzr = Request.Form.GetValues("qjwc_pzr");
                string[] qjwcm_ldsj = Request.Form.GetValues("qjwc_ldsj");
                string[] qjwcm_gdsj = Request.Form.GetValues("qjwc_gdsj");
                string[] qjwcm_cjss = Request.Form.GetValues("qjwc_cjss");
                string[] qjwcm_cjssunit = Request.Form.GetValues("qjwc_cjssunit");

                // The ten arrays are indexed in parallel by row, relying on each rendered row
                // posting every field.
                for (int i = 0; i < qjwcm_xm.Length; i++)
                {
                    // Only xm, zw, sy and pzr must be non-blank; the numeric and date cells are
                    // converted with SiteFun.ToInt and SiteFun.ToDate without being checked.
                    if (!String.IsNullOrEmpty(qjwcm_xm[i].Trim()) && !String.IsNullOrEmpty(qjwcm_zw[i].Trim()) && !String.IsNullOrEmpty(qjwcm_sy[i].Trim()) && !String.IsNullOrEmpty(qjwcm_pzr[i].Trim()))
                    {
                        ExtraRecordItem model = new ExtraRecordItem();
                        model.ddysrjid = mainid;
                        model.cjss = SiteFun.ToInt(qjwcm_cjss[i].Trim());
                        model.gdsj = SiteFun.ToDate(qjwcm_gdsj[i].Trim());
                        model.ldsj = SiteFun.ToDate(qjwcm_ldsj[i].Trim());
                        model.pzr = qjwcm_pzr[i].Trim();
                        model.sjts = SiteFun.ToInt(qjwcm_sjts[i].Trim());
                        model.sy = qjwcm_sy[i].Trim();
                        model.xm = qjwcm_xm[i].Trim();
                        model.zw = qjwcm_zw[i].Trim();
                        model.sjtsunit = qjwcm_sjtsunit[i].Trim();
                        model.cjssunit = qjwcm_cjssunit[i].Trim();
                        orm.Insert(model);
                        OpLogData.Insert("新增了一个大队请假外出信息", usrid);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after Page_Load on the same postback, so _ddysrj and _butianId already hold what
        /// Page_Load found for this request.
        /// </summary>
        protected void BtnSave_Click(object sender, EventArgs e)
        {

            SiteCookieModel ck = SiteCookie.Get();
            using (DbORM orm = new DbORM())
            {
                UserInfo usr = new UserInfoData(orm).CheckUserInfo(ck.Username, SiteFun.Encryption(ck.Password));

                // Date and organization are set only for a new record; a stored record keeps its
                // own rq and jgid.
                if (_ddysrj.id == 0)
                {
                    _ddysrj.rq = SiteFun.ToDate(rq.Text).Date;
                    _ddysrj.jgid = usr.JigouID;
                }
                _ddysrj.tq = tq.Text;
                _ddysrj.dddbld = dddbld.Text;
                _ddysrj.bjrs = SiteFun.ToInt(bzrs.Text);
                _ddysrj.syrs = SiteFun.ToInt(syrs.Text);
                _ddysrj.zgzwrs = SiteFun.ToInt(zgzwrs.Text);
                _ddysrj.ldjiaobz = ldjiaobz.Text;
                _ddysrj.ldjiebz = ldjiebz.Text;
                _ddysrj.ldjjsj = SiteFun.ToDate(ldjjsj.Text);
                _ddysrj.ldjbqk = ldjjqk.Text;
                _ddysrj.gbjiaobz = gbjiaobz.Text;
                _ddysrj.gbjiebz = gbjiebz.Text;
                _ddysrj.gbjjsj = SiteFun.ToDate(gbjjsj.Text);
                _ddysrj.gbjbqk = gbjjqk.Text;
                _ddysrj.xfjdywgz = xfjdywgz.Text;
                _ddysrj.zqxl = zqxl.Text;
                _ddysrj.mhjy = mhjy.Text;
                _ddysrj.dwgljygz = dwgljygz.Text;
                _ddysrj.sjtzqtzysx = sjtzqtzysx.Text;
                // yhid is overwritten with the saving user on every save, new or existing.
                _ddysrj.yhid = usr.ID;

                _ddysrj.sywzgy = SiteFun.ToInt(sywzgy.Text);
                // Recomputes the total on save, e.g. 10 and 2 store 12, and updates the label to
                // match.
                _ddysrj.syrshj = SiteFun.ToInt(syrs.Text) + SiteFun.ToInt(sywzgy.Text);
                syrshj.Text = _ddysrj.syrshj.ToString();

                _ddysrj.zgzwwzgy = SiteFun.ToInt(zgzwwzgy.Text);
                _ddysrj.zgzwrshj = SiteFun.ToInt(zgzwrs.Text) + SiteFun.ToInt(zgzwwzgy.Text);
                zgzwrshj.Text = _ddysrj.zgzwrshj.ToString();

                // The main record must be written first: Insert returns the new id, which becomes
                // the mainid of the child rows.
                if (_ddysrj.id == 0)
                {
                    _ddysrj.id = orm.Insert(_ddysrj);
                    OpLogData.Insert("新增了一个大队要事日记信息", usr.ID);
                }
                else
                {
                    orm.Save(_ddysrj);
                    OpLogData.Insert("修改了一个大队要事日记信息", usr.ID);
                }

                // Child rows are replaced only after the main record has an id, inspections first,
                // then the ExtraRecordItem rows.
                PostCPCS(orm, _ddysrj.id, usr.ID);
                PostQJWC(orm, _ddysrj.id, usr.ID);

                // Setting IsEnd makes this row fail the IsEnd = 0 condition in Page_Load, so each
                // granted Butian entry allows one save.
                if (_butianId > 0)
                {
                    Butian but = orm.GetModel<Butian>(_butianId);
                    but.IsEnd = true;
                    orm.Save<Butian>(but);
                }

                // Redirecting to the same path and query string turns the postback into a fresh
                // GET, so Page_Load reloads the stored values and a browser refresh does not
                // resubmit the form.
                Response.Redirect(Request.FilePath + "?" + Request.QueryString.ToString());
            }
            
        }
    }
}
