<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.DDPostPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<script type="text/javascript" src="js/diary.js"></script>
<asp:Panel ID="panDDPost" runat="server">
<h3><asp:Label ID="LabJGmessage" runat="server" />大队要事日记</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div class="txsm"><%# HttpUtility.HtmlEncode(_set.txsm).Replace("\n", "<br/>") %></div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td class="tabletitlebg">日期</td><td><asp:TextBox ID="rq" runat="server" ReadOnly="true" /></td>
        <td class="tabletitlebg">天气</td><td><asp:TextBox ID="tq" runat="server" /></td>
        <td class="tabletitlebg">大队带班领导</td><td><asp:TextBox ID="dddbld" runat="server" /></td>
    </tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">编制人数</td><td colspan="3"><asp:TextBox ID="bzrs" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:TextBox ID="syrs" runat="server" /></td><td class="tabletitlebg">文职雇员</td><td><asp:TextBox ID="sywzgy" runat="server" /></td><td class="tabletitlebg">合计</td><td><asp:Label ID="syrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗在位人数</td><td><asp:TextBox ID="zgzwrs" runat="server" /></td><td class="tabletitlebg">文职雇员</td><td><asp:TextBox ID="zgzwwzgy" runat="server" /></td><td class="tabletitlebg">合计</td><td><asp:Label ID="zgzwrshj" runat="server" /></td></tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">交接班</td><td class="tabletitlebg">交班人</td><td class="tabletitlebg">接班人</td><td class="tabletitlebg">交接时间（yyyy-MM-dd HH:mm:ss）</td><td class="tabletitlebg">交接情况</td></tr>
    <tr>
        <td class="tabletitlebg">领导</td>
        <td><asp:TextBox ID="ldjiaobz" runat="server" /></td><td><asp:TextBox ID="ldjiebz" runat="server" /></td>
        <td><asp:TextBox ID="ldjjsj" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})" /></td>
        <td><asp:TextBox ID="ldjjqk" runat="server" TextMode="MultiLine" Rows="2" /></td>
    </tr>
    <tr>
        <td class="tabletitlebg">干部</td>
        <td><asp:TextBox ID="gbjiaobz" runat="server" /></td><td><asp:TextBox ID="gbjiebz" runat="server" /></td>
        <td><asp:TextBox ID="gbjjsj" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})" /></td>
        <td><asp:TextBox ID="gbjjqk" runat="server" TextMode="MultiLine" Rows="2" /></td>
    </tr>
</table>
<h4>查铺查哨</h4>
<asp:Label ID="lblCpcs" runat="server" />
<h4>请假外出</h4>
<asp:Label ID="lblQjwc" runat="server" />
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">消防监督业务工作</td><td><asp:TextBox ID="xfjdywgz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">执勤训练</td><td><asp:TextBox ID="zqxl" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">灭火救援</td><td><asp:TextBox ID="mhjy" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">队伍管理教育工作</td><td><asp:TextBox ID="dwgljygz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:TextBox ID="sjtzqtzysx" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
</table>
<asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" />
</asp:Panel>
