/*
 * Holds string-to-string entries per instance, beside one static map of named string tables.
 */
using System;
using System.Collections.Generic;


namespace rqo150v
{
    partial class LookupTable
    {
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        private static  Dictionary<String, Dictionary<String, String>> Tables;
        private         Dictionary<String, String>  Entries =   new Dictionary<String,String>();

        /// <summary>
        /// Private, so only this class itself can create instances.
        /// </summary>
        private LookupTable()
        {}
    }
}
