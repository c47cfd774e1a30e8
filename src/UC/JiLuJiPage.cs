/*
 * Shows, for each organization, how many diary records were filled in during each quarter of a
 * chosen year, drawn as coloured bar cells in tbList. Page_Load sets the month box to the current
 * month. It also fills jigouSel with the logged-in user's organization followed by its
 * descendants, indented by depth. On search, the selected organization's Type picks the report.
 * "中队" and "大队" count dated CompanyDiary or DutyRecord rows against the days in each quarter. "支队"
 * counts DetachmentWeeklyDiary rows by week number against the weeks in each quarter. Each report
 * adds a header row, then three rows per organization: bars, labels and a yearly total.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOVIO.Core;
using System.Data.SqlClient;
using PRIVOVIO.Data.Model;
using PRIVOVIO.Data;

namespace PRIVOVIO.Web.UC
{
	public class JiLuJiPage : System.Web.UI.UserControl
	{
		protected DropDownList jigouSel;
		protected TextBox txtDate;
		protected Button btnSear;
		protected Label lblCaption;
		protected Table tbList;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Runs on every request and resets the box to the current year and month.
			txtDate.Text = DateTime.Now.ToString("yyyy-MM");

			DbORM orm = new DbORM();
			try
			{
				var sc = SiteCookie.Get();
				var user = new UserInfoData(orm).CheckUserInfo(sc.Username, SiteFun.Encryption(sc.Password));
				// Level 0 clears the list and adds the user's own organization first. The
				// recursion then appends everything below it.
				GetJigouIdList(orm, user.JigouID, 0);
			}
			finally
			{
				if (orm != null)
					orm.Dispose();
			}
		}

		/// <summary>
		/// Walks children by ParentID, ordered by Sorting ascending, depth-first, so each child is
		/// immediately followed by its own descendants. It returns the comma-prefixed IDs of all
		/// descendants. For example, a root with children 4 and 6, where 4 has child 9, returns
		/// ",4,9,6".
		/// </summary>
		private string GetJigouIdList(DbORM orm, int jigouCurrId, int level)
		{
			string result = string.Empty;

			if (level == 0)
			{
				jigouSel.Items.Clear();
				Organization ji1 = orm.GetModel<Organization>(jigouCurrId);
				jigouSel.Items.Add(new ListItem(ji1.Name, ji1.ID.ToString()));
			}

			string space = string.Empty;
			// Adds level+1 pairs of full-width spaces: direct children get one pair, grandchildren
			// two.
			for (int i = 0; i <= level; i++)
				space += "　　";

			foreach (var ji2 in orm.SelectModel<Organization>(1, int.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
			{
				jigouSel.Items.Add(new ListItem(space + ji2.Name, ji2.ID.ToString()));

				result += "," + ji2.ID.ToString();
				result += this.GetJigouIdList(orm, ji2.ID, level + 1);
			}

			return result;
		}

		/// <summary>
		/// T is the record model being counted, and type is the Organization Type value whose
		/// organizations are listed.
		/// </summary>
		private void BindTableListForJi<T>(string type)
		{
			// Parsing twice normalises the input to the first of its month, though only the year
			// is used below.
			DateTime date = SiteFun.ToDate(SiteFun.ToDate(txtDate.Text).ToString("yyyy-MM-01"));

			// Four fixed quarters with inclusive end days, all in the chosen year.
			DateTime[][] dates = new DateTime[4][]{
				new DateTime[] { new DateTime(date.Year, 1, 1), new DateTime(date.Year, 3, 31) },
				new DateTime[] { new DateTime(date.Year, 4, 1), new DateTime(date.Year, 6, 30) },
				new DateTime[] { new DateTime(date.Year, 7, 1), new DateTime(date.Year, 9, 30) },
				new DateTime[] { new DateTime(date.Year, 10, 1), new DateTime(date.Year, 12, 31) },
			};

			TableRow tr = new TableRow();
			int quarter = 0;
			foreach (var dt in dates)
			{
				quarter++;
				TableCell td = new TableCell();
				td.Text = "<b>第" + quarter + "季度</b><br/>(" + dt[0].ToString("M月d日") + " 至 " + dt[1].ToString("M月d日") + ")";
				tr.Cells.Add(td);
			}
			tbList.Rows.Add(tr);

			DbORM orm = new DbORM();
			try
			{
				string jWhere = string.Empty;
				// A selected value above 0 restricts the report to that one organization.
				// Otherwise every organization of the given type is listed.
				int jId = SiteFun.ToInt(jigouSel.SelectedValue);
				if (jId > 0)
					jWhere = " AND [ID] = " + jId;
				foreach (var ji in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '" + orm.DbEncode(type) + "'" + jWhere, "Sorting", "ASC"))
				{
					int hd = 0, yd = 0;

					tr = new TableRow();
					foreach (var dt in dates)
					{
						// Inclusive day count: 1 Jan to 31 Mar in a non-leap year is 89 + 1 = 90.
						int tian1 = (dt[1].Subtract(dt[0])).Days + 1;
						// Counts the organization's records whose rq falls between the quarter's
						// first and last date.
						int tian2 = orm.SelectModel<T>(1, int.MaxValue, "[jgid] = " + ji.ID + " AND [rq] >= '" + dt[0].Date + "' AND [rq] <= '" + dt[1].Date + "'").Count;
						// The larger of the two counts sizes the cell. For 90 days and 30 records,
						// hh is 90 and the height is 90*2+50 = 230px.
						int hh = tian2 > tian1 ? tian2 : tian1;

						// tian1 becomes the unfilled days, here 90-30 = 60. It goes negative when
						// there are more records than days.
						tian1 = tian1 - tian2;
						// hd and yd accumulate unfilled and filled totals over the four quarters
						// for the yearly row.
						hd += tian1;
						yd += tian2;

						TableCell td = new TableCell();
						td.Style.Add("text-align", "center");
						td.Style.Add("height", (hh * 2 + 50) + "px");
						td.Style.Add("vertical-align", "bottom");
						td.VerticalAlign = VerticalAlign.Bottom;
						// Each bar's top padding grows by 2px per counted day.
						td.Text = "<div style=\"margin:0 auto;width:100px;\">"
							+ "<div style=\"padding:5px;width:90px;color:#FFF;background-color:red;padding-top:" + tian1 * 2 + "px;\">未填：" + tian1 + "</div>"
							+ "<div style=\"padding:5px;width:90px;color:#FFF;background-color:green;padding-top:" + tian2 * 2 + "px;\">已填：" + tian2 + "</div>"
							+ "</div>";
						tr.Cells.Add(td);
					}
					tbList.Rows.Add(tr);

					tr = new TableRow();
					int p = 0;
					foreach (var dt in dates)
					{
						p++;
						TableCell td = new TableCell();
						td.Text = ji.Name + "第" + p + "季度";
						tr.Cells.Add(td);
					}
					tbList.Rows.Add(tr);

					// The yearly row has a label cell plus one cell spanning 3 columns. The bar
					// widths are count+80 px.
					TableRow xj = new TableRow();
					TableCell xjjg = new TableCell();
					xjjg.Text = date.Year + "年总统计";
					xj.Cells.Add(xjjg);
					TableCell xjyd = new TableCell();
					xjyd.ColumnSpan = 3;
					xjyd.Style.Add("text-align", "left");
					xjyd.VerticalAlign = VerticalAlign.Bottom;
					xjyd.Text = "<div style=\"padding:5px;color:#FFF;background-color:green;width:" + (yd + 80) + "px;\">已填：" + yd + "</div>"
						+ "<div style=\"padding:5px;color:#FFF;background-color:red;width:" + (hd + 80) + "px;\">未填：" + hd + "</div>";
					xj.Cells.Add(xjyd);
					tbList.Rows.Add(xj);
				}
			}
			finally
			{
				if (orm != null)
					orm.Dispose();
			}
		}



		/// <summary>
		/// Same layout as BindTableListForJi but counted in weeks. Bars grow 15px per week and the
		/// yearly bars 5px per week.
		/// </summary>
		private void BindTableListForZhiDui(string type)
		{
			DateTime date = SiteFun.ToDate(SiteFun.ToDate(txtDate.Text).ToString("yyyy-MM-01"));

			DateTime[][] dates = new DateTime[4][]{
				new DateTime[] { new DateTime(date.Year, 1, 1), new DateTime(date.Year, 3, 31) },
				new DateTime[] { new DateTime(date.Year, 4, 1), new DateTime(date.Year, 6, 30) },
				new DateTime[] { new DateTime(date.Year, 7, 1), new DateTime(date.Year, 9, 30) },
				new DateTime[] { new DateTime(date.Year, 10, 1), new DateTime(date.Year, 12, 31) },
			};

			TableRow tr = new TableRow();
			int quarter = 0;
			foreach (var dt in dates)
			{
				quarter++;
				TableCell td = new TableCell();
				td.Text = "<b>第" + quarter + "季度</b><br/>(" + dt[0].ToString("M月d日") + " 至 " + dt[1].ToString("M月d日") + ")";
				tr.Cells.Add(td);
			}
			tbList.Rows.Add(tr);

			DbORM orm = new DbORM();
			try
			{
				string jWhere = string.Empty;
				int jId = SiteFun.ToInt(jigouSel.SelectedValue);
				if (jId > 0)
					jWhere = " AND [ID] = " + jId;
				foreach (var ji in orm.SelectModel<Organization>(1, int.MaxValue, "[Type] = '" + orm.DbEncode(type) + "'" + jWhere, "Sorting", "ASC"))
				{
					int hd = 0, yd = 0;

					tr = new TableRow();
					foreach (var dt in dates)
					{
						// Inclusive week count from SiteFun.WeekOfYear of the quarter's first and
						// last day.
						int tian1 = SiteFun.WeekOfYear(dt[1]) - SiteFun.WeekOfYear(dt[0]) + 1;
						// Records match on the chosen year plus a djz week number within the
						// quarter's week bounds.
						int tian2 = orm.SelectModel<DetachmentWeeklyDiary>(1, int.MaxValue,
							"[jgid] = " + ji.ID
							+ " AND [year] = " + date.Year
							+ " AND [djz] >= " + SiteFun.WeekOfYear(dt[0])
							+ " AND [djz] <= " + SiteFun.WeekOfYear(dt[1])
						).Count;
						int hh = tian2 > tian1 ? tian2 : tian1;

						tian1 = tian1 - tian2;
						hd += tian1;
						yd += tian2;

						TableCell td = new TableCell();
						td.Style.Add("text-align", "center");
						td.Style.Add("height", (hh * 15 + 50) + "px");
						td.VerticalAlign = VerticalAlign.Bottom;
						td.Text = "<div style=\"margin:0 auto;width:100px;\">"
							+ "<div style=\"padding:5px;width:90px;color:#FFF;background-color:#c00;padding-top:" + tian1 * 15 + "px;\">未填：" + tian1 + "</div>"
							+ "<div style=\"padding:5px;width:90px;color:#FFF;background-color:blue;padding-top:" + tian2 * 15 + "px;\">已填：" + tian2 + "</div>"
							+ "</div>";
						tr.Cells.Add(td);
					}
					tbList.Rows.Add(tr);

					tr = new TableRow();
					int p = 0;
					foreach (var dt in dates)
					{
						p++;
						TableCell td = new TableCell();
						td.Text = ji.Name + "第" + p + "季度";
						tr.Cells.Add(td);
					}
					tbList.Rows.Add(tr);

					TableRow xj = new TableRow();
					TableCell xjjg = new TableCell();
					xjjg.Text = date.Year + "年总统计";
					xj.Cells.Add(xjjg);
					TableCell xjyd = new TableCell();
					xjyd.ColumnSpan = 3;
					xjyd.Style.Add("text-align", "left");
					xjyd.VerticalAlign = VerticalAlign.Bottom;
					xjyd.Text = "<div style=\"padding:5px;color:#FFF;background-color:blue;width:" + (yd*5 + 80) + "px;\">已填：" + yd + "</div>"
						+ "<div style=\"padding:5px;color:#FFF;background-color:#c00;width:" + (hd*5 + 80) + "px;\">未填：" + hd + "</div>";
					xj.Cells.Add(xjyd);
					tbList.Rows.Add(xj);
				}
			}
			finally
			{
				if (orm != null)
					orm.Dispose();
			}
		}

		protected void btnSear_Click(object sender, EventArgs e)
		{
			// Clearing first keeps repeated searches from stacking tables.
			tbList.Rows.Clear();

			// Rewrites the box to the parsed date's yyyy-MM form.
			DateTime date = SiteFun.ToDate(txtDate.Text);
			txtDate.Text = date.ToString("yyyy-MM");

			DbORM dborm = new DbORM();
			try
			{
				// The selected organization's Type decides which report is built.
				Organization ji = dborm.GetModel<Organization>(SiteFun.ToInt(jigouSel.SelectedValue));

				// This caption stays only when Type matches none of the three values below, and
				// then no rows are added.
				lblCaption.Text = ji.Name + "无季度、年度要事信息录入情况";
				if (ji.Type == "中队")
				{
					lblCaption.Text = string.Format("{0} {1}（年）要事日记信息录入情况", ji.Name, date.Year);
					// The return inside try still runs the finally block, so dborm is disposed on
					// every branch.
					BindTableListForJi<CompanyDiary>("中队");
					return;
				}
				if (ji.Type == "大队")
				{
					lblCaption.Text = string.Format("{0} {1}（年）要事日记信息录入情况", ji.Name, date.Year);
					BindTableListForJi<DutyRecord>("大队");
					return;
				}
				if (ji.Type == "支队")
				{
					lblCaption.Text = string.Format("{0} {1}（年）要事周记信息录入情况", ji.Name, date.Year);
					BindTableListForZhiDui("支队");
					return;
				}

			}
			finally
			{
				if (dborm != null)
					dborm.Dispose();
			}
		}
	}
}
