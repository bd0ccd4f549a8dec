/*
 * Wraps an int that never goes below zero and converts implicitly to and from int. ++ and --
 * change the same instance and return it rather than creating a new one.
 */
namespace lanlaVo.cs.app.opt.datatype
{
    public class PositiveInt
    {
        int val {get; set;}
        
        /// <summary>
        /// Negative input is dropped and the old value kept: -- on 0 tries -1 and stays 0, and
        /// converting -5 gives 0.
        /// </summary>
        void setVal(int value)
        {
            if (value >= 0)
            {
                this.val = value;
            }
        }

        private PositiveInt(int d)
        {
            this.setVal(d);
        }

        public static PositiveInt operator ++(PositiveInt v)
        {
            v.setVal(v.val + 1);
            return v;
        }

        public static PositiveInt operator --(PositiveInt v)
        {
            v.setVal(v.val -1);
            return v;
        }

        public static implicit operator PositiveInt(int value)
        {
            return new PositiveInt(value);
        }

        public static implicit operator int(PositiveInt value)
        {
            return value.val;
        }

        public override string ToString()
        {
            return System.Convert.ToString(val);
        }
    }
}
