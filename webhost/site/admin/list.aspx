<%@ Page Language="C#" Inherits="PageCommon.UserBackCommon" %>
<!DOCTYPE html>
<html>
<head><title>客户管理</title></head>
<body>
<% if (view) { %>
<div id="buttons"><%= operate_button %></div>
<table class="layui-table"><thead><tr><%= GetHeader("V_Customer", true) %></tr></thead></table>
<% } %>
</body>
</html>
