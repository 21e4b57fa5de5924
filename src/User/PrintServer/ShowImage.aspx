<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ShowImage.aspx.cs" Inherits="User_PrintServer_ShowImage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>查看印刷品</title></head>
<body>
<img src="<%=ImgUrl %>" />
<table><tr><td id="tdUp" runat="server"></td><td id="tdDown" runat="server"></td></tr></table>
</body>
</html>
