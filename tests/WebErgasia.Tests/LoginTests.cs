/*
 * Checks registration and login with fresh users. A successful login redirects to the list, the
 * user name is shown HTML-encoded, and the password is not stored as plain text. Refused
 * registrations and logins give their alerts.
 */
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

        [Fact]
        public void RegisteredUserLogsInToTheAddressBook()
        {
            var browser = new Browser(site);
            // Adding " <3" puts markup characters into the user name, so the page must encode
            // them.
            browser.User += " <3";
            Assert.Equal("/WebForm1.aspx", browser.LogIn().Location);
            // The raw bytes are read, because Html has already been decoded and would hide the
            // encoding.
            Assert.Contains("User " + browser.User.Replace("<", "&lt;") + "<", System.Text.Encoding.UTF8.GetString(browser.Get("WebForm1.aspx").Bytes));
            // Reads the stored value straight from the database; the typed password must not
            // appear in it.
            Assert.DoesNotContain(browser.Password, Site.Query("SELECT Passw FROM [Table] WHERE UserName = '" + browser.User + "'"));
            Assert.Contains("href=\"Register.aspx\"", browser.Get("Login.aspx").Html);
            Assert.Equal("/Login.aspx", browser.Get("Register.aspx").Click("Button2").Location);
        }

        [Fact]
        public void RegisterRefusesTakenNameBadEmailAndEmptyFieldStoringNothing()
        {
            var taken = new Browser(site).LogIn();
            var browser = new Browser(site);
            // A taken name or a taken email gets the same message.
            Assert.Equal("The username or  the email or both are been used from another user", browser.Register(taken.User, "pw2", browser.Email).Alert);
            Assert.Equal("The username or  the email or both are been used from another user", browser.Register(browser.User, "pw2", taken.Email).Alert);
            Assert.Equal("Email not valid", browser.Register(browser.User, "pw2", "mary@example").Alert);
            Assert.Equal("A field of form is empty or null", browser.Register(browser.User, "", browser.Email).Alert);
            Assert.Equal("Wrong userName and password.A user with this data does not exist", browser.LogIn(taken.User, "pw2").Alert);
            // This user was never registered, because every one of its registrations above was
            // refused.
            Assert.Equal("Wrong userName and password.A user with this data does not exist", browser.LogIn(browser.User, "pw2").Alert);
        }
    }
}
