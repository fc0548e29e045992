/*
 * Checks that each entry mode the form grid supports is drawn with the right control and state:
 * memo, radio list, modal lookup with a date as second value, lookup, and two-field lookup. It
 * also checks that posted values are saved back. A local subclass overrides GetEntries to supply
 * these rows while keeping the example's statements; the test binds the entry form directly, posts
 * new values and saves. A second test checks that a required field keeps a percentage width.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eWorld.UI.Compatibility;
using Xunit;

namespace TallaVel.Common.UI.Tests
{
    public class ModeEditTests : WebTest
    {
        //kelas bernama sama, sehingga statement-nya tetap "Rekening.*"; entri memakai jenis yang tidak dipakai halaman contoh.
        public class RekeningControl : Example.RekeningControl
        {
            /// <summary>
            /// Rows are added in order, so their index in the form grid is fixed: 0 Nama, 1 Jenis,
            /// 2 Type, 3 FilterNama, 4 Kode with FilterJenis.
            /// </summary>
            public override HashTableofParameterRow GetEntries(HttpContext context)
            {
                HashTableofParameterRow rows = new HashTableofParameterRow();
                // Row = 3 is asserted below as the memo text box's line count.
                Example.Rows.Add(rows, "Nama", "Nama", PropertyProperty.ModeEdit.Memo, Nama, false).Row = 3;
                ParameterRow jenis = Example.Rows.Add(rows, "Jenis", "Jenis", PropertyProperty.ModeEdit.Rbl, Jenis, false);
                jenis.Values = JENIS;
                jenis.StatementName = "Key=Field";
                ParameterRow tipe = Example.Rows.Add(rows, "Type", "Tipe", PropertyProperty.ModeEdit.ModalLookup, Type, false);
                tipe.Param2 = new ParameterRow { Type = typeof(DateTime) };
                tipe.Value2 = Tanggal;
                ParameterRow cari = Example.Rows.Add(rows, "FilterNama", "Cari", PropertyProperty.ModeEdit.Lookup, FilterNama, true);
                // The placeholders are filled into the lookup button's OnClick; the test expects
                // the first to be the row's value box UniqueID.
                cari.StatementName = "pick('{0}','{1}','{2}')";
                cari.AllowRefresh = true;
                // The comma-separated name binds two fields to one row, drawn as utxt_Value and
                // utxt_Value2; the test expects the first to be read-only.
                ParameterRow kode = Example.Rows.Add(rows, "Kode,FilterJenis", "Kode", PropertyProperty.ModeEdit.Lookup2, Kode, false);
                kode.Param2 = new ParameterRow();
                kode.StatementName = "lookup('{0}','{1}')";
                return rows;
            }
        }

        [Fact]
        public void MemoRadioModalLookupLookupAndLookup2AreDrawnAndReadBack()
        {
            Example.RekeningPage page = Open(new Example.RekeningPage());
            // With Mode 2, the save below is expected to report an update rather than an insert.
            page.basePage.dc = new RekeningControl { Kode = "1.1.02", Nama = "Kas di Bank", Jenis = "B", Type = "D", Tanggal = new DateTime(2026, 1, 3), FilterJenis = "x", Mode = 2 };
            page.basePage.BindDataFormEntry(page.ugrv_form, BaseViewList.ENTRY);

            TextBox memo = (TextBox)Pages.Cell(page.ugrv_form, 0, "utxt_Value");
            Assert.Equal(TextBoxMode.MultiLine, memo.TextMode);
            Assert.Equal(3, memo.Rows);
            RadioButtonList rbl = (RadioButtonList)Pages.Cell(page.ugrv_form, 1, "orbl_Type");
            Assert.True(rbl.Visible);
            Assert.Equal("B", rbl.SelectedValue);
            Assert.Equal("D", ((TextBox)Pages.Cell(page.ugrv_form, 2, "utxt_Value")).Text);
            Assert.Equal(new DateTime(2026, 1, 3), ((CalendarPopup)Pages.Cell(page.ugrv_form, 2, "ucal_Value")).SelectedDate);
            ImageButton lookup = (ImageButton)Pages.Cell(page.ugrv_form, 3, "ubtn_Lookup");
            Assert.True(lookup.Visible);
            Assert.StartsWith("pick('" + Pages.Cell(page.ugrv_form, 3, "utxt_Value").UniqueID + "'", lookup.Attributes["OnClick"]);
            TextBox kode = (TextBox)Pages.Cell(page.ugrv_form, 4, "utxt_Value"), filter = (TextBox)Pages.Cell(page.ugrv_form, 4, "utxt_Value2");
            Assert.Equal("1.1.02", kode.Text);
            Assert.Equal("x", filter.Text);
            Assert.True(kode.ReadOnly);

            // Controls are posted under their UniqueID, so each value reaches the same control
            // that was bound above.
            Post(memo, "Bank BNI", rbl, "K", Pages.Cell(page.ugrv_form, 2, "utxt_Value"), "D", kode, "1.1.02", filter, "x");
            page.ubtn_Save_Click(null, new ImageClickEventArgs(1, 1));
            Assert.Equal("Ubah data berhasil!", page.ulbl_Message.Text);
            Example.RekeningControl row = (Example.RekeningControl)new Example.RekeningControl { Kode = "1.1.02" }.Load("");
            Assert.Equal("Bank BNI", row.Nama);
            Assert.Equal("K", row.Jenis);
        }

        [Fact]
        public void RequiredMarkerKeepsAPercentWidth()
        {
            TextBox utxt = new TextBox();
            // A width of 95 on a field with a required marker must still come out as 95 percent,
            // not as a pixel width.
            UtilityParameterRows.SetModeEntry(new ParameterRow { Name = "Nama", Width = 95 }, new Example.RekeningControl { Mode = 1 },
                utxt, new Label(), new RequiredFieldValidator { Text = "*" });
            Assert.Equal(Unit.Percentage(95), utxt.Width);
        }
    }
}
