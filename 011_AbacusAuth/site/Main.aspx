<%@ Page Language="C#" Inherits="AbacusAuth.Main" %>
