<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_WebOt_FT_order_9z" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>连码下注</title><script src="order.js"></script><style>.cont_hidden { display: none; }</style></head>
<body onload="Sum_Money()">
<form id="form1" runat="server">
    <p><%: mOtMessage %></p>
    <table>
        <tr><td>期数</td><td><span id="Labtmwinno" runat="server"></span></td>
            <td>会员</td><td><span id="LabUsername" runat="server"></span></td>
            <td>币种</td><td><span id="LabBzname" runat="server"></span></td>
            <td>可用信用</td><td><span id="Labxynd" runat="server"></span></td></tr>
    </table>
    <p><asp:Label ID="LabTzName" runat="server" /> 赔率 <asp:Label ID="LabPL" runat="server" /></p>
    <input type="hidden" id="ChipType" value="<%: mClassid + "," + mChipId %>" />
    <table id="TabChip" runat="server"></table>
    合计 <span id="SumMoney">0</span>
    <input type="hidden" id="WagerTxt" runat="server" />
    <input type="hidden" id="TxtButData" runat="server" />
    <asp:Button ID="ButOk" runat="server" Text="确定" OnClick="ButOk_Click" OnClientClick="return Wager_Fill(document.getElementById('ChipType').value);" />
</form>
</body>
</html>
