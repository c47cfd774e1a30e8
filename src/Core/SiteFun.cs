/*
 * Shared helpers for Web Forms pages: reading query string and form values, converting them to
 * int, DateTime or bool with fixed fallbacks instead of exceptions, hashing strings, numbering
 * weeks, encoding output and toggling a message panel. The typed readers chain Query or Post into
 * ToInt or ToDate, so a missing field never throws but becomes 0 or the current time.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace PRIVOVIO.Core
{
    /// <summary>
    /// 站点公共方法：请求取值、类型转换、密码加密、提示信息
    /// </summary>
    public static class SiteFun
    {
        public static string Query(string name)
        {
            return HttpContext.Current.Request.QueryString[name];
        }

        public static int QueryInt(string name)
        {
            return ToInt(Query(name));
        }

        public static DateTime QueryDate(string name)
        {
            return ToDate(Query(name));
        }

        public static string Post(string name)
        {
            return HttpContext.Current.Request.Form[name];
        }

        public static int PostInt(string name)
        {
            return ToInt(Post(name));
        }

        public static DateTime PostDate(string name)
        {
            return ToDate(Post(name));
        }

        public static bool IsPost
        {
            get { return HttpContext.Current.Request.HttpMethod == "POST"; }
        }

        /// <summary>
        /// 转换为整数，不能转换时为0
        /// </summary>
        public static int ToInt(object value)
        {
            int result;
            // Trims before parsing, so " 42 " gives 42, while null, "4.2", "abc" or an
            // out-of-range "99999999999" all give 0; a real 0 cannot be told apart from a failure.
            return value != null && int.TryParse(value.ToString().Trim(), out result) ? result : 0;
        }

        /// <summary>
        /// 转换为日期，不能转换时为当前时间
        /// </summary>
        public static DateTime ToDate(string value)
        {
            DateTime result;
            // Parses with the current culture; null, empty or unparsable text yields the moment of
            // the call, not DateTime.MinValue.
            return DateTime.TryParse(value, out result) ? result : DateTime.Now;
        }

        public static bool ToBool(string value)
        {
            // Only the text true in any letter case counts; "1", "yes" and null all give false.
            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 单向加密（MD5，十六进制），空字符串仍为空
        /// </summary>
        public static string Encryption(this string value)
        {
            // Null and empty input return empty at once instead of a hash.
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                // Hashes the UTF-8 bytes and writes each of the 16 digest bytes as two lowercase
                // hex digits, giving 32 characters.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(value)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 一年中的第几周（周一为一周的开始，1月1日所在周为第1周）
        /// </summary>
        public static int WeekOfYear(this DateTime date)
        {
            // Under the FirstDay rule week 1 is whatever part of the first Monday-based week falls
            // in January: if January 1 is a Sunday it is alone in week 1 and Monday January 2
            // starts week 2, so results run from 1 up to 54.
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }

        public static string HtmlEncode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }

        public static string UrlEncode(string value)
        {
            return HttpUtility.UrlEncode(value);
        }

        public static void HiddenMsg(Panel panel)
        {
            panel.Visible = false;
        }

        public static void ShowErrorMsg(Panel panel, Label label, string msg)
        {
            ShowMsg(panel, label, msg, "errormsg");
        }

        public static void ShowSuccessMsg(Panel panel, Label label, string msg)
        {
            ShowMsg(panel, label, msg, "successmsg");
        }

        private static void ShowMsg(Panel panel, Label label, string msg, string css)
        {
            // ShowErrorMsg and ShowSuccessMsg differ only in the CSS class passed here.
            panel.Visible = true;
            panel.CssClass = css;
            label.Text = msg;
        }
    }
}
