<%@ Page Language="C#" Inherits="AbacusAuth.mLogin" %>
<html>
<head>
<title>Abacus Login</title>
<meta name="viewport" content="width=device-width" />
</head>
<body>
<form id="loginform" action="mLogin.aspx?login=1" method="post">
<input type="password" name="PIN" id="PIN" autocomplete="off" />
<input type="hidden" name="deviceserial" id="deviceserial" value="<%= HttpUtility.HtmlAttributeEncode(serialNumber) %>" />
<input type="hidden" name="adminmode" id="adminmode" value="<%= Request.QueryString["adminmode"] == "true" ? "true" : "" %>" />
<input type="submit" id="btn_login" value="Login" />
</form>
<div id="error"><%= HttpUtility.HtmlEncode(errorMsg) %></div>
</body>
</html>
