<%@ Page Language="C#" Inherits="AbacusAuth.mSelectPrinter" %>
<html>
<head>
<title>Select Printer</title>
<meta name="viewport" content="width=device-width" />
<script type="text/javascript">
function SubmitDoc(serial) {
    document.getElementById("serialnumber").value = serial;
    document.getElementById("Form1").submit();
}
function Search(text) {
    document.getElementById("searchtext").value = text || document.getElementById("search").value;
    document.getElementById("Form1").submit();
}
// The printers near the phone (searchtext "GPS:"); in admin mode a printer chosen next gets this location.
function geoSet() {
    navigator.geolocation.getCurrentPosition(function (position) {
        document.getElementById("lat").value = position.coords.latitude;
        document.getElementById("lon").value = position.coords.longitude;
        if (document.getElementById("adminmode").value != "true") Search("GPS:");
    });
}
</script>
</head>
<body>
<header>
<% if (m_bEnableGPS) { %><a href="javascript:geoSet();">GPS</a><% } %>
<a href="mLogin.aspx?logout=true" class="logout" id="btn_logout">Logout</a>
<h1 class="title">Select Printer</h1>
</header>
<form id="Form1" method="post" action="mSelectPrinter.aspx?choose=1<% if (Request.QueryString["adminmode"] != null) { %>&amp;adminmode=true<% } %>">
<input type="hidden" id="serialnumber" name="serialnumber" value="" />
<input type="hidden" id="searchtext" name="searchtext" value="" />
<input type="hidden" name="adminmode" id="adminmode" value="<% if (Request.QueryString["adminmode"] != null) { %>true<% } %>" />
<input type="hidden" name="lat" id="lat" value="" />
<input type="hidden" name="lon" id="lon" value="" />
</form>
<input type="text" id="search" value="" /> <a href="javascript:Search();" id="btn_search">Search</a>
<ul id="printers"><%= strPrinterList %></ul>
</body>
</html>
