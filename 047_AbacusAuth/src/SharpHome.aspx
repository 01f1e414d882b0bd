<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SharpHome.aspx.cs" Inherits="AbacusAuth.SharpHome" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html>
<head>
    <title>Abacus Error</title>
</head>
<body>
    Please contact Abacus administrator.
</body>
</html>
