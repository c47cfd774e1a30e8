/*
 * Builds an HTML pager string: a summary of the record count and the current page, then one entry
 * for every page, the current one in bold and the rest as links made by putting the page number
 * into urlFormat.
 */
using System.Text;

namespace PRIVOVIO.Core
{
    /// <summary>
    /// 分页链接
    /// </summary>
    public class SitePager
    {
        /// <param name="urlFormat">链接地址，{0}为页码</param>
        public string Make(int total, int page, int pageSize, string urlFormat)
        {
            // Ceiling division in long so a total near Int32.MaxValue cannot overflow: total 45
            // with pageSize 20 gives (45+19)/20 = 3; total 0, or a pageSize of 0 or less, ends at
            // one page.
            int pages = pageSize > 0 ? (int)(((long)total + pageSize - 1) / pageSize) : 1;
            if (pages < 1)
            {
                pages = 1;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("共" + total + "条记录 第" + page + "/" + pages + "页 ");
            for (int i = 1; i <= pages; i++)
            {
                if (i == page)
                {
                    sb.Append("<b>" + i + "</b> ");
                }
                else
                {
                    sb.Append("<a href=\"" + string.Format(urlFormat, i) + "\">" + i + "</a> ");
                }
            }
            return sb.ToString();
        }
    }
}
