/*
 * Site starts the web application once for the whole "site" collection through xUnit's collection
 * fixture. It deletes the SQLite file, runs start.sh with PORT 8090, polls until the admin login
 * page answers, and on disposal sends SIGTERM to the process. Browser is a small HTML client over
 * one HttpClient whose cookie container carries the session. Get and Post keep only the last
 * response's Html and Url, and Post rebuilds the page's form, hidden fields included, overriding
 * the named fields and adding the clicked button.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace BigSchool.Tests
{
    // Starts the site with the README's start command on a database made fresh from the schema.
    public class Site : IDisposable
    {
        public const string BaseUrl = "http://127.0.0.1:8090/";
        public static readonly string Root = FindRoot();
        readonly Process process;

        public Site()
        {
            // File.Delete does nothing when the file is missing, so a first run needs no database
            // file.
            File.Delete(Path.Combine(Root, "src", "App_Data", "BigSchool.db"));
            var start = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root, UseShellExecute = false };
            start.Environment["PORT"] = "8090";
            process = Process.Start(start);
            // Errors while the site starts are swallowed for the first 300 tries, roughly five
            // minutes at one try a second; after that the exception escapes and the fixture fails.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    if (new Browser().Get("loginadmin.aspx").Html.Contains("btnDangNhap")) return;
                }
                catch (Exception) when (tries < 300) { }
                Thread.Sleep(1000);
            }
        }

        static string FindRoot()
        {
            // Climbs from the test binaries' folder until start.sh is found. Trimming the trailing
            // slash first makes GetDirectoryName go up a level: /r/tests/bin/ gives /r/tests, not
            // /r/tests/bin.
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            // WaitForExit waits only for the kill command, not for the site to stop.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    // A cookie jar and the last page; Post sends the page's form back as a browser would.
    public class Browser
    {
        /// <summary>
        /// Group 3 holds a select's inner HTML and group 4 a textarea's; the lookbehinds let each
        /// group capture only after a tag of its own kind.
        /// </summary>
        static readonly Regex Tag = new Regex(@"<(input|select|textarea)\b([^>]*)>(?:(?<=<select[^>]*>)(.*?)</select>|(?<=<textarea[^>]*>)(.*?)</textarea>)?", RegexOptions.Singleline);
        static readonly Regex Attr = new Regex("(\\w+)=\"([^\"]*)\"");
        readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.BaseUrl) };
        public string Html, Url;

        public string Text { get { return WebUtility.HtmlDecode(Html); } }

        public static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        public static Browser Admin()
        {
            return new Browser().Get("loginadmin.aspx").Post("btnDangNhap", "txtUserName", "admin", "txtPassword", "admin123");
        }

        public Browser Get(string path) { return Read(http.GetAsync(path).Result); }

        Browser Read(HttpResponseMessage response)
        {
            Html = Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result);
            // The handler follows redirects, so this is the address of the final request, which is
            // what tests check after a redirect.
            Url = response.RequestMessage.RequestUri.ToString();
            return this;
        }

        public List<string> Alerts
        {
            // Takes the single-quoted argument of each alert or thongbao call, allowing backslash
            // escapes, and unescapes it: alert('a\'b') gives a'b.
            get { return Regex.Matches(Html, @"(?:alert|thongbao)\('((?:[^'\\]|\\.)*)'").Cast<Match>().Select(m => Regex.Unescape(m.Groups[1].Value)).ToList(); }
        }

        public int Count(string text) { return Regex.Matches(Html, Regex.Escape(text)).Count; }

        Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Tag.Matches(Html))
            {
                var a = Attr.Matches(m.Groups[2].Value).Cast<Match>().ToDictionary(x => x.Groups[1].Value, x => WebUtility.HtmlDecode(x.Groups[2].Value));
                string type, name;
                a.TryGetValue("type", out type);
                // As a browser does, this leaves out unnamed controls, every submit and image
                // button (Post adds the clicked one) and unchecked checkboxes.
                if (!a.TryGetValue("name", out name) || type == "submit" || type == "image" || (type == "checkbox" && !a.ContainsKey("checked"))) continue;
                if (m.Groups[1].Value == "select")
                {
                    var options = Regex.Matches(m.Groups[3].Value, "<option( selected=\"selected\")? value=\"([^\"]*)\"").Cast<Match>();
                    // A select posts its selected option or else its first, and an empty select
                    // posts an empty string.
                    var chosen = options.FirstOrDefault(o => o.Groups[1].Success) ?? options.FirstOrDefault();
                    fields[name] = chosen == null ? "" : WebUtility.HtmlDecode(chosen.Groups[2].Value);
                }
                else
                    fields[name] = m.Groups[1].Value == "textarea" ? WebUtility.HtmlDecode(m.Groups[4].Value.TrimStart('\r', '\n')) : a.ContainsKey("value") ? a["value"] : type == "checkbox" ? "on" : "";
            }
            return fields;
        }

        static string Full(IEnumerable<string> names, string id)
        {
            // ASP.NET gives controls inside containers $-joined names, so a short ID matches its
            // full name: txtHoTen finds ctl00$MainContent$txtHoTen, and a name found nowhere is
            // used as given.
            return names.FirstOrDefault(n => n == id || n.EndsWith("$" + id)) ?? id;
        }

        public string Field(string id)
        {
            var fields = Fields();
            return fields[Full(fields.Keys, id)];
        }

        // The value of the option whose text is "text" in the drop-down "id".
        public string Option(string id, string text)
        {
            var select = Regex.Match(Html, "<select name=\"[^\"]*" + Regex.Escape(id) + "\".*?</select>", RegexOptions.Singleline).Value;
            return WebUtility.HtmlDecode(Regex.Matches(select, "value=\"([^\"]*)\">([^<]*)<").Cast<Match>()
                .First(m => WebUtility.HtmlDecode(m.Groups[2].Value) == text).Groups[1].Value);
        }

        // Clicks the first button whose ID is "button" (or the link button of that ID), with the fields given as name, value pairs.
        public Browser Post(string button, params string[] nameValues)
        {
            var fields = Fields();
            for (var i = 0; i < nameValues.Length; i += 2) fields[Full(fields.Keys, nameValues[i])] = nameValues[i + 1];
            // The first submit whose name is the button ID, or ends in $ plus it, wins, which in a
            // grid is the first row's button. If there is none, the matching __doPostBack target
            // in the page is posted as __EVENTTARGET, as a link button would.
            var submit = Regex.Match(Html, "<input type=\"submit\" name=\"([^\"]*\\$" + Regex.Escape(button) + "|" + Regex.Escape(button) + ")\" value=\"([^\"]*)\"");
            if (submit.Success)
                fields[submit.Groups[1].Value] = WebUtility.HtmlDecode(submit.Groups[2].Value);
            else
                fields["__EVENTTARGET"] = Regex.Match(Html, @"__doPostBack\(&#39;([^&]*\$" + button + ")&#39;").Groups[1].Value;
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Read(http.PostAsync(new Uri(new Uri(Url), action), new FormUrlEncodedContent(fields)).Result);
        }
    }
}
