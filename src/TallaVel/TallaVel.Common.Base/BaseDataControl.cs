/*
 * Base for data controls that act both as a row and as their own data access. Named statements
 * from an XML map run against the "TallaVel" connection, taking parameters from the public
 * properties of a parameter object and copying results back into properties by column name. A
 * statement id joins the class name, less its "Control" suffix, with a label or the method name,
 * so RekeningControl.Insert("") runs "Rekening.Insert". Every public statement method ends in Run,
 * which finds the statement, binds the @names, reads rows and wraps any failure with the id. The
 * hook members give default or empty behaviour that subclasses override for the UI layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using System.Xml;
using TallaVel.Common.UI;

namespace TallaVel.Common.Base
{
    //Menjalankan statement bernama dari SqlMap.xml (appSetting "SqlMap") dengan koneksi "TallaVel".
    [Serializable]
    public abstract class BaseDataControl : BaseBO, IDataControl
    {
        /// <summary>
        /// Parsed map documents keyed by full file path, shared across all controls in the process
        /// and guarded by the lock in GetStatement. A file is read from disk only the first time
        /// its path is asked for.
        /// </summary>
        private static Dictionary<string, XmlDocument> _SqlMaps = new Dictionary<string, XmlDocument>();

        /// <summary>
        /// Set by the UI layer and read by subclasses; RekeningControl locks Kode when it is 2.
        /// </summary>
        private int _Mode;

        public int Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        #region Hooks

        public abstract IProperties GetProperties();

        public virtual bool AllowAdd() { return true; }
        public virtual void SetPageKey(HttpContext context) { }
        public virtual void SetPrimaryKey() { }
        public virtual void AfterDelete() { }
        public virtual Exception ValidateTotal(HttpContext context) { return null; }
        public virtual void SetParamReport() { }
        public virtual void SetSelectableValues(DropDownList uddl, string field) { }
        public virtual void SetFormKey(HttpContext context, object sender) { }
        public virtual void DateChanged(object sender) { }
        public virtual void LoadFilter(HttpContext context) { }
        public virtual void FilterClick(object sender) { }
        public virtual string GetHint(string name) { return ""; }
        public virtual string GetURL(int column) { return ""; }
        public virtual string[] GetNotFields() { return new string[0]; }

        public virtual HashTableofParameterRow GetFilters(HttpContext context) { return new HashTableofParameterRow(); }
        public virtual HashTableofParameterRow GetEntries(HttpContext context) { return new HashTableofParameterRow(); }
        public virtual HashTableofParameterRow GetLookupFilters(HttpContext context) { return new HashTableofParameterRow(); }

        /// <summary>
        /// Default columns: one text column for each name returned by GetFields, typed by that
        /// property's type.
        /// </summary>
        public virtual DataControlFieldCollection GetColumns()
        {
            DataControlFieldCollection columns = new DataControlFieldCollection();
            foreach (string field in GetFields())
            {
                columns.Add(Fields.GetTextBoxField(field, field, GetProperty(field).PropertyType));
            }
            return columns;
        }

        #endregion

        #region Statements

        public IList View(string label)
        {
            return View(label, this);
        }

        public IList View(string label, BaseBO param)
        {
            return Run(StatementId(label, "View"), param, null);
        }

        public IList View(string boName, string label, BaseBO param)
        {
            // An explicit BO name skips the class-name rule, and an empty label means "View";
            // ("Rekening", "Lookup", dc) runs "Rekening.Lookup".
            return Run(boName + "." + (label == "" ? "View" : label), param, null);
        }

        public IList ExecSP(string label)
        {
            return Run(StatementId(label, "ExecSP"), this, null);
        }

        /// <summary>
        /// Returns the row count reported by the reader, for example 1 for a single-row insert.
        /// </summary>
        public int Insert(string label)
        {
            return Execute(StatementId(label, "Insert"));
        }

        public int Update(string label)
        {
            return Execute(StatementId(label, "Update"));
        }

        public int Delete(string label)
        {
            return Execute(StatementId(label, "Delete"));
        }

        public void Load()
        {
            Load("");
        }

        //mengisi data control ini dari baris pertama; null bila tidak ada.
        public BaseBO Load(string label)
        {
            // Passing this as the target makes Run read at most one row and copy it into this
            // control.
            IList rows = Run(StatementId(label, "Load"), this, this);
            // With no row, null is returned and the fields keep their previous values.
            return rows.Count == 0 ? null : this;
        }

        private string StatementId(string label, string method)
        {
            // "RekeningControl" becomes "Rekening"; a class name without the suffix is used whole.
            string boName = GetType().Name;
            if (boName.EndsWith("Control"))
            {
                boName = boName.Substring(0, boName.Length - "Control".Length);
            }
            // A null or empty label picks the method name: ("", "Load") gives "Rekening.Load",
            // while ("Header", "Update") gives "Rekening.Header".
            return boName + "." + (string.IsNullOrEmpty(label) ? method : label);
        }

        private int Execute(string id)
        {
            int affected;
            Run(id, this, null, out affected);
            return affected;
        }

        private IList Run(string id, object param, BaseBO into)
        {
            int affected;
            return Run(id, param, into, out affected);
        }

        private IList Run(string id, object param, BaseBO into, out int affected)
        {
            // Looked up outside the try, so a missing statement raises GetStatement's own message,
            // which already names the id.
            XmlElement statement = GetStatement(id);
            ArrayList rows = new ArrayList();
            try
            {
                // An empty resultClass attribute yields null, and rows are then created as this
                // control's own type.
                Type resultClass = GetResultClass(statement.GetAttribute("resultClass"));
                ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["TallaVel"];
                DbProviderFactory factory = DbProviderFactories.GetFactory(cs.ProviderName);
                using (DbConnection conn = factory.CreateConnection())
                {
                    conn.ConnectionString = cs.ConnectionString;
                    conn.Open();
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = statement.InnerText;
                        // Each @name in the SQL text becomes one parameter, matched
                        // case-insensitively to a public instance property of param. A name that
                        // appears twice is bound only once.
                        foreach (Match m in Regex.Matches(cmd.CommandText, @"@(\w+)"))
                        {
                            string name = m.Groups[1].Value;
                            if (cmd.Parameters.Contains(name))
                                continue;
                            PropertyInfo p = param.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            // A name with no matching property stops the call here, before the
                            // command is sent.
                            if (p == null)
                                throw new Exception("Property " + name + " tidak ada di " + param.GetType().Name);
                            DbParameter dbParam = cmd.CreateParameter();
                            dbParam.ParameterName = name;
                            // Null property values are sent as DBNull.
                            dbParam.Value = p.GetValue(param, null) ?? DBNull.Value;
                            cmd.Parameters.Add(dbParam);
                        }
                        using (DbDataReader reader = cmd.ExecuteReader())
                        {
                            // With a target, only the first row is read; without one, every row is
                            // read.
                            while ((into == null || rows.Count == 0) && reader.Read())
                            {
                                // The target object is reused; otherwise each row gets a new
                                // instance of resultClass, or of this control's type when there is
                                // none.
                                object row = into ?? Activator.CreateInstance(resultClass ?? GetType());
                                Fill(row, reader);
                                rows.Add(row);
                            }
                            // The reader is closed before RecordsAffected is read, so the count
                            // covers the whole statement.
                            reader.Close();
                            affected = reader.RecordsAffected;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure inside, such as a missing property or a database error, is rethrown
                // as "id: message", for example "Rekening.Insert: ...", with the original kept as
                // the inner exception.
                throw new Exception(id + ": " + ex.Message, ex);
            }
            return rows;
        }

        private static void Fill(object row, DbDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Columns are matched to properties ignoring case; a column with no writable
                // property is skipped.
                PropertyInfo p = row.GetType().GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p == null || !p.CanWrite)
                    continue;
                object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                // A Nullable property converts to its underlying type.
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (value != null && !type.IsInstanceOfType(value))
                {
                    // A value of another type, such as a long for an int property, is converted
                    // using the invariant culture.
                    value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                // A database null is written only to reference or Nullable properties. A plain
                // value-type property such as decimal Saldo keeps its current value.
                if (value != null || !p.PropertyType.IsValueType || type != p.PropertyType)
                {
                    p.SetValue(row, value, null);
                }
            }
        }

        private static Type GetResultClass(string name)
        {
            if (name == "")
                return null;
            // Without an assembly-qualified name, Type.GetType searches only the calling assembly
            // and mscorlib, so each loaded assembly is tried; the first match is kept.
            Type type = Type.GetType(name);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? assembly.GetType(name);
            }
            if (type == null)
                throw new Exception("resultClass " + name + " tidak ditemukan");
            return type;
        }

        private static XmlElement GetStatement(string id)
        {
            // The path is the "SqlMap" appSetting, taken relative to the application's base
            // directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SqlMap"]);
            XmlDocument doc;
            lock (_SqlMaps)
            {
                if (!_SqlMaps.TryGetValue(path, out doc))
                {
                    doc = new XmlDocument();
                    doc.Load(path);
                    _SqlMaps[path] = doc;
                }
            }
            // Searches every statement element for an exact id match; the first match is returned.
            foreach (XmlElement statement in doc.DocumentElement.GetElementsByTagName("statement"))
            {
                if (statement.GetAttribute("id") == id)
                    return statement;
            }
            throw new Exception("Statement " + id + " tidak ada di SqlMap!");
        }

        #endregion
    }
}
