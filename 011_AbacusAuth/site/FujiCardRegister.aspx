<%@ Page Language="C#" Inherits="AbacusAuth.FujiCardRegister" %>
<html>
<head>
<title>Card Registration</title>
<script type="text/javascript">
// Registers the card to the user whose PIN is typed (action xfcardregister).
function registerCard() {
    var request = new XMLHttpRequest();
    request.onreadystatechange = function () {
        if (request.readyState == 4) document.getElementById("message").innerHTML = JSON.parse(request.responseText).Message;
    };
    request.open("POST", "FujiCardRegister.aspx", true);
    request.setRequestHeader("X-Requested-With", "XMLHttpRequest");
    request.send(JSON.stringify({ Action: "xfcardregister", P1: document.getElementById("txtUserName").value,
        P2: document.getElementById("txtPIN").value, P3: document.getElementById("fldCardID").value, P4: document.getElementById("txtIPAddress").value }));
}
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="fldCardID" value="<%= HttpUtility.HtmlAttributeEncode(fldCardID) %>" />
<input type="hidden" id="txtIPAddress" value="<%= HttpUtility.HtmlAttributeEncode(txtIPAddress) %>" />
User <input type="text" id="txtUserName" value="<%= HttpUtility.HtmlAttributeEncode(txtUserName) %>" />
PIN <input type="password" id="txtPIN" value="" />
<input type="button" id="btn_register" value="Register" onclick="registerCard();" />
</form>
<div id="message"></div>
</body>
</html>
