<%@ Page Language="C#" Inherits="AbacusAuth.InstallKonica" %>
<html>
<head>
<title>Konica Minolta Setup</title>
<script type="text/javascript">
// Sends the device's settings and one action (app) to AJAXHandler.aspx?tp=konica and shows its answer.
function konica(app) {
    var form = document.getElementById("konicaform"), data = "app=" + app;
    for (var i = 0; i < form.elements.length; i++) {
        var field = form.elements[i];
        if (field.type == "checkbox") data += "&" + field.name + "=" + (field.checked ? "1" : "0");
        else data += "&" + field.name + "=" + field.value;
    }
    var request = new XMLHttpRequest();
    request.onreadystatechange = function () {
        if (request.readyState != 4 || !request.responseXML) return;
        var response = request.responseXML.documentElement;
        document.getElementById("status").innerHTML = response.getAttribute("status") + " " + response.getAttribute("error");
    };
    request.open("POST", "AJAXHandler.aspx?tp=konica", true);
    request.send(data);
}
</script>
</head>
<body>
<form id="konicaform" onsubmit="return false;">
Device address <input type="text" name="pip" id="pip" value="" />
Administrator password <input type="password" name="password" id="password" value="" />
Server port <input type="text" name="svrport" id="svrport" value="" />
<% if (m_bAllOptions) { %>
Device OpenAPI port <input type="text" name="dport" id="dport" value="50001" />
SSL <input type="checkbox" name="ssl" id="ssl" />
Server name <input type="checkbox" name="userservername" id="userservername" />
Authentication <input type="text" name="auth" id="auth" value="" />
SDK version <input type="text" name="sdkv" id="sdkv" value="" />
Public user <input type="checkbox" name="pubusr" id="pubusr" />
Account map <input type="checkbox" name="accmap" id="accmap" />
Notify each job <input type="checkbox" name="perjob" id="perjob" />
Print options <input type="checkbox" name="popt" id="popt" />
<% } %>
</form>
<a href="javascript:konica('pr');" id="btn_pr">Install print release</a> <a href="javascript:konica('removepr');" id="btn_removepr">Remove</a>
<a href="javascript:konica('prweb');" id="btn_prweb">Install print release web</a> <a href="javascript:konica('removeprweb');" id="btn_removeprweb">Remove</a>
<a href="javascript:konica('cpt');" id="btn_cpt">Install copy tracking</a> <a href="javascript:konica('removecpt');" id="btn_removecpt">Remove</a>
<a href="javascript:konica('log');" id="btn_log">Install job log</a> <a href="javascript:konica('removelog');" id="btn_removelog">Remove</a>
<a href="javascript:konica('getapps');" id="btn_getapps">Installed apps</a>
<% if (m_bAdminOptions) { %>
<a href="javascript:konica('setprintwithoutauth');" id="btn_setprintwithoutauth">Print without authentication</a> <a href="javascript:konica('removeprintwithoutauth');" id="btn_removeprintwithoutauth">Remove</a>
<a href="javascript:konica('reboot');" id="btn_reboot">Restart device</a>
<% } %>
<div id="status"></div>
</body>
</html>
