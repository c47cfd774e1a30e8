<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.zdprint" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>中队要事日记</title>
</head>
<body>
<h3><asp:Label ID="txtCap" runat="server" />中队要事日记</h3>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">日期</td><td><asp:Label ID="DateLabel" runat="server" /></td><td class="tabletitlebg">天气</td><td><asp:Label ID="WeatherLabel" runat="server" /></td><td class="tabletitlebg">中队值班领导</td><td><asp:Label ID="SquadronLeaderLabel" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">人员</td><td class="tabletitlebg">干部</td><td class="tabletitlebg">战士</td><td class="tabletitlebg">合同制消防员</td><td class="tabletitlebg">合计</td></tr>
    <tr><td class="tabletitlebg">编制人数</td><td><asp:Label ID="SquadReturnedCount" runat="server" /></td><td><asp:Label ID="SquadTotalCount" runat="server" /></td><td>--</td><td><asp:Label ID="Label67" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:Label ID="NcoReturnedCount" runat="server" /></td><td><asp:Label ID="NcoTotalCount" runat="server" /></td><td><asp:Label ID="NcoSpecialExpense" runat="server" /></td><td><asp:Label ID="Label71" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗人数</td><td><asp:Label ID="SoldierReturnedCount" runat="server" /></td><td><asp:Label ID="SoldierTotalCount" runat="server" /></td><td><asp:Label ID="SoldierSpecialExpense" runat="server" /></td><td><asp:Label ID="Label76" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">操课</td><td class="tabletitlebg">内容</td><td class="tabletitlebg">应到人数</td><td class="tabletitlebg">实到人数</td><td class="tabletitlebg">到课率</td></tr>
    <tr><td class="tabletitlebg">早操</td><td><asp:Label ID="RegularEnrolled" runat="server" /></td><td><asp:Label ID="RegularExpectedCount" runat="server" /></td><td><asp:Label ID="RegularActualCount" runat="server" /></td><td><asp:Label ID="RegularAttendanceRate" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">上午</td><td><asp:Label ID="GuardEnrolled" runat="server" /></td><td><asp:Label ID="GuardExpectedCount" runat="server" /></td><td><asp:Label ID="GuardActualCount" runat="server" /></td><td><asp:Label ID="GuardAttendanceRate" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">下午</td><td><asp:Label ID="ReserveEnrolled" runat="server" /></td><td><asp:Label ID="ReserveExpectedCount" runat="server" /></td><td><asp:Label ID="ReserveActualCount" runat="server" /></td><td><asp:Label ID="ReserveAttendanceRate" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">晚上</td><td><asp:Label ID="ClericalEnrolled" runat="server" /></td><td><asp:Label ID="wsydrs" runat="server" /></td><td><asp:Label ID="ClericalActualCount" runat="server" /></td><td><asp:Label ID="ClericalAttendanceRate" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">公差勤务</td><td><asp:Label ID="ExtraNotesLabel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">人员和装备变动</td><td><asp:Label ID="PersonnelSummary" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">外勤执勤</td><td><asp:Label ID="OutdoorDutyRoster" runat="server" /></td></tr>
</table>
<h4>查铺查哨</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">检查人</td><td class="tabletitlebg">时间</td><td class="tabletitlebg">检查情况</td></tr>
    <asp:Repeater ID="CadreRecordsRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("jcr")) %></td><td><%# Eval("sj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# HttpUtility.HtmlEncode(Eval("jcqk")) %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable1" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">交接班</td><td class="tabletitlebg">交班人</td><td class="tabletitlebg">接班人</td><td class="tabletitlebg">交接时间</td><td class="tabletitlebg">交接情况</td></tr>
    <tr><td class="tabletitlebg">干部</td><td><asp:Label ID="GbHandoverGiver" runat="server" /></td><td><asp:Label ID="GbHandoverReceiver" runat="server" /></td><td><asp:Label ID="GbHandoverTime" runat="server" /></td><td><asp:Label ID="GbHandoverStatus" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">班长</td><td><asp:Label ID="BzHandoverGiver" runat="server" /></td><td><asp:Label ID="BzHandoverReceiver" runat="server" /></td><td><asp:Label ID="BzHandoverTime" runat="server" /></td><td><asp:Label ID="BzHandoverStatus" runat="server" /></td></tr>
</table>
<h4>临时来队亲属</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">官兵姓名</td><td class="tabletitlebg">亲属姓名</td><td class="tabletitlebg">关系</td><td class="tabletitlebg">来队时间</td><td class="tabletitlebg">离队时间</td></tr>
    <asp:Repeater ID="TempRelativesRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("gbxm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("qsxm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("gx")) %></td><td><%# Eval("laidsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("lidsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable2" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">病号处理情况</td><td><asp:Label ID="CorrectionStatus" runat="server" /></td></tr>
</table>
<h4>请假外出</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">姓名</td><td class="tabletitlebg">职务</td><td class="tabletitlebg">事由</td><td class="tabletitlebg">时数或天数</td><td class="tabletitlebg">准假(部门)人</td><td class="tabletitlebg">离队时间</td><td class="tabletitlebg">归队时间</td><td class="tabletitlebg">超(误)假时(天)数</td></tr>
    <asp:Repeater ID="FamilyVisitRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("xm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("zw")) %></td><td><%# HttpUtility.HtmlEncode(Eval("sy")) %></td><td><%# Eval("sjts") %><%# HttpUtility.HtmlEncode(Eval("sjtsunit")) %></td><td><%# HttpUtility.HtmlEncode(Eval("pzr")) %></td><td><%# Eval("ldsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("gdsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("cjss") %><%# HttpUtility.HtmlEncode(Eval("cjssunit")) %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable3" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:Label ID="ItemNoticeLabel" runat="server" /></td></tr>
</table>
</body>
</html>
