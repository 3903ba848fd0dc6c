<%@ Page Title="Theo dõi giảng viên" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="TheoDoiGiangVien.aspx.cs" Inherits="BigSchool.TheoDoiGiangVien" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Theo dõi giảng viên</h2>
    <asp:Panel ID="pnTimKiem" runat="server">
        <asp:DropDownList ID="dlGiangVien" runat="server" />
        <asp:Button ID="btnTimKiem" runat="server" Text="Tìm kiếm" OnClick="btnTimKiem_Click" />
    </asp:Panel>
    <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" OnRowCommand="GV_RowCommand">
        <Columns>
            <asp:BoundField DataField="MaGiangVien" HeaderText="Mã giảng viên" />
            <asp:BoundField DataField="HoTen" HeaderText="Họ tên" />
            <asp:BoundField DataField="Email" HeaderText="Email" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnTheoDoi" runat="server" Text="Theo dõi" CommandName="dangky" CommandArgument='<%# Eval("ID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
