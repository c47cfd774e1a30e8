<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.ddprint" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>大队要事日记</title>
</head>
<body>
<h3><asp:Label ID="LabJGmessage" runat="server" />大队要事日记</h3>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">日期</td><td><asp:Label ID="RecordDateLabel" runat="server" /></td><td class="tabletitlebg">天气</td><td><asp:Label ID="WeatherLabel" runat="server" /></td><td class="tabletitlebg">大队带班领导</td><td><asp:Label ID="labddld" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">编制人数</td><td><asp:Label ID="AuthorizedCountLabel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:Label ID="syrs" runat="server" /></td><td class="tabletitlebg">文职雇员</td><td><asp:Label ID="sywzgy" runat="server" /></td><td class="tabletitlebg">合计</td><td><asp:Label ID="ActualTotalLabel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗在位人数</td><td><asp:Label ID="OnDutyCountLabel" runat="server" /></td><td class="tabletitlebg">文职雇员</td><td><asp:Label ID="zgzwwzgy" runat="server" /></td><td class="tabletitlebg">合计</td><td><asp:Label ID="OnDutyTotalLabel" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">交接班</td><td class="tabletitlebg">交班人</td><td class="tabletitlebg">接班人</td><td class="tabletitlebg">交接时间</td><td class="tabletitlebg">交接情况</td></tr>
    <tr><td class="tabletitlebg">领导</td><td><asp:Label ID="ldjiaobz" runat="server" /></td><td><asp:Label ID="ldjiebz" runat="server" /></td><td><asp:Label ID="LeaderHandoverTimeLabel" runat="server" /></td><td><asp:Label ID="LeaderHandoverStatusLabel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">干部</td><td><asp:Label ID="gbjiaobz" runat="server" /></td><td><asp:Label ID="gbjiebz" runat="server" /></td><td><asp:Label ID="OfficerHandoverTimeLabel" runat="server" /></td><td><asp:Label ID="OfficerHandoverStatusLabel" runat="server" /></td></tr>
</table>
<h4>查铺查哨</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">检查人</td><td class="tabletitlebg">时间</td><td class="tabletitlebg">检查情况</td></tr>
    <asp:Repeater ID="cpcsRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("jcr")) %></td><td><%# Eval("sj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# HttpUtility.HtmlEncode(Eval("jcqk")) %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable1" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<h4>请假外出</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">姓名</td><td class="tabletitlebg">职务</td><td class="tabletitlebg">事由</td><td class="tabletitlebg">时数或天数</td><td class="tabletitlebg">准假(部门)人</td><td class="tabletitlebg">离队时间</td><td class="tabletitlebg">归队时间</td><td class="tabletitlebg">超(误)假时(天)数</td></tr>
    <asp:Repeater ID="qjwcRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("xm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("zw")) %></td><td><%# HttpUtility.HtmlEncode(Eval("sy")) %></td><td><%# Eval("sjts") %><%# HttpUtility.HtmlEncode(Eval("sjtsunit")) %></td><td><%# HttpUtility.HtmlEncode(Eval("pzr")) %></td><td><%# Eval("ldsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("gdsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("cjss") %><%# HttpUtility.HtmlEncode(Eval("cjssunit")) %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable2" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">消防监督业务工作</td><td><asp:Label ID="FireInspectionLabel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">执勤训练</td><td><asp:Label ID="zqxl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">灭火救援</td><td><asp:Label ID="mhjy" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">队伍管理教育工作</td><td><asp:Label ID="dwgljygz" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:Label ID="ReceivedNoticeLabel" runat="server" /></td></tr>
</table>
</body>
</html>
