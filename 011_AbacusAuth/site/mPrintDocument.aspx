<%@ Page Language="C#" Inherits="AbacusAuth.mPrintDocument" %>
<html>
<head>
<title>Print</title>
<meta name="viewport" content="width=device-width" />
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
var query = "&serial=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(strSerialNumber) %>") + "&user=" + encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(strUserName) %>");
function load() {
    if (_ge("selected_data").value != "") jobcontrol("AJAXHandler.aspx?tp=jobcontrol" + query, "<%= HttpUtility.JavaScriptStringEncode(strOperation) %>");
}
</script>
</head>
<body onload="load();">
<div id="user_name"><%= HttpUtility.HtmlEncode(strUserName) %></div>
<div id="serial"><%= HttpUtility.HtmlEncode(strSerialNumber) %></div>
<div id="message"><%= HttpUtility.HtmlEncode(strMsg) %></div>
<input type="hidden" id="selected_data" value="<%= HttpUtility.HtmlAttributeEncode(strSelectedItems) %>" />
<div id="status"></div>
<a href="mDocuments.aspx" id="btn_back">Documents</a>
</body>
</html>
