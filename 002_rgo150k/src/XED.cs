namespace rgo150k {
  class XED : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Restores a file or folder on the user&apos;s Google Drive to their trash folder.' >");
      sb.kj(r);
      sb.kj("<input  name=Id            desc='The Id of the resource to be restored from trash.' required='true' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    public void N(ru item) {
      W(item);
      this.o.S(item.EU("Id"));
      try {
        // Restores a trashed resource by Id; "Success" is only written if NK() does not throw.
        this.K("RestoreFromTrash");
        this.o.iN();
      } finally {
        d();
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
