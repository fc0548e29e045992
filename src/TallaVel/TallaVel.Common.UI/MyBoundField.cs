/*
 * Bound field with list-editing settings, a factory for data control columns, and a helper that
 * wraps an exception with the caller's type and method name. GetTextBoxField right-aligns every
 * column type except string, bool and DateTime.
 */
using System;
using System.Web.UI.WebControls;

namespace TallaVel.Common.UI
{
    public class MyBoundField : BoundField
    {
        private bool _IsList;
        private string _KeyField;

        //kolom diedit dengan DropDownList; KeyField menyimpan nilai list-nya.
        public bool IsList
        {
            get { return _IsList; }
            set { _IsList = value; }
        }

        public string KeyField
        {
            get { return _KeyField; }
            set { _KeyField = value; }
        }
    }

    public class Fields
    {
        public static MyBoundField GetTextBoxField(string header, string field, Type type)
        {
            MyBoundField bf = new MyBoundField();
            bf.HeaderText = header;
            bf.DataField = field;
            // Every other type is right-aligned; e.g. the decimal Nilai column in AnggaranControl.
            if (type != typeof(string) && type != typeof(bool) && type != typeof(DateTime))
            {
                bf.ItemStyle.HorizontalAlign = HorizontalAlign.Right;
            }
            return bf;
        }
    }

    public class MyException
    {
        public static Exception GetException(object sender, string method, Exception inner)
        {
            // The message becomes "TypeName.method" with the original exception kept as
            // InnerException; a null sender throws NullReferenceException.
            return new Exception(sender.GetType().Name + "." + method, inner);
        }
    }
}
