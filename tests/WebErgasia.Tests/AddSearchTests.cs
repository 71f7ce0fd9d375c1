/*
 * Drives the Add and Search pages of the shared site through Browser, and each test registers
 * fresh users first. The first test checks that uploads get distinct picture paths which serve the
 * PNG back, and that the calendar and navigation buttons work. The second checks that each bad
 * field is refused with its alert and no contact is stored. The third checks that search shows
 * only the logged-in user's own contacts.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace WebErgasia.Tests
{
    [Collection("Site")]
    public class AddSearchTests
    {
        private readonly Site site;

        public AddSearchTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void AddedContactShowsWithItsBirthDateAndPhoto()
        {
            var browser = new Browser(site).LogIn().AddContact("Mary Jones", "2107654321", "photo.png");
            string photo = browser.Picture;
            // A second user uploading the same file must get a different picture path, so stored
            // pictures cannot overwrite each other.
            Assert.NotEqual(photo, new Browser(site).LogIn().AddContact("Nick Brown", "2101112223", "photo.png").Picture);
            Assert.Equal(Browser.Png, browser.Get(photo).Bytes);
            // The birth date typed as 13/5/1990 comes back in the list unchanged, next to the
            // street that Contact fills in.
            Assert.Contains("<td>Road 3</td><td>13/5/1990</td><td><img src=\"" + photo + "\"", browser.Get("WebForm1.aspx").Html);
            browser.Get("Add.aspx");
            // Takes the postback argument of the calendar link whose text is 1, the first day
            // shown in the month.
            string day = Regex.Match(browser.Html, "__doPostBack\\('Calendar1','(\\d+)'\\)\" [^>]*>1<").Groups[1].Value;
            // Choosing that day must write it into TextBox8 with a two-digit day 01, a two-digit
            // month and a four-digit year.
            Assert.Matches("value=\"01/\\d\\d/\\d{4}\" name=\"TextBox8\"", browser.Event("Calendar1", day).Html);
            Assert.Equal("/WebForm1.aspx", browser.ClickImage("ImageButton1").Location);
            // Get reloads the form first, because after the image click the current page is only
            // the redirect response.
            Assert.EndsWith("/Add.aspx", browser.Get("Add.aspx").Click("Button3").Location);
        }

        [Fact]
        public void AddRefusesBadFieldsAndInsertsNothing()
        {
            // Without a login, Add.aspx redirects to the login page.
            Assert.Equal("/Login.aspx", new Browser(site).Get("Add.aspx").Location);
            var browser = new Browser(site).LogIn();
            var contact = browser.Contact("Mary Jones", "2107654321");
            var refused = new Dictionary<string, string>
            {
                ["TextBox3"] = "210765432", ["TextBox6"] = "mary@example", ["TextBox5"] = "", ["TextBox8"] = "1/1/2099"
            };
            // alerts is matched to refused by position, so both must keep the same order.
            var alerts = new[] { "Numbers in telephone only and total 10 needed to be valid !!!", "Email not follows the standards", "Type something in textbox 5", "Wrong date.Try again" };
            int i = 0;
            foreach (var field in refused)
            {
                // Each form changes a single field of the good contact, so the alert can only come
                // from that field.
                var form = new Dictionary<string, string>(contact) { [field.Key] = field.Value };
                Assert.Equal(alerts[i++], browser.FillAdd(form, "photo.png").Click("Button2").Alert);
            }
            // A null photo skips the upload step, so only the missing photo is wrong.
            Assert.Equal("Photo field is not completed", browser.FillAdd(contact, null).Click("Button2").Alert);
            Assert.Equal("Wrong format of image", browser.Click("Button5", "photo.gif").Alert);
            // An empty file name posts an empty file part.
            Assert.Equal("Photo not selected", browser.Click("Button5", "").Alert);
            // None of the refused attempts may have inserted a row.
            Assert.DoesNotContain("Mary Jones", browser.Get("WebForm1.aspx").Html);
        }

        [Fact]
        public void SearchFindsOnlyTheUsersOwnContactsByTelephoneAndFullName()
        {
            var browser = new Browser(site).LogIn().AddContact("Mary Jones", "2107654321", "photo.png");
            var other = new Browser(site).LogIn().AddContact("Nick Brown", "2101112223", "photo.png");
            browser.Get("Search.aspx");
            // Before any search the page shows no table cells.
            Assert.DoesNotContain("<td>", browser.Html);
            var search = new Dictionary<string, string> { ["DropDownList1"] = "Search by telephone", ["TextBox1"] = "2107654321", ["Button1"] = "Search" };
            Assert.Contains("<td>Mary Jones</td>", browser.Post(search).Html);
            search["TextBox1"] = "2101112223";
            // Another user's telephone finds nothing, even though that contact exists.
            Assert.DoesNotContain("<td>", browser.Post(search).Html);
            search["DropDownList1"] = "Search by Full Name";
            search["TextBox1"] = "Mary Jones";
            Assert.Contains("<td>2107654321</td>", browser.Post(search).Html);
            search["TextBox1"] = "Nick Brown";
            Assert.DoesNotContain("<td>", browser.Post(search).Html);
            Assert.Equal("/WebForm1.aspx", browser.ClickImage("ImageButton1").Location);
        }
    }
}
