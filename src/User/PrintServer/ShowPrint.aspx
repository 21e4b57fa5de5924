<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ShowPrint.aspx.cs" Inherits="User_PrintServer_ShowPrint" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>印刷预览</title></head>
<body style="margin:0">
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" /><br />
<asp:Label ID="Label2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:HiddenField ID="hfImg" runat="server" />
</form>
<script>
//取设计页的各项，合成一次（在表单之后，__EVENTVALIDATION已有）
if (document.getElementById("hfImg").value == "" && parent != window && parent.Items) { document.getElementById("hfImg").value = parent.Items(); document.forms[0].submit(); }
function shoImg(print) { parent.location = "ImageList.aspx"; }
</script>
</body>
</html>
