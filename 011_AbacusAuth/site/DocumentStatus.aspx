<%@ Page Language="C#" Inherits="AbacusAuth.DocumentStatus" %>
<html>
<head>
<title>Document Status</title>
<% if (bIsObrefenDevice) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
var post_data = "<%= HttpUtility.JavaScriptStringEncode(_strPostData) %>";
</script>
</head>
<body onload="postrequest('AJAXHandler.aspx?tp=jobcontrol', post_data);">
<div id="user_name"><%= HttpUtility.HtmlEncode(m_User) %></div>
<div id="operation"><%= HttpUtility.HtmlEncode(_strOperation) %></div>
<div id="documents"><%= HttpUtility.HtmlEncode(_strSelectedItem) %></div>
<div id="options">Copies <%= HttpUtility.HtmlEncode(_strCopies) %>, duplex <%= HttpUtility.HtmlEncode(_strDuplex) %>, staple <%= HttpUtility.HtmlEncode(_strStaple) %>, color <%= HttpUtility.HtmlEncode(_strColor) %></div>
<div id="status">Processing...</div>
<a href="PrintRetrievalJobs.aspx" id="btn_back">Back</a>
</body>
</html>
