<%@ Page Title="Thông tin tài khoản" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="ThongtinTaiKhoan.aspx.cs" Inherits="BigSchool.ThongtinTaiKhoan" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="pnTimKiem" runat="server">
        <h2>Khóa học đã đăng ký</h2>
        <asp:GridView ID="GVDK" runat="server" AutoGenerateColumns="false" OnRowCommand="GVDK_RowCommand">
            <Columns>
                <asp:BoundField DataField="ChuDe" HeaderText="Chủ đề" />
                <asp:BoundField DataField="TuNgay" HeaderText="Từ ngày" DataFormatString="{0:dd/MM/yyyy}" />
                <asp:BoundField DataField="DenNgay" HeaderText="Đến ngày" DataFormatString="{0:dd/MM/yyyy}" />
                <asp:BoundField DataField="DiaDiem" HeaderText="Địa điểm" />
                <asp:BoundField DataField="NgayTao" HeaderText="Ngày đăng ký" DataFormatString="{0:dd/MM/yyyy}" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnHuy" runat="server" Text="Hủy đăng ký" CommandName="huy" CommandArgument='<%# Eval("ID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <h2>Giảng viên đang theo dõi</h2>
        <asp:GridView ID="GVTD" runat="server" AutoGenerateColumns="false" OnRowCommand="GVTD_RowCommand">
            <Columns>
                <asp:BoundField DataField="MaGiangVien" HeaderText="Mã giảng viên" />
                <asp:BoundField DataField="HoTen" HeaderText="Họ tên" />
                <asp:BoundField DataField="Email" HeaderText="Email" />
                <asp:BoundField DataField="DienThoai" HeaderText="Điện thoại" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnBoTheoDoi" runat="server" Text="Bỏ theo dõi" CommandName="botheodoi" CommandArgument='<%# Eval("ID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:Content>
