using System;
using System.Data.Common;

namespace rqo150v
{
    internal class FuB : FuR, Dk
    {
        /// <summary>
        /// Builds the vendor request from the caller's inputs, then either submits it or writes it
        /// to a file. Any exception, including the missing-name check, is rethrown wrapped in Hk.
        /// </summary>
        public void K(lF dy)
        {
            ylk rt = new ylk();
            try
            {
                Eb(dy, rt);

                // The name is the only required input. It is checked after Eb so the check sees
                // the inputs as Eb leaves them.
                if (Hu.Fo(dy.sw("name")))
                {
                    throw new Hk("Vendor name is missing.");
                }
                // Q logs the request after Y has filled it, so the log shows the full request.
                Y(dy, rt);
                Q(dy, rt);

                if (Hu.Fo(dy.sw("writetofile")))
                {
                    rt.Do();
                    D(dy, rt);
                    S(dy, rt);
                }
                else
                {
                    // In file mode nothing is sent and no custom fields or outputs are produced.
                    // The flag marks the request so the whole request is written.
                    rt.GY("FullRequest=True");
                    Oj(dy, rt.DA());
                }
            }
            catch (System.Exception eh)
            {
                throw new Hk(eh);
            }
        }
        public string o()
        {

            RD sb = new RD();

            sb.du("<rsb:info                   desc='Adds a Vendor in QuickBooks.'>");
            sb.du(Fyi.i);
            sb.du(Fyi.bho);
            sb.du(Fyi.h);

            sb.du(@"<input name=name            desc='The name of the vendor.' required=true default=''/>");
            sb.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem,linkedtxn'/>");

            sb.du(FuR.l);

            sb.du(Fyi.K);

            sb.du(FuR.bie);

            sb.du("</rsb:info>");

            return sb.ToString();
        }
        /// <summary>
        /// A value of 0 marks this operation as an add. Q relies on it to label the logged request.
        /// </summary>
        protected internal override int dM()
        {
            return 0;
        }

    }


}
