<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.JiluPage" %>
<h3>要事统计</h3>
<div>
    单位：<asp:DropDownList ID="jigouSel" runat="server" />
    年月（yyyy-MM）：<asp:TextBox ID="txtDate" runat="server" />
    <asp:RadioButtonList ID="modeSel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
        <asp:ListItem Value="0" Selected="True">月明细</asp:ListItem>
        <asp:ListItem Value="1">季报表</asp:ListItem>
    </asp:RadioButtonList>
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<h4><asp:Label ID="lblCaption" runat="server" /></h4>
<asp:Table ID="tbList" runat="server" CssClass="nomargin" GridLines="Both" />
