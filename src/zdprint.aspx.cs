/*
 * Fills a print view of one CompanyDiary record, chosen by the id query parameter, with its
 * organization's name and three lists of rows linked to it by zdysrjid. Page_Load copies each
 * field into a Label and derives three head-count totals and four percentage rates from the stored
 * counts. It then binds each list to its Repeater, or shows the matching placeholder table when
 * the list is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIVOVIO.Core;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web
{
    public class zdprint : System.Web.UI.Page
    {
        /// <summary>
        /// Filled only in Page_Load. Label.Text is rendered as given, so text values are encoded
        /// before they are assigned.
        /// </summary>
        protected Label txtCap;
        protected Label rq;
        protected Label tq;
        protected Label zdld;
        protected Label bzrsgb;
        protected Label bzrszs;
        protected Label syrsgb;
        protected Label syrszs;
        protected Label zgrsgb;
        protected Label zgrszs;
        protected Label bzrshj;
        protected Label syrshtzxfy;
        protected Label syrshj;
        protected Label zgrshtzxfy;
        protected Label zgrshj;
        protected Label zclr;
        protected Label zcydrs;
        protected Label zcsdrs;
        protected Label zcdkl;
        protected Label swlr;
        protected Label swydrs;
        protected Label swsdrs;
        protected Label swdkl;
        protected Label xwlr;
        protected Label xwydrs;
        protected Label xwsdrs;
        protected Label xwdkl;
        protected Label wslr;
        protected Label wsydrs;
        protected Label wssdrs;
        protected Label wsdkl;
        protected Label gcqw;
        protected Label ryhzbbd;
        protected Label wqzb;
        protected Repeater cpcsRepeater;
        protected Table hidTable1;
        protected Label gbjiaob;
        protected Label gbjieb;
        protected Label gbjjsj;
        protected Label gbjjqk;
        protected Label bzjiaob;
        protected Label bzjieb;
        protected Label bzjjsj;
        protected Label bzjjqk;
        protected Repeater lsldqsRepeater;
        protected Table hidTable2;
        protected Label bhclqk;
        protected Repeater qjwcRepeater;
        protected Table hidTable3;
        protected Label sjtzqtzysx;

        /// <summary>
        /// Convert.ToString turns null into an empty string and numbers into their text, so any
        /// field type can pass through. The result is HTML-encoded for use as Label text.
        /// </summary>
        private static string Encode(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            using (DbORM dbOrm = new DbORM())
            {
                CompanyDiary model = dbOrm.GetModel<CompanyDiary>(SiteFun.QueryInt("id"));
                Organization jg = dbOrm.GetModel<Organization>(model.jgid);
                // The caption joins the organization name with the diary date, written with year,
                // month and day markers.
                this.txtCap.Text = Encode(jg.Name) + model.rq.ToString("yyyy年MM月dd日");

                // Text fields get a trailing &nbsp; so an empty value still gives a non-empty
                // table cell. Numeric and date fields are formatted without it.
                this.bhclqk.Text = Encode(model.bhclqk) + "&nbsp;";
                this.bzjiaob.Text = Encode(model.bzjiaob) + "&nbsp;";
                this.bzjieb.Text = Encode(model.bzjieb) + "&nbsp;";
                this.bzjjqk.Text = Encode(model.bzjjqk) + "&nbsp;";
                this.bzjjsj.Text = model.bzjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                this.bzrsgb.Text = model.bzrsgb.ToString();
                this.bzrszs.Text = model.bzrszs.ToString();
                this.gbjiaob.Text = Encode(model.gbjiaob) + "&nbsp;";
                this.gbjieb.Text = Encode(model.gbjieb) + "&nbsp;";
                this.gbjjqk.Text = Encode(model.gbjjqk) + "&nbsp;";
                this.gbjjsj.Text = model.gbjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                this.gcqw.Text = Encode(model.gcqw) + "&nbsp;";
                this.rq.Text = model.rq.ToString("yyyy-MM-dd");
                this.ryhzbbd.Text = Encode(model.ryhzbbd) + "&nbsp;";
                this.sjtzqtzysx.Text = Encode(model.sjtzqtzysx) + "&nbsp;";
                this.swdkl.Text = Encode(model.swdkl) + "&nbsp;";
                this.swlr.Text = Encode(model.swlr) + "&nbsp;";
                this.swsdrs.Text = Encode(model.swsdrs) + "&nbsp;";
                this.swydrs.Text = Encode(model.swydrs) + "&nbsp;";
                this.syrsgb.Text = model.syrsgb.ToString();
                this.syrshtzxfy.Text = model.syrshtzxfy.ToString();
                this.syrszs.Text = model.syrszs.ToString();
                this.tq.Text = Encode(model.tq) + "&nbsp;";
                this.wqzb.Text = Encode(model.wqzb) + "&nbsp;";
                this.wsdkl.Text = Encode(model.wsdkl) + "&nbsp;";
                this.wslr.Text = Encode(model.wslr) + "&nbsp;";
                this.wssdrs.Text = Encode(model.wssdrs) + "&nbsp;";
                this.wsydrs.Text = Encode(model.wsydrs) + "&nbsp;";
                this.xwdkl.Text = Encode(model.xwdkl) + "&nbsp;";
                this.xwlr.Text = Encode(model.xwlr) + "&nbsp;";
                this.xwsdrs.Text = Encode(model.xwsdrs) + "&nbsp;";
                this.xwydrs.Text = Encode(model.xwydrs) + "&nbsp;";
                this.zcdkl.Text = Encode(model.zcdkl) + "&nbsp;";
                this.zclr.Text = Encode(model.zclr) + "&nbsp;";
                this.zcsdrs.Text = Encode(model.zcsdrs) + "&nbsp;";
                this.zcydrs.Text = Encode(model.zcydrs) + "&nbsp;";
                this.zdld.Text = Encode(model.zdld) + "&nbsp;";
                this.zgrsgb.Text = model.zgrsgb.ToString();
                this.zgrshtzxfy.Text = model.zgrshtzxfy.ToString();
                this.zgrszs.Text = model.zgrszs.ToString();
                // Totals are computed by parsing back the label text just set, not by reading the
                // model. Example: bzrsgb 12 and bzrszs 30 give 42. The syrs and zgrs totals also
                // add their htzxfy count, e.g. 10 + 20 + 3 = 33.
                this.bzrshj.Text = (SiteFun.ToInt(this.bzrsgb.Text) + SiteFun.ToInt(this.bzrszs.Text)).ToString();
                this.syrshj.Text = (SiteFun.ToInt(this.syrsgb.Text) + SiteFun.ToInt(this.syrszs.Text)+SiteFun.ToInt(this.syrshtzxfy.Text)).ToString();
                this.zgrshj.Text = (SiteFun.ToInt(this.zgrsgb.Text) + SiteFun.ToInt(this.zgrszs.Text)+SiteFun.ToInt(this.zgrshtzxfy.Text)).ToString();
                // Each expected count below 1 is raised to 1 before dividing, so the rate never
                // divides by zero. This changes only the in-memory model, and no save follows in
                // this method. With 0 expected and 3 present, the rate shows 300%.
                if (model.zcydrs < 1) { model.zcydrs = 1; }
                // The rate is present over expected, times 100, rounded by the "0" format: 45 of
                // 50 gives 90%, and 2 of 3 gives 66.67, shown as 67%. These four assignments
                // replace the encoded values written to the same dkl labels above.
                zcdkl.Text = ((double)model.zcsdrs / model.zcydrs * 100).ToString("0") + "%";
                if (model.swydrs < 1) { model.swydrs = 1; }
                swdkl.Text = ((double)model.swsdrs / model.swydrs * 100).ToString("0") + "%";
                if (model.xwydrs < 1) { model.xwydrs = 1; }
                xwdkl.Text = ((double)model.xwsdrs / model.xwydrs * 100).ToString("0") + "%";
                if (model.wsydrs < 1) { model.wsydrs = 1; }
                wsdkl.Text = ((double)model.wssdrs / model.wsydrs * 100).ToString("0") + "%";




                // All three lists use page 1 with int.MaxValue rows, so every linked record is
                // returned. An empty list shows hidTable1 instead, and the repeater is then left
                // unbound.
                DbModelList<SquadronInspection> list = dbOrm.SelectModel<SquadronInspection>(1, int.MaxValue, "[zdysrjid] = " + model.id);
                if (list.Count == 0)
                {
                    this.hidTable1.Visible = true;
                }
                else
                {
                    this.cpcsRepeater.DataSource = list;
                    this.cpcsRepeater.DataBind();
                }


                // The same pattern applies to the temporary relatives that SquadronRelativesAjax
                // edits, with hidTable2 as the placeholder. No sort column is given here, unlike
                // that page's laidsj ordering.
                DbModelList<SquadronTempRelative> list2 = dbOrm.SelectModel<SquadronTempRelative>(1, int.MaxValue, "[zdysrjid] = " + model.id);
                if (list2.Count == 0)
                {
                    this.hidTable2.Visible = true;
                }
                else
                {
                    this.lsldqsRepeater.DataSource = list2;
                    this.lsldqsRepeater.DataBind();
                }


                // Visit records follow the same pattern, with hidTable3 as the placeholder.
                DbModelList<SquadronVisitRecord> list3 = dbOrm.SelectModel<SquadronVisitRecord>(1, int.MaxValue, "[zdysrjid] = " + model.id);
                if (list3.Count == 0)
                {
                    this.hidTable3.Visible = true;
                }
                else
                {
                    this.qjwcRepeater.DataSource = list3;
                    this.qjwcRepeater.DataBind();
                }
            }
        }
    }
}
