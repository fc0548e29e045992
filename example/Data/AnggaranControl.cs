/*
 * Defines the budget row data control. Five plain properties hold the row; GetProperties,
 * GetColumns and GetEntries describe how the list pages show, look up and edit it. SetPrimaryKey
 * and the Rekening setter copy an account code chosen in a lookup into KodeRekening. The entry
 * style given to the constructor reaches the page only through GetProperties; the parameterless
 * constructor uses ModalWindows (2).
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using TallaVel.Common.Base;
using TallaVel.Common.Lib;
using TallaVel.Common.UI;

namespace Example
{
    //Baris anggaran per rekening; ditambah dari lookup rekening (grid, pohon, atau halaman lookup).
    [Serializable]
    public class AnggaranControl : BaseDataControlUI
    {
        /// <summary>
        /// Holds EntryStyle flags as an int; e.g. AnggaranTreePage passes TreeConstant | Form = 4 |
        /// 1 = 5.
        /// </summary>
        private int _EntryStyle;
        private int _Id;
        private string _KodeRekening = "";
        private string _NamaRekening = "";
        private decimal _Nilai;
        private string _Keterangan = "";

        public AnggaranControl() : this((int)EntryStyle.ModalWindows)
        {
        }

        public AnggaranControl(int entryStyle)
        {
            _EntryStyle = entryStyle;
        }

        #region Getter Setter
        public int Id { get { return _Id; } set { _Id = value; } }
        public string KodeRekening { get { return _KodeRekening; } set { _KodeRekening = value; } }
        public string NamaRekening { get { return _NamaRekening; } set { _NamaRekening = value; } }
        public decimal Nilai { get { return _Nilai; } set { _Nilai = value; } }
        public string Keterangan { get { return _Keterangan; } set { _Keterangan = value; } }

        //field nilai dan teks node pohon lookup.
        public string[] Keys { get { return new string[] { "Key", "Nama" }; } }

        //LookupBO halaman lookup: rekening yang dipilih.
        public BaseBO Rekening { set { KodeRekening = ((RekeningControl)value).Kode; } }
        #endregion

        public override IProperties GetProperties()
        {
            ViewListProperties p = new ViewListProperties();
            p.ModePage = 27;
            p.TitleList = "Anggaran";
            p.PrimaryKeys = new string[] { "Id" };
            p.Footers = new int[] { 0, 2, 1 };
            p.EntryStyle = _EntryStyle;
            p.ClickStyle = (int)ClickStyle.DrillDown;
            p.LookupLabelQuery = "Lookup";
            p.LookupFindFields = new string[] { "Kode", "Nama" };
            p.WidthLookup = new int[] { 10, 30, 60 };
            return p;
        }

        public override DataControlFieldCollection GetColumns()
        {
            DataControlFieldCollection columns = new DataControlFieldCollection();
            // Column order sets the list layout: KodeRekening becomes the Select button text, and
            // the remaining three columns use controls numbered 2 to 4.
            columns.Add(Fields.GetTextBoxField("Rekening", "KodeRekening", typeof(string)));
            columns.Add(Fields.GetTextBoxField("Nama", "NamaRekening", typeof(string)));
            // Typed as decimal, so Fields right-aligns this column.
            columns.Add(Fields.GetTextBoxField("Nilai", "Nilai", typeof(decimal)));
            columns.Add(Fields.GetTextBoxField("Keterangan", "Keterangan", typeof(string)));
            return columns;
        }

        public override HashTableofParameterRow GetEntries(HttpContext context)
        {
            HashTableofParameterRow rows = new HashTableofParameterRow();
            // Nilai is a required number entry; Keterangan is a text entry that may stay empty;
            // both start from the current property values.
            Rows.Add(rows, "Nilai", "Nilai", PropertyProperty.ModeEdit.Number, Nilai, false);
            Rows.Add(rows, "Keterangan", "Keterangan", PropertyProperty.ModeEdit.Entry, Keterangan, true);
            return rows;
        }

        //baris lookup yang dipilih ada di Parameter.
        public override void SetPrimaryKey()
        {
            // With no Parameter, KodeRekening keeps its current value.
            if (Parameter != null)
                KodeRekening = Parameter.Key;
        }
    }
}
