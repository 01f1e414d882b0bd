<%@ Page Language="C#" Inherits="AbacusAuth.customfield" %>
<html>
<head>
<title>Custom field</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
</head>
<body onload="<% if (!AbacusAuth.BaseHandler._gInitialLoadData) { %>loadlist('AJAXHandler.aspx?tp=cf');<% } %>">
<form id="customfieldform" action="customfield.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="sidebar_links_bottom">
<% if (_isContinueOK) { %><a href="javascript:onselect('--skip--');" id="btn_skip">Skip</a><% } %>
<% if (_isTextEditOK) { %><a href="customfield_freeform.aspx" id="btn_text">Text</a><% } %>
</div>
</body>
</html>
