namespace rgo150k {
  class XET : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Moves a file or folder on the user&apos;s Google Drive to their trash folder.' >");
      sb.kj(r);
      sb.kj("<input  name=Id            desc='The Id of the resource to be moved to trash.' required='true' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Moves one resource to trash by Id; it is not deleted, and the restore operation can bring it
    /// back.
    /// </summary>
    public void N(ru item) {
      W(item);
      this.o.S(item.EU("Id"));
      try {
        this.K("MovetoTrash");
        this.o.ir();
      } finally {
        d();
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
