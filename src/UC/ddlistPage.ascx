<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.ddlistPage" %>
<script type="text/javascript" src="stubs/WdatePicker.js"></script>
<h3>大队要事查询</h3>
<asp:Panel ID="panMsg" runat="server"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
<div>
    单位：<asp:DropDownList ID="dlJigou" runat="server" />
    填写人：<asp:TextBox ID="txtName" runat="server" />
    日期：<asp:TextBox ID="txtTime" runat="server" onfocus="WdatePicker({dateFmt:'yyyy-MM-dd'})" />
    <asp:CheckBox ID="cbButian" runat="server" Text="只看补录" />
    <asp:Button ID="btnSear" runat="server" Text="查询" OnClick="btnSear_Click" />
</div>
<table class="nomargin" border="0" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">选择</td><td class="tabletitlebg">单位</td><td class="tabletitlebg">日期</td><td class="tabletitlebg">补录</td><td class="tabletitlebg">操作</td></tr>
    <asp:Repeater ID="zdysList" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="delids" value="<%# Eval("id") %>" /></td>
                <td><%# HttpUtility.HtmlEncode(GetJigou((int)Eval("jgid"))) %></td>
                <td><%# Eval("rq", "{0:yyyy-MM-dd}") %></td>
                <td><%# (bool)Eval("isbutian") ? "补录" : "--" %></td>
                <td><a href="ddprint.aspx?id=<%# Eval("id") %>" target="_blank">查看打印</a> <a href="?act=ddpost&amp;rq=<%# Eval("rq", "{0:yyyy-MM-dd}") %>&amp;jgid=<%# Eval("jgid") %>">填写页面</a></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
<asp:Button ID="btnDel" runat="server" Text="删除所选" OnClick="btnDel_Click" OnClientClick="return confirm('确定删除所选记录吗？');" />
<asp:Label ID="lblPager" runat="server" />
