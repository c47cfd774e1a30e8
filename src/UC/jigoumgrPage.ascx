<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.JigouMgrPage" %>
<h3>机构设置</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td valign="top"><asp:BulletedList ID="listJigous" runat="server" /></td>
        <td valign="top">
            <table class="nomargin" border="0" cellpadding="0" cellspacing="0">
                <tr><td class="tabletitlebg">上级机构</td><td><asp:DropDownList ID="dlParent" runat="server" /></td></tr>
                <tr>
                    <td class="tabletitlebg">机构类型</td>
                    <td>
                        <asp:DropDownList ID="jgType" runat="server">
                            <asp:ListItem Value="支队">支队</asp:ListItem>
                            <asp:ListItem Value="大队">大队</asp:ListItem>
                            <asp:ListItem Value="中队">中队</asp:ListItem>
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr><td class="tabletitlebg">机构名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
                <tr>
                    <td></td>
                    <td>
                        <asp:Button ID="btnSave" runat="server" Text="新增" OnClick="btnSave_Click" />
                        <asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除这个机构与其下属机构、用户吗？');" />
                        <a href="?act=jigoumgr">新增机构</a>
                    </td>
                </tr>
            </table>
        </td>
    </tr>
</table>
