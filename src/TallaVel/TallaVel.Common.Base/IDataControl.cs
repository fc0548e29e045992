/*
 * Contracts for data controls: IDataControl covers page metadata, columns and form rows,
 * reflection-based field access, data operations and page hooks; IDataControlUI adds the save
 * hook; IDataControlTreeView adds tree-page operations. List and form pages work only through
 * these members, so a new data control must supply all of them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using TallaVel.Common.UI;

namespace TallaVel.Common.Base
{
    public interface IDataControl
    {
        /// <summary>
        /// RekeningPage sets this to 1 when ModePage is 31 and to 0 otherwise.
        /// </summary>
        int Mode { get; set; }
        BaseParameter Parameter { get; set; }

        IProperties GetProperties();
        bool AllowAdd();
        void SetPageKey(HttpContext context);
        HashTableofParameterRow GetFilters(HttpContext context);
        HashTableofParameterRow GetEntries(HttpContext context);
        HashTableofParameterRow GetLookupFilters(HttpContext context);
        DataControlFieldCollection GetColumns();
        string[] GetFields();
        string[] GetNotFields();
        PropertyInfo GetProperty(string name);
        object GetValue(string name);
        void SetValue(string name, object value);
        string GetHint(string name);
        string GetURL(int column);
        object Clone();

        IList View(string label);
        IList View(string label, BaseBO param);
        IList ExecSP(string label);
        int Insert(string label);
        int Update(string label);
        int Delete(string label);
        void Load();
        BaseBO Load(string label);

        /// <summary>
        /// Called with the chosen lookup row in Parameter; e.g. AnggaranControl copies
        /// Parameter.Key into KodeRekening.
        /// </summary>
        void SetPrimaryKey();
        void AfterDelete();
        Exception ValidateTotal(HttpContext context);
        void SetParamReport();
        void SetSelectableValues(DropDownList uddl, string field);
        void SetFormKey(HttpContext context, object sender);
        void DateChanged(object sender);
        void LoadFilter(HttpContext context);
        void FilterClick(object sender);
    }

    public interface IDataControlUI
    {
        void SetPageKey(HttpContext context);
        void AfterSave();
    }

    public interface IDataControlTreeView
    {
        void UpdateParent(HttpContext context);
        void LoadAddChild(HttpContext context);
        void LoadAddNode(HttpContext context);
    }
}
