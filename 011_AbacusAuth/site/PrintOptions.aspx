<%@ Page Language="C#" Inherits="AbacusAuth.PrintOptions" EnableEventValidation="false" EnableViewStateMac="true" ViewStateEncryptionMode="Never" %>
<html>
<head>
<title>Print Options</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
</head>
<body>
<form id="optionsform" action="DocumentStatus.aspx" method="post">
<input type="hidden" name="selected_data" id="selected_data" value="<%= HttpUtility.HtmlAttributeEncode(Request.Form["selected_data"]) %>" />
<input type="hidden" name="operation" id="operation" value="<%= HttpUtility.HtmlAttributeEncode(Request.Form["operation"]) %>" />
<input type="hidden" name="usr" id="usr" value="<%= HttpUtility.HtmlAttributeEncode(m_User) %>" />
<table>
<tr><td>Documents (<%= _strDocumentCount %>) Selected</td></tr>
<% if (_enable_color && _force_bw_only == false) { %>
<tr><td>Color <select name="clrVal" id="clrVal"><option value="default">Default</option><option value="yes">Color</option><option value="no">Black &amp; White</option></select></td></tr>
<% } else { %><input type="hidden" name="clrVal" id="clrVal" value="<% if (_force_bw_only == true) { %>no<% } else { %>default<% } %>" /><% } %>
<% if (_enable_duplex && _force_duplex_only == false) { %>
<tr><td>Duplex <select name="dupVal" id="dupVal"><option value="default">Default</option><option value="yes">2-Sided</option><option value="no">1-Sided</option></select></td></tr>
<% } else { %><input type="hidden" name="dupVal" id="dupVal" value="<% if (_force_duplex_only == true) { %>yes<% } else { %>default<% } %>" /><% } %>
<% if (_enable_staple) { %>
<tr><td>Staple <select name="stapVal" id="stapVal"><option value="no">None</option><option value="yes">Staple</option></select></td></tr>
<% } else { %><input type="hidden" name="stapVal" id="stapVal" value="no" /><% } %>
<% if (_enable_copies) { %>
<tr><td>Copies <input type="text" name="print_quantity" id="print_quantity" value="1" /></td></tr>
<% } else { %><input type="hidden" class="hidden_marker" name="print_quantity" id="print_quantity" value="1" /><% } %>
</table>
</form>
<div id="sidebar_links_bottom">
<a href="javascript:document.forms[0].submit();" id="btn_print">Print</a>
<a href="PrintRetrievalJobs.aspx" id="btn_cancel">Cancel</a>
</div>
</body>
</html>
