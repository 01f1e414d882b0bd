<%@ Page Language="C#" Inherits="AbacusAuth.password" %>
<html>
<head>
<title>Password</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
function processlogin(type) { submitform({ fldType: type }); }
function on_enter() {
<% if (_isContinueOK) { %>processlogin( 0 );<% } else { %>processlogin( 1 );<% } %>
}
</script>
</head>
<body>
<form id="passwordform" action="password.aspx" method="post" onsubmit="on_enter(); return false;">
<div id="user_name"><%= HttpUtility.HtmlEncode(_strUser) %></div>
<input type="hidden" name="selected_user" id="selected_user" value="<%= HttpUtility.HtmlAttributeEncode(_strUser) %>" />
<input type="password" name="keyboard_text" id="keyboard_text" autocomplete="off" />
<input type="hidden" name="fldType" id="fldType" value="" />
</form>
<div id="pin_error" style="visibility:<%= _pinMessageStatus %>">Invalid password</div>
<div id="sidebar_links_bottom">
<% if (_isContinueOK) { %>
<a href="javascript:processlogin(2);" id="btn_review">Quick Select</a>
<a href="#" id="btn_forward" onclick="javascript:processlogin(0);">Continue Billing</a>
<% } %>
<% if (_isBillAtDesktopOK) { %>
<a href="#" id="btn_confirm" onclick="javascript:processlogin(1);">Login<% if (_isExtrenalLogin == false) { %> Bill@desk<% } %></a>
<% } %>
</div>
</body>
</html>
