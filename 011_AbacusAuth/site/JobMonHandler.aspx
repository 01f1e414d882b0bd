<%@ Page Language="C#" Inherits="AbacusAuth.JobMonHandler" %>
