<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.SquadronRelativesAjax" %>
