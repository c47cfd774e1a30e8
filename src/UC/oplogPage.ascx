<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.OpLogPage" %>
<h3>操作日志</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div>
    姓名：<asp:TextBox ID="txtNameKey" runat="server" />
    内容：<asp:TextBox ID="txtContentKey" runat="server" />
    机构：<asp:DropDownList ID="dlJigou" runat="server" />
    日期：<asp:TextBox ID="txtTime" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd'})" />
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td class="tabletitlebg">选择</td>
        <td class="tabletitlebg">用户ID</td>
        <td class="tabletitlebg">内容</td>
        <td class="tabletitlebg">时间</td>
    </tr>
    <asp:Repeater ID="logList" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="delids" value="<%# Eval("ID") %>" /></td>
                <td><%# Eval("UserInfoID") %></td>
                <td><%# HttpUtility.HtmlEncode(Eval("Content")) %></td>
                <td><%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm:ss}") %></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Button ID="btnDel" runat="server" Text="删除所选" OnClick="btnDel_Click" />
<asp:Label ID="lblPager" runat="server" />
