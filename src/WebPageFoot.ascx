<%@ Control Language="C#" AutoEventWireup="true" Inherits="member_WebOt_WebPageFoot" %>
<div class="foot">Copyright &copy; <%: CoName %></div>
