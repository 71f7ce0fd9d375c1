/*
 * Signs a user in. SqlDataSource1's select supplies a stored username and a stored password value,
 * and PasswordHash.Matches compares the typed password against the stored one. On success the
 * stored values go into Session, which Add, Search and WebForm1 read, and the browser moves to
 * WebForm1.aspx. Login1 only tests that both resolved values are non-empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace WebErgasia
{
    public partial class Login : System.Web.UI.Page
    {
        private string username;
        private string password;

        private DataView dat;
        protected void Page_Load(object sender, EventArgs e)
        {
            Body.Attributes.Add("bgcolor", "LightSkyBlue");
            Image1.ImageUrl = "pictures/Human.png";
            Image2.ImageUrl = "pictures/lock.png";
            Image3.ImageUrl = "pictures/people2.png";
            TextBox2.Attributes["type"] = "password";


        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            username = TextBox1.Text;
            password = TextBox2.Text;

            // Column 0 and column 1 of row 0 are read. When no row comes back, the indexer throws
            // and the catch blocks leave empty strings, which CheckFields rejects.
            dat = (DataView)SqlDataSource1.Select(DataSourceSelectArguments.Empty);
            try
            {
                username = dat[0][0].ToString();
            }
            catch
            {
                username = "";
            }
            try
            {
                // The session keeps the stored value, not the typed text, because the other pages
                // match it against the Password column of contact rows.
                password = PasswordHash.Matches(TextBox2.Text, dat[0][1].ToString()) ? dat[0][1].ToString() : "";
                
            }
            catch
            {
                password = "";
            }


            Login1 log = new Login1(username,password);
            bool ok = log.CheckFields();

            if(ok == false)
            {
                Message.Show(this, "Wrong userName and password.A user with this data does not exist");
            }
            else
            {
                Message.Show(this, "Ok welcome to a new Page");
                Session["username"] = username;
                Session["password"] = password;
                Page.Response.Redirect("WebForm1.aspx");
            }

        }
    }
    /// <summary>
    /// CheckFields returns true only when both values passed to the constructor are non-empty.
    /// </summary>
    public class Login1
    {
        private string username;
        private string password;

        public Login1(string us,string pa) {
            username = us;
            password = pa;
        }
        public bool CheckFields()
        {
            if (username.Equals("") || password.Equals("") || username.Equals(null) || password.Equals(null))
            {
                return false;
            }
            return true;
        }

    }
}
