/*
 * Base page for single-record entry forms. A concrete page assigns ThePage, and on first load the
 * form is filled from a data-control object. That object is the session object when one of exactly
 * the page's add-template type is stored there (edit mode); otherwise it is the template itself
 * (add mode). LoadForm and SaveData both walk the object's fields and match each field to a
 * control inside the configured panel by prefix plus field name. Saving updates in edit mode or
 * inserts in add mode, then redirects back carrying the current mode query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TallaVel.Common.Base;
using eWorld.UI;
using eWorld.UI.Compatibility;

namespace TallaVel.Common.UI
{
    /// <summary>
    /// Contract for entry-form pages, implemented by BaseFormEntry.
    /// </summary>
    public interface IBaseFormEntry
    {
        void Page_Load(object sender, EventArgs e);
        bool IsProperDataControl(IDataControl cDataControl);
        IDataControl GetDataControl();
        IDataControl GetDataControlFromSession();
        IDataControl GetDataControl(BaseBO BO);
        void LoadForm();

        void SaveData();
        void ubtn_Back_Click(object sender, ImageClickEventArgs e);
        void ubtn_Save_Click(object sender, ImageClickEventArgs e);
    }

    public class BaseFormEntry : Page, IBaseFormEntry
    {
        /// <summary>
        /// Tried in this order, and the first hit wins: for field Name, utxt_Name is used before
        /// unum_Name is even looked for.
        /// </summary>
        private static string[] PREFIXES = new string[] { "utxt_", "unum_", "uchk_", "uddl_", "ucal_" };

        private IFormEntry _ThePage;
        /// <summary>
        /// Must be assigned before Page_Load or any handler runs, because every member calls
        /// through it.
        /// </summary>
        public IFormEntry ThePage
        {
            get
            {
                return _ThePage;
            }
            set
            {
                _ThePage = value;
            }
        }

        #region IBaseFormEntry Members

        /// <summary>
        /// InitJS runs on every request, the rest only on first load. The order is title,
        /// InitPreUI, LoadForm, then InitUIEdit or InitUIAdd, then InitPostUI, so the mode hooks
        /// see controls that are already filled.
        /// </summary>
        public void Page_Load(object sender, EventArgs e)
        {
            ThePage.InitJS();
            if (!Page.IsPostBack)
            {
                Page.Title = ThePage.GetFormEntryPropertiesSingleton().Title;
                ThePage.InitPreUI();
                LoadForm();
                if (GetDataControlFromSession() != null)
                {
                    ThePage.InitUIEdit();
                }
                else
                {
                    ThePage.InitUIAdd();
                }
                ThePage.InitPostUI();
            }
        }

        public bool IsProperDataControl(IDataControl cDataControl)
        {
            if (cDataControl == null)
            {
                return false;
            }
            else
            {
                // The type check is exact, so any other type stored under the same session key, a
                // subclass included, is treated as absent.
                return cDataControl.GetType() == ThePage.GetDataControlForAddSingleton().GetType();
            }
        }

        public IDataControl GetDataControlFromSession()
        {
            IDataControl objDataControl = (IDataControl)Session[ConstantApp.SESSION_OBJECT_FOR_LIST];
            if (!IsProperDataControl(objDataControl))
            {
                objDataControl = null;
            }
            return objDataControl;
        }

        public IDataControl GetDataControl()
        {
            // The same instance that LoadForm fills from is the one SaveData writes into.
            return GetDataControlFromSession() ?? ThePage.GetDataControlForAddSingleton();
        }

        /// <summary>
        /// Returns the same object as the parameterless overload; BO does not change the result.
        /// </summary>
        public IDataControl GetDataControl(BaseBO BO)
        {
            return GetDataControl();
        }

        public void LoadForm()
        {
            IDataControl objDataControl = GetDataControl();
            // Only the session object is reloaded with the load statement label; in add mode the
            // template's current values are shown as they are.
            if (GetDataControlFromSession() != null)
            {
                objDataControl.Load(ThePage.GetFormEntryPropertiesSingleton().StatementLabelForLoadData);
            }
            foreach (string strField in objDataControl.GetFields())
            {
                Control objControl = FindFieldControl(strField);
                // Fields with no matching control are skipped, both here and in SaveData.
                if (objControl != null)
                {
                    object objValue = objDataControl.GetValue(strField);
                    UtilityUI.SetValueForUI(Page, objControl, objValue, objDataControl.GetProperty(strField).PropertyType);
                }
            }
        }

        public void SaveData()
        {
            IDataControl objDataControl = GetDataControl();
            foreach (string strField in objDataControl.GetFields())
            {
                Control objControl = FindFieldControl(strField);
                if (objControl != null)
                {
                    UtilityUI.SetValueFromUI(HttpContext.Current, objControl, objDataControl, objDataControl.GetProperty(strField));
                }
            }
            // The session object decides the operation: Update with the save statement label when
            // it is present, Insert otherwise.
            if (GetDataControlFromSession() != null)
            {
                objDataControl.Update(ThePage.GetFormEntryPropertiesSingleton().StatementLabelForSaveData);
            }
            else
            {
                objDataControl.Insert("");
            }
        }

        private Control FindFieldControl(string strField)
        {
            // The PanelLoaded ID must resolve to a control on the page, because the search runs
            // inside that panel.
            Control objPanel = Page.FindControl(ThePage.GetFormEntryPropertiesSingleton().PanelLoaded);
            foreach (string strPrefix in PREFIXES)
            {
                Control objControl = objPanel.FindControl(strPrefix + strField);
                if (objControl != null)
                {
                    return objControl;
                }
            }
            return null;
        }

        public void ubtn_Back_Click(object sender, ImageClickEventArgs e)
        {
            // For example, URLForBack "List.aspx" with a mode value of 2 gives "List.aspx?" +
            // FIELD_MODE + "=2". With no mode in the request, the value after "=" is empty.
            string pgeURL = ThePage.GetFormEntryPropertiesSingleton().URLForBack + "?" + ConstantApp.FIELD_MODE + "=" + HttpContext.Current.Request[ConstantApp.FIELD_MODE];
            HttpContext.Current.Response.Redirect(pgeURL);
        }

        public void ubtn_Save_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                SaveData();
            }
            catch (Exception ex)
            {
                UtilityUI.AddMessage(HttpContext.Current, ex);
                return;
            }
            ubtn_Back_Click(sender, e);
        }

        #endregion
    }
}
