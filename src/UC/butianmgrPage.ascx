<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.ButianMgrPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<h3>审核要事补录</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<asp:Panel ID="panNewInfo" runat="server">请在下面的列表中选择一条补录申请进行审核。</asp:Panel>
<asp:Panel ID="dspPan" runat="server">
    <table class="nomargin" border="0" cellpadding="0" cellspacing="0">
        <tr><td class="tabletitlebg">补填日期</td><td><asp:Label ID="lblBuTime" runat="server" /></td></tr>
        <tr><td class="tabletitlebg">申请时间</td><td><asp:Label ID="lblPublish" runat="server" /></td></tr>
        <tr><td class="tabletitlebg">申请理由</td><td><asp:Label ID="txtContent" runat="server" /></td></tr>
        <tr><td class="tabletitlebg">通过审核</td><td><input type="checkbox" name="cbIsVerify" value="true" <%# _isVerify ? "checked=\"checked\"" : "" %> /></td></tr>
        <tr><td class="tabletitlebg">补填开始时间</td><td><asp:TextBox ID="txtStartTime" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})" /></td></tr>
        <tr><td class="tabletitlebg">补填结束时间</td><td><asp:TextBox ID="txtEndTime" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd HH:mm:ss'})" />（与开始时间相隔5分钟至一天）</td></tr>
        <tr><td class="tabletitlebg">未通过原因</td><td><asp:TextBox ID="txtNoVerify" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
        <tr><td class="tabletitlebg">已补填结束</td><td><asp:CheckBox ID="cbIsEnd" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="提交审核" OnClick="btnSave_Click" /></td></tr>
    </table>
</asp:Panel>
<h4>待审核的补录申请</h4>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">单位</td><td class="tabletitlebg">补填日期</td><td class="tabletitlebg">申请时间</td><td class="tabletitlebg">操作</td></tr>
    <asp:Repeater ID="butianList" runat="server">
        <ItemTemplate>
            <tr>
                <td><%# HttpUtility.HtmlEncode(GetButianDanwei((int)Eval("UserInfoID"))) %></td>
                <td><%# Eval("BuTime", "{0:yyyy-MM-dd}") %></td>
                <td><%# Eval("Publish", "{0:yyyy-MM-dd HH:mm:ss}") %></td>
                <td><a href="?act=butianmgr&amp;id=<%# Eval("ID") %>">审核</a></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Label ID="lblPager" runat="server" />
