<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.EditPwdPage" %>
<h3>修改密码</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">旧密码</td><td><asp:TextBox ID="txtold" runat="server" TextMode="Password" /></td></tr>
    <tr><td class="tabletitlebg">新密码</td><td><asp:TextBox ID="txtpwd" runat="server" TextMode="Password" /></td></tr>
    <tr><td class="tabletitlebg">重复新密码</td><td><asp:TextBox ID="txtchk" runat="server" TextMode="Password" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" /></td></tr>
</table>
