/*
 * String-only settings for a lookup list page: title, checkbox names for select and select-all,
 * field dropdown and value text box names, the lookup BO name, the list statement label and the
 * back URL. Unlike FormEntryProperties, it implements no interface. Every value is null until set.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TallaVel.Common.UI
{
    public class LookupListProperties
    {
        private string _Title;
        private string _ChkSelect;
        private string _ChkSelectAll;
        private string _DdlFieldID;
        private string _TxtValueID;
        private string _LookupBO;
        private string _StatementLabelForViewList;
        private string _URLForBack;

        #region Getter Setter
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string ChkSelect
        {
            get { return _ChkSelect; }
            set { _ChkSelect = value; }
        }

        public string ChkSelectAll
        {
            get { return _ChkSelectAll; }
            set { _ChkSelectAll = value; }
        }
        public string DdlFieldID
        {
            get { return _DdlFieldID; }
            set { _DdlFieldID = value; }
        }

        public string TxtValueID
        {
            get { return _TxtValueID; }
            set { _TxtValueID = value; }
        }


        /// <summary>
        /// LookupBO is stored as a plain string; nothing in this class resolves it to an object.
        /// </summary>
        public string LookupBO
        {
            get { return _LookupBO; }
            set { _LookupBO = value; }
        }
        public string StatementLabelForViewList
        {
            get { return _StatementLabelForViewList; }
            set { _StatementLabelForViewList = value; }
        }
        public string URLForBack
        {
            get { return _URLForBack; }
            set { _URLForBack = value; }
        }
        #endregion
    }
}
