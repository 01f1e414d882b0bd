<%@ Page Language="C#" Inherits="AbacusAuth.user" %>
<html>
<head>
<title>User</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
function loadUser() { loadlist("AJAXHandler.aspx?tp=usr"); }
function navigateListOnly(type) { submitform({ fldType: type }); }
</script>
</head>
<body onload="<% if (!AbacusAuth.BaseHandler._gInitialLoadData) { %>loadUser();<% } %>">
<form id="userform" action="user.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
<input type="hidden" name="fldType" id="fldType" value="" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="sidebar_links_bottom">
<% if (_isContinueOK && _isUserListmode) { %><a href="#" id="btn_forward" onclick="javascript:navigateListOnly(0);">Continue Billing</a><% } %>
<% if (_isBillAtDesktopOK && _isUserListmode) { %><a href="#" id="btn_confirm" onclick="javascript:navigateListOnly(1);">Login<% if (_isExternalLogin != true) { %> Bill@desk<% } %></a><% } %>
</div>
</body>
</html>
