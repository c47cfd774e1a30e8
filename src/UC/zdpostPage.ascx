<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.zdpostPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<script type="text/javascript" src="js/diary.js"></script>
<h3><asp:Label ID="LabJGmessage" runat="server" />中队要事日记</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div class="txsm"><%# HttpUtility.HtmlEncode(_set.txsm).Replace("\n", "<br/>") %></div>
<div><a href="?act=PostKCB&amp;year=<%# year %>&amp;zhou=<%# zhou %>">本周（<%# year %>年第<%# zhou %>周）课程表</a></div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td class="tabletitlebg">日期</td><td><asp:TextBox ID="rq" runat="server" ReadOnly="true" /></td>
        <td class="tabletitlebg">天气</td><td><asp:TextBox ID="tq" runat="server" /></td>
        <td class="tabletitlebg">中队值班领导</td><td><asp:TextBox ID="zdld" runat="server" /></td>
    </tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">人员</td><td class="tabletitlebg">干部</td><td class="tabletitlebg">战士</td><td class="tabletitlebg">合同制消防员</td><td class="tabletitlebg">合计</td></tr>
    <tr><td class="tabletitlebg">编制人数</td><td><asp:TextBox ID="bzrsgb" runat="server" /></td><td><asp:TextBox ID="bzrszs" runat="server" /></td><td>--</td><td><asp:Label ID="bzrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:TextBox ID="syrsgb" runat="server" /></td><td><asp:TextBox ID="syrszs" runat="server" /></td><td><asp:TextBox ID="syrshtzxfy" runat="server" /></td><td><asp:Label ID="syrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗人数</td><td><asp:TextBox ID="zgrsgb" runat="server" /></td><td><asp:TextBox ID="zgrszs" runat="server" /></td><td><asp:TextBox ID="zgrshtzxfy" runat="server" /></td><td><asp:Label ID="zgrshj" runat="server" /></td></tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">操课</td><td class="tabletitlebg">内容</td><td class="tabletitlebg">应到人数</td><td class="tabletitlebg">实到人数</td><td class="tabletitlebg">到课率</td></tr>
    <tr><td class="tabletitlebg">早操</td><td><asp:TextBox ID="zclr" runat="server" /></td><td><asp:TextBox ID="zcydrs" runat="server" /></td><td><asp:TextBox ID="zcsdrs" runat="server" /></td><td><asp:Label ID="zcdkl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">上午</td><td><asp:TextBox ID="swlr" runat="server" /></td><td><asp:TextBox ID="swydrs" runat="server" /></td><td><asp:TextBox ID="swsdrs" runat="server" /></td><td><asp:Label ID="swdkl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">下午</td><td><asp:TextBox ID="xwlr" runat="server" /></td><td><asp:TextBox ID="xwydrs" runat="server" /></td><td><asp:TextBox ID="xwsdrs" runat="server" /></td><td><asp:Label ID="xwdkl" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">晚上</td><td><asp:TextBox ID="wslr" runat="server" /></td><td><asp:TextBox ID="wsydrs" runat="server" /></td><td><asp:TextBox ID="wssdrs" runat="server" /></td><td><asp:Label ID="wsdkl" runat="server" /></td></tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">公差勤务</td><td><asp:TextBox ID="gcqw" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">人员和装备变动</td><td><asp:TextBox ID="ryhzbbd" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">外勤执勤</td><td><asp:TextBox ID="wqzb" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
</table>
<h4>查铺查哨</h4>
<asp:Label ID="lblCpcs" runat="server" />
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">交接班</td><td class="tabletitlebg">交班人</td><td class="tabletitlebg">接班人</td><td class="tabletitlebg">交接时间（yyyy-MM-dd HH:mm:ss）</td><td class="tabletitlebg">交接情况</td></tr>
    <tr>
        <td class="tabletitlebg">干部</td>
        <td><asp:TextBox ID="gbjiaob" runat="server" /></td><td><asp:TextBox ID="gbjieb" runat="server" /></td>
        <td><asp:TextBox ID="gbjjsj" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})" /></td>
        <td><asp:TextBox ID="gbjjqk" runat="server" TextMode="MultiLine" Rows="2" /></td>
    </tr>
    <tr>
        <td class="tabletitlebg">班长</td>
        <td><asp:TextBox ID="bzjiaob" runat="server" /></td><td><asp:TextBox ID="bzjieb" runat="server" /></td>
        <td><asp:TextBox ID="bzjjsj" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})" /></td>
        <td><asp:TextBox ID="bzjjqk" runat="server" TextMode="MultiLine" Rows="2" /></td>
    </tr>
</table>
<h4>临时来队亲属</h4>
<asp:Label ID="lblLsldqs" runat="server" />
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">病号处理情况</td><td><asp:TextBox ID="bhclqk" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
</table>
<h4>请假外出</h4>
<asp:Label ID="lblQjwc" runat="server" />
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:TextBox ID="sjtzqtzysx" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
