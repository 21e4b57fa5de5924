<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PrintServer.aspx.cs" Inherits="User_PrintServer_PrintServer" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>印刷设计</title></head>
<body>
<form id="form1" runat="server">
<div>选择面：<asp:Label ID="Label1" runat="server" /></div>
<div>选择遮罩：<asp:Label ID="Label2" runat="server" /></div>
<div>文字：<input id="txtText" type="text" onchange="Preview()" /> 字体：<asp:DropDownList ID="ddlFontType" runat="server" onchange="Preview()" /> 比例：<%=bl %></div>
<asp:HiddenField ID="hfImg" runat="server" />
<asp:HiddenField ID="hfMack" runat="server" />
<iframe id="ifPreview" src="ShowPrint.aspx<%=Request.Url.Query %>" width="<%=w %>" height="<%=h %>"></iframe>
</form>
<script>
function $(id) { return document.getElementById(id); }
function SetBG(pic, mask, type) { $("hfImg").value = "0,1,0,0," + pic + ",0,0|"; SetMask(mask); }
function SetMask(mask) { $("hfMack").value = "0,2,0,0," + mask + ",0,0|"; Preview(); }
function Preview() { $("ifPreview").src = $("ifPreview").src; }
//交给ShowPrint.aspx合成的各项
function Items() { var text = $("txtText").value; return $("hfImg").value + (text ? "2,3,10,10," + text + "," + $("ddlFontType").value + ",20|" : "") + $("hfMack").value; }
</script>
</body>
</html>
