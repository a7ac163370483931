<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_WebOt_randomball_sub" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>开奖</title><meta http-equiv="refresh" content="60" /></head>
<body>
    <div><%= mLabShow %></div>
    <div>
<% string[] mBalls = { mBallA, mBallB, mBallC, mBallD, mBallE, mBallF, mBall };
   for (int i = 0; i < int.Parse(mBallLenb); i++) { %>
        <span class="ball"><%: mBalls[i] %></span>
<% } %>
    </div>
</body>
</html>
