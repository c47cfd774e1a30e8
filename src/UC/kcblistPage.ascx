<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.KCBListPage" %>
<h3>周课程表</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div>
    单位：<asp:DropDownList ID="dlJigou" runat="server" />
    年份：<asp:TextBox ID="txtYear" runat="server" />
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">选择</td><td class="tabletitlebg">单位</td><td class="tabletitlebg">年份</td><td class="tabletitlebg">周次</td><td class="tabletitlebg">填写日期</td><td class="tabletitlebg">操作</td></tr>
    <asp:Repeater ID="kcbList" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="delids" value="<%# Eval("id") %>" /></td>
                <td><%# HttpUtility.HtmlEncode(GetDanwei((int)Eval("jgid"))) %></td>
                <td><%# Eval("year") %></td>
                <td>第<%# Eval("djz") %>周</td>
                <td><%# Eval("xrrq", "{0:yyyy-MM-dd}") %></td>
                <td><a href="kcbprint.aspx?id=<%# Eval("id") %>" target="_blank">查看打印</a> <a href="?act=PostKCB&amp;jgid=<%# Eval("jgid") %>&amp;year=<%# Eval("year") %>&amp;zhou=<%# Eval("djz") %>">填写页面</a></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Button ID="btnDel" runat="server" Text="删除所选" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除所选课程表吗？');" />
<asp:Label ID="lblPager" runat="server" />
