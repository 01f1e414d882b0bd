<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="VelveTia.SolvimexMDS.MainPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderTitle" runat="server">
    <asp:Label ID="Label1" runat="server" Text="PrintUsage" />
    <asp:Label ID="Label2" runat="server" Text="Main page" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMessage" runat="server">
    <div id="MainPage_functionDivInfo1" runat="server">
        <asp:Label ID="Label3" runat="server" Text="User" />
        <asp:Label ID="lblUserName" runat="server" />
        <table>
            <tr><td><asp:Image ID="imgCCOK" runat="server" AlternateText="Yes" /><asp:Image ID="imgCCNone" runat="server" AlternateText="No" /></td><td><asp:Label ID="lblCC" runat="server" Text="Colour copy" /></td></tr>
            <tr><td><asp:Image ID="imgMCOK" runat="server" AlternateText="Yes" /><asp:Image ID="imgMCNone" runat="server" AlternateText="No" /></td><td><asp:Label ID="lblMC" runat="server" Text="Mono copy" /></td></tr>
            <tr><td><asp:Image ID="imgCPOK" runat="server" AlternateText="Yes" /><asp:Image ID="imgCPNone" runat="server" AlternateText="No" /></td><td><asp:Label ID="lblCP" runat="server" Text="Colour print" /></td></tr>
            <tr><td><asp:Image ID="imgMPOK" runat="server" AlternateText="Yes" /><asp:Image ID="imgMPNone" runat="server" AlternateText="No" /></td><td><asp:Label ID="lblMP" runat="server" Text="Mono print" /></td></tr>
            <tr><td><asp:Image ID="imgSOK" runat="server" AlternateText="Yes" /><asp:Image ID="imgSNone" runat="server" AlternateText="No" /></td><td><asp:Label ID="lblS" runat="server" Text="Scan" /></td></tr>
            <tr><td><asp:Image ID="imgFOK" runat="server" AlternateText="Yes" /><asp:Image ID="imgFNone" runat="server" AlternateText="No" /></td><td><asp:Label ID="lblF" runat="server" Text="Fax" /></td></tr>
        </table>
    </div>
    <div id="MainPage_functionDivInfo2" runat="server">
        <asp:Label ID="Label5" runat="server" Text="Jobs waiting" />
        <asp:Label ID="lblJobCount" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="Balance" />
        <asp:Label ID="lblQuota" runat="server" />
    </div>
    <asp:Label ID="lblMsg" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderFunction" runat="server">
    <asp:Button ID="btnCopy" runat="server" Text="Copy" OnClick="btnCopy_Click" />
    <asp:Button ID="btnScan" runat="server" Text="Scan" OnClick="btnScan_Click" />
    <asp:Button ID="btnTaskList" runat="server" Text="Jobs" OnClick="btnTaskList_Click" />
    <asp:Button ID="Button1" runat="server" Text="Unit prices" OnClick="Button1_Click" />
</asp:Content>
