namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// Marks a connection property that the design-time property grid shows first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class MyBrowsableAttribute : Attribute {
    }
}
