<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_WebOt_FT_order" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>下注</title><script src="order.js"></script></head>
<body onload="Sum_Money()">
<form id="form1" runat="server">
    <p><%: mOtMessage %></p>
    <table>
        <tr><td>期数</td><td><span id="Labtmwinno" runat="server"></span></td>
            <td>会员</td><td><span id="LabUsername" runat="server"></span></td>
            <td>币种</td><td><span id="LabBzname" runat="server"></span></td>
            <td>可用信用</td><td><span id="Labxynd" runat="server"></span></td></tr>
    </table>
    <table id="TabChip" runat="server"><tr><td>号码</td><td>名称</td><td>赔率</td><td>金额</td></tr></table>
    合计 <span id="SumMoney">0</span>
    <input type="hidden" id="WagerTxt" runat="server" />
    <input type="hidden" id="TxtButData" runat="server" />
    <asp:Button ID="ButOk" runat="server" Text="确定" OnClick="ButOk_Click" OnClientClick="return Wager_Fill('');" />
</form>
</body>
</html>
