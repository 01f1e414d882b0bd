<%@ Page Language="C#" Inherits="HPAgents_HPCardRegistration" %>
<!DOCTYPE html>
<%-- The card registration page an HP device shows for a card that no user has: the user's name and password
     register the card (XmlHttpRequestHandler registerCard), which signs the user in at the device; Cancel
     releases the page's UI context. --%>
<html>
<head>
    <title>Register Card</title>
    <script type="text/javascript">
    var remoteIP = "<%= HttpUtility.JavaScriptStringEncode(_remoteIP) %>";
    var cardData = "<%= HttpUtility.JavaScriptStringEncode(_cardData) %>";
    var uiContextID = "<%= HttpUtility.JavaScriptStringEncode(_hpUIContextID) %>";
    function _ge(id) { return document.getElementById(id); }
    function post(request) {
        var xhr = new XMLHttpRequest();
        xhr.open("POST", "XmlHttpRequestHandler.aspx", true);
        xhr.setRequestHeader("X-Requested-With", "XMLHttpRequest");
        xhr.onreadystatechange = function () { if (xhr.readyState == 4) _ge("message").innerHTML = JSON.parse(xhr.responseText).Message; };
        xhr.send(JSON.stringify(request));
    }
    function register() {
        post({ Action: "registerCard", P1: _ge("user").value, P2: _ge("password").value, P3: remoteIP, P4: cardData, P5: uiContextID });
        return false;
    }
    function cancelRegistration() {
        post({ Action: "cancelRegistration", P1: uiContextID, P2: remoteIP });
    }
    </script>
</head>
<body>
    <form onsubmit="return register();">
        Card: <span id="card"><%= HttpUtility.HtmlEncode(_cardData) %></span><br />
        User: <input id="user" type="text" /><br />
        Password: <input id="password" type="<%= isQWERTYEnabled ? "password" : "number" %>" /><br />
        <input type="submit" value="Register" />
        <input type="button" value="Cancel" onclick="cancelRegistration();" />
    </form>
    <div id="message"></div>
</body>
</html>
