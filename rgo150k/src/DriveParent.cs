using System;



namespace rgo150k
{
    /// <summary>
    /// Resource properties array.
    /// </summary>
    internal sealed class DriveParent : ICloneable
    {
        private bool isRoot;
        private TextBuffer id = new TextBuffer();

        /// <summary>
        /// Create a new Google Apps resource property array.
        /// </summary>
        public DriveParent()
        {
            Clear();
        }
        /// <summary>
        /// Clear array.
        /// </summary>
        public void Clear()
        {
            // After a clear the flag is always false and the kind is empty.
            isRoot = false;
            id.Clear();
        }
        /// <summary>
        /// Get resource kind.
        /// </summary>
        /// <returns>Resource kind.</returns>
        public string GetId()
        {
            string result;
            result = id.GetText();
            return result;
        }
        /// <summary>
        /// Set resource kind.
        /// </summary>
        /// <param name="value">Resource kind.</param>
        public void SetId(
            string value
            )
        {
            id.SetText(value);
        }
        /// <summary>
        /// Get resource flag.
        /// </summary>
        /// <returns>Flag value.</returns>
        public bool GetIsRoot()
        {
            bool result;
            result = isRoot;
            return result;
        }
        /// <summary>
        /// Set resource flag.
        /// </summary>
        /// <param name="value">Flag value.</param>
        public void SetIsRoot(
            bool value
            )
        {
            isRoot = value;
        }
        /// <summary>
        /// The clone has its own kind holder, so setting the kind on the clone leaves the original as
        /// it is.
        /// </summary>
        public object Clone()
        {
            DriveParent result;
            result = (DriveParent)MemberwiseClone();
            result.id = new TextBuffer();
            result.id.SetText(GetId());
            return result;
        }
    }
}
