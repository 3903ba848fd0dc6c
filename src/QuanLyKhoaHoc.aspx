<%@ Page Title="Quản lý khóa học" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="QuanLyKhoaHoc.aspx.cs" Inherits="BigSchool.QuanLyKhoaHoc" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Quản lý khóa học</h2>
    <table>
        <tr><td>Chủ đề</td><td><asp:TextBox ID="txtChuDe" runat="server" /></td></tr>
        <tr><td>Địa điểm</td><td><asp:TextBox ID="txtDiaDiem" runat="server" /></td></tr>
        <tr><td>Nội dung</td><td><asp:TextBox ID="txtNoiDung" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>Kinh phí</td><td><asp:TextBox ID="txtKinhPhi" runat="server" /></td></tr>
        <tr><td>Giảng viên</td><td><asp:DropDownList ID="dlGiangVien" runat="server" /></td></tr>
        <tr><td>Ngày bắt đầu (dd/MM/yyyy)</td><td><asp:TextBox ID="txtNgayBatDau" runat="server" /></td></tr>
        <tr><td>Ngày kết thúc (dd/MM/yyyy)</td><td><asp:TextBox ID="txtNgayKetThuc" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btnLuu" runat="server" Text="Lưu lại" OnClick="btnLuu_Click" />
    <asp:Button ID="btnNhapMoi" runat="server" Text="Nhập mới" OnClick="btnNhapMoi_Click" />
    <p>
        <asp:DropDownList ID="dlChuDe" runat="server" />
        <asp:DropDownList ID="dlDiaDiem" runat="server" />
        <asp:DropDownList ID="dlGiangVienLoc" runat="server" />
        <asp:Button ID="btnTimKiem" runat="server" Text="Tìm kiếm" OnClick="btnTimKiem_Click" />
    </p>
    <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" OnRowCommand="GV_RowCommand">
        <Columns>
            <asp:BoundField DataField="ChuDe" HeaderText="Chủ đề" />
            <asp:BoundField DataField="TuNgay" HeaderText="Từ ngày" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="DenNgay" HeaderText="Đến ngày" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="DiaDiem" HeaderText="Địa điểm" />
            <asp:BoundField DataField="KinhPhi" HeaderText="Kinh phí" />
            <asp:BoundField DataField="HoTen" HeaderText="Giảng viên" />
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
