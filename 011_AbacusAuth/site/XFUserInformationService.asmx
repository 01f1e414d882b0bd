<%@ WebService Language="C#" Class="XFUserInformationService" %>
