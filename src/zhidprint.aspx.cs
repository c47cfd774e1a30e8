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
        protected Label LabJGmessage;
        protected Label txtyear;
        protected Label WeekNumberLabel;
        protected Label SquadDutyReturned;
        protected Label ReturnedAssignedCount;
        protected Label TotalAssignedCount;
        protected Label ReturnedOfficerCount;
        protected Label TotalOfficerCount;
        protected Label ReturnedSeniorCount;
        protected Label TotalSeniorCount;
        protected Label AssignedSubtotal;
        protected Label UnreturnedOfficerCount;
        protected Label OfficerSubtotal;
        protected Label UnreturnedSeniorCount;
        protected Label SeniorSubtotal;
        protected Label Group1Rating;
        protected Label Group1Value;
        protected Label Group1ValueCategory;
        protected Label Group1HealthNote;
        protected Label Group2Rating;
        protected Label Group2Value;
        protected Label Group2ValueCategory;
        protected Label Group2HealthNote;
        protected Label Group3Rating;
        protected Label Group3Value;
        protected Label Group3ValueCategory;
        protected Label Group3HealthNote;
        protected Label Group4Rating;
        protected Label Group4Value;
        protected Label Group4ValueCategory;
        protected Label Group4HealthNote;
        protected Label Group5Rating;
        protected Label Group5Value;
        protected Label Group5ValueCategory;
        protected Label Group5HealthNote;
        protected Label Group6Rating;
        protected Label Group6Value;
        protected Label Group6ValueCategory;
        protected Label Group6HealthNote;
        protected Label Group7Rating;
        protected Label Group7Value;
        protected Label Group7ValueCategory;
        protected Label Group7HealthNote;
        protected Repeater RegulationRecordsRepeater;
        protected Table hidTable1;
        protected Label SquadronDutyStatus;
        protected Label ServiceWorkStatus;
        protected Label RegularDutyStatus;
        protected Label ReserveDutyStatus;
        protected Label ReturnDutyStatus;
        protected Label TimedNoticeLabel;

        private static string Encode(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            using (DbORM dbOrm = new DbORM())
            {
                DetachmentWeeklyDiary model = dbOrm.GetModel<DetachmentWeeklyDiary>(SiteFun.QueryInt("id"));
                Organization jg = dbOrm.GetModel<Organization>(model.jgid);
                
                this.ReturnDutyStatus.Text = Encode(model.fhcyzzygz) + "&nbsp;";
                this.ReturnedAssignedCount.Text = Encode(model.gbpzrs) + "&nbsp;";
                this.ReturnedOfficerCount.Text = Encode(model.gbsyrs) + "&nbsp;";
                this.ReturnedSeniorCount.Text = Encode(model.gbzgzwrs) + "&nbsp;";
                this.ReserveDutyStatus.Text = Encode(model.hqcyzzygz) + "&nbsp;";
                this.AssignedSubtotal.Text = Encode(model.pzrshj) + "&nbsp;";
                this.TimedNoticeLabel.Text = Encode(model.sjtzzsjqtzssx) + "&nbsp;";
                this.ServiceWorkStatus.Text = Encode(model.slbyzzygz) + "&nbsp;";
                this.OfficerSubtotal.Text = Encode(model.syrshj) + "&nbsp;";
                this.UnreturnedOfficerCount.Text = Encode(model.wzgysyrs) + "&nbsp;";
                this.UnreturnedSeniorCount.Text = Encode(model.wzgyzgzwrs) + "&nbsp;";
                this.Group1Rating.Text = Encode(model.x1dbld) + "&nbsp;";
                this.Group1HealthNote.Text = Encode(model.x1jbjk) + "&nbsp;";
                this.Group1Value.Text = Encode(model.x1zhz) + "&nbsp;";
                this.Group1ValueCategory.Text = Encode(model.x1zhzzl) + "&nbsp;";
                this.Group2Rating.Text = Encode(model.x2dbld) + "&nbsp;";
                this.Group2HealthNote.Text = Encode(model.x2jbjk) + "&nbsp;";
                this.Group2Value.Text = Encode(model.x2zhz) + "&nbsp;";
                this.Group2ValueCategory.Text = Encode(model.x2zhzzl) + "&nbsp;";
                this.Group3Rating.Text = Encode(model.x3dbld) + "&nbsp;";
                this.Group3HealthNote.Text = Encode(model.x3jbjk) + "&nbsp;";
                this.Group3Value.Text = Encode(model.x3zhz) + "&nbsp;";
                this.Group3ValueCategory.Text = Encode(model.x3zhzzl) + "&nbsp;";
                this.Group4Rating.Text = Encode(model.x4dbld) + "&nbsp;";
                this.Group4HealthNote.Text = Encode(model.x4jbjk) + "&nbsp;";
                this.Group4Value.Text = Encode(model.x4zhz) + "&nbsp;";
                this.Group4ValueCategory.Text = Encode(model.x4zhzzl) + "&nbsp;";
                this.Group5Rating.Text = Encode(model.x5dbld) + "&nbsp;";
                this.Group5HealthNote.Text = Encode(model.x5jbjk) + "&nbsp;";
                this.Group5Value.Text = Encode(model.x5zhz) + "&nbsp;";
                this.Group5ValueCategory.Text = Encode(model.x5zhzzl) + "&nbsp;";
                this.Group6Rating.Text = Encode(model.x6dbld) + "&nbsp;";
                this.Group6HealthNote.Text = Encode(model.x6jbjk) + "&nbsp;";
                this.Group6Value.Text = Encode(model.x6zhz) + "&nbsp;";
                this.Group6ValueCategory.Text = Encode(model.x6zhzzl) + "&nbsp;";
                this.Group7Rating.Text = Encode(model.x7dbld) + "&nbsp;";
                this.Group7HealthNote.Text = Encode(model.x7jbjk) + "&nbsp;";
                this.Group7Value.Text = Encode(model.x7zhz) + "&nbsp;";
                this.Group7ValueCategory.Text = Encode(model.x7zhzzl) + "&nbsp;";
                this.SquadronDutyStatus.Text = Encode(model.zdyzzygz) + "&nbsp;";
                this.SquadDutyReturned.Text = Encode(model.zdzbgb) + "&nbsp;";
                this.SeniorSubtotal.Text = Encode(model.zgzwrshj) + "&nbsp;";
                this.TotalAssignedCount.Text = Encode(model.zspzrs) + "&nbsp;";
                this.TotalOfficerCount.Text = Encode(model.zssyrs) + "&nbsp;";
                this.TotalSeniorCount.Text = Encode(model.zszgzwrs) + "&nbsp;";
                this.RegularDutyStatus.Text = Encode(model.zzcyzzygz) + "&nbsp;";
                this.txtyear.Text = Encode(model.year)  +"&nbsp;";
                this.WeekNumberLabel.Text = Encode(model.djz) + "&nbsp;";
                this.LabJGmessage.Text = Encode(jg.Name) + Encode(model.year) +"第"+Encode(model.djz)+"周";

       

                DbModelList<LeaveTripRecord> list3 = dbOrm.SelectModel<LeaveTripRecord>(1, int.MaxValue, "[zhidysrjid] = " + model.id);
                if (list3.Count == 0)
                {
                    this.hidTable1.Visible = true;
                }
                else
                {
                    this.RegulationRecordsRepeater.DataSource = list3;
                    this.RegulationRecordsRepeater.DataBind();
                }
            }
        }
    }
}
