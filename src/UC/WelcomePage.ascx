<%@ Control Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.UC.WelcomePage" %>
<h3>欢迎使用要事日记管理平台</h3>
<asp:Panel ID="panZDAdd" runat="server" Visible="false"><a href="?act=zdpost">填写中队要事日记</a></asp:Panel>
<asp:Panel ID="panDDAdd" runat="server" Visible="false"><a href="?act=ddpost">填写大队要事日记</a></asp:Panel>
<asp:Panel ID="panZhiDAdd" runat="server" Visible="false"><a href="?act=zidpost">填写支队要事周记</a></asp:Panel>
<asp:Panel ID="panMyButian" runat="server" Visible="false">
    <h4>已通过审核的补录申请</h4>
    <table class="nomargin" border="0" cellpadding="0" cellspacing="0">
        <tr><td class="tabletitlebg">补填日期</td><td class="tabletitlebg">补填期限</td><td class="tabletitlebg">操作</td></tr>
        <asp:Repeater ID="myVerifyButians" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("BuTime", "{0:yyyy-MM-dd}") %></td>
                    <td><%# Eval("StartTime", "{0:yyyy-MM-dd HH:mm:ss}") %> 至 <%# Eval("EndTime", "{0:yyyy-MM-dd HH:mm:ss}") %></td>
                    <td><a href="?act=<%# (bool)Eval("IsZhidui") ? "zidpost&amp;year=" + Eval("Year") + "&amp;zhou=" + Eval("Zhou") : (panDDAdd.Visible ? "ddpost" : "zdpost") + "&amp;rq=" + Eval("BuTime", "{0:yyyy-MM-dd}") %>">补填</a></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Panel>
<h4>要事日记填写说明</h4>
<asp:Label ID="lbltxsm" runat="server" />
