/*
 * Key, Field and Selected holder, used as a lookup selection and as a dropdown option
 * (Rows.Options sets Key to the code and Field to the text).
 */
using System;

namespace TallaVel.Common.Base
{
    [Serializable]
    public class BaseParameter
    {
        private string _Key;
        private string _Field;
        private bool _Selected;

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public string Field
        {
            get { return _Field; }
            set { _Field = value; }
        }

        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }
    }
}
