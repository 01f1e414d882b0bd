<%@ Page Language="C#" Inherits="AbacusAuth.XPRLite" %>
<html>
<head>
<title>Print Release</title>
<% if (_deviceType == AbacusAuth.DeviceType.Obrefen) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
list_size = <%= _pagesize %>;
var query = "&serial=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_deviceSerialNumber) %>") + "&user=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_userName) %>");
var autoexit = <%= _autoExit ? "true" : "false" %>, exit_page = "<%= _enable_login ? "Pin.aspx?standalone=1&serial=" + HttpUtility.UrlEncode(_deviceSerialNumber) : "XPRLite.aspx" %>";
function load() {
    setTimeout(function () { loadlist("AJAXHandler.aspx?tp=jobs" + query); }, <%= _delay %>);
<% if (_enable_logouttimer) { %>    setTimeout(function () { location.href = exit_page; }, 60000);<% } %>
<% if (_jobMonitor) { %>    setInterval(jobmonitor, <%= _jobmonitorInterval %>);<% } %>
}
function joboperation(operation) {
    jobcontrol("AJAXHandler.aspx?tp=jobcontrol" + query, operation);
    if (autoexit) setTimeout(function () { location.href = exit_page; }, 3000);
}
function jobmonitor() {
    var request = new XMLHttpRequest();
    request.onreadystatechange = function () { if (request.readyState == 4) _ge("monitor").innerHTML = request.responseText; };
    request.open("GET", "JobMonHandler.aspx", true);
    request.send(null);
}
</script>
</head>
<body onload="load();">
<div id="user_name"><%= HttpUtility.HtmlEncode(_userName) %></div>
<form id="jobsform" action="XPRLite.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
<% if (_enable_print_options) { %>
<table>
<% if (_enable_copies_change) { %><tr><td>Copies <input type="text" name="print_quantity" id="print_quantity" value="<%= HttpUtility.HtmlAttributeEncode(_print_quantity) %>" /></td></tr><% } %>
<% if (_enable_color_change || _enable_mono_to_color) { %><tr><td>Color <select name="clrVal" id="clrVal"><option value="default">Default</option><option value="yes">Color</option><option value="no">Black &amp; White</option></select></td></tr><% } %>
<% if (_enable_duplex_change) { %><tr><td>Duplex <select name="dupVal" id="dupVal"><option value="<%= _dupVal %>"><%= _dupVal %></option><option value="yes">2-Sided</option><option value="no">1-Sided</option></select></td></tr><% } else { %><input type="hidden" name="dupVal" id="dupVal" value="<%= _dupVal %>" /><% } %>
<% if (_enable_staple_change) { %><tr><td>Staple <select name="stapVal" id="stapVal"><option value="<%= _stapVal %>"><%= _stapVal %></option><option value="yes">Staple</option></select></td></tr><% } %>
</table>
<% } %>
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="status"></div>
<div id="monitor"></div>
<% if (_isDebugMode) { %><div id="debug">user <%= HttpUtility.HtmlEncode(_userName) %><%= _isServerUser ? " (server)" : "" %>, serial <%= HttpUtility.HtmlEncode(_deviceSerialNumber) %>, device <%= _deviceType %>, language <%= HttpUtility.HtmlEncode(_lang) %></div><% } %>
<div id="sidebar_links_bottom">
<a href="javascript:joboperation('release');" id="btn_print">Print</a>
<% if (_enable_delete) { %><a href="javascript:joboperation('print_delete');" id="btn_printdelete">Print &amp; Delete</a> <a href="javascript:joboperation('cancel');" id="btn_delete">Delete</a><% } %>
<% if (_enable_login) { %><a href="Pin.aspx?standalone=1&amp;serial=<%= HttpUtility.UrlEncode(_deviceSerialNumber) %><%= _enable_fullkeyboard ? "&amp;fullkeyboard=true" : "" %>" id="btn_login">Login</a><% } %>
</div>
</body>
</html>
