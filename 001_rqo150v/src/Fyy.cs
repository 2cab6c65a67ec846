using System.Collections.Generic;

namespace rqo150v
{
    class Fyy : Fj
    {
        private ju rows = new ju();

        public string O(lF a, tu c)
        {
            string maxresults = c.dv("maxresults");
            c.dK("maxresults", "");

            string qbxml = "<?xml version=\"1.0\" ?>" +
                            "<?qbxml version=\"6.0\"?>" +
                            "<QBXML>" +
                            "<QBXMLMsgsRq onError=\"stopOnError\">" +
                            "<HostQueryRq/>" +
                            "</QBXMLMsgsRq>" +
                            "</QBXML>";

            string prevtemplate = c.dv("rawxml");
            string prevoperation = c.dv("objecttype");
            c.dK("rawxml", qbxml);
            c.dK("objecttype", "List");

            (a as ly).r(new FmP(), c, this);

            c.dK("rawxml", prevtemplate);
            c.dK("objecttype", prevoperation);
            c.dK("maxresults", maxresults);

            if (rows.S() > 0)
            {
                tu t = (tu)rows.U(0);
                int idx = t.ds("qb:supportedqbxmlversion");
                if (idx > 0)
                {
                    return t.db("qb:supportedqbxmlversion", idx - 1);
                }
            }

            return "8.0";
        }
        public void s(tu a)
        {
            rows.Add(a);
        }
    }
}
