<%@ WebService Language="C#" Class="AbacusAuth.AbacusSatelliteServer" %>
