<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="WebErgasia.Login" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Login</title>
</head>
<body id="Body" runat="server">
    <form id="form1" runat="server">
        <h1><asp:Label ID="Label1" runat="server" Text="Address Book" /></h1>
        <asp:Image ID="Image3" runat="server" />
        <p>
            <asp:Label ID="Label2" runat="server" Text="User name" />
            <asp:Image ID="Image1" runat="server" />
            <asp:TextBox ID="TextBox1" runat="server" />
        </p>
        <p>
            <asp:Label ID="Label3" runat="server" Text="Password" />
            <asp:Image ID="Image2" runat="server" />
            <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" />
        </p>
        <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="Register.aspx" Text="Register" />
        <asp:Button ID="Button1" runat="server" Text="Log in" OnClick="Button1_Click" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>" ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>"
            SelectCommand="SELECT UserName, Passw FROM [Table] WHERE UserName = @UserName">
            <SelectParameters>
                <asp:ControlParameter Name="UserName" ControlID="TextBox1" PropertyName="Text" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
