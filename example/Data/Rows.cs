/*
 * Helpers that build form rows for a data control's filter or entry grid, and DropDownList options
 * from "code=text" strings.
 */
using System.Collections;
using TallaVel.Common.Base;
using TallaVel.Common.UI;

namespace Example
{
    //Membuat baris form (filter/entri) untuk data control contoh.
    public class Rows
    {
        public static ParameterRow Add(HashTableofParameterRow rows, string name, string label, int modeEdit, object value, bool allowEmpty)
        {
            ParameterRow row = new ParameterRow();
            row.Name = name;
            row.Label = label;
            row.ModeEdit = modeEdit;
            row.Value = value;
            row.AllowEmpty = allowEmpty;
            // Every row built here gets the same width of 60.
            row.Width = 60;
            rows.Add(name, row);
            return row;
        }

        //pilihan DropDownList: "kode=teks".
        public static IList Options(params string[] options)
        {
            ArrayList list = new ArrayList();
            foreach (string option in options)
            {
                BaseParameter item = new BaseParameter();
                // An option with no '=' makes [1] throw IndexOutOfRangeException; only the first
                // two parts are used, so "a=b=c" gives Key "a" and Field "b".
                item.Key = option.Split('=')[0];
                item.Field = option.Split('=')[1];
                list.Add(item);
            }
            return list;
        }
    }
}
