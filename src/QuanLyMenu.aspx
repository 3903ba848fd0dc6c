<%@ Page Title="Quản lý menu" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="QuanLyMenu.aspx.cs" Inherits="BigSchool.QuanLyMenu" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Quản lý menu</h2>
    <table>
        <tr><td>Tên menu</td><td><asp:TextBox ID="txtTenMenu" runat="server" /></td></tr>
        <tr><td>Menu cha</td><td><asp:DropDownList ID="dlParentID" runat="server" DataTextField="TenMenu" DataValueField="ID" />
            <asp:ImageButton ID="img" runat="server" AlternateText="Tải lại" OnClick="img_Click" /></td></tr>
        <tr><td>Link</td><td><asp:TextBox ID="txtLink" runat="server" /></td></tr>
        <tr><td>Vị trí</td><td><asp:TextBox ID="txtViTri" runat="server" /></td></tr>
        <tr><td>Trạng thái</td><td><asp:CheckBox ID="ckTrangThai" runat="server" Text="Hiển thị" /></td></tr>
    </table>
    <asp:Button ID="btnLuu" runat="server" Text="Lưu lại" OnClick="btnLuu_Click" />
    <asp:Button ID="btnNhapMoi" runat="server" Text="Nhập mới" OnClick="btnNhapMoi_Click" />
    <div id="div1" runat="server">
        <asp:Label ID="lbl1" runat="server" Text="Tên menu" />
        <asp:TextBox ID="txtTenMenuLoc" runat="server" />
        <asp:Label ID="Label1" runat="server" />
        <asp:Button ID="btnTimKiem" runat="server" Text="Tìm kiếm" OnClick="btnTimKiem_Click" />
    </div>
    <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" OnRowCommand="GV_RowCommand">
        <Columns>
            <asp:BoundField DataField="TenMenu" HeaderText="Tên menu" />
            <asp:BoundField DataField="Link" HeaderText="Link" />
            <asp:BoundField DataField="ViTri" HeaderText="Vị trí" />
            <asp:BoundField DataField="TrangThai" HeaderText="Trạng thái" />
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
