using System;



namespace rgo150k
{
    /// <summary>
    /// Google Apps HTTP request header element for JSON request.
    /// </summary>
    internal sealed class JsonElement : ICloneable
    {
        private int elementType;
        private TextBuffer elementName = new TextBuffer();
        private TextBuffer elementValue = new TextBuffer();
        private ObjectList childElements = new ObjectList();
        private TextBuffer elementPath = new TextBuffer();

        /// <summary>
        /// Create a new Google Apps HTTP request element.
        /// </summary>
        public JsonElement()
        {
            ClearElement();
        }
        private void ClearElement()
        {
            elementName.Clear();
            elementValue.Clear();
            elementPath.Clear();
            childElements.Clear();

            // Type 0 is a plain value, 1 is an array, 2 is an object and 3 a value written without
            // quotes (a number, true, false or null), as set while reading and used when writing.
            elementType = 0;
        }
        /// <summary>
        /// Get element name.
        /// </summary>
        /// <returns>Name string.</returns>
        public string GetName()
        {
            string result;
            result = elementName.GetText();
            return result;
        }
        /// <summary>
        /// Set element name.
        /// </summary>
        /// <param name="name">Name string.</param>
        /// <returns>Result.</returns>
        public int SetName(
            string name
            )
        {
            int result;
            result = elementName.SetText(name);
            return result;
        }
        /// <summary>
        /// Get element value.
        /// </summary>
        /// <returns>Element value.</returns>
        public string GetValue()
        {
            string result;
            result = elementValue.GetText();
            return result;
        }
        /// <summary>
        /// Get element value as Boolean.
        /// </summary>
        /// <returns>Element value.</returns>
        public bool GetBoolean()
        {
            // The value holder is changed in place before the comparison, so reading the value as
            // Boolean can alter what J returns afterwards.
            elementValue.ToLower();
            bool result;
            if (elementValue.EqualsText("true"))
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
        public void SetBoolean(
            bool value
            )
        {
            if (value)
            {
                SetValue("true");
            }
            else
            {
                SetValue("false");
            }
            SetKind(3);
        }
        /// <summary>
        /// Set element value.
        /// </summary>
        /// <param name="value">Element value.</param>
        public void SetValue(
            string value
            )
        {
            elementValue.SetText(value);

            // A non-empty value turns the element back into a plain value, so it is written as a
            // quoted string even if it once held children.
            if (LengthOf(value) > 0)
            {
                SetKind(0);
            }
        }
        /// <summary>
        /// Get element type.
        /// </summary>
        /// <returns>Element type.</returns>
        public int GetKind()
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
        public int SetKind(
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
        public void Read(
            JsonPathReader reader,
            string path
            )
        {
            // Old children are dropped first, so reading the same element twice does not append
            // duplicates.
            ClearChildren();

            reader.Select(path);
            elementPath.SetText(path);

            if (reader.GetChildCount() <= 0)
            {
                TextBuffer text;
                text = new TextBuffer();

                SetName(reader.GetName());
                text.SetText(reader.GetText());

                int type;
                type = text.StartsWith("\"") ? 0 : 3;

                // Surrounding quotes from the reader are removed before storing, so writing the
                // value back does not double them.
                Unquote(text);

                SetValue(text.GetText());
                SetKind(type);
            }
            else
            {
                TextBuffer childPath;
                childPath = new TextBuffer();

                int count;
                count = reader.GetChildCount();

                SetName(reader.GetName());

                int index;
                for (index = 0; index < count; index++)
                {
                    JsonElement child;
                    child = new JsonElement();

                    // Child paths are one-based, for example the second child of "/json/items/[1]"
                    // is "/json/items/[1]/[2]".
                    childPath.SetText(path);
                    childPath.Append("/[");
                    childPath.Append(index + 1);
                    childPath.Append("]");

                    child.Read(reader, childPath.GetText());

                    AddChild(child);

                    // The type follows the last child only: a named child makes this an object, an
                    // unnamed one an array.
                    if (LengthOf(child.GetName()) > 0)
                    {
                        SetKind(2);
                    }
                    else
                    {
                        SetKind(1);
                    }
                }
            }
        }
        /// <summary>
        /// Convert element to a string.
        /// </summary>
        /// <param name="output">Element string.</param>
        public void Write(
            TextBuffer output
            )
        {
            if (elementName.GetLength() > 0)
            {
                output.Append("\"");
                output.Append(GetName());
                output.Append("\":");
            }

            // With no children, a value is written as a JSON string, or as it is for type 3; an empty
            // value is written as "", [] or {} by type, so empty containers survive a round trip.
            if (GetChildCount() <= 0)
            {
                if (LengthOf(GetValue()) > 0 && GetKind() == 3)
                {
                    output.Append(GetValue());
                }
                else if (LengthOf(GetValue()) > 0)
                {
                    output.Append(Newtonsoft.Json.JsonConvert.ToString(GetValue()));
                }
                else
                {
                    if (GetKind() == 0)
                    {
                        output.Append("\"\"");
                    }
                    else
                    {
                        if (GetKind() == 1)
                        {
                            output.Append("[]");
                        }
                        else
                        {
                            output.Append("{}");
                        }
                    }
                }
            }
            else
            {
                int count;
                count = GetChildCount();

                bool isObject;
                isObject = false;

                JsonElement child;
                child = GetChild(0);

                // Only the first child decides between braces and brackets, so children are
                // expected to be either all named or all unnamed.
                if (LengthOf(child.GetName()) > 0)
                {
                    isObject = true;
                }

                if (isObject)
                {
                    output.Append("{\r\n");
                }
                else
                {
                    output.Append("[\r\n");
                }

                int index;
                for (index = 0; index < count; index++)
                {
                    child = GetChild(index);

                    child.Write(output);

                    // A comma goes after every child but the last, so the output stays valid JSON.
                    if (index != (count - 1))
                    {
                        output.Append(",\r\n");
                    }
                    else
                    {
                        output.Append("\r\n");
                    }
                }

                if (isObject)
                {
                    output.Append("}\r\n");
                }
                else
                {
                    output.Append("]\r\n");
                }
            }
        }
        /// <summary>
        /// Add a new element.
        /// </summary>
        /// <param name="name">Element name.</param>
        /// <param name="value">Element value.</param>
        public void AddChild(
            string name,
            string value
            )
        {
            JsonElement element;
            element = new JsonElement();
            element.SetName(name);
            element.SetValue(value);
            AddChild(element);
        }
        /// <summary>
        /// Add a new element.
        /// </summary>
        /// <param name="name">Element name.</param>
        /// <param name="value">Element value.</param>
        public void AddChild(
            string name,
            bool value
            )
        {
            JsonElement element;
            element = new JsonElement();
            element.SetName(name);
            element.SetBoolean(value);
            AddChild(element);
        }
        /// <summary>
        /// The clone has its own name, value, path and copies of the children, so changing the clone
        /// leaves the original as it is.
        /// </summary>
        public object Clone()
        {
            JsonElement result;
            result = (JsonElement)MemberwiseClone();
            result.elementName = new TextBuffer();
            result.elementName.SetText(GetName());
            result.elementValue = new TextBuffer();
            result.elementValue.SetText(GetValue());
            result.elementPath = new TextBuffer();
            result.elementPath.SetText(elementPath.GetText());
            result.childElements = new ObjectList();
            for (int index = 0; index < GetChildCount(); index++)
            {
                result.AddChild((JsonElement)GetChild(index).Clone());
            }
            return result;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="child">Internal use only.</param>
        public void AddChild(
            JsonElement child
            )
        {
            childElements.Add(child);
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <returns>Internal use only.</returns>
        public int GetChildCount()
        {
            int result;
            result = childElements.GetCount();
            return result;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        public void ClearChildren()
        {
            childElements.Clear();
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="index">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        public JsonElement GetChild(
            int index
            )
        {
            JsonElement result;
            // An out-of-range index gives null instead of throwing, so callers must check the
            // result.
            if (!(index >= 0 && index < childElements.GetCount()))
            {
                result = null;
            }
            else
            {
                result = (JsonElement)childElements.Get(index);
            }
            return result;
        }
        /// <summary>
        /// Calculate string length.
        /// </summary>
        /// <param name="text">String value.</param>
        /// <returns>String length.</returns>
        public static int LengthOf(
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
        public static void Unquote(
            TextBuffer text
            )
        {
            bool quoted;
            quoted = false;

            // Only one leading and one trailing quote are removed; inner quotes are left as they
            // are.
            if (text.StartsWith("\""))
            {
                text.KeepFrom(1);
                quoted = true;
            }

            if (quoted)
            {
                if (text.EndsWith("\""))
                {
                    // A lone quote character becomes an empty string rather than being cut twice.
                    if (text.GetLength() == 1)
                    {
                        text.Clear();
                    }
                    else
                    {
                        text.KeepRange(0, text.GetLength() - 1);
                    }
                }
            }
        }
    }
}
