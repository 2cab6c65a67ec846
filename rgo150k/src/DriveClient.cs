using System;

namespace rgo150k {
    internal sealed class DriveClient: JsonClient, IDriveListener, IDriveComponent {
        protected internal JsonService filesService;
        protected internal JsonService permissionsService;
        protected internal JsonService changesService;
        protected internal JsonService parentsService;
        protected internal JsonService childrenService;

        private bool convertOnUpload;
        private bool overwrite;
        private bool includeFiles;
        private bool includeFolders;
        private bool listOnlyRootItems;
        private bool uploadFlag;
        private bool includeFolderProperties;

        private ObjectList changes = new ObjectList();
        private ObjectList parents = new ObjectList();
        private ObjectList children = new ObjectList();

        private ByteBuffer uploadData = new ByteBuffer();

        private TextBuffer additionalRolesText = new TextBuffer();
        private TextBuffer exportLinksText = new TextBuffer();
        private TextBuffer ownerNamesText = new TextBuffer();
        private FilePath localFile = new FilePath();
        private TextBuffer rawRequest = new TextBuffer();
        private TextBuffer rawResponse = new TextBuffer();

        private IDriveListener listener = null;

        /// <summary>
        /// The Google API address every Drive URL is built on; a setting may point it elsewhere.
        /// </summary>
        public static string BaseUrl = "https://www.googleapis.com";

        private TransferStream uploadStream = null;
        private TransferStream downloadStream = null;

        /// <summary>
        /// The owner, if it implements the listener interface, receives every forwarded event. All
        /// five request objects are registered with the base before Reset sets the endpoints.
        /// </summary>
        public DriveClient(object owner, object context) : base(owner, context) {
            if(owner is IDriveListener) {
                listener= (IDriveListener)owner;
            }
            try {
                uploadFlag= true;
                includeFiles= true;
                includeFolders= true;
                includeFolderProperties= false;
                listOnlyRootItems= false;

                filesService= new JsonService(owner, context, this);
                permissionsService= new JsonService(owner, context, this);
                changesService= new JsonService(owner, context, this);
                parentsService= new JsonService(owner, context, this);
                childrenService= new JsonService(owner, context, this);

                base.services.Add(filesService);
                base.services.Add(permissionsService);
                base.services.Add(changesService);
                base.services.Add(parentsService);
                base.services.Add(childrenService);

                Reset();
            }
            catch(ComponentException) {
            }
        }

        /// <summary>
        /// Restores defaults for a new operation: file mode, empty collections and buffers, and the
        /// files and changes endpoints. The include filters are not reset here.
        /// </summary>
        private void Reset() {
            this.serviceIndex= 0;
            convertOnUpload= false;
            overwrite= false;

            changes.Clear();
            parents.Clear();
            children.Clear();

            uploadData.Clear();

            localFile.Clear();

            additionalRolesText.Clear();
            exportLinksText.Clear();
            ownerNamesText.Clear();

            filesService.SetBaseUrl(BaseUrl + "/drive/v2/files");
            changesService.SetBaseUrl(BaseUrl + "/drive/v2/changes");

            uploadStream= null;
            downloadStream= null;
        }
        public bool GetIncludeFiles() {
            return includeFiles;
        }
        public void SetIncludeFiles(bool value) {
            includeFiles= value;
        }
        public bool GetIncludeFolders() {
            return includeFolders;
        }
        public void SetIncludeFolders(bool value) {
            includeFolders= value;
        }
        public bool GetListOnlyRootItems() {
            return listOnlyRootItems;
        }
        public void SetListOnlyRootItems(bool value) {
            listOnlyRootItems= value;
        }
        public bool GetConvertOnUpload() {
            return convertOnUpload;
        }
        public void SetConvertOnUpload(bool value) {
            convertOnUpload= value;
        }
        public int GetResourceCount() {
            return filesService.GetEntryCount();
        }
        public string GetCreatedDate() {
            return filesService.GetValue("createdDate");
        }
        public string GetNextPageToken() {
            return filesService.GetNextPageToken();
        }
        public void SetNextPageToken(string value) {
            filesService.SetNextPageToken(value);
        }
        public string GetPermissionsNextPageToken() {
            return permissionsService.GetNextPageToken();
        }
        public void SetPermissionsNextPageToken(string value) {
            permissionsService.SetNextPageToken(value);
        }
        public byte[] GetFileData() {
            return uploadData.GetBytes();
        }
        public void SetFileData(byte[] value) {
            uploadData.SetBytes(value);
        }
        public ObjectList GetParents() {
            return parents;
        }
        public ObjectList Children() {
            return children;
        }
        public string GetDescription() {
            return filesService.GetValue("description");
        }
        public void SetDescription(string value) {
            filesService.SetValue("description", value, true);
        }
        public string GetETag() {
            return filesService.GetETag();
        }
        public string GetExtension() {
            return filesService.GetValue("fileExtension");
        }
        public string GetId() {
            return filesService.GetValue("id");
        }
        public void SetId(string value) {
            filesService.SetValue("id", value, true);
        }
        public void SelectResource(int index) {
            SelectResource(index, false);
        }
        public void SelectResource(int index, bool select) {
            filesService.SelectEntry(index, select);
            LoadParents(false);
            children.Clear();
        }
        public int GetFolder() {
            if(Compare(GetMimeType(), "application/vnd.google-apps.folder")==0) {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Joins the keys of exportLinks with commas. The same keys are the formats that Download
        /// accepts.
        /// </summary>
        public string GetFormats() {   // exportLinks
            exportLinksText.Clear();
            JsonElement links= filesService.FindElement("exportLinks");
            if(links!=null) {
                int count= links.GetChildCount();
                for(int index= 0; index<count; index++) {
                    JsonElement link= links.GetChild(index);
                    exportLinksText.Append(link.GetName());
                    if(index!=count-1) {
                        exportLinksText.Append(",");
                    }
                }
            }
            return exportLinksText.GetText();
        }
        public bool GetHidden() {
            return filesService.GetBoolean("labels", "hidden");
        }
        public bool GetRestricted() {
            return filesService.GetBoolean("labels", "restricted");
        }
        public bool GetStarred() {
            return filesService.GetBoolean("labels", "starred");
        }
        public bool GetTrashed() {
            return filesService.GetBoolean("labels", "trashed");
        }
        public bool GetViewed() {
            return filesService.GetBoolean("labels", "viewed");
        }
        public void SetHidden(bool value) {
            filesService.SetBoolean("labels", "hidden", value, true);
        }
        public void SetRestricted(bool value) {
            filesService.SetBoolean("labels", "restricted", value, true);
        }
        public void SetStarred(bool value) {
            filesService.SetBoolean("labels", "starred", value, true);
        }
        public void SetViewed(bool value) {
            filesService.SetBoolean("labels", "viewed", value, true);
        }
        public string GetMimeType() {
            return filesService.GetValue("mimeType");
        }
        public void SetMimeType(string value) {
            filesService.SetValue("mimeType", value, true);
        }
        public string GetModifiedDate() {
            return filesService.GetValue("modifiedDate");
        }
        public string GetOwners() {   // ownerNames
            ownerNamesText.Clear();
            JsonElement owners= filesService.FindElement("ownerNames");
            if(owners!=null) {
                int count= owners.GetChildCount();
                for(int index= 0; index<count; index++) {
                    JsonElement owner= owners.GetChild(index);
                    ownerNamesText.Append(owner.GetValue());
                    if(index!=count-1) {
                        ownerNamesText.Append(",");
                    }
                }
            }
            return ownerNamesText.GetText();
        }
        public long GetSize() {
            TextBuffer size= new TextBuffer();
            size.Append(filesService.GetValue("fileSize"));
            return size.ParseLong();
        }
        public string GetTitle() {
            return filesService.GetValue("title");
        }
        public void SetTitle(string value) {
            filesService.SetValue("title", value, true);
        }

        public string GetAdditionalRoles() {   // additionalRoles
            additionalRolesText.Clear();
            JsonElement roles= permissionsService.FindElement("additionalRoles");
            if(roles!=null) {
                int count= roles.GetChildCount();
                for(int index= 0; index<count; index++) {
                    JsonElement role= roles.GetChild(index);
                    additionalRolesText.Append(role.GetValue());
                    if(index!=count-1) {
                        additionalRolesText.Append(",");
                    }
                }
            }
            return additionalRolesText.GetText();
        }
        /// <summary>
        /// Splits the comma list and replaces the whole additionalRoles array. The roles first go
        /// into a temporary list, so empty parts are kept as they come from the split.
        /// </summary>
        public void SetAdditionalRoles(string value) {
            StringList roles= new StringList();
            string[] items= TextHelpers.Split(value, ",");
            for(int index= 0; index<items.Length; index++) {
                roles.Add(items[index]);
            }
            JsonElement list= permissionsService.FindElement("additionalRoles", true);
            list.ClearChildren();
            for(int index= 0; index<roles.GetCount(); index++) {
                JsonElement item= new JsonElement();
                item.SetValue(roles.Get(index));
                list.AddChild(item);
            }
        }
        public string GetPermissionAuthKey() {
            return permissionsService.GetValue("authKey");
        }
        public int GetPermissionCount() {
            return permissionsService.GetEntryCount();
        }
        public string GetPermissionETag() {
            return permissionsService.GetETag();
        }
        public string GetPermissionId() {
            return permissionsService.GetValue("id");
        }
        public void SetPermissionId(string value) {
            permissionsService.SetValue("id", value, true);
        }
        public void SelectPermission(int index) {
            SelectPermission(index, false);
        }
        public void SelectPermission(int index, bool select) {
            permissionsService.SelectEntry(index, select);
        }
        public string GetPermissionName() {
            return permissionsService.GetValue("name");
        }
        public int GetPermissionRole() {
            return ParseRole(permissionsService.GetValue("role"));
        }
        /// <summary>
        /// Roles map 0 reader, 1 writer, 2 owner. ParseRole reads any unknown text as 0.
        /// </summary>
        public void SetPermissionRole(int value) {
            if(!(value>=0 && value<=2)) {
                throw new ComponentException(623, "Invalid permission role value.");
            }
            TextBuffer role= new TextBuffer();
            FormatRole(value, role);
            permissionsService.SetValue("role", role.GetText(), true);
        }
        public int GetPermissionType() {
            return this.ParseType(permissionsService.GetValue("type"));
        }
        /// <summary>
        /// Types map 0 user, 1 group, 2 domain, 3 anyone. Unknown text reads as 0.
        /// </summary>
        public void SetPermissionType(int value) {
            if(!(value>=0 && value<=3)) {
                throw new ComponentException(624, "Invalid permission type value.");
            }
            TextBuffer type= new TextBuffer();
            FormatType(value, type);
            permissionsService.SetValue("type", type.GetText(), true);
        }
        public string GetPermissionValue() {
            return permissionsService.GetValue("value");
        }
        public void SetPermissionValue(string value) {
            permissionsService.SetValue("value", value, true);
        }
        public string GetLocalFile() {
            return localFile.Get();
        }
        public int GetLocalFileLength() {
            return localFile.GetLength();
        }
        public FilePath GetLocalFilePath() {
            return localFile;
        }
        /// <summary>
        /// Setting a nonempty local file clears both streams, so only one source or target is
        /// active. The file name also sets the extension and mime type.
        /// </summary>
        public void SetLocalFile(string value) {
            localFile.Set(value);
            DetectFileType();
            if(localFile.GetLength()!=0) {
                SetDownloadStream(null);
                this.SetUploadStream(null);
            }
        }
        public void SetOverwrite(bool value) {
            overwrite= value;
        }
        public void OnResource(string id, string etag, string title, string description, int folder, string extension) {
            if(listener!=null) {
                listener.OnResource(id, etag, title, description, folder, extension);
            }
        }
        public void OnParent(string id, bool isRoot) {
            if(listener!=null) {
                listener.OnParent(id, isRoot);
            }
        }
        public void OnChild(string id, string selfLink) {
            if(listener!=null) {
                listener.OnChild(id, selfLink);
            }
        }
        public void OnChange(string id, string fileId, bool deleted) {
            if(listener!=null) {
                listener.OnChange(id, fileId, deleted);
            }
        }
        public void OnPermission(string id, string etag, int role, int type, string value) {
            if(listener!=null) {
                listener.OnPermission(id, etag, role, type, value);
            }
        }
        public override void OnConnected(int code, string text) {
            if(listener!=null) {
                listener.OnConnected(code, text);
            }
        }
        public override void OnDisconnected(int code, string text) {
            if(listener!=null) {
                listener.OnDisconnected(code, text);
            }
        }
        public override void OnEndTransfer(int direction) {
            if(listener!=null) {
                listener.OnEndTransfer(direction);
            }
        }
        public override void OnError(int code, string text) {
            if(listener!=null) {
                listener.OnError(code, text);
            }
        }
        public override void OnHeader(string name, string value) {
            if(listener!=null) {
                listener.OnHeader(name, value);
            }
        }
        public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
            if(listener!=null) {
                listener.OnSetCookie(name, value, expires, domain, path, secure);
            }
        }
        public override void OnStartTransfer(int direction) {
            if(listener!=null) {
                listener.OnStartTransfer(direction);
            }
        }
        public override void OnStatus(string version, int code, string text) {
            if(listener!=null) {
                listener.OnStatus(version, code, text);
            }
        }
        public override void OnTransfer(int direction, long transferred, int percent, byte[] data) {
            if(listener!=null) {
                listener.OnTransfer(direction, transferred, percent, data);
            }
        }
        public override void OnRedirect(string location) {
            if(listener!=null) {
                listener.OnRedirect(location);
            }
        }
        public override void OnServerCertificate(byte[] certificate, string subject, string issuer, string status, bool[] accept) {
            if(listener!=null) {
                listener.OnServerCertificate(certificate, subject, issuer, status, accept);
            }
        }
        public override void ResetState() {
            base.ResetState();
            Reset();
        }

        /// <summary>
        /// Adds a parent to the current file. It needs a resource id, and returns the id echoed
        /// back by the service.
        /// </summary>
        public string InsertParent(string parentId) {
            PrepareParentsUrl();
            this.serviceIndex= 3;
            // Index -1 starts a new empty entry to fill. After the request, index 0 selects the
            // returned entry.
            parentsService.SelectEntry(-1, true);
            parentsService.SetValue("kind", "drive#parentReference", true);
            parentsService.SetValue("id", parentId, true);
            parentsService.InsertEntry(base.queryParameters, base.includeQueryParams);
            parentsService.SelectEntry(0, true);
            return parentsService.GetValue("id");
        }
        public string InsertPermission() {
            PreparePermissionsUrl();
            this.serviceIndex= 1;
            permissionsService.SetValue("kind", "drive#permission", true);
            permissionsService.InsertEntry(base.queryParameters, base.includeQueryParams);
            SelectPermission(0, true);
            return GetPermissionId();
        }
        /// <summary>
        /// Creates a folder. Unless folder properties are included, the fields left over from the
        /// last selection are cleared first, so only kind, title and mime type are sent.
        /// </summary>
        public string CreateFolder(string title) {
            this.serviceIndex= 0;
            if(! includeFolderProperties) {
                filesService.SelectEntry(-1);
            }
            filesService.SetValue("kind", "drive#file", true);
            filesService.SetValue("title", title, true);
            filesService.SetValue("mimeType", "application/vnd.google-apps.folder", true);
            if(includeFolderProperties) {
                WriteParents();
            }
            filesService.InsertEntry(base.queryParameters, base.includeQueryParams);
            SelectResource(0, true);
            return GetId();
        }
        public void RemoveResource() {
            if(base.LengthOf(GetId())==0) {
                throw new ComponentException(626, "Resource id not specified.");
            }
            this.serviceIndex= 0;
            filesService.DeleteEntry();
        }
        public void RemovePermission() {
            PreparePermissionsUrl();
            this.serviceIndex= 1;
            permissionsService.DeleteEntry();
        }
        /// <summary>
        /// Downloads or exports the current file. An empty format uses downloadUrl. Otherwise the
        /// exportLinks entry whose key matches format is used.
        /// </summary>
        public void Download(string format) {
            // An existing local file is only replaced when overwrite is true.
            if(!(overwrite || ! new LocalFileInfo(GetLocalFile()).Exists())) {
                throw new ComponentException(610, "LocalFile exists and Overwrite is set to False.");
            }
            TextBuffer url= new TextBuffer();
            GetDownloadUrl(format, url);
            if(url.GetLength()==0) {
                throw new ComponentException(628, "Can't generate download URL, file format is required.");
            }
            if(downloadStream!=null) {
                filesService.AttachDownloadStream(downloadStream);
            }
            if(GetLocalFileLength()>0) {
                filesService.AttachDownloadFile(GetLocalFilePath());
            }
            filesService.SetResponseMode(2);
            filesService.Submit(url.GetText(), 1, 1, "");
            // With neither a local file nor a stream, the body is kept in the same buffer used for
            // upload data, so a later upload would resend it.
            if(GetLocalFileLength()==0 && downloadStream==null) {
                byte[] content= filesService.GetResponseBody();
                uploadData.SetBytes(content);
            }
            // The stream and file target are detached after the request, so later requests do not
            // write into them.
            if(downloadStream!=null) {
                filesService.AttachDownloadStream(null);
            }
            if(GetLocalFileLength()>0) {
                filesService.AttachDownloadFile("");
            }
        }
        public void FetchResource(string id) {
            this.serviceIndex= 0;
            if(base.LengthOf(id)==0) {
                throw new ComponentException(627, "Resource id not specified.");
            }
            filesService.FetchEntry(id);
            SelectResource(0, true);
        }
        /// <summary>
        /// Lists files. Including both files and folders with no root filter sends the user's
        /// parameters unchanged. Otherwise a "q" filter is built or extended, joined with " and ".
        /// </summary>
        public void ListFiles() {
            this.serviceIndex= 0;
            // Turning off both files and folders would match nothing, so it is rejected.
            if(!(GetIncludeFiles() || GetIncludeFolders())) {
                throw new ComponentException(605, "Config IncludeFiles and IncludeFolders should not set to false both.");
            }
            if(GetIncludeFiles() && GetIncludeFolders() && ! GetListOnlyRootItems()) {
                filesService.ListEntries(base.queryParameters, base.GetMaxResults());
            }
            else {
                ObjectList queryParams= new ObjectList();
                bool hasQuery= false;
                for(int index= 0; index<base.queryParameters.GetCount(); index++) {
                    QueryParameter param= (QueryParameter)base.queryParameters.Get(index);
                    // Every parameter except "q" is passed through. An existing "q" keeps its text
                    // and the type and root conditions are appended to it.
                    if(Compare(param.GetName(), "q")!=0) {
                        queryParams.Add(param);
                    }
                    else {
                        QueryParameter queryParam= new QueryParameter();
                        TextBuffer query= new TextBuffer();
                        queryParam.SetName("q");
                        query.SetText(param.GetValue());
                        if(! GetIncludeFiles()) {
                            if(query.GetLength()>0) {
                                query.Append(" and mimeType = 'application/vnd.google-apps.folder'");
                            }
                            else {
                                query.Append("mimeType = 'application/vnd.google-apps.folder'");
                            }
                        }
                        else if(! GetIncludeFolders()) {
                            if(query.GetLength()>0) {
                                query.Append(" and mimeType != 'application/vnd.google-apps.folder'");
                            }
                            else {
                                query.Append("mimeType != 'application/vnd.google-apps.folder'");
                            }
                        }
                        if(GetListOnlyRootItems()) {
                            if(query.GetLength()>0) {
                                query.Append(" and 'root' in parents");
                            }
                            else {
                                query.Append("'root' in parents");
                            }
                        }
                        queryParam.SetValue(query.GetText());
                        queryParams.Add(queryParam);
                        hasQuery= true;
                    }
                }
                // With no "q" from the caller, one is made from the filters alone. Files only
                // gives "mimeType != folder", and adding root only gives "... and 'root' in
                // parents".
                if(! hasQuery) {
                    QueryParameter queryParam= new QueryParameter();
                    TextBuffer query= new TextBuffer();
                    queryParam.SetName("q");
                    if(! GetIncludeFiles()) {
                        query.SetText("mimeType = 'application/vnd.google-apps.folder'");
                    }
                    else if(! GetIncludeFolders()) {
                        query.SetText("mimeType != 'application/vnd.google-apps.folder'");
                    }
                    if(GetListOnlyRootItems()) {
                        if(query.GetLength()>0) {
                            query.Append(" and 'root' in parents");
                        }
                        else {
                            query.Append("'root' in parents");
                        }
                    }
                    queryParam.SetValue(query.GetText());
                    queryParams.Add(queryParam);
                }
                filesService.ListEntries(queryParams, base.GetMaxResults());
            }
            SelectResource(0, true);
        }
        /// <summary>
        /// Fills Children(), which selecting a file empties, with the children list
        /// (files/{id}/children) of the current file, following its pages.
        /// </summary>
        public void ListChildren() {
            TextBuffer url= new TextBuffer();
            filesService.BuildEntryUrl(GetId(), url);
            url.Append("/children");
            childrenService.SetBaseUrl(url.GetText());
            this.serviceIndex= 4;
            do {
                childrenService.ListEntries();
            } while(base.LengthOf(childrenService.GetNextPageToken())>0);
            this.serviceIndex= 0;
        }
        public void ListResourcePermissions() {
            PreparePermissionsUrl();
            this.serviceIndex= 1;
            permissionsService.ListEntries();
            SelectPermission(0, true);
        }
        /// <summary>
        /// Moves the current file to trash by posting to its "/trash" address. A resource id is
        /// required.
        /// </summary>
        public void Trash() {
            if(base.LengthOf(GetId())==0) {
                throw new ComponentException(626, "Resource id not specified.");
            }
            this.serviceIndex= 0;
            TextBuffer url= new TextBuffer();
            filesService.BuildEntryUrl(GetId(), url);
            url.Append("/trash");
            filesService.SetResponseMode(2);
            filesService.Submit(url.GetText(), 8, 2, "");
        }
        public void Untrash() {
            if(base.LengthOf(GetId())==0) {
                throw new ComponentException(626, "Resource id not specified.");
            }
            this.serviceIndex= 0;
            TextBuffer url= new TextBuffer();
            filesService.BuildEntryUrl(GetId(), url);
            url.Append("/untrash");
            filesService.SetResponseMode(2);
            filesService.Submit(url.GetText(), 9, 2, "");
        }
        /// <summary>
        /// Updates the current resource by id. With content present it uses the upload endpoint and
        /// a resumable session, otherwise a metadata-only request. Parents are written into the
        /// body from the parents collection before sending.
        /// </summary>
        public void SaveResource() {
            this.serviceIndex= 0;
            ClearRawTransfer();
            filesService.SetValue("kind", "drive#file", true);
            long length= 0L;
            // The length is only computed when some content source is set. A zero length sends no
            // upload headers and no resumable query.
            if(!(GetLocalFileLength()==0 && uploadData.GetLength()==0 && uploadStream==null)) {
                length= GetUploadLength();
                if(length!=0L) {
                    this.AddUploadHeaders(length);
                }
            }
            TextBuffer url= new TextBuffer();
            // When R already holds an address, the request goes to the resource address built from
            // the id and not to the upload endpoint.
            if(base.LengthOf(filesService.GetFeedUrl())!=0) {
                filesService.BuildEntryUrl(GetId(), url);
            }
            else if(length>0L) {
                url.SetText(BaseUrl + "/upload/drive/v2/files");
                url.Append("/");
                url.Append(GetId());
            }
            else {
                filesService.BuildEntryUrl(GetId(), url);
            }
            if(length>0L) {
                url.Append("?uploadType=resumable");
                if(GetConvertOnUpload()) {
                    url.Append("&convert=true");
                }
                else {
                    url.Append("&convert=false");
                }
            }
            WriteParents();
            filesService.UpdateEntry(url.GetText(), false, base.queryParameters, base.includeQueryParams);
            CaptureRawTransfer();
            UploadContent(length);
            SelectResource(0, true);
        }
        public void SavePermission() {
            PreparePermissionsUrl();
            this.serviceIndex= 1;
            permissionsService.SetValue("kind", "drive#permission", true);
            permissionsService.UpdateEntry(base.queryParameters, base.includeQueryParams);
            SelectPermission(0, true);
        }
        /// <summary>
        /// Creates a file with the given title and returns the new id. Like the update, it switches
        /// to the upload endpoint with uploadType=resumable only when there is content of nonzero
        /// length.
        /// </summary>
        public string Upload(string title) {
            this.serviceIndex= 0;
            ClearRawTransfer();
            filesService.SetValue("kind", "drive#file", true);
            SetTitle(title);
            long length= 0L;
            if(!(GetLocalFileLength()==0 && uploadData.GetLength()==0 && uploadStream==null)) {
                length= GetUploadLength();
                if(length!=0L) {
                    this.AddUploadHeaders(length);
                }
            }
            TextBuffer url= new TextBuffer();
            // An address already set on R takes priority over both built-in endpoints.
            if(base.LengthOf(filesService.GetFeedUrl())>0) {
                url.SetText(filesService.GetFeedUrl());
            }
            else if(length>0L) {
                url.SetText(BaseUrl + "/upload/drive/v2/files");
            }
            else {
                url.SetText(BaseUrl + "/drive/v2/files");
            }
            if(length>0L) {
                url.Append("?uploadType=resumable");
                if(GetConvertOnUpload()) {
                    url.Append("&convert=true");
                }
                else {
                    url.Append("&convert=false");
                }
            }
            WriteParents();
            filesService.InsertEntry(url.GetText(), base.queryParameters, base.includeQueryParams);
            CaptureRawTransfer();
            // The content is sent only after the metadata request has returned the session
            // Location, and the first item is then selected so GetId returns the new id.
            UploadContent(length);
            SelectResource(0, true);
            return GetId();
        }
        /// <summary>
        /// A non-null stream clears the local file, which makes the stream the content source.
        /// </summary>
        public void SetUploadStream(TransferStream stream) {
            uploadStream= stream;
            if(stream!=null) {
                this.SetLocalFile("");
            }
        }
        public void SetDownloadStream(TransferStream stream) {
            downloadStream= stream;
            if(stream!=null) {
                this.SetLocalFile("");
            }
        }
        /// <summary>
        /// Per-item callback during parsing. serviceIndex selects which result list the item belongs to (0
        /// files, 1 permissions, 2 changes, 3 parents, 4 children) and so which event is raised.
        /// </summary>
        public override void OnEntry(int index) {
            if(this.serviceIndex==0) {
                SelectResource(index);
                OnResource(GetId(), GetETag(), GetTitle(), GetDescription(), GetFolder(), GetExtension());
            }
            else if(this.serviceIndex==3) {
                parentsService.SelectEntry(index);
                this.OnParent(parentsService.GetValue("id"), parentsService.GetBoolean("isRoot"));
            }
            else if(this.serviceIndex==2) {
                DriveChange change= new DriveChange();
                changesService.SelectEntry(index);
                change.SetId(changesService.GetValue("id"));
                change.SetFileId(changesService.GetValue("fileId"));
                change.SetDeleted(changesService.GetBoolean("deleted"));
                changes.Add(change);
                OnChange(change.GetId(), change.GetFileId(), change.GetDeleted());
            }
            else if(this.serviceIndex==1) {
                this.SelectPermission(index);
                OnPermission(GetPermissionId(), GetPermissionETag(), GetPermissionRole(), GetPermissionType(), GetPermissionValue());
            }
            else if(this.serviceIndex==4) {
                DriveChild child= new DriveChild();
                childrenService.SelectEntry(index);
                child.SetId(childrenService.GetValue("id"));
                child.SetSelfLink(childrenService.GetValue("selfLink"));
                children.Add(child);
                OnChild(child.GetId(), child.GetSelfLink());
            }
        }
        /// <summary>
        /// Named settings. When setting.r() is true the value is returned, otherwise it is written.
        /// Raw request and response can only be read, and only while transfer capture on R is on.
        /// </summary>
        protected internal override string Config(ConfigSetting setting) {
            if(setting.NameIs("PermissionAuthKey")) {
                if(setting.IsGet()) {
                    return GetPermissionAuthKey();
                }
            }
            else if(setting.NameIs("PermissionName")) {
                if(setting.IsGet()) {
                    return GetPermissionName();
                }
            }
            else if(setting.NameIs("IncludeFiles")) {
                if(setting.IsGet()) {
                    return GetIncludeFiles().ToString();
                }
                SetIncludeFiles(setting.GetBoolValue());
            }
            else if(setting.NameIs("IncludeFolders")) {
                if(setting.IsGet()) {
                    return GetIncludeFolders().ToString();
                }
                SetIncludeFolders(setting.GetBoolValue());
            }
            else if(setting.NameIs("ListOnlyRootItems")) {
                if(setting.IsGet()) {
                    return GetListOnlyRootItems().ToString();
                }
                SetListOnlyRootItems(setting.GetBoolValue());
            }
            else if(setting.NameIs("IncludeFolderProperties")) {
                if(setting.IsGet()) {
                    return includeFolderProperties.ToString();
                }
                includeFolderProperties= setting.GetBoolValue();
            }
            else if(setting.NameIs("RawRequest")) {
                if(! filesService.IsTransferredRequest()) {
                    throw new ComponentException(631, "You must set TransferredRequest to On first.");
                }
                if(setting.IsGet()) {
                    return rawRequest.GetText();
                }
            }
            else if(setting.NameIs("RawResponse")) {
                if(! filesService.IsTransferredRequest()) {
                    throw new ComponentException(631, "You must set TransferredRequest to On first.");
                }
                if(setting.IsGet()) {
                    return rawResponse.GetText();
                }
            }
            else {
                return base.Config(setting);
            }
            return "";
        }
        /// <summary>
        /// Returns the request object that matches the current mode serviceIndex. Any other value falls back
        /// to the file request R.
        /// </summary>
        protected internal override JsonService CurrentService() {
            if(this.serviceIndex==0) {
                return filesService;
            }
            if(this.serviceIndex==1) {
                return permissionsService;
            }
            if(this.serviceIndex==2) {
                return changesService;
            }
            if(this.serviceIndex==4) {
                return childrenService;
            }
            if(this.serviceIndex==3) {
                return parentsService;
            }
            return filesService;
        }

        private void ClearRawTransfer() {
            if(! filesService.IsTransferredRequest()) {
                return;
            }
            rawRequest.Clear();
            rawResponse.Clear();
        }
        /// <summary>
        /// Appends one request/response pair between marker lines. ClearRawTransfer runs at the
        /// start of each create and update, so the text covers only the last operation.
        /// </summary>
        private void CaptureRawTransfer() {
            if(! filesService.IsTransferredRequest()) {
                return;
            }
            rawRequest.Append("*********BEGIN REQUEST*********\r\n");
            filesService.GetRawRequest(rawRequest);
            rawRequest.Append("\r\n*********END REQUEST*********\r\n");
            rawResponse.Append("*********BEGIN RESPONSE*********\r\n");
            filesService.GetRawResponse(rawResponse);
            rawResponse.Append("\r\n*********END RESPONSE*********\r\n");
        }
        private int ParseRole(string role) {
            if(Compare(role, "owner")==0) {
                return 2;
            }
            if(Compare(role, "writer")==0) {
                return 1;
            }
            return 0;
        }
        private void FormatRole(int role, TextBuffer text) {
            if(role==2) {
                text.SetText("owner");
            }
            else if(role==1) {
                text.SetText("writer");
            }
            else {
                text.SetText("reader");
            }
        }
        private int ParseType(string type) {
            if(Compare(type, "anyone")==0) {
                return 3;
            }
            if(Compare(type, "domain")==0) {
                return 2;
            }
            if(Compare(type, "group")==0) {
                return 1;
            }
            return 0;
        }
        private void FormatType(int type, TextBuffer text) {
            if(type==3) {
                text.SetText("anyone");
            }
            else if(type==2) {
                text.SetText("domain");
            }
            else if(type==1) {
                text.SetText("group");
            }
            else {
                text.SetText("user");
            }
        }
        private void PrepareParentsUrl() {
            if(base.LengthOf(GetId())==0) {
                throw new ComponentException(626, "Resource id not specified.");
            }
            TextBuffer url= new TextBuffer();
            filesService.BuildEntryUrl(GetId(), url);
            url.Append("/parents");
            parentsService.SetBaseUrl(url.GetText());
        }
        private void PreparePermissionsUrl() {
            if(base.LengthOf(GetId())==0) {
                throw new ComponentException(626, "Resource id not specified.");
            }
            TextBuffer url= new TextBuffer();
            filesService.BuildEntryUrl(GetId(), url);
            url.Append("/permissions");
            permissionsService.SetBaseUrl(url.GetText());
        }
        /// <summary>
        /// Rebuilds the parents collection, either from the parents list result or from the
        /// "parents" field of the selected file. A file with no such field leaves the collection
        /// empty.
        /// </summary>
        private void LoadParents(bool fromParentsList) {
            parents.Clear();
            if(fromParentsList) {
                int count= parentsService.GetEntryCount();
                for(int index= 0; index<count; index++) {
                    DriveParent parent= new DriveParent();
                    parentsService.SelectEntry(index);
                    parent.SetId(parentsService.GetValue("id"));
                    parent.SetIsRoot(parentsService.GetBoolean("isRoot"));
                    parents.Add(parent);
                }
            }
            else {
                JsonElement list= filesService.FindElement("parents");
                if(list==null) {
                    return;
                }
                int count= list.GetChildCount();
                for(int index= 0; index<count; index++) {
                    DriveParent parent= new DriveParent();
                    JsonElement entry= list.GetChild(index);
                    int fieldCount= entry.GetChildCount();
                    for(int field= 0; field<fieldCount; field++) {
                        JsonElement value= entry.GetChild(field);
                        if(Compare(value.GetName(), "id")==0) {
                            parent.SetId(value.GetValue());
                        }
                        else if(Compare(value.GetName(), "isRoot")==0) {
                            parent.SetIsRoot(value.GetBoolean());
                        }
                    }
                    parents.Add(parent);
                }
            }
        }
        /// <summary>
        /// Replaces the "parents" array in the request body with the current parents collection. An
        /// empty collection sends an empty array.
        /// </summary>
        private void WriteParents() {
            JsonElement list= filesService.FindElement("parents", true);
            list.SetKind(1);
            list.ClearChildren();
            int count= parents.GetCount();
            for(int index= 0; index<count; index++) {
                DriveParent parent= (DriveParent)parents.Get(index);
                JsonElement entry= new JsonElement();
                entry.SetKind(2);
                entry.AddChild("kind", "drive#parentReference");
                entry.AddChild("id", parent.GetId());
                entry.AddChild("isRoot", parent.GetIsRoot());
                list.AddChild(entry);
            }
        }
        /// <summary>
        /// An unknown format throws and does not fall back to downloadUrl.
        /// </summary>
        private void GetDownloadUrl(string format, TextBuffer url) {
            if(base.LengthOf(format)==0) {
                url.SetText(filesService.GetValue("downloadUrl"));
                return;
            }
            JsonElement links= filesService.FindElement("exportLinks");
            if(links!=null) {
                int count= links.GetChildCount();
                for(int index= 0; index<count; index++) {
                    JsonElement link= links.GetChild(index);
                    if(Compare(link.GetName(), format)==0) {
                        url.SetText(link.GetValue());
                        return;
                    }
                }
            }
            throw new ComponentException(628, "Invalid file format.");
        }
        /// <summary>
        /// The stream has priority, then the byte buffer, then the local file. An IOException while
        /// reading the stream length, or a missing local file, is an error, so a file is not
        /// created or left without its content.
        /// </summary>
        private long GetUploadLength() {
            long length;
            if(uploadStream!=null) {
                try {
                    length= uploadStream.GetLength();
                }
                catch(System.IO.IOException ex) {
                    throw new ComponentException(0, ex.Message);
                }
            }
            else if(uploadData.GetLength()!=0) {
                length= uploadData.GetLength();
            }
            else if(GetLocalFileLength()!=0) {
                LocalFileInfo file= new LocalFileInfo(GetLocalFile());
                if(file.Exists()) {
                    length= file.GetLength();
                }
                else {
                    throw new ComponentException(0, "LocalFile does not exist: " + GetLocalFile());
                }
            }
            else {
                length= 0L;
            }
            return length;
        }
        /// <summary>
        /// Pulls the Location header value out of the raw response headers. The value starts 9
        /// characters after the match, the length of "Location:", and ends at the next carriage
        /// return. With no header the result is empty.
        /// </summary>
        private void GetLocationHeader(TextBuffer location) {
            location.SetText(filesService.GetResponseHeaders());
            int start= location.IndexOf("Location:");
            if(start==-1) {
                location.Clear();
            }
            else {
                location.KeepRange(start+9, location.GetLength());
                location.KeepRange(0, location.Find('\r'));
                location.Trim();
            }
        }
        /// <summary>
        /// Declares the size and type of the coming upload on the first request of the resumable
        /// session. Existing extra headers are kept and these two are appended. A blank mime type
        /// is first set to "application/octet-stream", so the resource also carries that type.
        /// </summary>
        private void AddUploadHeaders(long length) {
            TextBuffer headers= new TextBuffer();
            headers.SetText(filesService.GetRequestHeaders());
            headers.Append("X-Upload-Content-Length");
            headers.Append(": ");
            headers.Append(length);
            headers.Append("\r\n");
            headers.Append("X-Upload-Content-Type");
            headers.Append(": ");
            if(base.LengthOf(GetMimeType())==0) {
                this.SetMimeType("application/octet-stream");
            }
            headers.Append(GetMimeType());
            headers.Append("\r\n");
            SetRequestHeaders(headers.GetText());
        }
        /// <summary>
        /// Runs the second leg of a resumable upload: sends the whole body in one request, e.g.
        /// length 1000 gives "Content-Range: bytes 0-999/1000". It returns at once when there is no
        /// source or the length is zero, so no second request is made.
        /// </summary>
        private void UploadContent(long length) {
            if(!(GetLocalFileLength()!=0 || uploadData.GetLength()!=0 || uploadStream!=null)) {
                return;
            }
            if(length==0L) {
                return;
            }
            // The target is the session address taken from the Location header of the first
            // response, so this must run after that response has been received.
            TextBuffer location= new TextBuffer();
            this.GetLocationHeader(location);
            TextBuffer headers= new TextBuffer();
            TextBuffer savedHeaders= new TextBuffer();
            TextBuffer savedContentType= new TextBuffer();
            // Content type and extra headers are saved here and put back at the end, so the next
            // metadata request on R is not sent with the upload's range headers.
            savedContentType.SetText(filesService.GetContentType());
            savedHeaders.SetText(filesService.GetRequestHeaders());
            headers.Append("Content-Length: ");
            headers.Append(length);
            headers.Append("\r\n");
            headers.Append("Content-Range: bytes ");
            headers.Append(0);
            headers.Append('-');
            headers.Append(length-1L);
            headers.Append('/');
            headers.Append(length);
            headers.Append("\r\n");
            filesService.SetRequestHeaders(headers.GetText());
            filesService.SetContentType(GetMimeType());
            filesService.SetResponseMode(0);
            filesService.SetSendFromSource(uploadFlag);
            // Only one source is sent, in the order stream, then byte buffer, then local file, the
            // same order GetUploadLength uses to pick the length.
            if(uploadStream!=null) {
                filesService.AttachUploadStream(uploadStream);
                filesService.Submit(location.GetText(), 4, 5, "");
            }
            else if(uploadData.GetLength()>0) {
                filesService.Submit(location.GetText(), 4, 5, uploadData.GetBytes());
            }
            else if(GetLocalFileLength()>0) {
                filesService.SetUploadFile(GetLocalFile());
                filesService.Submit(location.GetText(), 4, 5, "");
            }
            // The upload exchange is appended after the first exchange, so the raw text then holds
            // both request and response pairs.
            CaptureRawTransfer();
            // Sending flag, stream and file name are cleared after the transfer so a later request
            // on R does not carry the upload body again.
            filesService.SetSendFromSource(false);
            filesService.AttachUploadStream(null);
            filesService.SetUploadFile("");
            filesService.SetContentType(savedContentType.GetText());
            SetRequestHeaders(savedHeaders.GetText());
        }
        /// <summary>
        /// The extension is the text after the first dot. The mime type comes from the upper-cased
        /// name's ending, for example "report.DOCX" gives the Word mime type. Unknown endings give
        /// "application/octet-stream". With no dot, only the extension is cleared and the mime type
        /// is left as it was.
        /// </summary>
        private void DetectFileType() {
            if(localFile.GetLength()==0) {
                filesService.RemoveElement("fileExtension");
                filesService.RemoveElement("mimeType");
                return;
            }
            TextBuffer name= new TextBuffer();
            name.SetText(localFile.GetFileName());
            int dot= name.IndexOf('.');
            if(dot==-1) {
                filesService.RemoveElement("fileExtension");
                return;
            }
            name.KeepRange(0, dot);
            name.SetText(localFile.GetFileName());
            name.KeepFrom(dot+1);
            filesService.SetValue("fileExtension", name.GetText(), true);
            name.SetText(localFile.GetFileName());
            name.ToUpper();
            if(name.EndsWith(".CSV")) {
                this.SetMimeType("text/csv");
            }
            else if(name.EndsWith(".TSV")) {
                this.SetMimeType("text/tab-separated-values");
            }
            else if(name.EndsWith(".TAB")) {
                this.SetMimeType("text/tab-separated-values");
            }
            else if(name.EndsWith(".HTML")) {
                this.SetMimeType("text/html");
            }
            else if(name.EndsWith(".HTM")) {
                this.SetMimeType("text/html");
            }
            else if(name.EndsWith(".DOC")) {
                this.SetMimeType("application/msword");
            }
            else if(name.EndsWith(".DOCX")) {
                this.SetMimeType("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
            }
            else if(name.EndsWith(".ODS")) {
                this.SetMimeType("application/x-vnd.oasis.opendocument.spreadsheet");
            }
            else if(name.EndsWith(".ODT")) {
                this.SetMimeType("application/vnd.oasis.opendocument.text");
            }
            else if(name.EndsWith(".RTF")) {
                this.SetMimeType("application/rtf");
            }
            else if(name.EndsWith(".SXW")) {
                this.SetMimeType("application/vnd.sun.xml.writer");
            }
            else if(name.EndsWith(".TXT")) {
                this.SetMimeType("text/plain");
            }
            else if(name.EndsWith(".XLS")) {
                this.SetMimeType("application/vnd.ms-excel");
            }
            else if(name.EndsWith(".XLSX")) {
                this.SetMimeType("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
            }
            else if(name.EndsWith(".PDF")) {
                this.SetMimeType("application/pdf");
            }
            else if(name.EndsWith(".PPT")) {
                this.SetMimeType("application/vnd.ms-powerpoint");
            }
            else if(name.EndsWith(".PPS")) {
                this.SetMimeType("application/vnd.ms-powerpoint");
            }
            else if(name.EndsWith(".PPTX")) {
                this.SetMimeType("application/vnd.openxmlformats-officedocument.presentationml.presentation");
            }
            else if(name.EndsWith(".WMF")) {
                this.SetMimeType("image/x-wmf");
            }
            else if(name.EndsWith(".PNG")) {
                this.SetMimeType("image/png");
            }
            else if(name.EndsWith(".GIF")) {
                this.SetMimeType("image/gif");
            }
            else if(name.EndsWith(".JPG")) {
                this.SetMimeType("image/jpeg");
            }
            else if(name.EndsWith(".JPEG")) {
                this.SetMimeType("image/jpeg");
            }
            else if(name.EndsWith(".BMP")) {
                this.SetMimeType("image/bmp");
            }
            else {
                this.SetMimeType("application/octet-stream");
            }
        }
    }
}
