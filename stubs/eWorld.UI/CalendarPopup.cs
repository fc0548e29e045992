// Stand-in for eWorld.UI.Compatibility.CalendarPopup (third-party, served by no registry):
// a TextBox that shows and posts its date as dd/MM/yyyy and raises DateChanged when the posted date changes.
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace eWorld.UI.Compatibility
{
    public class CalendarPopup : TextBox
    {
        public const string FORMAT = "dd/MM/yyyy";

        public event EventHandler DateChanged;

        public DateTime SelectedDate
        {
            get
            {
                DateTime date;
                DateTime.TryParseExact(Text, FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                return date;
            }
            set { Text = value.ToString(FORMAT, CultureInfo.InvariantCulture); }
        }

        public string CommandArgument
        {
            get { return (string)ViewState["CommandArgument"] ?? ""; }
            set { ViewState["CommandArgument"] = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (DateChanged != null)
            {
                DateChanged(this, e);
            }
        }
    }
}
