/*
 * Base business object holding a selection flag and a lookup parameter, with reflection-based
 * field access. GetFields lists application-declared read-write properties; GetValue and SetValue
 * find a property by case-insensitive name; IsMirror compares two objects of the same type field
 * by field; Clone gives a shallow copy.
 */
using System;
using System.Collections;
using System.Reflection;

namespace TallaVel.Common.Base
{
    [Serializable]
    public class BaseBO
    {
        private bool _Selected;
        private BaseParameter _Parameter;

        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }

        public BaseParameter Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; }
        }

        public PropertyInfo GetProperty(string name)
        {
            // Matches names ignoring case, so "kode" finds Kode; returns null if no such property,
            // which makes GetValue and SetValue throw NullReferenceException.
            return GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        public object GetValue(string name)
        {
            return GetProperty(name).GetValue(this, null);
        }

        public void SetValue(string name, object value)
        {
            GetProperty(name).SetValue(this, value, null);
        }

        //properti baca-tulis yang dideklarasikan kelas aplikasi, bukan milik framework.
        public string[] GetFields()
        {
            ArrayList fields = new ArrayList();
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Properties declared in this framework assembly, such as Selected and Parameter,
                // are left out, and so are read-only and write-only properties.
                if (p.CanRead && p.CanWrite && p.DeclaringType.Assembly != typeof(BaseBO).Assembly)
                {
                    fields.Add(p.Name);
                }
            }
            return (string[])fields.ToArray(typeof(string));
        }

        public bool IsMirror(BaseBO bo)
        {
            // An exact runtime type match is needed; a subclass instance never mirrors its base
            // class.
            if (bo == null || bo.GetType() != GetType())
            {
                return false;
            }
            foreach (string field in GetFields())
            {
                // The static Equals handles nulls on either side; boxed decimals 1.0 and 1.00
                // compare equal.
                if (!Equals(GetValue(field), bo.GetValue(field)))
                {
                    return false;
                }
            }
            return true;
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same Parameter object as the original.
            return MemberwiseClone();
        }
    }
}
