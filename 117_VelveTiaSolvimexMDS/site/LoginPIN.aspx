<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="VelveTia.SolvimexMDS.LoginPin" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderTitle" runat="server">
    <asp:Label ID="Label1" runat="server" Text="PrintUsage" />
    <asp:Label ID="Label2" runat="server" Text="Log in" />
    <asp:Label ID="Label3" runat="server" Text="Enter your PIN" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMessage" runat="server">
    <table>
        <tr id="TrAuthModes" runat="server">
            <td><asp:Label ID="Label7" runat="server" Text="PIN" /></td>
            <td><asp:TextBox ID="txtPinCode" runat="server" TextMode="Password" /></td>
        </tr>
    </table>
    <asp:Label ID="lblMsg" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderFunction" runat="server">
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:Button ID="btnLogin" runat="server" Text="Log in" OnClick="btnLogin_Click" />
</asp:Content>
