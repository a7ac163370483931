<%@ Control Language="C#" AutoEventWireup="true" Inherits="member_WebOt_Web_PageFootCont" %>
<div class="foot_cont"><%: CoName %> 版权所有</div>
