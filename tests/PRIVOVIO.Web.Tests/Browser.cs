using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PRIVOVIO.Web.Tests
{
    /// <summary>
    /// A page as the browser got it: its address, its HTML and the fields of its form.
    /// </summary>
    public class Page
    {
        public Uri Url;
        public string Html;

        /// <summary>The full name of a form control whose name ends with the given ID (ctl01$txtName).</summary>
        public string Name(string id)
        {
            var names = Regex.Matches(Html, "name=\"([^\"]+)\"").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value));
            return names.First(n => n == id || n.EndsWith("$" + id));
        }

        /// <summary>Every field the form would send, as a browser sends them (checked boxes, selected options).</summary>
        public List<KeyValuePair<string, string>> Fields()
        {
            var fields = new List<KeyValuePair<string, string>>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*>|<textarea\\b[^>]*>(.*?)</textarea>|<select\\b[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                string tag = m.Value.Substring(0, m.Value.IndexOf('>') + 1);
                string name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLower();
                if (name == null || type == "submit" || type == "image" || type == "button" || tag.Contains("disabled=")) continue;
                if ((type == "checkbox" || type == "radio") && !tag.Contains("checked")) continue;
                string value;
                if (m.Value.StartsWith("<textarea")) value = WebUtility.HtmlDecode(m.Groups[1].Value).TrimStart('\r', '\n');
                else if (m.Value.StartsWith("<select"))
                {
                    var options = Regex.Matches(m.Groups[2].Value, "<option\\b[^>]*>").Select(o => o.Value).ToList();
                    string chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
                    if (chosen == null) continue;
                    value = Attr(chosen, "value") ?? "";
                }
                else value = Attr(tag, "value") ?? (type == "checkbox" ? "on" : "");
                fields.Add(new KeyValuePair<string, string>(name, value));
            }
            return fields;
        }

        /// <summary>The value of the option of a select (found by its ID's suffix) whose text, without its indent, is the given one.</summary>
        public string Option(string id, string text)
        {
            var select = Regex.Match(Html, "<select\\b[^>]*name=\"" + Regex.Escape(Name(id)) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            return Regex.Matches(select.Groups[1].Value, "<option\\b[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>")
                .First(o => WebUtility.HtmlDecode(o.Groups[2].Value).Trim('\u3000', ' ') == text).Groups[1].Value;
        }

        private static string Attr(string tag, string attr)
        {
            var m = Regex.Match(tag, "\\s" + attr + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }

    /// <summary>
    /// Drives the running site over HTTP as a browser would: keeps the cookie, posts a form back with its hidden state.
    /// </summary>
    public class Browser
    {
        public static readonly Uri Base = new Uri(Environment.GetEnvironmentVariable("PRIVOVIO_URL") ?? "http://127.0.0.1:8080/");
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Base };

        public Page Get(string url)
        {
            return Read(_client.GetAsync(url).Result);
        }

        /// <summary>Posts the page's form back: its fields, the changed ones, and the pressed button (an image button sends .x and .y).</summary>
        public Page Post(Page page, string button, params (string id, string value)[] changes)
        {
            var fields = page.Fields();
            foreach (var (id, value) in changes)
            {
                string name = page.Name(id);
                fields.RemoveAll(f => f.Key == name);
                if (value != null) fields.Add(new KeyValuePair<string, string>(name, value));
            }
            if (button != null)
            {
                string name = page.Name(button);
                if (Regex.IsMatch(page.Html, "type=\"image\"[^>]*name=\"" + Regex.Escape(name) + "\""))
                {
                    fields.Add(new KeyValuePair<string, string>(name + ".x", "1"));
                    fields.Add(new KeyValuePair<string, string>(name + ".y", "1"));
                }
                else fields.Add(new KeyValuePair<string, string>(name, "x"));
            }
            return Send(page.Url, fields);
        }

        /// <summary>Posts plain fields to an address, as the pages' scripts do.</summary>
        public Page Send(Uri url, IEnumerable<KeyValuePair<string, string>> fields)
        {
            return Read(_client.PostAsync(url, new FormUrlEncodedContent(fields)).Result);
        }

        public Page SignIn(string user, string password)
        {
            var login = Get("Login.aspx");
            return Post(login, "btnRun", ("uid", user), ("pwd", password));
        }

        private static Page Read(HttpResponseMessage response)
        {
            string html = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, html);
            return new Page { Url = response.RequestMessage.RequestUri, Html = html };
        }
    }
}
