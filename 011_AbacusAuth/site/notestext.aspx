<%@ Page Language="C#" Inherits="AbacusAuth.notestext" %>
<html>
<head>
<title>Notes</title>
<script type="text/javascript" src="script/general_helpers.js"></script>
<script type="text/javascript">
function processrequest(skip) {
    if (skip) _ge("notes_value").value = "";
    submitform({ fldType: skip ? "1" : "0" });
}
</script>
</head>
<body>
<form id="textform" action="notestext.aspx" method="get" onsubmit="processrequest(0); return false;">
<input type="text" name="notes_value" id="notes_value" value="" />
<input type="hidden" name="fldType" id="fldType" value="" />
</form>
<div id="sidebar_links_bottom">
<a href="javascript:processrequest(0);" id="btn_forward">OK</a>
<% if ((_isSkipOK)) { %><a href="javascript:processrequest(1);" id="btn_confirm">Skip</a><% } %>
</div>
</body>
</html>
