<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_WebOt_WebPropertyShow" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>属性</title></head>
<body>
    <p>属性说明</p>
</body>
</html>
