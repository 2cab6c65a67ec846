using System;



namespace rgo150k
{
    /// <summary>
    /// Google Apps HTTP request header element for JSON request.
    /// </summary>
    internal sealed class XGJ : ICloneable
    {
        private int elementType;
        private vXI elementName = new vXI();
        private vXI elementValue = new vXI();
        private XYn childElements = new XYn();
        private vXI elementPath = new vXI();

        /// <summary>
        /// Create a new Google Apps HTTP request element.
        /// </summary>
        public XGJ()
        {
            ClearElement();
        }
        private void ClearElement()
        {
            elementName.O();
            elementValue.O();
            elementPath.O();
            childElements.Clear();

            // Type 0 is a plain value, 1 is an array, 2 is an object and 3 a value written without
            // quotes (a number, true, false or null), as set while reading and used when writing.
            elementType = 0;
        }
        /// <summary>
        /// Get element name.
        /// </summary>
        /// <returns>Name string.</returns>
        public string r()
        {
            string result;
            result = elementName.J();
            return result;
        }
        /// <summary>
        /// Set element name.
        /// </summary>
        /// <param name="name">Name string.</param>
        /// <returns>Result.</returns>
        public int L(
            string name
            )
        {
            int result;
            result = elementName.Q(name);
            return result;
        }
        /// <summary>
        /// Get element value.
        /// </summary>
        /// <returns>Element value.</returns>
        public string J()
        {
            string result;
            result = elementValue.J();
            return result;
        }
        /// <summary>
        /// Get element value as Boolean.
        /// </summary>
        /// <returns>Element value.</returns>
        public bool V()
        {
            // The value holder is changed in place before the comparison, so reading the value as
            // Boolean can alter what J returns afterwards.
            elementValue.I();
            bool result;
            if (elementValue.K("true"))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Set element value as Boolean.
        /// </summary>
        /// <param name="value">Element value.</param>
        public void g(
            bool value
            )
        {
            if (value)
            {
                A("true");
            }
            else
            {
                A("false");
            }
            B(3);
        }
        /// <summary>
        /// Set element value.
        /// </summary>
        /// <param name="value">Element value.</param>
        public void A(
            string value
            )
        {
            elementValue.Q(value);

            // A non-empty value turns the element back into a plain value, so it is written as a
            // quoted string even if it once held children.
            if (x(value) > 0)
            {
                B(0);
            }
        }
        /// <summary>
        /// Get element type.
        /// </summary>
        /// <returns>Element type.</returns>
        public int H()
        {
            int result;
            result = elementType;
            return result;
        }
        /// <summary>
        /// Set element type.
        /// </summary>
        /// <param name="type">Element type.</param>
        /// <returns>Result.</returns>
        public int B(
            int type
            )
        {
            elementType = type;
            int result;
            result = 0;
            return result;
        }
        /// <summary>
        /// Get element values.
        /// </summary>
        /// <param name="reader">Request.</param>
        /// <param name="path">Parent element name.</param>
        public void C(
            Xur reader,
            string path
            )
        {
            // Old children are dropped first, so reading the same element twice does not append
            // duplicates.
            Y();

            reader.O(path);
            elementPath.Q(path);

            if (reader.H() <= 0)
            {
                vXI text;
                text = new vXI();

                L(reader.S());
                text.Q(reader.e());

                int type;
                type = text.z("\"") ? 0 : 3;

                // Surrounding quotes from the reader are removed before storing, so writing the
                // value back does not double them.
                W(text);

                A(text.J());
                B(type);
            }
            else
            {
                vXI childPath;
                childPath = new vXI();

                int count;
                count = reader.H();

                L(reader.S());

                int index;
                for (index = 0; index < count; index++)
                {
                    XGJ child;
                    child = new XGJ();

                    // Child paths are one-based, for example the second child of "/json/items/[1]"
                    // is "/json/items/[1]/[2]".
                    childPath.Q(path);
                    childPath.x("/[");
                    childPath.V(index + 1);
                    childPath.x("]");

                    child.C(reader, childPath.J());

                    I(child);

                    // The type follows the last child only: a named child makes this an object, an
                    // unnamed one an array.
                    if (x(child.r()) > 0)
                    {
                        B(2);
                    }
                    else
                    {
                        B(1);
                    }
                }
            }
        }
        /// <summary>
        /// Convert element to a string.
        /// </summary>
        /// <param name="output">Element string.</param>
        public void u(
            vXI output
            )
        {
            if (elementName.n() > 0)
            {
                output.x("\"");
                output.x(r());
                output.x("\":");
            }

            // With no children, a value is written as a JSON string, or as it is for type 3; an empty
            // value is written as "", [] or {} by type, so empty containers survive a round trip.
            if (Q() <= 0)
            {
                if (x(J()) > 0 && H() == 3)
                {
                    output.x(J());
                }
                else if (x(J()) > 0)
                {
                    output.x(Newtonsoft.Json.JsonConvert.ToString(J()));
                }
                else
                {
                    if (H() == 0)
                    {
                        output.x("\"\"");
                    }
                    else
                    {
                        if (H() == 1)
                        {
                            output.x("[]");
                        }
                        else
                        {
                            output.x("{}");
                        }
                    }
                }
            }
            else
            {
                int count;
                count = Q();

                bool isObject;
                isObject = false;

                XGJ child;
                child = d(0);

                // Only the first child decides between braces and brackets, so children are
                // expected to be either all named or all unnamed.
                if (x(child.r()) > 0)
                {
                    isObject = true;
                }

                if (isObject)
                {
                    output.x("{\r\n");
                }
                else
                {
                    output.x("[\r\n");
                }

                int index;
                for (index = 0; index < count; index++)
                {
                    child = d(index);

                    child.u(output);

                    // A comma goes after every child but the last, so the output stays valid JSON.
                    if (index != (count - 1))
                    {
                        output.x(",\r\n");
                    }
                    else
                    {
                        output.x("\r\n");
                    }
                }

                if (isObject)
                {
                    output.x("}\r\n");
                }
                else
                {
                    output.x("]\r\n");
                }
            }
        }
        /// <summary>
        /// Add a new element.
        /// </summary>
        /// <param name="name">Element name.</param>
        /// <param name="value">Element value.</param>
        public void m(
            string name,
            string value
            )
        {
            XGJ element;
            element = new XGJ();
            element.L(name);
            element.A(value);
            I(element);
        }
        /// <summary>
        /// Add a new element.
        /// </summary>
        /// <param name="name">Element name.</param>
        /// <param name="value">Element value.</param>
        public void J(
            string name,
            bool value
            )
        {
            XGJ element;
            element = new XGJ();
            element.L(name);
            element.g(value);
            I(element);
        }
        /// <summary>
        /// The clone has its own name, value, path and copies of the children, so changing the clone
        /// leaves the original as it is.
        /// </summary>
        public object Clone()
        {
            XGJ result;
            result = (XGJ)MemberwiseClone();
            result.elementName = new vXI();
            result.elementName.Q(r());
            result.elementValue = new vXI();
            result.elementValue.Q(J());
            result.elementPath = new vXI();
            result.elementPath.Q(elementPath.J());
            result.childElements = new XYn();
            for (int index = 0; index < Q(); index++)
            {
                result.I((XGJ)d(index).Clone());
            }
            return result;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="child">Internal use only.</param>
        public void I(
            XGJ child
            )
        {
            childElements.Add(child);
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <returns>Internal use only.</returns>
        public int Q()
        {
            int result;
            result = childElements.r();
            return result;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        public void Y()
        {
            childElements.Clear();
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="index">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        public XGJ d(
            int index
            )
        {
            XGJ result;
            // An out-of-range index gives null instead of throwing, so callers must check the
            // result.
            if (!(index >= 0 && index < childElements.r()))
            {
                result = null;
            }
            else
            {
                result = (XGJ)childElements.r(index);
            }
            return result;
        }
        /// <summary>
        /// Calculate string length.
        /// </summary>
        /// <param name="text">String value.</param>
        /// <returns>String length.</returns>
        public static int x(
            string text
            )
        {
            // Null counts as length 0, so null and empty strings are treated the same.
            int result;
            if (text == null)
            {
                result = 0;
            }
            else
            {
                result = text.Length;
            }
            return result;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="text">Internal use only.</param>
        public static void W(
            vXI text
            )
        {
            bool quoted;
            quoted = false;

            // Only one leading and one trailing quote are removed; inner quotes are left as they
            // are.
            if (text.z("\""))
            {
                text.S(1);
                quoted = true;
            }

            if (quoted)
            {
                if (text.L("\""))
                {
                    // A lone quote character becomes an empty string rather than being cut twice.
                    if (text.n() == 1)
                    {
                        text.O();
                    }
                    else
                    {
                        text.L(0, text.n() - 1);
                    }
                }
            }
        }
    }
}
