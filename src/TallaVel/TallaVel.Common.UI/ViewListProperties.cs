/*
 * Holds settings for a list screen as plain get/set properties over private fields, with nothing
 * computed or checked on assignment. Strings start as "" and arrays as empty arrays, so code that
 * reads them before they are set can iterate, trim or measure without a null check. Numbers start
 * at 0 and flags at false. GetRealColumnId maps a grid column position straight to the same
 * position.
 */
using System.Web.UI.WebControls;

namespace TallaVel.Common.UI
{
    /// <summary>
    /// The shown members only store values, so a reader gets exactly what was last assigned,
    /// including null if a caller assigns null.
    /// </summary>
    public class ViewListProperties : IProperties
    {
        /// <summary>
        /// Int codes whose meaning comes from the code that reads them, 0 until assigned.
        /// </summary>
        private int _ModePage;
        private bool _ModePageReport;
        private int _ModeEntry;
        /// <summary>
        /// The "" defaults let Trim or Length run on an unset title without throwing.
        /// </summary>
        private string _TitleList = "";
        private string _TitleFilter = "";
        private string _StatementLabelForViewList = "";
        private string _StatementLabelForSaveList = "";
        private string _StatementLabelForDeleteList = "";
        private string _LookupLabelQuery = "";
        /// <summary>
        /// Widths are kept as text. UtilityUI.SetWidthPanel skips empty text, so the "" default
        /// leaves a control's width as it was when passed there.
        /// </summary>
        private string _WidthForm = "";
        private string _WidthPage = "";
        /// <summary>
        /// Empty-array defaults. The setters accept any array, null included, and a null would make
        /// readers need null checks again.
        /// </summary>
        private string[] _PrimaryKeys = new string[0];
        private string[] _ReadOnlyFields = new string[0];
        private string[] _AllowNulls = new string[0];
        private string[] _ExportFields = new string[0];
        private string[] _LookupFindFields = new string[0];
        /// <summary>
        /// Int arrays also start empty, so a loop over them runs zero times until they are set.
        /// </summary>
        private int[] _Footers = new int[0];
        private int[] _WidthLookup = new int[0];
        private int _EntryStyle;
        private int _ClickStyle;
        /// <summary>
        /// Flags default to false. No setter touches another field, so setting one flag never
        /// changes another.
        /// </summary>
        private bool _ForceInsert;
        private bool _ForceDelete;
        private bool _CloseAfterAdd;

        #region Getter Setter
        public int ModePage
        {
            get { return _ModePage; }
            set { _ModePage = value; }
        }
        public bool ModePageReport
        {
            get { return _ModePageReport; }
            set { _ModePageReport = value; }
        }
        public int ModeEntry
        {
            get { return _ModeEntry; }
            set { _ModeEntry = value; }
        }
        public string TitleList
        {
            get { return _TitleList; }
            set { _TitleList = value; }
        }
        public string TitleFilter
        {
            get { return _TitleFilter; }
            set { _TitleFilter = value; }
        }
        public string StatementLabelForViewList
        {
            get { return _StatementLabelForViewList; }
            set { _StatementLabelForViewList = value; }
        }
        public string StatementLabelForSaveList
        {
            get { return _StatementLabelForSaveList; }
            set { _StatementLabelForSaveList = value; }
        }
        public string StatementLabelForDeleteList
        {
            get { return _StatementLabelForDeleteList; }
            set { _StatementLabelForDeleteList = value; }
        }
        public string LookupLabelQuery
        {
            get { return _LookupLabelQuery; }
            set { _LookupLabelQuery = value; }
        }
        public string WidthForm
        {
            get { return _WidthForm; }
            set { _WidthForm = value; }
        }
        public string WidthPage
        {
            get { return _WidthPage; }
            set { _WidthPage = value; }
        }
        public string[] PrimaryKeys
        {
            get { return _PrimaryKeys; }
            set { _PrimaryKeys = value; }
        }
        public string[] ReadOnlyFields
        {
            get { return _ReadOnlyFields; }
            set { _ReadOnlyFields = value; }
        }
        public string[] AllowNulls
        {
            get { return _AllowNulls; }
            set { _AllowNulls = value; }
        }
        public string[] ExportFields
        {
            get { return _ExportFields; }
            set { _ExportFields = value; }
        }
        public string[] LookupFindFields
        {
            get { return _LookupFindFields; }
            set { _LookupFindFields = value; }
        }
        //1 = jumlahkan kolom ini, 2 = kolom keterangan.
        public int[] Footers
        {
            get { return _Footers; }
            set { _Footers = value; }
        }
        public int[] WidthLookup
        {
            get { return _WidthLookup; }
            set { _WidthLookup = value; }
        }
        public int EntryStyle
        {
            get { return _EntryStyle; }
            set { _EntryStyle = value; }
        }
        public int ClickStyle
        {
            get { return _ClickStyle; }
            set { _ClickStyle = value; }
        }
        public bool ForceInsert
        {
            get { return _ForceInsert; }
            set { _ForceInsert = value; }
        }
        public bool ForceDelete
        {
            get { return _ForceDelete; }
            set { _ForceDelete = value; }
        }
        public bool CloseAfterAdd
        {
            get { return _CloseAfterAdd; }
            set { _CloseAfterAdd = value; }
        }
        #endregion

        //kolom grid list yang menampilkan cc[i]: grid menampilkan kolom data control berurutan.
        public int GetRealColumnId(DataControlFieldCollection cc, int i)
        {
            // Returns i as given, so position 3 maps to column 3. Callers can index cc with the
            // result directly, and an i outside cc's range comes back unchanged.
            return i;
        }
    }
}
