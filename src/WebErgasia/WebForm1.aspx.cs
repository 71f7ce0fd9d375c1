/*
 * The main page after sign-in. It greets the user, checks inline edits in GridView1, shows a
 * selected row as an alert, replaces a contact's picture through upload, and links to Search and
 * Add. Page_Load reads the session username and password, and picture updates use them to limit
 * changes to the user's rows. RowUpdating reads edited values by position: 0 name, 1 full name, 2
 * telephone, 3 email, 4 country, 5 city, 6 address, 7 birth date, 8 picture. If any check fails,
 * it cancels the update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.IO;

namespace WebErgasia
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        /// <summary>
        /// These hold the results of the latest row-edit check, for the current request only.
        /// </summary>
        private string telephone;
        private string email;
        private bool telephoneValid;
        private bool fullNameValid;
        private bool countryValid;
        private bool nameValid;
        private bool emailValid;
        private bool cityValid;
        private bool addressValid;
        private bool pictureMissing;

        private bool dateValid;
        private string pic;



        private string username;
        private string password;
        /// <summary>
        /// Saves the upload under a random name. Then, when both name boxes hold text, it points
        /// the Picture column of the matching rows at the new file. Without the names, the file is
        /// still saved but no row refers to it.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (FileUpload1.FileName != null && !FileUpload1.FileName.Equals(""))
            {
                string ext = System.IO.Path.GetExtension(this.FileUpload1.PostedFile.FileName);
                if (ext.Equals(".jpg") || ext.Equals(".jpeg") || ext.Equals(".png"))
                {
                    pic = "Images/" + Guid.NewGuid().ToString("N") + ext;
                    FileUpload1.SaveAs(Server.MapPath(pic));
                    // TextBox2 supplies ContactName and TextBox3 supplies ContactFullName.
                    if (!TextBox2.Text.Equals("") && !TextBox2.Text.Equals(null) && !TextBox3.Text.Equals("") && !TextBox3.Text.Equals(""))
                    {
                        SqlDataSource1.UpdateCommand = "Update Table1 Set Picture=@NewPicture where ContactName=@PictureContactName and ContactFullName=@PictureContactFullName and OwnerUser=@PictureOwner and [Password]=@PicturePassword";
                        DataSourceParameters.Set(SqlDataSource1.UpdateParameters, "NewPicture", pic);
                        DataSourceParameters.Set(SqlDataSource1.UpdateParameters, "PictureContactName", TextBox2.Text);
                        DataSourceParameters.Set(SqlDataSource1.UpdateParameters, "PictureContactFullName", TextBox3.Text);
                        DataSourceParameters.Set(SqlDataSource1.UpdateParameters, "PictureOwner", username);
                        DataSourceParameters.Set(SqlDataSource1.UpdateParameters, "PicturePassword", password);
                        // Every row matching both names, the owner and the password is changed, so
                        // two contacts with identical names both get the new picture.
                        SqlDataSource1.Update();
                    }
                }
                else
                {
                    Message.Show(this, "Wrong format of image");
                    pic = "";
                }
            }
            else
            {
               pic = "";
                Message.Show(this, "Photo not selected");
            }
        }

        /// <summary>
        /// NewValues is read by index, so reordering the grid's editable columns changes which
        /// check each value gets.
        /// </summary>
        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                telephoneValid = isValidTelephone(e.NewValues[2].ToString());
                emailValid = isValidEmail(e.NewValues[3].ToString());
                fullNameValid = CheckIfNotNull(e.NewValues[1].ToString());
                countryValid = CheckIfNotNull(e.NewValues[4].ToString());
                nameValid= CheckIfNotNull(e.NewValues[0].ToString());
                cityValid = CheckIfNotNull(e.NewValues[5].ToString());
                addressValid = CheckIfNotNull(e.NewValues[6].ToString());
                pictureMissing = string.IsNullOrEmpty(e.NewValues[8].ToString());
                dateValid = CheckTheDate(e.NewValues[7].ToString());
                // All checks have already run and alerted; the empty branch simply lets the update
                // proceed.
                if (telephoneValid && fullNameValid && countryValid && nameValid && emailValid && cityValid && addressValid && !pictureMissing && dateValid)
                {
                }
                else
                {
                    // Setting Cancel stops the grid from passing the edit to its data source.
                    e.Cancel = true;
                }
            }
            catch
            {
                // This is reached when a value is null, because ToString throws. It is also
                // reached when fewer than nine values exist, because the indexer throws.
                Message.Show(this, "A field is empty or null ");
                e.Cancel = true;
            }
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds the sentence from cell text by position: cells 2 and 3 for the names, 8, 7
            // and 6 for the address part, 4 for the telephone, 5 for the email and 9 for the birth
            // date.
            string s = ("Hi .My name is " + GridView1.SelectedRow.Cells[2].Text + " " + GridView1.SelectedRow.Cells[3].Text + " and i live in " + GridView1.SelectedRow.Cells[8].Text +" , "+ GridView1.SelectedRow.Cells[7].Text +", "+GridView1.SelectedRow.Cells[6].Text + " .My telehone number in case you need me is " +  GridView1.SelectedRow.Cells[4].Text + " and my email is " + GridView1.SelectedRow.Cells[5].Text + " .Finally I was born  in " + GridView1.SelectedRow.Cells[9].Text);
            Message.Show(this, s);
            //Kanoyme reset tin epilegmeni grammi wste na mporei na epileksei kati allo kai na mporei na ksana-"''lansaristei" to s
            GridView1.SelectedIndex = -1;

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Body.Attributes.Add("bgcolor","MintCream");
            username = (string)Session["username"];
            password = (string)Session["password"];
            // The username is HTML-encoded before it is placed in the label.
            Label1.Text = "Welcome to our Address Book User " + HttpUtility.HtmlEncode(username);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            this.Page.Response.Redirect("Search.aspx");
        }

        /// <summary>
        /// Same rule as Add's check (exactly ten ASCII digits), but it takes the value as an
        /// argument rather than reading a text box.
        /// </summary>
        public bool isValidTelephone(string tel)
        {
            telephone = tel;
            //Regular expression to check if the telephone is right or not
            string patternStrict = "^[0-9]{10}$";
            if (telephone.Equals("") || telephone == null)
            {
                Message.Show(this, "Empty or null telephone");
                return false;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(telephone, patternStrict))
            {
                Message.Show(this, "Numbers  in telephone only  and total 10 needed to be valid !!!");
                return false;
            }
            return true;

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            this.Page.Response.Redirect("Add.aspx");
        }
        public bool isValidEmail(string em)
        {
            email = em;
            //Regular expression to check if the email is right or not
            string patternStrict = "^[a-zA-Z0-9_+&*-]+(?:\\.[a-zA-Z0-9_+&*-]+)*@(?:[a-zA-Z0-9-]+\\.)+[a-zA-Z]{2,7}$";
            if (email.Equals("") || email == null)
            {
                Message.Show(this, "Email null or empty");
                return false;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(email, patternStrict))
            {
                Message.Show(this, "Email not follows the standards");
                return false;
            }
            return true;

        }
        /// <summary>
        /// The alert text is fixed, so it does not name the empty field.
        /// </summary>
        public bool CheckIfNotNull(string something)
        {
            if (something.Equals("") || something.Equals(null))
            {
                Message.Show(this, "The update operation can not be copleted because a filed is null ");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Parses the edited text with the server culture, then applies the same future-date rules
        /// and year floor as Add's CheckTheDate. A passing date shows its year as an alert.
        /// </summary>
        private Boolean CheckTheDate(string s)
        {
            DateTime d;
            if (DateTime.TryParse(s, out d))
            {
                DateTime n = DateTime.Now;
                if ((d.Year == n.Year) && (d.Month == n.Month) && (d.Day > n.Day))
                {
                    Message.Show(this, "Wrong date.Try again");
                    return false;
                }
                else if ((d.Year == n.Year) && (d.Month > n.Month))
                {
                    Message.Show(this, "Wrong date.Try again!!!");
                    return false;
                }
                else if (d.Year > n.Year)
                {
                    Message.Show(this, "Wrong date.Try again");
                    return false;
                }
                else if ((d.Year >= 1900) && (d.Month >= 1 && d.Month <= 12) && (d.Day >= 1 && d.Day <= 31))
                {
                    Message.Show(this, d.Year.ToString());
                    return true;
                }
                Message.Show(this, "Wrong date!");
                return false;

            }
            else
            {
                // Text that cannot be parsed as a date ends up here.
                Message.Show(this, "Date is absolute wrong");
                return false;

            }
        }
    }
}
