<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>用户名：</td><td><asp:TextBox ID="uid" runat="server" /></td></tr>
            <tr><td>密　码：</td><td><asp:TextBox ID="pwd" runat="server" TextMode="Password" /></td></tr>
            <tr>
                <td colspan="2">
                    <asp:ImageButton ID="btnRun" runat="server" ImageUrl="images/login.svg" AlternateText="登录" OnClick="btnRun_Click" />
                    <asp:ImageButton ID="btnCancel" runat="server" ImageUrl="images/reset.svg" AlternateText="重置" OnClick="btnCancel_Click" />
                </td>
            </tr>
        </table>
        <asp:Panel ID="panMsg" runat="server" Visible="false"><asp:Label ID="lblMsg" runat="server" /></asp:Panel>
    </form>
</body>
</html>
