namespace rgo150k {
  class DeleteResource : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Permanently deletes a file or folder from the user&apos;s Google Drive. The resource is not moved to trash, and is perminately deleted.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=Id            desc='The Id of the resource to be deleted.' required='true' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Permanent delete of a resource by Id; a thrown call skips the "Success" output entirely.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      this.drive.SetId(item.GetInput("Id"));
      try {
        // d() runs in the finally block even when bI() throws, so cleanup does not depend on the
        // call succeeding.
        this.BeginOperation("DeleteResource");
        this.drive.RemoveResource();
      } finally {
        EndOperation();
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
