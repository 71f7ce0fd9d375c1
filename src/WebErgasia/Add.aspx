<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="WebErgasia.Add" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Add a contact</title>
</head>
<body id="Body" runat="server">
    <form id="form1" runat="server">
        <h1><asp:Label ID="Label9" runat="server" Text="Add a contact" /></h1>
        <p><asp:Label ID="Label1" runat="server" Text="1. Name" /> <asp:TextBox ID="TextBox9" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" Text="2. Full name" /> <asp:TextBox ID="TextBox2" runat="server" /></p>
        <p><asp:Label ID="Label3" runat="server" Text="3. Telephone (10 digits)" /> <asp:TextBox ID="TextBox3" runat="server" /></p>
        <p><asp:Label ID="Label4" runat="server" Text="4. City" /> <asp:TextBox ID="TextBox4" runat="server" /></p>
        <p><asp:Label ID="Label5" runat="server" Text="5. Country" /> <asp:TextBox ID="TextBox5" runat="server" /></p>
        <p><asp:Label ID="Label6" runat="server" Text="6. Email" /> <asp:TextBox ID="TextBox6" runat="server" /></p>
        <p><asp:Label ID="Label7" runat="server" Text="7. Address" /> <asp:TextBox ID="TextBox7" runat="server" /></p>
        <p>
            <asp:Label ID="Label8" runat="server" Text="8. Birth date (day/month/year)" /> <asp:TextBox ID="TextBox8" runat="server" />
            <asp:Button ID="Button4" runat="server" Text="Show on calendar" OnClick="Button4_Click" />
        </p>
        <asp:Calendar ID="Calendar1" runat="server" OnSelectionChanged="Calendar1_SelectionChanged" />
        <p>
            <asp:Image ID="Image1" runat="server" Width="100" />
            <asp:FileUpload ID="FileUpload1" runat="server" />
            <asp:Button ID="Button5" runat="server" Text="Upload photo" OnClick="Button5_Click" />
        </p>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>" ProviderName="<%$ ConnectionStrings:ConnectionString.ProviderName %>" />
        <p>
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Home" OnClick="ImageButton1_Click" />
            <asp:Button ID="Button3" runat="server" Text="Clear" OnClick="Button3_Click" />
            <asp:Button ID="Button2" runat="server" Text="Add contact" OnClick="Button2_Click" />
        </p>
        <asp:Label ID="Label10" runat="server" Text="Upload the photo before adding the contact." />
    </form>
</body>
</html>
