/*
 * Static helpers for Web Forms pages: exception alerts, trace entries, copying values between
 * business objects and controls, grid row selection, panel widths, prefix-based trees and MD5 hex
 * strings built from processor details. Values cross between objects and controls as text.
 * SetValueForUI writes that text with DATE_FORMAT and invariant culture, and ToType reads it back
 * by the same rules, so a shown value converts back to the same value.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TallaVel.Common.Base;

namespace TallaVel.Common.UI
{
    public class UtilityUI
    {
        /// <summary>
        /// Used both to format dates for display and to parse them in ToType, so a change here
        /// alters both sides together. The day comes first.
        /// </summary>
        public const string DATE_FORMAT = "dd/MM/yyyy";

        #region Message & Log

        //menampilkan pesan kepada pengguna di halaman yang sedang berjalan.
        public static void AddMessage(HttpContext context, Exception ex)
        {
            // Handlers that are not Pages get no alert, and a null exception adds nothing.
            Page page = context.CurrentHandler as Page;
            if (page != null && ex != null)
            {
                string message = HttpUtility.JavaScriptStringEncode(ex.Message);
                // The encoded message is also the script key, so the same message raised twice in
                // one request registers only one alert.
                page.ClientScript.RegisterStartupScript(typeof(UtilityUI), message, "alert('" + message + "');", true);
            }
        }

        public static void LogMethodsBegin(HttpContext context, Type type)
        {
            context.Trace.Write("TallaVel", "Mulai pengambilan data " + type.Name);
        }

        public static void LogMethodsEnd(HttpContext context, Type type)
        {
            context.Trace.Write("TallaVel", "Selesai pengambilan data " + type.Name);
        }

        #endregion

        #region Fields & Values

        /// <summary>
        /// Returns DataField for bound fields (CheckBoxField too, since it derives from BoundField)
        /// and DataTextField for button fields. Otherwise it returns SortExpression, which can be
        /// empty for template columns.
        /// </summary>
        public static string GetFieldName(DataControlField field)
        {
            if (field is BoundField)
                return ((BoundField)field).DataField;
            if (field is ButtonField)
                return ((ButtonField)field).DataTextField;
            return field.SortExpression;
        }

        /// <summary>
        /// Strings get "" rather than null, and value types get their zero value, e.g. 0, false or
        /// DateTime.MinValue.
        /// </summary>
        public static object GetDefault(Type type)
        {
            if (type == typeof(string))
                return "";
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        public static void SetDataKeysFromGridView(GridView ugrv, int row, BaseBO bo)
        {
            SetDataKeysFromGridView(ugrv, row, bo, new string[0]);
        }

        /// <summary>
        /// row indexes the DataKeys of the grid's current page. Names listed in except, names with
        /// no property and read-only properties are skipped.
        /// </summary>
        public static void SetDataKeysFromGridView(GridView ugrv, int row, BaseBO bo, string[] except)
        {
            DataKey key = ugrv.DataKeys[row];
            foreach (string name in ugrv.DataKeyNames)
            {
                PropertyInfo p = bo.GetProperty(name);
                if (p != null && p.CanWrite && Array.IndexOf(except, name) < 0)
                {
                    p.SetValue(bo, key.Values[name], null);
                }
            }
        }

        public static void SetValueForUI(Page page, Control c, object value, Type type)
        {
            SetValueForUI(c, value, type);
        }

        public static void SetValueForUI(Control c, object value, Type type)
        {
            string text = "";
            // A decimal 1234.5 becomes "1,234.50", and null becomes "".
            if (value is DateTime)
                text = ((DateTime)value).ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
            else if (value is decimal)
                text = ((decimal)value).ToString("#,##0.00", CultureInfo.InvariantCulture);
            else if (value != null)
                text = Convert.ToString(value, CultureInfo.InvariantCulture);

            // Only a real bool true checks the box. Controls that are not checkboxes, lists or
            // text controls are left unchanged.
            if (c is CheckBox)
            {
                ((CheckBox)c).Checked = value is bool && (bool)value;
            }
            else if (c is ListControl)
            {
                ListControl list = (ListControl)c;
                list.ClearSelection();
                // Matches item Value against the trimmed text, so a decimal 5 needs an item valued
                // "5.00". With no match, nothing is selected.
                ListItem item = list.Items.FindByValue(text.Trim());
                if (item != null)
                    item.Selected = true;
            }
            else if (c is ITextControl)
            {
                ((ITextControl)c).Text = text;
            }
        }

        public static void SetValueFromUI(HttpContext context, Control c, IDataControl dc, PropertyInfo p)
        {
            string text;
            // A list with no selection gives "". A control that is not a checkbox, a list or an
            // ITextControl makes the cast throw InvalidCastException.
            if (c is CheckBox)
                text = ((CheckBox)c).Checked.ToString();
            else if (c is ListControl)
                text = ((ListControl)c).SelectedValue;
            else
                text = ((ITextControl)c).Text;
            p.SetValue(dc, ToType(text ?? "", p.PropertyType), null);
        }

        private static object ToType(string text, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string))
                return text;
            // Blank text gives null for nullable targets and GetDefault otherwise, e.g. 0 for int.
            if (text.Trim() == "")
                return t != type ? null : GetDefault(type);
            if (t == typeof(DateTime))
                return DateTime.ParseExact(text.Trim(), DATE_FORMAT, CultureInfo.InvariantCulture);
            // "on" means true. Any other text goes to bool.Parse, which throws FormatException on
            // non-boolean text.
            if (t == typeof(bool))
                return text == "on" || bool.Parse(text);
            // Numbers parse as invariant decimals and accept the grouping SetValueForUI writes, so
            // "1,234.50" gives 1234.50. ChangeType rounds for integer targets, so "1,234.6" into
            // int gives 1235, and it throws OverflowException when the value is out of range.
            decimal number = decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
            return Convert.ChangeType(number, t, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Grid & Tree

        //mencari baris yang kuncinya sama dengan data control, lalu memilihnya di grid.
        public static int GoToSelectedObject(IDataControl dc, GridView ugrv, IList list, string[] keys)
        {
            for (int i = 0; i < list.Count; i++)
            {
                BaseBO bo = (BaseBO)list[i];
                bool isFound = true;
                foreach (string key in keys)
                {
                    // The page and row set below point at the match only when list has the grid's
                    // bound order. Static Equals compares boxed values, so int 5 and long 5
                    // differ, and an empty keys array makes the first item match.
                    isFound = isFound && Equals(bo.GetValue(key), dc.GetValue(key));
                }
                if (isFound)
                {
                    if (ugrv.AllowPaging)
                    {
                        // A match at index 23 with PageSize 10 gives PageIndex 2 and SelectedIndex
                        // 3. If nothing matches, the selection is cleared but PageIndex is kept.
                        ugrv.PageIndex = i / ugrv.PageSize;
                        ugrv.SelectedIndex = i % ugrv.PageSize;
                    }
                    else
                    {
                        ugrv.SelectedIndex = i;
                    }
                    return i;
                }
            }
            ugrv.SelectedIndex = -1;
            return -1;
        }

        public static void SetWidthPage(Page page, string id, string width)
        {
            SetWidthPanel(page, id, width);
        }

        public static void SetWidthPanel(Page page, string id, string width)
        {
            // A missing id, a control that is not a WebControl or an empty width changes nothing.
            // Unit.Parse throws FormatException on malformed width text.
            WebControl c = FindControl(page, id) as WebControl;
            if (c != null && !string.IsNullOrEmpty(width))
            {
                c.Width = Unit.Parse(width, CultureInfo.InvariantCulture);
            }
        }

        private static Control FindControl(Control parent, string id)
        {
            // Tries the parent's own FindControl lookup first, then searches children depth-first.
            // Once a control is found, ?? stops further recursion, so the first match wins.
            Control found = parent.FindControl(id);
            foreach (Control c in parent.Controls)
            {
                found = found ?? FindControl(c, id);
            }
            return found;
        }

        //node berada di bawah node terdekat yang nilainya menjadi awalan nilainya (hirarki kode).
        public static void BindChild(string[] keys, TreeView tree, IList rows, bool expanded)
        {
            tree.Nodes.Clear();
            ArrayList nodes = new ArrayList();
            foreach (object row in rows)
            {
                // keys[0] names the value property, whose value is trimmed, and keys[1] names the
                // text property. A missing property throws NullReferenceException.
                string value = Convert.ToString(row.GetType().GetProperty(keys[0]).GetValue(row, null)).Trim();
                TreeNode node = new TreeNode(Convert.ToString(row.GetType().GetProperty(keys[1]).GetValue(row, null)), value);
                node.Expanded = expanded;
                TreeNode parent = null;
                foreach (TreeNode n in nodes)
                {
                    // The parent is the earlier node whose value is the longest proper prefix, so
                    // "01", "0101" and "010102" nest in that order. Equal values never nest, and a
                    // "" value is a prefix of every later value.
                    if (value.StartsWith(n.Value) && value != n.Value && (parent == null || n.Value.Length > parent.Value.Length))
                        parent = n;
                }
                if (parent == null)
                    tree.Nodes.Add(node);
                else
                    parent.ChildNodes.Add(node);
                // Only earlier rows can be parents, so parent rows must come first. A child listed
                // before its parent stays at the root.
                nodes.Add(node);
            }
        }

        #endregion

        #region Security

        public static string GetMD5HexString(string text, int length)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            // The hash gives 32 lowercase hex characters, cut to length. A length above 32 or
            // below 0 throws ArgumentOutOfRangeException.
            return sb.ToString().Substring(0, length);
        }

        //identitas prosesor seperti yang dilaporkan sistem operasi: pembuat, keluarga, model dan revisi prosesor pertama.
        public static string GetCPUID()
        {
            // Without /proc/cpuinfo, the PROCESSOR_IDENTIFIER variable is used, or "" when it is
            // unset.
            if (!File.Exists("/proc/cpuinfo"))
                return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "";
            string[] keys = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU variant", "CPU part", "CPU revision" };
            StringBuilder id = new StringBuilder();
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                if (line.Trim() == "")
                    break;
                int colon = line.IndexOf(':');
                // Reading stops at the first blank line, which ends the first processor's block.
                // Values are joined without separators, in file order rather than keys order.
                if (colon > 0 && Array.IndexOf(keys, line.Substring(0, colon).Trim()) > -1)
                    id.Append(line.Substring(colon + 1).Trim());
            }
            return id.ToString();
        }

        public static string GetPwdDb(string initkey, string cpu)
        {
            // Takes the first 16 hex characters of the MD5 of initkey followed by cpu, so the
            // result changes whenever the reported processor details change.
            return GetMD5HexString(initkey + cpu, 16);
        }

        #endregion
    }
}
