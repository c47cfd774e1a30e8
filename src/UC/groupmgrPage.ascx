<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.GroupMgrPage" %>
<h3>用户组权限管理</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">组名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">申请要事补录</td><td><asp:CheckBox ID="cbBuTian" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">审核要事补录</td><td><asp:CheckBox ID="cbBuTianMgr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">审核支队要事补录</td><td><asp:CheckBox ID="cbZhiDuiButianMgr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">查询要事补录</td><td><asp:CheckBox ID="cbButianList" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">删除要事补录</td><td><asp:CheckBox ID="cbDelButian" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写大队要事日记</td><td><asp:CheckBox ID="cbPostDaDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">查询大队要事</td><td><asp:CheckBox ID="cbListDaDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">删除大队要事</td><td><asp:CheckBox ID="cbDDPostDel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写中队要事日记</td><td><asp:CheckBox ID="cbPostZhongDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">查询中队要事</td><td><asp:CheckBox ID="cbListZhongDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">删除中队要事</td><td><asp:CheckBox ID="cbZDPostDel" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写支队要事周记</td><td><asp:CheckBox ID="cbPostZhiDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">查询支队要事</td><td><asp:CheckBox ID="cbListZhiDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">删除支队要事</td><td><asp:CheckBox ID="cbDelZhiDui" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">统计</td><td><asp:CheckBox ID="cbTongJi" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">录入情况统计</td><td><asp:CheckBox ID="cbJiluInfo" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">查看操作日志</td><td><asp:CheckBox ID="cbOpLog" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">删除操作日志</td><td><asp:CheckBox ID="cbDelOpLog" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写周课程表</td><td><asp:CheckBox ID="cbPostKCB" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">查询周课程表</td><td><asp:CheckBox ID="cbListKCB" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写说明修改</td><td><asp:CheckBox ID="cbAppSetMgr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">用户组权限管理</td><td><asp:CheckBox ID="cbGroupMgr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">机构设置</td><td><asp:CheckBox ID="cbJigouMgr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">用户管理</td><td><asp:CheckBox ID="cbUserMgr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">节假日值班用户</td><td><asp:CheckBox ID="cbIsHR" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">值班开始时（点）</td><td><asp:TextBox ID="txtSHR" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">值班结束时（点）</td><td><asp:TextBox ID="txtEHR" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写课程表的星期（0为星期日，1-6为星期一至六）</td><td><asp:TextBox ID="txtPostKCBDay" runat="server" /></td></tr>
    <tr><td class="tabletitlebg">填写支队周记的星期（0为星期日，1-6为星期一至六）</td><td><asp:TextBox ID="txtPostZhiDuiDay" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="新增" OnClick="btnSave_Click" /> <a href="?act=groupmgr">新增用户组</a></td></tr>
</table>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">选择</td><td class="tabletitlebg">组名称</td></tr>
    <asp:Repeater ID="userGroups" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="delids" value="<%# Eval("ID") %>" /></td>
                <td><a href="?act=groupmgr&amp;id=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Button ID="btnDel" runat="server" Text="删除所选（与其用户）" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除所选用户组与其下属用户吗？');" />
