<%@ Page Language="C#" AutoEventWireup="true" Inherits="stubs_Login" %>
<%-- Sign-in stand-in: the program's own sign-in pages are not in this code. --%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>登录</title></head>
<body>
    <p id="Message"><%: mMessage %></p>
    <form method="post" action="Login.aspx">
        用户名 <input type="text" name="UserId" />
        密码 <input type="password" name="Password" />
        <input type="submit" value="登录" />
    </form>
    <p><a href="../src/WebOt_FT_order.aspx?GameType=TM&amp;tmClassId=01&amp;TmTypeId=0101&amp;TmJe=10">特码</a></p>
</body>
</html>
