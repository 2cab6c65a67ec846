namespace rgo150k {
  class RestoreFromTrash : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Restores a file or folder on the user&apos;s Google Drive to their trash folder.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=Id            desc='The Id of the resource to be restored from trash.' required='true' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    public void Run(ScriptItem item) {
      Connect(item);
      // Connect and SetId run outside the try, so EndOperation is not called when either of them
      // throws.
      this.drive.SetId(item.GetInput("Id"));
      try {
        // Restores a trashed resource by Id; "Success" is only written if NK() does not throw.
        this.BeginOperation("RestoreFromTrash");
        this.drive.Untrash();
      } finally {
        // Runs even when Untrash throws, and that exception still propagates after it.
        EndOperation();
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
