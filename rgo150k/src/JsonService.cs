using System;
using System.CodeDom;



namespace rgo150k
{
    /// <summary>
    /// Google Apps HTTP JSON service.
    /// </summary>
    internal sealed class JsonService : FeedClient
    {
        private JsonClient client = null;
        protected internal int responseMode;

        private TextBuffer baseUrl = new TextBuffer();
        private TextBuffer feedUrl = new TextBuffer();
        private TextBuffer nextPageToken = new TextBuffer();
        private JsonPathReader jsonReader;
        private ObjectList elements = new ObjectList();

        /// <summary>
        /// Create an instance of the Google Apps HTTP service and set the client.
        /// </summary>
        /// <param name="libraryContext">Libray defined context object.</param>
        /// <param name="applicationContext">Application defined context object.</param>
        /// <param name="jsonClient">JSON client.</param>
        public JsonService(
            object libraryContext,
            object applicationContext,
            JsonClient jsonClient
            )
            : base(
            libraryContext,
            applicationContext
            )
        {
            jsonReader = new JsonPathReader(libraryContext, applicationContext);

            client = jsonClient;

            // Every request from this service is sent as JSON.
            requestContentType.SetText("application/json");

            // Errors while resetting in the constructor are ignored, so a new instance can exist
            // before its reader is fully prepared.
            try
            {
                ResetServiceState();
            }
            catch (Exception)
            {
            }
        }
        private void ResetServiceState()
        {
            // Response mode 2 means the response body is not parsed; add and update use 0 for a
            // single entry and list uses 1 for a feed.
            responseMode = 2;

            PrepareJsonReader();

            baseUrl.Clear();
            feedUrl.Clear();
            elements.Clear();
            nextPageToken.Clear();
        }
        /// <summary>
        /// Sets the base url for the service.
        /// </summary>
        /// <param name="url">The base url.</param>
        public void SetBaseUrl(
            string url
            )
        {
            baseUrl.SetText(url);
        }
        /// <summary>
        /// Get base url.
        /// </summary>
        /// <returns>Base URL or empty.</returns>
        public string GetBaseUrl()
        {
            string result;
            result = baseUrl.GetText();
            return result;
        }
        /// <summary>
        /// Get the FeedURL.
        /// </summary>
        /// <returns>FeedURL or empty.</returns>
        public string GetFeedUrl()
        {
            string result;
            result = feedUrl.GetText();
            return result;
        }
        /// <summary>
        /// Set the nextPageToken.
        /// </summary>
        /// <param name="token">Next page token string.</param>
        public void SetNextPageToken(
            string token
            )
        {
            nextPageToken.SetText(token);
        }
        /// <summary>
        /// Get the nextPage token.
        /// </summary>
        /// <returns>Next Page Token.</returns>
        public string GetNextPageToken()
        {
            string result;
            result = nextPageToken.GetText();
            return result;
        }
        /// <summary>
        /// Set the raw content send code.
        /// </summary>
        /// <param name="mode">Content code.</param>
        public void SetResponseMode(
            int mode
            )
        {
            responseMode = mode;
        }
        public void SelectJsonPath(
            string path
            )
        {
            jsonReader.Select(path);
        }
        /// <summary>
        /// Clear cache and other states.
        /// </summary>
        public override void Reset()
        {
            // Service state is reset before the base state, so the base clear sees already emptied
            // URLs and elements.
            ResetServiceState();

            base.Reset();
        }
        /// <summary>
        /// Formats the properties into a Google Apps Services style JSON POST
        /// request given the collection of nameValue pairs and then POST the 
        /// request to the service.
        /// </summary>
        public void InsertEntry(
            string url,
            ObjectList parameters,
            bool addParameters
            )
        {
            if (this.LengthOf(url) == 0)
            {
                throw (new ComponentException(601, "You must provide an URL when performing an Add."));
            }

            // An add is refused while an ETag is loaded, since that shows an existing entry is
            // selected.
            if (etag.GetLength() != 0)
            {
                throw (new ComponentException(611, "The ETag value must be empty before creating a new entry. Set Index to -1 to clear existing entries."));
            }

            // Mode 0 makes the reply be parsed as a single entry.
            responseMode = 0;

            TextBuffer body;
            body = new TextBuffer();

            TextBuffer fullUrl;
            fullUrl = new TextBuffer();

            if (addParameters)
            {
                BuildUrl(url, fullUrl, parameters);
                url = fullUrl.GetText();
            }

            // The body is built from the current element list, so elements must be set before the
            // call.
            WriteJson(body);

            Submit(
                url,
                2,
                2,
                body.GetText()
                );
        }
        public void InsertEntry(
            ObjectList parameters,
            bool addParameters
            )
        {
            if (baseUrl.GetLength() == 0 && feedUrl.GetLength() == 0)
            {
                throw (new ComponentException(601, "You must provide an URL when performing an Add."));
            }

            if (etag.GetLength() != 0)
            {
                throw (new ComponentException(611, "The ETag value must be empty before creating a new entry. Set Index to -1 to clear existing entries."));
            }

            // The feed URL wins over the base URL whenever both are set.
            if (feedUrl.GetLength() == 0)
            {
                InsertEntry(baseUrl.GetText(), parameters, addParameters);
            }
            else
            {
                InsertEntry(feedUrl.GetText(), parameters, addParameters);
            }
        }
        public void UpdateEntry(
            string url,
            bool fullUpdate,
            ObjectList parameters,
            bool addParameters
            )
        {
            if ((baseUrl.GetLength() == 0 && feedUrl.GetLength() == 0) || (this.LengthOf(url) == 0))
            {
                throw (new ComponentException(601, "You must provide an URL when performing an Update."));
            }

            responseMode = 0;

            TextBuffer body;
            body = new TextBuffer();

            TextBuffer fullUrl;
            fullUrl = new TextBuffer();

            if (addParameters)
            {
                BuildUrl(url, fullUrl, parameters);
                url = fullUrl.GetText();
            }

            WriteJson(body);

            // A full update and a partial one differ only in the first request code; the second
            // code is the same.
            if (fullUpdate)
            {
                Submit(
                    url,
                    5,
                    5,
                    body.GetText()
                    );
            }
            else
            {
                Submit(
                    url,
                    4,
                    5,
                    body.GetText()
                    );
            }
        }
        public void UpdateEntry(
            bool fullUpdate,
            ObjectList parameters,
            bool addParameters
            )
        {
            if (baseUrl.GetLength() == 0 && feedUrl.GetLength() == 0)
            {
                throw (new ComponentException(601, "You must provide an URL when performing an Update."));
            }

            // Updating needs an "id" element on the selected entry to build the entry URL.
            if (this.LengthOf(GetValue("id")) == 0)
            {
                throw (new ComponentException(601, "Invalid entry index, can't get entry id."));
            }

            TextBuffer entryUrl;
            entryUrl = new TextBuffer();

            BuildEntryUrl(GetValue("id"), entryUrl);

            UpdateEntry(entryUrl.GetText(), fullUpdate, parameters, addParameters);
        }
        public void UpdateEntry(
            ObjectList parameters,
            bool addParameters
            )
        {
            UpdateEntry(true, parameters, addParameters);
        }
        public void ListEntries()
        {
            ListEntries(-1);
        }
        public void ListEntries(
            int maxResults
            )
        {
            ObjectList parameters;
            parameters = new ObjectList();
            ListEntries(parameters, maxResults);
        }
        public void ListEntries(
            ObjectList parameters,
            int maxResults
            )
        {
            if (this.LengthOf(GetBaseUrl()) == 0 && feedUrl.GetLength() == 0)
            {
                throw (new ComponentException(601, "URL is empty."));
            }

            responseMode = 1;

            TextBuffer url;
            url = new TextBuffer();

            ObjectList query;
            query = new ObjectList();

            bool hasPageToken;
            hasPageToken = false;

            bool hasMaxResults;
            hasMaxResults = false;

            QueryParameter parameter;

            int index;
            for (index = 0; index < parameters.GetCount(); index++)
            {
                parameter = (QueryParameter)parameters.Get(index);

                // A matching name is one where the compare returns 0, and a caller's value is
                // always kept before the stored page token or maxResults.
                if (Compare(parameter.GetName(), "pageToken") == 0)
                {
                    hasPageToken = true;
                }

                if (Compare(parameter.GetName(), "maxResults") == 0)
                {
                    hasMaxResults = true;
                }

                query.Add(parameter);
            }

            // The saved page token is sent on its own, so calling list again fetches the next
            // page.
            if (!hasPageToken && nextPageToken.GetLength() > 0)
            {
                parameter = new QueryParameter();
                parameter.SetName("pageToken");
                parameter.SetValue(nextPageToken.GetText());
                query.Add(parameter);
            }

            // A negative maxResults, as with -1 from the no-argument list, leaves the limit out.
            if (!hasMaxResults && maxResults >= 0)
            {
                parameter = new QueryParameter();
                parameter.SetName("maxResults");
                parameter.SetValue(maxResults);
                query.Add(parameter);
            }

            if (feedUrl.GetLength() == 0)
            {
                BuildUrl(baseUrl.GetText(), url, query);
            }
            else
            {
                BuildUrl(feedUrl.GetText(), url, query);
            }

            Submit(
                url.GetText(),
                1,
                1,
                ""
                );
        }
        public override void DeleteEntry()
        {
            DeleteEntry(GetValue("id"));
        }
        public void DeleteEntry(
            string id
            )
        {
            if (baseUrl.GetLength() == 0 && feedUrl.GetLength() == 0)
            {
                throw (new ComponentException(601, "You must provide an URL when performing an Delete."));
            }

            if (this.LengthOf(id) == 0)
            {
                throw (new ComponentException(601, "Invalid entry index, can't get entry id."));
            }

            // Mode 2 skips parsing, since the delete reply carries no entry to read.
            responseMode = 2;

            TextBuffer entryUrl;
            entryUrl = new TextBuffer();

            BuildEntryUrl(id, entryUrl);

            Submit(
                entryUrl.GetText(),
                3,
                6,
                ""
                );
        }
        public void FetchEntry(
            string id
            )
        {
            if (baseUrl.GetLength() == 0 && feedUrl.GetLength() == 0)
            {
                throw (new ComponentException(601, "You must provide an URL when performing get entry."));
            }

            responseMode = 0;

            TextBuffer entryUrl;
            entryUrl = new TextBuffer();

            BuildEntryUrl(id, entryUrl);

            Submit(
                entryUrl.GetText(),
                1,
                1,
                ""
                );

        }
        protected internal override string Config(
            ConfigSetting property
            )
        {
            string result;
            // Reading FeedURL returns it; setting it stores the value and returns an empty string.
            if (property.NameIs("FeedURL"))
            {
                if (property.IsGet())
                {
                    result = feedUrl.GetText();
                }
                else
                {
                    feedUrl.SetText(property.GetValue());

                    result = "";
                }
            }
            else
            {
                result = base.Config(property);
            }
            return result;
        }
        protected internal override void HandleResponse(
            ComponentException error,
            bool parse
            )
        {
            TextBuffer response;
            response = new TextBuffer();

            ReadResponseText(response);

            // On a failed request a non-empty body is turned into a service error; with no body
            // the original error is rethrown.
            if (error != null)
            {
                if (response.GetLength() > 0)
                {
                    RaiseServiceError(response);

                    return;
                }
                else
                {
                    throw error;
                }
            }

            if (parse)
            {
                ParseJsonResponse(response.GetText());
            }

        }
        public int GetClientTimeout()
        {
            int result;
            result = client.GetTimeout();
            return result;
        }
        /// <summary>
        /// After the base selects the entry, it is told the client's current value from K.
        /// </summary>
        protected internal override void PrepareConnection(
            int kind
            )
        {
            base.PrepareConnection(kind);

            base.SetTimeout(GetClientTimeout());
        }

        private void PrepareJsonReader()
        {
            jsonReader.Clear();

            jsonReader.SetBuildTree(true);
            // With no client the reader option is always on; otherwise it is the inverse of the
            // client's setting.
            jsonReader.SetDecodeStrings(client != null ? (client.GetReturnRawString() == false) : true);
        }
        private void RaiseServiceError(
            TextBuffer response
            )
        {
            TextBuffer message;
            message = new TextBuffer();

            PrepareJsonReader();

            try
            {
                jsonReader.Parse(response.GetText());
            }
            catch (Exception)
            {
                // A body that is not JSON, or that has no error message path, is reported whole
                // with code 605.
                throw new ComponentException(605, response.GetText());
            }

            try
            {
                jsonReader.Select("/json/error/message");
            }
            catch (Exception)
            {
                throw new ComponentException(605, response.GetText());
            }

            message.SetText(jsonReader.GetText());

            JsonElement.Unquote(message);

            // Credential messages are given code 602 so callers can tell login problems from other
            // service errors.
            if (message.Contains("Invalid Credentials") || message.Contains("Login Required"))
            {
                throw new ComponentException(602, message.GetText());
            }
            
            throw new ComponentException(605, message.GetText());
        }
        private void ParseJsonResponse(
            string response
            )
        {
            // Delete replies are not parsed, so current entries and the page token stay as they
            // were.
            if (responseMode == 2)
            {
                return;
            }

            // The entry index and entry list are cleared before the empty-body check, so an empty
            // reply leaves no entries.
            base.entryIndex = -1;
            base.entryPaths.Truncate(0);

            if (response == null || this.LengthOf(response) <= 0)
            {
                return;
            }

            PrepareJsonReader();

            jsonReader.Parse(response);
            jsonReader.Select("/json");

            if (responseMode == 0)
            {
                // A single entry reply is stored as one entry rooted at "/json".
                base.entryPaths.Add("/json");

                SelectEntry(0);
                OnEntry(0);

                return;
            }

            bool noItems;
            noItems = true;

            int count;
            count = jsonReader.GetChildCount();

            // A missing nextPageToken clears the saved one, so the last page stops further paging.
            if (jsonReader.TrySelect("/json/nextPageToken"))
            {
                nextPageToken.SetText(jsonReader.GetText());

                JsonElement.Unquote(nextPageToken);
            }
            else
            {
                nextPageToken.Clear();
            }

            int index;
            for (index = 0; index < count; index++)
            {
                TextBuffer path;
                path = new TextBuffer();
                path.SetText("/json/[");
                path.Append(index + 1);
                path.Append("]");

                jsonReader.Select(path.GetText());

                // The loop only checks that a top-level "items" member exists; entries are then
                // read from that path.
                if (Compare(jsonReader.GetName(), "items") == 0)
                {
                    noItems = false;

                    break;
                }
            }

            if (!noItems)
            {
                jsonReader.Select("/json/items");
                int itemCount;
                itemCount = jsonReader.GetChildCount();

                for (index = 0; index < itemCount; index++)
                {
                    TextBuffer path;
                    path = new TextBuffer();
                    path.SetText("/json/items/[");
                    path.Append(index + 1);
                    path.Append("]");

                    jsonReader.Select(path.GetText());

                    base.entryPaths.Add(path.GetText());

                    SelectEntry(index);
                    OnEntry(index);
                }
            }
            else
            {
                // With no items, -1 is reported as the entry index.
                SelectEntry(-1);
            }
        }
        public override void SetETag(
            string etag
            )
        {
            // Setting the ETag also writes it into an existing "etag" element, but never creates
            // one.
            SetValue(
                "etag",
                etag,
                false
                );

            base.SetETag(etag);
        }
        public override void SelectEntry(
            int index,
            bool allowInvalid
            )
        {
            // Elements and ETag are cleared first, so an invalid index leaves no stale entry data.
            elements.Clear();
            etag.Clear();

            if (index < 0 || index >= GetEntryCount())
            {
                if (allowInvalid)
                {
                    index = -1;
                }
                else
                {
                    // Index -1 is always allowed and means no entry is selected; other bad indexes
                    // throw unless allowInvalid is set.
                    if (index != -1)
                    {
                        throw (new ComponentException(629, "Invalid entry index."));
                    }
                }
            }

            base.entryIndex = index;

            if (index > -1)
            {
                jsonReader.Select(base.entryPaths.Get(index));

                int count;
                count = jsonReader.GetChildCount();

                TextBuffer path;
                path = new TextBuffer();

                int i;
                for (i = 0; i < count; i++)
                {
                    JsonElement element;
                    element = new JsonElement();

                    path.SetText(base.entryPaths.Get(index));
                    path.Append("/[");
                    path.Append(i + 1);
                    path.Append("]");

                    element.Read(
                        jsonReader,
                        path.GetText()
                        );

                    elements.Add(element);
                }

                // Only the first "etag" element sets the ETag; later ones are ignored.
                etag.Clear();

                for (i = 0; i < elements.GetCount(); i++)
                {
                    JsonElement element = (JsonElement)elements.Get(i);

                    if (Compare(element.GetName(), "etag") == 0)
                    {
                        etag.SetText(element.GetValue());

                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="output">Internal use only.</param>
        protected internal void WriteJson(
            TextBuffer output
            )
        {
            // The output is cleared first, so the body holds only the current elements wrapped in
            // one top-level object.
            output.Clear();
            output.Append("{\r\n");

            int index;
            for (index = 0; index < elements.GetCount(); index++)
            {
                JsonElement element = (JsonElement)elements.Get(index);

                element.Write(output);

                if (index < (elements.GetCount() - 1))
                {
                    output.Append(",\r\n");
                }
                else
                {
                    output.Append("\r\n");
                }
            }

            output.Append("}\r\n");
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal JsonElement FindElement(
            string name
            )
        {
            JsonElement result;
            result = FindElement(
                name,
                false
                );
            return result;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <param name="create">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal JsonElement FindElement(
            string name,
            bool create
            )
        {
            int index;
            for (index = 0; index < elements.GetCount(); index++)
            {
                JsonElement element = (JsonElement)elements.Get(index);

                if (Compare(element.GetName(), name) == 0)
                {
                    return element;
                }
            }

            if (create)
            {
                JsonElement newElement;
                newElement = new JsonElement();
                newElement.SetName(name);
                elements.Add(newElement);

                // The element just added is returned from the list, so the caller edits the stored
                // instance.
                return (JsonElement)elements.Get(elements.GetCount() - 1);
            }

            return null;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parent">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal JsonElement FindChild(
            JsonElement parent,
            string name
            )
        {
            JsonElement result;
            result = FindChild(
                parent,
                name,
                false
                );
            return result;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parent">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <param name="create">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal JsonElement FindChild(
            JsonElement parent,
            string name,
            bool create
            )
        {
            int index;

            if (parent == null)
            {
                return null;
            }

            for (index = 0; index < parent.GetChildCount(); index++)
            {
                JsonElement child;
                child = parent.GetChild(index);

                if (Compare(name, child.GetName()) == 0)
                {
                    return child;
                }
            }

            if (create)
            {
                JsonElement newChild;
                newChild = new JsonElement();
                newChild.SetName(name);
                parent.AddChild(newChild);
                return parent.GetChild(parent.GetChildCount() - 1);
            }

            return null;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal string GetValue(
            string name
            )
        {
            JsonElement element;
            element = FindElement(name);

            // A missing element gives an empty string, the same as an element whose value is
            // empty.
            if (element != null && Compare(element.GetName(), name) == 0)
            {
                return element.GetValue();
            }

            return "";
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal bool GetBoolean(
            string name
            )
        {
            TextBuffer value;
            value = new TextBuffer();

            value.SetText(GetValue(name));
            value.ToLower();

            if (value.EqualsText("true"))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <param name="value">Internal use only.</param>
        /// <param name="create">Internal use only.</param>
        protected internal void SetValue(
            string name,
            string value,
            bool create
            )
        {
            JsonElement element;
            element = FindElement(name);

            if (element != null && Compare(element.GetName(), name) == 0)
            {
                element.SetValue(value);
            }
            else
            {
                if (create)
                {
                    JsonElement newElement;
                    newElement = new JsonElement();
                    newElement.SetName(name);
                    newElement.SetValue(value);

                    // New top-level values are added with a different list call than nested
                    // parents use.
                    elements.Append(newElement);
                }
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parentName">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal string GetValue(
            string parentName,
            string name
            )
        {
            JsonElement parent;
            parent = FindElement(parentName);

            if (parent != null)
            {
                JsonElement child;
                child = FindChild(parent, name);

                if (child != null)
                {
                    return child.GetValue();
                }
            }
            return "";
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parentName">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal bool GetBoolean(
            string parentName,
            string name
            )
        {
            TextBuffer value;
            value = new TextBuffer();

            value.SetText(GetValue(parentName, name));
            value.ToLower();

            if (value.EqualsText("true"))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parentName">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <param name="value">Internal use only.</param>
        /// <param name="create">Internal use only.</param>
        protected internal void SetValue(
            string parentName,
            string name,
            string value,
            bool create
            )
        {
            JsonElement parent;
            parent = FindElement(parentName);

            if (parent != null)
            {
                JsonElement child;
                child = FindChild(parent, name);

                if (child != null)
                {
                    child.SetValue(value);

                    return;
                }
            }

            if (create)
            {
                // A missing parent is created and then looked up again, so the child is attached
                // to the stored instance.
                if (parent == null)
                {
                    JsonElement newParent;
                    newParent = new JsonElement();
                    newParent.SetName(parentName);
                    elements.Add(newParent);

                    parent = FindElement(parentName);
                }

                JsonElement existing;
                existing = FindChild(parent, name);

                // When the parent is created here, the child is added only if it is not already
                // there.
                if (existing == null)
                {
                    JsonElement newChild;
                    newChild = new JsonElement();
                    newChild.SetName(name);
                    newChild.SetValue(value);

                    parent.AddChild(newChild);
                }
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parentName">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <param name="value">Internal use only.</param>
        /// <param name="create">Internal use only.</param>
        protected internal void SetBoolean(
            string parentName,
            string name,
            bool value,
            bool create
            )
        {
            // Missing elements are created only when create is set; the value is written as the
            // JSON literal true or false.
            if (value)
            {
                SetValue(
                    parentName,
                    name,
                    "true",
                    create
                    );
            }
            else
            {
                SetValue(
                    parentName,
                    name,
                    "false",
                    create
                    );
            }

            JsonElement child;
            child = FindChild(FindElement(parentName), name);

            if (child != null)
            {
                child.SetKind(3);
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        protected internal void RemoveElement(
            string name
            )
        {
            int found;
            found = -1;

            int index;
            for (index = 0; index < elements.GetCount(); index++)
            {
                JsonElement element = (JsonElement)elements.Get(index);

                if (Compare(element.GetName(), name) == 0)
                {
                    found = index;

                    break;
                }
            }

            // Only the first element with the name is removed; later duplicates stay.
            if (found != -1)
            {
                elements.RemoveIndex(found);
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="id">Internal use only.</param>
        /// <param name="url">Internal use only.</param>
        protected internal void BuildEntryUrl(
            string id,
            TextBuffer url
            )
        {
            if (this.LengthOf(id) == 0)
            {
                throw (new ComponentException(601, "You must provide an Entry ID."));
            }


            url.Clear();

            if (feedUrl.GetLength() == 0)
            {
                url.Append(baseUrl);
            }
            else
            {
                url.Append(feedUrl);
            }
            
            // A slash is added only when missing, so "base" and "base/" both give "base/" followed
            // by the id.
            if (url.EndsWith("/") == false)
            {
                url.Append("/");
            }

            url.AppendUrlEncoded(id);
        }

        protected internal override void OnEntry(
            int index
            )
        {
            client.OnEntry(index);
        }
        public override void OnConnected(
            int code,
            string text
            )
        {
            client.OnConnected(code, text);
        }
        public override void OnDisconnected(
            int code,
            string text
            )
        {
            base.OnDisconnected(code, text);

            client.OnDisconnected(code, text);
        }
        public override void OnEndTransfer(
            int direction
            )
        {
            client.OnEndTransfer(direction);
        }
        public override void OnError(
            int code,
            string text
            )
        {
            client.OnError(code, text);
        }
        public override void OnHeader(
            string name,
            string value
            )
        {
            client.OnHeader(name, value);
        }
        public override void OnSetCookie(
            string name,
            string value,
            string expires,
            string domain,
            string path,
            bool secure
            )
        {
            client.OnSetCookie(name, value, expires, domain, path, secure);
        }
        public override void OnStartTransfer(
            int direction
            )
        {
            client.OnStartTransfer(direction);
        }
        public override void OnStatus(
            string version,
            int code,
            string text
            )
        {
            client.OnStatus(version, code, text);
        }
        public override void OnTransfer(
            int direction,
            long transferred,
            int percent,
            byte[] data
            )
        {
            client.OnTransfer(direction, transferred, percent, data);
        }
        public override void OnRedirect(
            string location
            )
        {
            client.OnRedirect(location);
        }
        public override void OnServerCertificate(
            byte[] certificate,
            string subject,
            string issuer,
            string status,
            bool[] accept
            )
        {
            client.OnServerCertificate(certificate, subject, issuer, status, accept);
        }
    }
}
