<%@ Page Title="Trang chủ" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="TrangChu.aspx.cs" Inherits="BigSchool.TrangChu" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Các khóa học</h2>
    <asp:ObjectDataSource ID="odsKhoaHoc" runat="server" TypeName="BigSchool.BigSchoolDBDataContext" SelectMethod="sp_KhoaHoc">
        <SelectParameters>
            <asp:Parameter Name="chuDe" Type="String" DefaultValue="" />
            <asp:Parameter Name="diaDiem" Type="String" DefaultValue="" />
            <asp:Parameter Name="hoTen" Type="String" DefaultValue="" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Repeater ID="rptKhoaHoc" runat="server" DataSourceID="odsKhoaHoc">
        <ItemTemplate>
            <p><a href='trangchitiet.aspx?ID=<%# Eval("ID") %>'><%# HttpUtility.HtmlEncode(Eval("ChuDe")) %></a>
                - <%# HttpUtility.HtmlEncode(Eval("HoTen")) %>, <%# HttpUtility.HtmlEncode(Eval("DiaDiem")) %>, <%# Eval("TuNgay", "{0:dd/MM/yyyy}") %></p>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
