<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.zidpostPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<script type="text/javascript" src="js/diary.js"></script>
<asp:Panel ID="panZhiDPost" runat="server">
<h3><asp:Label ID="LabJGmessage" runat="server" />支队要事周记</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td class="tabletitlebg">年份</td><td><asp:TextBox ID="txtyear" runat="server" ReadOnly="true" /></td>
        <td class="tabletitlebg">周次</td><td><asp:TextBox ID="djz" runat="server" ReadOnly="true" /></td>
        <td class="tabletitlebg">支队值班干部</td><td><asp:TextBox ID="zdzbgb" runat="server" /></td>
    </tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">人员</td><td class="tabletitlebg">干部</td><td class="tabletitlebg">战士</td><td class="tabletitlebg">文职雇员</td><td class="tabletitlebg">合计</td></tr>
    <tr><td class="tabletitlebg">批准人数</td><td><asp:TextBox ID="gbpzrs" runat="server" /></td><td><asp:TextBox ID="zspzrs" runat="server" /></td><td>--</td><td><asp:Label ID="pzrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">实有人数</td><td><asp:TextBox ID="gbsyrs" runat="server" /></td><td><asp:TextBox ID="zssyrs" runat="server" /></td><td><asp:TextBox ID="wzgysyrs" runat="server" /></td><td><asp:Label ID="syrshj" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">在岗在位人数</td><td><asp:TextBox ID="gbzgzwrs" runat="server" /></td><td><asp:TextBox ID="zszgzwrs" runat="server" /></td><td><asp:TextBox ID="wzgyzgzwrs" runat="server" /></td><td><asp:Label ID="zgzwrshj" runat="server" /></td></tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">日期</td><td class="tabletitlebg">带班领导</td><td class="tabletitlebg">值班干部</td><td class="tabletitlebg">指挥长</td><td class="tabletitlebg">指挥长助理</td><td class="tabletitlebg">交班讲评</td></tr>
    <tr><td class="tabletitlebg">星期一</td><td><asp:TextBox ID="x1dbld" runat="server" /></td><td><asp:TextBox ID="x1zbgb" runat="server" /></td><td><asp:TextBox ID="x1zhz" runat="server" /></td><td><asp:TextBox ID="x1zhzzl" runat="server" /></td><td><asp:TextBox ID="x1jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
    <tr><td class="tabletitlebg">星期二</td><td><asp:TextBox ID="x2dbld" runat="server" /></td><td><asp:TextBox ID="x2zbgb" runat="server" /></td><td><asp:TextBox ID="x2zhz" runat="server" /></td><td><asp:TextBox ID="x2zhzzl" runat="server" /></td><td><asp:TextBox ID="x2jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
    <tr><td class="tabletitlebg">星期三</td><td><asp:TextBox ID="x3dbld" runat="server" /></td><td><asp:TextBox ID="x3zbgb" runat="server" /></td><td><asp:TextBox ID="x3zhz" runat="server" /></td><td><asp:TextBox ID="x3zhzzl" runat="server" /></td><td><asp:TextBox ID="x3jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
    <tr><td class="tabletitlebg">星期四</td><td><asp:TextBox ID="x4dbld" runat="server" /></td><td><asp:TextBox ID="x4zbgb" runat="server" /></td><td><asp:TextBox ID="x4zhz" runat="server" /></td><td><asp:TextBox ID="x4zhzzl" runat="server" /></td><td><asp:TextBox ID="x4jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
    <tr><td class="tabletitlebg">星期五</td><td><asp:TextBox ID="x5dbld" runat="server" /></td><td><asp:TextBox ID="x5zbgb" runat="server" /></td><td><asp:TextBox ID="x5zhz" runat="server" /></td><td><asp:TextBox ID="x5zhzzl" runat="server" /></td><td><asp:TextBox ID="x5jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
    <tr><td class="tabletitlebg">星期六</td><td><asp:TextBox ID="x6dbld" runat="server" /></td><td><asp:TextBox ID="x6zbgb" runat="server" /></td><td><asp:TextBox ID="x6zhz" runat="server" /></td><td><asp:TextBox ID="x6zhzzl" runat="server" /></td><td><asp:TextBox ID="x6jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
    <tr><td class="tabletitlebg">星期日</td><td><asp:TextBox ID="x7dbld" runat="server" /></td><td><asp:TextBox ID="x7zbgb" runat="server" /></td><td><asp:TextBox ID="x7zhz" runat="server" /></td><td><asp:TextBox ID="x7zhzzl" runat="server" /></td><td><asp:TextBox ID="x7jbjk" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
</table>
<h4>请假外出</h4>
<asp:Label ID="lblQjwc" runat="server" />
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">支队一周主要工作</td><td><asp:TextBox ID="zdyzzygz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">司令部一周主要工作</td><td><asp:TextBox ID="slbyzzygz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">政治处一周主要工作</td><td><asp:TextBox ID="zzcyzzygz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">后勤处一周主要工作</td><td><asp:TextBox ID="hqcyzzygz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">防火处一周主要工作</td><td><asp:TextBox ID="fhcyzzygz" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
    <tr><td class="tabletitlebg">上级通知及其他注意事项</td><td><asp:TextBox ID="sjtzzsjqtzssx" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></td></tr>
</table>
<asp:Button ID="BtnZhiDSave" runat="server" Text="保存" OnClick="BtnZhiDSave_Click" />
</asp:Panel>
