<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_WebOt_lt_header" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>彩种</title></head>
<body>
    <div id="TmLine" runat="server"><a href="../App/select_lt.aspx?GameType=TM" target="main">特码</a></div>
    <div id="D3Line" runat="server"><a href="../App/select_lt.aspx?GameType=D3" target="main">3D</a></div>
    <div id="P3Line" runat="server"><a href="../App/select_lt.aspx?GameType=P3" target="main">排列3</a></div>
</body>
</html>
