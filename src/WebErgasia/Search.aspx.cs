/*
 * Finds the signed-in user's contacts by telephone or by full name. The button handler picks one
 * of two select commands from the drop-down's selected value. Both commands filter on OwnerUser
 * and Password using the session values that Login stored, so only rows added under that pair
 * match. The image button returns to WebForm1.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace WebErgasia
{
    public partial class Search : System.Web.UI.Page
    {
        private string username;
        private string password;
        protected void Page_Load(object sender, EventArgs e)
        {
            Body.Attributes.Add("bgcolor","LemonChiffon");
            // Without a session these stay null. Set then turns them into empty strings, which
            // match only rows whose owner and password are empty.
            username = (string)Session["username"];
            password = (string)Session["password"];
            ImageButton1.ImageUrl = "pictures/back.png";
        }
        
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The selected value must equal the option text exactly. Any other value leaves the
            // select command unchanged.
            if (DropDownList1.SelectedValue.Equals("Search by telephone"))
            {
                SqlDataSource1.SelectCommand = "SELECT  Id,ContactName,ContactFullName,Telephone_number,EmailAddress,Country,City,Address,BirthDate,Picture from Table1 where Telephone_Number=@SearchValue and OwnerUser=@SearchOwner and [Password]= @SearchPassword";
                // The search text must equal the stored telephone exactly; there is no partial
                // matching.
                DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchValue", TextBox1.Text);
                DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchOwner", username);
                DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchPassword", password);
                SqlDataSource1.Select(DataSourceSelectArguments.Empty);
            }
            else if (DropDownList1.SelectedValue.Equals("Search by Full Name"))
            {
                // ContactFullName is the column that Add fills from TextBox2.
                SqlDataSource1.SelectCommand = "SELECT  Id,ContactName,ContactFullName,Telephone_number,EmailAddress,Country,City,Address,BirthDate,Picture from Table1 where ContactFullName=@SearchValue and OwnerUser=@SearchOwner and [Password]= @SearchPassword";
                DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchValue", TextBox1.Text);
                DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchOwner", username);
                DataSourceParameters.Set(SqlDataSource1.SelectParameters, "SearchPassword", password);
                SqlDataSource1.Select(DataSourceSelectArguments.Empty);
            }
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            this.Page.Response.Redirect("WebForm1.aspx");

        }
    }
}
