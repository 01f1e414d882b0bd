<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="XmlHttpRequestHandler.aspx.cs" Inherits="XmlHttpRequestHandler" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Unexpected Call</title>
</head>
<body>
    <div>
    This page is only meant for XMLHttpRequest handling..
    </div>
</body>
</html>
