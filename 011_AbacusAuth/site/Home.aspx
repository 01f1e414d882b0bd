<%@ Page Language="C#" Inherits="AbacusAuth.Home" %>
<html>
<head>
<title>Abacus Home</title>
<% if (bIsObrefenDevice) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
</head>
<body>
<div id="user_name"><%= HttpUtility.HtmlEncode(strLoggedOnUserName) %></div>
<form id="homeform" action="eipfollowmejobs.aspx" method="post">
<input type="hidden" name="user_name" value="<%= HttpUtility.HtmlAttributeEncode(strLoggedOnUserName) %>" />
<input type="hidden" name="deviceserial" value="<%= HttpUtility.HtmlAttributeEncode(Convert.ToString(Session["DeviceSerial"])) %>" />
<input type="hidden" name="user_action" value="refresh" />
<input type="submit" id="btn_release" value="Print Release" />
</form>
<a href="ProjectBilling.aspx?User=<%= HttpUtility.UrlEncode(strLoggedOnUserName) %>&amp;Serial=<%= HttpUtility.UrlEncode(Convert.ToString(Session["DeviceSerial"])) %>" id="btn_billing">Project Billing</a>
<a href="<%= bIsObrefenDevice ? "PinLogin.aspx" : "Pin.aspx" %>" id="btn_logout">Logout</a>
</body>
</html>
