/*
 * End-to-end checks of sign-in: the built-in admin account, refused sign-ins and their log entry,
 * and a main page that needs a session, which act=exit ends.
 */
using Xunit;

namespace PRIVOVIO.Web.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void AdminSignsInAtFirstTryAndSeesOnlyTheDefaultGroupsMenu()
        {
            // Every admin sign-in of the run asserts success, so the first one, on the fresh database, does too.
            var page = new Browser().SignIn("admin", "119");
            // The admin lands on the main page with the default group's menu: user and group
            // management, but neither unit management nor diary entry.
            Assert.EndsWith("/Default.aspx", page.Url.AbsolutePath);
            Assert.Contains("管理员", page.Html);
            Assert.Contains("默认组", page.Html);
            Assert.Contains("系统管理", page.Html);
            Assert.Contains("?act=usermgr", page.Html);
            Assert.Contains("?act=groupmgr", page.Html);
            Assert.DoesNotContain("?act=jigoumgr", page.Html);
            Assert.DoesNotContain("要事录入", page.Html);
        }

        [Fact]
        public void EmptyFieldsAndWrongPasswordAreRefusedAndTheFailureIsLogged()
        {
            var browser = new Browser();
            browser.SignIn("admin", "119");
            // Empty fields and a wrong password both stay on the login page with their own
            // messages. The failed attempt then appears in the operation log that the signed-in
            // admin reads.
            Assert.Contains("请输入用户名和密码", new Browser().SignIn("", "").Html);

            var refused = new Browser().SignIn("admin", "wrong");
            Assert.EndsWith("/Login.aspx", refused.Url.AbsolutePath);
            Assert.Contains("用户名或密码错误，请输入正确用户名和密码", refused.Html);
            Assert.Contains("尝试登录admin帐户，但没有成功", browser.Get("Default.aspx?act=oplog").Html);
        }

        [Fact]
        public void MainPageNeedsASignInAndSignOutClearsIt()
        {
            var browser = new Browser();
            // Without a sign-in the main page redirects to the login page, and after act=exit it
            // does so again.
            Assert.EndsWith("/Login.aspx", browser.Get("Default.aspx").Url.AbsolutePath);

            browser.SignIn("admin", "119");
            Assert.EndsWith("/Default.aspx", browser.Get("Default.aspx").Url.AbsolutePath);
            Assert.EndsWith("/Login.aspx", browser.Get("Default.aspx?act=exit").Url.AbsolutePath);
            Assert.EndsWith("/Login.aspx", browser.Get("Default.aspx").Url.AbsolutePath);
        }
    }
}
