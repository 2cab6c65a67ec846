namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// The comma-separated values a connection property may take.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class CandidateValueAttribute : Attribute {
        public CandidateValueAttribute(string values) {
            Values = values.Split(',');
        }
        public string[] Values { get; private set; }
    }
}
