<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ImageList.aspx.cs" Inherits="User_PrintServer_ImageList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的印刷品</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="EGV" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanging="EGV_PageIndexChanging" OnRowCommand="EGV_RowCommand" EmptyDataText="暂无印刷品">
<Columns>
<asp:TemplateField HeaderText="印刷品"><ItemTemplate><a href="ShowImage.aspx?PID=<%#Eval("P_ID") %>"><img src="<%#Eval("P_PrintUrl") %>" width="100" /></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="时间" DataField="P_AddTime" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton runat="server" CommandName="del2" CommandArgument='<%#Eval("P_ID") %>' Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>
