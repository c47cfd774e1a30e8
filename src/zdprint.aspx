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
    <tr><td class="tabletitlebg">日期</td><td><asp:Label ID="rq" runat="server" /></td><td class="tabletitlebg">天气</td><td><asp:Label ID="tq" runat="server" /></td><td class="tabletitlebg">中队值班领导</td><td><asp:Label ID="zdld" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">人员</td><td class="tabletitlebg">干部</td><td class="tabletitlebg">战士</td><td class="tabletitlebg">合同制消防员</td><td class="tabletitlebg">合计</td></tr>
    <tr><td class="tabletitlebg">编制人数</td><td><asp:Label ID="bzrsgb" runat="server" /></td><td><asp:Label ID="bzrszs" runat="server" /></td><td>--</td><td><asp:Label ID="bzrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:Label ID="syrsgb" runat="server" /></td><td><asp:Label ID="syrszs" runat="server" /></td><td><asp:Label ID="syrshtzxfy" runat="server" /></td><td><asp:Label ID="syrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗人数</td><td><asp:Label ID="zgrsgb" runat="server" /></td><td><asp:Label ID="zgrszs" runat="server" /></td><td><asp:Label ID="zgrshtzxfy" runat="server" /></td><td><asp:Label ID="zgrshj" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">操课</td><td class="tabletitlebg">内容</td><td class="tabletitlebg">应到人数</td><td class="tabletitlebg">实到人数</td><td class="tabletitlebg">到课率</td></tr>
    <tr><td class="tabletitlebg">早操</td><td><asp:Label ID="zclr" runat="server" /></td><td><asp:Label ID="zcydrs" runat="server" /></td><td><asp:Label ID="zcsdrs" runat="server" /></td><td><asp:Label ID="zcdkl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">上午</td><td><asp:Label ID="swlr" runat="server" /></td><td><asp:Label ID="swydrs" runat="server" /></td><td><asp:Label ID="swsdrs" runat="server" /></td><td><asp:Label ID="swdkl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">下午</td><td><asp:Label ID="xwlr" runat="server" /></td><td><asp:Label ID="xwydrs" runat="server" /></td><td><asp:Label ID="xwsdrs" runat="server" /></td><td><asp:Label ID="xwdkl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">晚上</td><td><asp:Label ID="wslr" runat="server" /></td><td><asp:Label ID="wsydrs" runat="server" /></td><td><asp:Label ID="wssdrs" runat="server" /></td><td><asp:Label ID="wsdkl" runat="server" /></td></tr>
</table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">公差勤务</td><td><asp:Label ID="gcqw" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">人员和装备变动</td><td><asp:Label ID="ryhzbbd" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">外勤执勤</td><td><asp:Label ID="wqzb" runat="server" /></td></tr>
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
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">交接班</td><td class="tabletitlebg">交班人</td><td class="tabletitlebg">接班人</td><td class="tabletitlebg">交接时间</td><td class="tabletitlebg">交接情况</td></tr>
    <tr><td class="tabletitlebg">干部</td><td><asp:Label ID="gbjiaob" runat="server" /></td><td><asp:Label ID="gbjieb" runat="server" /></td><td><asp:Label ID="gbjjsj" runat="server" /></td><td><asp:Label ID="gbjjqk" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">班长</td><td><asp:Label ID="bzjiaob" runat="server" /></td><td><asp:Label ID="bzjieb" runat="server" /></td><td><asp:Label ID="bzjjsj" runat="server" /></td><td><asp:Label ID="bzjjqk" runat="server" /></td></tr>
</table>
<h4>临时来队亲属</h4>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">官兵姓名</td><td class="tabletitlebg">亲属姓名</td><td class="tabletitlebg">关系</td><td class="tabletitlebg">来队时间</td><td class="tabletitlebg">离队时间</td></tr>
    <asp:Repeater ID="lsldqsRepeater" runat="server">
        <ItemTemplate>
            <tr><td><%# HttpUtility.HtmlEncode(Eval("gbxm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("qsxm")) %></td><td><%# HttpUtility.HtmlEncode(Eval("gx")) %></td><td><%# Eval("laidsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td><td><%# Eval("lidsj", "{0:yyyy-MM-dd HH:mm:ss}") %></td></tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Table ID="hidTable2" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">病号处理情况</td><td><asp:Label ID="bhclqk" runat="server" /></td></tr>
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
<asp:Table ID="hidTable3" runat="server" Visible="false" CssClass="nomargin"><asp:TableRow><asp:TableCell>无记录</asp:TableCell></asp:TableRow></asp:Table>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:Label ID="sjtzqtzysx" runat="server" /></td></tr>
</table>
</body>
</html>
