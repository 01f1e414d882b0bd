<%@ Page Language="C#" Inherits="AbacusAuth.mDocuments" %>
<html>
<head>
<title>Documents</title>
<meta name="viewport" content="width=device-width" />
<script type="text/javascript">
var selected = [];
function SelectDoc(id) {
    var at = selected.indexOf(id);
    if (at < 0) selected.push(id); else selected.splice(at, 1);
    document.getElementById("C_" + id).checked = at < 0;
}
function Operation(operation) {
    if (selected.length == 0) return;
    document.getElementById("id").value = selected.join(",");
    document.getElementById("operation").value = operation;
    document.getElementById("docform").submit();
}
</script>
</head>
<body>
<header>
<% if (!bSerialLocked) { %><a href="mSelectPrinter.aspx" id="btn_printers">Printers</a><% } %>
<a href="mLogin.aspx?logout=true" class="logout" id="btn_logout">Logout</a>
<h1 class="title">Documents</h1>
<div id="serial"><%= HttpUtility.HtmlEncode(strSerialNumber) %></div>
</header>
<form id="searchform" action="mDocuments.aspx" method="post">
<input type="text" name="searchtext" id="searchtext" value="" /> <input type="submit" id="btn_search" value="Search" />
</form>
<ul id="documents"><%= strJobList %></ul>
<form id="docform" action="mPrintDocument.aspx" method="post">
<input type="hidden" name="id" id="id" value="" />
<input type="hidden" name="operation" id="operation" value="" />
</form>
<a href="javascript:Operation('release');" id="btn_print">Print</a>
<a href="javascript:Operation('cancel');" id="btn_delete">Delete</a>
</body>
</html>
