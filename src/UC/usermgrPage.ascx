<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.UserMgrPage" %>
<h3>用户管理</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">所属机构</td><td><asp:DropDownList ID="dlJigou" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">用户组</td><td><asp:DropDownList ID="dlGroup" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">用户名</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">姓名</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">密码</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" />（修改时不填则不修改密码）</td></tr>
    <tr>
        <td></td>
        <td>
            <asp:Button ID="btnSave" runat="server" Text="新增" OnClick="btnSave_Click" />
            <asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除这个用户吗？');" />
            <a href="?act=usermgr">新增用户</a>
        </td>
    </tr>
</table>
<div>
    机构：<asp:DropDownList ID="searJigou" runat="server" />
    用户名：<asp:TextBox ID="sUsername" runat="server" />
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">用户名</td><td class="tabletitlebg">姓名</td><td class="tabletitlebg">所属机构</td></tr>
    <asp:Repeater ID="listUsers" runat="server">
        <ItemTemplate>
            <tr>
                <td><a href="?act=usermgr&amp;id=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Username")) %></a></td>
                <td><%# HttpUtility.HtmlEncode(Eval("Name")) %></td>
                <td><%# HttpUtility.HtmlEncode(GetJigouName((int)Eval("JigouID"))) %></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Label ID="lblPager" runat="server" />
