/*
 * Lookup page that lists rekening rows, each with a checkbox, and adds the checked ones to
 * anggaran. BaseLookupList drives the page through the ILookupList members. The view control
 * supplies the list and, when the anggaran in session already names a rekening, that rekening's
 * data. The add control receives the chosen rows. Find turns the chosen column into a Filter
 * property on the view control before the base search runs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    //Halaman lookup di atas BaseLookupList: rekening yang dicentang ditambahkan ke anggaran (data control di session).
    public class PilihRekeningPage : BaseLookupList, ILookupList
    {
        public Label ulbl_Title, ulbl_Message;
        public DropDownList uddl_Field;
        public TextBox utxt_Value;
        public GridView ugrv_list;
        public ImageButton ubtn_Save;
        private RekeningControl _View;
        private AnggaranControl _Add;
        private LookupListProperties _Properties;

        public PilihRekeningPage()
        {
            // BaseLookupList calls back through ThePage, and setting it in the constructor makes
            // it available before any page event.
            ThePage = this;
        }

        #region ILookupList
        public void InitPreUI()
        {
            ulbl_Title.Text = GetLookupListPropertiesSingleton().Title;
        }

        public void InitPostUI()
        {
            // A grid with no rows shows a hint text instead of a blank area.
            ulbl_Message.Text = ugrv_list.Rows.Count == 0 ? "Tidak ada rekening yang bisa dipilih." : "";
        }

        public void InitJS()
        {
            ubtn_Save.OnClientClick = "return confirm('Tambahkan rekening yang dicentang ke anggaran?');";
        }

        //rekening yang sedang dipakai baris anggaran di session: barisnya terpilih di grid.
        public IDataControl GetDataControlForViewSingleton()
        {
            // Built once per page instance, so GetDataControl and Find reuse the same control and
            // any filter set on it.
            if (_View == null)
            {
                _View = new RekeningControl();
                AnggaranControl anggaran = (AnggaranControl)GetDataControlFromSession();
                if (anggaran != null && anggaran.KodeRekening != "")
                {
                    _View.Kode = anggaran.KodeRekening;
                    // Load fills the remaining fields for this Kode; if no row matches, the
                    // control keeps only the Kode.
                    _View.Load();
                }
            }
            return _View;
        }

        public IDataControl GetDataControlForAddSingleton()
        {
            // Created on the first call, after which the same AnggaranControl is returned each
            // time.
            return _Add = _Add ?? new AnggaranControl();
        }

        public IDataControl GetDataControl()
        {
            return GetDataControlForViewSingleton();
        }

        public LookupListProperties GetLookupListPropertiesSingleton()
        {
            if (_Properties == null)
            {
                _Properties = new LookupListProperties();
                _Properties.Title = "Pilih Rekening";
                _Properties.ChkSelect = "uchk_Select";
                _Properties.ChkSelectAll = "uchk_SelectAll";
                _Properties.DdlFieldID = "uddl_Field";
                _Properties.TxtValueID = "utxt_Value";
                _Properties.LookupBO = "Rekening";
                _Properties.StatementLabelForViewList = "";
                _Properties.URLForBack = "Anggaran.aspx";
            }
            return _Properties;
        }

        public IBaseLookupList GetBasePageSingleton() { return this; }
        public Page GetPage() { return this; }
        public GridView GetGrvList() { return ugrv_list; }
        #endregion

        //Cari: kolom dan nilai yang dipilih menyaring rekening, lalu list diambil ulang.
        public new void ubtn_Find_Click(object sender, ImageClickEventArgs e)
        {
            RekeningControl view = (RekeningControl)GetDataControl();
            // The selected column is prefixed with "Filter" to name the property: column "Jenis"
            // with text "B" sets FilterJenis to "B" on the view control before the base handler
            // runs.
            view.SetValue("Filter" + ((DropDownList)FindControl(GetLookupListPropertiesSingleton().DdlFieldID)).SelectedValue,
                ((TextBox)FindControl(GetLookupListPropertiesSingleton().TxtValueID)).Text);
            base.ubtn_Find_Click(sender, e);
        }

        /// <summary>
        /// After the base row handling, each data row's checkbox tooltip gets the row's position in
        /// the whole list. With PageSize 10, row 0 on page 1 gets "10" and row 1 gets "11".
        /// </summary>
        public void ugrv_list_Created(object sender, GridViewRowEventArgs e)
        {
            ugrv_list_RowCreated(sender, e);
            //Mono memberi DataItemIndex relatif terhadap halaman grid, BaseLookupList memakainya sebagai indeks list.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ((CheckBox)e.Row.FindControl("uchk_Select")).ToolTip = (ugrv_list.PageIndex * ugrv_list.PageSize + e.Row.RowIndex).ToString();
            }
        }
    }
}
