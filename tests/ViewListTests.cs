/*
 * Exercises the example account list page: first load, filtering, paging, add, select and update,
 * cancel, delete rules, inline edit, CSV export, adding child and sibling nodes, and print. The
 * constructor opens a fresh page over the reloaded example database, so each test starts from the
 * same rows. Helpers read the list's Kode data keys, footer labels and form cells, and raise row
 * commands with a row index as argument. Row loads a stored record by code to check what was
 * written.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Example;
using TallaVel.Common.Base;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    public class ViewListTests : WebTest
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so this page is never shared between tests.
        /// </summary>
        private RekeningPage page;
        private static readonly ImageClickEventArgs Click = new ImageClickEventArgs(1, 1);

        public ViewListTests()
        {
            page = Open(new RekeningPage());
        }

        private string[] Codes()
        {
            return page.ugrv_list.DataKeys.Cast<DataKey>().Select(k => (string)k["Kode"]).ToArray();
        }

        private Label Footer(string id)
        {
            return (Label)page.ugrv_list.FooterRow.FindControl(id);
        }

        private Control Form(int row, string id)
        {
            return Pages.Cell(page.ugrv_form, row, id);
        }

        private void RowCommand(string command, int row)
        {
            // The row index is passed as the command argument text.
            page.ugrv_list_RowCommand(page.ugrv_list, new GridViewCommandEventArgs(page.ugrv_list, new CommandEventArgs(command, row.ToString())));
        }

        private RekeningControl Row(string kode)
        {
            RekeningControl dc = new RekeningControl { Kode = kode };
            // The delete test expects this to give null for a code that has been removed.
            return (RekeningControl)dc.Load("");
        }

        [Fact]
        public void OpenListsFirstPageWithFootersAndButtonsByModePage()
        {
            Assert.StartsWith("Pengambilan data berhasil", page.ulbl_Message.Text);
            Assert.Equal(new[] { "1", "1.1", "1.1.01", "1.1.02", "1.2" }, Codes());
            Assert.Equal("Sub Total", Footer("ulbl_SubTotal2").Text);
            // The page total and the grand total differ because the first page shows only five of
            // the seven rows.
            Assert.Equal("27,250,000.00", Footer("ulbl_SubTotal3").Text);
            Assert.Equal("28,500,000.00", Footer("ulbl_GrandTotal3").Text);
            // Back and Print are expected hidden, and Add and Find shown, for this page's mode.
            Assert.Equal(new[] { false, true, true, false }, new Control[] { page.ubtn_Back, page.ubtn_Add, page.ubtn_Find, page.ubtn_Print }.Select(b => b.Visible).ToArray());
        }

        [Fact]
        public void FindFiltersByNameAndJenisDropDownReloads()
        {
            // Postback redraws the filter grid from the posted name, as the page does on a
            // postback, before Find reads it.
            Postback(page, Pages.Cell(page.ugrv_filter, 1, "utxt_Value"), "kas");
            page.ubtn_Find_Click(null, Click);
            Assert.Equal(new[] { "1.1", "1.1.01", "1.1.02" }, Codes());

            DropDownList jenis = (DropDownList)Pages.Cell(page.ugrv_filter, 0, "uddl_Value");
            // The drop-down's change event is raised by hand. The list is expected to reload from
            // it, leaving only 1.1.01, which matches both the name filter "kas" and Jenis K.
            Postback(page, jenis, "K");
            ((IPostBackDataHandler)jenis).RaisePostDataChangedEvent();
            Assert.Equal(new[] { "1.1.01" }, Codes());
        }

        [Fact]
        public void PagingShowsTheNextRows()
        {
            // With five rows per page, page 1 holds the remaining codes 2 and 2.1.
            page.ugrv_list_PageIndexChanging(page.ugrv_list, new GridViewPageEventArgs(1));
            Assert.Equal(new[] { "2", "2.1" }, Codes());
        }

        [Fact]
        public void AddOpensFormRefusesEmptyAndInsertsWithNullJenis()
        {
            page.ubtn_Add_Click(null, Click);
            Assert.True(page.upnl_form.Visible);
            Assert.Equal("Rekening - ADD", page.ulbl_Judul.Text);

            // Saving before anything is posted is refused with the empty-data message.
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("Data tidak boleh kosong!", page.ulbl_Message.Text);

            // The amount is posted with a thousands separator, 1,234.50, and stored as 1234.50.
            // The checkbox posts "on", and Jenis in form row 5 is not posted, so it is stored as
            // null.
            Post(Form(0, "utxt_Value"), "3", Form(1, "utxt_Value"), "Ekuitas", Form(2, "unum_Value"), "1,234.50", Form(4, "uchk_Value"), "on");
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("Tambah data berhasil!", page.ulbl_Message.Text);
            RekeningControl row = Row("3");
            Assert.Equal(1234.50m, row.Saldo);
            Assert.True(row.Aktif);
            Assert.Null(row.Jenis);
            Assert.Contains("3", Codes());
        }

        [Fact]
        public void SelectFillsFormKeepsReadOnlyFilterAndSaveUpdates()
        {
            Postback(page, Pages.Cell(page.ugrv_filter, 1, "utxt_Value"), "Kas");
            page.ubtn_Find_Click(null, Click);
            // Row 1 of the filtered list is 1.1.01; the filter text "Kas" is kept on the data
            // class after Select.
            RowCommand("Select", 1);
            Assert.Equal("Rekening - EDIT", page.ulbl_Judul.Text);
            Assert.Equal("Kas", ((RekeningControl)page.basePage.dc).FilterNama);
            // In edit mode the code is shown in a label rather than a text box.
            Assert.Equal("1.1.01", ((Label)Form(0, "ulbl_Label2")).Text);
            Assert.Equal("Kas Kecil", ((TextBox)Form(1, "utxt_Value")).Text);
            Assert.Equal("1,500,000.00", ((TextBox)Form(2, "unum_Value")).Text);

            Post(Form(1, "utxt_Value"), "Kas Kecil Baru", Form(2, "unum_Value"), "10", Form(4, "uchk_Value"), "on", Form(5, "uddl_Value"), "B");
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("Ubah data berhasil!", page.ulbl_Message.Text);
            RekeningControl row = Row("1.1.01");
            Assert.Equal("Kas Kecil Baru", row.Nama);
            Assert.Equal("B", row.Jenis);
        }

        [Fact]
        public void CancelHidesTheForm()
        {
            page.ubtn_Add_Click(null, Click);
            page.ubtn_Cancel_Click(null, Click);
            Assert.False(page.upnl_form.Visible);
            // Mode is expected back at 0 once the form is cancelled.
            Assert.Equal(0, ((RekeningControl)page.basePage.dc).Mode);
        }

        [Fact]
        public void DeleteRemovesDetailAndRefusesHeaderAndReferencedRows()
        {
            // The command argument is a list row index: 4 is code 1.2, 2 is 1.1.01 and 0 is the
            // header 1. The indexes 2 and 0 still point at the same codes after 1.2 is gone.
            page.ubtn_Delete_Click(new ImageButton { CommandArgument = "4" }, Click);
            Assert.Null(Row("1.2"));
            Assert.DoesNotContain("1.2", Codes());

            // Code 1.1.01 is referenced by other data, so it is kept and the in-use message is
            // shown.
            page.ubtn_Delete_Click(new ImageButton { CommandArgument = "2" }, Click);
            Assert.Equal("Data masih dipakai oleh data lain, tidak bisa dihapus!", page.ulbl_Message.Text);
            page.ubtn_Delete_Click(new ImageButton { CommandArgument = "0" }, Click);
            Assert.StartsWith("Tipe header tidak dapat dihapus!", page.ulbl_Message.Text);
            Assert.NotNull(Row("1"));
        }

        [Fact]
        public void InlineEditUpdatesRowAndCancelLeavesEditMode()
        {
            // Row 3 is code 1.1.02; its inline editors are utxt_Value2 in cell 1 and unum_Value3
            // in cell 2.
            page.ugrv_list_RowEditing(page.ugrv_list, new GridViewEditEventArgs(3));
            TableCell nama = page.ugrv_list.Rows[3].Cells[1], saldo = page.ugrv_list.Rows[3].Cells[2];
            Assert.Equal("Kas di Bank", ((TextBox)nama.FindControl("utxt_Value2")).Text);
            ((TextBox)nama.FindControl("utxt_Value2")).Text = "Bank BRI";
            ((TextBox)saldo.FindControl("unum_Value3")).Text = "99.50";
            page.ugrv_list_RowUpdating(page.ugrv_list, new GridViewUpdateEventArgs(3));
            Assert.Equal("Ubah data berhasil!", page.ulbl_Message.Text);
            // EditIndex -1 means no row is in edit mode; this is expected after both update and
            // cancel.
            Assert.Equal(-1, page.ugrv_list.EditIndex);
            Assert.Equal(99.50m, Row("1.1.02").Saldo);

            page.ugrv_list_RowEditing(page.ugrv_list, new GridViewEditEventArgs(3));
            page.ugrv_list_RowCancelingEdit(page.ugrv_list, new GridViewCancelEditEventArgs(3));
            Assert.Equal(-1, page.ugrv_list.EditIndex);
            // Cancel leaves the earlier update in place.
            Assert.Equal("Bank BRI", Row("1.1.02").Nama);
        }

        [Fact]
        public void ExportWritesCsvOfTheListAndOffersItsLink()
        {
            page.ubtn_Export_Click(null, Click);
            string link = page.uhl_Export.NavigateUrl;
            // Each export gets a 32-hex-character name under Temp, so repeated exports do not
            // overwrite one another.
            Assert.Matches("^../Temp/[0-9a-f]{32}.csv$", link);
            string[] lines = File.ReadAllLines(Path.Combine(AppPath, "Temp", Path.GetFileName(link)));
            Assert.Equal("Kode;Nama;Saldo;Aktif;Jenis", lines[0]);
            // Fields are joined with semicolons and amounts are written without thousands
            // separators; entry 3, after the header and two rows, is code 1.1.01.
            Assert.Equal("1.1.01;Kas Kecil;1500000.00;True;K", lines[3]);
            // Eight lines are one header plus all seven rows, more than the five shown on a page,
            // so the export is not limited to the current page.
            Assert.Equal(8, lines.Length);
            //tiap ekspor (tiap pengguna) menulis file-nya sendiri.
            page.ubtn_Export_Click(null, Click);
            Assert.NotEqual(link, page.uhl_Export.NavigateUrl);
        }

        [Fact]
        public void AddChildMakesParentHeaderAndAddNodeAddsSibling()
        {
            // AddChild on row 2 (1.1.01) prefills the code with the parent's code followed by a
            // dot.
            RowCommand("AddChild", 2);
            Assert.Equal("Rekening - ADD ANAK", page.ulbl_Judul.Text);
            Assert.Equal("1.1.01.", ((TextBox)Form(0, "utxt_Value")).Text);
            Post(Form(0, "utxt_Value"), "1.1.01.01", Form(1, "utxt_Value"), "Kas Kecil Pusat", Form(2, "unum_Value"), "0");
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("Tambah data berhasil!", page.ulbl_Message.Text);
            // Once a child is saved, it is a detail row (D) and its parent becomes a header (H).
            Assert.Equal("D", Row("1.1.01.01").Type);
            Assert.Equal("H", Row("1.1.01").Type);

            page.ugrv_list_PageIndexChanging(page.ugrv_list, new GridViewPageEventArgs(0));
            // Row 4 is now 1.1.02, so AddNode prefills its parent's prefix, 1.1.
            RowCommand("AddNode", 4);
            Assert.Equal("Rekening - ADD SAUDARA", page.ulbl_Judul.Text);
            Assert.Equal("1.1.", ((TextBox)Form(0, "utxt_Value")).Text);
        }

        [Fact]
        public void PrintLoadsTheRowIntoTheFilter()
        {
            // Print on row 2 copies that row's Jenis and Nama into the filter grid.
            RowCommand("Print", 2);
            Assert.Equal("K", ((DropDownList)Pages.Cell(page.ugrv_filter, 0, "uddl_Value")).SelectedValue);
            Assert.Equal("Kas Kecil", ((TextBox)Pages.Cell(page.ugrv_filter, 1, "utxt_Value")).Text);
        }
    }
}
