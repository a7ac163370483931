<%@ Page Language="C#" AutoEventWireup="true" Inherits="roul_lt_tw" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>规则说明</title></head>
<body>
    <div id="Roul_lt" runat="server"></div>
</body>
</html>
