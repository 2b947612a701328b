/*
 * Integration-test support that starts the web site with its start script in a fresh temporary run
 * folder and then drives its pages over HTTP the way a browser would. SiteFixture walks up from
 * the test output folder to the folder holding start.sh, runs the script with LOVE_RUN and
 * LOVE_PORT set, and runs it again with "stop" when disposed. xUnit shares one fixture across the
 * "Site" collection. Browser keeps cookies plus the last page's URL and HTML, and every post
 * rebuilds its form from that page, so a Get must come first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using LoveBLL;
using Models;
using Xunit;

namespace LoveTests
{
    // Starts the site with the README's start script on a fresh database, and stops it at the end.
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Shared with Browser, which builds its base address from this port.
        /// </summary>
        public const int Port = 18080;
        readonly string top, run;
        public static string SiteRoot;

        public SiteFixture()
        {
            top = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(top, "start.sh"))) top = Path.GetDirectoryName(top);
            SiteRoot = Path.Combine(top, "LoveWeb");
            // A new GUID-named folder per fixture, so each run starts from its own state; the
            // script receives it as LOVE_RUN.
            run = Path.Combine(Path.GetTempPath(), "love-tests-" + Guid.NewGuid().ToString("N"));
            // An empty argument starts the site; any nonzero exit aborts the fixture, and the
            // message points at the run folder.
            if (StartScript("") != 0) throw new Exception("start.sh failed; see " + run);
        }

        int StartScript(string argument)
        {
            // UseShellExecute must be false for EnvironmentVariables to apply, and WaitForExit
            // blocks until the script itself returns.
            var info = new ProcessStartInfo("bash", "start.sh " + argument) { WorkingDirectory = top, UseShellExecute = false };
            info.EnvironmentVariables["LOVE_RUN"] = run;
            info.EnvironmentVariables["LOVE_PORT"] = Port.ToString();
            using (var p = Process.Start(info))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        public void Dispose()
        {
            // The exit code of the stop run is ignored.
            StartScript("stop");
        }

        public static string Unique(string prefix)
        {
            // For example, "u" plus the first 8 hex digits of a GUID gives a 9-character name such
            // as "u3f9a0c12".
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static User NewUser()
        {
            var user = new User { Username = Unique("u"), Pwd = "pw", Lim = 2, Userimage = "~/images/userimage/default.gif" };
            UserManager.UserRegister(user);
            // Reloads by username so the returned user carries the Userid the database assigned.
            return UserManager.GetIdByUsername(user.Username);
        }

        public static Invitation NewPost(User user, string title)
        {
            InvitationManager.AddInvi(new Invitation { Invi_title = title, Invi_contents = "内容" + title, Invi_time = DateTime.Now, Userid = user.Userid, Invi_click = 1 });
            // Single throws unless the title search finds exactly one post, so callers need unique
            // titles such as those from Unique.
            return InvitationManager.GetSouInvi(title).Single();
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    // A visitor with cookies who fills in and posts the Web Forms pages.
    public class Browser
    {
        readonly HttpClient client;
        public string Html = "";
        public Uri Url;

        public Browser()
        {
            // Cookies persist across requests, which keeps the login session alive.
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
            Cookies = handler.CookieContainer;
            client = new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:" + SiteFixture.Port + "/") };
        }

        public CookieContainer Cookies { get; private set; }

        public string Get(string path)
        {
            return Read(client.GetAsync(path).Result);
        }

        string Read(HttpResponseMessage response)
        {
            // After redirects this is the final address, and later posts go back to it.
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            // The body is read before the assertion so a failure message shows the returned page.
            Assert.True(response.IsSuccessStatusCode, Url + ": " + (int)response.StatusCode + " " + Html);
            return Html;
        }

        // The full name of the control whose ID is id on the current page.
        public string Name(string id)
        {
            // For id "txtLogName" and name="ctl00$Main$txtLogName", group 1 is "ctl00$Main$",
            // giving the full name; without a prefix the id itself is returned.
            var m = Regex.Match(Html, "name=\"([^\"]*\\$)?" + Regex.Escape(id) + "\"");
            Assert.True(m.Success, "no control " + id + " on " + Url);
            return m.Groups[1].Value + id;
        }

        // Posts the current page's form with its hidden fields and the given control IDs and values.
        public string Post(params string[] idsAndValues)
        {
            return Submit(Fields(idsAndValues), null);
        }

        // Follows the javascript:__doPostBack link whose text is text, with the given fields.
        public string PostBackLink(string text, params string[] idsAndValues)
        {
            // Accepts quotes written either raw or as &#39;; PostEvent then looks up the full
            // target by its ending.
            var m = Regex.Match(Html, "__doPostBack\\((?:'|&#39;)([^'&]*)(?:'|&#39;),(?:'|&#39;)([^'&]*)(?:'|&#39;)\\)\">" + Regex.Escape(text) + "<");
            Assert.True(m.Success, "no link " + text + " on " + Url);
            return PostEvent(m.Groups[1].Value, m.Groups[2].Value, idsAndValues);
        }

        // Raises the postback event of the control whose ID is id, with the given fields.
        public string PostEvent(string id, string argument, params string[] idsAndValues)
        {
            var fields = Fields(idsAndValues);
            // Takes the first postback target that ends in id, and it is empty when none matches.
            fields["__EVENTTARGET"] = Regex.Match(Html, "__doPostBack\\((?:'|&#39;)([^'&]*" + Regex.Escape(id) + ")(?:'|&#39;)").Groups[1].Value;
            fields["__EVENTARGUMENT"] = argument;
            return Submit(fields, null);
        }

        // The name of the text box that now holds value.
        public string NameOf(string value)
        {
            // Needs value to come before name in the markup, and gives an empty string when
            // nothing matches.
            return Regex.Match(Html, "value=\"" + Regex.Escape(value) + "\" name=\"([^\"]+)\"").Groups[1].Value;
        }

        public string PostFile(string fileId, string fileName, params string[] idsAndValues)
        {
            return Submit(Fields(idsAndValues), new KeyValuePair<string, string>(Name(fileId), fileName));
        }

        Dictionary<string, string> Fields(string[] idsAndValues)
        {
            var fields = new Dictionary<string, string>();
            // Only hidden inputs whose attributes appear in this order are carried over; values
            // are decoded here because the form content encodes them again.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            for (int i = 0; i < idsAndValues.Length; i += 2)
            {
                // An image button posts its click point as id.x and id.y.
                string id = idsAndValues[i], suffix = "";
                // For example "btnOk.x" becomes Name("btnOk") + ".x".
                if (id.EndsWith(".x") || id.EndsWith(".y"))
                {
                    suffix = id.Substring(id.Length - 2);
                    id = id.Substring(0, id.Length - 2);
                }
                // An odd-length array makes i + 1 run past the end and throw.
                fields[Name(id) + suffix] = idsAndValues[i + 1];
            }
            return fields;
        }

        string Submit(Dictionary<string, string> fields, KeyValuePair<string, string>? file)
        {
            HttpContent content;
            // Plain posts are URL-encoded; a file forces multipart.
            if (file == null)
            {
                content = new FormUrlEncodedContent(fields);
            }
            else
            {
                var multipart = new MultipartFormDataContent();
                foreach (var f in fields) multipart.Add(new StringContent(f.Value), f.Key);
                // The uploaded bytes are fixed whatever the file name, which only sets the part's
                // file name.
                multipart.Add(new ByteArrayContent(Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==")), file.Value.Key, file.Value.Value);
                content = multipart;
            }
            // Posts back to the current page's URL, as a Web Forms postback does.
            return Read(client.PostAsync(Url, content).Result);
        }

        // Logs in through the login page, reading the captcha that the stand-in shows as text.
        public string LogIn(string name, string pwd)
        {
            Get("Login/Login.aspx");
            // The button's name and value are included so the server raises its click event.
            return Post("txtLogName", name, "txtLogPwd", pwd, "txtVerify", Captcha(), "btnLogin", "登录");
        }

        public string Captcha()
        {
            // Gives an empty string when the span is absent.
            return Regex.Match(Html, "<span id=\"SerialNumber1\">(\\d*)</span>").Groups[1].Value;
        }
    }
}
