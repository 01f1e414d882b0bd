<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="VelveTia.SolvimexMDS.LoginToken" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderTitle" runat="server">
    <asp:Label ID="Label1" runat="server" Text="PrintUsage" />
    <asp:Label ID="Label4" runat="server" Text="Log in" />
    <asp:Label ID="Label6" runat="server" Text="Enter your user name and password" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMessage" runat="server">
    <table>
        <tr id="TrAuthModes" runat="server" visible="false">
            <td><asp:Label ID="lblAuthMode" runat="server" Text="Authentication" /></td>
            <td><asp:Label ID="lblAuthModeValue" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="User name" /></td>
            <td><asp:TextBox ID="txtUserName" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="Password" /></td>
            <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td>
        </tr>
    </table>
    <asp:Label ID="lblMsg" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderFunction" runat="server">
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:Button ID="btnLogin" runat="server" Text="Log in" OnClick="btnLogin_Click" />
</asp:Content>
