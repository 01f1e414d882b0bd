<%@ Application Inherits="AbacusAuth.Global" Language="C#" %>
