<%@ WebService Language="C#" Class="AbacusAuth.Sink" %>
