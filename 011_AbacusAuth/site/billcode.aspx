<%@ Page Language="C#" Inherits="AbacusAuth.billcode" %>
<html>
<head>
<title>Bill code</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
</head>
<body onload="<% if (!AbacusAuth.BaseHandler._gInitialLoadData) { %>loadlist('AJAXHandler.aspx?tp=bc');<% } %>">
<form id="billcodeform" action="billcode.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="sidebar_links_bottom">
<% if (_isContinueOK) { %><a href="javascript:onselect('--skip--');" id="btn_skip">Skip</a><% } %>
</div>
</body>
</html>
