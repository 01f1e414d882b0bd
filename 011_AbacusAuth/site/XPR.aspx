<%@ Page Language="C#" Inherits="AbacusAuth.XPR" %>
<html>
<head>
<title>Print Release</title>
<% if (bIsObrefenDevice) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
list_size = <%= _pagesize %>;
var query = "&serial=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_deviceSerialNumber) %>") + "&user=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_userName) %>");
function joboperation(operation) { jobcontrol("AJAXHandler.aspx?tp=jobcontrol" + query, operation); }
</script>
</head>
<body onload="loadlist('AJAXHandler.aspx?tp=jobs' + query);">
<div id="user_name"><%= HttpUtility.HtmlEncode(_userName) %></div>
<input type="hidden" id="selected_data" value="" />
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="status"></div>
<% if (_isDebugMode) { %><div id="debug">user <%= HttpUtility.HtmlEncode(_userName) %><%= _isServerUser ? " (server)" : "" %>, serial <%= HttpUtility.HtmlEncode(_deviceSerialNumber) %></div><% } %>
<div id="sidebar_links_bottom">
<a href="javascript:joboperation('release');" id="btn_print">Print</a>
<% if (_enable_delete) { %><a href="javascript:joboperation('cancel');" id="btn_delete">Delete</a><% } %>
</div>
</body>
</html>
