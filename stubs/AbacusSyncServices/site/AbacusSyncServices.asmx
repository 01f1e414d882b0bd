<%@ WebService Language="C#" Class="AbacusSyncServices.AbacusSyncService" %>
