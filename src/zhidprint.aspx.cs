/*
 * Fills a print view of one DetachmentWeeklyDiary record, chosen by the id query parameter, with
 * its organization's name and the LeaveTripRecord rows linked to it through zhidysrjid. Every
 * field, numeric ones included, goes through Encode and gets a trailing &nbsp;. The totals pzrshj,
 * syrshj and zgzwrshj are shown as stored, not recomputed. The heading label combines
 * organization, year and week number, and the list is bound to its Repeater or replaced by a
 * placeholder table when empty.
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
    public class zhidprint : System.Web.UI.Page
    {
        /// <summary>
        /// LabJGmessage carries the heading. The seven x1 to x7 groups each hold four labels, each
        /// filled from the model field of the same name.
        /// </summary>
        protected Label LabJGmessage;
        protected Label txtyear;
        protected Label djz;
        protected Label zdzbgb;
        protected Label gbpzrs;
        protected Label zspzrs;
        protected Label gbsyrs;
        protected Label zssyrs;
        protected Label gbzgzwrs;
        protected Label zszgzwrs;
        protected Label pzrshj;
        protected Label wzgysyrs;
        protected Label syrshj;
        protected Label wzgyzgzwrs;
        protected Label zgzwrshj;
        protected Label x1dbld;
        protected Label x1zhz;
        protected Label x1zhzzl;
        protected Label x1jbjk;
        protected Label x2dbld;
        protected Label x2zhz;
        protected Label x2zhzzl;
        protected Label x2jbjk;
        protected Label x3dbld;
        protected Label x3zhz;
        protected Label x3zhzzl;
        protected Label x3jbjk;
        protected Label x4dbld;
        protected Label x4zhz;
        protected Label x4zhzzl;
        protected Label x4jbjk;
        protected Label x5dbld;
        protected Label x5zhz;
        protected Label x5zhzzl;
        protected Label x5jbjk;
        protected Label x6dbld;
        protected Label x6zhz;
        protected Label x6zhzzl;
        protected Label x6jbjk;
        protected Label x7dbld;
        protected Label x7zhz;
        protected Label x7zhzzl;
        protected Label x7jbjk;
        protected Repeater qjwcRepeater;
        protected Table hidTable1;
        protected Label zdyzzygz;
        protected Label slbyzzygz;
        protected Label zzcyzzygz;
        protected Label hqcyzzygz;
        protected Label fhcyzzygz;
        protected Label sjtzzsjqtzssx;

        /// <summary>
        /// Same helper as in zdprint: Convert.ToString turns null into an empty string, and the
        /// text is HTML-encoded because a Label renders Text as given.
        /// </summary>
        private static string Encode(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            using (DbORM dbOrm = new DbORM())
            {
                // The model from the id query parameter is used directly, and its jgid selects the
                // organization whose name starts the heading.
                DetachmentWeeklyDiary model = dbOrm.GetModel<DetachmentWeeklyDiary>(SiteFun.QueryInt("id"));
                Organization jg = dbOrm.GetModel<Organization>(model.jgid);
                
                this.fhcyzzygz.Text = Encode(model.fhcyzzygz) + "&nbsp;";
                // Unlike zdprint, counts here are encoded as text like every other field, so a
                // zero count prints as 0 followed by &nbsp;. No sums or rates are derived on this
                // page.
                this.gbpzrs.Text = Encode(model.gbpzrs) + "&nbsp;";
                this.gbsyrs.Text = Encode(model.gbsyrs) + "&nbsp;";
                this.gbzgzwrs.Text = Encode(model.gbzgzwrs) + "&nbsp;";
                this.hqcyzzygz.Text = Encode(model.hqcyzzygz) + "&nbsp;";
                this.pzrshj.Text = Encode(model.pzrshj) + "&nbsp;";
                this.sjtzzsjqtzssx.Text = Encode(model.sjtzzsjqtzssx) + "&nbsp;";
                this.slbyzzygz.Text = Encode(model.slbyzzygz) + "&nbsp;";
                this.syrshj.Text = Encode(model.syrshj) + "&nbsp;";
                this.wzgysyrs.Text = Encode(model.wzgysyrs) + "&nbsp;";
                this.wzgyzgzwrs.Text = Encode(model.wzgyzgzwrs) + "&nbsp;";
                this.x1dbld.Text = Encode(model.x1dbld) + "&nbsp;";
                this.x1jbjk.Text = Encode(model.x1jbjk) + "&nbsp;";
                this.x1zhz.Text = Encode(model.x1zhz) + "&nbsp;";
                this.x1zhzzl.Text = Encode(model.x1zhzzl) + "&nbsp;";
                this.x2dbld.Text = Encode(model.x2dbld) + "&nbsp;";
                this.x2jbjk.Text = Encode(model.x2jbjk) + "&nbsp;";
                this.x2zhz.Text = Encode(model.x2zhz) + "&nbsp;";
                this.x2zhzzl.Text = Encode(model.x2zhzzl) + "&nbsp;";
                this.x3dbld.Text = Encode(model.x3dbld) + "&nbsp;";
                this.x3jbjk.Text = Encode(model.x3jbjk) + "&nbsp;";
                this.x3zhz.Text = Encode(model.x3zhz) + "&nbsp;";
                this.x3zhzzl.Text = Encode(model.x3zhzzl) + "&nbsp;";
                this.x4dbld.Text = Encode(model.x4dbld) + "&nbsp;";
                this.x4jbjk.Text = Encode(model.x4jbjk) + "&nbsp;";
                this.x4zhz.Text = Encode(model.x4zhz) + "&nbsp;";
                this.x4zhzzl.Text = Encode(model.x4zhzzl) + "&nbsp;";
                this.x5dbld.Text = Encode(model.x5dbld) + "&nbsp;";
                this.x5jbjk.Text = Encode(model.x5jbjk) + "&nbsp;";
                this.x5zhz.Text = Encode(model.x5zhz) + "&nbsp;";
                this.x5zhzzl.Text = Encode(model.x5zhzzl) + "&nbsp;";
                this.x6dbld.Text = Encode(model.x6dbld) + "&nbsp;";
                this.x6jbjk.Text = Encode(model.x6jbjk) + "&nbsp;";
                this.x6zhz.Text = Encode(model.x6zhz) + "&nbsp;";
                this.x6zhzzl.Text = Encode(model.x6zhzzl) + "&nbsp;";
                this.x7dbld.Text = Encode(model.x7dbld) + "&nbsp;";
                this.x7jbjk.Text = Encode(model.x7jbjk) + "&nbsp;";
                this.x7zhz.Text = Encode(model.x7zhz) + "&nbsp;";
                this.x7zhzzl.Text = Encode(model.x7zhzzl) + "&nbsp;";
                this.zdyzzygz.Text = Encode(model.zdyzzygz) + "&nbsp;";
                this.zdzbgb.Text = Encode(model.zdzbgb) + "&nbsp;";
                this.zgzwrshj.Text = Encode(model.zgzwrshj) + "&nbsp;";
                this.zspzrs.Text = Encode(model.zspzrs) + "&nbsp;";
                this.zssyrs.Text = Encode(model.zssyrs) + "&nbsp;";
                this.zszgzwrs.Text = Encode(model.zszgzwrs) + "&nbsp;";
                this.zzcyzzygz.Text = Encode(model.zzcyzzygz) + "&nbsp;";
                // year and djz each appear twice: in their own labels and again inside the
                // heading.
                this.txtyear.Text = Encode(model.year)  +"&nbsp;";
                this.djz.Text = Encode(model.djz) + "&nbsp;";
                // The heading is the organization name, then the year, then djz between the week
                // markers. With djz 5, the heading ends in 第5周, and none of its parts gets the
                // trailing &nbsp;.
                this.LabJGmessage.Text = Encode(jg.Name) + Encode(model.year) +"第"+Encode(model.djz)+"周";

       

                // All linked rows are returned in one page, and hidTable1 is shown instead of the
                // unbound repeater when there are none. The filter column is zhidysrjid, not the
                // zdysrjid used in zdprint.
                DbModelList<LeaveTripRecord> list3 = dbOrm.SelectModel<LeaveTripRecord>(1, int.MaxValue, "[zhidysrjid] = " + model.id);
                if (list3.Count == 0)
                {
                    this.hidTable1.Visible = true;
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
