<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.ButianSqPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<h3><asp:Label ID="labBT" runat="server" /></h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">补填日期（yyyy-MM-dd）</td><td><asp:TextBox ID="txtBuTime" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd',maxDate:'%y-%M-{%d-1}'})" /></td></tr>
    <tr><td class="tabletitlebg">申请理由</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交申请" OnClick="btnSubmit_Click" /></td></tr>
</table>
<h4>我的补录申请</h4>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">补填日期</td><td class="tabletitlebg">申请理由</td><td class="tabletitlebg">申请时间</td><td class="tabletitlebg">状态</td></tr>
    <asp:Repeater ID="butianList" runat="server">
        <ItemTemplate>
            <tr>
                <td><%# Eval("BuTime", "{0:yyyy-MM-dd}") %></td>
                <td><%# HttpUtility.HtmlEncode(Eval("Content")) %></td>
                <td><%# Eval("Publish", "{0:yyyy-MM-dd HH:mm:ss}") %></td>
                <td><%# GetButianLink((int)Eval("ID")) %></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Label ID="lblPager" runat="server" />
