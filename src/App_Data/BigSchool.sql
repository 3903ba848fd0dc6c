-- BigSchool's schema, for SQLite; the start command makes App_Data/BigSchool.db from it when missing.
CREATE TABLE tblTaiKhoan (ID uniqueidentifier PRIMARY KEY, TaiKhoan nvarchar(50), MatKhau nvarchar(100), IDNguoiDung uniqueidentifier);
CREATE TABLE tblMenu (ID integer PRIMARY KEY AUTOINCREMENT, TenMenu nvarchar(200), ParentID int, Link nvarchar(500), ViTri float, TrangThai int);
CREATE TABLE tblKhoaHoc (ID uniqueidentifier PRIMARY KEY, ChuDe nvarchar(500), TuNgay datetime, DenNgay datetime, DiaDiem nvarchar(500), NoiDung ntext, IDGiangVien uniqueidentifier NOT NULL, KinhPhi decimal(18, 0), NgayTao datetime, NguoiTao nvarchar(50));
CREATE TABLE tblGiangVien (ID uniqueidentifier PRIMARY KEY, MaGiangVien nvarchar(50), HoTen nvarchar(200), NgaySinh datetime, GioiTinh int, DiaChi nvarchar(500), Email nvarchar(200), DienThoai nvarchar(50));
CREATE TABLE tblHocVien (ID uniqueidentifier PRIMARY KEY, MaHocVien nvarchar(50), HoTen nvarchar(200), NgaySinh datetime, GioiTinh int, DiaChi nvarchar(500), Email nvarchar(200), DienThoai nvarchar(50));
CREATE TABLE tblTheoDoiGiangVien (ID uniqueidentifier PRIMARY KEY, IDGiangVien uniqueidentifier, IDHocVien uniqueidentifier);
CREATE TABLE tblDangKy (ID uniqueidentifier PRIMARY KEY, IDKhoaHoc uniqueidentifier, IDHocVien uniqueidentifier, NgayTao datetime);
-- The administrator: admin / admin123 (MatKhau is the MD5 that ConvertMD5 gives).
INSERT INTO tblTaiKhoan VALUES ('6f1c2b8e-3a4d-4e5f-9a1b-2c3d4e5f6a7b', 'admin', '01-92-02-3A-7B-BD-73-25-05-16-F0-69-DF-18-B5-00', NULL);
