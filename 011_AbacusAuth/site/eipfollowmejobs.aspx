<%@ Page Language="C#" Inherits="AbacusAuth.eipfollowmejobs" EnableEventValidation="true" EnableViewStateMac="true" ViewStateEncryptionMode="Never" %>
<html>
<head>
<title>Abacus Follow-me Documents</title>
<link href="<%= System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"] %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" />
<script type="text/javascript">
// The chosen documents of the list go as selected_data (the options page takes them as jobslist).
function selection() {
    var ids = [], list = document.getElementById("jobs");
    for (var i = 0; i < list.options.length; i++) if (list.options[i].selected) ids.push(list.options[i].value);
    return ids.join(",");
}
function handleEvent(action) {
    var form = document.forms["jobsform"];
    form.selected_data.value = selection();
    form.user_action.value = action;
    form.submit();
}
function hadnle_printoptions() {
    var form = document.forms["optionsform"];
    form.jobslist.value = selection();
    form.submit();
}
</script>
</head>
<body>
<form id="jobsform" name="jobsform" action="eipfollowmejobs.aspx" method="post">
<input type="<%= _userNeeded ? "text" : "hidden" %>" name="user_name" id="user_name" value="<%= HttpUtility.HtmlAttributeEncode(_CurrentUser) %>" />
<input type="hidden" name="selected_data" id="selected_data" value="" />
<input type="hidden" name="user_action" id="user_action" value="" />
<input type="<%= _serialNeeded ? "text" : "hidden" %>" name="deviceserial" id="deviceserial" value="<%= HttpUtility.HtmlAttributeEncode(_DeviceSerial) %>" />
<select id="jobs" style="width:<%= Session["DisplayWidth"] %>px" size="<%= (System.Convert.ToInt32(Session["DisplayHeight"]) / 50) %>" multiple="multiple"><%= _strPageData %></select>
<table><tr>
<td><input type="button" value="Refresh" id="btnrefresh" onclick="javascript:handleEvent('refresh');" /></td>
<% if (_enable_delete) { %><td><input type="button" value="Delete" id="btndelete" onclick="javascript:handleEvent('delete');" /></td><td><input type="button" value="Print &amp; Delete" id="btnprintdelete" onclick="javascript:handleEvent('print_delete');" /></td><% } %>
<td><input type="button" value="Print" id="btnprint" onclick="javascript:handleEvent('print');" /></td>
<% if (_enable_print_options) { %><td><input type="button" value="Print Options" id="btnOptions" onclick="javascript:hadnle_printoptions();" /></td><% } %>
</tr></table>
</form>
<form id="optionsform" name="optionsform" action="eipjoboptions.aspx" method="post">
<input type="hidden" name="jobslist" value="" />
<input type="hidden" name="user_name" value="<%= HttpUtility.HtmlAttributeEncode(_CurrentUser) %>" />
<input type="hidden" name="deviceserial" value="<%= HttpUtility.HtmlAttributeEncode(_DeviceSerial) %>" />
</form>
</body>
</html>
