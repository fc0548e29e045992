/*
 * Groups the web controls of one lookup field into a single object: key, code and description text
 * boxes, a trigger button, a label and a title. The constructor assigns its six arguments to the
 * matching properties in order, with no checks, so null controls are accepted.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TallaVel.Common.UI
{
    public class LookupControls
    {
        private TextBox _Key;
        private TextBox _Kode;
        private TextBox _Uraian;
        private ImageButton _Btn;
        private Label _Label;
        private Label _Title;

        public TextBox Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        public TextBox Kode
        {
            get { return _Kode; }
            set { _Kode = value; }
        }
        public TextBox Uraian
        {
            get { return _Uraian; }
            set { _Uraian = value; }
        }
        public ImageButton Btn
        {
            get { return _Btn; }
            set { _Btn = value; }
        }
        public Label Label
        {
            get { return _Label; }
            set { _Label = value; }
        }
        public Label Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        /// <summary>
        /// Arguments are matched by position only. The three TextBoxes share a type, as do the two
        /// Labels, so swapping key and kode still compiles but wires the wrong controls.
        /// </summary>
        public LookupControls(TextBox key, TextBox kode, TextBox uraian, ImageButton btn, Label label, Label title)
        {
            Key = key;
            Kode = kode;
            Uraian = uraian;
            Btn = btn;
            Label = label;
            Title = title;
        }
    }
}
