/*
 * Renders a printable view of one duty record. On load it reads the record whose id comes from the
 * query string, along with its organization, and writes their fields into labels as HTML-encoded
 * text. It then loads two child lists keyed by the record's id. Each list is bound to its
 * repeater, or, when it is empty, a fallback table is shown instead. All database reads share one
 * ORM instance that lives only for the duration of the load.
 */
namespace PRIVOVIO.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using PRIVOVIO.Core;

	public class ddprint : System.Web.UI.Page
    {
        /// <summary>
        /// These protected fields are wired by ASP.NET to server controls with the same IDs in the
        /// page markup, so renaming one without its markup ID leaves the field null at load.
        /// </summary>
        protected Label LabJGmessage;
        protected Label RecordDateLabel;
        protected Label WeatherLabel;
        protected Label labddld;
        protected Label AuthorizedCountLabel;
        protected Label syrs;
        protected Label sywzgy;
        protected Label OnDutyCountLabel;
        protected Label zgzwwzgy;
        protected Label ActualTotalLabel;
        protected Label OnDutyTotalLabel;
        protected Label ldjiaobz;
        protected Label ldjiebz;
        protected Label LeaderHandoverTimeLabel;
        protected Label LeaderHandoverStatusLabel;
        protected Label gbjiaobz;
        protected Label gbjiebz;
        protected Label OfficerHandoverTimeLabel;
        protected Label OfficerHandoverStatusLabel;
        protected System.Web.UI.WebControls.Repeater cpcsRepeater;
        protected System.Web.UI.WebControls.Table hidTable1;
        protected System.Web.UI.WebControls.Repeater qjwcRepeater;
        protected System.Web.UI.WebControls.Table hidTable2;
        protected Label FireInspectionLabel;
        protected Label zqxl;
        protected Label mhjy;
        protected Label dwgljygz;
        protected Label ReceivedNoticeLabel;

        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The using block disposes the ORM after both child-list queries, so every read below
            // must stay inside it.
            using (PRIVOVIO.Data.DbORM orm = new PRIVOVIO.Data.DbORM())
            {
                PRIVOVIO.Data.Model.DutyRecord model = orm.GetModel<PRIVOVIO.Data.Model.DutyRecord>(SiteFun.QueryInt("id"));

                // The organization is looked up through the record's jgid, so the record must be
                // loaded first.
                PRIVOVIO.Data.Model.Organization jigouModel = orm.GetModel<PRIVOVIO.Data.Model.Organization>(model.jgid);

                // Dates are written with a fixed numeric format and need no encoding, unlike the
                // free-text fields.
                RecordDateLabel.Text = model.rq.ToString("yyyy-MM-dd");
                // Record text is HTML-encoded so its content shows literally rather than as
                // markup. The appended non-breaking space keeps an empty value from leaving a
                // collapsed, blank cell in the printout.
                WeatherLabel.Text = HttpUtility.HtmlEncode(model.tq) + "&nbsp;";
                labddld.Text = HttpUtility.HtmlEncode(model.dddbld) + "&nbsp;";

                AuthorizedCountLabel.Text = HttpUtility.HtmlEncode(model.bjrs) + "&nbsp;";
                syrs.Text = HttpUtility.HtmlEncode(model.syrs) + "&nbsp;";
                sywzgy.Text = HttpUtility.HtmlEncode(model.sywzgy) + "&nbsp;";
                ActualTotalLabel.Text = HttpUtility.HtmlEncode(model.syrshj) + "&nbsp;";

                OnDutyCountLabel.Text = HttpUtility.HtmlEncode(model.zgzwrs) + "&nbsp;";
                zgzwwzgy.Text = HttpUtility.HtmlEncode(model.zgzwwzgy) + "&nbsp;";
                OnDutyTotalLabel.Text = HttpUtility.HtmlEncode(model.zgzwrshj) + "&nbsp;";

                LeaderHandoverTimeLabel.Text = model.ldjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                OfficerHandoverTimeLabel.Text = model.gbjjsj.ToString("yyyy-MM-dd HH:mm:ss");

                FireInspectionLabel.Text = HttpUtility.HtmlEncode(model.xfjdywgz) + "&nbsp;";
                zqxl.Text = HttpUtility.HtmlEncode(model.zqxl) + "&nbsp;";
                mhjy.Text = HttpUtility.HtmlEncode(model.mhjy) + "&nbsp;";
                dwgljygz.Text = HttpUtility.HtmlEncode(model.dwgljygz) + "&nbsp;";
                ReceivedNoticeLabel.Text = HttpUtility.HtmlEncode(model.sjtzqtzysx) + "&nbsp;";
                ldjiaobz.Text = HttpUtility.HtmlEncode(model.ldjiaobz) + "&nbsp;";
                ldjiebz.Text = HttpUtility.HtmlEncode(model.ldjiebz) + "&nbsp;";
                LeaderHandoverStatusLabel.Text = HttpUtility.HtmlEncode(model.ldjbqk) + "&nbsp;";
                gbjiaobz.Text = HttpUtility.HtmlEncode(model.gbjiaobz) + "&nbsp;";
                gbjiebz.Text = HttpUtility.HtmlEncode(model.gbjiebz) + "&nbsp;";
                OfficerHandoverStatusLabel.Text = HttpUtility.HtmlEncode(model.gbjbqk) + "&nbsp;";

                // The heading joins the organization name with the record date in year-month-day
                // form with Chinese unit characters, and the whole string is encoded together.
                LabJGmessage.Text = HttpUtility.HtmlEncode(jigouModel.Name + model.rq.ToString("yyyy年MM月dd日"));

                // Page 1 with a page size of int.MaxValue fetches every row whose ddysrjid equals
                // this record's id, so nothing is paged.
                var jishu = orm.SelectModel<PRIVOVIO.Data.Model.BattalionInspection>(1, int.MaxValue, "[ddysrjid] = " + model.id);
                if (jishu.Count== 0)
                {
                    // An empty result shows the placeholder table and leaves the repeater unbound.
                    hidTable1.Visible = true;
                }
                else
                {
                    cpcsRepeater.DataSource = jishu;
                    cpcsRepeater.DataBind();
                }

                // This query uses the same all-rows, same-key pattern as above, but for the second
                // child list.
                var list = orm.SelectModel<PRIVOVIO.Data.Model.ExtraRecordItem>(1, int.MaxValue, "[ddysrjid] = " + model.id);
                if (list.Count == 0)
                {
                    // This empty case mirrors the first list, using the second placeholder table.
                    hidTable2.Visible = true;
                }
                else
                {
                    qjwcRepeater.DataSource = list;
                    qjwcRepeater.DataBind();
                }
            }
        }
	}
}
