using System;



namespace rgo150k
{
    /// <summary>
    /// Auth body settings.
    /// </summary>
    internal sealed class DriveChange : ICloneable
    {
        private bool deleted;
        private TextBuffer id = new TextBuffer();
        private TextBuffer fileId = new TextBuffer();

        /// <summary>
        /// Auth body settings constructor.
        /// </summary>
        public DriveChange()
        {
            // The constructor reuses the reset method so that a new instance and a cleared one
            // start in the same state.
            Clear();
        }


        /// <summary>
        /// Clear auth body settings.
        /// </summary>
        public void Clear()
        {
            // After a reset the token counts as not expired, so a caller must set the flag again
            // once it learns otherwise.
            deleted = false;
            id.Clear();
            fileId.Clear();
        }
        /// <summary>
        /// Get the username.
        /// </summary>
        /// <returns>Username.</returns>
        public string GetId()
        {
            string result;
            result = id.GetText();
            return result;
        }
        /// <summary>
        /// Set the username.
        /// </summary>
        /// <param name="value">Username.</param>
        public void SetId(
            string value
            )
        {
            id.SetText(value);
        }
        /// <summary>
        /// Get the password.
        /// </summary>
        /// <returns>Password.</returns>
        public string GetFileId()
        {
            string result;
            result = fileId.GetText();
            return result;
        }
        /// <summary>
        /// Set the password.
        /// </summary>
        /// <param name="value">Password.</param>
        public void SetFileId(
            string value
            )
        {
            fileId.SetText(value);
        }
        /// <summary>
        /// Get the token expiration.
        /// </summary>
        /// <returns>Expiration property.</returns>
        public bool GetDeleted()
        {
            bool result;
            result = deleted;
            return result;
        }
        /// <summary>
        /// Set the token expiration.
        /// </summary>
        /// <param name="value">Expiration property.</param>
        public void SetDeleted(
            bool value
            )
        {
            deleted = value;
        }
        /// <summary>
        /// The clone has its own username and password holders, so setting a value on the clone
        /// leaves the original as it is.
        /// </summary>
        public object Clone()
        {
            DriveChange result;
            result = (DriveChange)MemberwiseClone();
            result.id = new TextBuffer();
            result.id.SetText(GetId());
            result.fileId = new TextBuffer();
            result.fileId.SetText(GetFileId());
            return result;
        }
    }
}
