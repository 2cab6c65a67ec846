using System;

namespace rgo150k {
  class ListPermissions : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Lists permissions on a resource (files and folders) on the user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input name=ResourceId      desc='The Id of the resource you wish to show permissions for.' required='true' />");
      sb.Append("<input name=NextPageToken   desc='The page token for the next page of results.' />");
      sb.Append("<output name=PermissionId    desc='The Id of the permission for the resource.' />");
      sb.Append("<output name=Role            desc='The role specified for the permission.' />");
      sb.Append("<output name=Type            desc='The type entity to which the permission applies.' />");
      sb.Append("<output name=Value           desc='The value for the permission type.' />");
      sb.Append("<output name=AdditionalRoles desc='Additional roles (if any) for the user, group, or domain' />");
      sb.Append("<output name=ETag            desc='The ETag of the permission.' />");
      sb.Append("<output name=NextPageToken   desc='The next page token for paged results.' />");
      return sb.ToString();
    }

    /// <summary>
    /// One output row per permission; ResourceId is echoed onto every row so rows can be grouped
    /// per resource.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      // A page token is only forwarded when supplied, so the first call starts at the first page.
      if (!ValueHelpers.IsEmpty(item.GetInput("NextPageToken"))) {
        this.drive.SetPermissionsNextPageToken(item.GetInput("NextPageToken"));
      }
      this.drive.SetId(item.GetInput("ResourceId"));
      try {
        this.BeginOperation("ListPermissions");
        this.drive.ListResourcePermissions();
      } finally {
        EndOperation();
      }
      for (int i = 0; i < this.drive.GetPermissionCount(); i++) {
        this.drive.SelectPermission(i);
        item.SetOutput("ResourceId", item.GetInput("ResourceId"));
        item.SetOutput("PermissionId", this.drive.GetPermissionId());
        string role = "";
        // Role codes map 0, 1, 2 to READER, WRITER, OWNER; any other code leaves Role empty.
        if (this.drive.GetPermissionRole() == 0) {
          role = "READER";
        } else if (this.drive.GetPermissionRole() == 1) {
          role = "WRITER";
        } else if (this.drive.GetPermissionRole() == 2) {
          role = "OWNER";
        }

        string type = "";
        // Type codes map 0 to 3 to USER, GROUP, DOMAIN, ANYONE, matching the codes set when a
        // permission is updated; other codes give an empty Type.
        if (this.drive.GetPermissionType() == 0) {
          type = "USER";
        } else if (this.drive.GetPermissionType() == 1) {
          type = "GROUP";
        } else if (this.drive.GetPermissionType() == 2) {
          type = "DOMAIN";
        } else if (this.drive.GetPermissionType() == 3) {
          type = "ANYONE";
        }

        item.SetOutput("Role", role);
        item.SetOutput("Type", type);
        item.SetOutput("Value", this.drive.GetPermissionValue());
        item.SetOutput("AdditionalRoles", this.drive.GetAdditionalRoles());
        item.SetOutput("ETag", this.drive.GetPermissionETag());
        // The next-page token is repeated on every row, so callers can read it from any row.
        item.SetOutput("NextPageToken", this.drive.GetPermissionsNextPageToken());
        item.EmitRow();
      }
    }
  }
}
