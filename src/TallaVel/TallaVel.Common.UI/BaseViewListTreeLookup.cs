/*
 * Tree variant of the lookup popup. Lookup results are drawn into a TreeView through
 * UtilityUI.BindChild, and each checked node's Value becomes the key of a new record. It shares
 * the Session["LOOKUPROW"] cache and the convention of returning an Exception with inner "1" or
 * "-1". Its Add, Save and Find handlers and SaveData are declared without override, so they hide
 * the base versions, and a call through a BaseViewListLookup reference reaches the grid behaviour.
 * The page must assign Tree before Find or Save, and Add must run first so that Save takes the
 * multi-insert path.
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
    [Serializable()]
    public class BaseViewListTreeLookup : BaseViewListLookup, IBaseViewListLookup
    {
        private TreeView _Tree;
        public TreeView Tree { get { return _Tree; } set { _Tree = value; } }

        /// <summary>
        /// Requires the TreeConstant bit in EntryStyle, as a flag test. It sets Mode to New, which
        /// Save uses to choose the multi-insert path. Nothing is bound here; the tree is filled
        /// later by Find.
        /// </summary>
        public Exception ubtn_Add_Click(object sender, ImageClickEventArgs e, ModalPopupProperties Mpp, Label ulbl_Judul)
        {
            Exception result = null;
            int entryStyle = ((ViewListProperties)dc.GetProperties()).EntryStyle;

            if ((entryStyle & (int)EntryStyle.TreeConstant) == (int)EntryStyle.TreeConstant)
            {
                ClearDataControl(false);
                dc.Mode = (int)DataMode.New;

                try
                {
                    ((IDataControlUI)dc).SetPageKey(HttpContext.Current);
                }
                catch (Exception ex) { result = ex; }

                Session["LOOKUPROW"] = null;
                ulbl_Judul.Text = GetViewListProperties().TitleList + " - ADD";
                Mpp.Show();
            }
            else
            {
                result = new Exception("Data lookup tidak terdefinisi!");
            }

            return result;

        }

        /// <summary>
        /// Applies the same permission check as the base class. When Mode is not New, it runs the
        /// inherited form save, but only if the Form bit is set; otherwise it returns null. In New
        /// mode it inserts one record per checked node.
        /// </summary>
        public Exception ubtn_Save_Click(object sender, ImageClickEventArgs e, Label ulbl_Judul, ModalPopupProperties Mpp)
        {
            string stUpdate = "1";
            object dataUser;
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
            int mode = dc.Mode;
            if (mode != (int)DataMode.New)
            {
                if ((GetViewListProperties().EntryStyle & (int)EntryStyle.Form) == (int)EntryStyle.Form)
                {
                    result = SaveData(ulbl_Judul, Mpp);
                }
            }
            else
            {
                try
                {
                    int j = 0;
                    // Errors containing "rincian obyek" are skipped unless that node is the only
                    // checked one. Any other error stops the run. j counts successes only. For
                    // example, three nodes with the second skipped return "2 data tersimpan!" with
                    // inner "1".
                    foreach (TreeNode tn in Tree.CheckedNodes)
                    {
                        BaseParameter drow = new BaseParameter();
                        drow.Key = tn.Value.Trim();
                        result = this.SaveData(drow);
                        if (result != null)
                        {
                            if (!result.Message.Contains("rincian obyek"))
                            {
                                // Before returning early, the parameter is reset and the list is
                                // rebound so that records already inserted appear on the page.
                                dc.Parameter = new BaseParameter();
                                this.BindList(true);
                                Session["LOOKUPROW"] = null;
                                return new Exception(result.Message + "\n" + j.ToString() + " data tersimpan!", new Exception("-1"));
                            }
                            else if (Tree.CheckedNodes.Count == 1)
                            {
                                dc.Parameter = new BaseParameter();
                                this.BindList(true);
                                Session["LOOKUPROW"] = null;
                                return new Exception(result.Message + "\n" + j.ToString() + " data tersimpan!", new Exception("-1"));
                            }
                            continue;
                        }
                        j += 1;
                    }

                    ((IDataControlUI)dc).AfterSave();
                    dc.Parameter = new BaseParameter();
                    result = this.BindList(true);
                    Session["LOOKUPROW"] = null;
                    result = new Exception(j.ToString() + " data tersimpan!", new Exception("1"));
                }
                catch (Exception ex)
                {
                    result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Clearing the cache forces BindTreeview to query again instead of redrawing stale
        /// results.
        /// </summary>
        public Exception ubtn_FindLookup_Click(object sender, ImageClickEventArgs e)
        {
            Exception result = null;
            try
            {
                Session["LOOKUPROW"] = null;
                result = BindTreeview();
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Loads or reuses the cached lookup list and draws it into Tree. If SESSION_POSITION is
        /// missing, it is set to the list position first. A missing lookup data control throws the
        /// front-controller message. An empty result still binds the tree but returns an error.
        /// </summary>
        private Exception BindTreeview()
        {
            Exception result = null;
            try
            {
                IList list = (IList)Session["LOOKUPROW"];
                if (list == null)
                {
                    IDataControl dataControl = null;
                    if (Session[ConstantApp.SESSION_POSITION] == null)
                        Session[ConstantApp.SESSION_POSITION] = ConstantApp.POSITION_LIST;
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
                    if (dataControl == null)
                        throw (new Exception("Lookup Object is null! Check mapping in front controller!"));

                    if (dc != null)
                    {
                        BaseParameter parameter = (BaseParameter)Session["PARAMETER"];
                        string sql = GetViewListProperties().LookupLabelQuery;
                        BaseBO dataParameter = (BaseBO)dc;
                        dataParameter.Parameter = parameter;
                        ((IDataControlUI)dc).SetPageKey(HttpContext.Current);
                        string boName = dataControl.GetType().Name;
                        // The lookup control's type name, with every "Control" removed, is passed
                        // to View. For example, "FooControl" becomes "Foo".
                        list = ((BaseDataControl)dataControl).View(boName.Replace("Control", ""), sql, dataParameter);

                        Session["LOOKUPROW"] = list;
                    }
                    else
                    {
                        throw new Exception("Data lookup tidak terdefinisi!");
                    }
                }

                // dc must expose a public Keys property of type string[]; otherwise reflection
                // throws, and the catch returns that exception.
                string[] keys = (string[])dc.GetType().GetProperty("Keys").GetValue(dc, null);
                UtilityUI.BindChild(keys, Tree, list, false);
                if (list.Count == 0)
                    result = new Exception("Data yang dilookup kosong!");
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// Unlike the base method, this clears Selected before Insert. The nodes' BaseParameter
        /// objects are new for each save, so the order does not affect later retries.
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
                drow.Selected = false;
                dc.Insert("");
            }
            catch (Exception ex)
            {
                result = ex;
            }
            return result;
        }


    }
}
