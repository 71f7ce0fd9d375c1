/*
 * Creates an account after two lookups through SqlDataSource1. The first lookup uses the select
 * command the control already holds, to find the username; the second switches to an email search.
 * Register1 checks that the username and password are non-empty and that the email matches the
 * pattern. A row is inserted, with the password passed through PasswordHash.Create, only when both
 * lookups found nothing; the browser then goes to Login.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text.RegularExpressions;

namespace WebErgasia
{
    public partial class Register : System.Web.UI.Page
    {
        private string email = "";
        private string username = "";
        private string password = "";

        //Ta DataView gia na gineis o elegxos oti o username kai to email den yparxoun idi
        private DataView dat;
        /// <summary>
        /// These hold the first column of the first matching row, or an empty string when nothing
        /// matched. Empty means the value is free.
        /// </summary>
        private string username_usedby;
        private string email_usedby;
        protected void Page_Load(object sender, EventArgs e)
        {
            
            Image1.ImageUrl = "pictures/people.png";
            Image2.ImageUrl = "pictures/lock.png";
            Image3.ImageUrl = "pictures/email.png";
            Image4.ImageUrl = "pictures/register.png";
            Body.Attributes.Add("bgcolor", "SeaShell");

            TextBox2.Attributes["type"] = "password";


        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            username = TextBox1.Text;
            password = TextBox2.Text;
            email = TextBox3.Text;

            // This runs with whatever select command the control holds on entry, before the email
            // query below replaces it.
            dat = (DataView)SqlDataSource1.Select(DataSourceSelectArguments.Empty);
            try
            {
                username_usedby = dat[0][0].ToString();
            }
            catch
            {
                username_usedby = "";
            }
            //Elegxos an to email yparxei hdh se sygkekrimeno user
            SqlDataSource1.SelectCommand = "Select * from [Table] where Email=@SearchEmail";
            // Set replaces any earlier SearchEmail parameter, so repeated clicks keep a single
            // one.
            DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchEmail", email);
            dat = (DataView)SqlDataSource1.Select(DataSourceSelectArguments.Empty);
            try
            {
                email_usedby= dat[0][0].ToString();
            }
            catch
            {
                email_usedby = "";
            }
            Register1 reg = new Register1(email,username,password);
            bool isnotnullPass = reg.CheckIfNotNullPass();
            bool isnotnullUser = reg.CheckIfNotNullUser();
            bool isValid = reg.isValidEmail();
            // The email test is reported first. For example, an empty password with a bad email
            // shows "Email not valid".
            if (isnotnullPass && isnotnullUser && isValid)
            {
                if (email_usedby.Equals("") && username_usedby.Equals(""))
                {
                    // Any exception from the insert is turned into a generic alert.
                    try
                    {
                        SqlDataSource1.InsertParameters.Add("UserName", username);
                        SqlDataSource1.InsertParameters.Add("Passw", PasswordHash.Create(password));
                        SqlDataSource1.InsertParameters.Add("Email", email);
                        SqlDataSource1.Insert();
                        Page.Response.Redirect("Login.aspx");
                    }
                    catch
                    {
                        Message.Show(this, "Exception occured");
                    }
                }
                else
                {
                    Message.Show(this, "The username or  the email or both are been used from another user");
                }

            }
            else if (!isValid)
            {
                Message.Show(this, "Email not valid");
            }
            else
            {
                Message.Show(this, "A field of form is empty or null");
            }
            
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Page.Response.Redirect("Login.aspx");
        }
    }
    /// <summary>
    /// Validates the three raw form values without touching the page. It raises no alerts and
    /// leaves every message to the caller.
    /// </summary>
    public class Register1
    {
        private string email;
        private string username;
        private string password;

        public Register1(string em, string user, string pas)
        {
            email = em;
            username = user;
            password = pas;
        }
        public bool CheckIfNotNullUser()
        {
           if(username.Equals("") || username.Equals(null))
            {
                return false;
            }
           return true;
        }
        public bool CheckIfNotNullPass()
        {
            if (password.Equals("") || password.Equals(null))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses the same pattern as Add.isValidEmail but only returns the result.
        /// </summary>
        public bool isValidEmail()
        {
            //Regular expression to check if the email is right or not
            string patternStrict = "^[a-zA-Z0-9_+&*-]+(?:\\.[a-zA-Z0-9_+&*-]+)*@(?:[a-zA-Z0-9-]+\\.)+[a-zA-Z]{2,7}$";
            if (email.Equals("") || email == null)
            {
                return false;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(email, patternStrict))
            {
                return false;
            }
            return true;
        }
    }
}
