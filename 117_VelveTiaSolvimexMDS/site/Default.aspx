<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="VelveTia.SolvimexMDS.Default" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        var submitted = false;
        function ChangeSubmittedToFalse() { submitted = false; }
        function SubmitOnce() { if (submitted) return false; submitted = true; return true; }
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderTitle" runat="server">
    <asp:Label ID="Label1" runat="server" Text="PrintUsage" />
    <asp:Label ID="Label2" runat="server" Text="Please swipe your card" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderMessage" runat="server">
    <asp:Label ID="lblCardNumber" runat="server" Text="Card number" />
    <asp:TextBox ID="txtUSBCardID" runat="server" OnDataBinding="txtUSBCardID_DataBinding" />
    <asp:Label ID="lblMsg" runat="server" />
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolderFunction" runat="server">
    <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" OnClientClick="return SubmitOnce();" />
    <asp:Button ID="btnUserToken" runat="server" Text="User name and password" OnClick="btnUserToken_Click" />
    <asp:Button ID="btnPinCode" runat="server" Text="PIN" OnClick="btnPinCode_Click" />
</asp:Content>
