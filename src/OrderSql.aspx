<%@ Page Language="C#" AutoEventWireup="true" CodeFile="OrderSql.aspx.cs" Inherits="User_OrderSql" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>SQL订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <a href="AddOrderSql.aspx">添加SQL订单</a>
    <table border="1">
        <tr><th>ID</th><th>订单类型</th><th>返分会员</th><th>金额</th><th>添加时间</th><th>审核状态</th><th>执行状态</th><th>付款状态</th><th>操作</th></tr>
        <asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
            <ItemTemplate>
                <tr>
                    <td><%# Eval("ID") %></td>
                    <td><%# getOrderType(Eval("OrderType").ToString()) %></td>
                    <td><%# getUserName(Convert.ToInt32(Eval("PuserID"))) %></td>
                    <td><%# Eval("money", "{0:0.00}") %></td>
                    <td><%# Eval("AddTime") %></td>
                    <td><%# getStatus(Eval("Status").ToString()) %></td>
                    <td><%# getRunStatus(Eval("RunState").ToString()) %></td>
                    <td><%# getPayStatus(Eval("PayState").ToString()) %></td>
                    <td><a href="AddOrderSql.aspx?ID=<%# Eval("ID") %>">查看</a>
                        <asp:LinkButton ID="save" runat="server" CommandName="save" CommandArgument='<%# Eval("ID") %>'>下载SQL</asp:LinkButton></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    共<asp:Label ID="Allnum" runat="server" />条
    <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Prevpage" runat="server" />
    <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
    页次：<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageCount" runat="server" />页
    <asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" Width="30" />条/页
    转到第<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页
    </form>
</body>
</html>
