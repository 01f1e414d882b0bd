<%@ Page Language="C#" Inherits="HPAgents_Default" %>
<!DOCTYPE html>
<%-- The sign-in page an HP device shows when the authentication agent asks for a prompt: the PIN signs the
     device's user in (XmlHttpRequestHandler authenticatePIN), then the page releases its UI context, and the
     device asks the agent for the signed-in user. --%>
<html>
<head>
    <title>Abacus Sign In</title>
    <script type="text/javascript">
    var remoteIP = "<%= HttpUtility.JavaScriptStringEncode(_remoteIP) %>";
    var uiContextID = "<%= HttpUtility.JavaScriptStringEncode(_hpUIContextID) %>";
    function post(request, done) {
        var xhr = new XMLHttpRequest();
        xhr.open("POST", "XmlHttpRequestHandler.aspx", true);
        xhr.setRequestHeader("X-Requested-With", "XMLHttpRequest");
        xhr.onreadystatechange = function () { if (xhr.readyState == 4) done(JSON.parse(xhr.responseText)); };
        xhr.send(JSON.stringify(request));
    }
    function signIn() {
        post({ Action: "authenticatePIN", P1: document.getElementById("pin").value, P2: remoteIP }, function (answer) {
            document.getElementById("message").innerHTML = answer.Message;
            if (answer.Success) post({ Action: "cancelRegistration", P1: uiContextID, P2: remoteIP }, function () { });
        });
        return false;
    }
    </script>
</head>
<body>
    <form onsubmit="return signIn();">
        PIN: <input id="pin" type="<%= Request.QueryString["keypad"] == "number" ? "number" : "password" %>" />
        <input type="submit" value="Sign In" />
    </form>
    <div id="message"></div>
</body>
</html>
