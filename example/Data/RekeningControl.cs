/*
 * Data control for the Rekening table. It holds one row's fields and describes the list columns,
 * filter rows and entry rows that the TallaVel pages render. It also runs the Rekening.*
 * statements through BaseDataControl. The mode given at construction decides what GetFilters
 * returns: the Jenis and Nama search rows in mode 27, or a whole record with a Kode lookup in mode
 * 31. The tree handlers derive a new Kode from the current one and clear the other fields through
 * NewRow, and RekeningLookup is the row type that lookup results are read into.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    [Serializable]
    public class RekeningControl : BaseDataControlUI, IDataControlTreeView
    {
        /// <summary>
        /// Shared choice list for Jenis. It is set as Values on the Jenis filter and entry rows and
        /// is bound by its Key and Field members in SetSelectableValues.
        /// </summary>
        public static IList JENIS = Rows.Options("=", "K=Kas", "B=Bank");

        private string _Kode = "";
        private string _Nama = "";
        private decimal _Saldo;
        private DateTime _Tanggal;
        private bool _Aktif = true;
        private string _Jenis = "";
        /// <summary>
        /// NewRow resets this to "D"; the data tests show the Rekening.Header statement turning it
        /// to "H".
        /// </summary>
        private string _Type = "D";
        private string _FilterJenis = "";
        private string _FilterNama = "";
        /// <summary>
        /// Fixed by the constructor; GetProperties passes it on, and GetFilters switches to the
        /// record form when it is 31.
        /// </summary>
        private int _ModePage;

        /// <summary>
        /// The parameterless form always uses mode 27.
        /// </summary>
        public RekeningControl() : this(27)
        {
        }

        //27: list dengan form modal; 31: satu rekening di form filter (RekeningDetil.aspx).
        public RekeningControl(int modePage)
        {
            _ModePage = modePage;
        }

        #region Getter Setter
        public string Kode { get { return _Kode; } set { _Kode = value; } }
        public string Nama { get { return _Nama; } set { _Nama = value; } }
        public decimal Saldo { get { return _Saldo; } set { _Saldo = value; } }
        public DateTime Tanggal { get { return _Tanggal; } set { _Tanggal = value; } }
        public bool Aktif { get { return _Aktif; } set { _Aktif = value; } }
        public string Jenis { get { return _Jenis; } set { _Jenis = value; } }
        public string Type { get { return _Type; } set { _Type = value; } }
        /// <summary>
        /// A null assignment is stored as "", so the filter rows and SetParamReport read an empty
        /// string rather than null.
        /// </summary>
        public string FilterJenis { get { return _FilterJenis; } set { _FilterJenis = value ?? ""; } }
        public string FilterNama { get { return _FilterNama; } set { _FilterNama = value ?? ""; } }
        #endregion

        public override IProperties GetProperties()
        {
            ViewListProperties p = new ViewListProperties();
            p.ModePage = _ModePage;
            p.TitleList = "Rekening";
            p.TitleFilter = "Rekening";
            p.PrimaryKeys = new string[] { "Kode" };
            p.ReadOnlyFields = new string[] { "FilterJenis", "FilterNama" };
            p.AllowNulls = new string[] { "Jenis" };
            p.Footers = new int[] { 0, 2, 1 };
            return p;
        }

        public override DataControlFieldCollection GetColumns()
        {
            DataControlFieldCollection columns = new DataControlFieldCollection();
            columns.Add(Fields.GetTextBoxField("Kode", "Kode", typeof(string)));
            columns.Add(Fields.GetTextBoxField("Nama", "Nama", typeof(string)));
            columns.Add(Fields.GetTextBoxField("Saldo", "Saldo", typeof(decimal)));
            columns.Add(Fields.GetTextBoxField("Aktif", "Aktif", typeof(bool)));
            // Jenis is marked as a list column keyed on Jenis, and SetSelectableValues is the hook
            // that fills such dropdowns from JENIS.
            MyBoundField jenis = Fields.GetTextBoxField("Jenis", "Jenis", typeof(string));
            jenis.IsList = true;
            jenis.KeyField = "Jenis";
            columns.Add(jenis);
            return columns;
        }

        public override HashTableofParameterRow GetFilters(HttpContext context)
        {
            // In mode 31 the filter panel carries a whole record instead of search fields, which
            // is how RekeningDetil shows a single rekening there.
            if (_ModePage == 31)
                return GetRecord(context);
            HashTableofParameterRow rows = new HashTableofParameterRow();
            ParameterRow jenis = Rows.Add(rows, "FilterJenis", "Jenis", PropertyProperty.ModeEdit.DDL, FilterJenis, true);
            jenis.Values = JENIS;
            jenis.StatementName = "Key=Field";
            jenis.AllowRefresh = true;
            Rows.Add(rows, "FilterNama", "Nama", PropertyProperty.ModeEdit.Entry, FilterNama, true);
            return rows;
        }

        public override HashTableofParameterRow GetEntries(HttpContext context)
        {
            HashTableofParameterRow rows = new HashTableofParameterRow();
            // Kode is the primary key named in GetProperties, so its row is not editable while
            // Mode is 2.
            Rows.Add(rows, "Kode", "Kode", PropertyProperty.ModeEdit.Entry, Kode, false).Editable = Mode != 2;
            Rows.Add(rows, "Nama", "Nama", PropertyProperty.ModeEdit.Entry, Nama, false);
            Rows.Add(rows, "Saldo", "Saldo", PropertyProperty.ModeEdit.Number, Saldo, false);
            Rows.Add(rows, "Tanggal", "Tanggal", PropertyProperty.ModeEdit.Date, Tanggal, false);
            Rows.Add(rows, "Aktif", "Aktif", PropertyProperty.ModeEdit.Check, Aktif, false);
            ParameterRow jenis = Rows.Add(rows, "Jenis", "Jenis", PropertyProperty.ModeEdit.DDL, Jenis, false);
            jenis.Values = JENIS;
            jenis.StatementName = "Key=Field";
            return rows;
        }

        //mode 31: Kode diisi lewat tombol lookup (prompt), yang memuat rekeningnya; baris lain seperti form entri.
        private HashTableofParameterRow GetRecord(HttpContext context)
        {
            // The entry rows are built first, and their Nama, Saldo, Tanggal, Aktif and Jenis rows
            // are then reused by name. This keeps the record form the same as the entry form after
            // its Kode row.
            HashTableofParameterRow entries = GetEntries(context);
            HashTableofParameterRow rows = new HashTableofParameterRow();
            ParameterRow kode = Rows.Add(rows, "Kode", "Kode", PropertyProperty.ModeEdit.Lookup, Kode, false);
            // The client script asks for a code and writes it into the element named by the {0}
            // slot. It returns false when the prompt is cancelled, so the click only goes on when
            // a value was given.
            kode.StatementName = "var v = prompt('Kode rekening:'); if (v) document.getElementsByName('{0}')[0].value = v; return v != null;";
            kode.AllowRefresh = true;
            foreach (string name in new string[] { "Nama", "Saldo", "Tanggal", "Aktif", "Jenis" })
                rows.Add(name, entries[name]);
            return rows;
        }

        public override void LoadFilter(HttpContext context)
        {
            // Fills this control from the Rekening.Load statement using the Kode already set. If
            // no row matches, the fields keep their current values.
            Load();
        }

        public override void SetSelectableValues(DropDownList uddl, string field)
        {
            // Every dropdown is filled from JENIS; the field argument is not consulted.
            uddl.DataSource = JENIS;
            uddl.DataValueField = "Key";
            uddl.DataTextField = "Field";
            uddl.DataBind();
        }

        //baris yang dicetak dimuat ke filter.
        public override void SetParamReport()
        {
            FilterJenis = Jenis;
            FilterNama = Nama;
        }

        //dipanggil lewat SESSION_ERROR_CLASS bila database menolak hapus.
        public string ShowMessage(string message)
        {
            // A database message that mentions a foreign key becomes a readable refusal; any other
            // message is returned unchanged.
            if (message.Contains("foreign key"))
                return "Data masih dipakai oleh data lain, tidak bisa dihapus!";
            return message;
        }

        #region IDataControlTreeView
        /// <summary>
        /// Session "PARENT" must hold a RekeningControl, and the Rekening.Header statement runs
        /// with that control's values as its parameters.
        /// </summary>
        public void UpdateParent(HttpContext context)
        {
            ((RekeningControl)context.Session["PARENT"]).Update("Header");
        }

        public void LoadAddChild(HttpContext context)
        {
            // The child of "1.1" starts as "1.1.", with every other field reset.
            NewRow(Kode + ".");
        }

        public void LoadAddNode(HttpContext context)
        {
            // Keeps the prefix up to and including the last dot, giving a sibling under the same
            // parent: "1.1.01" gives "1.1.". A Kode with no dot gives "", because LastIndexOf
            // returns -1 and the substring then has length 0.
            NewRow(Kode.Substring(0, Kode.LastIndexOf('.') + 1));
        }

        private void NewRow(string kode)
        {
            Kode = kode;
            Nama = "";
            Saldo = 0;
            // new DateTime() is DateTime.MinValue, the same value an unset Tanggal has.
            Tanggal = new DateTime();
            Aktif = true;
            Jenis = "";
            Type = "D";
        }
        #endregion
    }

    //baris lookup rekening: Key dan Field berisi kode.
    [Serializable]
    public class RekeningLookup : BaseParameter
    {
        /// <summary>
        /// Filled by column name in BaseDataControl.Fill when Rekening.Lookup names this class as
        /// its resultClass; Key and Field come from BaseParameter.
        /// </summary>
        private string _Nama;
        public string Nama { get { return _Nama; } set { _Nama = value; } }
    }
}
