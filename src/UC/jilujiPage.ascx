<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.JiLuJiPage" %>
<h3>季度年度录入情况</h3>
<div>
    单位：<asp:DropDownList ID="jigouSel" runat="server" />
    年月（yyyy-MM）：<asp:TextBox ID="txtDate" runat="server" />
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<h4><asp:Label ID="lblCaption" runat="server" /></h4>
<asp:Table ID="tbList" runat="server" CssClass="nomargin" GridLines="Both" />
