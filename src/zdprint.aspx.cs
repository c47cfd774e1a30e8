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
        protected Label txtCap;
        protected Label DateLabel;
        protected Label WeatherLabel;
        protected Label SquadronLeaderLabel;
        protected Label SquadReturnedCount;
        protected Label SquadTotalCount;
        protected Label NcoReturnedCount;
        protected Label NcoTotalCount;
        protected Label SoldierReturnedCount;
        protected Label SoldierTotalCount;
        protected Label Label67;
        protected Label NcoSpecialExpense;
        protected Label Label71;
        protected Label SoldierSpecialExpense;
        protected Label Label76;
        protected Label RegularEnrolled;
        protected Label RegularExpectedCount;
        protected Label RegularActualCount;
        protected Label RegularAttendanceRate;
        protected Label GuardEnrolled;
        protected Label GuardExpectedCount;
        protected Label GuardActualCount;
        protected Label GuardAttendanceRate;
        protected Label ReserveEnrolled;
        protected Label ReserveExpectedCount;
        protected Label ReserveActualCount;
        protected Label ReserveAttendanceRate;
        protected Label ClericalEnrolled;
        protected Label wsydrs;
        protected Label ClericalActualCount;
        protected Label ClericalAttendanceRate;
        protected Label ExtraNotesLabel;
        protected Label PersonnelSummary;
        protected Label OutdoorDutyRoster;
        protected Repeater CadreRecordsRepeater;
        protected Table hidTable1;
        protected Label GbHandoverGiver;
        protected Label GbHandoverReceiver;
        protected Label GbHandoverTime;
        protected Label GbHandoverStatus;
        protected Label BzHandoverGiver;
        protected Label BzHandoverReceiver;
        protected Label BzHandoverTime;
        protected Label BzHandoverStatus;
        protected Repeater TempRelativesRepeater;
        protected Table hidTable2;
        protected Label CorrectionStatus;
        protected Repeater FamilyVisitRepeater;
        protected Table hidTable3;
        protected Label ItemNoticeLabel;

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
                this.txtCap.Text = Encode(jg.Name) + model.rq.ToString("yyyy年MM月dd日");

                this.CorrectionStatus.Text = Encode(model.bhclqk) + "&nbsp;";
                this.BzHandoverGiver.Text = Encode(model.bzjiaob) + "&nbsp;";
                this.BzHandoverReceiver.Text = Encode(model.bzjieb) + "&nbsp;";
                this.BzHandoverStatus.Text = Encode(model.bzjjqk) + "&nbsp;";
                this.BzHandoverTime.Text = model.bzjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                this.SquadReturnedCount.Text = model.bzrsgb.ToString();
                this.SquadTotalCount.Text = model.bzrszs.ToString();
                this.GbHandoverGiver.Text = Encode(model.gbjiaob) + "&nbsp;";
                this.GbHandoverReceiver.Text = Encode(model.gbjieb) + "&nbsp;";
                this.GbHandoverStatus.Text = Encode(model.gbjjqk) + "&nbsp;";
                this.GbHandoverTime.Text = model.gbjjsj.ToString("yyyy-MM-dd HH:mm:ss");
                this.ExtraNotesLabel.Text = Encode(model.gcqw) + "&nbsp;";
                this.DateLabel.Text = model.rq.ToString("yyyy-MM-dd");
                this.PersonnelSummary.Text = Encode(model.ryhzbbd) + "&nbsp;";
                this.ItemNoticeLabel.Text = Encode(model.sjtzqtzysx) + "&nbsp;";
                this.GuardAttendanceRate.Text = Encode(model.swdkl) + "&nbsp;";
                this.GuardEnrolled.Text = Encode(model.swlr) + "&nbsp;";
                this.GuardActualCount.Text = Encode(model.swsdrs) + "&nbsp;";
                this.GuardExpectedCount.Text = Encode(model.swydrs) + "&nbsp;";
                this.NcoReturnedCount.Text = model.syrsgb.ToString();
                this.NcoSpecialExpense.Text = model.syrshtzxfy.ToString();
                this.NcoTotalCount.Text = model.syrszs.ToString();
                this.WeatherLabel.Text = Encode(model.tq) + "&nbsp;";
                this.OutdoorDutyRoster.Text = Encode(model.wqzb) + "&nbsp;";
                this.ClericalAttendanceRate.Text = Encode(model.wsdkl) + "&nbsp;";
                this.ClericalEnrolled.Text = Encode(model.wslr) + "&nbsp;";
                this.ClericalActualCount.Text = Encode(model.wssdrs) + "&nbsp;";
                this.wsydrs.Text = Encode(model.wsydrs) + "&nbsp;";
                this.ReserveAttendanceRate.Text = Encode(model.xwdkl) + "&nbsp;";
                this.ReserveEnrolled.Text = Encode(model.xwlr) + "&nbsp;";
                this.ReserveActualCount.Text = Encode(model.xwsdrs) + "&nbsp;";
                this.ReserveExpectedCount.Text = Encode(model.xwydrs) + "&nbsp;";
                this.RegularAttendanceRate.Text = Encode(model.zcdkl) + "&nbsp;";
                this.RegularEnrolled.Text = Encode(model.zclr) + "&nbsp;";
                this.RegularActualCount.Text = Encode(model.zcsdrs) + "&nbsp;";
                this.RegularExpectedCount.Text = Encode(model.zcydrs) + "&nbsp;";
                this.SquadronLeaderLabel.Text = Encode(model.zdld) + "&nbsp;";
                this.SoldierReturnedCount.Text = model.zgrsgb.ToString();
                this.SoldierSpecialExpense.Text = model.zgrshtzxfy.ToString();
                this.SoldierTotalCount.Text = model.zgrszs.ToString();
                this.Label67.Text = (SiteFun.ToInt(this.SquadReturnedCount.Text) + SiteFun.ToInt(this.SquadTotalCount.Text)).ToString();
                this.Label71.Text = (SiteFun.ToInt(this.NcoReturnedCount.Text) + SiteFun.ToInt(this.NcoTotalCount.Text)+SiteFun.ToInt(this.NcoSpecialExpense.Text)).ToString();
                this.Label76.Text = (SiteFun.ToInt(this.SoldierReturnedCount.Text) + SiteFun.ToInt(this.SoldierTotalCount.Text)+SiteFun.ToInt(this.SoldierSpecialExpense.Text)).ToString();
                if (model.zcydrs < 1) { model.zcydrs = 1; }
                RegularAttendanceRate.Text = (((((double)model.zcsdrs) / model.zcydrs) * 100)).ToString("0") + "%";
                if (model.swydrs < 1) { model.swydrs = 1; }
                GuardAttendanceRate.Text = (((((double)model.swsdrs) / model.swydrs) * 100)).ToString("0") + "%";
                if (model.xwydrs < 1) { model.xwydrs = 1; }
                ReserveAttendanceRate.Text = (((((double)model.xwsdrs) / model.xwydrs) * 100)).ToString("0") + "%";
                if (model.wsydrs < 1) { model.wsydrs = 1; }
                ClericalAttendanceRate.Text = (((((double)model.wssdrs) / model.wsydrs) * 100)).ToString("0") + "%";




                DbModelList<SquadronInspection> list = dbOrm.SelectModel<SquadronInspection>(1, int.MaxValue, "[zdysrjid] = " + model.id);
                if (list.Count == 0)
                {
                    this.hidTable1.Visible = true;
                }
                else
                {
                    this.CadreRecordsRepeater.DataSource = list;
                    this.CadreRecordsRepeater.DataBind();
                }


                DbModelList<SquadronTempRelative> list2 = dbOrm.SelectModel<SquadronTempRelative>(1, int.MaxValue, "[zdysrjid] = " + model.id);
                if (list2.Count == 0)
                {
                    this.hidTable2.Visible = true;
                }
                else
                {
                    this.TempRelativesRepeater.DataSource = list2;
                    this.TempRelativesRepeater.DataBind();
                }


                DbModelList<SquadronVisitRecord> list3 = dbOrm.SelectModel<SquadronVisitRecord>(1, int.MaxValue, "[zdysrjid] = " + model.id);
                if (list3.Count == 0)
                {
                    this.hidTable3.Visible = true;
                }
                else
                {
                    this.FamilyVisitRepeater.DataSource = list3;
                    this.FamilyVisitRepeater.DataBind();
                }
            }
        }
    }
}
