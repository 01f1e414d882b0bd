<%@ WebService Language="C#" Class="AbacusAuth.ObrefenEIPWebService" %>
