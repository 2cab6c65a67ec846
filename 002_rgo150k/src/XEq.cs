namespace rgo150k {
  class XEq : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Permanently deletes a permission applied to a resource on the user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input  name=PermissionId  desc='The Id of the permission to be deleted.' required='true' />");
      sb.kj("<input  name=ResourceId    desc='The Id of the resource.' required='true' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Deletes one permission: the resource Id and permission Id are set on the component before
    /// the call, and "Success" is only written when the call returns without throwing.
    /// </summary>
    public void N(ru item) {
      W(item);
      this.o.S(item.EU("ResourceId"));
      this.o.HF(item.EU("PermissionId"));
      try {
        // The finally block runs d() whether or not the call throws, so any exception from bw()
        // still reaches the caller.
        this.K("DeletePermission");
        this.o.iw();
      } finally {
        d();
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
