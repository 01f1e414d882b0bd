<%@ Page Language="C#" Inherits="AbacusAuth.followmeprintoptions" %>
<html>
<head>
<title>Print Options</title>
</head>
<body>
<form id="optionsform" action="followmejobs.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="<%= HttpUtility.HtmlAttributeEncode(Request.Form["selected_data"]) %>" />
<input type="hidden" name="operation" id="operation" value="<%= HttpUtility.HtmlAttributeEncode(Request.Form["operation"]) %>" />
<input type="hidden" name="usr" id="usr" value="<%= HttpUtility.HtmlAttributeEncode(Request.Form["usr"]) %>" />
<table>
<% if (_enable_color) { %><tr><td>Color <select name="clrVal" id="clrVal"><option value="default">Default</option><option value="yes">Color</option><option value="no">Black &amp; White</option></select></td></tr><% } %>
<% if (_enable_duplex) { %><tr><td>Duplex <select name="dupVal" id="dupVal"><option value="default">Default</option><option value="yes">2-Sided</option><option value="no">1-Sided</option></select></td></tr><% } %>
<% if (_enable_staple) { %><tr><td>Staple <select name="stapVal" id="stapVal"><option value="no">None</option><option value="yes">Staple</option></select></td></tr><% } %>
<% if (_enable_copies) { %><tr><td>Copies <input type="text" name="print_quantity" id="print_quantity" value="1" /></td></tr><% } %>
</table>
</form>
<div id="sidebar_links_bottom">
<a href="javascript:document.forms[0].submit();" id="btn_print">Print</a>
<a href="followmejobs.aspx" id="btn_cancel">Cancel</a>
</div>
</body>
</html>
