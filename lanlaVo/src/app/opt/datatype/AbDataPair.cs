/*
 * Stores one named value of type T behind the untyped IDataPair interface. The typed VALUE
 * property and the object-based GetValue/SetValue read and write the same private field, so both
 * views always agree.
 */
using System;

namespace lanlaVo.cs.app.opt.datatype
{
    public abstract class AbDataPair<T> : IDataPair
    {
        public string NAME { get; set; }

        private T _value;
        public T VALUE
        { 
            get{
                return (T)this.GetValue();
            }
            set{
                this.SetValue(value);
            } 
        }

        public AbDataPair(string name, T value)
        {
            this.NAME = name;
            this.VALUE = value;
        }

        public override string ToString()
        {
            return Convert.ToString(this._value);
        }

        public object GetValue()
        {
            return this._value;
        }

        /// <summary>
        /// A value that cannot be cast to T is ignored and the old value stays; for value types,
        /// null fails too.
        /// </summary>
        public void SetValue(object value)
        {
            try
            {
                this._value = (T)value;
            }
            catch (Exception e){ }
        }

        public string GetName()
        {
            return this.NAME;
        }
    }
}
