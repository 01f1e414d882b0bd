<%@ Page Language="C#" Inherits="AbacusAuth.EprLite" %>
<html>
<head>
<title>Print Release</title>
<% if (bIsObrefenDevice) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
list_size = <%= _pagesize %>;
var user = encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(_userName) %>");
var autoexit = <%= _autoExit ? "true" : "false" %>;
function load() {
    if ("<%= HttpUtility.JavaScriptStringEncode(_deviceSerialNumber) %>" != "") _ge("cmbDeviceList").value = "<%= HttpUtility.JavaScriptStringEncode(_deviceSerialNumber) %>";
    loadlist("AJAXHandler.aspx?tp=jobs&user=" + user);
<% if (_jobMonitor) { %>    setInterval(function () { loadlist(list_url, list_page); }, <%= _jobmonitorInterval %>);<% } %>
}
// The jobs are released on the device chosen in the list.
function joboperation(operation) {
    var serial = _ge("cmbDeviceList").value;
    if (serial == "0") { _ge("status").innerHTML = "Please select a device"; return; }
    jobcontrol("AJAXHandler.aspx?tp=jobEPRcontrol&serial=" + encodeURIComponent(serial) + "&user=" + user, operation);
    if (autoexit) setTimeout(function () { location.href = "EprHome.aspx"; }, 3000);
}
</script>
</head>
<body onload="load();">
<div id="user_name"><%= HttpUtility.HtmlEncode(_userName) %></div>
<form id="frmdata" runat="server">
<asp:DropDownList ID="cmbDeviceList" runat="server" />
<input type="hidden" name="selected_data" id="selected_data" value="" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="status"></div>
<% if (_isDebugMode) { %><div id="debug">user <%= HttpUtility.HtmlEncode(_userName) %>, serial <%= HttpUtility.HtmlEncode(_deviceSerialNumber) %></div><% } %>
<div id="sidebar_links_bottom">
<a href="javascript:joboperation('release');" id="btn_print">Print</a>
<% if (_enable_delete) { %><a href="javascript:joboperation('print_delete');" id="btn_printdelete">Print &amp; Delete</a> <a href="javascript:joboperation('cancel');" id="btn_delete">Delete</a><% } %>
</div>
</body>
</html>
