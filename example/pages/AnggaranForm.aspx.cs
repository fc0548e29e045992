/*
 * Form page for one budget row on top of BaseFormEntry. The IFormEntry methods supply the title,
 * the save confirmation, the focus and the form properties, and GetBasePageSingleton returns the
 * page itself. Add mode only extends the title, while edit mode also locks the account code and
 * shows the account name from the data control.
 */
using System;
using System.Web.UI.WebControls;
using eWorld.UI.Compatibility;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    //Halaman form di atas BaseFormEntry: kosong untuk tambah, atau baris anggaran dari session untuk diubah.
    public class AnggaranFormPage : BaseFormEntry, IFormEntry
    {
        public Label ulbl_Title, ulbl_NamaRekening;
        public Panel upnl_Loaded;
        public TextBox utxt_KodeRekening, utxt_Keterangan;
        public NumericBox unum_Nilai;
        public ImageButton ubtn_Save;
        private AnggaranControl _Add;
        private FormEntryProperties _Properties;

        public AnggaranFormPage()
        {
            // Set in the constructor, so the base class has the page before any lifecycle event.
            ThePage = this;
        }

        #region IFormEntry
        public void InitJS()
        {
            // Cancelling the browser confirm returns false, which stops the save postback.
            ubtn_Save.OnClientClick = "return confirm('Simpan data?');";
        }

        public void InitPreUI()
        {
            ulbl_Title.Text = GetFormEntryPropertiesSingleton().Title;
        }

        public void InitPostUI()
        {
            (utxt_KodeRekening.ReadOnly ? utxt_Keterangan : utxt_KodeRekening).Attributes["autofocus"] = "autofocus";
        }

        public void InitUIAdd()
        {
            ulbl_Title.Text += " - Tambah";
        }

        public void InitUIEdit()
        {
            ulbl_Title.Text += " - Ubah";
            // The account code is the row's lookup key, so it cannot change while editing.
            utxt_KodeRekening.ReadOnly = true;
            ulbl_NamaRekening.Text = ((AnggaranControl)GetDataControl()).NamaRekening;
        }

        public IDataControl GetDataControlForAddSingleton()
        {
            // Created on first call and then reused for the life of this page object.
            return _Add = _Add ?? new AnggaranControl();
        }

        public FormEntryProperties GetFormEntryPropertiesSingleton()
        {
            // Built once per page object; the two statement labels are empty strings.
            if (_Properties == null)
            {
                _Properties = new FormEntryProperties();
                _Properties.Title = "Anggaran";
                _Properties.PanelLoaded = "upnl_Loaded";
                _Properties.URLForBack = "Anggaran.aspx";
                _Properties.StatementLabelForLoadData = "";
                _Properties.StatementLabelForSaveData = "";
            }
            return _Properties;
        }

        public IBaseFormEntry GetBasePageSingleton() { return this; }
        #endregion
    }
}
