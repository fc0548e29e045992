/*
 * Budget list page that reuses RekeningPage's wiring but creates a BaseViewListLookup over
 * AnggaranControl. Lookup grid events are forwarded to the lookup base page and their errors
 * shown. Select, the add-form button and the choose button hand a data control to another page
 * through Session[SESSION_OBJECT_FOR_LIST], then redirect.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    //Halaman list di atas BaseViewListLookup: Tambah membuka grid lookup rekening, Simpan menambah baris yang dicentang.
    public class AnggaranPage : RekeningPage
    {
        protected override BaseViewList CreateBasePage()
        {
            BaseViewList page = new BaseViewListLookup();
            page.dc = new AnggaranControl();
            return page;
        }

        protected override void OnInit(EventArgs e)
        {
            // These session values are written before base.OnInit, so they are already present
            // when the base page is created from session or CreateBasePage and wired.
            Session[ConstantApp.SESSION_OBJECT_FOR_LIST_LOOKUP] = new RekeningControl();
            Session[ConstantApp.SESSION_POSITION] = ConstantApp.POSITION_LIST;
            base.OnInit(e);
        }

        protected IBaseViewListLookup lookup
        {
            // Works because Base() stores the page under this page's type name, so it is the
            // BaseViewListLookup made by CreateBasePage.
            get { return (IBaseViewListLookup)basePage; }
        }

        //Select (link Kode): baris dibuka di halaman form (BaseFormEntry) lewat data control di session;
        //halaman pohon mengubahnya di form-nya sendiri.
        public override void ugrv_list_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Other commands, and every command on the tree page, go to RekeningPage's handling.
            if (e.CommandName != "Select" || basePage is BaseViewListTreeLookup)
            {
                base.ugrv_list_RowCommand(sender, e);
                return;
            }
            // CommandArgument is the clicked row's index as a string; that row's data keys are
            // copied into the data control.
            UtilityUI.SetDataKeysFromGridView(ugrv_list, int.Parse((string)e.CommandArgument), (BaseBO)basePage.dc);
            // mode=2 asks AnggaranForm to open the row for change.
            Open("AnggaranForm.aspx?" + ConstantApp.FIELD_MODE + "=2", basePage.dc);
        }

        public void ubtn_AddForm_Click(object sender, ImageClickEventArgs e)
        {
            // A null data control in session means the form page starts an empty add.
            Open("AnggaranForm.aspx", null);
        }

        //halaman lookup: rekening baris anggaran yang dipilih terpilih di sana; baris baru mulai dari nilai nol.
        public void ubtn_Pilih_Click(object sender, ImageClickEventArgs e)
        {
            // Changing a clone leaves basePage.dc untouched; the cleared Nilai and Keterangan
            // carry only to the lookup page.
            AnggaranControl dc = (AnggaranControl)basePage.dc.Clone();
            dc.Nilai = 0;
            dc.Keterangan = "";
            Open("PilihRekening.aspx?" + ConstantApp.FIELD_MODE + "=1", dc);
        }

        protected void Open(string url, IDataControl dc)
        {
            Session[ConstantApp.SESSION_OBJECT_FOR_LIST] = dc;
            // The session write must come first, because Redirect ends the current response.
            Response.Redirect(url);
        }

        public void ubtn_FindLookup_Click(object sender, ImageClickEventArgs e)
        {
            Show(lookup.ubtn_FindLookup_Click(sender, e));
        }

        public void uchk_Pilih_CheckedChanged(object sender, EventArgs e)
        {
            Show(lookup.uchk_Pilih_CheckedChanged(sender, e));
        }

        public void uchk_HPilih_CheckedChanged(object sender, EventArgs e)
        {
            Show(lookup.uchk_HPilih_CheckedChanged(sender, e));
        }

        public void ugrv_form_RowCreated(object sender, GridViewRowEventArgs e)
        {
            lookup.ugrv_form_RowCreated(sender, e);
            //Mono memberi DataItemIndex relatif terhadap halaman grid, BaseViewListLookup memakainya sebagai indeks list.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridView ugrv = (GridView)sender;
                ((CheckBox)e.Row.FindControl("uchk_Pilih")).ToolTip = (ugrv.PageIndex * ugrv.PageSize + e.Row.RowIndex).ToString();
            }
        }

        public void ugrv_form_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Show(lookup.ugrv_form_PageIndexChanging(sender, e));
        }
    }
}
