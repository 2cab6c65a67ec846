using System;



namespace rgo150k
{
    /// <summary>
    /// Google Apps token array element.
    /// </summary>
    internal sealed class XGv : ICloneable
    {
        private vXI token = new vXI();
        private vXI userName = new vXI();

        /// <summary>
        /// Google Apps token array element constructor.
        /// </summary>
        public XGv()
        {
            // The constructor reuses the clear method so that a new element and a cleared one
            // start empty in the same way.
            A();
        }
        /// <summary>
        /// Clear token array elements.
        /// </summary>
        public void A()
        {
            token.O();
            userName.O();
        }
        /// <summary>
        /// Get token value.
        /// </summary>
        /// <returns>Token string.</returns>
        public string W()
        {
            string result;
            result = token.J();
            return result;
        }
        /// <summary>
        /// Set token value.
        /// </summary>
        /// <param name="value">Token string.</param>
        public void B(
            string value
            )
        {
            token.Q(value);
        }
        /// <summary>
        /// Get token username.
        /// </summary>
        /// <returns>Username string.</returns>
        public string K()
        {
            string result;
            result = userName.J();
            return result;
        }
        /// <summary>
        /// Set token username.
        /// </summary>
        /// <param name="value">Username string.</param>
        public void I(
            string value
            )
        {
            userName.Q(value);
        }
        /// <summary>
        /// The clone has its own token and username holders, so setting a value on the clone leaves
        /// the original as it is.
        /// </summary>
        public object Clone()
        {
            XGv result;
            result = (XGv)MemberwiseClone();
            result.token = new vXI();
            result.token.Q(W());
            result.userName = new vXI();
            result.userName.Q(K());
            return result;
        }
    }
}
