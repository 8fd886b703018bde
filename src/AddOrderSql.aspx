<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddOrderSql.aspx.cs" Inherits="User_AddOrderSql" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>SQL订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><td>会员ID：</td><td><asp:Label ID="UserName" runat="server" /></td></tr>
        <tr><td>返分的会员ID：</td><td><asp:TextBox ID="PuserID" runat="server" AutoPostBack="true" OnTextChanged="PuserID_Changed" />
            <asp:Label ID="UserTip" runat="server" ForeColor="Red" Text="没有此会员！" /></td></tr>
        <tr><td>返分的会员名：</td><td><asp:TextBox ID="PuserName" runat="server" /></td></tr>
        <tr><td>金额：</td><td><asp:TextBox ID="money" runat="server" /></td></tr>
        <tr><td>订单类型：</td><td><asp:DropDownList ID="OrderType" runat="server">
            <asp:ListItem Value="1" Selected="True">新开返利</asp:ListItem>
            <asp:ListItem Value="2">消费上报</asp:ListItem>
        </asp:DropDownList></td></tr>
        <tr><td>SQL语句：</td><td><asp:TextBox ID="Sqlstr" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="remark" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" /></td></tr>
    </table>
    <a href="OrderSql.aspx">返回SQL订单</a>
    </form>
</body>
</html>
