using System;



namespace rgo150k
{
    /// <summary>
    /// Auth body settings.
    /// </summary>
    internal sealed class XGX : ICloneable
    {
        private bool expired;
        private vXI userName = new vXI();
        private vXI password = new vXI();

        /// <summary>
        /// Auth body settings constructor.
        /// </summary>
        public XGX()
        {
            // The constructor reuses the reset method so that a new instance and a cleared one
            // start in the same state.
            Y();
        }


        /// <summary>
        /// Clear auth body settings.
        /// </summary>
        public void Y()
        {
            // After a reset the token counts as not expired, so a caller must set the flag again
            // once it learns otherwise.
            expired = false;
            userName.O();
            password.O();
        }
        /// <summary>
        /// Get the username.
        /// </summary>
        /// <returns>Username.</returns>
        public string m()
        {
            string result;
            result = userName.J();
            return result;
        }
        /// <summary>
        /// Set the username.
        /// </summary>
        /// <param name="value">Username.</param>
        public void m(
            string value
            )
        {
            userName.Q(value);
        }
        /// <summary>
        /// Get the password.
        /// </summary>
        /// <returns>Password.</returns>
        public string Q()
        {
            string result;
            result = password.J();
            return result;
        }
        /// <summary>
        /// Set the password.
        /// </summary>
        /// <param name="value">Password.</param>
        public void x(
            string value
            )
        {
            password.Q(value);
        }
        /// <summary>
        /// Get the token expiration.
        /// </summary>
        /// <returns>Expiration property.</returns>
        public bool K()
        {
            bool result;
            result = expired;
            return result;
        }
        /// <summary>
        /// Set the token expiration.
        /// </summary>
        /// <param name="value">Expiration property.</param>
        public void J(
            bool value
            )
        {
            expired = value;
        }
        /// <summary>
        /// The clone has its own username and password holders, so setting a value on the clone
        /// leaves the original as it is.
        /// </summary>
        public object Clone()
        {
            XGX result;
            result = (XGX)MemberwiseClone();
            result.userName = new vXI();
            result.userName.Q(m());
            result.password = new vXI();
            result.password.Q(Q());
            return result;
        }
    }
}
