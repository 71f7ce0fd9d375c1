/*
 * Collects a new contact from form fields, a calendar date and an uploaded photo, validates them,
 * and inserts one row into Table1 tagged with the session's username and password. Page_Load sends
 * visitors without a session username to Login.aspx. Button5_Click has to run before
 * Button2_Click, because the upload handler stores the saved image path in Image1.ImageUrl and the
 * submit handler rejects an empty one. Button4_Click and Calendar1_SelectionChanged keep TextBox8
 * and the calendar in step, and CheckTheDate reads the calendar selection. Validators report
 * problems as browser alerts through Message.Show.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace WebErgasia
{
    public partial class Add : System.Web.UI.Page
    {
        /// <summary>
        /// These hold copies of the form and session values for the current request only, since
        /// each request gets a new page instance. Page_Load, the validators and Button2_Click fill
        /// them.
        /// </summary>
        private string email;
        private string telephone;
        private string fname;
        private string lname;
        private string country;
        private string city;
        private string address;
        private string pic;
        private string username;
        /// <summary>
        /// Only CheckTheDate sets this, as day/month/year without leading zeros. It stays null when
        /// the date check fails.
        /// </summary>
        private string date;
        private string password;

        /// <summary>
        /// Button2_Click overwrites this on every submit, so the initial false is never read.
        /// </summary>
        private bool dateValid = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            Body.Attributes.Add("bgcolor","LemonChiffon");
            // Login stores both values after a successful sign-in. The password value is written
            // into every inserted row next to the owner name.
            username = (string)Session["username"];
            password = (string)Session["password"];
            if (username == null)
            {
                // Redirect ends the request here, so the rest of Page_Load and any click handler
                // never run for a visitor with no session.
                Response.Redirect("Login.aspx");
            }
            ImageButton1.ImageUrl = "pictures/Home.png";
        }
        protected void Button3_Click(object sender, EventArgs e)
        {

            // Redirecting to the same URL makes the browser issue a fresh GET without view state,
            // which empties every field.
            Response.Redirect(Request.Url.AbsoluteUri);
        }

        public bool isValidEmail()
        {
            email = TextBox6.Text;
            //Regular expression to check if the email is right or not
            string patternStrict ="^[a-zA-Z0-9_+&*-]+(?:\\.[a-zA-Z0-9_+&*-]+)*@(?:[a-zA-Z0-9-]+\\.)+[a-zA-Z]{2,7}$";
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
        /// Accepts exactly ten ASCII digits and stores the text in telephone for the insert. For
        /// example, 2101234567 passes, but 210 123 4567 fails because of the spaces, and nine
        /// digits fail on length.
        /// </summary>
        public bool isValidTelephone()
        {
            telephone = TextBox3.Text;
            //Regular expression to check if the telephone is right or not
            string patternStrict = "^[0-9]{10}$";
            if (telephone.Equals("") || telephone == null)
            {
                Message.Show(this, "Empty or null telephone");
                return false;
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(telephone, patternStrict))
            {
                Message.Show(this, "Numbers in telephone only and total 10 needed to be valid !!!");
                return false;
            }
            return true;

        }
        /// <summary>
        /// The number i only appears in the alert text, so the user can tell which box is empty.
        /// </summary>
        public bool CheckIfNotNull(string something, int i)
        {
            if (something.Equals("") || something.Equals(null))
            {
                Message.Show(this, "Type something in textbox " + i);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Every check runs before any result is tested, so each failing check registers its own
        /// alert. Because Message.Show uses one fixed key, the user sees only the first of those
        /// alerts.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            
            fname = TextBox9.Text;
            lname = TextBox2.Text;
            country = TextBox5.Text;
            city = TextBox4.Text;
            address = TextBox7.Text;
            // Image1.ImageUrl keeps the path that Button5_Click set on an earlier postback,
            // carried across requests by the control's view state.
            pic = Image1.ImageUrl;

            // The date is checked first, so when it fails, its alert is the one the user sees.
            dateValid =CheckTheDate();
            bool telephoneValid = isValidTelephone();
            bool emailValid = isValidEmail();
            bool fnameValid = CheckIfNotNull(fname,1);
            bool lnameValid = CheckIfNotNull(lname,2);
            bool countryValid = CheckIfNotNull(country,5);
            bool addressValid = CheckIfNotNull(address, 7);
            bool cityValid = CheckIfNotNull(city, 4);
            bool photoMissing = string.IsNullOrEmpty(Image1.ImageUrl);

            if (emailValid & telephoneValid & fnameValid & lnameValid & countryValid & addressValid & cityValid & dateValid & !photoMissing)
            {
                // DataSourceParameters.Set replaces each named parameter rather than adding
                // another, so submitting again never duplicates a name.
                SqlDataSource1.InsertCommand = "Insert into Table1(ContactName,ContactFullName,Telephone_Number,EmailAddress,Country,City,Address,BirthDate,Picture,OwnerUser,[Password])" + "values (@ContactName,@ContactFullName,@Telephone_Number,@EmailAddress,@Country,@City,@Address,@BirthDate,@Picture,@OwnerUser,@Password)";
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "ContactName", fname);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "ContactFullName", lname);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "Telephone_Number", telephone);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "EmailAddress", email);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "Country", country);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "City", city);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "Address", address);
                // This is the day/month/year string that CheckTheDate built, passed as a string
                // parameter.
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "BirthDate", date);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "Picture", pic);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "OwnerUser", username);
                DataSourceParameters.Set(SqlDataSource1.InsertParameters, "Password", password);
                SqlDataSource1.Insert();
            }
            else
            {
                // Every failing check above has already registered an alert under the shared key.
                // These messages therefore appear only when none was registered, as when the photo
                // is the only missing item.
                if (photoMissing)
                {
                    Message.Show(this, "Photo field is not completed");
                }
                else
                {
                    Message.Show(this,"A field is not completed properly");
                }
            }
        }
        /// <summary>
        /// Rejects future dates by comparing the year first, then the month, then the day against
        /// the clock. For example, day 20 of the current month while today is day 15 fails the
        /// first test, any later month of this year fails the second, and any later year fails the
        /// third.
        /// </summary>
        private Boolean CheckTheDate()
        {
            DateTime s = Calendar1.SelectedDate;
            DateTime n = DateTime.Now;
            if ((s.Year == n.Year) && (s.Month == n.Month) && (s.Day > n.Day))
            {
                Message.Show(this, "Wrong date.Try again");
                return false;
            }
            else if ((s.Year == n.Year) && (s.Month > n.Month))
            {
                Message.Show(this, "Wrong date.Try again!!!");
                return false;
            }
            else if (s.Year > n.Year)
            {
                Message.Show(this, "Wrong date.Try again");
                return false;
            }
            else if ((s.Year >= 1900) && (s.Month >= 1 && s.Month <= 12) && (s.Day >= 1 && s.Day <= 31))
            {
                // For example, the 5th of March 1990 becomes "5/3/1990".
                date = Calendar1.SelectedDate.Day.ToString() + "/" + Calendar1.SelectedDate.Month.ToString() + "/" + Calendar1.SelectedDate.Year.ToString();
                Calendar1.SelectedDate = s;
                return true;
            }
            Message.Show(this, "Wrong date!");
            return false;
        }


        /// <summary>
        /// Parses the typed text with the server's current culture. On success it selects the date
        /// and moves the visible month to it; text that cannot be parsed changes nothing and shows
        /// no alert.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            String input = TextBox8.Text;

            DateTime d;
            if (DateTime.TryParse(input, out d))
            {
                Calendar1.SelectedDate = d;
                Calendar1.VisibleDate = d;
            }
        }

        /// <summary>
        /// Saves the upload under Images with a 32-hex-digit GUID name plus the original extension,
        /// so two files with the same name never collide. The resulting path is left in
        /// Image1.ImageUrl for Button2_Click.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
            if (FileUpload1.FileName != null && !FileUpload1.FileName.Equals(""))
            {
                
                string ext = System.IO.Path.GetExtension(this.FileUpload1.PostedFile.FileName);
                // The comparison is case-sensitive, so an extension such as .JPG goes to the
                // wrong-format branch.
                if (ext.Equals(".jpg") || ext.Equals(".jpeg") || ext.Equals(".png"))
                {
                    Image1.ImageUrl = "Images/" + Guid.NewGuid().ToString("N") + ext;
                    FileUpload1.SaveAs(Server.MapPath(Image1.ImageUrl));

                }
                else
                {
                    Message.Show(this, "Wrong format of image");
                    // Clearing the URL makes Button2_Click treat the photo as missing.
                    Image1.ImageUrl = "";
                }
            }
            else
            {
                Image1.ImageUrl = "";
                Message.Show(this, "Photo not selected");
            }
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            Page.Response.Redirect("WebForm1.aspx");
        }

        protected void Calendar1_SelectionChanged(object sender, EventArgs e)
        {
            // ToShortDateString uses the current culture, the same culture Button4_Click's
            // TryParse reads back.
            TextBox8.Text = Calendar1.SelectedDate.ToShortDateString();
        }
    }
}
