/*
 * Shows and saves one organization's weekly PeriodRecord, keyed by jgid, year and djz, as text
 * boxes in groups x1 to x7. Page_Load finds the user from SiteCookie and reads jgid, year and zhou
 * from the query string. It then decides whether editing is allowed, loads the matching record or
 * prepares a new one into _edit, and copies its fields into the boxes. BtnKCBSave_Click runs after
 * Page_Load on the postback. It copies the boxes back into that same _edit and either inserts it
 * or updates it, depending on its id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Data;
using PRIVOVIO.Core;

namespace PRIVOVIO.Web.UC
{
    public partial class PostKCBPage : System.Web.UI.UserControl
    {
        /// <summary>
        /// A new control instance is built for each request, so this field lives for one request
        /// only. Page_Load replaces it before the save handler reads it.
        /// </summary>
        private PRIVOVIO.Data.Model.PeriodRecord _edit = new Data.Model.PeriodRecord();
        /// <summary>
        /// These are only defaults. Page_Load overwrites both from the query string and falls back
        /// to the current year and WeekOfYear() when the query value is 0.
        /// </summary>
        public int year = DateTime.Now.Year;
        public int zhou = DateTime.Now.WeekOfYear();

        protected void Page_Load(object sender, EventArgs e)
        {
            using (DbORM orm = new DbORM())
            {
                // The cookie written by Login holds the raw username and password, so the password
                // is encrypted again here to find the same user. That user's group and
                // organization drive the permission checks below.
                var cookie = SiteCookie.Get();
                var user = new Data.UserInfoData(orm).CheckUserInfo(cookie.Username, cookie.Password.Encryption());
                var group = orm.GetModel<Data.Model.UserGroup>(user.UserGroupID);
                var own = orm.GetModel<Data.Model.Organization>(user.JigouID);
                int jgid = SiteFun.QueryInt("jgid");
                year = SiteFun.QueryInt("year");
                zhou = SiteFun.QueryInt("zhou");
                // A 0 from QueryInt counts as not given: jgid falls back to the user's own
                // organization, and year and week fall back to now.
                if (jgid == 0) { jgid = own.ID; }
                if (year == 0) { year = DateTime.Now.Year; }
                if (zhou == 0) { zhou = DateTime.Now.WeekOfYear(); }
                // Editing stays enabled only if all three checks pass. Example: in the current
                // year with WeekOfYear() at 12, zhou 10 disables it as a past week, while 12 or 13
                // keeps it. A later year always passes this first test.
                bool enable = true;
                if (year < DateTime.Now.Year || (year == DateTime.Now.Year && zhou < DateTime.Now.WeekOfYear())) { enable = false; }
                // Only groups with PostKCB may edit, and only their own organization's record,
                // even when jgid names another one.
                if (!group.PostKCB || jgid != own.ID){ enable = false;}
                // DayOfWeek casts to 0 for Sunday through 6 for Saturday, so PostKCBDay must use
                // that numbering. Any other day disables editing.
                if ((int)DateTime.Today.DayOfWeek != group.PostKCBDay){enable = false;}
                BtnKCBSave.Visible = enable;
                if(!enable){
                    // Only direct children of panKcbPost whose type is exactly TextBox are made
                    // read-only. Boxes inside nested containers, or of types derived from TextBox,
                    // are not touched by this loop.
                    foreach(var obj in panKcbPost.Controls){
                        if(obj.GetType() == typeof(TextBox)){
                            ((TextBox)obj).ReadOnly=true;
                        }
                    }
                }
                // The filter selects the record for the requested organization, year and week. The
                // branch below treats an id of 0 as meaning no stored record yet.
                _edit = orm.GetModel<Data.Model.PeriodRecord>("[jgid] = "+jgid+" AND [year] = "+year+" AND [djz] = "+zhou);
                
                labJGName.Text =own.Name+year+"年第"+zhou;
                // A new record is stamped with the current user, the user's own organization, the
                // requested year and week, and the current time as xrrq. Nothing is written until
                // BtnKCBSave_Click.
                if (_edit.id == 0)
                {
                    _edit.yhid = user.ID;
                    _edit.jgid = own.ID;
                    _edit.year = year;
                    _edit.djz = zhou;
                    _edit.xrrq = DateTime.Now;
                }
                else
                {
                    // An existing record changes the button caption and shows the name of the
                    // organization it belongs to. That name can differ from the user's own when
                    // jgid was passed.
                    BtnKCBSave.Text = "修改";
                    labJGName.Text = orm.GetModel<Data.Model.Organization>(_edit.jgid).Name + year + "年第" + zhou; 
                }
                x1ckdd1.Text = _edit.x1ckdd1;
                x1ckdd2.Text = _edit.x1ckdd2;
                x1ckdd3.Text = _edit.x1ckdd3;
                x1ckdd4.Text = _edit.x1ckdd4;
                x1cklr1.Text = _edit.x1cklr1;
                x1cklr2.Text = _edit.x1cklr2;
                x1cklr3.Text = _edit.x1cklr3;
                x1cklr4.Text = _edit.x1cklr4;
                x1ckzzr1.Text = _edit.x1ckzzr1;
                x1ckzzr2.Text = _edit.x1ckzzr2;
                x1ckzzr3.Text = _edit.x1ckzzr3;
                x1ckzzr4.Text = _edit.x1ckzzr4;
                // The ks boxes are only overwritten for a stored record, so for a new record they
                // keep the value from the markup or the posted form. The other boxes are always
                // set, from the new record's default values in that case.
                if (_edit.id > 0)
                {
                    x1ks1.Text = _edit.x1ks1;
                    x1ks2.Text = _edit.x1ks2;
                    x1ks3.Text = _edit.x1ks3;
                    x1ks4.Text = _edit.x1ks4;
                }
                x1kwhddd.Text = _edit.x1kwhddd;
                x1kwhdlr.Text = _edit.x1kwhdlr;
                x1kwhdzzr.Text = _edit.x1kwhdzzr;
                x1zclr.Text = _edit.x1zclr;



                // Groups x2 through x5 repeat the x1 pattern, with four numbered slots per field
                // kind.
                x2ckdd1.Text = _edit.x2ckdd1;
                x2ckdd2.Text = _edit.x2ckdd2;
                x2ckdd3.Text = _edit.x2ckdd3;
                x2ckdd4.Text = _edit.x2ckdd4;
                x2cklr1.Text = _edit.x2cklr1;
                x2cklr2.Text = _edit.x2cklr2;
                x2cklr3.Text = _edit.x2cklr3;
                x2cklr4.Text = _edit.x2cklr4;
                x2ckzzr1.Text = _edit.x2ckzzr1;
                x2ckzzr2.Text = _edit.x2ckzzr2;
                x2ckzzr3.Text = _edit.x2ckzzr3;
                x2ckzzr4.Text = _edit.x2ckzzr4;
                if (_edit.id > 0)
                {
                    x2ks1.Text = _edit.x2ks1;
                    x2ks2.Text = _edit.x2ks2;
                    x2ks3.Text = _edit.x2ks3;
                    x2ks4.Text = _edit.x2ks4;
                }
                x2kwhddd.Text = _edit.x2kwhddd;
                x2kwhdlr.Text = _edit.x2kwhdlr;
                x2kwhdzzr.Text = _edit.x2kwhdzzr;
                x2zclr.Text = _edit.x2zclr;

                x3ckdd1.Text = _edit.x3ckdd1;
                x3ckdd2.Text = _edit.x3ckdd2;
                x3ckdd3.Text = _edit.x3ckdd3;
                x3ckdd4.Text = _edit.x3ckdd4;
                x3cklr1.Text = _edit.x3cklr1;
                x3cklr2.Text = _edit.x3cklr2;
                x3cklr3.Text = _edit.x3cklr3;
                x3cklr4.Text = _edit.x3cklr4;
                x3ckzzr1.Text = _edit.x3ckzzr1;
                x3ckzzr2.Text = _edit.x3ckzzr2;
                x3ckzzr3.Text = _edit.x3ckzzr3;
                x3ckzzr4.Text = _edit.x3ckzzr4;
                if (_edit.id > 0)
                {
                    x3ks1.Text = _edit.x3ks1;
                    x3ks2.Text = _edit.x3ks2;
                    x3ks3.Text = _edit.x3ks3;
                    x3ks4.Text = _edit.x3ks4;
                }
                x3kwhddd.Text = _edit.x3kwhddd;
                x3kwhdlr.Text = _edit.x3kwhdlr;
                x3kwhdzzr.Text = _edit.x3kwhdzzr;
                x3zclr.Text = _edit.x3zclr;

                x4ckdd1.Text = _edit.x4ckdd1;
                x4ckdd2.Text = _edit.x4ckdd2;
                x4ckdd3.Text = _edit.x4ckdd3;
                x4ckdd4.Text = _edit.x4ckdd4;
                x4cklr1.Text = _edit.x4cklr1;
                x4cklr2.Text = _edit.x4cklr2;
                x4cklr3.Text = _edit.x4cklr3;
                x4cklr4.Text = _edit.x4cklr4;
                x4ckzzr1.Text = _edit.x4ckzzr1;
                x4ckzzr2.Text = _edit.x4ckzzr2;
                x4ckzzr3.Text = _edit.x4ckzzr3;
                x4ckzzr4.Text = _edit.x4ckzzr4;
                if (_edit.id > 0)
                {
                    x4ks1.Text = _edit.x4ks1;
                    x4ks2.Text = _edit.x4ks2;
                    x4ks3.Text = _edit.x4ks3;
                    x4ks4.Text = _edit.x4ks4;
                }
                x4kwhddd.Text = _edit.x4kwhddd;
                x4kwhdlr.Text = _edit.x4kwhdlr;
                x4kwhdzzr.Text = _edit.x4kwhdzzr;
                x4zclr.Text = _edit.x4zclr;

                x5ckdd1.Text = _edit.x5ckdd1;
                x5ckdd2.Text = _edit.x5ckdd2;
                x5ckdd3.Text = _edit.x5ckdd3;
                x5ckdd4.Text = _edit.x5ckdd4;
                x5cklr1.Text = _edit.x5cklr1;
                x5cklr2.Text = _edit.x5cklr2;
                x5cklr3.Text = _edit.x5cklr3;
                x5cklr4.Text = _edit.x5cklr4;
                x5ckzzr1.Text = _edit.x5ckzzr1;
                x5ckzzr2.Text = _edit.x5ckzzr2;
                x5ckzzr3.Text = _edit.x5ckzzr3;
                x5ckzzr4.Text = _edit.x5ckzzr4;
                if (_edit.id > 0)
                {
                    x5ks1.Text = _edit.x5ks1;
                    x5ks2.Text = _edit.x5ks2;
                    x5ks3.Text = _edit.x5ks3;
                    x5ks4.Text = _edit.x5ks4;
                }
                x5kwhddd.Text = _edit.x5kwhddd;
                x5kwhdlr.Text = _edit.x5kwhdlr;
                x5kwhdzzr.Text = _edit.x5kwhdzzr;
                x5zclr.Text = _edit.x5zclr;


                // Group x6 has only two slots and x7 has one. The save handler copies the same
                // fields back.
                x6ckdd1.Text = _edit.x6ckdd1;
                x6ckdd2.Text = _edit.x6ckdd2;
                x6cklr1.Text = _edit.x6cklr1;
                x6cklr2.Text = _edit.x6cklr2;
                x6ckzzr1.Text = _edit.x6ckzzr1;
                x6ckzzr2.Text = _edit.x6ckzzr2;
                if (_edit.id > 0)
                {
                    x6ks1.Text = _edit.x6ks1;
                    x6ks2.Text = _edit.x6ks2;
                }
                x6kwhddd.Text = _edit.x6kwhddd;
                x6kwhdlr.Text = _edit.x6kwhdlr;
                x6kwhdzzr.Text = _edit.x6kwhdzzr;
                x6zclr.Text = _edit.x6zclr;
                x7ckdd1.Text = _edit.x7ckdd1;
                x7cklr1.Text = _edit.x7cklr1;
                x7ckzzr1.Text = _edit.x7ckzzr1;
                if (_edit.id > 0)
                {
                    x7ks1.Text = _edit.x7ks1;
                }
                x7kwhddd.Text = _edit.x7kwhddd;
                x7kwhdlr.Text = _edit.x7kwhdlr;
                x7kwhdzzr.Text = _edit.x7kwhdzzr;
                x7zclr.Text = _edit.x7zclr;
            }
            // Runs after all boxes are filled and after the DbORM is disposed, so data-binding
            // expressions see the final values.
            this.DataBind();
            // The button's visibility carries the enable decision out of the using block, and a
            // hidden button triggers the error message.
            if (!BtnKCBSave.Visible)
            {
                SiteFun.ShowErrorMsg(panMsg, lblMsg, "现在不可以操作课程表，请在规定时间内操作");
            }

            
        }

        /// <summary>
        /// Copies every box back into _edit, which Page_Load loaded or prepared earlier in this
        /// same request. The save therefore targets the organization, year and week chosen there.
        /// </summary>
        protected void BtnKCBSave_Click(object sender, EventArgs e)
        {
            SiteFun.HiddenMsg(panMsg);
            _edit.x1ckdd1 = x1ckdd1.Text;
            _edit.x1ckdd2 = x1ckdd2.Text;
            _edit.x1ckdd3 = x1ckdd3.Text;
            _edit.x1ckdd4 = x1ckdd4.Text;
            _edit.x1cklr1 = x1cklr1.Text;
            _edit.x1cklr2 = x1cklr2.Text;
            _edit.x1cklr3 = x1cklr3.Text;
            _edit.x1cklr4 = x1cklr4.Text;
            _edit.x1ckzzr1 = x1ckzzr1.Text;
            _edit.x1ckzzr2 = x1ckzzr2.Text;
            _edit.x1ckzzr3 = x1ckzzr3.Text;
            _edit.x1ckzzr4 = x1ckzzr4.Text;
            _edit.x1ks1 = x1ks1.Text;
            _edit.x1ks2 = x1ks2.Text;
            _edit.x1ks3 = x1ks3.Text;
            _edit.x1ks4 = x1ks4.Text;
            _edit.x1kwhddd = x1kwhddd.Text;
            _edit.x1kwhdlr = x1kwhdlr.Text;
            _edit.x1kwhdzzr = x1kwhdzzr.Text;
            _edit.x1zclr = x1zclr.Text;
            _edit.x2ckdd1 = x2ckdd1.Text;
            _edit.x2ckdd2 = x2ckdd2.Text;
            _edit.x2ckdd3 = x2ckdd3.Text;
            _edit.x2ckdd4 = x2ckdd4.Text;
            _edit.x2cklr1 = x2cklr1.Text;
            _edit.x2cklr2 = x2cklr2.Text;
            _edit.x2cklr3 = x2cklr3.Text;
            _edit.x2cklr4 = x2cklr4.Text;
            _edit.x2ckzzr1 = x2ckzzr1.Text;
            _edit.x2ckzzr2 = x2ckzzr2.Text;
            _edit.x2ckzzr3 = x2ckzzr3.Text;
            _edit.x2ckzzr4 = x2ckzzr4.Text;
            _edit.x2ks1 = x2ks1.Text;
            _edit.x2ks2 = x2ks2.Text;
            _edit.x2ks3 = x2ks3.Text;
            _edit.x2ks4 = x2ks4.Text;
            _edit.x2kwhddd = x2kwhddd.Text;
            _edit.x2kwhdlr = x2kwhdlr.Text;
            _edit.x2kwhdzzr = x2kwhdzzr.Text;
            _edit.x2zclr = x2zclr.Text;
            _edit.x3ckdd1 = x3ckdd1.Text;
            _edit.x3ckdd2 = x3ckdd2.Text;
            _edit.x3ckdd3 = x3ckdd3.Text;
            _edit.x3ckdd4 = x3ckdd4.Text;
            _edit.x3cklr1 = x3cklr1.Text;
            _edit.x3cklr2 = x3cklr2.Text;
            _edit.x3cklr3 = x3cklr3.Text;
            _edit.x3cklr4 = x3cklr4.Text;
            _edit.x3ckzzr1 = x3ckzzr1.Text;
            _edit.x3ckzzr2 = x3ckzzr2.Text;
            _edit.x3ckzzr3 = x3ckzzr3.Text;
            _edit.x3ckzzr4 = x3ckzzr4.Text;
            _edit.x3ks1 = x3ks1.Text;
            // x3ks2 is assigned a few lines below, after x3kwhdzzr. x6ks2 likewise follows
            // x6kwhdzzr, so every field read in Page_Load is still copied.
            _edit.x3ks3 = x3ks3.Text;
            _edit.x3ks4 = x3ks4.Text;
            _edit.x3kwhddd = x3kwhddd.Text;
            _edit.x3kwhdlr = x3kwhdlr.Text;
            _edit.x3kwhdzzr = x3kwhdzzr.Text;
            _edit.x3ks2 = x3ks2.Text;
            _edit.x3zclr = x3zclr.Text;
            _edit.x4ckdd1 = x4ckdd1.Text;
            _edit.x4ckdd2 = x4ckdd2.Text;
            _edit.x4ckdd3 = x4ckdd3.Text;
            _edit.x4ckdd4 = x4ckdd4.Text;
            _edit.x4cklr1 = x4cklr1.Text;
            _edit.x4cklr2 = x4cklr2.Text;
            _edit.x4cklr3 = x4cklr3.Text;
            _edit.x4cklr4 = x4cklr4.Text;
            _edit.x4ckzzr1 = x4ckzzr1.Text;
            _edit.x4ckzzr2 = x4ckzzr2.Text;
            _edit.x4ckzzr3 = x4ckzzr3.Text;
            _edit.x4ckzzr4 = x4ckzzr4.Text;
            _edit.x4ks1 = x4ks1.Text;
            _edit.x4ks2 = x4ks2.Text;
            _edit.x4ks3 = x4ks3.Text;
            _edit.x4ks4 = x4ks4.Text;
            _edit.x4kwhddd = x4kwhddd.Text;
            _edit.x4kwhdlr = x4kwhdlr.Text;
            _edit.x4kwhdzzr = x4kwhdzzr.Text;
            _edit.x4zclr = x4zclr.Text;
            _edit.x5ckdd1 = x5ckdd1.Text;
            _edit.x5ckdd2 = x5ckdd2.Text;
            _edit.x5ckdd3 = x5ckdd3.Text;
            _edit.x5ckdd4 = x5ckdd4.Text;
            _edit.x5cklr1 = x5cklr1.Text;
            _edit.x5cklr2 = x5cklr2.Text;
            _edit.x5cklr3 = x5cklr3.Text;
            _edit.x5cklr4 = x5cklr4.Text;
            _edit.x5ckzzr1 = x5ckzzr1.Text;
            _edit.x5ckzzr2 = x5ckzzr2.Text;
            _edit.x5ckzzr3 = x5ckzzr3.Text;
            _edit.x5ckzzr4 = x5ckzzr4.Text;
            _edit.x5ks1 = x5ks1.Text;
            _edit.x5ks2 = x5ks2.Text;
            _edit.x5ks3 = x5ks3.Text;
            _edit.x5ks4 = x5ks4.Text;
            _edit.x5kwhddd = x5kwhddd.Text;
            _edit.x5kwhdlr = x5kwhdlr.Text;
            _edit.x5kwhdzzr = x5kwhdzzr.Text;
            _edit.x5zclr = x5zclr.Text;
            _edit.x6ckdd1 = x6ckdd1.Text;
            _edit.x6ckdd2 = x6ckdd2.Text;
            _edit.x6cklr1 = x6cklr1.Text;
            _edit.x6cklr2 = x6cklr2.Text;
            _edit.x6ckzzr1 = x6ckzzr1.Text;
            _edit.x6ckzzr2 = x6ckzzr2.Text;
            _edit.x6ks1 = x6ks1.Text;
            _edit.x6kwhddd = x6kwhddd.Text;
            _edit.x6kwhdlr = x6kwhdlr.Text;
            _edit.x6kwhdzzr = x6kwhdzzr.Text;
            _edit.x6ks2 = x6ks2.Text;
            _edit.x6zclr = x6zclr.Text;
            _edit.x7ckdd1 = x7ckdd1.Text;
            _edit.x7cklr1 = x7cklr1.Text;
            _edit.x7ckzzr1 = x7ckzzr1.Text;
            _edit.x7ks1 = x7ks1.Text;
            _edit.x7kwhddd = x7kwhddd.Text;
            _edit.x7kwhdlr = x7kwhdlr.Text;
            _edit.x7kwhdzzr = x7kwhdzzr.Text;
            _edit.x7zclr = x7zclr.Text;

            // An id of 0 means Page_Load found no stored record: Insert's returned ID is written
            // back into _edit.id. Otherwise Save updates the existing record.
            using (DbORM db = new DbORM())
            {
                if (_edit.id == 0)
                {
                    _edit.id = db.Insert<Data.Model.PeriodRecord>(_edit);
                    SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功新增了本周次的课程表。");
                }
                else
                {
                    db.Save<Data.Model.PeriodRecord>(_edit); 
                    SiteFun.ShowSuccessMsg(panMsg, lblMsg, "成功更新了本周次的课程表。");
                }
            }
        }

        
    }
}
