<%@ Page Title="Quản trị" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="TrangChuAdmin.aspx.cs" Inherits="BigSchool.TrangChuAdmin" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <ul>
        <li><a href="QuanLyMenu.aspx">Quản lý menu</a></li>
        <li><a href="QuanLyKhoaHoc.aspx">Quản lý khóa học</a></li>
        <li><a href="QuanLyGiangVien.aspx">Quản lý giảng viên</a></li>
        <li><a href="QuanLyHocVien.aspx">Quản lý học viên</a></li>
    </ul>
</asp:Content>
