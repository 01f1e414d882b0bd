<%@ WebService Language="C#" Class="VelveTia.SolvimexMDS.MDSWebservice" %>
