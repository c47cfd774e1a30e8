/*
 * Keeps a login name and password in one HttpOnly cookie. Set writes both values URL-encoded under
 * the subkeys u and p, Get decodes them back into a SiteCookieModel, and Clear replaces the cookie
 * with one that has already expired. All three go through HttpContext.Current, so they work only
 * while a request is being handled.
 */
using System;
using System.Web;

namespace PRIVOVIO.Core
{
    public class SiteCookieModel
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// 登录信息Cookie
    /// </summary>
    public static class SiteCookie
    {
        private const string CookieName = "PRIVOVIO";

        public static void Set(string username, string password)
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            cookie.HttpOnly = true;
            cookie.Values["u"] = HttpUtility.UrlEncode(username);
            cookie.Values["p"] = HttpUtility.UrlEncode(password);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        public static SiteCookieModel Get()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[CookieName];
            SiteCookieModel model = new SiteCookieModel();
            // Get never returns null: a missing cookie or a missing subkey gives empty strings, so
            // callers test for empty rather than null.
            model.Username = cookie == null ? string.Empty : HttpUtility.UrlDecode(cookie.Values["u"] ?? string.Empty);
            model.Password = cookie == null ? string.Empty : HttpUtility.UrlDecode(cookie.Values["p"] ?? string.Empty);
            return model;
        }

        public static void Clear()
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            // Sending a cookie with the same name that expired a day ago makes the browser drop
            // the stored one.
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
    }
}
