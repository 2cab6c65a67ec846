using System;
using System.CodeDom;



namespace rgo150k
{
    /// <summary>
    /// Google Apps HTTP JSON service.
    /// </summary>
    internal sealed class XGA : XIM
    {
        private XIb client = null;
        protected internal int bvh;

        private vXI baseUrl = new vXI();
        private vXI feedUrl = new vXI();
        private vXI nextPageToken = new vXI();
        private Xur jsonReader;
        private XYn elements = new XYn();

        /// <summary>
        /// Create an instance of the Google Apps HTTP service and set the client.
        /// </summary>
        /// <param name="libraryContext">Libray defined context object.</param>
        /// <param name="applicationContext">Application defined context object.</param>
        /// <param name="jsonClient">JSON client.</param>
        public XGA(
            object libraryContext,
            object applicationContext,
            XIb jsonClient
            )
            : base(
            libraryContext,
            applicationContext
            )
        {
            jsonReader = new Xur(libraryContext, applicationContext);

            client = jsonClient;

            // Every request from this service is sent as JSON.
            T.Q("application/json");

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
            bvh = 2;

            PrepareJsonReader();

            baseUrl.O();
            feedUrl.O();
            elements.Clear();
            nextPageToken.O();
        }
        /// <summary>
        /// Sets the base url for the service.
        /// </summary>
        /// <param name="url">The base url.</param>
        public void g(
            string url
            )
        {
            baseUrl.Q(url);
        }
        /// <summary>
        /// Get base url.
        /// </summary>
        /// <returns>Base URL or empty.</returns>
        public string J()
        {
            string result;
            result = baseUrl.J();
            return result;
        }
        /// <summary>
        /// Get the FeedURL.
        /// </summary>
        /// <returns>FeedURL or empty.</returns>
        public string S()
        {
            string result;
            result = feedUrl.J();
            return result;
        }
        /// <summary>
        /// Set the nextPageToken.
        /// </summary>
        /// <param name="token">Next page token string.</param>
        public void F(
            string token
            )
        {
            nextPageToken.Q(token);
        }
        /// <summary>
        /// Get the nextPage token.
        /// </summary>
        /// <returns>Next Page Token.</returns>
        public string W()
        {
            string result;
            result = nextPageToken.J();
            return result;
        }
        /// <summary>
        /// Set the raw content send code.
        /// </summary>
        /// <param name="code">Content code.</param>
        public void B(
            int code
            )
        {
            bvh = code;
        }
        public void t(
            string path
            )
        {
            jsonReader.O(path);
        }
        /// <summary>
        /// Clear cache and other states.
        /// </summary>
        public override void Xo()
        {
            // Service state is reset before the base state, so the base clear sees already emptied
            // URLs and elements.
            ResetServiceState();

            base.Xo();
        }
        /// <summary>
        /// Formats the properties into a Google Apps Services style JSON POST
        /// request given the collection of nameValue pairs and then POST the 
        /// request to the service.
        /// </summary>
        public void t(
            string url,
            XYn parameters,
            bool addParameters
            )
        {
            if (((XIS)this).J(url) == 0)
            {
                throw (new Xln(601, "You must provide an URL when performing an Add."));
            }

            // An add is refused while an ETag is loaded, since that shows an existing entry is
            // selected.
            if (U.n() != 0)
            {
                throw (new Xln(611, "The ETag value must be empty before creating a new entry. Set Index to -1 to clear existing entries."));
            }

            // Mode 0 makes the reply be parsed as a single entry.
            bvh = 0;

            vXI body;
            body = new vXI();

            vXI fullUrl;
            fullUrl = new vXI();

            if (addParameters)
            {
                t(url, fullUrl, parameters);
                url = fullUrl.J();
            }

            // The body is built from the current element list, so elements must be set before the
            // call.
            pp(body);

            p(
                url,
                2,
                2,
                body.J()
                );
        }
        public void H(
            XYn parameters,
            bool addParameters
            )
        {
            if (baseUrl.n() == 0 && feedUrl.n() == 0)
            {
                throw (new Xln(601, "You must provide an URL when performing an Add."));
            }

            if (U.n() != 0)
            {
                throw (new Xln(611, "The ETag value must be empty before creating a new entry. Set Index to -1 to clear existing entries."));
            }

            // The feed URL wins over the base URL whenever both are set.
            if (feedUrl.n() == 0)
            {
                t(baseUrl.J(), parameters, addParameters);
            }
            else
            {
                t(feedUrl.J(), parameters, addParameters);
            }
        }
        public void g(
            string url,
            bool fullUpdate,
            XYn parameters,
            bool addParameters
            )
        {
            if ((baseUrl.n() == 0 && feedUrl.n() == 0) || (((XIS)this).J(url) == 0))
            {
                throw (new Xln(601, "You must provide an URL when performing an Update."));
            }

            bvh = 0;

            vXI body;
            body = new vXI();

            vXI fullUrl;
            fullUrl = new vXI();

            if (addParameters)
            {
                t(url, fullUrl, parameters);
                url = fullUrl.J();
            }

            pp(body);

            // A full update and a partial one differ only in the first request code; the second
            // code is the same.
            if (fullUpdate)
            {
                p(
                    url,
                    5,
                    5,
                    body.J()
                    );
            }
            else
            {
                p(
                    url,
                    4,
                    5,
                    body.J()
                    );
            }
        }
        public void H(
            bool fullUpdate,
            XYn parameters,
            bool addParameters
            )
        {
            if (baseUrl.n() == 0 && feedUrl.n() == 0)
            {
                throw (new Xln(601, "You must provide an URL when performing an Update."));
            }

            // Updating needs an "id" element on the selected entry to build the entry URL.
            if (((XIS)this).J(ph("id")) == 0)
            {
                throw (new Xln(601, "Invalid entry index, can't get entry id."));
            }

            vXI entryUrl;
            entryUrl = new vXI();

            d(ph("id"), entryUrl);

            g(entryUrl.J(), fullUpdate, parameters, addParameters);
        }
        public void r(
            XYn parameters,
            bool addParameters
            )
        {
            H(true, parameters, addParameters);
        }
        public void x()
        {
            r(-1);
        }
        public void r(
            int maxResults
            )
        {
            XYn parameters;
            parameters = new XYn();
            u(parameters, maxResults);
        }
        public void u(
            XYn parameters,
            int maxResults
            )
        {
            if (((XIS)this).J(J()) == 0 && feedUrl.n() == 0)
            {
                throw (new Xln(601, "URL is empty."));
            }

            bvh = 1;

            vXI url;
            url = new vXI();

            XYn query;
            query = new XYn();

            bool hasPageToken;
            hasPageToken = false;

            bool hasMaxResults;
            hasMaxResults = false;

            XGk parameter;

            int index;
            for (index = 0; index < parameters.r(); index++)
            {
                parameter = (XGk)parameters.r(index);

                // A matching name is one where the compare returns 0, and a caller's value is
                // always kept before the stored page token or maxResults.
                if (u(parameter.O(), "pageToken") == 0)
                {
                    hasPageToken = true;
                }

                if (u(parameter.O(), "maxResults") == 0)
                {
                    hasMaxResults = true;
                }

                query.Add(parameter);
            }

            // The saved page token is sent on its own, so calling list again fetches the next
            // page.
            if (!hasPageToken && nextPageToken.n() > 0)
            {
                parameter = new XGk();
                parameter.g("pageToken");
                parameter.H(nextPageToken.J());
                query.Add(parameter);
            }

            // A negative maxResults, as with -1 from the no-argument list, leaves the limit out.
            if (!hasMaxResults && maxResults >= 0)
            {
                parameter = new XGk();
                parameter.g("maxResults");
                parameter.Q(maxResults);
                query.Add(parameter);
            }

            if (feedUrl.n() == 0)
            {
                t(baseUrl.J(), url, query);
            }
            else
            {
                t(feedUrl.J(), url, query);
            }

            p(
                url.J(),
                1,
                1,
                ""
                );
        }
        public override void XN()
        {
            J(ph("id"));
        }
        public void J(
            string id
            )
        {
            if (baseUrl.n() == 0 && feedUrl.n() == 0)
            {
                throw (new Xln(601, "You must provide an URL when performing an Delete."));
            }

            if (((XIS)this).J(id) == 0)
            {
                throw (new Xln(601, "Invalid entry index, can't get entry id."));
            }

            // Mode 2 skips parsing, since the delete reply carries no entry to read.
            bvh = 2;

            vXI entryUrl;
            entryUrl = new vXI();

            d(id, entryUrl);

            p(
                entryUrl.J(),
                3,
                6,
                ""
                );
        }
        public void d(
            string id
            )
        {
            if (baseUrl.n() == 0 && feedUrl.n() == 0)
            {
                throw (new Xln(601, "You must provide an URL when performing get entry."));
            }

            bvh = 0;

            vXI entryUrl;
            entryUrl = new vXI();

            d(id, entryUrl);

            p(
                entryUrl.J(),
                1,
                1,
                ""
                );

        }
        protected internal override string Nb(
            XlJ property
            )
        {
            string result;
            // Reading FeedURL returns it; setting it stores the value and returns an empty string.
            if (property.g("FeedURL"))
            {
                if (property.r())
                {
                    result = feedUrl.J();
                }
                else
                {
                    feedUrl.Q(property.L());

                    result = "";
                }
            }
            else
            {
                result = base.Nb(property);
            }
            return result;
        }
        protected internal override void lc(
            Xln error,
            bool parse
            )
        {
            vXI response;
            response = new vXI();

            m(response);

            // On a failed request a non-empty body is turned into a service error; with no body
            // the original error is rethrown.
            if (error != null)
            {
                if (response.n() > 0)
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
                ParseJsonResponse(response.J());
            }

        }
        public int K()
        {
            int result;
            result = client.e();
            return result;
        }
        /// <summary>
        /// After the base selects the entry, it is told the client's current value from K.
        /// </summary>
        protected internal override void Xo(
            int index
            )
        {
            base.Xo(index);

            base.Nj(K());
        }

        private void PrepareJsonReader()
        {
            jsonReader.C();

            jsonReader.g(true);
            // With no client the reader option is always on; otherwise it is the inverse of the
            // client's setting.
            jsonReader.L(client != null ? (client.C() == false) : true);
        }
        private void RaiseServiceError(
            vXI response
            )
        {
            vXI message;
            message = new vXI();

            PrepareJsonReader();

            try
            {
                jsonReader.Ug(response.J());
            }
            catch (Exception)
            {
                // A body that is not JSON, or that has no error message path, is reported whole
                // with code 605.
                throw new Xln(605, response.J());
            }

            try
            {
                jsonReader.O("/json/error/message");
            }
            catch (Exception)
            {
                throw new Xln(605, response.J());
            }

            message.Q(jsonReader.e());

            XGJ.W(message);

            // Credential messages are given code 602 so callers can tell login problems from other
            // service errors.
            if (message.io("Invalid Credentials") || message.io("Login Required"))
            {
                throw new Xln(602, message.J());
            }
            
            throw new Xln(605, message.J());
        }
        private void ParseJsonResponse(
            string response
            )
        {
            // Delete replies are not parsed, so current entries and the page token stay as they
            // were.
            if (bvh == 2)
            {
                return;
            }

            // The entry index and entry list are cleared before the empty-body check, so an empty
            // reply leaves no entries.
            base.I = -1;
            base.entryPaths.V(0);

            if (response == null || ((XIS)this).J(response) <= 0)
            {
                return;
            }

            PrepareJsonReader();

            jsonReader.Ug(response);
            jsonReader.O("/json");

            if (bvh == 0)
            {
                // A single entry reply is stored as one entry rooted at "/json".
                base.entryPaths.P("/json");

                g(0);
                XN(0);

                return;
            }

            bool noItems;
            noItems = true;

            int count;
            count = jsonReader.H();

            // A missing nextPageToken clears the saved one, so the last page stops further paging.
            if (jsonReader.B("/json/nextPageToken"))
            {
                nextPageToken.Q(jsonReader.e());

                XGJ.W(nextPageToken);
            }
            else
            {
                nextPageToken.O();
            }

            int index;
            for (index = 0; index < count; index++)
            {
                vXI path;
                path = new vXI();
                path.Q("/json/[");
                path.V(index + 1);
                path.x("]");

                jsonReader.O(path.J());

                // The loop only checks that a top-level "items" member exists; entries are then
                // read from that path.
                if (u(jsonReader.S(), "items") == 0)
                {
                    noItems = false;

                    break;
                }
            }

            if (!noItems)
            {
                jsonReader.O("/json/items");
                int itemCount;
                itemCount = jsonReader.H();

                for (index = 0; index < itemCount; index++)
                {
                    vXI path;
                    path = new vXI();
                    path.Q("/json/items/[");
                    path.V(index + 1);
                    path.x("]");

                    jsonReader.O(path.J());

                    base.entryPaths.P(path.J());

                    g(index);
                    XN(index);
                }
            }
            else
            {
                // With no items, -1 is reported as the entry index.
                g(-1);
            }
        }
        public override void Xl(
            string etag
            )
        {
            // Setting the ETag also writes it into an existing "etag" element, but never creates
            // one.
            Q(
                "etag",
                etag,
                false
                );

            base.Xl(etag);
        }
        public override void lf(
            int index,
            bool allowInvalid
            )
        {
            // Elements and ETag are cleared first, so an invalid index leaves no stale entry data.
            elements.Clear();
            U.O();

            if (index < 0 || index >= C())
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
                        throw (new Xln(629, "Invalid entry index."));
                    }
                }
            }

            base.I = index;

            if (index > -1)
            {
                jsonReader.O(base.entryPaths.K(index));

                int count;
                count = jsonReader.H();

                vXI path;
                path = new vXI();

                int i;
                for (i = 0; i < count; i++)
                {
                    XGJ element;
                    element = new XGJ();

                    path.Q(base.entryPaths.K(index));
                    path.x("/[");
                    path.V(i + 1);
                    path.x("]");

                    element.C(
                        jsonReader,
                        path.J()
                        );

                    elements.Add(element);
                }

                // Only the first "etag" element sets the ETag; later ones are ignored.
                U.O();

                for (i = 0; i < elements.r(); i++)
                {
                    XGJ element = (XGJ)elements.r(i);

                    if (u(element.r(), "etag") == 0)
                    {
                        U.Q(element.J());

                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="output">Internal use only.</param>
        protected internal void pp(
            vXI output
            )
        {
            // The output is cleared first, so the body holds only the current elements wrapped in
            // one top-level object.
            output.O();
            output.x("{\r\n");

            int index;
            for (index = 0; index < elements.r(); index++)
            {
                XGJ element = (XGJ)elements.r(index);

                element.u(output);

                if (index < (elements.r() - 1))
                {
                    output.x(",\r\n");
                }
                else
                {
                    output.x("\r\n");
                }
            }

            output.x("}\r\n");
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal XGJ pg(
            string name
            )
        {
            XGJ result;
            result = W(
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
        protected internal XGJ W(
            string name,
            bool create
            )
        {
            int index;
            for (index = 0; index < elements.r(); index++)
            {
                XGJ element = (XGJ)elements.r(index);

                if (u(element.r(), name) == 0)
                {
                    return element;
                }
            }

            if (create)
            {
                XGJ newElement;
                newElement = new XGJ();
                newElement.L(name);
                elements.Add(newElement);

                // The element just added is returned from the list, so the caller edits the stored
                // instance.
                return (XGJ)elements.r(elements.r() - 1);
            }

            return null;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parent">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal XGJ t(
            XGJ parent,
            string name
            )
        {
            XGJ result;
            result = W(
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
        protected internal XGJ W(
            XGJ parent,
            string name,
            bool create
            )
        {
            int index;

            if (parent == null)
            {
                return null;
            }

            for (index = 0; index < parent.Q(); index++)
            {
                XGJ child;
                child = parent.d(index);

                if (u(name, child.r()) == 0)
                {
                    return child;
                }
            }

            if (create)
            {
                XGJ newChild;
                newChild = new XGJ();
                newChild.L(name);
                parent.I(newChild);
                return parent.d(parent.Q() - 1);
            }

            return null;
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal string ph(
            string name
            )
        {
            XGJ element;
            element = pg(name);

            // A missing element gives an empty string, the same as an element whose value is
            // empty.
            if (element != null && u(element.r(), name) == 0)
            {
                return element.J();
            }

            return "";
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal bool pF(
            string name
            )
        {
            vXI value;
            value = new vXI();

            value.Q(ph(name));
            value.I();

            if (value.K("true"))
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
        protected internal void Q(
            string name,
            string value,
            bool create
            )
        {
            XGJ element;
            element = pg(name);

            if (element != null && u(element.r(), name) == 0)
            {
                element.A(value);
            }
            else
            {
                if (create)
                {
                    XGJ newElement;
                    newElement = new XGJ();
                    newElement.L(name);
                    newElement.A(value);

                    // New top-level values are added with a different list call than nested
                    // parents use.
                    elements.n(newElement);
                }
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="parentName">Internal use only.</param>
        /// <param name="name">Internal use only.</param>
        /// <returns>Internal use only.</returns>
        protected internal string A(
            string parentName,
            string name
            )
        {
            XGJ parent;
            parent = pg(parentName);

            if (parent != null)
            {
                XGJ child;
                child = t(parent, name);

                if (child != null)
                {
                    return child.J();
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
        protected internal bool Y(
            string parentName,
            string name
            )
        {
            vXI value;
            value = new vXI();

            value.Q(A(parentName, name));
            value.I();

            if (value.K("true"))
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
        protected internal void m(
            string parentName,
            string name,
            string value,
            bool create
            )
        {
            XGJ parent;
            parent = pg(parentName);

            if (parent != null)
            {
                XGJ child;
                child = t(parent, name);

                if (child != null)
                {
                    child.A(value);

                    return;
                }
            }

            if (create)
            {
                // A missing parent is created and then looked up again, so the child is attached
                // to the stored instance.
                if (parent == null)
                {
                    XGJ newParent;
                    newParent = new XGJ();
                    newParent.L(parentName);
                    elements.Add(newParent);

                    parent = pg(parentName);
                }

                XGJ existing;
                existing = t(parent, name);

                // When the parent is created here, the child is added only if it is not already
                // there.
                if (existing == null)
                {
                    XGJ newChild;
                    newChild = new XGJ();
                    newChild.L(name);
                    newChild.A(value);

                    parent.I(newChild);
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
        protected internal void L(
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
                m(
                    parentName,
                    name,
                    "true",
                    create
                    );
            }
            else
            {
                m(
                    parentName,
                    name,
                    "false",
                    create
                    );
            }

            XGJ child;
            child = t(pg(parentName), name);

            if (child != null)
            {
                child.B(3);
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="name">Internal use only.</param>
        protected internal void pc(
            string name
            )
        {
            int found;
            found = -1;

            int index;
            for (index = 0; index < elements.r(); index++)
            {
                XGJ element = (XGJ)elements.r(index);

                if (u(element.r(), name) == 0)
                {
                    found = index;

                    break;
                }
            }

            // Only the first element with the name is removed; later duplicates stay.
            if (found != -1)
            {
                elements.B(found);
            }
        }
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="id">Internal use only.</param>
        /// <param name="url">Internal use only.</param>
        protected internal void d(
            string id,
            vXI url
            )
        {
            if (((XIS)this).J(id) == 0)
            {
                throw (new Xln(601, "You must provide an Entry ID."));
            }


            url.O();

            if (feedUrl.n() == 0)
            {
                url.ix(baseUrl);
            }
            else
            {
                url.ix(feedUrl);
            }
            
            // A slash is added only when missing, so "base" and "base/" both give "base/" followed
            // by the id.
            if (url.L("/") == false)
            {
                url.x("/");
            }

            url.ij(id);
        }

        protected internal override void XN(
            int index
            )
        {
            client.XX(index);
        }
        public override void lj(
            int index,
            string text
            )
        {
            client.ls(index, text);
        }
        public override void lM(
            int index,
            string text
            )
        {
            base.lM(index, text);

            client.lT(index, text);
        }
        public override void NZ(
            int index
            )
        {
            client.Xw(index);
        }
        public override void lb(
            int index,
            string text
            )
        {
            client.lb(index, text);
        }
        public override void lU(
            string name,
            string value
            )
        {
            client.lR(name, value);
        }
        public override void N(
            string first,
            string second,
            string third,
            string fourth,
            string fifth,
            bool flag
            )
        {
            client.X(first, second, third, fourth, fifth, flag);
        }
        public override void Ny(
            int index
            )
        {
            client.Xh(index);
        }
        public override void Ej(
            string name,
            int code,
            string text
            )
        {
            client.Ei(name, code, text);
        }
        public override void a(
            int code,
            long position,
            int length,
            byte[] data
            )
        {
            client.M(code, position, length, data);
        }
        public override void Nc(
            string text
            )
        {
            client.Nc(text);
        }
        public override void j(
            byte[] data,
            string first,
            string second,
            string third,
            bool[] flags
            )
        {
            client.j(data, first, second, third, flags);
        }
    }
}
