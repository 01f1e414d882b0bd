<%@ Page Language="C#" Inherits="AbacusAuth.AJAXHandler" EnableSessionState="True" %>
