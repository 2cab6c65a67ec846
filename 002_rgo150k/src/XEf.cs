namespace rgo150k {
  class XEf : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Deletes a ad group criterion.'>");
      sb.kj(XTX.x);
      sb.kj(XTX.ip);
      sb.kj(XTX.iD);
      sb.kj("</rsb:info>");
      string msg = sb.ToString();
      return msg;
    }

    public void N(ru item) {
      throw new lp("Not supported yet.");
    }
  }
}
