<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HPInstall.aspx.cs" Inherits="HPInstall" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>IXVEVO OXPd 1.7 Enterprise Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="ServiceHostLbl" runat="server" Text="Device Name/IP:"></asp:Label>
            <br />
            <asp:Label ID="AbacusAuthServerlbl" runat="server" Text="Auth Server Name/IP:"></asp:Label>
            <br />
            <span>
                <asp:Label ID="WsdlLabel" runat="server" Text="WSDL Versions unknown" ToolTip="The OXPd WSDL version used by this client"></asp:Label>
                <br />
                Copyright © 2010 MellaDor Development Company, L.P.</span>
        </div>
    </form>
</body>
</html>
