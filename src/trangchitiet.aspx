<%@ Page Title="Chi tiết khóa học" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="trangchitiet.aspx.cs" Inherits="BigSchool.trangchitiet" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rptChiTiet" runat="server">
        <ItemTemplate>
            <h2><%# HttpUtility.HtmlEncode(Eval("ChuDe")) %></h2>
            <p><%# HttpUtility.HtmlEncode(Eval("NoiDung")) %></p>
            <p>Kinh phí: <%# Eval("KinhPhi") %></p>
            <p>Địa điểm: <%# HttpUtility.HtmlEncode(Eval("DiaDiem")) %></p>
            <p>Thời gian: <%# Eval("TuNgay", "{0:dd/MM/yyyy}") %> - <%# Eval("DenNgay", "{0:dd/MM/yyyy}") %></p>
            <p>Giảng viên: <%# HttpUtility.HtmlEncode(Eval("HoTen")) %></p>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Button ID="btnDangKy" runat="server" Text="Đăng ký" OnClick="btnDangKy_Click" />
</asp:Content>
