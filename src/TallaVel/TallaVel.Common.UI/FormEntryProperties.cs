/*
 * Property bag for a form-entry page's settings: title, loaded panel, back URL, and the labels for
 * loading and saving data. It implements IProperties and has no logic. Each property reads and
 * writes its own field, and every value stays null until set.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eWorld.UI;

namespace TallaVel.Common.UI
{
    /// <summary>
    /// Instances carry no defaults, so callers must set every value they later read.
    /// </summary>
    public class FormEntryProperties : IProperties
    {
        private string _Title;
        private string _PanelLoaded;
        private string _URLForBack;
        private string _StatementLabelForSaveData;
        private string _StatementLabelForLoadData;

        #region Getter Setter
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string PanelLoaded
        {
            get { return _PanelLoaded; }
            set { _PanelLoaded = value; }
        }

        public string URLForBack
        {
            get { return _URLForBack; }
            set { _URLForBack = value; }
        }

        public string StatementLabelForLoadData
        {
            get { return _StatementLabelForLoadData; }
            set { _StatementLabelForLoadData = value; }
        }

        public string StatementLabelForSaveData
        {
            get { return _StatementLabelForSaveData; }
            set { _StatementLabelForSaveData = value; }
        }

        #endregion
    }
}
