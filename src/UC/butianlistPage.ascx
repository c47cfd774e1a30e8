<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.ButianListPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<h3>要事补录查询</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div>
    单位：<asp:DropDownList ID="jgSel" runat="server" />
    补填日期：<asp:TextBox ID="txtRQ" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd'})" />
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">选择</td><td class="tabletitlebg">单位</td><td class="tabletitlebg">补填日期</td><td class="tabletitlebg">申请时间</td><td class="tabletitlebg">状态</td></tr>
    <asp:Repeater ID="butianList" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="delids" value="<%# Eval("ID") %>" /></td>
                <td><%# HttpUtility.HtmlEncode(GetButianDanwei((int)Eval("jgid"))) %></td>
                <td><%# Eval("BuTime", "{0:yyyy-MM-dd}") %></td>
                <td><%# Eval("Publish", "{0:yyyy-MM-dd HH:mm:ss}") %></td>
                <td><%# (bool)Eval("IsEnd") ? "已补填" : (bool)Eval("IsVerify") ? "已通过审核" : Eval("NoVerify").ToString() != "" ? "未通过审核" : "等待审核" %></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Button ID="btnDel" runat="server" Text="删除所选" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除所选补录申请吗？');" />
<asp:Label ID="lblPager" runat="server" />
