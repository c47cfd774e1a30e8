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
    <tr><td class="tabletitlebg">年份</td><td><asp:Label ID="txtyear" runat="server" /></td><td class="tabletitlebg">周次</td><td><asp:Label ID="WeekNumberLabel" runat="server" /></td><td class="tabletitlebg">支队值班干部</td><td><asp:Label ID="SquadDutyReturned" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">人员</td><td class="tabletitlebg">干部</td><td class="tabletitlebg">战士</td><td class="tabletitlebg">文职雇员</td><td class="tabletitlebg">合计</td></tr>
    <tr><td class="tabletitlebg">批准人数</td><td><asp:Label ID="ReturnedAssignedCount" runat="server" /></td><td><asp:Label ID="TotalAssignedCount" runat="server" /></td><td>--</td><td><asp:Label ID="AssignedSubtotal" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:Label ID="ReturnedOfficerCount" runat="server" /></td><td><asp:Label ID="TotalOfficerCount" runat="server" /></td><td><asp:Label ID="UnreturnedOfficerCount" runat="server" /></td><td><asp:Label ID="OfficerSubtotal" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗在位人数</td><td><asp:Label ID="ReturnedSeniorCount" runat="server" /></td><td><asp:Label ID="TotalSeniorCount" runat="server" /></td><td><asp:Label ID="UnreturnedSeniorCount" runat="server" /></td><td><asp:Label ID="SeniorSubtotal" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">日期</td><td class="tabletitlebg">带班领导</td><td class="tabletitlebg">指挥长</td><td class="tabletitlebg">指挥长助理</td><td class="tabletitlebg">交班讲评</td></tr>
    <tr><td class="tabletitlebg">星期一</td><td><asp:Label ID="Group1Rating" runat="server" /></td><td><asp:Label ID="Group1Value" runat="server" /></td><td><asp:Label ID="Group1ValueCategory" runat="server" /></td><td><asp:Label ID="Group1HealthNote" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期二</td><td><asp:Label ID="Group2Rating" runat="server" /></td><td><asp:Label ID="Group2Value" runat="server" /></td><td><asp:Label ID="Group2ValueCategory" runat="server" /></td><td><asp:Label ID="Group2HealthNote" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期三</td><td><asp:Label ID="Group3Rating" runat="server" /></td><td><asp:Label ID="Group3Value" runat="server" /></td><td><asp:Label ID="Group3ValueCategory" runat="server" /></td><td><asp:Label ID="Group3HealthNote" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期四</td><td><asp:Label ID="Group4Rating" runat="server" /></td><td><asp:Label ID="Group4Value" runat="server" /></td><td><asp:Label ID="Group4ValueCategory" runat="server" /></td><td><asp:Label ID="Group4HealthNote" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期五</td><td><asp:Label ID="Group5Rating" runat="server" /></td><td><asp:Label ID="Group5Value" runat="server" /></td><td><asp:Label ID="Group5ValueCategory" runat="server" /></td><td><asp:Label ID="Group5HealthNote" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期六</td><td><asp:Label ID="Group6Rating" runat="server" /></td><td><asp:Label ID="Group6Value" runat="server" /></td><td><asp:Label ID="Group6ValueCategory" runat="server" /></td><td><asp:Label ID="Group6HealthNote" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">星期日</td><td><asp:Label ID="Group7Rating" runat="server" /></td><td><asp:Label ID="Group7Value" runat="server" /></td><td><asp:Label ID="Group7ValueCategory" runat="server" /></td><td><asp:Label ID="Group7HealthNote" runat="server" /></td></tr>
</table>
<h4>请假外出</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">姓名</td><td class="tabletitlebg">职务</td><td class="tabletitlebg">事由</td><td class="tabletitlebg">时数或天数</td><td class="tabletitlebg">准假(部门)人</td><td class="tabletitlebg">离队时间</td><td class="tabletitlebg">归队时间</td><td class="tabletitlebg">超(误)假时(天)数</td></tr>
    <asp:Repeater ID="RegulationRecordsRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("xm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("zw")) %></td><td><%# HttpUtility.HtmlEncode(Eval("sy")) %></td><td><%# Eval("sjts") %><%# HttpUtility.HtmlEncode(Eval("sjtsunit")) %></td><td><%# HttpUtility.HtmlEncode(Eval("pzr")) %></td><td><%# Eval("ldsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("gdsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("cjss") %><%# HttpUtility.HtmlEncode(Eval("cjssunit")) %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable1" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">支队一周主要工作</td><td><asp:Label ID="SquadronDutyStatus" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">司令部一周主要工作</td><td><asp:Label ID="ServiceWorkStatus" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">政治处一周主要工作</td><td><asp:Label ID="RegularDutyStatus" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">后勤处一周主要工作</td><td><asp:Label ID="ReserveDutyStatus" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">防火处一周主要工作</td><td><asp:Label ID="ReturnDutyStatus" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:Label ID="TimedNoticeLabel" runat="server" /></td></tr>
</table>
</body>
</html>
