/*
 * Checks the address book page WebForm1.aspx for a fresh user with one contact: the welcome text
 * and list, the summary alert for a selected row, row editing, and the picture change form. Each
 * WithContact call registers a new user, so contacts made by different tests or browsers belong to
 * different owners.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace WebErgasia.Tests
{
    [Collection("Site")]
    public class AddressBookTests
    {
        private readonly Site site;

        public AddressBookTests(Site site)
        {
            this.site = site;
        }

        private Browser WithContact(string fullName)
        {
            // Every contact gets the same telephone, so rows are told apart only by their owner
            // and name.
            var browser = new Browser(site).LogIn().AddContact(fullName, "2107654321", "photo.png");
            return browser.Get("WebForm1.aspx");
        }

        [Fact]
        public void AddressBookListsOnlyTheUsersOwnContacts()
        {
            var browser = WithContact("Mary Jones");
            Assert.Contains("Welcome to our Address Book User " + browser.User, browser.Html);
            Assert.Contains("<td>Mary Jones</td>", browser.Html);
            var other = new Browser(site).LogIn();
            Assert.DoesNotContain("Mary Jones", other.Get("WebForm1.aspx").Html);
            Assert.Equal("/Search.aspx", browser.Click("Button1").Location);
            // Get reloads the list, because after the first click the current page is only the
            // redirect response.
            Assert.Equal("/Add.aspx", browser.Get("WebForm1.aspx").Click("Button2").Location);
        }

        [Fact]
        public void SelectGivesTheContactsSummary()
        {
            // Select$0 is the GridView postback argument that selects the first row.
            var browser = WithContact("Mary Jones").Event("GridView1", "Select$0");
            // The alert is compared exactly, spacing included; the first Mary comes from TextBox9
            // in Contact and the full name follows it.
            Assert.Equal("Hi .My name is Mary Mary Jones and i live in Road 3 , Athens, Greece .My telehone number in case you need me is 2107654321"
                + " and my email is mary@example.com .Finally I was born  in 13/5/1990", browser.Alert);
        }

        [Fact]
        public void EditSavesGoodValuesAndCancelsABadTelephone()
        {
            var browser = WithContact("Mary Jones").Event("GridView1", "Edit$0");
            // The update link is the GridView postback with an empty argument. The edit boxes'
            // generated names are found through their current values.
            string update = Regex.Match(browser.Html, "__doPostBack\\('(GridView1\\$[^']+)',''\\)").Groups[1].Value;
            string telephone = Regex.Match(browser.Html, "value=\"2107654321\" name=\"([^\"]+)\"").Groups[1].Value;
            string fullName = Regex.Match(browser.Html, "value=\"Mary Jones\" name=\"([^\"]+)\"").Groups[1].Value;
            // Only the changed fields are given; Post fills the other inputs from the page in edit
            // mode.
            browser.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = update, [telephone] = "210765432", [fullName] = "Mary Smith" });
            // A 9-digit telephone is refused, with double spaces in this alert, unlike the one on
            // the Add page.
            Assert.Equal("Numbers  in telephone only  and total 10 needed to be valid !!!", browser.Alert);
            // The refused update leaves both the name and the telephone as they were.
            Assert.Contains("<td>Mary Jones</td><td>2107654321</td>", browser.Get("WebForm1.aspx").Html);
            // Edit mode is entered again before the good update.
            browser.Event("GridView1", "Edit$0").Post(new Dictionary<string, string> { ["__EVENTTARGET"] = update, [telephone] = "2101112223", [fullName] = "Mary Smith" });
            Assert.Contains("<td>Mary Smith</td><td>2101112223</td>", browser.Get("WebForm1.aspx").Html);
        }

        [Fact]
        public void PictureChangeStoresAndServesTheUploadedImage()
        {
            var browser = WithContact("Mary Jones");
            // Both users own a contact named Mary Jones, so the picture change must pick the row
            // by owner as well as by name.
            var other = WithContact("Mary Jones");
            var names = new Dictionary<string, string> { ["TextBox2"] = "Mary", ["TextBox3"] = "Mary Jones", ["Button3"] = "Button3" };
            string picture = browser.Post(names, "photo.png").Picture;
            string changed = other.Post(names, "photo.png").Picture;
            // The same upload by two users must end in two different stored paths.
            Assert.NotEqual(picture, changed);
            Assert.Equal(Browser.Png, other.Get(changed).Bytes);
            Assert.Contains("<img src=\"" + picture + "\"", browser.Get("WebForm1.aspx").Html);
            var noNames = new Dictionary<string, string> { ["TextBox2"] = "", ["TextBox3"] = "", ["Button3"] = "Button3" };
            // Empty names match no contact, so the shown picture stays the same.
            Assert.Contains("<img src=\"" + picture + "\"", browser.Post(noNames, "photo.png").Html);
            Assert.Equal("Wrong format of image", browser.Get("WebForm1.aspx").Post(names, "photo.gif").Alert);
            // An empty file name posts an empty file part.
            Assert.Equal("Photo not selected", browser.Post(names, "").Alert);
        }
    }
}
