/*
 * Plain holder of five public fields: two empty strings, two "string" values and one zero integer.
 */
namespace rqo150v
{
    internal sealed class FFo
    {
        public string A = "";
        public string j = "";
        public string u = "string";
        public string i = "string";
        public int v = 0;
    }
}
