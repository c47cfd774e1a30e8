/*
 * End-to-end tests that drive the admin pages through Browser sessions: user, group and unit
 * management, the instruction text, password change and the welcome page. Each test creates its
 * own units, groups and users with Setup.Unique names, then checks page HTML and the final URL. A
 * URL ending in /Default.aspx means a sign-in worked, and /Login.aspx means it was refused or the
 * session was dropped.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class AdminTests
    {
        [Fact]
        public void UsersAreAddedCheckedSearchedChangedAndDeleted()
        {
            var admin = Setup.Admin();
            string unit = Setup.Unique("单位"), group = Setup.Unique("组"), name = Setup.Unique("user");
            Setup.AddUnit(admin, unit, "中队");
            Setup.AddGroup(admin, group);

            // Adding the same name again and adding an empty name both give the same message. The
            // explicit empty fifth argument shows that AddUser otherwise supplies a password, and
            // the sign-in below shows that value is pw.
            Assert.Contains("新增用户成功。", Setup.AddUser(admin, name, unit, group).Html);
            Assert.Contains("用户名为空或已存在。", Setup.AddUser(admin, name, unit, group).Html);
            Assert.Contains("用户名为空或已存在。", Setup.AddUser(admin, "", unit, group).Html);
            Assert.Contains("密码不可为空。", Setup.AddUser(admin, Setup.Unique("user"), unit, group, "").Html);
            Assert.EndsWith("/Default.aspx", new Browser().SignIn(name, "pw").Url.AbsolutePath);

            var list = admin.Get("Default.aspx?act=usermgr");
            // The search takes the unit's option value from the dropdown and filters by user name,
            // so the built-in admin account must not appear in the result.
            var search = admin.Post(list, "btnSear", ("searJigou", list.Option("searJigou", unit)), ("sUsername", name));
            Assert.Contains(name + "</a>", search.Html);
            Assert.Contains(unit, search.Html);
            Assert.DoesNotContain(">admin</a>", search.Html);

            int id = Setup.LinkId(search, "usermgr", name);
            var edit = admin.Get("Default.aspx?act=usermgr&id=" + id);
            Assert.Contains("value=\"" + name + "\"", edit.Html);
            // Only txtName and txtPwd are changed; the sign-in below still uses the original user
            // name, now with pw2.
            Assert.Contains("修改用户成功。且修改了密码。", admin.Post(edit, "btnSave", ("txtName", "改名"), ("txtPwd", "pw2")).Html);
            Assert.EndsWith("/Default.aspx", new Browser().SignIn(name, "pw2").Url.AbsolutePath);

            // Deleting from the edit page removes the user from the list, and that user's sign-in
            // then fails.
            Assert.DoesNotContain(name + "</a>", admin.Post(admin.Get("Default.aspx?act=usermgr&id=" + id), "btnDel").Html);
            Assert.EndsWith("/Login.aspx", new Browser().SignIn(name, "pw2").Url.AbsolutePath);
            // The plain user list page carries no btnDel control.
            Assert.DoesNotContain("btnDel", admin.Get("Default.aspx?act=usermgr").Html);
        }

        [Fact]
        public void GroupRightsDecideTheMenuAndGroupsAreDeletedWithTheirUsers()
        {
            var admin = Setup.Admin();
            string unit = Setup.Unique("单位"), group = Setup.Unique("组"), name = Setup.Unique("user");
            Setup.AddUnit(admin, unit, "中队");
            // An empty group name is refused, and the two checkbox names passed here become the
            // new group's rights.
            Assert.Contains("组名称不可为空。", Setup.AddGroup(admin, "").Html);
            Assert.Contains(group + "</a>", Setup.AddGroup(admin, group, "cbPostZhongDui", "cbListKCB").Html);
            Setup.AddUser(admin, name, unit, group);

            var user = new Browser();
            var menu = user.SignIn(name, "pw").Html;
            // The menu links follow the rights: the two granted ones appear and user management
            // does not.
            Assert.Contains("?act=zdpost", menu);
            Assert.Contains("?act=kcblist", menu);
            Assert.DoesNotContain("?act=usermgr", menu);

            int id = Setup.LinkId(admin.Get("Default.aspx?act=groupmgr"), "groupmgr", group);
            var edit = admin.Get("Default.aspx?act=groupmgr&id=" + id);
            Assert.Contains("修改", edit.Html);
            // A null value posts the checkbox as unchecked, so zdpost is taken away and usermgr is
            // granted. The already signed-in user sees the new menu on the next request without
            // signing in again.
            Assert.Contains("成功修改了用户组。", admin.Post(edit, "btnSave", ("cbPostZhongDui", null), ("cbUserMgr", "on")).Html);
            menu = user.Get("Default.aspx").Html;
            Assert.DoesNotContain("?act=zdpost", menu);
            Assert.Contains("?act=usermgr", menu);

            // Deleting the group also drops its user, whose open session is then sent to the login
            // page.
            var deleted = admin.Post(admin.Get("Default.aspx?act=groupmgr"), "btnDel", ("delids", id.ToString()));
            Assert.DoesNotContain(">" + group + "<", deleted.Html);
            Assert.EndsWith("/Login.aspx", user.Get("Default.aspx").Url.AbsolutePath);
        }

        [Fact]
        public void UnitsAreAddedChangedAndDeletedWithTheUnitsAndUsersBelow()
        {
            var admin = Setup.Admin();
            string top = Setup.Unique("支队"), below = Setup.Unique("大队"), group = Setup.Unique("组"), name = Setup.Unique("user");
            Assert.Contains(top + "</a>", Setup.AddUnit(admin, top, "支队").Html);
            // A duplicate unit name and an empty one get the same refusal.
            Assert.Contains("机构名为空或已存在。", Setup.AddUnit(admin, top, "支队").Html);
            Assert.Contains("机构名为空或已存在。", Setup.AddUnit(admin, "", "支队").Html);
            Setup.AddUnit(admin, below, "大队", top);
            Setup.AddGroup(admin, group);
            Setup.AddUser(admin, name, below, group);

            var tree = admin.Get("Default.aspx?act=jigoumgr").Html;
            // In the unit tree the lower unit follows its parent, indented by two U+3000
            // characters.
            Assert.Matches(Regex.Escape(top) + "[\\s\\S]*\u3000\u3000" + Regex.Escape(below), tree);
            // Posting delete from the list page without any delids leaves the lower unit in place.
            Assert.Contains(below, admin.Post(admin.Get("Default.aspx?act=jigoumgr"), "btnDel").Html);
            int id = Setup.LinkId(admin.Get("Default.aspx?act=jigoumgr"), "jigoumgr", top);

            var edit = admin.Get("Default.aspx?act=jigoumgr&id=" + id);
            Assert.Contains("修改用户机构成功。", admin.Post(edit, "btnSave", ("txtName", top + "改")).Html);
            // Deleting the parent from its edit page also removes the unit below it, and the user
            // in that lower unit can no longer sign in.
            tree = admin.Post(admin.Get("Default.aspx?act=jigoumgr&id=" + id), "btnDel").Html;
            Assert.DoesNotContain(top, tree);
            Assert.DoesNotContain(below, tree);
            Assert.EndsWith("/Login.aspx", new Browser().SignIn(name, "pw").Url.AbsolutePath);
        }

        [Fact]
        public void FillingInstructionsAreSavedAndShownWithTheirLineBreaks()
        {
            var admin = Setup.Admin();
            string text = Setup.Unique("第一行") + "\n第二行";
            // The text contains a newline, and both the txsm page and the welcome page must show
            // it as <br/>.
            Assert.Contains("成功保存了全局变量。", admin.Post(admin.Get("Default.aspx?act=setting"), "btnSave", ("txsm", text)).Html);
            Assert.Contains(text.Replace("\n", "<br/>"), admin.Get("Default.aspx?act=txsm").Html);
            Assert.Contains(text.Replace("\n", "<br/>"), admin.Get("Default.aspx").Html);
        }

        [Fact]
        public void PasswordChangeChecksTheOldOneAndTheRepeat()
        {
            var admin = Setup.Admin();
            string unit = Setup.Unique("单位"), group = Setup.Unique("组"), name = Setup.Unique("user");
            Setup.AddUnit(admin, unit, "中队");
            Setup.AddGroup(admin, group);
            Setup.AddUser(admin, name, unit, group);
            var user = new Browser();
            user.SignIn(name, "pw");

            var page = user.Get("Default.aspx?act=EditPwd");
            // Each failing case shows its own message: wrong old password, empty new password,
            // then mismatch. Only the last post succeeds; afterwards the new password signs in and
            // the old one does not.
            Assert.Contains("请输入正确的旧密码。", user.Post(page, "btnUpdate", ("txtold", "x"), ("txtpwd", "n"), ("txtchk", "n")).Html);
            Assert.Contains("新密码不可为空。", user.Post(page, "btnUpdate", ("txtold", "pw"), ("txtpwd", ""), ("txtchk", "")).Html);
            Assert.Contains("两次输入的密码不一致。", user.Post(page, "btnUpdate", ("txtold", "pw"), ("txtpwd", "n"), ("txtchk", "m")).Html);
            Assert.Contains("成功修改了登录密码", user.Post(page, "btnUpdate", ("txtold", "pw"), ("txtpwd", "n"), ("txtchk", "n")).Html);
            Assert.EndsWith("/Default.aspx", new Browser().SignIn(name, "n").Url.AbsolutePath);
            Assert.EndsWith("/Login.aspx", new Browser().SignIn(name, "pw").Url.AbsolutePath);
        }

        [Fact]
        public void WelcomePageOffersOnlyTheDiariesTheGroupMayFill()
        {
            string unit;
            // A 大队 user whose group holds only cbPostDaDui sees just the 大队 diary link. There is
            // no approved back-fill section, because no request exists yet.
            var html = Setup.User("大队", out unit, "cbPostDaDui").Get("Default.aspx").Html;
            Assert.Contains("?act=ddpost\">填写大队要事日记", html);
            Assert.DoesNotContain("?act=zdpost\">填写中队要事日记", html);
            Assert.DoesNotContain("?act=zidpost\">填写支队要事周记", html);
            Assert.DoesNotContain("已通过审核的补录申请", html);
        }
    }
}
