using System;
using System.Collections.Generic;
using System.Web.UI;
using PRIVOVIO.Core;
using System.Web.UI.WebControls;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public partial class OpLogPage : System.Web.UI.UserControl
    {
        protected Panel panMsg;
        protected Label lblMsg;
        protected Repeater logList;
        protected Button btnDel;
        protected Label lblPager;
        protected DropDownList dlJigou;
        protected TextBox txtNameKey;
        protected TextBox txtContentKey;
        protected TextBox txtTime;
        protected Button btnSear;

        /// <summary>
        /// 递归树形获取机构列表
        /// </summary>
        private string GetJigouIdList(DbORM orm, int jigouCurrId, int level, string defaVal)
        {
            string listIdString = string.Empty;
            // Only the top call resets the dropdown and adds the placeholder and root, so deeper
            // calls just append.
            if (level == 0)
            {
                dlJigou.Items.Clear();
                dlJigou.Items.Add(new ListItem("--请选择机构进行查询--", "0"));
                Organization model = orm.GetModel<Organization>(jigouCurrId);
                dlJigou.Items.Add(new ListItem(model.Name, model.ID.ToString()));
            }
            string ts = string.Empty;
            // Indent grows by one double full-width space per level, so direct children already
            // get one step.
            for (int i = 0; i <= level; i++) { ts += "　　"; }
            foreach (Organization jigou in orm.SelectModel<Organization>(1, Int32.MaxValue, "[ParentID] = " + jigouCurrId, "Sorting", "ASC"))
            {
                dlJigou.Items.Add(new ListItem(ts + jigou.Name, jigou.ID.ToString()));
                // The root is never matched against defaVal, only descendants.
                if (jigou.ID.ToString() == defaVal) { dlJigou.SelectedValue = defaVal; }
                listIdString += "," + jigou.ID.ToString();
                listIdString += GetJigouIdList(orm, jigou.ID, level + 1, defaVal);
            }
            return listIdString;
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless at least one posted id survives the filter.
            string delids = ToIdList(SiteFun.Post("delids"));
            if (!string.IsNullOrEmpty(delids))
            {
                using (DbORM orm = new DbORM())
                {
                    orm.DeleteModel<OpLog>(delids);
                }
                // Reloads the list so deleted entries vanish in this same response.
                this.Page_Load(sender, e);
            }
        }

        /// <summary>
        /// Keeps only entries that parse as whole numbers and re-emits them in canonical form, so
        /// "3, x,07" becomes "3,7"; empty or null input gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) { return string.Empty; }
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id)) { list.Add(id.ToString()); }
            }
            return string.Join(",", list);
        }

        protected void btnSear_Click(object sender, EventArgs e)
        {
            // Redirecting puts the filters in the query string, so a refresh or shared link
            // repeats the same search.
            Response.Redirect(
                 string.Concat
                 (
                    Request.FilePath, "?act=oplog&",
                    "namekey=", Server.UrlEncode(txtNameKey.Text),
                    "&ckey=", Server.UrlEncode(txtContentKey.Text),
                    "&jgid=", Server.UrlEncode(dlJigou.SelectedValue),
                    "&rq=", Server.UrlEncode(txtTime.Text)
                 )
                 );
        }
    }
}
