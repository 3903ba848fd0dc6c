/*
 * Admin page that creates, edits, deletes and lists tblMenus rows, each with an optional parent
 * menu. Saving inserts when hdID is empty and updates otherwise; the grid's select command fills
 * hdID and the reset handler clears it. The grid is bound only through Search, which the search
 * and paging buttons call. The page number lives in hdPage because the CurrentPage field restarts
 * at 1 on every request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool
{
    public partial class QuanLyMenu : System.Web.UI.Page
    {
        private int CurrentPage = 1;
        BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        int PageSize = 10;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToString turns a missing session entry into an empty string, so a missing
            // admin ID and an empty one both send the user to the admin login.
            if (string.IsNullOrEmpty(Convert.ToString(System.Web.HttpContext.Current.Session["IDND-Admin"])))
            {
                Response.Redirect("loginadmin.aspx");
            }
            if (!IsPostBack)
            {
                this.Page.Form.Attributes.Add("enctype", "multipart/form-data");
                hdPage.Value = "1";           
                // Only the first load binds the parent list; on postbacks the dropdown keeps its
                // items through view state.
                LoadMenuCha();
            }

        }

        private void LoadMenuCha()
        {
            var dsTM = _db.tblMenus.OrderBy(x => x.TenMenu);
            dlParentID.DataSource = dsTM;
            dlParentID.DataBind();
            // The placeholder with an empty value is inserted after DataBind, because binding
            // replaces the list's items; btnLuu maps that empty value to a null ParentID.
            dlParentID.Items.Insert(0, new ListItem("--Chọn menu cha--", ""));
            dlParentID.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns one "- label &lt;br/&gt;" line for each empty required box, or an empty string
        /// when all are filled; for example, an empty name and an empty position give two lines,
        /// name first.
        /// </summary>
        private string CheckEmpty()
        {
            string value = "";

            if (txtTenMenu.Text == "")
            {
                value += "- Tên menu <br/>";
            }
            if (txtLink.Text == "")
            {
                value += "- Link <br/>";
            }
            if (txtViTri.Text == "")
            {
                value += "- Vị trí <br/>";
            }
            return value;
        }

        private void ThongBao(string mess)
        {
            // The message is JavaScript-string-encoded before it goes inside the quotes of the
            // thongbao call. Warning uses the same script key, and a second registration under the
            // same type and key in one request is ignored, so only the first message shows.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup", "thongbao('" + HttpUtility.JavaScriptStringEncode(mess) + "');", true);
        }

        private void Warning(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup", "warning('" + mess + "');", true);
        }

        protected void btnLuu_Click(object sender, EventArgs e)
        {

            string strCheck = CheckEmpty();
            if (strCheck != "")
            {
                ThongBao("Bạn phải nhập các trưởng sau: <br/>" + strCheck);
                return;
            }
            try
            {
                if (hdID.Value == "")
                {
                    tblMenu menu = new tblMenu();
                    menu.TenMenu = txtTenMenu.Text;
                    // The placeholder's empty value becomes a null parent; any other value, say
                    // "5", becomes ParentID 5.
                    menu.ParentID = dlParentID.SelectedValue != ""? int.Parse(dlParentID.SelectedValue) : (int?)null;
                    menu.Link = txtLink.Text == "" ? "#" : txtLink.Text;
                    // A non-numeric position makes double.Parse throw, and the catch below shows
                    // the exception message instead of saving.
                    menu.ViTri = double.Parse(txtViTri.Text);                   
                    // A checked box is stored as 2 and an unchecked one as 1; GV_RowCommand reads
                    // 2 back as checked.
                    menu.TrangThai = ckTrangThai.Checked ? 2 : 1;

                    _db.tblMenus.InsertOnSubmit(menu);
                    _db.SubmitChanges();
                    ThongBao("Thêm thành công.");
                    btnNhapMoi_Click(sender, e);
                }
                else
                {
                    var menu = _db.tblMenus.Where(x => x.ID == int.Parse(hdID.Value)).FirstOrDefault();
                    if (menu != null)
                    {
                        menu.TenMenu = txtTenMenu.Text;
                        menu.ParentID = dlParentID.SelectedValue != "" ? int.Parse(dlParentID.SelectedValue) : (int?)null;
                        menu.Link = txtLink.Text == "" ? "#" : txtLink.Text;
                        menu.TrangThai = ckTrangThai.Checked ? 2 : 1;                        
                        menu.ViTri = double.Parse(txtViTri.Text);
                        _db.SubmitChanges();
                        ThongBao("Cập nhật thành công.");
                        btnNhapMoi_Click(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                ThongBao(ex.Message.ToString());
            }
        }

        protected void btnNhapMoi_Click(object sender, EventArgs e)
        {
            hdID.Value = "";
            txtTenMenu.Text = "";
            txtLink.Text = "";
            txtViTri.Text = "";
            ckTrangThai.Checked = false;
            LoadMenuCha();
            dlParentID.SelectedIndex = 0;
        }


        protected void GV_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string id = e.CommandArgument.ToString();

            var ds = _db.tblMenus.Where(x => x.ID == int.Parse(id)).FirstOrDefault();
            if (e.CommandName.Equals("select"))
            {

                if (ds != null)
                {
                    hdID.Value = id;
                    txtTenMenu.Text = ds.TenMenu;
                    LoadMenuCha();
                    // The parent list is rebuilt first so the placeholder and all menus exist
                    // before one is selected; a null parent selects the placeholder.
                    dlParentID.SelectedValue = ds.ParentID != null? ds.ParentID.ToString() : "";
                    txtLink.Text = ds.Link;
                    txtViTri.Text = ds.ViTri.ToString();
                    ckTrangThai.Checked = ds.TrangThai == 2 ? true : false;
                }
            } 
            else if (e.CommandName.Equals("del"))
            {
                // Deletion is refused while any menu names this one as its parent, so a delete
                // from this page never leaves a child pointing at the removed row.
                var checkParent = _db.tblMenus.Where(x => x.ParentID == int.Parse(id)).Count();

                if (checkParent > 0)
                {
                    ThongBao("Bạn không thể xóa menu này do đã được sử dụng làm menu cha của menu khác");
                    return;
                }
                if (ds != null) _db.tblMenus.DeleteOnSubmit(ds);
                _db.SubmitChanges();
                ThongBao("Xóa thành công");
                btnNhapMoi_Click(sender, e);
                btnFirst_Click(sender, e);
            }

        }

        protected void btnTimKiem_Click(object sender, EventArgs e)
        {
           
            Search(1);
        }
        private void Search(int page)
        {
            // The filter text, the page number and the page size of 10 go to the sp_Menu_Loadgrid
            // procedure, and its result is bound to the grid as returned.
            var ds = _db.sp_Menu_Loadgrid(txtTenMenuLoc.Text, page, PageSize);

            GV.DataSource = ds;
            GV.DataBind();
        }

        protected void btnFirst_Click(object sender, EventArgs e)
        {
            //first page value is= 1.
            CurrentPage = 1;
            hdPage.Value = "1";
            Search(CurrentPage);

            btnPre.Enabled = false;
            btnNext.Enabled = true;
            btnFirst.Enabled = false;
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            CurrentPage = Int32.Parse(hdPage.Value);
            //plus the value of current page= current page+ 1.
            CurrentPage = CurrentPage + 1;
            Search(CurrentPage);
            //if the grid has no rows, disable the next button.
            if (GV.Rows.Count.Equals(0))
            {
                // Next is disabled when the requested page comes back empty, yet hdPage still
                // stores that page. From page 3 with nothing on page 4, hdPage becomes 4 and
                // Previous returns to 3.
                btnPre.Enabled = true;
                btnNext.Enabled = false;
            }
            else
            {
                btnPre.Enabled = true;
                btnNext.Enabled = true;
            }
            btnFirst.Enabled = true;

            hdPage.Value = Convert.ToString(CurrentPage);
        }

        protected void btnPre_Click(object sender, EventArgs e)
        {
            CurrentPage = Int32.Parse(hdPage.Value);
            //first if the value page>1, we enable the next button, if the current page is 1. we disable the previous button and enable the first button=1.
            if (CurrentPage > 1)
            {
                CurrentPage = CurrentPage - 1;
                btnPre.Enabled = true;
                btnNext.Enabled = true;
                btnFirst.Enabled = true;
                Search(CurrentPage);
            }
            else
            {
                // On page 1 the grid is not queried again; only the buttons change.
                btnFirst.Enabled = false;
                btnPre.Enabled = false;
                btnNext.Enabled = true;
            }
            hdPage.Value = Convert.ToString(CurrentPage);
        }

        protected void img_Click(object sender, ImageClickEventArgs e)
        {
            // Rebinding resets the parent dropdown to the placeholder and picks up menus added
            // since the page first loaded.
            LoadMenuCha();
        }
    }
}
