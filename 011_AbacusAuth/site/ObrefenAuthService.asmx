<%@ WebService Language="C#" Class="Abacus.BEEB.ObrefenAuthService" %>
