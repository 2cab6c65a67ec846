namespace rgo150k {
  class XEJ : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Permanently deletes a file or folder from the user&apos;s Google Drive. The resource is not moved to trash, and is perminately deleted.' >");
      sb.kj(r);
      sb.kj("<input  name=Id            desc='The Id of the resource to be deleted.' required='true' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Permanent delete of a resource by Id; a thrown call skips the "Success" output entirely.
    /// </summary>
    public void N(ru item) {
      W(item);
      this.o.S(item.EU("Id"));
      try {
        // d() runs in the finally block even when bI() throws, so cleanup does not depend on the
        // call succeeding.
        this.K("DeleteResource");
        this.o.id();
      } finally {
        d();
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
