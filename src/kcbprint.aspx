<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOVIO.Web.kcbprint" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>周课程表</title>
</head>
<body>
<h3><asp:Label ID="labJGName" runat="server" />周课程表</h3>
<table class="nomargin" border="1" cellpadding="0" cellspacing="0">
    <tr><td class="tabletitlebg">星期</td><td class="tabletitlebg">项目</td><td class="tabletitlebg">时间</td><td class="tabletitlebg">内容</td><td class="tabletitlebg">地点</td><td class="tabletitlebg">组织人</td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期一</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x1zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x1ks1" runat="server" /></td><td><asp:Label ID="x1cklr1" runat="server" /></td><td><asp:Label ID="x1ckdd1" runat="server" /></td><td><asp:Label ID="x1ckzzr1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="x1ks2" runat="server" /></td><td><asp:Label ID="x1cklr2" runat="server" /></td><td><asp:Label ID="x1ckdd2" runat="server" /></td><td><asp:Label ID="x1ckzzr2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="x1ks3" runat="server" /></td><td><asp:Label ID="x1cklr3" runat="server" /></td><td><asp:Label ID="x1ckdd3" runat="server" /></td><td><asp:Label ID="x1ckzzr3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="x1ks4" runat="server" /></td><td><asp:Label ID="x1cklr4" runat="server" /></td><td><asp:Label ID="x1ckdd4" runat="server" /></td><td><asp:Label ID="x1ckzzr4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x1kwhdlr" runat="server" /></td><td><asp:Label ID="x1kwhddd" runat="server" /></td><td><asp:Label ID="x1kwhdzzr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期二</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x2zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x2ks1" runat="server" /></td><td><asp:Label ID="x2cklr1" runat="server" /></td><td><asp:Label ID="x2ckdd1" runat="server" /></td><td><asp:Label ID="x2ckzzr1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="x2ks2" runat="server" /></td><td><asp:Label ID="x2cklr2" runat="server" /></td><td><asp:Label ID="x2ckdd2" runat="server" /></td><td><asp:Label ID="x2ckzzr2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="x2ks3" runat="server" /></td><td><asp:Label ID="x2cklr3" runat="server" /></td><td><asp:Label ID="x2ckdd3" runat="server" /></td><td><asp:Label ID="x2ckzzr3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="x2ks4" runat="server" /></td><td><asp:Label ID="x2cklr4" runat="server" /></td><td><asp:Label ID="x2ckdd4" runat="server" /></td><td><asp:Label ID="x2ckzzr4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x2kwhdlr" runat="server" /></td><td><asp:Label ID="x2kwhddd" runat="server" /></td><td><asp:Label ID="x2kwhdzzr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期三</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x3zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x3ks1" runat="server" /></td><td><asp:Label ID="x3cklr1" runat="server" /></td><td><asp:Label ID="x3ckdd1" runat="server" /></td><td><asp:Label ID="x3ckzzr1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="x3ks2" runat="server" /></td><td><asp:Label ID="x3cklr2" runat="server" /></td><td><asp:Label ID="x3ckdd2" runat="server" /></td><td><asp:Label ID="x3ckzzr2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="x3ks3" runat="server" /></td><td><asp:Label ID="x3cklr3" runat="server" /></td><td><asp:Label ID="x3ckdd3" runat="server" /></td><td><asp:Label ID="x3ckzzr3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="x3ks4" runat="server" /></td><td><asp:Label ID="x3cklr4" runat="server" /></td><td><asp:Label ID="x3ckdd4" runat="server" /></td><td><asp:Label ID="x3ckzzr4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x3kwhdlr" runat="server" /></td><td><asp:Label ID="x3kwhddd" runat="server" /></td><td><asp:Label ID="x3kwhdzzr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期四</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x4zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x4ks1" runat="server" /></td><td><asp:Label ID="x4cklr1" runat="server" /></td><td><asp:Label ID="x4ckdd1" runat="server" /></td><td><asp:Label ID="x4ckzzr1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="x4ks2" runat="server" /></td><td><asp:Label ID="x4cklr2" runat="server" /></td><td><asp:Label ID="x4ckdd2" runat="server" /></td><td><asp:Label ID="x4ckzzr2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="x4ks3" runat="server" /></td><td><asp:Label ID="x4cklr3" runat="server" /></td><td><asp:Label ID="x4ckdd3" runat="server" /></td><td><asp:Label ID="x4ckzzr3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="x4ks4" runat="server" /></td><td><asp:Label ID="x4cklr4" runat="server" /></td><td><asp:Label ID="x4ckdd4" runat="server" /></td><td><asp:Label ID="x4ckzzr4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x4kwhdlr" runat="server" /></td><td><asp:Label ID="x4kwhddd" runat="server" /></td><td><asp:Label ID="x4kwhdzzr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期五</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x5zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x5ks1" runat="server" /></td><td><asp:Label ID="x5cklr1" runat="server" /></td><td><asp:Label ID="x5ckdd1" runat="server" /></td><td><asp:Label ID="x5ckzzr1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="x5ks2" runat="server" /></td><td><asp:Label ID="x5cklr2" runat="server" /></td><td><asp:Label ID="x5ckdd2" runat="server" /></td><td><asp:Label ID="x5ckzzr2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="x5ks3" runat="server" /></td><td><asp:Label ID="x5cklr3" runat="server" /></td><td><asp:Label ID="x5ckdd3" runat="server" /></td><td><asp:Label ID="x5ckzzr3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="x5ks4" runat="server" /></td><td><asp:Label ID="x5cklr4" runat="server" /></td><td><asp:Label ID="x5ckdd4" runat="server" /></td><td><asp:Label ID="x5ckzzr4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x5kwhdlr" runat="server" /></td><td><asp:Label ID="x5kwhddd" runat="server" /></td><td><asp:Label ID="x5kwhdzzr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="4">星期六</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x6zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x6ks1" runat="server" /></td><td><asp:Label ID="x6cklr1" runat="server" /></td><td><asp:Label ID="x6ckdd1" runat="server" /></td><td><asp:Label ID="x6ckzzr1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="x6ks2" runat="server" /></td><td><asp:Label ID="x6cklr2" runat="server" /></td><td><asp:Label ID="x6ckdd2" runat="server" /></td><td><asp:Label ID="x6ckzzr2" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x6kwhdlr" runat="server" /></td><td><asp:Label ID="x6kwhddd" runat="server" /></td><td><asp:Label ID="x6kwhdzzr" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="3">星期日</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="x7zclr" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="x7ks1" runat="server" /></td><td><asp:Label ID="x7cklr1" runat="server" /></td><td><asp:Label ID="x7ckdd1" runat="server" /></td><td><asp:Label ID="x7ckzzr1" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="x7kwhdlr" runat="server" /></td><td><asp:Label ID="x7kwhddd" runat="server" /></td><td><asp:Label ID="x7kwhdzzr" runat="server" /></td></tr>
</table>
</body>
</html>
