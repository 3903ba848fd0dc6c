<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="loginadmin.aspx.cs" Inherits="BigSchool.LoginAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đăng nhập quản trị</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h2>Đăng nhập quản trị</h2>
        <p>Tài khoản: <asp:TextBox ID="txtUserName" runat="server" /></p>
        <p>Mật khẩu: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnDangNhap" runat="server" Text="Đăng nhập" OnClick="btnDangNhap_Click" /></p>
        <h3>Quên mật khẩu</h3>
        <p>Email: <asp:TextBox ID="txtEmail" runat="server" /> <asp:Button ID="btnGui" runat="server" Text="Gửi" OnClick="btnGui_Click" /></p>
    </form>
</body>
</html>
