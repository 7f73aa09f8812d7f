<%@ Application Codebehind="Global.asax.cs" Inherits="AramLeaderboardProject.MvcApplication" Language="C#" %>
