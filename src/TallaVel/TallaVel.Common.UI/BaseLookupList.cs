/*
 * Base page for lookup lists in which the user ticks grid rows and saves each ticked row. The full
 * row list is cached in session under DATA_ROWS across postbacks. BindList reads that cache or
 * fetches the list with the view statement, binds it to the grid, and restores the checkboxes of
 * the visible page from each row's Selected flag. The checkbox handlers write the ticked state
 * back into the cached rows by index, which each checkbox carries in its ToolTip from row
 * creation. Saving inserts each selected row through the session data control, then redirects back
 * with the mode query value.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using TallaVel.Common.Base;

namespace TallaVel.Common.UI
{
    public class BaseLookupList :Page, IBaseLookupList 
    {
        private ILookupList _ThePage;
        public ILookupList ThePage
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


        /// <summary>
        /// Exact type match against the add template; any other type under the shared session key
        /// counts as absent.
        /// </summary>
        public bool IsProperDataControl(IDataControl cDataControl)
        {
            if (cDataControl == null)
            {
                return false;
            }
            else
            {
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
        /// <summary>
        /// Stores BO into the session object's property named by LookupBO. Every selected row
        /// reuses the same session instance, with that property overwritten before each Insert. The
        /// session object must be present, since it is used directly.
        /// </summary>
        public IDataControl GetDataControl(BaseBO BO)
        {
            IDataControl objDataControl = GetDataControlFromSession();
            objDataControl.SetValue(ThePage.GetLookupListPropertiesSingleton().LookupBO, BO);
            return objDataControl;
        }
        public void ResetUIDefaultSession()
        {
            // After this, GetDataControlFromSession returns null until the key is set again.
            Session[ConstantApp.SESSION_OBJECT_FOR_LIST] = null;
        }

        public void BindList()
        {
            try
            {
                IDataControl objDataControl = ThePage.GetDataControl();
                // The cached list is used whenever present, so paging and checkbox postbacks keep
                // the same row objects and their Selected flags. It is fetched again only after
                // the cache is cleared.
                IList arrBOs = (ArrayList)Session[ConstantApp.DATA_ROWS];
                if (arrBOs == null)
                {
                    arrBOs = objDataControl.View(ThePage.GetLookupListPropertiesSingleton().StatementLabelForViewList);
                }
                // With a mode in the request, the row matching the current data control is located
                // and selected.
                if (HttpContext.Current.Request[ConstantApp.FIELD_MODE] != null)
                {
                    int intPageSize = ThePage.GetGrvList().PageSize;
                    if (objDataControl != null)
                    {
                        // This cast requires the data control to also be a BaseBO.
                        BaseBO objBO = (BaseBO)objDataControl;
                        bool isFound = false;
                        int i = 0;
                        // Linear search that stops at the first row whose IsMirror accepts the
                        // object, leaving i as that row's list index.
                        while (i < arrBOs.Count && !isFound)
                        {
                            BaseBO objBO2 = (BaseBO)arrBOs[i];
                            if (objBO2.IsMirror(objBO))
                            {
                                isFound = true;
                            }
                            else
                            {
                                i++;
                            }
                        }
                        if (isFound)
                        {
                            if (ThePage.GetGrvList().AllowPaging)
                            {
                                // For example, a match at index 23 with a page size of 10 gives
                                // PageIndex 2 and SelectedIndex 3.
                                ThePage.GetGrvList().PageIndex = i / intPageSize;
                                ThePage.GetGrvList().SelectedIndex = i % intPageSize;
                            }
                            else
                            {
                                ThePage.GetGrvList().SelectedIndex = i;
                            }
                        }
                        else
                        {
                            // No match clears any selection.
                            ThePage.GetGrvList().SelectedIndex = -1;
                        }
                    }
                }
                ThePage.GetGrvList().DataSource = arrBOs;
                // Stored so that later postbacks bind and update the same list.
                Session[ConstantApp.DATA_ROWS] = arrBOs;
                ThePage.GetGrvList().DataBind();
                // Failures while restoring checkboxes are reported separately, so the grid stays
                // bound.
                try
                {
                    int index = ThePage.GetGrvList().PageIndex;
                    int intPageSize = ThePage.GetGrvList().PageSize;
                    int j = 0;
                    // Grid row j maps to list item PageIndex*PageSize + j. On page 2 with a size
                    // of 10, rows 0 to 9 map to items 20 to 29, and the loop stops earlier at
                    // Count on a short last page.
                    for (int i = index * intPageSize; i < (index + 1) * intPageSize && i < arrBOs.Count; i++)
                    {
                        BaseBO objBO = (BaseBO)arrBOs[i];
                        CheckBox cboSelect =
                        (CheckBox)ThePage.GetGrvList().Rows[j++].FindControl(ThePage.GetLookupListPropertiesSingleton().ChkSelect);
                        cboSelect.Checked = objBO.Selected;
                    }
                }
                catch (Exception ex)
                {
                    UtilityUI.AddMessage(HttpContext.Current, ex);
                }
            }
            catch (Exception ex)
            {
                UtilityUI.AddMessage(HttpContext.Current, ex);
            }
        }

        public void SaveData(BaseBO cBO)
        {
            IDataControl cDataControl = GetDataControl(cBO);
            cDataControl.Insert("");
        }

        #region IBaseLookupList Members

        /// <summary>
        /// InitJS runs every request; first load sets the title, runs InitPreUI, clears the row
        /// cache so BindList fetches fresh data, binds, then runs InitPostUI.
        /// </summary>
        public void Page_Load(object sender, EventArgs e)
        {
            ThePage.InitJS();
            if (!Page.IsPostBack)
            {
                Page.Title = ThePage.GetLookupListPropertiesSingleton().Title;
                // Without a mode value, the shared session object is dropped before anything reads
                // it.
                if (HttpContext.Current.Request[ConstantApp.FIELD_MODE] == null)
                {
                    ResetUIDefaultSession();
                }
                ThePage.InitPreUI();
                Session[ConstantApp.DATA_ROWS] = null;
                BindList();
                ThePage.InitPostUI();
            }
        }

        public void ugrv_list_RowCreated(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox cboSelect =
                    (CheckBox)e.Row.FindControl(ThePage.GetLookupListPropertiesSingleton().ChkSelect);

                    // DataItemIndex is the row's position in the whole data source, not within the
                    // page, so the checkbox handlers can index the cached list directly.
                    string selectIndex = e.Row.DataItemIndex.ToString();
                    cboSelect.ToolTip = selectIndex;
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='SkyBlue'");
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='White'");
                }
            }
            catch (Exception)
            { }
        }

        public void ugrv_list_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                ((GridView)sender).PageIndex = e.NewPageIndex;
                ((GridView)sender).SelectedIndex = -1;
                BindList();
            }
            catch (Exception)
            {
            }
        }

        public void ubtn_Save_Click(object sender, ImageClickEventArgs e)
        {
            try
            {

                // Relies on the cache filled by BindList; Selected flags come from the checkbox
                // handlers.
                ArrayList arrBOs = (ArrayList)Session[ConstantApp.DATA_ROWS];
                for (int i = 0; i < arrBOs.Count; i++)
                {
                    BaseBO objBO = (BaseBO)arrBOs[i];
                    if (objBO.Selected)
                    {
                        SaveData(objBO);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an error the cache is kept, so the user can retry with the same ticks; rows
                // inserted before the error stay inserted.
                UtilityUI.AddMessage(HttpContext.Current, ex);
                return;
            }
            // Cleared only after every selected row saved, then the page redirects.
            Session[ConstantApp.DATA_ROWS] = null;
            ubtn_Back_Click(sender, e);
        }

        public void ubtn_Back_Click(object sender, ImageClickEventArgs e)
        {
            string pgeURL = ThePage.GetLookupListPropertiesSingleton().URLForBack + "?" + ConstantApp.FIELD_MODE + "=" + HttpContext.Current.Request[ConstantApp.FIELD_MODE];
            HttpContext.Current.Response.Redirect(pgeURL);
        }

        public void ubtn_Find_Click(object sender, ImageClickEventArgs e)
        {
            // Clearing the cache forces BindList to run the view statement again.
            Session[ConstantApp.DATA_ROWS] = null;
            BindList();
        }

        public void uchk_SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows on the current grid page are ticked or unticked, together with their
            // cached items; items on other pages keep their flags.
            foreach (GridViewRow objGvr in ThePage.GetGrvList().Rows)
            {
                CheckBox cboSelect =
                (CheckBox)objGvr.FindControl(ThePage.GetLookupListPropertiesSingleton().ChkSelect);
                cboSelect.Checked = ((CheckBox)sender).Checked;
                ArrayList arrBOs = (ArrayList)Session[ConstantApp.DATA_ROWS];
                string strIndex = cboSelect.ToolTip;
                // The ToolTip index is the whole-list position set in ugrv_list_RowCreated.
                BaseBO objBO = (BaseBO)arrBOs[int.Parse(strIndex)];
                objBO.Selected = cboSelect.Checked;
            }
        }

        public void uchk_Select_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ArrayList arrBOs = (ArrayList)Session[ConstantApp.DATA_ROWS];
                string strIndex = ((CheckBox)sender).ToolTip;
                // Same index lookup as select-all, for one checkbox.
                BaseBO objBO = (BaseBO)arrBOs[int.Parse(strIndex)];
                objBO.Selected = ((CheckBox)sender).Checked;
            }
        }

        #endregion
    }
}
