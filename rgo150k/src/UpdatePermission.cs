using System;

namespace rgo150k {
  class UpdatePermission : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Updates an existing permission for a resource on the user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=PermissionId   desc='The Id of the permission to be updated.' required='true' />");
      sb.Append("<input  name=ResourceId     desc='The Id of the resource.' required='true' />");
      sb.Append("<input  name=Type           desc='Defines a user, group, or domain that the permission role will apply to.' values='USER,GROUP,DOMAIN,ANYONE' default='USER' required='true' />");
      sb.Append("<input  name=AdditionalRole desc='Defines additional roles that will apply to the user, group, or domain.  Currently, only COMMENTER is available.' values='COMMENTER' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// The Type input is matched case-insensitively through StringHelpers.EqualsIgnoreCase to codes 0 to 3; an unmatched
    /// value leaves the type on the component unchanged.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      this.drive.SetId(item.GetInput("ResourceId"));
      this.drive.SetPermissionId(item.GetInput("PermissionId"));
      string type = item.GetInput("Type");
      if (StringHelpers.EqualsIgnoreCase(type, "USER")) {
        this.drive.SetPermissionType(0);
      } else if (StringHelpers.EqualsIgnoreCase(type, "GROUP")) {
        this.drive.SetPermissionType(1);
      } else if (StringHelpers.EqualsIgnoreCase(type, "DOMAIN")) {
        this.drive.SetPermissionType(2);
      } else if (StringHelpers.EqualsIgnoreCase(type, "ANYONE")) {
        this.drive.SetPermissionType(3);
      }

      // A missing AdditionalRole is sent as "", so any additional role not given is cleared rather
      // than left as it was.
      this.drive.SetAdditionalRoles(ValueHelpers.DefaultIfEmpty(item.GetInput("AdditionalRole"), ""));
      try {
        this.BeginOperation("UpdatePermission");
        this.drive.SavePermission();
      } finally {
        EndOperation();
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
