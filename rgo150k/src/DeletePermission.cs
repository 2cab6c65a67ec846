namespace rgo150k {
  class DeletePermission : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Permanently deletes a permission applied to a resource on the user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=PermissionId  desc='The Id of the permission to be deleted.' required='true' />");
      sb.Append("<input  name=ResourceId    desc='The Id of the resource.' required='true' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Deletes one permission: the resource Id and permission Id are set on the component before
    /// the call, and "Success" is only written when the call returns without throwing.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      this.drive.SetId(item.GetInput("ResourceId"));
      this.drive.SetPermissionId(item.GetInput("PermissionId"));
      try {
        // The finally block runs d() whether or not the call throws, so any exception from bw()
        // still reaches the caller.
        this.BeginOperation("DeletePermission");
        this.drive.RemovePermission();
      } finally {
        EndOperation();
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
