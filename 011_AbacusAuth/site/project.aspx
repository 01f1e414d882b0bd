<%@ Page Language="C#" Inherits="AbacusAuth.project" %>
<html>
<head>
<title>Project</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
</head>
<body onload="<% if (!AbacusAuth.BaseHandler._gInitialLoadData) { %>loadlist('AJAXHandler.aspx?tp=prj');<% } %>">
<form id="projectform" action="project.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
<input type="hidden" name="user_name" id="user_name" value="<%= HttpUtility.HtmlAttributeEncode(_sUserName) %>" />
<input type="hidden" name="serial" id="serial" value="<%= HttpUtility.HtmlAttributeEncode(_sSerialNumber) %>" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="sidebar_links_bottom">
<a href="javascript:loadlist('AJAXHandler.aspx?tp=prj&amp;favs=1');" id="btn_favs">Favourites</a>
<% if (_isShowSkipButton) { %><a href="javascript:onselect('--skip--');" id="btn_skip">Skip</a><% } %>
</div>
</body>
</html>
