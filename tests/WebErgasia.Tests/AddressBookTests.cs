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
            var browser = new Browser(site).LogIn().AddContact(fullName, "2107654321", "photo.png");
            return browser.Get("WebForm1.aspx" + browser.Query);
        }

        [Fact]
        public void AddressBookListsOnlyTheUsersOwnContacts()
        {
            var browser = WithContact("Mary Jones");
            Assert.Contains("Welcome to our Address Book User " + browser.User, browser.Html);
            Assert.Contains("<td>Mary Jones</td>", browser.Html);
            var other = new Browser(site).LogIn();
            Assert.DoesNotContain("Mary Jones", other.Get("WebForm1.aspx" + other.Query).Html);
            Assert.Equal("/Search.aspx" + browser.Query, browser.Click("Button1").Location);
            Assert.Equal("/Add.aspx" + browser.Query, browser.Get("WebForm1.aspx" + browser.Query).Click("Button2").Location);
        }

        [Fact]
        public void SelectGivesTheContactsSummary()
        {
            var browser = WithContact("Mary Jones").Event("GridView1", "Select$0");
            Assert.Equal("Hi .My name is Mary Mary Jones and i live in Road 3 , Athens, Greece .My telehone number in case you need me is 2107654321"
                + " and my email is mary@example.com .Finally I was born  in 13/5/1990", browser.Alert);
        }

        [Fact]
        public void EditSavesGoodValuesAndCancelsABadTelephone()
        {
            var browser = WithContact("Mary Jones").Event("GridView1", "Edit$0");
            string update = Regex.Match(browser.Html, "__doPostBack\\('(GridView1\\$[^']+)',''\\)").Groups[1].Value;
            string telephone = Regex.Match(browser.Html, "value=\"2107654321\" name=\"([^\"]+)\"").Groups[1].Value;
            string fullName = Regex.Match(browser.Html, "value=\"Mary Jones\" name=\"([^\"]+)\"").Groups[1].Value;
            browser.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = update, [telephone] = "210765432", [fullName] = "Mary Smith" });
            Assert.Equal("Numbers  in telephone only  and total 10 needed to be valid !!!", browser.Alert);
            Assert.Contains("<td>Mary Jones</td><td>2107654321</td>", new Browser(site).Get("WebForm1.aspx" + browser.Query).Html);
            browser.Post(new Dictionary<string, string> { ["__EVENTTARGET"] = update, [telephone] = "2101112223", [fullName] = "Mary Smith" });
            Assert.Contains("<td>Mary Smith</td><td>2101112223</td>", browser.Get("WebForm1.aspx" + browser.Query).Html);
        }

        [Fact]
        public void PictureChangeStoresAndServesTheUploadedImage()
        {
            string fullName = "Mary " + System.Guid.NewGuid().ToString("N");
            var browser = WithContact(fullName);
            var names = new Dictionary<string, string> { ["TextBox2"] = "Mary", ["TextBox3"] = fullName, ["Button3"] = "Button3" };
            string file = browser.User + ".png";
            Assert.Contains("<img src=\"Images/" + file + "\"", browser.Post(names, file).Html);
            Assert.Equal(Browser.Png, browser.Get("Images/" + file).Bytes);
            Assert.Equal("Wrong format of image", browser.Get("WebForm1.aspx" + browser.Query).Post(names, "photo.gif").Alert);
            Assert.Equal("Photo not selected", browser.Post(names, "").Alert);
        }
    }
}
