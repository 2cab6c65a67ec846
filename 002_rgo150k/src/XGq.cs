using System;



namespace rgo150k
{
    /// <summary>
    /// Resource properties array.
    /// </summary>
    internal sealed class XGq : ICloneable
    {
        private bool flag;
        private vXI kind = new vXI();

        /// <summary>
        /// Create a new Google Apps resource property array.
        /// </summary>
        public XGq()
        {
            B();
        }
        /// <summary>
        /// Clear array.
        /// </summary>
        public void B()
        {
            // After a clear the flag is always false and the kind is empty.
            flag = false;
            kind.O();
        }
        /// <summary>
        /// Get resource kind.
        /// </summary>
        /// <returns>Resource kind.</returns>
        public string H()
        {
            string result;
            result = kind.J();
            return result;
        }
        /// <summary>
        /// Set resource kind.
        /// </summary>
        /// <param name="value">Resource kind.</param>
        public void d(
            string value
            )
        {
            kind.Q(value);
        }
        /// <summary>
        /// Get resource flag.
        /// </summary>
        /// <returns>Flag value.</returns>
        public bool g()
        {
            bool result;
            result = flag;
            return result;
        }
        /// <summary>
        /// Set resource flag.
        /// </summary>
        /// <param name="value">Flag value.</param>
        public void C(
            bool value
            )
        {
            flag = value;
        }
        /// <summary>
        /// The clone has its own kind holder, so setting the kind on the clone leaves the original as
        /// it is.
        /// </summary>
        public object Clone()
        {
            XGq result;
            result = (XGq)MemberwiseClone();
            result.kind = new vXI();
            result.kind.Q(H());
            return result;
        }
    }
}
