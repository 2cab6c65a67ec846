using System;



namespace rgo150k
{
    /// <summary>
    /// Google Apps token array element.
    /// </summary>
    internal sealed class DriveChild : ICloneable
    {
        private TextBuffer id = new TextBuffer();
        private TextBuffer selfLink = new TextBuffer();

        /// <summary>
        /// Google Apps token array element constructor.
        /// </summary>
        public DriveChild()
        {
            // The constructor reuses the clear method so that a new element and a cleared one
            // start empty in the same way.
            Clear();
        }
        /// <summary>
        /// Clear token array elements.
        /// </summary>
        public void Clear()
        {
            id.Clear();
            selfLink.Clear();
        }
        /// <summary>
        /// Get token value.
        /// </summary>
        /// <returns>Token string.</returns>
        public string GetId()
        {
            string result;
            result = id.GetText();
            return result;
        }
        /// <summary>
        /// Set token value.
        /// </summary>
        /// <param name="value">Token string.</param>
        public void SetId(
            string value
            )
        {
            id.SetText(value);
        }
        /// <summary>
        /// Get token username.
        /// </summary>
        /// <returns>Username string.</returns>
        public string GetSelfLink()
        {
            string result;
            result = selfLink.GetText();
            return result;
        }
        /// <summary>
        /// Set token username.
        /// </summary>
        /// <param name="value">Username string.</param>
        public void SetSelfLink(
            string value
            )
        {
            selfLink.SetText(value);
        }
        /// <summary>
        /// The clone has its own token and username holders, so setting a value on the clone leaves
        /// the original as it is.
        /// </summary>
        public object Clone()
        {
            DriveChild result;
            result = (DriveChild)MemberwiseClone();
            result.id = new TextBuffer();
            result.id.SetText(GetId());
            result.selfLink = new TextBuffer();
            result.selfLink.SetText(GetSelfLink());
            return result;
        }
    }
}
