/*
 * Tests the two pages opened from the anggaran list: the PilihRekening lookup and the AnggaranForm
 * entry page. Each helper builds the page's controls by hand and puts the anggaran control in
 * session under SESSION_OBJECT_FOR_LIST. It then posts the query values and runs Page_Load, so a
 * test can call the click and check handlers directly. Saved data is checked through Count or a
 * fresh Load, and navigation through the response's redirect location.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eWorld.UI.Compatibility;
using Example;
using TallaVel.Common.Base;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    //Halaman lookup (BaseLookupList) dan halaman form (BaseFormEntry) yang dibuka dari list anggaran.
    public class EntryPageTests : WebTest
    {
        private static readonly ImageClickEventArgs Click = new ImageClickEventArgs(1, 1);

        /// <summary>
        /// query holds name and value pairs for the request, for example "mode", "1".
        /// </summary>
        private PilihRekeningPage OpenLookup(AnggaranControl dc, params object[] query)
        {
            Session[ConstantApp.SESSION_OBJECT_FOR_LIST] = dc;
            PilihRekeningPage page = new PilihRekeningPage { ulbl_Title = new Label(), ulbl_Message = new Label(), ubtn_Save = new ImageButton() };
            page.uddl_Field = new DropDownList { ID = "uddl_Field", Items = { "Nama", "Jenis" } };
            page.utxt_Value = new TextBox { ID = "utxt_Value" };
            page.ugrv_list = new GridView { ID = "ugrv_list", AutoGenerateColumns = false, AllowPaging = true, DataKeyNames = new[] { "Kode" } };
            // The template column supplies the uchk_Select checkbox in each row and uchk_SelectAll
            // in the header. ugrv_list_Created then gives each row checkbox its list index.
            page.ugrv_list.Columns.Add(new TemplateField { HeaderTemplate = new Pages.CheckTemplate("uchk_SelectAll"), ItemTemplate = new Pages.CheckTemplate("uchk_Select") });
            page.ugrv_list.RowCreated += page.ugrv_list_Created;
            page.Controls.Add(page.uddl_Field);
            page.Controls.Add(page.utxt_Value);
            page.Controls.Add(page.ugrv_list);
            CurrentPage = page;
            Post(query);
            page.Page_Load(page, EventArgs.Empty);
            return page;
        }

        /// <summary>
        /// Ticks a row's checkbox and raises its handler as a postback would, then returns the box.
        /// </summary>
        private CheckBox Select(PilihRekeningPage page, int row)
        {
            CheckBox uchk = (CheckBox)page.ugrv_list.Rows[row].FindControl("uchk_Select");
            uchk.Checked = true;
            page.uchk_Select_CheckedChanged(uchk, EventArgs.Empty);
            return uchk;
        }

        /// <summary>
        /// Counts anggaran rows with the given Kode rekening through a fresh View.
        /// </summary>
        private static int Count(string kode)
        {
            return new AnggaranControl().View("").Cast<AnggaranControl>().Count(a => a.KodeRekening == kode);
        }

        [Fact]
        public void LookupPageInsertsEachMarkedRowThenGoesBack()
        {
            PilihRekeningPage page = OpenLookup(new AnggaranControl(), "mode", "1");
            // Seven rekening rows fit on one page here; rows 4 and 6 are 1.2 and 2.1, and each
            // gets one anggaran row.
            Assert.Equal(7, page.ugrv_list.Rows.Count);
            Select(page, 4);
            Select(page, 6);
            page.ubtn_Save_Click(null, Click);
            Assert.Equal(1, Count("1.2"));
            Assert.Equal(1, Count("2.1"));
            // Save redirects back to the anggaran list and keeps the mode query value.
            Assert.Equal("/pages/Anggaran.aspx?mode=1", HttpContext.Current.Response.RedirectLocation);
        }

        [Fact]
        public void LookupPagePagesFindsAndSelectsAllOfAPage()
        {
            // Five more rows make twelve, so with the grid's default PageSize of 10, page 1 shows
            // only 3.4 and 3.5.
            for (int i = 1; i <= 5; i++)
                new RekeningControl { Kode = "3." + i, Nama = "Modal " + i, Jenis = "B" }.Insert("");
            PilihRekeningPage page = OpenLookup(new AnggaranControl(), "mode", "1");
            page.ugrv_list_PageIndexChanging(page.ugrv_list, new GridViewPageEventArgs(1));
            Assert.Equal(new[] { "3.4", "3.5" }, page.ugrv_list.DataKeys.Cast<DataKey>().Select(k => (string)k["Kode"]));

            // Filtering on Jenis B leaves seven rows. SelectAll then marks them, and Save adds
            // them, including 3.5 and 2.1.
            Post(page.uddl_Field, "Jenis", page.utxt_Value, "B");
            page.uddl_Field.SelectedValue = "Jenis";
            page.utxt_Value.Text = "B";
            page.ubtn_Find_Click(null, Click);
            Assert.Equal(7, page.ugrv_list.Rows.Count);
            page.uchk_SelectAll_CheckedChanged(new CheckBox { Checked = true }, EventArgs.Empty);
            page.ubtn_Save_Click(null, Click);
            Assert.Equal(1, Count("3.5"));
            Assert.Equal(1, Count("2.1"));
        }

        [Fact]
        public void LookupPageSelectsTheMirrorRowOnlyWithTheModeParameterAndBackSavesNothing()
        {
            AnggaranControl dc = new AnggaranControl { KodeRekening = "1.1.02" };
            // With mode=1, the row whose Kode matches the session anggaran's KodeRekening, 1.1.02,
            // is selected at index 3.
            Assert.Equal(3, OpenLookup(dc, "mode", "1").ugrv_list.SelectedIndex);

            PilihRekeningPage page = OpenLookup(dc);
            // Without mode, no row is selected and the session object is gone.
            Assert.Equal(-1, page.ugrv_list.SelectedIndex);
            Assert.Null(Session[ConstantApp.SESSION_OBJECT_FOR_LIST]);
            Select(page, 4);
            // Back leaves without saving the checked row and redirects with an empty mode.
            page.ubtn_Back_Click(null, Click);
            Assert.Equal(0, Count("1.2"));
            Assert.Equal("/pages/Anggaran.aspx?mode=", HttpContext.Current.Response.RedirectLocation);
            //dibuka lagi: list diambil ulang, tanpa centang kunjungan sebelumnya.
            new RekeningControl { Kode = "3", Nama = "Ekuitas" }.Insert("");
            // Reopening rebuilds the list from the database, which now holds eight rows, and no
            // earlier tick carries over.
            page = OpenLookup(dc, "mode", "1");
            Assert.Equal(8, page.ugrv_list.Rows.Count);
            Assert.False(((CheckBox)page.ugrv_list.Rows[4].FindControl("uchk_Select")).Checked);
        }

        private AnggaranFormPage OpenForm(AnggaranControl dc)
        {
            Session[ConstantApp.SESSION_OBJECT_FOR_LIST] = dc;
            AnggaranFormPage page = new AnggaranFormPage { ulbl_Title = new Label(), ulbl_NamaRekening = new Label(), ubtn_Save = new ImageButton() };
            page.upnl_Loaded = new Panel { ID = "upnl_Loaded" };
            page.utxt_KodeRekening = new TextBox { ID = "utxt_KodeRekening" };
            page.unum_Nilai = new NumericBox { ID = "unum_Nilai" };
            page.utxt_Keterangan = new TextBox { ID = "utxt_Keterangan" };
            foreach (Control c in new Control[] { page.utxt_KodeRekening, page.unum_Nilai, page.utxt_Keterangan })
                page.upnl_Loaded.Controls.Add(c);
            page.Controls.Add(page.upnl_Loaded);
            CurrentPage = page;
            // A null control opens the form to add, with an empty mode; otherwise mode 2 opens it
            // to edit the row held in session.
            Post("mode", dc == null ? "" : "2");
            page.Page_Load(page, EventArgs.Empty);
            return page;
        }

        [Fact]
        public void FormOpenedEmptyInsertsAndGoesBack()
        {
            AnggaranFormPage page = OpenForm(null);
            Assert.Equal("Anggaran - Tambah", page.ulbl_Title.Text);
            Assert.Equal("", page.utxt_KodeRekening.Text);
            page.utxt_KodeRekening.Text = "1.2";
            // The grouped input "1,250.50" is stored as 1250.50.
            page.unum_Nilai.Text = "1,250.50";
            page.ubtn_Save_Click(null, Click);
            Assert.Equal(1250.50m, new AnggaranControl().View("").Cast<AnggaranControl>().Single(a => a.KodeRekening == "1.2").Nilai);
            Assert.Equal("/pages/Anggaran.aspx?mode=", HttpContext.Current.Response.RedirectLocation);
        }

        [Fact]
        public void FormOpenedWithTheSelectedRowShowsAndUpdatesIt()
        {
            AnggaranPage list = Open(new AnggaranPage());
            // Selecting row 0 in the list stores that anggaran in session and redirects to the
            // form with mode 2.
            list.ugrv_list_RowCommand(list.ugrv_list, new GridViewCommandEventArgs(list.ugrv_list, new CommandEventArgs("Select", "0")));
            Assert.Equal("/pages/AnggaranForm.aspx?mode=2", HttpContext.Current.Response.RedirectLocation);
            AnggaranFormPage page = OpenForm((AnggaranControl)Session[ConstantApp.SESSION_OBJECT_FOR_LIST]);
            Assert.Equal("Anggaran - Ubah", page.ulbl_Title.Text);
            // In edit mode the Kode rekening box is read-only, the amount shows as #,##0.00, and
            // the rekening's name is shown beside it.
            Assert.True(page.utxt_KodeRekening.ReadOnly);
            Assert.Equal("1.1.01", page.utxt_KodeRekening.Text);
            Assert.Equal("2,000,000.00", page.unum_Nilai.Text);
            Assert.Equal("Kas Kecil", page.ulbl_NamaRekening.Text);
            page.utxt_Keterangan.Text = "direvisi";
            page.ubtn_Save_Click(null, Click);
            // Anggaran Id 1 is the selected row, and a fresh Load confirms the changed Keterangan.
            Assert.Equal("direvisi", ((AnggaranControl)new AnggaranControl { Id = 1 }.Load("")).Keterangan);
            Assert.Equal("/pages/Anggaran.aspx?mode=2", HttpContext.Current.Response.RedirectLocation);
        }

        [Fact]
        public void FormSaveRefusedByTheDatabaseShowsItsMessageAndStays()
        {
            // The same insert is run directly first to capture the exact database error text.
            Exception refused = Record.Exception(() => new AnggaranControl { KodeRekening = "9.9" }.Insert(""));
            AnggaranFormPage page = OpenForm(null);
            page.utxt_KodeRekening.Text = "9.9";
            page.ubtn_Save_Click(null, Click);
            // Save registers that message as a startup script keyed by its JavaScript-encoded text
            // and does not redirect.
            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(UtilityUI), HttpUtility.JavaScriptStringEncode(refused.Message)));
            Assert.Null(HttpContext.Current.Response.RedirectLocation);
        }
    }
}
