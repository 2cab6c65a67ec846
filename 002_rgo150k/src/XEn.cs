using System;

namespace rgo150k {
  class XEn : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Lists permissions on a resource (files and folders) on the user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input name=ResourceId      desc='The Id of the resource you wish to show permissions for.' required='true' />");
      sb.kj("<input name=NextPageToken   desc='The page token for the next page of results.' />");
      sb.kj("<output name=PermissionId    desc='The Id of the permission for the resource.' />");
      sb.kj("<output name=Role            desc='The role specified for the permission.' />");
      sb.kj("<output name=Type            desc='The type entity to which the permission applies.' />");
      sb.kj("<output name=Value           desc='The value for the permission type.' />");
      sb.kj("<output name=AdditionalRoles desc='Additional roles (if any) for the user, group, or domain' />");
      sb.kj("<output name=ETag            desc='The ETag of the permission.' />");
      sb.kj("<output name=NextPageToken   desc='The next page token for paged results.' />");
      return sb.ToString();
    }

    /// <summary>
    /// One output row per permission; ResourceId is echoed onto every row so rows can be grouped
    /// per resource.
    /// </summary>
    public void N(ru item) {
      W(item);
      // A page token is only forwarded when supplied, so the first call starts at the first page.
      if (!lM.ml(item.EU("NextPageToken"))) {
        this.o.K(item.EU("NextPageToken"));
      }
      this.o.S(item.EU("ResourceId"));
      try {
        this.K("ListPermissions");
        this.o.ia();
      } finally {
        d();
      }
      for (int i = 0; i < this.o.PF(); i++) {
        this.o.HM(i);
        item.Ej("ResourceId", item.EU("ResourceId"));
        item.Ej("PermissionId", this.o.Pe());
        string Role = "";
        // Role codes map 0, 1, 2 to READER, WRITER, OWNER; any other code leaves Role empty.
        if (this.o.PX() == 0) {
          Role = "READER";
        } else if (this.o.PX() == 1) {
          Role = "WRITER";
        } else if (this.o.PX() == 2) {
          Role = "OWNER";
        }

        string Type = "";
        // Type codes map 0 to 3 to USER, GROUP, DOMAIN, ANYONE, matching the codes set when a
        // permission is updated; other codes give an empty Type.
        if (this.o.PB() == 0) {
          Type = "USER";
        } else if (this.o.PB() == 1) {
          Type = "GROUP";
        } else if (this.o.PB() == 2) {
          Type = "DOMAIN";
        } else if (this.o.PB() == 3) {
          Type = "ANYONE";
        }

        item.Ej("Role", Role);
        item.Ej("Type", Type);
        item.Ej("Value", this.o.Py());
        item.Ej("AdditionalRoles", this.o.Ph());
        item.Ej("ETag", this.o.PG());
        // The next-page token is repeated on every row, so callers can read it from any row.
        item.Ej("NextPageToken", this.o.F());
        item.kX();
      }
    }
  }
}
