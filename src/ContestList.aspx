<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ContestList.aspx.cs" Inherits="User_OrderForm_ContestList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的团购</title>
</head>
<body>
    <form id="form1" runat="server">
    <table border="1">
        <tr><th>商品图片</th><th>单位</th><th>市场价</th><th>零售价</th><th>团购价</th><th>状态</th><th>操作</th></tr>
        <asp:Repeater ID="cartinfo" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# getproimg(Eval("ProID").ToString()) %></td>
                    <td><%# getProUnit(Eval("ProID").ToString()) %></td>
                    <td><%# getjiage("1", Eval("ProID").ToString()) %></td>
                    <td><%# getjiage("2", Eval("ProID").ToString()) %></td>
                    <td><%# shijia(Eval("Price").ToString()) %></td>
                    <td><%# getprojia(Eval("Settle").ToString()) %></td>
                    <td><a href="ContestList.aspx?menu=del&cid=<%# Eval("ID") %>" onclick="return confirm('确定退出团购吗？');">退出团购</a></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    共<asp:Label ID="Allnum" runat="server" />件 每页<asp:Label ID="PageSize" runat="server" />件
    <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Prevpage" runat="server" />
    <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
    页次：<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageCount" runat="server" />页
    转到第<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" />页
    </form>
</body>
</html>
