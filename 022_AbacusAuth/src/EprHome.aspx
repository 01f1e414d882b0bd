<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EprHome.aspx.cs" Inherits="AbacusAuth.EprHome" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>AbacusPCR Home</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <div style="position: relative; float: left; top :50px; left:50px">
                <asp:Label ID="lblError" runat="server" Style="color:Red" Visible="false"></asp:Label>
            </div>
        </div>
    </form>
</body>
</html>
