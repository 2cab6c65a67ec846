namespace rqo150v
{
    class FDu:FDD, Dk
    {
        public void K(lF request)
        {
            // Builds one request: the three calls below fill the builder before the branch, so
            // both the send and the write-to-file paths carry the same content.
            yWW builder = new yWW();
            this.EP(request, builder);
            this.m(request, builder);
            this.D(request, builder);
            // The file path is taken only when the writetofile input is set; otherwise the request
            // is sent and results read back.
            bool writeToFile = !Hu.Fo(request.sw("writetofile"));
            if (!writeToFile)
            {
                builder.jq();
                g(request, builder);
                B(request, builder);
                return;
            }
            // The file receives the full request, marked FullRequest=True, and no results are
            // read.
            builder.CA("FullRequest=True");
            Oj(request, builder.jO());
        }
        public string o()
        {
            RD info = new RD();
            info.du("<rsb:info                   desc='Adds a Check in QuickBooks.'>");
            info.du(Fyi.i);
            info.du(Fyi.bho);
            info.du(Fyi.h);
            // Output defaults to transactions.
            info.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
            info.du(R());
            info.du(Fyi.K);
            info.du(h());
            info.du(this.i());
            info.du(FDD.bhu);
            info.du(FDD.J);
            info.du(FDD.c);
            info.du("</rsb:info>");
            return info.ToString();
        }
        protected internal override int dM()
        {
            return 0;
        }
    }
}
