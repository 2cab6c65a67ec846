namespace rqo150v
{
  class FDE:FDm, Dk
  {
    public void K(lF input)
    {
      yWE request = new yWE();
      EH(input, request);
      k(input, request);
      n(input, request);
      // When the writetofile input is set, the request is prepared and written out instead of
      // being submitted; otherwise the whole request is sent at once.
      if (Hu.Fo(input.sw("writetofile"))) {
        request.Te();
        l(input, request);
        m(input, request);
      }
      else {
        // Marks the request as complete so it is submitted in full.
        request.LL("FullRequest=True");
        Oj(input, request.TJ());
      }
    }

    /// <summary>
    /// Builds the operation's metadata, listing its description, inputs and outputs.
    /// </summary>
    public string o() {
	RD info = new RD();
	info.du("<rsb:info             desc='Adds a Credit card charge in QuickBooks.'>");
	info.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
	info.du(Fyi.i);
	info.du(Fyi.bho);
	info.du(Fyi.h);
	info.du(O());
	info.du(FDm.bhv);
	info.du("</rsb:info>");
	return info.ToString();
	}
    protected internal override int dM() {
	return 0;
    }
  }
}
