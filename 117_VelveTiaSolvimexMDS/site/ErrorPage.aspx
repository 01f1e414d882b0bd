<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="VelveTia.SolvimexMDS.ErrorPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMessage" runat="server">
    An error occurred. Please try again.
</asp:Content>
