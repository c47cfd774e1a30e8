<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.SettingPage" %>
<h3>填写说明修改</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div>要事日记填写说明：</div>
<asp:TextBox ID="txsm" runat="server" TextMode="MultiLine" Rows="15" Columns="80" />
<div><asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" /></div>
