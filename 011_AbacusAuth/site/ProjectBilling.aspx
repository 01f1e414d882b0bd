<%@ Page Language="C#" Inherits="AbacusAuth.ProjectBilling" %>
<html>
<head>
<title>Project Billing</title>
<% if (bIsObrefenDevice) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
list_size = <%= _pagesize %>;
var query = "&crs=1&serial=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_deviceSerialNumber) %>") + "&user=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_userName) %>");
var tab = "<%= HttpUtility.JavaScriptStringEncode(_defaultPage) %>";
function showtab(name) { tab = name; loadlist("AJAXHandler.aspx?tp=" + name + query); }
// A row of the project list is the project of the billing state that Save stores.
function onselect(value) { if (tab == "prj") _ge("selected_data").value = decodeURIComponent(value); }
var autoexit = <%= _autoExit ? "true" : "false" %>;
function savestate() {
    postrequest("AJAXHandler.aspx?tp=savestate" + query + "&proj=" + encodeURIComponent(_ge("selected_data").value) + "&uniq=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_userName) %>"), "");
    if (autoexit) setTimeout(function () { location.href = "Home.aspx"; }, 3000);
}
</script>
</head>
<body onload="showtab(tab);">
<input type="hidden" id="selected_data" value="" />
<a href="javascript:showtab('prj');" id="tab_prj">Project</a> <a href="javascript:showtab('phs');" id="tab_phs">Phase</a>
<a href="javascript:showtab('bc');" id="tab_bc">Bill code</a> <a href="javascript:showtab('notes');" id="tab_notes">Notes</a>
<a href="javascript:showtab('cf');" id="tab_cf">Custom field</a> <a href="javascript:showtab('qs');" id="tab_qs">Quick select</a>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="status"></div>
<% if (_isDebugMode) { %><div id="debug">user <%= HttpUtility.HtmlEncode(_userName) %>, serial <%= HttpUtility.HtmlEncode(_deviceSerialNumber) %></div><% } %>
<a href="javascript:savestate();" id="btn_save">Save</a>
<% if (_showLogout) { %><a href="Home.aspx" id="btn_logout">Logout</a><% } %>
</body>
</html>
