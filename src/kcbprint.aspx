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
    <tr><td class="tabletitlebg" rowspan="6">星期一</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section1Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section1Amount1" runat="server" /></td><td><asp:Label ID="Section1DepositIn1" runat="server" /></td><td><asp:Label ID="Section1DepositDue1" runat="server" /></td><td><asp:Label ID="Section1DepositTransfer1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="Section1Amount2" runat="server" /></td><td><asp:Label ID="Section1DepositIn2" runat="server" /></td><td><asp:Label ID="Section1DepositDue2" runat="server" /></td><td><asp:Label ID="Section1DepositTransfer2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="Section1Amount3" runat="server" /></td><td><asp:Label ID="Section1DepositIn3" runat="server" /></td><td><asp:Label ID="Section1DepositDue3" runat="server" /></td><td><asp:Label ID="Section1DepositTransfer3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="Section1Amount4" runat="server" /></td><td><asp:Label ID="Section1DepositIn4" runat="server" /></td><td><asp:Label ID="Section1DepositDue4" runat="server" /></td><td><asp:Label ID="Section1DepositTransfer4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section1KwhdIn" runat="server" /></td><td><asp:Label ID="Section1KwhdDue" runat="server" /></td><td><asp:Label ID="Section1KwhdTransfer" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期二</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section2Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section2Amount1" runat="server" /></td><td><asp:Label ID="Section2DepositIn1" runat="server" /></td><td><asp:Label ID="Section2DepositDue1" runat="server" /></td><td><asp:Label ID="Section2DepositTransfer1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="Section2Amount2" runat="server" /></td><td><asp:Label ID="Section2DepositIn2" runat="server" /></td><td><asp:Label ID="Section2DepositDue2" runat="server" /></td><td><asp:Label ID="Section2DepositTransfer2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="Section2Amount3" runat="server" /></td><td><asp:Label ID="Section2DepositIn3" runat="server" /></td><td><asp:Label ID="Section2DepositDue3" runat="server" /></td><td><asp:Label ID="Section2DepositTransfer3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="Section2Amount4" runat="server" /></td><td><asp:Label ID="Section2DepositIn4" runat="server" /></td><td><asp:Label ID="Section2DepositDue4" runat="server" /></td><td><asp:Label ID="Section2DepositTransfer4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section2KwhdIn" runat="server" /></td><td><asp:Label ID="Section2KwhdDue" runat="server" /></td><td><asp:Label ID="Section2KwhdTransfer" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期三</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section3Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section3Amount1" runat="server" /></td><td><asp:Label ID="Section3DepositIn1" runat="server" /></td><td><asp:Label ID="Section3DepositDue1" runat="server" /></td><td><asp:Label ID="Section3DepositTransfer1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="Section3Amount2" runat="server" /></td><td><asp:Label ID="Section3DepositIn2" runat="server" /></td><td><asp:Label ID="Section3DepositDue2" runat="server" /></td><td><asp:Label ID="Section3DepositTransfer2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="Section3Amount3" runat="server" /></td><td><asp:Label ID="Section3DepositIn3" runat="server" /></td><td><asp:Label ID="Section3DepositDue3" runat="server" /></td><td><asp:Label ID="Section3DepositTransfer3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="Section3Amount4" runat="server" /></td><td><asp:Label ID="Section3DepositIn4" runat="server" /></td><td><asp:Label ID="Section3DepositDue4" runat="server" /></td><td><asp:Label ID="Section3DepositTransfer4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section3KwhdIn" runat="server" /></td><td><asp:Label ID="Section3KwhdDue" runat="server" /></td><td><asp:Label ID="Section3KwhdTransfer" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期四</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section4Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section4Amount1" runat="server" /></td><td><asp:Label ID="Section4DepositIn1" runat="server" /></td><td><asp:Label ID="Section4DepositDue1" runat="server" /></td><td><asp:Label ID="Section4DepositTransfer1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="Section4Amount2" runat="server" /></td><td><asp:Label ID="Section4DepositIn2" runat="server" /></td><td><asp:Label ID="Section4DepositDue2" runat="server" /></td><td><asp:Label ID="Section4DepositTransfer2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="Section4Amount3" runat="server" /></td><td><asp:Label ID="Section4DepositIn3" runat="server" /></td><td><asp:Label ID="Section4DepositDue3" runat="server" /></td><td><asp:Label ID="Section4DepositTransfer3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="Section4Amount4" runat="server" /></td><td><asp:Label ID="Section4DepositIn4" runat="server" /></td><td><asp:Label ID="Section4DepositDue4" runat="server" /></td><td><asp:Label ID="Section4DepositTransfer4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section4KwhdIn" runat="server" /></td><td><asp:Label ID="Section4KwhdDue" runat="server" /></td><td><asp:Label ID="Section4KwhdTransfer" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="6">星期五</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section5Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section5Amount1" runat="server" /></td><td><asp:Label ID="Section5DepositIn1" runat="server" /></td><td><asp:Label ID="Section5DepositDue1" runat="server" /></td><td><asp:Label ID="Section5DepositTransfer1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="Section5Amount2" runat="server" /></td><td><asp:Label ID="Section5DepositIn2" runat="server" /></td><td><asp:Label ID="Section5DepositDue2" runat="server" /></td><td><asp:Label ID="Section5DepositTransfer2" runat="server" /></td></tr>
    <tr><td>第3课</td><td><asp:Label ID="Section5Amount3" runat="server" /></td><td><asp:Label ID="Section5DepositIn3" runat="server" /></td><td><asp:Label ID="Section5DepositDue3" runat="server" /></td><td><asp:Label ID="Section5DepositTransfer3" runat="server" /></td></tr>
    <tr><td>第4课</td><td><asp:Label ID="Section5Amount4" runat="server" /></td><td><asp:Label ID="Section5DepositIn4" runat="server" /></td><td><asp:Label ID="Section5DepositDue4" runat="server" /></td><td><asp:Label ID="Section5DepositTransfer4" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section5KwhdIn" runat="server" /></td><td><asp:Label ID="Section5KwhdDue" runat="server" /></td><td><asp:Label ID="Section5KwhdTransfer" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="4">星期六</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section6Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section6Amount1" runat="server" /></td><td><asp:Label ID="Section6DepositIn1" runat="server" /></td><td><asp:Label ID="Section6DepositDue1" runat="server" /></td><td><asp:Label ID="Section6DepositTransfer1" runat="server" /></td></tr>
    <tr><td>第2课</td><td><asp:Label ID="Section6Amount2" runat="server" /></td><td><asp:Label ID="Section6DepositIn2" runat="server" /></td><td><asp:Label ID="Section6DepositDue2" runat="server" /></td><td><asp:Label ID="Section6DepositTransfer2" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section6KwhdIn" runat="server" /></td><td><asp:Label ID="Section6KwhdDue" runat="server" /></td><td><asp:Label ID="Section6KwhdTransfer" runat="server" /></td></tr>
    <tr><td class="tabletitlebg" rowspan="3">星期日</td><td>早操</td><td></td><td colspan="3"><asp:Label ID="Section7Total" runat="server" /></td></tr>
    <tr><td>第1课</td><td><asp:Label ID="Section7Amount1" runat="server" /></td><td><asp:Label ID="Section7DepositIn1" runat="server" /></td><td><asp:Label ID="Section7DepositDue1" runat="server" /></td><td><asp:Label ID="Section7DepositTransfer1" runat="server" /></td></tr>
    <tr><td>课外活动</td><td></td><td><asp:Label ID="Section7KwhdIn" runat="server" /></td><td><asp:Label ID="Section7KwhdDue" runat="server" /></td><td><asp:Label ID="Section7KwhdTransfer" runat="server" /></td></tr>
</table>
</body>
</html>
