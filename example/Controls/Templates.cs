/*
 * Builds the GridView column layouts that the list pages use. FormColumns gives a filter or entry
 * grid a caption column bound to each row's Label, plus one template column that creates every
 * editor a form row might need. ListColumns turns a data control's column list into a Select
 * button column followed by template columns, whose item, edit and footer templates create
 * controls numbered by column. Templates.Add gives every created control a fixed ID, so other code
 * can find it by ID inside its row.
 */
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using eWorld.UI.Compatibility;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    //Tata letak grid yang dibaca BaseViewList: kolom list dan baris form (filter/entri).
    public class Templates
    {
        //kolom 0: caption; kolom 1: semua kontrol yang dicari BaseViewList dan UtilityParameterRows.
        public static void FormColumns(GridView ugrv)
        {
            BoundField caption = new BoundField();
            caption.DataField = "Label";
            ugrv.Columns.Add(caption);
            TemplateField value = new TemplateField();
            // One FormRowTemplate instance is shared by the column, but InstantiateIn runs once
            // per grid row, so each row gets its own controls with the same IDs under its own
            // naming container.
            value.ItemTemplate = new FormRowTemplate();
            ugrv.Columns.Add(value);
        }

        //kolom data di depan kolom perintah: kolom 0 memilih baris, kolom i memakai kontrol bernomor i+1.
        public static void ListColumns(GridView ugrv, IDataControl dc)
        {
            DataControlFieldCollection columns = dc.GetColumns();
            // Data keys are whatever the data control's GetFields returns, plus Selected, so each
            // grid row carries those values and its selection flag; the cast to string[] needs
            // every entry to be a string.
            ArrayList keys = new ArrayList(dc.GetFields());
            keys.Add("Selected");
            ugrv.DataKeyNames = (string[])keys.ToArray(typeof(string));
            ButtonField select = new ButtonField();
            select.CommandName = "Select";
            // columns must hold at least one column, because columns[0] is read here; its field
            // becomes the clickable text of the Select button.
            select.DataTextField = UtilityUI.GetFieldName(columns[0]);
            select.HeaderText = columns[0].HeaderText;
            // Insert at 0 and at i places these columns before any columns already on the grid;
            // e.g. the four AnggaranControl columns give Select (KodeRekening) at 0 and templates
            // at 1 to 3 using controls numbered 2, 3 and 4.
            ugrv.Columns.Insert(0, select);
            for (int i = 1; i < columns.Count; i++)
            {
                TemplateField field = new TemplateField();
                field.HeaderText = columns[i].HeaderText;
                field.ItemTemplate = new ListColumnTemplate(i + 1, ListItemType.Item);
                field.EditItemTemplate = new ListColumnTemplate(i + 1, ListItemType.EditItem);
                field.FooterTemplate = new ListColumnTemplate(i + 1, ListItemType.Footer);
                ugrv.Columns.Insert(i, field);
            }
        }

        /// <summary>
        /// Sets the ID and Visible before the control joins the container and returns the same
        /// control, so callers can cast it and configure it further.
        /// </summary>
        public static Control Add(Control container, Control c, string id, bool visible)
        {
            c.ID = id;
            c.Visible = visible;
            container.Controls.Add(c);
            return c;
        }
    }

    /// <summary>
    /// Creates the full set of editors for one form row; only ulbl_Label and utxt_Value start
    /// visible, every other control starts hidden.
    /// </summary>
    public class FormRowTemplate : ITemplate
    {
        public void InstantiateIn(Control c)
        {
            Templates.Add(c, new Label(), "ulbl_Label", true);
            //Value baris ditulis di utxt_Value (SetModeLookup tidak); DrawForm membacanya sebagai sudah terisi.
            TextBox utxt = (TextBox)Templates.Add(c, new TextBox(), "utxt_Value", true);
            // The row's data item must be a ParameterRow, found through the row's naming
            // container, or the cast throws; Convert.ToString turns a null Value into an empty
            // string.
            utxt.DataBinding += delegate { utxt.Text = System.Convert.ToString(((ParameterRow)DataBinder.GetDataItem(utxt.NamingContainer)).Value); };
            Templates.Add(c, new NumericBox(), "unum_Value", false);
            Templates.Add(c, new CalendarPopup(), "ucal_Value", false);
            Templates.Add(c, new CheckBox(), "uchk_Value", false);
            Templates.Add(c, new DropDownList(), "uddl_Value", false);
            Templates.Add(c, new RadioButtonList(), "orbl_Type", false);
            // Extra boxes utxt_Value2 to utxt_Value4 and utxt_Par1 to utxt_Par5; urfv_Value2 below
            // refers to utxt_Value2 by its ID in this same container.
            for (int i = 2; i <= 4; i++)
                Templates.Add(c, new TextBox(), "utxt_Value" + i, false);
            for (int i = 1; i <= 5; i++)
                Templates.Add(c, new TextBox(), "utxt_Par" + i, false);
            Templates.Add(c, new Label(), "ulbl_Label2", false);
            Templates.Add(c, new ImageButton(), "ubtn_Lookup", false);
            Templates.Add(c, new Image(), "uimg_Lookup", false);
            Templates.Add(c, new Image(), "uimg_Link", false);
            RequiredFieldValidator urfv = (RequiredFieldValidator)Templates.Add(c, new RequiredFieldValidator(), "urfv_Value", false);
            urfv.ControlToValidate = "utxt_Value";
            urfv.Text = "wajib diisi";
            // With client script off, the required check runs only on the server during postback,
            // and "wajib diisi" is the text shown when it fails.
            urfv.EnableClientScript = false;
            RequiredFieldValidator urfv2 = (RequiredFieldValidator)Templates.Add(c, new RequiredFieldValidator(), "urfv_Value2", false);
            urfv2.ControlToValidate = "utxt_Value2";
            urfv2.Text = "wajib diisi";
            urfv2.EnableClientScript = false;
        }
    }

    /// <summary>
    /// Creates one list cell's controls: _No is appended to each ID (column index + 1), and _Type
    /// picks the item, edit or footer set.
    /// </summary>
    public class ListColumnTemplate : ITemplate
    {
        private int _No;
        private ListItemType _Type;

        public ListColumnTemplate(int no, ListItemType type)
        {
            _No = no;
            _Type = type;
        }

        public void InstantiateIn(Control c)
        {
            // Every variant begins with a literal space, so the cell still has content when all of
            // its controls are hidden.
            c.Controls.Add(new LiteralControl(" "));
            if (_Type == ListItemType.Item)
            {
                // Item cells show the value in a visible label; the checkbox with the same number
                // starts hidden.
                Templates.Add(c, new Label(), "ulbl_LabelVal" + _No, true);
                Templates.Add(c, new CheckBox(), "uchk_LabelVal" + _No, false);
            }
            else if (_Type == ListItemType.EditItem)
            {
                // Edit cells create all five editor kinds hidden, so the one to use must be shown
                // by other code.
                Templates.Add(c, new TextBox(), "utxt_Value" + _No, false);
                Templates.Add(c, new NumericBox(), "unum_Value" + _No, false);
                Templates.Add(c, new Label(), "ulbl_Value" + _No, false);
                Templates.Add(c, new CheckBox(), "uchk_Value" + _No, false);
                Templates.Add(c, new DropDownList(), "uddl_Value" + _No, false);
            }
            else
            {
                Templates.Add(c, new Label(), "ulbl_SubTotal" + _No, true);
                // The line break puts the subtotal label above the grand total label in the same
                // footer cell.
                c.Controls.Add(new LiteralControl("<br/>"));
                Templates.Add(c, new Label(), "ulbl_GrandTotal" + _No, true);
            }
        }
    }
}
