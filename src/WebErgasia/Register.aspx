<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="WebErgasia.Register" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Register</title>
</head>
<body id="Body" runat="server">
    <form id="form1" runat="server">
        <h1><asp:Label ID="Label1" runat="server" Text="Register" /></h1>
        <asp:Image ID="Image4" runat="server" />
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
        <p>
            <asp:Label ID="Label4" runat="server" Text="Email" />
            <asp:Image ID="Image3" runat="server" />
            <asp:TextBox ID="TextBox3" runat="server" />
        </p>
        <asp:Button ID="Button1" runat="server" Text="Register" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="Back to login" OnClick="Button2_Click" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>" ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>"
            SelectCommand="SELECT * FROM [Table] WHERE UserName = @SearchUser"
            InsertCommand="INSERT INTO [Table] (UserName, Passw, Email) VALUES (@UserName, @Passw, @Email)">
            <SelectParameters>
                <asp:ControlParameter Name="SearchUser" ControlID="TextBox1" PropertyName="Text" />
            </SelectParameters>
        </asp:SqlDataSource>
    </form>
</body>
</html>
