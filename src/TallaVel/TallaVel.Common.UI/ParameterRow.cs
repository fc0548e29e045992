/*
 * Configures the controls of one form row from a ParameterRow description. UtilityParameterRows
 * holds static SetMode methods for text entry, radio list, memo, numeric, date, checkbox, paired
 * entry, lookup and dropdown rows. Each takes the row description, usually the data-control
 * object, and the candidate controls, then shows the right control and sets its read-only or
 * enabled state, width, validator and initial value. Modes that replace the text box hide it and,
 * except for the checkbox mode, point the required-field validator at a fixed control ID.
 * ParameterRow is a plain property bag, and HashTableofParameterRow keeps rows by key and in
 * insertion order for binding to a GridView.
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
using TallaVel.Common.Base;
using TallaVel.Common.Lib;
using eWorld.UI.Compatibility;

namespace TallaVel.Common.UI
{
    public class UtilityParameterRows
    {
        /// <summary>
        /// Builds a two-column field set through Fields.GetTextBoxField, one column bound to Name
        /// and one to Value, using the given header strings.
        /// </summary>
        public static DataControlFieldCollection GetParameterFields()
        {
            DataControlFieldCollection objFields = new DataControlFieldCollection();
            objFields.Add(Fields.GetTextBoxField("Uraian", "Name", typeof(string)));
            objFields.Add(Fields.GetTextBoxField("Nilai", "Value", typeof(string)));
            return objFields;
        }

        #region SetModeEntry

        /// <summary>
        /// In add mode (DataMode.New) only Enable decides read-only; otherwise Editable counts as
        /// well. A read-only field is then shown through the label instead of the text box.
        /// objReload tracks whichever control ends up shown, so value, width and validator settings
        /// apply to it.
        /// </summary>
        public static void SetModeEntry(ParameterRow cParam, IDataControl dc,
                        TextBox utxt, Label ulbl, RequiredFieldValidator urfv)
        {
            WebControl objReload = utxt;
            if (dc.Mode == (int)DataMode.New)
            {
                utxt.ReadOnly = !cParam.Enable;
            }
            else
            {
                utxt.ReadOnly = (!cParam.Editable) || (!cParam.Enable);
                if (utxt.ReadOnly)
                {
                    utxt.Visible = false;
                    ulbl.Visible = true;
                    objReload = ulbl;
                }
            }

            // A length of zero or less is replaced by 50 on the ParameterRow itself, so later
            // readers of Length see 50 too.
            if (cParam.Length <= 0)
            {
                cParam.Length = 50;
            }
            utxt.MaxLength = cParam.Length;
            // The validator shows only when empty input is disallowed and the text box is the
            // visible control; a label-only row never needs it.
            urfv.Visible = !cParam.AllowEmpty && objReload == utxt;

            // The match is case-sensitive: a Name containing "Pwd" switches to password mode, but
            // one containing "pwd" does not.
            if (cParam.Name.Contains("Pwd"))
            {
                utxt.TextMode = TextBoxMode.Password;
            }
            if (cParam.Value != null)
            {
                UtilityUI.SetValueForUI(objReload, cParam.Value, cParam.Value.GetType());
            }
            // Width is a percentage; 0 keeps the control's own width.
            if (cParam.Width != 0)
            {
                objReload.Width = new Unit(cParam.Width, UnitType.Percentage);
            }
            // Applies only when the control still has a pixel width, which means cParam.Width was
            // 0. For example, 300px with a 20px validator becomes 300 - 20 - 50 = 230px.
            if (urfv.Text.Equals("*") && objReload.Width.Type == UnitType.Pixel)
            {
                objReload.Width = new Unit(objReload.Width.Value - urfv.Width.Value - 50, UnitType.Pixel);
            }
        }
        #endregion

        #region SetModeType
        /// <summary>
        /// Shows a radio list instead of the text box, bound to Values when they are given.
        /// </summary>
        public static void SetModeType(ParameterRow cParam, IDataControl dc,
                        TextBox utxt, RadioButtonList orbl, RequiredFieldValidator urfv)
        {
            utxt.Visible = false;
            orbl.Visible = true;
            if (cParam.Values != null)
            {
                orbl.DataSource = cParam.Values;
                // StatementName is a "value=text" pair: "Code=Name" uses Code as the item value
                // and Name as the item text. When it is set, Value is also re-read from the data
                // control by Name.
                if (cParam.StatementName != null)
                {
                    string[] strParamValues = cParam.StatementName.Split(new string[] { "=" }, StringSplitOptions.None);
                    orbl.DataTextField = strParamValues[1];
                    orbl.DataValueField = strParamValues[0];
                    cParam.Value = dc.GetValue(cParam.Name);
                }
                orbl.DataBind();
            }
            // Preselects only when the trimmed Value matches an item value. Value must be a string
            // here because of the cast.
            if (cParam.Value != null && orbl.Items.FindByValue(((string)cParam.Value).Trim()) != null)
            {
                orbl.Text = ((string)cParam.Value).Trim();
            }
            urfv.Visible = !cParam.AllowEmpty;
            urfv.ControlToValidate = "orbl_Type";

            // Enabled is changed only when the data control's Mode is 2; in any other mode the
            // list keeps its current Enabled setting.
            if (dc.Mode == 2)
            {
                orbl.Enabled = cParam.Editable && cParam.Enable;
            }
        }
        #endregion

        #region SetModeMemo
        /// <summary>
        /// Same read-only rule as SetModeEntry. Height is 20 px per row, so a Row of 5 gives 100
        /// px.
        /// </summary>
        public static void SetModeMemo(ParameterRow cParam, IDataControl dc, TextBox utxt, RequiredFieldValidator urfv)
        {
            if (dc.Mode == (int)DataMode.New)
            {
                utxt.ReadOnly = !cParam.Enable;
            }
            else
            {
                utxt.ReadOnly = (!cParam.Editable) || (!cParam.Enable);
            }
            utxt.MaxLength = cParam.Length;
            utxt.TextMode = TextBoxMode.MultiLine;
            utxt.Rows = cParam.Row;
            utxt.Height = new Unit(utxt.Rows * 20, UnitType.Pixel);
            utxt.Width = new Unit(95, UnitType.Percentage);
            urfv.Visible = !cParam.AllowEmpty;
            if (cParam.Value != null)
            {
                UtilityUI.SetValueForUI(utxt, cParam.Value, cParam.Value.GetType());
            }
            // A multi-line text box renders as a textarea, so Length is also passed to the page's
            // script functions textboxMultilineMaxNumber and Count.
            utxt.Attributes.Add("onkeypress", "return textboxMultilineMaxNumber(this," + cParam.Length + ");");
            utxt.Attributes.Add("onChange", "Count(this," + cParam.Length + ");");
        }
        #endregion

        #region SetModeNumeric
        /// <summary>
        /// Enabled follows Editable only; Enable is not consulted in this mode.
        /// </summary>
        public static void SetModeNumeric(ParameterRow cParam, NumericBox unum, TextBox utxt, RequiredFieldValidator urfv)
        {
            utxt.Visible = false;
            unum.Visible = true;
            unum.Enabled = cParam.Editable;
            unum.MaxLength = cParam.Length;
            if (cParam.Width != 0)
            {
                unum.Width = new Unit(cParam.Width, UnitType.Percentage);
            }
            urfv.ControlToValidate = "unum_Value";
            urfv.Visible = !cParam.AllowEmpty;
            if (cParam.Value != null)
            {
                UtilityUI.SetValueForUI(unum, cParam.Value, cParam.Value.GetType());
                // Currency auto-formatting is turned off for int and string values; every other
                // value type leaves it unchanged.
                if (cParam.Value.GetType() == typeof(int) ||
                    cParam.Value.GetType() == typeof(string))
                {
                    unum.AutoFormatCurrency = false;
                }
            }

        }
        #endregion

        #region SetModeDate
        /// <summary>
        /// CommandArgument carries the parameter Name on the calendar. Enabled requires both Enable
        /// and Editable.
        /// </summary>
        public static void SetModeDate(ParameterRow cParam, CalendarPopup ucal, TextBox utxt, RequiredFieldValidator urfv)
        {
            utxt.Visible = false;
            ucal.Visible = true;
            ucal.CommandArgument = cParam.Name;
            ucal.Enabled = cParam.Enable && cParam.Editable;
            if (cParam.Width != 0)
            {
                ucal.Width = new Unit(cParam.Width, UnitType.Percentage);
            }
            urfv.ControlToValidate = "ucal_Value";
            urfv.Visible = !cParam.AllowEmpty;
            if (cParam.Value != null)
            {
                try
                {
                    // A default DateTime is replaced by today's date, and the replacement is
                    // written back to cParam.Value. A value that is not a DateTime fails the cast
                    // and is ignored, leaving the calendar unchanged.
                    if ((DateTime)cParam.Value == new DateTime())
                    {
                        cParam.Value = DateTime.Now.Date;
                    }
                    ucal.SelectedDate = (DateTime)cParam.Value;
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region SetModeCek
        /// <summary>
        /// The checkbox never uses the required-field validator. A non-bool Value fails the cast
        /// and leaves the box unchanged.
        /// </summary>
        public static void SetModeCek(ParameterRow cParam, CheckBox uchk, TextBox utxt, RequiredFieldValidator urfv)
        {
            utxt.Visible = false;
            uchk.Visible = true;
            uchk.Enabled = cParam.Enable && cParam.Editable;
            if (cParam.Width != 0)
            {
                uchk.Width = new Unit(cParam.Width, UnitType.Percentage);
            }
            urfv.Visible = false;
            if (cParam.Value != null)
            {
                try
                {
                    uchk.Checked = (bool)cParam.Value;
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region SetModeEntry2
        /// <summary>
        /// The first text box and its validator are always shown, whatever AllowEmpty says. The
        /// second value goes into the calendar when Param2 is a DateTime, or into the second text
        /// box otherwise; without Param2 the method stops after the first box.
        /// </summary>
        public static void SetModeEntry2(ParameterRow cParam,
                TextBox[] utxts, CalendarPopup ucal, Label ulbl2, RequiredFieldValidator[] urfvs)
        {
            utxts[0].MaxLength = cParam.Length;
            utxts[0].Visible = true;
            urfvs[0].Visible = true;
            urfvs[0].ControlToValidate = utxts[0].ID;
            utxts[0].Width = new Unit(cParam.Width, UnitType.Percentage);
            if (cParam.Value != null)
            {
                UtilityUI.SetValueForUI(utxts[0], cParam.Value, cParam.Value.GetType());
            }
            if (urfvs[0].Text.Equals("*") && utxts[0].Width.Type == UnitType.Pixel)
            {
                utxts[0].Width = new Unit(utxts[0].Width.Value - urfvs[0].Width.Value - 50, UnitType.Pixel);
            }
            if (cParam.Param2 == null)
            {
                return;
            }
            ulbl2.Text = cParam.Label2;
            // In the date branch, a default Value2 becomes today's date and is written back; the
            // calendar's Enabled follows Editable only.
            if (cParam.Param2.Type == typeof(DateTime))
            {
                ucal.Visible = true;
                ucal.Enabled = cParam.Editable;
                if (cParam.Width != 0)
                {
                    ucal.Width = new Unit(cParam.Width, UnitType.Percentage);
                }
                urfvs[1].ControlToValidate = "ucal_Value";
                urfvs[1].Visible = !cParam.AllowEmpty;
                if (cParam.Value2 != null)
                {
                    if ((DateTime)cParam.Value2 == new DateTime())
                    {
                        cParam.Value2 = DateTime.Now.Date;
                    }
                    ucal.SelectedDate = (DateTime)cParam.Value2;
                }
                return;
            }
            utxts[1].MaxLength = cParam.Length2;
            utxts[1].Visible = true;
            urfvs[1].Visible = true;
            urfvs[1].ControlToValidate = utxts[1].ID;
            ulbl2.Visible = true;
            // Widths in this branch come from Param2 and Param3, so Param3 must be set whenever
            // Param2 is not a date.
            utxts[1].Width = new Unit(cParam.Param2.Width, UnitType.Percentage);
            ulbl2.Width = new Unit(cParam.Param3.Width, UnitType.Percentage);
            if (cParam.Value2 != null)
            {
                UtilityUI.SetValueForUI(utxts[1], cParam.Value2, cParam.Value2.GetType());
            }
            if (urfvs[1].Text.Equals("*") && utxts[1].Width.Type == UnitType.Pixel)
            {
                utxts[1].Width = new Unit(utxts[1].Width.Value - urfvs[1].Width.Value - 50, UnitType.Pixel);
            }
        }
        #endregion

        #region SetModeLookup
        /// <summary>
        /// StatementName is a format string whose {0}, {1} and {2} receive the unique IDs of the
        /// first three text boxes, so utxts needs at least three. Each call adds Handler to Click
        /// once more.
        /// </summary>
        public static void SetModeLookup(ParameterRow cParam, TextBox[] utxts, ImageButton btn)
        {
            utxts[0].ReadOnly = true;
            utxts[0].Width = new Unit(95, UnitType.Percentage);
            btn.Visible = true;
            btn.Attributes.Add("OnClick", string.Format(cParam.StatementName, utxts[0].UniqueID, utxts[1].UniqueID, utxts[2].UniqueID));
            btn.Click += cParam.Handler;
        }
        #endregion

        #region SetModeLookup2
        /// <summary>
        /// Name is a comma-separated field list, and at least two fields are needed. Fields 1 and 2
        /// fill visible boxes that are read-only unless Flexible is set; a third and fourth field
        /// fill hidden boxes. StatementName is a client-side click script: {0} onward receive the
        /// field boxes' unique IDs, and later numbers receive the parameter boxes filled from its
        /// PARC names.
        /// </summary>
        public static void SetModeLookup2(ParameterRow cParam, IDataControl dc,
                TextBox[] utxts, TextBox[] upars, ImageButton btn, Image img, RequiredFieldValidator urfv)
        {
            string fields = cParam.Name;
            string[] arrFields = fields.Split(',');
            bool[] arrVisible = cParam.VisibleControls;
            urfv.Visible = !cParam.AllowEmpty;
            urfv.ControlToValidate = "utxt_Value";
            try
            {
                utxts[0].Text = (string)dc.GetValue(arrFields[0]);
                utxts[0].ReadOnly = true;
                utxts[0].Visible = true;
                utxts[0].Width = new Unit(cParam.Width, UnitType.Percentage);
                utxts[0].ReadOnly = utxts[0].ReadOnly && cParam.Flexible == false;
                var val = dc.GetValue(arrFields[1]);
                if (val != null)
                {
                    // Dates are shown as dd/MM/yyyy, and a default DateTime is shown as empty.
                    if (val.GetType() == typeof(DateTime))
                    {
                        if ((DateTime)val == new DateTime())
                        {
                            utxts[1].Text = "";
                        }
                        else
                        {
                            utxts[1].Text = ((DateTime)val).ToString("dd/MM/yyyy");
                        }
                    }
                    else
                    {
                        utxts[1].Text = val.ToString();
                    }
                }
                utxts[1].ReadOnly = true;
                utxts[1].Visible = true;
                utxts[1].Width = new Unit(cParam.Param2.Width, UnitType.Percentage);
                utxts[1].ReadOnly = utxts[1].ReadOnly && cParam.Flexible == false;
                if (urfv.Text.Equals("*") && utxts[1].Width.Type == UnitType.Pixel)
                {
                    utxts[1].Width = new Unit(utxts[1].Width.Value - urfv.Width.Value - 100, UnitType.Pixel);
                }
                // display:none still renders the box, so its unique ID stays valid for the click
                // script.
                if (!arrVisible[0])
                {
                    utxts[0].Style.Add(HtmlTextWriterStyle.Display, "none");
                }
                if (!arrVisible[1])
                {
                    utxts[1].Style.Add(HtmlTextWriterStyle.Display, "none");
                }
                if (arrFields.Length > 2)
                {
                    utxts[2].ReadOnly = true;
                    utxts[2].Visible = true;
                    utxts[2].Width = new Unit(0, UnitType.Percentage);
                    utxts[2].Style.Add(HtmlTextWriterStyle.Display, "none");
                    val = dc.GetValue(arrFields[2]);
                    if (val != null)
                    {
                        if (val.GetType() == typeof(DateTime))
                        {
                            if ((DateTime)val == new DateTime())
                            {
                                utxts[2].Text = "";
                            }
                            else
                            {
                                utxts[2].Text = ((DateTime)val).ToString("dd/MM/yyyy");
                            }
                        }
                        else
                        {
                            utxts[2].Text = val.ToString();
                        }
                    }
                }
                if (arrFields.Length > 3)
                {
                    utxts[3].ReadOnly = true;
                    utxts[3].Visible = true;
                    utxts[3].Width = new Unit(0, UnitType.Percentage);
                    utxts[3].Style.Add(HtmlTextWriterStyle.Display, "none");
                    try
                    {
                        // For the fourth field, a null value or a failing lookup both become an
                        // empty string.
                        val = dc.GetValue(arrFields[3]) == null ? "" : dc.GetValue(arrFields[3]);
                    }
                    catch (Exception)
                    {
                        val = "";
                    }
                    if (val != null)
                    {
                        if (val.GetType() == typeof(DateTime))
                        {
                            if ((DateTime)val == new DateTime())
                            {
                                utxts[3].Text = "";
                            }
                            else
                            {
                                utxts[3].Text = ((DateTime)val).ToString("dd/MM/yyyy");
                            }
                        }
                        else
                        {
                            utxts[3].Text = val.ToString();
                        }
                    }
                }
                // In add mode VisibleControls[2] is ignored. AllowRefresh chooses the button,
                // which also carries the server click handler; otherwise the image, which has only
                // the client script.
                if (dc.Mode == (int)DataMode.New)
                {
                    btn.Visible = cParam.AllowRefresh && cParam.Enable;
                    img.Visible = cParam.AllowRefresh == false && cParam.Enable;
                }
                else
                {
                    btn.Visible = arrVisible[2] && cParam.AllowRefresh && cParam.Enable;
                    img.Visible = arrVisible[2] && cParam.AllowRefresh == false && cParam.Enable;
                }
                if (cParam.Handler != null)
                {
                    btn.Click += cParam.Handler;
                }
                // Every parameter box is hidden but rendered, even ones left unused by the script.
                for (int i = 0; i < upars.Length; i++)
                {
                    upars[i].ReadOnly = true;
                    upars[i].Visible = true;
                    upars[i].Width = new Unit(0, UnitType.Percentage);
                    upars[i].Style.Add(HtmlTextWriterStyle.Display, "none");
                }
                string fmt = cParam.StatementName;
                int j = 0;
                for (int i = 0; i < arrFields.Length; i++)
                {
                    // Box i fills placeholder {i}, so utxts needs one box per listed field.
                    fmt = fmt.Replace("{" + j + "}", utxts[i].UniqueID);
                    j++;
                }
                ArrayList arrParams = new ArrayList();
                string strSource = cParam.StatementName;
                // Each "PARC" occurrence names one parameter: four letters plus one more character
                // are skipped and the name runs to the next "=". For example, "PARC_Branch="
                // yields Branch. Scanning uses the original StatementName, not the partly
                // substituted copy.
                while (!strSource.Equals(""))
                {
                    int ind = strSource.IndexOf("PARC");
                    if (ind > -1)
                    {
                        strSource = strSource.Substring(ind + 5);
                        string paramName = strSource.Substring(0, strSource.IndexOf("="));
                        arrParams.Add(paramName);
                    }
                    else
                    {
                        strSource = "";
                    }
                }
                for (int i = 0; i < arrParams.Count; i++)
                {
                    try
                    {
                        val = dc.GetValue((string)arrParams[i]);
                        if (val == null)
                        {
                            upars[i].Text = "";
                        }
                        else if (val.GetType() == typeof(DateTime))
                        {
                            upars[i].Text = ((DateTime)val).ToString("dd/MM/yyyy");
                        }
                        else
                        {
                            upars[i].Text = val.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    // Numbering continues after the field boxes: with three fields and two
                    // parameters, {3} and {4} become the parameter boxes' IDs. upars needs one box
                    // per PARC name.
                    fmt = fmt.Replace("{" + j + "}", upars[i].UniqueID);
                    j++;
                }
                // Formatting with no arguments turns doubled braces into single ones and throws on
                // any placeholder left unreplaced.
                btn.Attributes.Add("OnClick", String.Format(fmt));
                img.Attributes.Add("OnClick", String.Format(fmt));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SetModeSelect
        /// <summary>
        /// StatementName, when non-empty, is the same "value=text" pair as in SetModeType.
        /// </summary>
        public static void SetModeSelect(ParameterRow cParam, IDataControl dc,
                        TextBox utxt, DropDownList uddl, RequiredFieldValidator urfv)
        {
            urfv.Visible = !cParam.AllowEmpty;
            urfv.ControlToValidate = "uddl_Value";
            utxt.Visible = false;
            uddl.Visible = true;
            uddl.Enabled = cParam.Editable && cParam.Enable;
            uddl.SelectedIndex = -1;
            uddl.DataBind();
            uddl.DataSource = cParam.Values;
            string[] strParamValues;
            if (cParam.StatementName != null && cParam.StatementName != "")
            {
                strParamValues = cParam.StatementName.Split(new string[] { "=" }, StringSplitOptions.None);
                uddl.DataTextField = strParamValues[1];
                uddl.DataValueField = strParamValues[0];
            }
            uddl.DataBind();
            uddl.Width = new Unit(cParam.Width, UnitType.Percentage);
            // Reads the property named by Name through reflection, so the data control's type must
            // declare that exact property.
            Object val = dc.GetType().GetProperty(cParam.Name).GetValue(dc, null);
            try
            {
                if (val != null)
                {
                    // Setting Text selects the item with that value. A value missing from the list
                    // throws, the exception is caught, and the list keeps no selection.
                    uddl.Text = val.ToString();
                }
            }
            catch (Exception)
            {
            }
            // AllowRefresh makes a change in the list post back at once.
            if (cParam.AllowRefresh)
            {
                uddl.AutoPostBack = true;
            }
        }
        #endregion

    }

    /// <summary>
    /// Property bag describing one form row. Defaults: all three VisibleControls true, Enable and
    /// Editable true, Hint and URL empty, everything else zero, false or null.
    /// </summary>
    public class ParameterRow
    {
        private string _Name;
        private string _Label;
        private int _ModeEdit;
        private object _Value;
        private object _Value2;
        private IList _Values;
        /// <summary>
        /// Read differently per mode: a "value=text" pair for the radio and dropdown modes, a
        /// client-side format script for the lookup modes.
        /// </summary>
        private string _StatementName;
        /// <summary>
        /// A percentage; 0 means leave the control's width alone in the modes that check it.
        /// </summary>
        private int _Width;
        private int _Length;
        private int _Length2;
        private int _Row;
        private string _Label2;
        private Type _Type;
        /// <summary>
        /// Of Param2 only Type and Width are read, and of Param3 only Width.
        /// </summary>
        private ParameterRow _Param2;
        private ParameterRow _Param3;
        /// <summary>
        /// Index 0 hides the first lookup box, index 1 the second, and index 2 gates the lookup
        /// button and image outside add mode.
        /// </summary>
        private bool[] _VisibleControls = new bool[] { true, true, true };
        private ImageClickEventHandler _Handler;
        private bool _Enable = true;
        private bool _Editable = true;
        private bool _AllowEmpty;
        private bool _AllowRefresh;
        private bool _Flexible;
        private string _Hint = "";
        private string _URL = "";

        #region Getter Setter
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }
        public int ModeEdit
        {
            get { return _ModeEdit; }
            set { _ModeEdit = value; }
        }
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public object Value2
        {
            get { return _Value2; }
            set { _Value2 = value; }
        }
        public IList Values
        {
            get { return _Values; }
            set { _Values = value; }
        }
        public string StatementName
        {
            get { return _StatementName; }
            set { _StatementName = value; }
        }
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        public int Length2
        {
            get { return _Length2; }
            set { _Length2 = value; }
        }
        public int Row
        {
            get { return _Row; }
            set { _Row = value; }
        }
        public string Label2
        {
            get { return _Label2; }
            set { _Label2 = value; }
        }
        public Type Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public ParameterRow Param2
        {
            get { return _Param2; }
            set { _Param2 = value; }
        }
        public ParameterRow Param3
        {
            get { return _Param3; }
            set { _Param3 = value; }
        }
        public bool[] VisibleControls
        {
            get { return _VisibleControls; }
            set { _VisibleControls = value; }
        }
        public ImageClickEventHandler Handler
        {
            get { return _Handler; }
            set { _Handler = value; }
        }
        public bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }
        public bool Editable
        {
            get { return _Editable; }
            set { _Editable = value; }
        }
        public bool AllowEmpty
        {
            get { return _AllowEmpty; }
            set { _AllowEmpty = value; }
        }
        public bool AllowRefresh
        {
            get { return _AllowRefresh; }
            set { _AllowRefresh = value; }
        }
        public bool Flexible
        {
            get { return _Flexible; }
            set { _Flexible = value; }
        }
        public string Hint
        {
            get { return _Hint; }
            set { _Hint = value; }
        }
        public string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }
        #endregion
    }

    //baris-baris form, dengan kunci Name, terurut sesuai urutan penambahan.
    public class HashTableofParameterRow : Hashtable
    {
        /// <summary>
        /// Keeps values in insertion order, because Hashtable enumeration order is unspecified.
        /// Only values added through Add reach the grid.
        /// </summary>
        private ArrayList _Rows = new ArrayList();

        public override void Add(object key, object value)
        {
            // A duplicate key makes base.Add throw before the list is touched, so the list never
            // gets an entry for a rejected row.
            base.Add(key, value);
            _Rows.Add(value);
        }

        /// <summary>
        /// Binds rows in insertion order. The data keys let grid handlers read these properties per
        /// row by name.
        /// </summary>
        public void BindParameterRow(GridView ugrv)
        {
            ugrv.DataKeyNames = new string[] { "Name", "ModeEdit", "AllowEmpty", "Width", "AllowRefresh", "Editable", "Enable" };
            ugrv.DataSource = _Rows;
            ugrv.DataBind();
        }
    }
}
