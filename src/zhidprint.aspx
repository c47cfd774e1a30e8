<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.zhidprint" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>支队要事周记</title>
</head>
<body>
<h3><asp:Label ID="LabJGmessage" runat="server" />支队要事周记</h3>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">年份</td><td><asp:Label ID="txtyear" runat="server" /></td><td class="tabletitlebg">周次</td><td><asp:Label ID="djz" runat="server" /></td><td class="tabletitlebg">支队值班干部</td><td><asp:Label ID="zdzbgb" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">人员</td><td class="tabletitlebg">干部</td><td class="tabletitlebg">战士</td><td class="tabletitlebg">文职雇员</td><td class="tabletitlebg">合计</td></tr>
    <tr><td class="tabletitlebg">批准人数</td><td><asp:Label ID="gbpzrs" runat="server" /></td><td><asp:Label ID="zspzrs" runat="server" /></td><td>--</td><td><asp:Label ID="pzrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:Label ID="gbsyrs" runat="server" /></td><td><asp:Label ID="zssyrs" runat="server" /></td><td><asp:Label ID="wzgysyrs" runat="server" /></td><td><asp:Label ID="syrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗在位人数</td><td><asp:Label ID="gbzgzwrs" runat="server" /></td><td><asp:Label ID="zszgzwrs" runat="server" /></td><td><asp:Label ID="wzgyzgzwrs" runat="server" /></td><td><asp:Label ID="zgzwrshj" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">日期</td><td class="tabletitlebg">带班领导</td><td class="tabletitlebg">指挥长</td><td class="tabletitlebg">指挥长助理</td><td class="tabletitlebg">交班讲评</td></tr>
    <tr><td class="tabletitlebg">星期一</td><td><asp:Label ID="x1dbld" runat="server" /></td><td><asp:Label ID="x1zhz" runat="server" /></td><td><asp:Label ID="x1zhzzl" runat="server" /></td><td><asp:Label ID="x1jbjk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期二</td><td><asp:Label ID="x2dbld" runat="server" /></td><td><asp:Label ID="x2zhz" runat="server" /></td><td><asp:Label ID="x2zhzzl" runat="server" /></td><td><asp:Label ID="x2jbjk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期三</td><td><asp:Label ID="x3dbld" runat="server" /></td><td><asp:Label ID="x3zhz" runat="server" /></td><td><asp:Label ID="x3zhzzl" runat="server" /></td><td><asp:Label ID="x3jbjk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期四</td><td><asp:Label ID="x4dbld" runat="server" /></td><td><asp:Label ID="x4zhz" runat="server" /></td><td><asp:Label ID="x4zhzzl" runat="server" /></td><td><asp:Label ID="x4jbjk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期五</td><td><asp:Label ID="x5dbld" runat="server" /></td><td><asp:Label ID="x5zhz" runat="server" /></td><td><asp:Label ID="x5zhzzl" runat="server" /></td><td><asp:Label ID="x5jbjk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期六</td><td><asp:Label ID="x6dbld" runat="server" /></td><td><asp:Label ID="x6zhz" runat="server" /></td><td><asp:Label ID="x6zhzzl" runat="server" /></td><td><asp:Label ID="x6jbjk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期日</td><td><asp:Label ID="x7dbld" runat="server" /></td><td><asp:Label ID="x7zhz" runat="server" /></td><td><asp:Label ID="x7zhzzl" runat="server" /></td><td><asp:Label ID="x7jbjk" runat="server" /></td></tr>
</table>
<h4>请假外出</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">姓名</td><td class="tabletitlebg">职务</td><td class="tabletitlebg">事由</td><td class="tabletitlebg">时数或天数</td><td class="tabletitlebg">准假(部门)人</td><td class="tabletitlebg">离队时间</td><td class="tabletitlebg">归队时间</td><td class="tabletitlebg">超(误)假时(天)数</td></tr>
    <asp:Repeater ID="qjwcRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("xm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("zw")) %></td><td><%# HttpUtility.HtmlEncode(Eval("sy")) %></td><td><%# Eval("sjts") %><%# HttpUtility.HtmlEncode(Eval("sjtsunit")) %></td><td><%# HttpUtility.HtmlEncode(Eval("pzr")) %></td><td><%# Eval("ldsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("gdsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("cjss") %><%# HttpUtility.HtmlEncode(Eval("cjssunit")) %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable1" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">支队一周主要工作</td><td><asp:Label ID="zdyzzygz" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">司令部一周主要工作</td><td><asp:Label ID="slbyzzygz" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">政治处一周主要工作</td><td><asp:Label ID="zzcyzzygz" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">后勤处一周主要工作</td><td><asp:Label ID="hqcyzzygz" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">防火处一周主要工作</td><td><asp:Label ID="fhcyzzygz" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:Label ID="sjtzzsjqtzssx" runat="server" /></td></tr>
</table>
</body>
</html>
