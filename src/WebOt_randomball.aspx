<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_WebOt_randomball" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>开奖</title></head>
<body>
    <iframe src="WebOt_randomball_sub.aspx?GameType=<%: HttpUtility.UrlEncode(Request.QueryString["GameType"]) %>" width="600" height="120" frameborder="0"></iframe>
</body>
</html>
