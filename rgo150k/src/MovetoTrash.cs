namespace rgo150k {
  class MovetoTrash : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Moves a file or folder on the user&apos;s Google Drive to their trash folder.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=Id            desc='The Id of the resource to be moved to trash.' required='true' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Moves one resource to trash by Id; it is not deleted, and the restore operation can bring it
    /// back.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      this.drive.SetId(item.GetInput("Id"));
      try {
        this.BeginOperation("MovetoTrash");
        this.drive.Trash();
      } finally {
        EndOperation();
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
