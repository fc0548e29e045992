/*
 * Abstract data control base adding a row count, an empty AfterSave hook that subclasses may
 * override, and SetNull, which turns empty string fields into null.
 */
using System;

namespace TallaVel.Common.Base
{
    [Serializable]
    public abstract class BaseDataControlUI : BaseDataControl, IDataControlUI
    {
        private int _RowCount;

        public int RowCount
        {
            get { return _RowCount; }
            set { _RowCount = value; }
        }

        public virtual void AfterSave() { }

        //string kosong menjadi null supaya NULL masuk ke database.
        public static void SetNull(IDataControl dc)
        {
            foreach (string field in dc.GetFields())
            {
                // Only a string equal to "" matches; null values and non-string values are left
                // unchanged.
                if ("".Equals(dc.GetValue(field)))
                {
                    dc.SetValue(field, null);
                }
            }
        }
    }
}
