using System.Collections.Generic;
using Xunit;

namespace WebErgasia.Tests
{
    [Collection("Site")]
    public class LoginTests
    {
        private readonly Site site;

        public LoginTests(Site site)
        {
            this.site = site;
        }

        private static Dictionary<string, string> Form(string user, string password, string email)
        {
            return new Dictionary<string, string> { ["TextBox1"] = user, ["TextBox2"] = password, ["TextBox3"] = email, ["Button1"] = "Register" };
        }

        [Fact]
        public void RegisteredUserLogsInToTheAddressBook()
        {
            var browser = new Browser(site).LogIn();
            Assert.Equal("/WebForm1.aspx" + browser.Query, browser.Location);
            Assert.Contains("href=\"Register.aspx\"", browser.Get("Login.aspx").Html);
            Assert.Equal("/Login.aspx", browser.Get("Register.aspx").Click("Button2").Location);
        }

        [Fact]
        public void RegisterRefusesTakenNameBadEmailAndEmptyFieldStoringNothing()
        {
            var taken = new Browser(site).LogIn();
            var browser = new Browser(site).Get("Register.aspx");
            Assert.Equal("The username or  the email or both are been used from another user", browser.Post(Form(taken.User, "pw2", browser.User + "@example.com")).Alert);
            Assert.Equal("The username or  the email or both are been used from another user", browser.Post(Form(browser.User, "pw2", taken.User + "@example.com")).Alert);
            Assert.Equal("Email not valid", browser.Post(Form(browser.User, "pw2", "mary@example")).Alert);
            Assert.Equal("A field of form is empty or null", browser.Post(Form(browser.User, "", browser.User + "@example.com")).Alert);
            browser.Get("Login.aspx").Post(new Dictionary<string, string> { ["TextBox1"] = taken.User, ["TextBox2"] = "pw2", ["Button1"] = "Log in" });
            Assert.Equal("Wrong userName and password.A user with this data does not exist", browser.Alert);
            browser.Get("Login.aspx").Post(new Dictionary<string, string> { ["TextBox1"] = browser.User, ["TextBox2"] = "pw2", ["Button1"] = "Log in" });
            Assert.Equal("Wrong userName and password.A user with this data does not exist", browser.Alert);
        }
    }
}
