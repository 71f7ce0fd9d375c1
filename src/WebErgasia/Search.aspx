<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="WebErgasia.Search" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Search</title>
</head>
<body id="Body" runat="server">
    <form id="form1" runat="server">
        <h1><asp:Label ID="Label6" runat="server" Text="Search contacts" /></h1>
        <asp:Panel ID="Panel1" runat="server">
            <asp:DropDownList ID="DropDownList1" runat="server">
                <asp:ListItem>Search by telephone</asp:ListItem>
                <asp:ListItem>Search by Full Name</asp:ListItem>
            </asp:DropDownList>
            <asp:Label ID="Label5" runat="server" Text="Value" />
            <asp:TextBox ID="TextBox1" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="Search" OnClick="Button1_Click" />
        </asp:Panel>
        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Back" OnClick="ImageButton1_Click" />
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>" ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>"
            SelectCommand="SELECT Id, ContactName, ContactFullName, Telephone_Number, EmailAddress, Country, City, Address, BirthDate, Picture FROM Table1 WHERE Telephone_Number = @SearchValue AND OwnerUser = @SearchOwner AND [Password] = @SearchPassword">
            <SelectParameters>
                <asp:ControlParameter Name="SearchValue" ControlID="TextBox1" PropertyName="Text" />
                <asp:SessionParameter Name="SearchOwner" SessionField="username" />
                <asp:SessionParameter Name="SearchPassword" SessionField="password" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
