<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>要事日记管理平台</title>
</head>
<body>
    <div>
        欢迎您，<asp:Label ID="lblGuest" runat="server" />（<asp:Label ID="lblJigou" runat="server" /> / <asp:Label ID="lblUG" runat="server" />）
        <a href="?act=EditPwd">修改密码</a> <a href="?act=exit">退出</a>
    </div>
    <div id="menu"><asp:Label ID="lblMenu" runat="server" /></div>
    <form id="form1" runat="server">
        <asp:Panel ID="panDsp" runat="server" />
    </form>
    <asp:Label ID="lblDebug" runat="server" />
</body>
</html>
