<%@ Page Language="C#" Inherits="AbacusAuth.followmejobs" %>
<html>
<head>
<title>Follow-me Documents</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
list_pages = <%= _maxpages %>;
function load() { loadlist("AJAXHandler.aspx?tp=jobs&user=" + encodeURIComponent(_ge("usr").value)); }
function joboperation(operation, page) {
    if (_ge("selected_data").value == "") return;
    document.forms[0].action = page;
    submitform({ operation: operation });
}
</script>
</head>
<body>
<form id="jobsform" action="followmejobs.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="" />
<input type="hidden" name="operation" id="operation" value="" />
<input type="hidden" name="usr" id="usr" value="<%= HttpUtility.HtmlAttributeEncode(m_User) %>" />
</form>
<div id="list"><%= _strPageData %></div>
<a href="javascript:load();" id="btn_refresh">Refresh</a>
<div id="sidebar_links_bottom">
<a href="javascript:joboperation('print', 'followmejobs.aspx');" id="btn_print">Print</a>
<% if (_enable_print_options) { %><a href="javascript:joboperation('print', 'followmeprintoptions.aspx');" id="btn_options">Print Options</a><% } %>
<% if (_enable_delete) { %><a href="javascript:joboperation('delete', 'followmejobs.aspx');" id="btn_delete">Delete</a><% } %>
</div>
</body>
</html>
