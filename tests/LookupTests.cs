/*
 * Drives the lookup-style add pages of the example app: a grid lookup with per-row and header
 * checkboxes, and a tree lookup. It also covers refusal when the entry style is wrong or when the
 * user has no update right. Each test opens a page through WebTest.Open, calls its event handlers
 * directly as a postback would, then reads labels and grid data keys to check what was saved.
 * Codes reads the saved account codes from the list grid's data keys, while Lookup reads the
 * visible code column of the lookup grid.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Example;
using TallaVel.Common.Lib;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    public class LookupTests : WebTest
    {
        /// <summary>
        /// One click argument is shared by every button handler call in this class.
        /// </summary>
        private static readonly ImageClickEventArgs Click = new ImageClickEventArgs(1, 1);

        /// <summary>
        /// Stored in the session as DataUser to give a user whose update flag is "0"; only this one
        /// property is defined here.
        /// </summary>
        public class DataUser
        {
            public string Stupdate { get; set; }
        }

        private static string[] Codes(GridView ugrv, string key)
        {
            return ugrv.DataKeys.Cast<DataKey>().Select(k => (string)k[key]).ToArray();
        }

        private static string[] Lookup(GridView ugrv)
        {
            // Cell 1 is the bound Field column, because column 0 holds the checkbox template that
            // Pages.Build adds for the lookup grid.
            return ugrv.Rows.Cast<GridViewRow>().Select(r => r.Cells[1].Text).ToArray();
        }

        private static CheckBox Pilih(AnggaranPage page, int row)
        {
            return (CheckBox)page.ugrv_form.Rows[row].FindControl("uchk_Pilih");
        }

        [Fact]
        public void CheckedRowWithItsDrillDownChildrenIsAdded()
        {
            AnggaranPage page = Open(new AnggaranPage());
            page.ubtn_Add_Click(null, Click);
            Assert.Equal("Anggaran - ADD", page.ulbl_Judul.Text);
            Assert.Equal(new[] { "1", "1.1", "1.1.02", "1.2", "2" }, Lookup(page.ugrv_form));
            Assert.Equal("Kode", page.ugrv_form.Columns[1].HeaderText);

            // Checking row 1 (code 1.1) and raising its handler is expected to also check row 2
            // (its child 1.1.02) but not row 3 (the sibling 1.2).
            Pilih(page, 1).Checked = true;
            page.uchk_Pilih_CheckedChanged(Pilih(page, 1), EventArgs.Empty);
            Assert.True(Pilih(page, 2).Checked);
            Assert.False(Pilih(page, 3).Checked);
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("2 data tersimpan!", page.ulbl_Message.Text);
            Assert.Equal(new[] { "1.1", "1.1.01", "1.1.02" }, Codes(page.ugrv_list, "KodeRekening"));
        }

        [Fact]
        public void HeaderCheckMarksTheLookupPageAndFindReloads()
        {
            AnggaranPage page = Open(new AnggaranPage());
            page.ubtn_Add_Click(null, Click);
            // With a page size of 5, page index 1 shows only the sixth lookup row, 2.1; the code
            // inserted next appears only after Find reloads the lookup.
            page.ugrv_form_PageIndexChanging(page.ugrv_form, new GridViewPageEventArgs(1));
            Assert.Equal(new[] { "2.1" }, Lookup(page.ugrv_form));
            new RekeningControl { Kode = "2.1.01", Nama = "Utang Dagang" }.Insert("");
            page.ubtn_FindLookup_Click(null, Click);
            Assert.Equal(new[] { "2.1", "2.1.01" }, Lookup(page.ugrv_form));
            //drill-down di halaman kedua mencentang anaknya di halaman itu.
            Pilih(page, 0).Checked = true;
            page.uchk_Pilih_CheckedChanged(Pilih(page, 0), EventArgs.Empty);
            Assert.True(Pilih(page, 1).Checked);

            // The header handler is given a fresh checked box as sender; after saving, two rows
            // are reported and the new code 2.1.01 is in the list.
            CheckBox header = new CheckBox { Checked = true };
            page.uchk_HPilih_CheckedChanged(header, EventArgs.Empty);
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("2 data tersimpan!", page.ulbl_Message.Text);
            Assert.Contains("2.1.01", Codes(page.ugrv_list, "KodeRekening"));
        }

        [Fact]
        public void AddWithoutModalLookupStyleIsRefused()
        {
            AnggaranPage page = Open(new AnggaranPage());
            // Replacing the data class with one built for the Form entry style makes Add refuse
            // with a message instead of opening the lookup.
            page.basePage.dc = new AnggaranControl((int)EntryStyle.Form);
            page.ubtn_Add_Click(null, Click);
            Assert.Equal("Data lookup tidak terdefinisi!", page.ulbl_Message.Text);
        }

        [Fact]
        public void TreeNestsCodesAndAddsCheckedNodesUntilAnInsertFails()
        {
            AnggaranTreePage page = Open(new AnggaranTreePage());
            page.ubtn_AddTree_Click(null, Click);
            TreeNodeCollection roots = page.utrv_Lookup.Nodes;
            Assert.Equal(new[] { "1", "2" }, roots.Cast<TreeNode>().Select(n => n.Value).ToArray());
            TreeNode kas = roots[0].ChildNodes[0];
            Assert.Equal("1.1.02", kas.ChildNodes[0].Value);
            Assert.Equal("Piutang", roots[0].ChildNodes[1].Text);

            // Checks 1.1.02 under the first root's first child and 2.1 under the second root,
            // which gives the two saved rows.
            kas.ChildNodes[0].Checked = true;
            roots[1].ChildNodes[0].Checked = true;
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("2 data tersimpan!", page.ulbl_Message.Text);

            page.ubtn_AddTree_Click(null, Click);
            page.utrv_Lookup.Nodes[0].ChildNodes[1].Checked = true;
            // A node with code 9, which has no account, makes its insert fail. The message is
            // expected to start with the failing statement's name and end with a count of 1 for
            // the row saved before it.
            page.utrv_Lookup.Nodes.Add(new TreeNode("Tidak ada", "9") { Checked = true });
            page.ubtn_Save_Click(null, Click);
            Assert.StartsWith("Anggaran.Insert", page.ulbl_Message.Text);
            Assert.EndsWith("\n1 data tersimpan!", page.ulbl_Message.Text);
            Assert.Equal(new[] { "1.1.01", "1.1.02", "1.2", "2.1" }, Codes(page.ugrv_list, "KodeRekening"));
        }

        [Fact]
        public void TreePageSavesTheSelectedRowThroughItsForm()
        {
            AnggaranTreePage page = Open(new AnggaranTreePage());
            // The Select command with argument 0 loads list row 0 into the form, whose value cells
            // are then posted.
            page.ugrv_list_RowCommand(page.ugrv_list, new GridViewCommandEventArgs(page.ugrv_list, new CommandEventArgs("Select", "0")));
            Post(Pages.Cell(page.ugrv_form, 0, "unum_Value"), "750", Pages.Cell(page.ugrv_form, 1, "utxt_Value"), "revisi");
            page.ubtn_Save_Click(null, Click);
            Assert.Equal("Ubah data berhasil!", page.ulbl_Message.Text);
            // Reloading by Id 1 reads the stored amount back from the database rather than from
            // the page.
            AnggaranControl row = (AnggaranControl)new AnggaranControl { Id = 1 }.Load("");
            Assert.Equal(750m, row.Nilai);
        }

        [Fact]
        public void EverySavePathRefusesAUserWithoutUpdateRight()
        {
            // All three pages are typed as RekeningPage, so one loop checks that the save path of
            // each subclass applies the same update-right check.
            RekeningPage[] pages = { Open(new RekeningPage()), Open(new AnggaranPage()), Open(new AnggaranTreePage()) };
            // The user without update right is stored after the pages are opened, so the refusal
            // is checked at save time.
            Session["DataUser"] = new DataUser { Stupdate = "0" };
            foreach (RekeningPage page in pages)
            {
                page.ubtn_Save_Click(null, Click);
                Assert.Equal("Anda tidak mempunyai hak akses untuk menyimpan data!", page.ulbl_Message.Text);
            }
        }
    }
}
