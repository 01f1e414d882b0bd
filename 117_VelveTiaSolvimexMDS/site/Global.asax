<%@ Application Inherits="VelveTia.SolvimexMDS.Global" Language="C#" %>
