/*
 * Runs the site as an xUnit collection fixture and drives it through Browser, which acts as one
 * visitor. Site copies src/ to a temp folder, deletes the database file there, adds rules.aspx,
 * starts serve.sh on a free loopback port and polls "/" until the server answers. Dispose kills
 * the server's whole process group and deletes the copy. Browser keeps the last response body in
 * Html, and Post, AsyncPost and Upload take the page's hidden fields from it, so each of them must
 * follow a request for the same page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace evleren.Tests
{
    /// <summary>
    /// Starts the site with ./serve.sh on a free loopback port, on a copy of src/ (so no tracked file
    /// changes), with rules.aspx added; stops it at the end.
    /// </summary>
    public class Site : IDisposable
    {
        public readonly string Root;
        public readonly string Url;
        private readonly Process server;

        public Site()
        {
            // Walks up from the test binaries' folder; the loop ends only at a folder holding
            // serve.sh.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "serve.sh"))) repo = Path.GetDirectoryName(repo);
            // A random folder name keeps runs from sharing a copy.
            Root = Path.Combine(Path.GetTempPath(), "evleren-test-" + Guid.NewGuid().ToString("N"));
            Run("cp", "-r", Path.Combine(repo, "src"), Root);
            // The copy runs without the database file from src.
            File.Delete(Path.Combine(Root, "App_Data", "evleren.db"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rules.aspx"), Path.Combine(Root, "rules.aspx"));

            // Binding port 0 lets the OS choose a free port; the listener is stopped at once so
            // the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;

            // setsid makes serve.sh lead a new process group, whose id Dispose signals.
            var start = new ProcessStartInfo("setsid", Path.Combine(repo, "serve.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = port.ToString();
            start.EnvironmentVariables["SITE_ROOT"] = Root;
            server = Process.Start(start);
            var browser = new Browser(this);
            // Up to 120 tries half a second apart, about a minute. Errors while the server is
            // still starting are ignored. Only a 302 Found from "/" counts as started, which
            // Browser can see because it does not follow redirects.
            for (int i = 0; i < 120; i++)
            {
                try { if (browser.Get("/").StatusCode == HttpStatusCode.Found) return; }
                catch (Exception) { }
                Thread.Sleep(500);
            }
            throw new Exception("the site did not start");
        }

        public void Dispose()
        {
            // The "--" ends kill's options, so "-<id>" is read as a process group and every
            // process serve.sh started gets the signal.
            Run("kill", "-TERM", "--", "-" + server.Id);
            server.WaitForExit(10000);
            // Deletion happens after the wait above, which allows up to ten seconds for exit.
            Run("rm", "-rf", Root);
        }

        private static void Run(string file, params string[] args)
        {
            // Runs a command to completion, passing each argument quoted inside the single
            // argument string.
            Process.Start(new ProcessStartInfo(file, string.Join(" ", args.Select(a => "'" + a + "'"))) { UseShellExecute = false }).WaitForExit();
        }
    }

    /// <summary>
    /// One Site is shared by every test class in the "site" collection; it is built before their
    /// first test and disposed after their last.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>One visitor: its own cookies, no automatic redirects, forms posted as a browser does.</summary>
    public class Browser
    {
        private readonly Site site;
        private readonly HttpClient client;
        /// <summary>
        /// Empty until the first request; afterwards it holds the body of the latest response.
        /// </summary>
        public string Html = "";

        public Browser(Site site)
        {
            this.site = site;
            // The browser has its own cookie container, so a login session stays with it, and
            // redirects are returned to the test instead of followed.
            client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        }

        public HttpResponseMessage Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, site.Url + path));
        }

        /// <summary>Posts the form of the page last read, with its hidden fields and the given ones.</summary>
        public HttpResponseMessage Post(string path, params string[] fields)
        {
            return Post(path, null, fields);
        }

        public HttpResponseMessage Post(string path, Dictionary<string, string> headers, params string[] fields)
        {
            var values = Hidden();
            // Fields come as name, value pairs, and a given field replaces a hidden field of the
            // same name.
            for (int i = 0; i < fields.Length; i += 2) values[fields[i]] = fields[i + 1];
            string body = string.Join("&", values.Select(v => WebUtility.UrlEncode(v.Key) + "=" + WebUtility.UrlEncode(v.Value)));
            var request = new HttpRequestMessage(HttpMethod.Post, site.Url + path) { Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded") };
            if (headers != null) foreach (var h in headers) request.Headers.Add(h.Key, h.Value);
            return Send(request);
        }

        /// <summary>An async postback of an UpdatePanel, as the page's script sends it.</summary>
        public HttpResponseMessage AsyncPost(string path, string scriptManager, string panel, string target, params string[] fields)
        {
            // The ScriptManager field names "panel|target". Together with __ASYNCPOST and the
            // X-MicrosoftAjax header, this makes the server reply with a delta whose hiddenField
            // entries Hidden reads next time.
            var all = new List<string> { scriptManager, panel + "|" + target, "__EVENTTARGET", target, "__ASYNCPOST", "true" };
            all.AddRange(fields);
            return Post(path, new Dictionary<string, string> { { "X-MicrosoftAjax", "Delta=true" } }, all.ToArray());
        }

        public HttpResponseMessage Upload(string path, string input, string fileName, byte[] content, string button)
        {
            var form = new MultipartFormDataContent();
            foreach (var v in Hidden()) form.Add(new StringContent(v.Value), v.Key);
            form.Add(new ByteArrayContent(content), input, fileName);
            // The button's name and value are posted so the server sees that button as the one
            // pressed.
            form.Add(new StringContent("上传"), button);
            return Send(new HttpRequestMessage(HttpMethod.Post, site.Url + path) { Content = form });
        }

        private Dictionary<string, string> Hidden()
        {
            var values = new Dictionary<string, string>();
            // The first pattern matches hidden inputs written as name, id, value in that order.
            // The second matches "|hiddenField|name|value|" entries of an async delta, which
            // override values from the first.
            foreach (Match m in Regex.Matches(Html, "name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\"")) values[m.Groups[1].Value] = m.Groups[2].Value;
            foreach (Match m in Regex.Matches(Html, "\\|hiddenField\\|(__\\w+)\\|([^|]*)\\|")) values[m.Groups[1].Value] = m.Groups[2].Value;
            return values;
        }

        private HttpResponseMessage Send(HttpRequestMessage request)
        {
            // Blocks until the response and its body have arrived, so the Html field is set before
            // this method returns.
            HttpResponseMessage response = client.SendAsync(request).Result;
            Html = response.Content.ReadAsStringAsync().Result;
            return response;
        }
    }
}
