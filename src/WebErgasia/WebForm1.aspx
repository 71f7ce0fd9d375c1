<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="WebErgasia.WebForm1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Address Book</title>
</head>
<body id="Body" runat="server">
    <form id="form1" runat="server">
        <h1><asp:Label ID="Label1" runat="server" /></h1>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="Id" AutoGenerateColumns="False"
            OnRowUpdating="GridView1_RowUpdating" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowEditButton="True" ShowSelectButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" ReadOnly="True" />
                <asp:BoundField DataField="ContactName" HeaderText="Name" />
                <asp:BoundField DataField="ContactFullName" HeaderText="Full name" />
                <asp:BoundField DataField="Telephone_Number" HeaderText="Telephone" />
                <asp:BoundField DataField="EmailAddress" HeaderText="Email" />
                <asp:BoundField DataField="Country" HeaderText="Country" />
                <asp:BoundField DataField="City" HeaderText="City" />
                <asp:BoundField DataField="Address" HeaderText="Address" />
                <asp:BoundField DataField="BirthDate" HeaderText="Birth date" />
                <asp:ImageField DataImageUrlField="Picture" HeaderText="Picture" ControlStyle-Width="60" />
            </Columns>
        </asp:GridView>
        <p>
            <asp:Button ID="Button1" runat="server" Text="Search" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="Add a contact" OnClick="Button2_Click" />
        </p>
        <h2><asp:Label ID="Label4" runat="server" Text="Change a contact's picture" /></h2>
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <p>
            <asp:Label ID="Label2" runat="server" Text="Name" />
            <asp:TextBox ID="TextBox2" runat="server" />
            <asp:Label ID="Label3" runat="server" Text="Full name" />
            <asp:TextBox ID="TextBox3" runat="server" />
            <asp:Button ID="Button3" runat="server" Text="Change picture" OnClick="Button3_Click" />
        </p>
        <asp:Label ID="Label5" runat="server" Text="Pictures: .jpg, .jpeg or .png" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>" ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>"
            SelectCommand="SELECT Id, ContactName, ContactFullName, Telephone_Number, EmailAddress, Country, City, Address, BirthDate, Picture FROM Table1 WHERE OwnerUser = @OwnerUser AND [Password] = @Password"
            UpdateCommand="UPDATE Table1 SET ContactName = @ContactName, ContactFullName = @ContactFullName, Telephone_Number = @Telephone_Number, EmailAddress = @EmailAddress, Country = @Country, City = @City, Address = @Address, BirthDate = @BirthDate, Picture = @Picture WHERE Id = @Id">
            <SelectParameters>
                <asp:SessionParameter Name="OwnerUser" SessionField="username" />
                <asp:SessionParameter Name="Password" SessionField="password" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
