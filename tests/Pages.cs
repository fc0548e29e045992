/*
 * Builds the controls that an example page's markup would declare, then runs the page's first
 * request. Build assigns grids, panels, labels and buttons to the page's fields, adds the extra
 * buttons of the detail page, and adds the lookup grid columns or tree of the Anggaran pages. It
 * then adds the grids to the page, runs each grid's init handler where needed, and calls OnInit
 * and Page_Load in that order. Cell finds a control in column 1 of a grid row, and CheckTemplate
 * gives the lookup grid its checkbox column.
 */
using System;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Example;

namespace TallaVel.Common.UI.Tests
{
    //Membuat kontrol halaman contoh seperti yang dideklarasikan markup .aspx-nya, lalu request pertamanya.
    public static class Pages
    {
        public static T Build<T>(T page) where T : RekeningPage
        {
            page.EnableEventValidation = false;
            page.ugrv_filter = new GridView { ID = "ugrv_filter", AutoGenerateColumns = false };
            page.ugrv_form = new GridView { ID = "ugrv_form", AutoGenerateColumns = false };
            // The tests' paging expectations rely on a page size of 5; for example, page 1 of the
            // list holds only codes 2 and 2.1.
            page.ugrv_list = new GridView { ID = "ugrv_list", AutoGenerateColumns = false, AllowPaging = true, PageSize = 5 };
            page.ugrv_list.RowCreated += page.ugrv_list_RowCreated;
            page.upnl_filter = new Panel();
            page.upnl_form = new Panel { Visible = false };
            page.ulbl_Judul = new Label();
            page.ulbl_Message = new Label();
            page.ulbl_Title = new Label();
            page.ubtn_Back = new ImageButton();
            page.ubtn_Add = new ImageButton();
            page.ubtn_Find = new ImageButton();
            page.ubtn_Print = new ImageButton();
            page.uhl_Export = new HyperLink();
            RekeningDetilPage detil = page as RekeningDetilPage;
            if (detil != null)
            {
                // The detail page's buttons are set by reflection, so each name must match a
                // public field of RekeningDetilPage.
                foreach (string id in new[] { "ubtn_Add0", "ubtn_Edit0", "ubtn_Save", "ubtn_Delete", "ubtn_Back0" })
                    typeof(RekeningDetilPage).GetField(id).SetValue(detil, new ImageButton { ID = id });
            }
            AnggaranPage lookup = page as AnggaranPage;
            // A tree page may also cast to AnggaranPage; clearing lookup sends it down the plain
            // form grid path, without lookup columns.
            if (page is AnggaranTreePage)
            {
                ((AnggaranTreePage)(object)page).utrv_Lookup = new TreeView { ID = "utrv_Lookup", ShowCheckBoxes = TreeNodeTypes.All };
                lookup = null;
            }
            else if (lookup != null)
            {
                // The lookup grid's columns are declared here, so its ugrv_Init call is skipped
                // below.
                page.ugrv_form.AllowPaging = true;
                page.ugrv_form.PageSize = 5;
                page.ugrv_form.RowCreated += lookup.ugrv_form_RowCreated;
                page.ugrv_form.Columns.Add(new TemplateField { HeaderTemplate = new CheckTemplate("uchk_HPilih"), ItemTemplate = new CheckTemplate("uchk_Pilih") });
                page.ugrv_form.Columns.Add(new BoundField { DataField = "Field" });
                page.ugrv_form.Columns.Add(new BoundField { DataField = "Nama" });
            }
            foreach (GridView ugrv in new GridView[] { page.ugrv_filter, page.ugrv_form, page.ugrv_list })
            {
                page.Controls.Add(ugrv);
                // Only the form grid of a lookup page skips ugrv_Init; every other grid is
                // initialized by the page.
                if (ugrv != page.ugrv_form || lookup == null)
                    page.ugrv_Init(ugrv, EventArgs.Empty);
            }
            // OnInit is protected, so it is called through reflection, after the grids are already
            // in the page's controls.
            typeof(Page).GetMethod("OnInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { EventArgs.Empty });
            page.Page_Load(page, EventArgs.Empty);
            return page;
        }

        public static Control Cell(GridView ugrv, int row, string id)
        {
            // Only column 1 is searched, where the value controls sit; column 0 is not searched.
            return ugrv.Rows[row].Cells[1].FindControl(id);
        }

        public class CheckTemplate : ITemplate
        {
            private string _Id;

            public CheckTemplate(string id)
            {
                _Id = id;
            }

            public void InstantiateIn(Control container)
            {
                container.Controls.Add(new CheckBox { ID = _Id });
            }
        }
    }
}
