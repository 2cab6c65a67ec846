using System;

namespace rgo150k {
  class XEH : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Updates an existing permission for a resource on the user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input  name=PermissionId   desc='The Id of the permission to be updated.' required='true' />");
      sb.kj("<input  name=ResourceId     desc='The Id of the resource.' required='true' />");
      sb.kj("<input  name=Type           desc='Defines a user, group, or domain that the permission role will apply to.' values='USER,GROUP,DOMAIN,ANYONE' default='USER' required='true' />");
      sb.kj("<input  name=AdditionalRole desc='Defines additional roles that will apply to the user, group, or domain.  Currently, only COMMENTER is available.' values='COMMENTER' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// The Type input is matched case-insensitively through YY.K to codes 0 to 3; an unmatched
    /// value leaves the type on the component unchanged.
    /// </summary>
    public void N(ru item) {
      W(item);
      this.o.S(item.EU("ResourceId"));
      this.o.HF(item.EU("PermissionId"));
      string Type = item.EU("Type");
      if (YY.K(Type, "USER")) {
        this.o.HK(0);
      } else if (YY.K(Type, "GROUP")) {
        this.o.HK(1);
      } else if (YY.K(Type, "DOMAIN")) {
        this.o.HK(2);
      } else if (YY.K(Type, "ANYONE")) {
        this.o.HK(3);
      }

      // A missing AdditionalRole is sent as "", so any additional role not given is cleared rather
      // than left as it was.
      this.o.HW(lM.aa(item.EU("AdditionalRole"), ""));
      try {
        this.K("UpdatePermission");
        this.o.ic();
      } finally {
        d();
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
