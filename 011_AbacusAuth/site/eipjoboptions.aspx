<%@ Page Language="C#" Inherits="AbacusAuth.eipjoboptions" EnableEventValidation="true" EnableViewStateMac="true" ViewStateEncryptionMode="Never" %>
<html>
<head>
<title>Print Options</title>
<link href="<%= System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"] %>xrx_widgets/XRXWidgets.css" type="text/css" rel="stylesheet" />
</head>
<body>
<form id="optionsform" runat="server">
<input type="hidden" name="jobslist" id="jobslist" value="<%= HttpUtility.HtmlAttributeEncode(_SelectedJobs) %>" />
<input type="hidden" name="user_name" id="user_name" value="<%= HttpUtility.HtmlAttributeEncode(_CurrentUser) %>" />
<input type="hidden" name="selected_data" id="selected_data" value="<%= HttpUtility.HtmlAttributeEncode(Request.Form["selected_data"]) %>" />
<input type="hidden" name="deviceserial" id="deviceserial" value="<%= HttpUtility.HtmlAttributeEncode(_DeviceSerial) %>" />
<input type="hidden" name="user_action" id="user_action" value="print" />
<div><%= _jobCount %> document(s)</div>
<table><tr>
<td>Copies <input type="text" id="txtcopies" name="txtcopies" value="1" <% if (_enable_copies == false) { %> disabled="disabled" <% } %> /></td>
<td><select id="chkDuplex" name="chkDuplex" <% if (_enable_duplex == false) { %> disabled="disabled" <% } %>><option value="0">1-Sided</option><option value="1">2-Sided</option></select></td>
<td><select id="chkStaple" name="chkStaple" <% if (_enable_staple == false) { %> disabled="disabled" <% } %>><option value="0">No Staple</option><option value="1">Staple</option></select></td>
<td><select id="chkColor" name="chkColor" <% if (_enable_color == false) { %> disabled="disabled" <% } %>><option value="bw">Black &amp; White</option><option value="clr">Color</option></select></td>
</tr></table>
<input type="submit" id="btnprint" value="Print" />
</form>
</body>
</html>
