/*
 * Supplies the fixture and the HTTP client that all the tests share. Site picks a free loopback
 * port, starts the run script with bash and PORT set, polls Login.aspx until it answers, and kills
 * the process on Dispose. The Site collection makes one instance serve every test class marked
 * with it. Browser holds one page at a time: Get and Post replace Response and Html. Post sends
 * the page's hidden and text inputs back to the url of the last Get, so a page must be loaded
 * before it is posted. Redirects are not followed, so a redirecting post leaves Location set and
 * Html holding the redirect body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace WebErgasia.Tests
{
    // Starts the site through ./run on a free port for the tests of the collection, and stops it after them.
    public class Site : IDisposable
    {
        /// <summary>
        /// The folder holding the run script, found by walking up from the test output folder.
        /// </summary>
        public static readonly string Root = FindRoot(AppContext.BaseDirectory);
        private readonly Process run;
        public readonly Uri Address;

        private static string FindRoot(string folder)
        {
            // Trimming the trailing slash makes GetDirectoryName go up one level; for a/b/ it
            // would otherwise return a/b itself.
            return File.Exists(Path.Combine(folder, "run")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
        }

        public Site()
        {
            // Port 0 lets the system choose a free port. The listener is stopped so that the site
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = new Uri("http://127.0.0.1:" + port + "/");
            // Both output streams are redirected and drained asynchronously, so the child never
            // blocks on a full pipe.
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "run")) { RedirectStandardOutput = true, RedirectStandardError = true };
            start.Environment["PORT"] = port.ToString();
            run = Process.Start(start);
            run.BeginOutputReadLine();
            run.BeginErrorReadLine();
            using (var client = new HttpClient())
            {
                // Polls every half second for up to three minutes.
                for (DateTime stop = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
                {
                    if (run.HasExited || DateTime.Now > stop)
                    {
                        // Dispose is called here because a constructor that throws leaves no
                        // object for the fixture to dispose, and the started process would keep
                        // running.
                        Dispose();
                        Assert.Fail("the site did not start");
                    }
                    try
                    {
                        // A failed connection reaches .Result wrapped in an AggregateException. It
                        // is swallowed so polling goes on while the site starts.
                        if (client.GetAsync(Address + "Login.aspx").Result.IsSuccessStatusCode)
                        {
                            return;
                        }
                    }
                    catch (AggregateException)
                    {
                    }
                }
            }
        }

        // Runs a query on the site's database with the sqlite3 shell and gives its output.
        public static string Query(string sql)
        {
            // ArgumentList passes the database path and the SQL as two whole arguments, with no
            // shell quoting.
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3") { ArgumentList = { Path.Combine(Root, "src/WebErgasia/App_Data/WebErgasia.db"), sql }, RedirectStandardOutput = true });
            string output = sqlite.StandardOutput.ReadToEnd().Trim();
            sqlite.WaitForExit();
            return output;
        }

        public void Dispose()
        {
            // Sends SIGTERM to the run process, then waits until it has exited.
            Process.Start("kill", "-TERM " + run.Id).WaitForExit();
            run.WaitForExit();
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    // A browser on the site: it keeps the current page and posts it back with its hidden and text fields, as a browser does.
    public class Browser
    {
        /// <summary>
        /// The bytes of a picture from the site's own folder, sent as every uploaded file and
        /// compared with the images the site serves.
        /// </summary>
        public static readonly byte[] Png = File.ReadAllBytes(Path.Combine(Site.Root, "src/WebErgasia/pictures/Home.png"));
        private readonly HttpClient client;
        private string url;
        public HttpResponseMessage Response;
        public string Html;
        /// <summary>
        /// Random names give each Browser its own user and email, so tests on the shared site do
        /// not collide.
        /// </summary>
        public string User = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        public string Password = "pw1";
        public string Email = "e" + Guid.NewGuid().ToString("N") + "@example.com";

        public Browser(Site site)
        {
            // AllowAutoRedirect is off so that tests can read Location from the redirect itself.
            client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = site.Address };
        }

        /// <summary>
        /// The text of the first alert("...") on the page, or "" if there is none.
        /// </summary>
        public string Alert => Regex.Match(Html, "alert\\(\"(.*?)\"\\)").Groups[1].Value;

        // The first uploaded picture that the page shows.
        public string Picture => Regex.Match(Html, "src=\"(Images/[^\"]+)\"").Groups[1].Value;

        public string Location => Response.Headers.Location?.ToString();

        public byte[] Bytes => Response.Content.ReadAsByteArrayAsync().Result;

        public Browser Get(string path)
        {
            url = path;
            Response = client.GetAsync(path).Result;
            // Html is decoded so tests can compare plain text; LoginTests reads Bytes when it
            // needs the encoded form.
            Html = WebUtility.HtmlDecode(Response.Content.ReadAsStringAsync().Result);
            return this;
        }

        // Posts the page back with the given fields: a button's name and text, or __EVENTTARGET and __EVENTARGUMENT; fileName "" sends no file.
        public Browser Post(Dictionary<string, string> fields, string fileName = null)
        {
            var form = new MultipartFormDataContent();
            // Only hidden and text inputs are echoed back, carrying state such as the view state
            // the way a browser would.
            foreach (Match input in Regex.Matches(Html, "<input [^>]*type=\"(?:hidden|text)\"[^>]*>"))
            {
                string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                // A name given in fields is skipped here, so the caller's value is the only one
                // sent for it.
                if (!fields.ContainsKey(name))
                {
                    form.Add(new StringContent(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value), name);
                }
            }
            foreach (var field in fields)
            {
                form.Add(new StringContent(field.Value), field.Key);
            }
            if (fileName != null)
            {
                // With an empty fileName the part has no bytes, but it still carries the name
                // FileUpload1.
                var file = new ByteArrayContent(fileName == "" ? new byte[0] : Png);
                // The file name is quoted so that it survives in the header as a single token.
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "FileUpload1", FileName = "\"" + fileName + "\"" };
                form.Add(file);
            }
            Response = client.PostAsync(url, form).Result;
            Html = WebUtility.HtmlDecode(Response.Content.ReadAsStringAsync().Result);
            return this;
        }

        public Browser Click(string button, string fileName = null)
        {
            // A submit button posts its name with its text; here the text is set to the name.
            return Post(new Dictionary<string, string> { [button] = button }, fileName);
        }

        public Browser ClickImage(string button)
        {
            // An image button posts the click coordinates as name.x and name.y instead of a value.
            return Post(new Dictionary<string, string> { [button + ".x"] = "1", [button + ".y"] = "1" });
        }

        public Browser Event(string target, string argument)
        {
            return Post(new Dictionary<string, string> { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = argument });
        }

        public Browser Register(string user, string password, string email)
        {
            return Get("Register.aspx").Post(new Dictionary<string, string> { ["TextBox1"] = user, ["TextBox2"] = password, ["TextBox3"] = email, ["Button1"] = "Register" });
        }

        public Browser LogIn(string user, string password)
        {
            return Get("Login.aspx").Post(new Dictionary<string, string> { ["TextBox1"] = user, ["TextBox2"] = password, ["Button1"] = "Log in" });
        }

        // Registers this browser's user and logs in.
        public Browser LogIn()
        {
            // Registration must redirect to the login page, otherwise the calling test fails here.
            Assert.Equal("/Login.aspx", Register(User, Password, Email).Location);
            return LogIn(User, Password);
        }

        public Dictionary<string, string> Contact(string fullName, string telephone)
        {
            return new Dictionary<string, string>
            {
                ["TextBox9"] = "Mary", ["TextBox2"] = fullName, ["TextBox3"] = telephone, ["TextBox4"] = "Athens",
                ["TextBox5"] = "Greece", ["TextBox6"] = "mary@example.com", ["TextBox7"] = "Road 3", ["TextBox8"] = "13/5/1990"
            };
        }

        // Fills Add.aspx, shows the typed birth date on the calendar and uploads the photo, ready for Button2.
        public Browser FillAdd(Dictionary<string, string> contact, string photo)
        {
            // Add.aspx is fetched fresh on every call, so nothing typed on an earlier form carries
            // over.
            Get("Add.aspx").Post(new Dictionary<string, string>(contact) { ["Button4"] = "Button4" });
            return photo == null ? this : Click("Button5", photo);
        }

        public Browser AddContact(string fullName, string telephone, string photo)
        {
            FillAdd(Contact(fullName, telephone), photo).Click("Button2");
            // An empty alert means the site accepted the contact.
            Assert.Equal("", Alert);
            return this;
        }
    }
}
