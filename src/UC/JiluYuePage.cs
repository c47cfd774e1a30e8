/*
 * Builds a month grid that shows, for the chosen organization, which days already have a record
 * and which do not. On first load, the month box gets the current month and the organization
 * dropdown gets the signed-in user's organization and all its descendants. The search handler
 * reads the chosen organization's Type to pick the record model. BindTableListForDay then queries
 * that model once per day to fill the header and once per day per organization to fill the body.
 * The mode radio list switches between listing only unfilled days and listing every day with a
 * filled or unfilled mark.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Data;
using PRIVOVIO.Core;
using System.Linq.Expressions;

namespace PRIVOVIO.Web.UC
{
    /// <summary>
    /// 月录入选项
    /// </summary>
    public class JiluYuePage : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DropDownList jigouSel;
        protected System.Web.UI.WebControls.TextBox txtDate;
        protected System.Web.UI.WebControls.RadioButtonList modeSel;
        protected System.Web.UI.WebControls.Button btnSear;
        protected System.Web.UI.WebControls.Label lblCaption;
        protected System.Web.UI.WebControls.Table tbList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the controls, so on the search postback the dropdown
            // and month box keep the values the user posted.
            if (!IsPostBack)
            {
                txtDate.Text = DateTime.Now.ToString("yyyy-MM");
                using (DbORM orm = new DbORM())
                {
                    SiteCookieModel cookieModel = SiteCookie.Get();
                    // The user is looked up again from the cookie name and the encrypted cookie
                    // password; only its JigouID is used, as the root of the dropdown tree.
                    UserInfo userInfoModel = new UserInfoData(orm).CheckUserInfo(cookieModel.Username, SiteFun.Encryption(cookieModel.Password));
                    GetJigouIdList(orm, userInfoModel.JigouID, 0);
                }
            }
        }

        /// <summary>
        /// 递归单位的子机构
        /// </summary>
        private string GetJigouIdList(DbORM orm, int jigouCurrId, int level)
        {
            // Returns every descendant id, each prefixed with a comma, in depth-first order: a
            // root whose children are 7 and 9, where 7 has child 8, yields ",7,8,9" when Sorting
            // orders them that way.
            string idString = string.Empty;
            // Only the outermost call clears the list and adds the root itself, so the recursive
            // calls append beneath it.
            if (level == 0)
            {
                jigouSel.Items.Clear();
                PRIVOVIO.Data.Model.Organization currModel = orm.GetModel<Organization>(jigouCurrId);
                jigouSel.Items.Add(new ListItem(currModel.Name, currModel.ID.ToString()));
            }
            //本次需要添加的缩进
            string space = string.Empty;
            // Indent grows with depth: direct children get one pair of full-width spaces,
            // grandchildren two pairs, so the dropdown shows the tree shape.
            for (int i = 0; i <= level; i++)
            {
                space += "　　";
            }
            foreach (PRIVOVIO.Data.Model.Organization model in orm.SelectModel<PRIVOVIO.Data.Model.Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                jigouSel.Items.Add(new ListItem(space + model.Name, model.ID.ToString()));
                idString += "," + model.ID.ToString();
                // Recursing right after adding a child puts that child's whole subtree directly
                // beneath it in the dropdown.
                idString += GetJigouIdList(orm, model.ID, level + 1);
            }
            return idString;
        }

        /// <summary>
        /// 按月生成录入表
        /// </summary>
        private void BindTableListForDay<T>(string type)
        {
            // Reduces whatever was typed to the first day of its month, so AddDays(day - 1) walks
            // the month from day 1 and DaysInMonth sets the column count, for example 29 for a
            // leap-year February.
            DateTime dateM = SiteFun.ToDate(SiteFun.ToDate(txtDate.Text).ToString("yyyy-MM") + "-01");
            //日期
            TableRow dayRow = new TableRow();
            // A blank corner cell places the day headers over the day cells, because each body row
            // starts with the organization name.
            dayRow.Cells.Add(new TableCell());
            //已录日期
            using (DbORM orm = new DbORM())
            {
                for (int day = 1; day <= DateTime.DaysInMonth(dateM.Year, dateM.Month); day++)
                {
                    DateTime currdate = dateM.AddDays(day - 1);
                    // Mode "1" lists only days with no record for the selected organization. The
                    // body applies the same test per organization, and because the body is
                    // filtered to that same id, header and body columns stay aligned.
                    if (modeSel.SelectedValue == "1")
                    {
                        // A row of T with this jgid and date means the day is filled, so it is
                        // left out of the header.
                        if (orm.SelectModel<T>(1, 1, "[jgid] = " + SiteFun.ToInt(jigouSel.SelectedValue) + " AND [rq] = '" + currdate.Date + "'").Count == 0)
                        {
                            TableCell cell = new TableCell();
                            cell.Text = day.ToString();
                            dayRow.Cells.Add(cell);
                        }
                    }
                    else
                    {
                        TableCell cell = new TableCell();
                        cell.Text = day.ToString();
                        dayRow.Cells.Add(cell);
                    }
                }
                tbList.Rows.Add(dayRow);
                //中队下面的所有中队
                string idWhere = string.Empty;
                int jgid = SiteFun.ToInt(jigouSel.SelectedValue);
                // With a positive id, only that organization is listed. Otherwise every
                // organization of the given Type is listed.
                if (jgid > 0)
                {
                    idWhere = " AND [ID] = " + jgid;
                }
                foreach (Organization model in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '" + orm.DbEncode(type) + "'" + idWhere, "Sorting", "ASC"))
                {
                    TableRow tr = new TableRow();
                    TableCell jtd = new TableCell();
                    jtd.Text = model.Name;
                    tr.Cells.Add(jtd);
                    for (int day = 1; day <= DateTime.DaysInMonth(dateM.Year, dateM.Month); day++)
                    {
                        DateTime currdate = dateM.AddDays(day - 1);
                        // In mode "1", only unfilled days get a cell, always "--". Filled days are
                        // skipped to match the header.
                        if (modeSel.SelectedValue == "1")
                        {
                            if (orm.SelectModel<T>(1, 1, "[jgid] = " + model.ID + " AND [rq] = '" + currdate.Date + "'").Count == 0)
                            {
                                TableCell datetd = new TableCell();
                                datetd.Text = "--";
                                tr.Cells.Add(datetd);
                            }
                        }
                        else
                        {
                            TableCell datetd = new TableCell();
                            // In any other mode, every day gets a cell: a tick when a record
                            // exists and "--" when none does.
                            if (orm.SelectModel<T>(1, 1, "[jgid] = " + model.ID + " AND [rq] = '" + currdate.Date + "'").Count > 0)
                            {
                                datetd.Text = "√";
                            }
                            else
                            {
                                datetd.Text = "--";
                            }
                            tr.Cells.Add(datetd);
                        }
                    }
                    tbList.Rows.Add(tr);
                    TableRow bz = new TableRow();
                    TableCell bztd = new TableCell();
                    // Spans the name column plus up to 31 day columns. Because it is built inside
                    // the loop, a legend row follows each organization row.
                    bztd.ColumnSpan = 32;
                    bztd.Text = "<b>备注</b>：未填写（<b style='color:#C00;'>--</b>）　已填（<b style='color:#C00;'>√</b>）";
                    bztd.Style.Add("text-align", "center");
                    bz.Cells.Add(bztd);
                    tbList.Rows.Add(bz);
                }
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        protected void btnSear_Click(object sender, EventArgs e)
        {
            tbList.Rows.Clear();
            DateTime dateM = SiteFun.ToDate(txtDate.Text);
            // Rewriting the box as yyyy-MM keeps it in the month form that BindTableListForDay
            // reads again below.
            txtDate.Text = dateM.ToString("yyyy-MM");
            using (DbORM orm = new DbORM())
            {
                Organization model = orm.GetModel<Organization>(SiteFun.ToInt(jigouSel.SelectedValue));
                // This default caption remains for any Type other than the two handled below, and
                // in that case no rows are bound.
                lblCaption.Text = model.Name + "无月录入明细表";
                if (model.Type == "中队")
                {
                    lblCaption.Text = string.Format("{0} {1}要事日记信息录入明细表", model.Name, dateM.ToString("yyyy年MM月份"));
                    // The Type string both selects which organizations are listed and pairs with
                    // the record model: CompanyDiary for this Type, DutyRecord for the other.
                    BindTableListForDay<CompanyDiary>("中队");
                }
                else if (model.Type == "大队")
                {
                    lblCaption.Text = string.Format("{0} {1}要事日记信息录入明细表", model.Name, dateM.ToString("yyyy年MM月份"));
                    BindTableListForDay<DutyRecord>("大队");
                }
            }
        }
    }
}
