// Stand-in for eWorld.UI.Compatibility.NumericBox (third-party, served by no registry):
// a TextBox that shows a numeric Text as #,##0.00 while AutoFormatCurrency is set.
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eWorld.UI.Compatibility
{
    public class NumericBox : TextBox
    {
        public bool AutoFormatCurrency
        {
            get { object o = ViewState["AutoFormatCurrency"]; return o == null || (bool)o; }
            set { ViewState["AutoFormatCurrency"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string text = Text;
            decimal number;
            if (AutoFormatCurrency && decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                Text = number.ToString("#,##0.00", CultureInfo.InvariantCulture);
            }
            base.Render(writer);
            Text = text;
        }
    }
}
