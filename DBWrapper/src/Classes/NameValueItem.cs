/*
 * Pairs a name with a value of any type; the default constructor gives an empty name and a null
 * value.
 */
using System;

namespace DBWrapper.Classes
{
    /// <summary>
    /// A little token with a name and an value
    /// </summary>
    public class NameValueItem
    {
        #region Attributes
        private String name = String.Empty;

        private Object value;
        #endregion

        #region Properties

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public Object Value
        {
            get { return value; }
            // The `this.` is needed because the setter's implicit value parameter hides the field;
            // in the getter no parameter exists, so plain value reads the field.
            set { this.value = value; }
        }
        #endregion

        #region Constructor

        public NameValueItem() : this(String.Empty, null)
        {
        }

        public NameValueItem(String _name, Object _value)
        {
            this.name = _name;
            this.value = _value;
        } 
        #endregion
    }
}
