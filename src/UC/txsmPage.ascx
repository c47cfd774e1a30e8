<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.txsmPage" %>
<h3>要事日记填写说明</h3>
<asp:Label ID="TipsLabel" runat="server" />
