<%@ Page Language="C#" Inherits="AbacusAuth.QuickSelect" %>
<html>
<head>
<title>Quick select</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
</head>
<body onload="<% if (!AbacusAuth.BaseHandler._gInitialLoadData) { %>loadlist('AJAXHandler.aspx?tp=qs');<% } %>">
<form id="quickselectform" action="QuickSelect.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
<input type="hidden" name="user_name" id="user_name" value="<%= HttpUtility.HtmlAttributeEncode(_sUserName) %>" />
<input type="hidden" name="serial" id="serial" value="<%= HttpUtility.HtmlAttributeEncode(_sSerialNumber) %>" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="sidebar_links_bottom">
</div>
</body>
</html>
