/*
 * Builds an admin report that shows which organizations have filled in records, by day, by quarter
 * or by week. Page_Load fills jigouSel with the whole Organization tree and sets txtDate to the
 * current month. btnSear_Click loads the selected organization and switches on its Type to choose
 * the record table (CompanyDiary, DutyRecord or DetachmentWeeklyDiary) and the layout. The bind
 * methods share one pattern: clear tbList, add a header row, select organizations of one Type
 * (narrowed to the selected ID when it is above zero), then run one query per cell.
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

namespace PRIVOVIO.Web.UC
{
    public class JiluPage : System.Web.UI.UserControl
    {
        protected DropDownList jigouSel;
        protected TextBox txtDate;
        protected RadioButtonList modeSel;
        protected Button btnSear;
        protected Label lblCaption;
        protected Table tbList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The yyyy-MM form is what BindTableListForDay extends with "-d" to build each day.
            this.txtDate.Text = DateTime.Now.ToString("yyyy-MM");
            using (DbORM orm = new DbORM())
            {
                // Starting at ParentID 0 and level 0 loads the top level and clears the list
                // first.
                GetJigouIdList(orm, 0, 0);
            }
        }

        /// <summary>
        /// Walks the tree depth-first: each organization is added and immediately followed by its
        /// children, so the dropdown shows tree order. It returns the subtree's IDs as a
        /// comma-prefixed string, such as ",3,7,9"; Page_Load does not use that value.
        /// </summary>
        private string GetJigouIdList(DbORM orm, int jigouCurrId, int level)
        {
            string ret = string.Empty;
            if (level == 0)
            {
                // Only the outermost call clears, so the recursive calls append to the same list.
                this.jigouSel.Items.Clear();
            }
            string space = string.Empty;
            for (int i = 0; i < level; i++)
            {
                // Each level adds two full-width spaces, so level 2 indents by four.
                space += "　　";
            }
            ///使用递归的方式来加载单位
            foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                this.jigouSel.Items.Add(new ListItem(space + jigou.Name, jigou.ID.ToString()));
                ret += "," + jigou.ID.ToString();
                ret += GetJigouIdList(orm, jigou.ID, level + 1);
            }
            return ret;
        }

        /// <summary>
        /// Builds a month grid: one row per organization of the given type and one column per day 1
        /// to 31. T is the record model queried by its jgid and rq columns.
        /// </summary>
        private void BindTableListForDay<T>(string type)
        {
            this.tbList.Rows.Clear();
            TableRow rowDate = new TableRow();
            // The empty corner cell keeps the day numbers above the day cells, past the name
            // column.
            rowDate.Cells.Add(new TableCell());//添加个空单元
            for (int i = 1; i <= 31; i++)
            {
                TableCell cellDate = new TableCell();
                cellDate.Text = i.ToString();
                rowDate.Cells.Add(cellDate);
            }
            this.tbList.Rows.Add(rowDate);
            using (DbORM orm = new DbORM())
            {
                string wherejgid = string.Empty;
                int jgiddef = SiteFun.ToInt(this.jigouSel.SelectedValue);
                if (jgiddef > 0)
                {
                    wherejgid = " AND [ID] = " + jgiddef;
                }
                #region 遍历指定类型的所有单位
                foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '" + orm.DbEncode(type) + "'" + wherejgid, "Sorting", "ASC"))
                {
                    TableRow row = new TableRow();
                    TableCell cellName = new TableCell();
                    cellName.Text = jigou.Name;
                    row.Cells.Add(cellName);
                    //分别遍历当前月份的所有日期（1～31）
                    for (int i = 1; i <= 31; i++)
                    {
                        // Days a month lacks, such as 31 in a 30-day month, fail TryParse and fall
                        // back to a fixed date, so that column looks up that date instead.
                        DateTime curDate = DateTime.TryParse(this.txtDate.Text + "-" + i, out curDate) ? curDate : Convert.ToDateTime("1900-1-1");
                        TableCell cellCount = new TableCell();
                        // A page size of 1 is enough because only existence matters: a check mark
                        // if any record exists for that unit and day, dashes otherwise. This costs
                        // 31 queries per organization.
                        if (orm.SelectModel<T>(1, 1, "[jgid] = " + jigou.ID + " AND [rq] = '" + curDate.Date + "'").Count > 0)
                        {
                            cellCount.Text = "√";
                        }
                        else
                        {
                            cellCount.Text = "--";
                        }
                        row.Cells.Add(cellCount);
                    }

                    this.tbList.Rows.Add(row);
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds a year summary with one row per organization, showing filled and unfilled day
        /// counts as two bars.
        /// </summary>
        private void BindTableListForYear<T>(string type)
        {
            // Reformatting to yyyy-01-01 moves any entered date to January 1 of its year.
            DateTime curDate = SiteFun.ToDate(SiteFun.ToDate(this.txtDate.Text).ToString("yyyy-01-01"));
            this.tbList.Rows.Clear();
            TableRow rowDate = new TableRow();
            TableCell cellCaption = new TableCell();
            cellCaption.Text = "单位";
            cellCaption.Width = 200;
            rowDate.Cells.Add(cellCaption);
            TableCell cellYear = new TableCell();
            cellYear.Text = curDate.Year + "年统计信息";
            rowDate.Cells.Add(cellYear);


            this.tbList.Rows.Add(rowDate);
            using (DbORM orm = new DbORM())
            {
                string wherejgid = string.Empty;
                int jgiddef = SiteFun.ToInt(this.jigouSel.SelectedValue);
                if (jgiddef > 0)
                {
                    wherejgid = " AND [ID] = " + jgiddef;
                }
                #region 遍历指定类型的所有单位
                foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '" + orm.DbEncode(type) + "'" + wherejgid, "Sorting", "ASC"))
                {
                    TableRow row = new TableRow();
                    TableCell cellName = new TableCell();
                    cellName.Text = jigou.Name;
                    row.Cells.Add(cellName);
                    //统计全年的填写情况
                    int maxCount = DateTime.IsLeapYear(curDate.Year) ? 366 : 365;
                    // The range runs from January 1 for 365 or 366 days with an exclusive end, so
                    // it covers exactly that year. Count counts rows, so several records on one
                    // day each count.
                    int curCount = orm.SelectModel<T>(1, int.MaxValue, "[jgid] = " + jigou.ID + " AND [rq] >= '" + curDate.Date + "' AND [rq] < '" + curDate.AddDays(maxCount) + "'").Count;
                    // Unfilled is the days left over. For example, a non-leap year with 300
                    // records gives 65 unfilled, and the bars are 380px and 145px wide because
                    // 80px is added to each count.
                    maxCount = maxCount - curCount;
                    TableCell cellCount = new TableCell();
                    cellCount.Text = "<div style=\"padding:5px;color:#FFF;background-color:green;width:" + (curCount + 80) + "px;\">已填：" + curCount + "</div>" +
                        "<div style=\"padding:5px;color:#FFF;background-color:red;width:" + (maxCount + 80) + "px;\">未填：" + maxCount + "</div>";
                    cellCount.Style.Add("text-align", "left");
                    row.Cells.Add(cellCount);
                    this.tbList.Rows.Add(row);
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds a quarterly chart for the entered year: one header cell per quarter, then for
        /// each organization a row of bars followed by a row of labels.
        /// </summary>
        private void BindTableListForJi<T>(string type)
        {
            // Only Year is used afterwards, to build the four quarter bounds.
            DateTime curDate = SiteFun.ToDate(SiteFun.ToDate(this.txtDate.Text).ToString("yyyy-MM-01"));
            // Each pair holds an inclusive start and end; the query below uses <= on the end date.
            DateTime[][] dates = new DateTime[][] {
                 new DateTime[] { new DateTime(curDate.Year,1,1),new DateTime(curDate.Year,3,31) }
                ,new DateTime[] { new DateTime(curDate.Year,4,1),new DateTime(curDate.Year,6,30) }
                ,new DateTime[] { new DateTime(curDate.Year,7,1),new DateTime(curDate.Year,9,30) }
                ,new DateTime[] { new DateTime(curDate.Year,10,1),new DateTime(curDate.Year,12,31) }
            };
            this.tbList.Rows.Clear();
            TableRow rowDate = new TableRow();
            int m = 0;
            foreach (DateTime[] dat in dates)
            {
                m++;
                TableCell cellDate = new TableCell();
                cellDate.Text = "第" + m + "季度<br/>" + dat[0].ToString("yyyy-MM-dd")
                    + "<br/>"
                    + dat[1].ToString("yyyy-MM-dd");
                rowDate.Cells.Add(cellDate);
            }
            this.tbList.Rows.Add(rowDate);
            using (DbORM orm = new DbORM())
            {
                string wherejgid = string.Empty;
                int jgiddef = SiteFun.ToInt(this.jigouSel.SelectedValue);
                if (jgiddef > 0)
                {
                    wherejgid = " AND [ID] = " + jgiddef;
                }
                #region 遍历指定类型的所有单位
                foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '" + orm.DbEncode(type) + "'" + wherejgid, "Sorting", "ASC"))
                {
                    TableRow row = new TableRow();
                    //分别统计每个季度的填写情况
                    foreach (DateTime[] dat in dates)
                    {
                        // Inclusive day count: the first quarter of a non-leap year gives 89 + 1 =
                        // 90.
                        int allCount = (dat[1] - dat[0]).Days + 1;
                        int curCount = orm.SelectModel<T>(1, int.MaxValue, "[jgid] = " + jigou.ID + " AND [rq] >= '" + dat[0].Date + "' AND [rq] <= '" + dat[1].Date + "'").Count;
                        // The height follows the larger of records and days, so a quarter with
                        // more records than days still fits. After the subtraction, allCount holds
                        // the unfilled days, and it goes negative in that case.
                        int maxHeight = curCount > allCount ? curCount : allCount;
                        allCount -= curCount;
                        TableCell cellCount = new TableCell();
                        cellCount.Style.Add("text-align", "center");
                        // Each unit counts as 2px. For example, 90 days and 60 records give a
                        // 230px cell, 120px of green padding, and 60px of red padding for the 30
                        // unfilled days.
                        cellCount.Style.Add("height", (maxHeight * 2 + 50) + "px");
                        cellCount.VerticalAlign = VerticalAlign.Bottom;
                        cellCount.Text = "<span style=\"padding:5px;color:#FFF;background-color:green;padding-top:" + (curCount * 2) + "px;\">已填：" + curCount + "</span>" +
                            "<span style=\"padding:5px;color:#FFF;background-color:red;padding-top:" + (allCount * 2) + "px;\">未填：" + allCount + "</span>";
                        row.Cells.Add(cellCount);
                    }
                    this.tbList.Rows.Add(row);
                    // The bar row has no name cell, so this row names the organization under each
                    // quarter.
                    TableRow row1 = new TableRow();
                    int n = 0;
                    foreach (DateTime[] dat in dates)
                    {
                        n++;
                        TableCell cellDate1 = new TableCell();
                        cellDate1.Text = jigou.Name + "第" + n + "季度";
                        row1.Cells.Add(cellDate1);
                    }
                    this.tbList.Rows.Add(row1);
                }
                #endregion
            }
        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // Normalizing to yyyy-MM first makes the caption and the day grid use the same month
            // text.
            this.txtDate.Text = SiteFun.ToDate(this.txtDate.Text).ToString("yyyy-MM");
            using (DbORM orm = new DbORM())
            {
                Organization belongJigou = orm.GetModel<Organization>(SiteFun.ToInt(this.jigouSel.SelectedValue));
                // The Type string must match one of these cases exactly. Any other type leaves the
                // table and caption as they were.
                switch (belongJigou.Type)
                {
                    //在“单位管理”中将各中队的类型设置为“中队”
                    //在“单位管理”中将各大队的类型设置为“大队 ”
                    //在“单位管理”中将支队的类型设置为“支队”
                    case "中队":
                        switch (this.modeSel.SelectedValue)
                        {
                            // A mode of "1" selects the quarterly report; any other value gives
                            // the daily grid for the month.
                            case "1":
                                this.lblCaption.Text = string.Format("{0} {1} 要事日记信息录入情况（季报表）", belongJigou.Name, this.txtDate.Text);
                                // The type argument chooses which record table is counted, so 中队
                                // and 大队 units read different models through the same layout.
                                this.BindTableListForJi<CompanyDiary>("中队");
                                break;
                            default:
                                this.lblCaption.Text = string.Format("{0} {1} 要事日记信息录入明细表", belongJigou.Name, this.txtDate.Text);
                                this.BindTableListForDay<CompanyDiary>("中队");
                                break;
                        }
                        break;
                    case "大队":
                        switch (this.modeSel.SelectedValue)
                        {
                            case "1":
                                this.lblCaption.Text = string.Format("{0} {1} 要事日记信息录入情况（季报表）", belongJigou.Name, this.txtDate.Text);
                                this.BindTableListForJi<DutyRecord>("大队");
                                break;
                            default:
                                this.lblCaption.Text = string.Format("{0} {1} 要事日记信息录入明细表", belongJigou.Name, this.txtDate.Text);
                                this.BindTableListForDay<DutyRecord>("大队");
                                break;
                        }
                        break;
                    case "支队":
                        // 支队 units always get the weekly year view, whatever modeSel holds.
                        DateTime curDate = SiteFun.ToDate(SiteFun.ToDate(this.txtDate.Text).ToString("yyyy-01-01"));
                        this.lblCaption.Text = string.Format("{0} {1} 年要事周记信息录入情况", belongJigou.Name, curDate.Year);
                        this.tbList.Rows.Clear();
                        {
                            TableRow row = new TableRow();
                            TableCell cell1 = new TableCell();
                            cell1.Text = "单位";
                            cell1.Width = 200;
                            row.Cells.Add(cell1);

                            TableCell cell2 = new TableCell();
                            cell2.Text = "统计信息";
                            row.Cells.Add(cell2);
                            this.tbList.Rows.Add(row);
                            string wherejgid = string.Empty;
                            int jgiddef = SiteFun.ToInt(this.jigouSel.SelectedValue);
                            if (jgiddef > 0)
                            {
                                wherejgid = " AND [ID] = " + jgiddef;
                            }

                            foreach (Organization jigou in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '支队'" + wherejgid, "Sorting", "ASC"))
                            {
                                TableRow row1 = new TableRow();
                                TableCell cellName1 = new TableCell();
                                cellName1.Text = jigou.Name;
                                row1.Cells.Add(cellName1);
                                TableCell cellCount = new TableCell();
                                cellCount.Style.Add("text-align", "left");
                                // The week count is taken from WeekOfYear of December 31 and is
                                // recomputed on each pass. Each week costs one query on djz and
                                // year, and it appends a green span if a record exists or a red
                                // one if not, all inside a single cell.
                                for (int i = 1; i <= SiteFun.WeekOfYear(new DateTime(curDate.Year, 12, 31)); i++)
                                {
                                    if (orm.SelectModel<DetachmentWeeklyDiary>(1, 1, "[jgid] = " + jigou.ID + " AND [djz] = " + i + " AND [year] = " + curDate.Year).Count > 0)
                                    {
                                        cellCount.Text += "<span style=\"color:#FFF;background-color:green;\">第" + i + "周</span> ";
                                    }
                                    else
                                    {
                                        cellCount.Text += "<span style=\"color:#FFF;background-color:red;\">第" + i + "周</span> ";
                                    }
                                }
                                row1.Cells.Add(cellCount);
                                this.tbList.Rows.Add(row1);
                            }
                        }
                        break;
                }
            }
        }
    }
}
