using System;


namespace rqo150v
{
    partial class LookupTable
    {
        /// <summary>
        /// Static, so every instance shares one registry.
        /// </summary>
        private static  jl<String, jl<String, String>> Tables;
        private         jl<String, String>  Entries =   new jl<String,String>();

        /// <summary>
        /// Only code inside this class creates instances.
        /// </summary>
        private LookupTable()
        {}
    }
}
