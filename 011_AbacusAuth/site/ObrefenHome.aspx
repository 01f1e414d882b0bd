<%@ Page Language="C#" Inherits="AbacusAuth.ObrefenHome" %>
<html>
<head>
<title>Abacus</title>
<link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" />
</head>
<body>
<form id="homeform" action="<%= _userName.Length > 0 ? "Home.aspx" : "PinLogin.aspx" %>" method="post">
<input type="<%= _isDebugMode ? "text" : "hidden" %>" name="deviceserial" id="deviceserial" value="<%= HttpUtility.HtmlAttributeEncode(_deviceSerialNumber) %>" />
<input type="hidden" name="user_name" id="user_name" value="<%= HttpUtility.HtmlAttributeEncode(_userName) %>" />
<input type="submit" id="btn_start" value="Abacus" />
</form>
</body>
</html>
