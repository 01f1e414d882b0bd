<%@ Page Language="C#" Inherits="AbacusAuth.PrintRetrievalJobs" %>
<html>
<head>
<title>Print Retrieval</title>
<% if (bIsObrefenDevice) { %><link href="<%= _widgetRoot %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" /><% } %>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
list_size = <%= _pagesize %>;
list_pages = <%= _maxpages %>;
function load() { list_url = "AJAXHandler.aspx?tp=jobs"; if (_ge("list").innerHTML == "") loadlist(list_url); }
function joboperation(operation, page) {
    if (_ge("selected_data").value == "") return;
    document.forms[0].action = page;
    submitform({ operation: operation });
}
</script>
</head>
<body onload="load();">
<form id="jobsform" action="PrintRetrievalJobs.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
<input type="hidden" name="operation" id="operation" value="" />
<input type="hidden" name="usr" id="usr" value="<%= HttpUtility.HtmlAttributeEncode(m_User) %>" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:listpage(-1);" id="btn_up">Up</a> <a href="javascript:listpage(1);" id="btn_down">Down</a>
<div id="sidebar_links_bottom">
<a href="javascript:joboperation('print', 'PrintRetrievalJobs.aspx');" id="btn_print">Print</a>
<% if (_enable_print_options) { %><a href="javascript:joboperation('print', 'PrintOptions.aspx');" id="btn_options">Print Options</a><% } %>
<% if (_enable_delete) { %>
<a href="javascript:joboperation('print-delete', 'PrintRetrievalJobs.aspx');" id="btn_printdelete">Print &amp; Delete</a>
<a href="javascript:joboperation('delete', 'PrintRetrievalJobs.aspx');" id="btn_delete">Delete</a>
<% } %>
<a href="SharpHome.aspx?logout=true" id="btn_logout">Logout</a>
</div>
</body>
</html>
