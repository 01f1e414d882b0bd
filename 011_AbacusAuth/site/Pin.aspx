<%@ Page Language="C#" Inherits="AbacusAuth.Pin" %>
<html>
<head>
<title>PIN</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
function processlogin(type) { submitform({ fldType: type }); }
function on_enter() {
<% if (_isContinueOK) { %>processlogin( 0 );<% } else { %>processlogin( 1 );<% } %>
}
</script>
</head>
<body>
<% if (_isEprLogin) { %><h1 id="title">Print release: your PIN</h1><% } %>
<form id="pinform" action="Pin.aspx?<%= Request.QueryString.ToString() %>" method="post" onsubmit="on_enter(); return false;">
<input type="password" name="keyboard_text" id="keyboard_text" autocomplete="off" />
<input type="hidden" name="fldType" id="fldType" value="" />
</form>
<div id="pin_error" style="display:<%= _pinMessageStatus %>">Invalid PIN</div>
<div id="sidebar_links_bottom">
<% if (_bIsExtrenalLogin == false && _isContinueOK) { %>
<a href="javascript:processlogin(2);" id="btn_review">Quick Select</a>
<a href="javascript:processlogin(0);" id="btn_forward">Continue Billing</a>
<% } %>
<% if (_isContinueOK == false || _isBillAtDesktopOK) { %>
<a href="javascript:processlogin(1);" id="btn_confirm">Login<% if (_bIsExtrenalLogin == false) { %> Bill@desk<% } %></a>
<% } %>
</div>
</body>
</html>
