<%@ Page Title="Quản lý học viên" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="QuanLyHocVien.aspx.cs" Inherits="BigSchool.QuanLyHocVien" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Quản lý học viên</h2>
    <table>
        <tr><td>Mã học viên</td><td><asp:TextBox ID="txtMaHocVien" runat="server" /></td></tr>
        <tr><td>Họ tên</td><td><asp:TextBox ID="txtHoTen" runat="server" /></td></tr>
        <tr><td>Ngày sinh (dd/MM/yyyy)</td><td><asp:TextBox ID="txtNgaySinh" runat="server" /></td></tr>
        <tr><td>Giới tính</td><td><asp:DropDownList ID="dlGioiTinh" runat="server">
            <asp:ListItem Text="--Chọn giới tính--" Value="" />
            <asp:ListItem Text="Nam" Value="1" />
            <asp:ListItem Text="Nữ" Value="0" />
        </asp:DropDownList></td></tr>
        <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
        <tr><td>Điện thoại</td><td><asp:TextBox ID="txtDienThoai" runat="server" /></td></tr>
        <tr><td>Địa chỉ</td><td><asp:TextBox ID="txtDiaChi" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnLuu" runat="server" Text="Lưu lại" OnClick="btnLuu_Click" />
    <asp:Button ID="btnNhapMoi" runat="server" Text="Nhập mới" OnClick="btnNhapMoi_Click" />
    <p>
        <asp:DropDownList ID="dlHocVienLoc" runat="server" />
        <asp:Button ID="btnTimKiem" runat="server" Text="Tìm kiếm" OnClick="btnTimKiem_Click" />
    </p>
    <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" OnRowCommand="GV_RowCommand">
        <Columns>
            <asp:BoundField DataField="MaHocVien" HeaderText="Mã học viên" />
            <asp:BoundField DataField="HoTen" HeaderText="Họ tên" />
            <asp:BoundField DataField="NgaySinh" HeaderText="Ngày sinh" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="Email" HeaderText="Email" />
            <asp:BoundField DataField="DienThoai" HeaderText="Điện thoại" />
            <asp:BoundField DataField="DiaChi" HeaderText="Địa chỉ" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnSua" runat="server" Text="Sửa" CommandName="select" CommandArgument='<%# Eval("ID") %>' />
                    <asp:Button ID="btnXoa" runat="server" Text="Xóa" CommandName="del" CommandArgument='<%# Eval("ID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnFirst" runat="server" Text="Trang đầu" OnClick="btnFirst_Click" />
    <asp:Button ID="btnPre" runat="server" Text="Trang trước" OnClick="btnPre_Click" />
    <asp:Button ID="btnNext" runat="server" Text="Trang sau" OnClick="btnNext_Click" />
    <asp:HiddenField ID="hdID" runat="server" />
    <asp:HiddenField ID="hdPage" runat="server" />
</asp:Content>
