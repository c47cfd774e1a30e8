using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    /// <summary>
    /// Units, groups and users made through the administration pages, as an administrator would.
    /// </summary>
    public static class Setup
    {
        private static int _count;

        public static string Unique(string prefix)
        {
            return prefix + DateTime.Now.Ticks % 1000000 + Interlocked.Increment(ref _count);
        }

        public static Browser Admin()
        {
            var admin = new Browser();
            Assert.EndsWith("/Default.aspx", admin.SignIn("admin", "119").Url.AbsolutePath);
            return admin;
        }

        public static Page AddUnit(Browser admin, string name, string type, string parent = null)
        {
            var page = admin.Get("Default.aspx?act=jigoumgr");
            return admin.Post(page, "btnSave", ("txtName", name), ("jgType", type), ("dlParent", parent == null ? "0" : page.Option("dlParent", parent)));
        }

        /// <summary>A group with the given check boxes ticked (cbPostZhongDui, ...) and text boxes set (txtPostKCBDay=3, ...).</summary>
        public static Page AddGroup(Browser admin, string name, params string[] settings)
        {
            var changes = new List<(string, string)> { ("txtName", name), ("txtSHR", "0"), ("txtEHR", "24") };
            changes.AddRange(settings.Select(s => s.Contains('=') ? (s.Split('=')[0], s.Split('=')[1]) : (s, "on")));
            return admin.Post(admin.Get("Default.aspx?act=groupmgr"), "btnSave", changes.ToArray());
        }

        public static Page AddUser(Browser admin, string username, string unit, string group, string password = "pw")
        {
            var page = admin.Get("Default.aspx?act=usermgr");
            return admin.Post(page, "btnSave", ("txtUsername", username), ("txtName", username + "姓名"), ("txtPwd", password),
                ("dlJigou", unit == null ? null : page.Option("dlJigou", unit)), ("dlGroup", page.Option("dlGroup", group)));
        }

        /// <summary>A signed-in user of a new unit of the given type, in a new group with the given rights.</summary>
        public static Browser User(string type, out string unit, params string[] rights)
        {
            var admin = Admin();
            unit = Unique(type);
            string group = Unique("组"), username = Unique("u");
            AddUnit(admin, unit, type);
            AddGroup(admin, group, rights);
            AddUser(admin, username, unit, group);
            var user = new Browser();
            Assert.EndsWith("/Default.aspx", user.SignIn(username, "pw").Url.AbsolutePath);
            return user;
        }

        /// <summary>The page ?act=ACT&amp;jgid=(the given unit's ID) as a user of a new unit of the same type, with the given rights, sees it.</summary>
        public static string OtherUnitsView(string unit, string type, string act, params string[] rights)
        {
            int jgid = LinkId(Admin().Get("Default.aspx?act=jigoumgr"), "jigoumgr", unit);
            return User(type, out _, rights).Get("Default.aspx?act=" + act + "&jgid=" + jgid).Html;
        }

        /// <summary>The ID of the first record that a diary list (zdlist, ddlist, zhidlist) links to its print view.</summary>
        public static int DiaryId(Browser user, string list, string print)
        {
            return int.Parse(Regex.Match(user.Get("Default.aspx?act=" + list).Html, print + "\\?id=(\\d+)").Groups[1].Value);
        }

        /// <summary>The ID of the link to ?act=ACT&amp;id=N whose text is the given one.</summary>
        public static int LinkId(Page page, string act, string text)
        {
            return int.Parse(Regex.Match(page.Html, "act=" + act + "&amp;id=(\\d+)\">" + Regex.Escape(text) + "<").Groups[1].Value);
        }
    }
}
