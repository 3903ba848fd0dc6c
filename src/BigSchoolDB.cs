/*
 * Maps seven tables to plain classes through LINQ to SQL attributes and exposes them as Table
 * properties on one DataContext, which sends every query through a StandInConnection built from
 * the BigSchoolConnectionString setting. The menu method returns a deferred IQueryable, so it runs
 * only when the caller enumerates it and needs the context still alive. The other sp_ methods
 * join, filter and call ToList at once, handing back anonymous rows typed as bare IEnumerable
 * whose columns a caller can reach only by property name, as data binding does.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using SqlServerStandIn;

namespace BigSchool
{
    public partial class BigSchoolDBDataContext : DataContext
    {
        /// <summary>
        /// If the config has no entry of that name, the indexer gives null and reading
        /// ConnectionString on it throws, so a missing setting fails as soon as the context is
        /// built.
        /// </summary>
        public BigSchoolDBDataContext()
            : base(new StandInConnection(ConfigurationManager.ConnectionStrings["BigSchoolConnectionString"].ConnectionString))
        {
        }

        /// <summary>
        /// Queries written against these properties are translated to SQL and sent when they are
        /// enumerated, not when the property is read.
        /// </summary>
        public Table<tblTaiKhoan> tblTaiKhoans { get { return GetTable<tblTaiKhoan>(); } }
        public Table<tblMenu> tblMenus { get { return GetTable<tblMenu>(); } }
        public Table<tblKhoaHoc> tblKhoaHocs { get { return GetTable<tblKhoaHoc>(); } }
        public Table<tblGiangVien> tblGiangViens { get { return GetTable<tblGiangVien>(); } }
        public Table<tblHocVien> tblHocViens { get { return GetTable<tblHocVien>(); } }
        public Table<tblTheoDoiGiangVien> tblTheoDoiGiangViens { get { return GetTable<tblTheoDoiGiangVien>(); } }
        public Table<tblDangKy> tblDangKies { get { return GetTable<tblDangKy>(); } }

        // Page "page" (from 1) of "pageSize" menus whose name contains "tenMenu".
        public IQueryable<tblMenu> sp_Menu_Loadgrid(string tenMenu, int? page, int? pageSize)
        {
            // Ordering by ID before Skip gives every page the same order, so consecutive pages
            // neither repeat nor miss rows; page 2 with pageSize 10 skips (2 - 1) * 10 = 10 rows
            // and takes rows 11 to 20. A null page or pageSize throws when .Value is read.
            return tblMenus.Where(x => x.TenMenu.Contains(tenMenu)).OrderBy(x => x.ID)
                .Skip((page.Value - 1) * pageSize.Value).Take(pageSize.Value);
        }

        // Courses with their lecturer's name; each non-empty argument filters.
        public IEnumerable sp_KhoaHoc(string chuDe, string diaDiem, string hoTen)
        {
            // This is an inner join, so a course whose IDGiangVien matches no lecturer row is left
            // out of every result.
            var ds = from x in tblKhoaHocs
                     join p in tblGiangViens on x.IDGiangVien equals p.ID
                     select new { x.ID, x.ChuDe, x.TuNgay, x.DenNgay, x.DiaDiem, x.NoiDung, x.KinhPhi, p.HoTen };
            // Each filter narrows the one before it, so several given arguments combine with AND,
            // and each compares for exact equality; null or empty leaves that column unfiltered.
            if (!string.IsNullOrEmpty(chuDe)) ds = ds.Where(x => x.ChuDe == chuDe);
            if (!string.IsNullOrEmpty(diaDiem)) ds = ds.Where(x => x.DiaDiem == diaDiem);
            if (!string.IsNullOrEmpty(hoTen)) ds = ds.Where(x => x.HoTen == hoTen);
            // ToList runs the query before returning, so the rows outlive the query; with no
            // arguments this is every joined course, ordered by topic.
            return ds.OrderBy(x => x.ChuDe).ToList();
        }

        // The learner's registrations; ID is the tblDangKy row's.
        public IEnumerable sp_SanhsachDangKy(Guid? idHocVien)
        {
            // Through the inner join, a registration whose course row no longer exists drops out.
            return (from d in tblDangKies
                    join x in tblKhoaHocs on d.IDKhoaHoc equals x.ID
                    where d.IDHocVien == idHocVien
                    select new { d.ID, x.ChuDe, x.TuNgay, x.DenNgay, x.DiaDiem, d.NgayTao }).ToList();
        }

        // The lecturers the learner follows; ID is the tblTheoDoiGiangVien row's.
        public IEnumerable sp_SanhsachTheoDoi(Guid? idHocVien)
        {
            // Likewise, a follow whose lecturer row is gone is not listed.
            return (from t in tblTheoDoiGiangViens
                    join p in tblGiangViens on t.IDGiangVien equals p.ID
                    where t.IDHocVien == idHocVien
                    select new { t.ID, p.MaGiangVien, p.HoTen, p.Email, p.DienThoai }).ToList();
        }
    }

    /// <summary>
    /// MatKhau holds what Login compares against the output of ConvertMD5, and TaiKhoan is the
    /// value Login puts in the session.
    /// </summary>
    [Table(Name = "tblTaiKhoan")]
    public class tblTaiKhoan
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public string TaiKhoan { get; set; }
        [Column] public string MatKhau { get; set; }
        [Column] public Guid? IDNguoiDung { get; set; }
    }

    [Table(Name = "tblMenu")]
    public class tblMenu
    {
        /// <summary>
        /// IsDbGenerated makes LINQ to SQL leave ID out of the INSERT and read the new value back
        /// afterwards, which is the identity query StandInConnection's command rewrites for SQLite.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string TenMenu { get; set; }
        [Column] public int? ParentID { get; set; }
        [Column] public string Link { get; set; }
        [Column] public double? ViTri { get; set; }
        [Column] public int? TrangThai { get; set; }
    }

    [Table(Name = "tblKhoaHoc")]
    public class tblKhoaHoc
    {
        /// <summary>
        /// Unlike tblMenu's key, the Guid keys here and in the tables below are not generated by
        /// the database, so whoever inserts a row must set ID.
        /// </summary>
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public string ChuDe { get; set; }
        [Column] public DateTime? TuNgay { get; set; }
        [Column] public DateTime? DenNgay { get; set; }
        [Column] public string DiaDiem { get; set; }
        [Column] public string NoiDung { get; set; }
        [Column] public Guid IDGiangVien { get; set; }
        [Column] public decimal? KinhPhi { get; set; }
        [Column] public DateTime? NgayTao { get; set; }
        [Column] public string NguoiTao { get; set; }
    }

    [Table(Name = "tblGiangVien")]
    public class tblGiangVien
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public string MaGiangVien { get; set; }
        [Column] public string HoTen { get; set; }
        [Column] public DateTime? NgaySinh { get; set; }
        [Column] public int? GioiTinh { get; set; }
        [Column] public string DiaChi { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string DienThoai { get; set; }
    }

    [Table(Name = "tblHocVien")]
    public class tblHocVien
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public string MaHocVien { get; set; }
        [Column] public string HoTen { get; set; }
        [Column] public DateTime? NgaySinh { get; set; }
        [Column] public int? GioiTinh { get; set; }
        [Column] public string DiaChi { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string DienThoai { get; set; }
    }

    [Table(Name = "tblTheoDoiGiangVien")]
    public class tblTheoDoiGiangVien
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public Guid? IDGiangVien { get; set; }
        [Column] public Guid? IDHocVien { get; set; }
    }

    [Table(Name = "tblDangKy")]
    public class tblDangKy
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public Guid? IDKhoaHoc { get; set; }
        [Column] public Guid? IDHocVien { get; set; }
        [Column] public DateTime? NgayTao { get; set; }
    }
}
