<%@ WebService Language="C#" Class="XFStatusConfigService" %>
