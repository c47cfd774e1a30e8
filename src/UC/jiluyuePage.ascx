<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.JiluYuePage" %>
<h3>月录入情况明细表</h3>
<div>
    单位：<asp:DropDownList ID="jigouSel" runat="server" />
    月份（yyyy-MM）：<asp:TextBox ID="txtDate" runat="server" />
    <asp:RadioButtonList ID="modeSel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
        <asp:ListItem Value="0" Selected="True">全部日期</asp:ListItem>
        <asp:ListItem Value="1">只看未填写</asp:ListItem>
    </asp:RadioButtonList>
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<h4><asp:Label ID="lblCaption" runat="server" /></h4>
<asp:Table ID="tbList" runat="server" CssClass="nomargin" GridLines="Both" />
