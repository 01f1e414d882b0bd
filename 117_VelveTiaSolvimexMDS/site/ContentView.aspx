<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="VelveTia.SolvimexMDS.ContentView" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderTitle" runat="server">
    <asp:Label ID="Label1" runat="server" Text="Job content" />
    <asp:Label ID="Label2" runat="server" Text="Document" />
    <asp:Label ID="lblDocumentTitle" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMessage" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Literal ID="ltMsg" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Image ID="imgContent" runat="server" AlternateText="Page" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Label ID="Label3" runat="server" Text="Page" />
            <asp:Label ID="lblCurrentPage" runat="server" />
            <asp:Label ID="Label5" runat="server" Text="of" />
            <asp:Label ID="lblTotalPage" runat="server" />
            <asp:Button ID="btnFirstPage" runat="server" Text="|&lt;" OnClick="btnFirstPage_Click" />
            <asp:Button ID="btnPageUp" runat="server" Text="&lt;" OnClick="btnPageUp_Click" />
            <asp:Button ID="btnPageDown" runat="server" Text="&gt;" OnClick="btnPageDown_Click" />
            <asp:Button ID="btnLastPage" runat="server" Text="&gt;|" OnClick="btnLastPage_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderFunction" runat="server">
    <asp:Button ID="btnReturn" runat="server" Text="Back" OnClick="btnReturn_Click" />
</asp:Content>
