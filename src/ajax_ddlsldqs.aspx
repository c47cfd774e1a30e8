<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.ajax_ddlsldqs" %>
