/*
 * Runs a lookup popup on a list page: the user opens it, ticks rows in a grid of lookup results,
 * and saves each ticked row as a new record through the page's data control. The lookup results
 * are cached in Session["LOOKUPROW"] as an ArrayList of BaseParameter objects. Each object's
 * Selected flag keeps its tick across postbacks and grid pages, and clearing that entry makes
 * BindLookup query again. ugrv_form_RowCreated stores each checkbox's absolute list index in its
 * ToolTip, which lets the check handlers find the matching BaseParameter. Handlers return an
 * Exception instead of throwing. After a save, an inner exception message of "1" marks success and
 * "-1" marks a stopped run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;
using eWorld.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using AtlasControlToolkit;
using TallaVel.Common.Lib;
using TallaVel.Common.Base;

namespace TallaVel.Common.UI
{
    /// <summary>
    /// dc, ugrv_form, Session, ThePage, BindList, ClearDataControl and GetViewListProperties are
    /// inherited members; this class adds only the lookup-popup handlers.
    /// </summary>
    [Serializable()]
    public class BaseViewListLookup : BaseViewList, IBaseViewListLookup
    {
        /// <summary>
        /// Opens the popup only when EntryStyle equals ModalWindows exactly, unlike the tree
        /// subclass, which tests a bit flag. Any other style returns the error without showing
        /// anything.
        /// </summary>
        public Exception ubtn_Add_Click(object sender, ImageClickEventArgs e, ModalPopupProperties Mpp, Label ulbl_Judul)
        {
            Exception result = null;
            int entryStyle = ((ViewListProperties)dc.GetProperties()).EntryStyle;

            if (entryStyle == (int)EntryStyle.ModalWindows)
            {
                ClearDataControl(false);

                // A SetPageKey failure is kept as the result but does not stop the popup from
                // opening.
                try
                {
                    ((IDataControlUI)dc).SetPageKey(HttpContext.Current);
                }
                catch (Exception ex) { result = ex; }

                // Dropping the cache makes BindLookup run the lookup query again instead of
                // reusing ticks from an earlier popup.
                Session["LOOKUPROW"] = null;
                ulbl_Judul.Text = GetViewListProperties().TitleList + " - ADD";
                // The ?? keeps the SetPageKey error only when BindLookup succeeds, so a binding
                // error takes precedence.
                result = BindLookup() ?? result;
                Mpp.Show();
            }
            else
            {
                result = new Exception("Data lookup tidak terdefinisi!");
            }

            return result;

        }

        /// <summary>
        /// Saves every ticked cached row in list order. The first failure stops the run and returns
        /// its message with the count saved so far, e.g. three ticked rows with the second failing
        /// give "message\n1 data tersimpan!" and inner "-1". The first row stays saved.
        /// </summary>
        public Exception ubtn_Save_Click(object sender, ImageClickEventArgs e, Label ulbl_title_form, ModalPopupProperties Mpp)
        {
            string stUpdate = "1";
            object dataUser;
            // If the session user or its Stupdate property cannot be read, the exception is
            // swallowed and stUpdate stays "1", so saving is allowed.
            try
            {
                dataUser = ThePage.Session["DataUser"];
                stUpdate = (string)(dataUser.GetType().GetProperty("Stupdate").GetValue(dataUser, null));
            }
            catch (Exception)
            {

            }
            if (stUpdate != "1")
            {
                return (new Exception("Anda tidak mempunyai hak akses untuk menyimpan data!"));
            }

            Exception result = null;
            // Rows.Count counts only the grid rows on the current page, not the whole cached list.
            if (ugrv_form.Rows.Count == 0)
                return new Exception("Data kosong!");
            try
            {
                // If the cache is null, list.Count throws, and the catch below returns that
                // exception as the result.
                ArrayList list = (ArrayList)Session["LOOKUPROW"];
                int j = 0;
                for (int idx = 0; idx < list.Count; idx++)
                {
                    BaseParameter drow = (BaseParameter)list[idx];
                    if (drow.Selected)
                    {
                        // SaveData clears Selected only after a successful insert, so retrying
                        // after a partial failure saves only the rows not yet stored.
                        result = this.SaveData(drow);
                        if (result != null)
                        {
                            return new Exception(result.Message + "\n" + j.ToString() + " data tersimpan!", new Exception("-1"));

                        }
                        j += 1;
                    }
                }

                ((IDataControlUI)dc).AfterSave();
                dc.Parameter = new BaseParameter();
                result = this.BindList(true);
                // The cache is cleared before BindLookup, so the popup is re-queried and all ticks
                // are lost after a successful save.
                Session["LOOKUPROW"] = null;
                BindLookup();
                // The count message carries inner "1", which lets the caller tell a full success
                // from the "-1" partial case.
                result = new Exception(j.ToString() + " data tersimpan!", new Exception("1"));
            }
            catch (Exception ex)
            {
                result = ex;
            }
            return result;
        }

        /// <summary>
        /// Copies one checkbox's state into the cached row found through its ToolTip index. With
        /// the DrillDown click style, it also copies the state to every cached row whose Field
        /// starts with the clicked row's trimmed Field. For example, clicking "1.2" also ticks
        /// "1.2.1" and "1.20".
        /// </summary>
        public Exception uchk_Pilih_CheckedChanged(object sender, EventArgs e)
        {
            Exception result = null;
            try
            {
                if (sender != null)
                {
                    ArrayList list = (ArrayList)Session["LOOKUPROW"];
                    CheckBox uchk_Pilih = (CheckBox)sender;
                    string i = uchk_Pilih.ToolTip;
                    BaseParameter drow = (BaseParameter)list[int.Parse(i)];
                    drow.Selected = uchk_Pilih.Checked;
                    int clickStyle = ((ViewListProperties)dc.GetProperties()).ClickStyle;
                    if (clickStyle == (int)ClickStyle.DrillDown)
                    {
                        // j maps a list position to a grid row on the current page. With page 2
                        // and page size 10, j starts at -20, so list item 20 lands on grid row 0.
                        // Only rows on the visible page get their checkbox redrawn; other matches
                        // change only in the cache.
                        int j = -ugrv_form.PageIndex * ugrv_form.PageSize;
                        foreach (BaseParameter ldr in list)
                        {
                            if (ldr.Field.IndexOf(drow.Field.Trim()) == 0)
                            {
                                ldr.Selected = drow.Selected;
                                if (j >= 0 && j < ugrv_form.Rows.Count)
                                {
                                    CheckBox ucb = (CheckBox)ugrv_form.Rows[j].FindControl("uchk_Pilih");
                                    ucb.Checked = ldr.Selected;
                                }
                            }

                            j += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Sets every checkbox on the current grid page to the header checkbox's state and mirrors
        /// it into the cache. Rows on other pages keep their ticks.
        /// </summary>
        public Exception uchk_HPilih_CheckedChanged(object sender, EventArgs e)
        {
            Exception result = null;
            try
            {
                foreach (GridViewRow ugvr in ugrv_form.Rows)
                {
                    CheckBox cb = (CheckBox)ugvr.FindControl("uchk_Pilih");
                    cb.Checked = ((CheckBox)sender).Checked;
                    ArrayList list = (ArrayList)Session["LOOKUPROW"];
                    string i = cb.ToolTip;
                    BaseParameter drow = (BaseParameter)list[int.Parse(i)];
                    drow.Selected = cb.Checked;
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// DataItemIndex is the row's index in the whole data source, not in the page. The third
        /// row on page 2 with page size 10 gets ToolTip "12", matching its cached list position.
        /// </summary>
        public Exception ugrv_form_RowCreated(object sender, GridViewRowEventArgs e)
        {
            Exception result = null;
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='SkyBlue'");
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='White'");
                    CheckBox uchk_Pilih = (CheckBox)e.Row.FindControl("uchk_Pilih");
                    string i_list = e.Row.DataItemIndex + "";
                    uchk_Pilih.ToolTip = i_list;
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// The cache is kept while paging, so ticks made on other pages survive and are redrawn by
        /// BindLookup.
        /// </summary>
        public Exception ugrv_form_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Exception result = null;
            try
            {
                ((GridView)sender).PageIndex = e.NewPageIndex;
                result = BindLookup();
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Dropping the cache makes BindLookup run the lookup query again with the current
        /// Session["PARAMETER"].
        /// </summary>
        public Exception ubtn_FindLookup_Click(object sender, ImageClickEventArgs e)
        {
            Exception result = null;
            try
            {
                Session["LOOKUPROW"] = null;
                result = BindLookup();
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Fills the grid from the cache, or from a fresh query when the cache is empty. The lookup
        /// data control is taken from the session slot that matches SESSION_POSITION (list, detail,
        /// or detail of detail), and dc only carries the parameter.
        /// </summary>
        private Exception BindLookup()
        {
            Exception result = null;
            try
            {
                IList list = (IList)Session["LOOKUPROW"];
                if (list == null)
                {
                    IDataControl dataControl = null;
                    // A null SESSION_POSITION makes Equals throw, and the catch returns that
                    // exception; the tree subclass defaults the position instead.
                    if (Session[ConstantApp.SESSION_POSITION].Equals(ConstantApp.POSITION_LIST))
                    {
                        dataControl = (IDataControl)Session[ConstantApp.SESSION_OBJECT_FOR_LIST_LOOKUP];
                    }
                    else if (Session[ConstantApp.SESSION_POSITION].Equals(ConstantApp.POSITION_DETIL))
                    {
                        dataControl = (IDataControl)Session[ConstantApp.SESSION_OBJECT_FOR_LIST_DETIL_LOOKUP];
                    }
                    else if (Session[ConstantApp.SESSION_POSITION].Equals(ConstantApp.POSITION_DETIL_DETIL))
                    {
                        dataControl = (IDataControl)Session[ConstantApp.SESSION_OBJECT_FOR_LIST_DETIL_DETIL_LOOKUP];
                    }

                    if (dataControl != null)
                    {
                        BaseParameter parameter = (BaseParameter)Session["PARAMETER"];
                        string sql = GetViewListProperties().LookupLabelQuery;
                        BaseBO dataParameter = (BaseBO)dc;
                        dataParameter.Parameter = parameter;
                        list = dataControl.View(sql, dataParameter);
                        Session["LOOKUPROW"] = list;
                    }
                    else
                    {
                        throw new Exception("Data lookup tidak terdefinisi!");
                    }
                }
                ugrv_form.DataSource = list;

                int[] width_lookup = GetViewListProperties().WidthLookup;
                string[] lookupFindFields = GetViewListProperties().LookupFindFields;
                DataControlFieldCollection dcfc = ugrv_form.Columns;
                // Column 0 is skipped because it holds the checkbox. Column i shows
                // lookupFindFields[i-1], and columns beyond the field count are hidden. Widths
                // come from width_lookup[i], with 0% past its end. For example, with two fields
                // and four columns, columns 1 and 2 show and column 3 is hidden.
                for (int i = 1; i < dcfc.Count; i++)
                {
                    dcfc[i].HeaderText = i < lookupFindFields.Length + 1 ? lookupFindFields[i - 1] : "";
                    dcfc[i].Visible = i < lookupFindFields.Length + 1;
                    dcfc[i].ItemStyle.Width = new Unit(i < width_lookup.Length ? width_lookup[i] : 0, UnitType.Percentage);
                }

                ugrv_form.DataBind();
                int pageIndex = ugrv_form.PageIndex;
                int rowIndex = 0;
                int pageSize = ugrv_form.PageSize;
                // Restores the ticks on the visible page after DataBind. List items
                // pageIndex*pageSize up to the page end or list end map to grid rows from 0. With
                // page 1, size 10 and 15 items, items 10 to 14 map to rows 0 to 4.
                for (int i = pageIndex * pageSize; i < ((pageIndex + 1) * pageSize) && i < list.Count; ++i)
                {
                    BaseParameter drow = (BaseParameter)list[i];
                    CheckBox uchk_Pilih = (CheckBox)ugrv_form.Rows[rowIndex++].FindControl("uchk_Pilih");
                    uchk_Pilih.Checked = drow.Selected;
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Inserts one row through dc with the row as its parameter. A SetPrimaryKey failure is
        /// ignored so Insert still runs. Selected is cleared only after Insert returns, and any
        /// insert error is returned rather than thrown.
        /// </summary>
        private Exception SaveData(BaseParameter drow)
        {
            Exception result = null;
            try
            {
                dc.Parameter = drow;
                try
                {
                    dc.SetPrimaryKey();
                }
                catch (Exception)
                {
                }
                dc.Insert("");
                drow.Selected = false;
            }
            catch (Exception ex)
            {
                result = ex;
            }
            return result;
        }
    }
}
