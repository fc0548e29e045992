/*
 * Drives RekeningDetilPage, whose filter grid holds one rekening in mode 31. Each test opens a
 * fresh page, posts values into grid cells and calls the button handlers directly. It then checks
 * the title, the message, which buttons are visible and what the database holds.
 */
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Example;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    //ModePage 31: satu rekening di form filter, tombol menurut Mode data control.
    public class DetilTests : WebTest
    {
        private static readonly ImageClickEventArgs Click = new ImageClickEventArgs(1, 1);
        private RekeningDetilPage page;

        public DetilTests()
        {
            page = Open(new RekeningDetilPage());
        }

        private Control Cell(int row, string id)
        {
            return Pages.Cell(page.ugrv_filter, row, id);
        }

        private string Visible()
        {
            // Lists the IDs of the visible buttons in this fixed order, joined by commas, so a
            // single string compares the whole button state.
            return string.Join(",", new Control[] { page.ubtn_Add0, page.ubtn_Edit0, page.ubtn_Save, page.ubtn_Delete, page.ubtn_Back0, page.ubtn_Find, page.ubtn_Add }
                .Where(c => c.Visible).Select(c => c.ID));
        }

        private void LoadKode(string kode)
        {
            // Cell 0 is the Kode lookup row from GetRecord; posting a code there and raising its
            // lookup button loads that rekening into the form.
            Postback(page, Cell(0, "utxt_Value"), kode);
            ((IPostBackEventHandler)Cell(0, "ubtn_Lookup")).RaisePostBackEvent("");
        }

        [Fact]
        public void OpensInAddModeAndAdd0InsertsThenSwitchesToEdit()
        {
            Assert.Equal("Rekening - Add", page.ulbl_Title.Text);
            Assert.Equal("ubtn_Add0,ubtn_Edit0", Visible());

            // Rows 0, 1 and 2 are Kode, Nama and Saldo, in the order GetRecord builds them; Saldo
            // is a number cell.
            Postback(page, Cell(0, "utxt_Value"), "4", Cell(1, "utxt_Value"), "Pendapatan", Cell(2, "unum_Value"), "10");
            page.ubtn_Mode_Click(page.ubtn_Add0, Click);
            Assert.Equal("Tambah data berhasil!", page.ulbl_Message.Text);
            Assert.Equal("Rekening - Edit", page.ulbl_Title.Text);
            Assert.Equal("ubtn_Save,ubtn_Delete,ubtn_Back0", Visible());
            // A separate control reads the row back, showing that the insert reached the database.
            Assert.Equal("Pendapatan", ((RekeningControl)new RekeningControl { Kode = "4" }.Load("")).Nama);
        }

        [Fact]
        public void LookupLoadsTheRecordEdit0SwitchesSaveUpdatesAndDeleteClears()
        {
            LoadKode("1.2");
            Assert.Equal(new[] { "1.2", "Piutang" }, new[] { 0, 1 }.Select(i => ((TextBox)Cell(i, "utxt_Value")).Text));
            page.ubtn_Mode_Click(page.ubtn_Edit0, Click);
            Assert.Equal("ubtn_Save,ubtn_Delete,ubtn_Back0", Visible());

            Postback(page, Cell(0, "utxt_Value"), "1.2", Cell(1, "utxt_Value"), "Piutang Usaha", Cell(2, "unum_Value"), "5");
            page.ubtn_Save_Click(page.ubtn_Save, Click);
            Assert.Equal("Ubah data berhasil!", page.ulbl_Message.Text);
            Assert.Equal("Piutang Usaha", ((RekeningControl)new RekeningControl { Kode = "1.2" }.Load("")).Nama);

            // Delete removes the row and leaves an empty form back in Add mode.
            page.ubtn_Delete_Click(page.ubtn_Delete, Click);
            Assert.Null(new RekeningControl { Kode = "1.2" }.Load(""));
            Assert.Equal("", ((TextBox)Cell(0, "utxt_Value")).Text);
            Assert.Equal("Rekening - Add", page.ulbl_Title.Text);
        }

        [Fact]
        public void Back0ClearsTheRecordBackToAdd()
        {
            LoadKode("1.2");
            page.ubtn_Mode_Click(page.ubtn_Edit0, Click);
            // Back0 from Edit returns to Add with Nama cleared.
            page.ubtn_Mode_Click(page.ubtn_Back0, Click);
            Assert.Equal("ubtn_Add0,ubtn_Edit0", Visible());
            Assert.Equal("", ((TextBox)Cell(1, "utxt_Value")).Text);
        }
    }
}
