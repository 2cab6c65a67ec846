using System;

namespace rgo150k {
    internal sealed class XGO: XIb, XIZ, XIY {
        protected internal XGA R;
        protected internal XGA bux;
        protected internal XGA E;
        protected internal XGA a;
        protected internal XGA k;

        private bool convertOnUpload;
        private bool overwrite;
        private bool includeFiles;
        private bool includeFolders;
        private bool listOnlyRootItems;
        private bool uploadFlag;
        private bool includeFolderProperties;

        private XYn changes = new XYn();
        private XYn parents = new XYn();
        private XYn children = new XYn();

        private vXG uploadData = new vXG();

        private vXI additionalRolesText = new vXI();
        private vXI exportLinksText = new vXI();
        private vXI ownerNamesText = new vXI();
        private vXp localFile = new vXp();
        private vXI rawRequest = new vXI();
        private vXI rawResponse = new vXI();

        private XIZ listener = null;

        /// <summary>
        /// The Google API address every Drive URL is built on; a setting may point it elsewhere.
        /// </summary>
        public static string BaseUrl = "https://www.googleapis.com";

        private XYH uploadStream = null;
        private XYH downloadStream = null;

        /// <summary>
        /// The owner, if it implements the listener interface, receives every forwarded event. All
        /// five request objects are registered with the base before Reset sets the endpoints.
        /// </summary>
        public XGO(object owner, object context) : base(owner, context) {
            if(owner is XIZ) {
                listener= (XIZ)owner;
            }
            try {
                uploadFlag= true;
                includeFiles= true;
                includeFolders= true;
                includeFolderProperties= false;
                listOnlyRootItems= false;

                R= new XGA(owner, context, this);
                bux= new XGA(owner, context, this);
                E= new XGA(owner, context, this);
                a= new XGA(owner, context, this);
                k= new XGA(owner, context, this);

                base.m.Add(R);
                base.m.Add(bux);
                base.m.Add(E);
                base.m.Add(a);
                base.m.Add(k);

                Reset();
            }
            catch(Xln) {
            }
        }

        /// <summary>
        /// Restores defaults for a new operation: file mode, empty collections and buffers, and the
        /// files and changes endpoints. The include filters are not reset here.
        /// </summary>
        private void Reset() {
            this.D= 0;
            convertOnUpload= false;
            overwrite= false;

            changes.Clear();
            parents.Clear();
            children.Clear();

            uploadData.I();

            localFile.A();

            additionalRolesText.O();
            exportLinksText.O();
            ownerNamesText.O();

            R.g(BaseUrl + "/drive/v2/files");
            E.g(BaseUrl + "/drive/v2/changes");

            uploadStream= null;
            downloadStream= null;
        }
        public bool d() {
            return includeFiles;
        }
        public void H(bool value) {
            includeFiles= value;
        }
        public bool Q() {
            return includeFolders;
        }
        public void V(bool value) {
            includeFolders= value;
        }
        public bool r() {
            return listOnlyRootItems;
        }
        public void Q(bool value) {
            listOnlyRootItems= value;
        }
        public bool u() {
            return convertOnUpload;
        }
        public void W(bool value) {
            convertOnUpload= value;
        }
        public int K() {
            return R.C();
        }
        public string L() {
            return R.ph("createdDate");
        }
        public string V() {
            return R.W();
        }
        public void F(string value) {
            R.F(value);
        }
        public string F() {
            return bux.W();
        }
        public void K(string value) {
            bux.F(value);
        }
        public byte[] e() {
            return uploadData.V();
        }
        public void B(byte[] value) {
            uploadData.d(value);
        }
        public XYn B() {
            return parents;
        }
        public XYn Children() {
            return children;
        }
        public string Ps() {
            return R.ph("description");
        }
        public void J(string value) {
            R.Q("description", value, true);
        }
        public string PP() {
            return R.g();
        }
        public string Pi() {
            return R.ph("fileExtension");
        }
        public string Pd() {
            return R.ph("id");
        }
        public void S(string value) {
            R.Q("id", value, true);
        }
        public void x(int index) {
            d(index, false);
        }
        public void d(int index, bool select) {
            R.lf(index, select);
            LoadParents(false);
            children.Clear();
        }
        public int Pw() {
            if(u(Po(), "application/vnd.google-apps.folder")==0) {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Joins the keys of exportLinks with commas. The same keys are the formats that HD
        /// accepts.
        /// </summary>
        public string PQ() {   // exportLinks
            exportLinksText.O();
            XGJ links= R.pg("exportLinks");
            if(links!=null) {
                int count= links.Q();
                for(int index= 0; index<count; index++) {
                    XGJ link= links.d(index);
                    exportLinksText.x(link.r());
                    if(index!=count-1) {
                        exportLinksText.x(",");
                    }
                }
            }
            return exportLinksText.J();
        }
        public bool Pa() {
            return R.Y("labels", "hidden");
        }
        public bool Pr() {
            return R.Y("labels", "restricted");
        }
        public bool PN() {
            return R.Y("labels", "starred");
        }
        public bool Pu() {
            return R.Y("labels", "trashed");
        }
        public bool Pc() {
            return R.Y("labels", "viewed");
        }
        public void HU(bool value) {
            R.L("labels", "hidden", value, true);
        }
        public void HH(bool value) {
            R.L("labels", "restricted", value, true);
        }
        public void HN(bool value) {
            R.L("labels", "starred", value, true);
        }
        public void HV(bool value) {
            R.L("labels", "viewed", value, true);
        }
        public string Po() {
            return R.ph("mimeType");
        }
        public void HT(string value) {
            R.Q("mimeType", value, true);
        }
        public string Pj() {
            return R.ph("modifiedDate");
        }
        public string PK() {   // ownerNames
            ownerNamesText.O();
            XGJ owners= R.pg("ownerNames");
            if(owners!=null) {
                int count= owners.Q();
                for(int index= 0; index<count; index++) {
                    XGJ owner= owners.d(index);
                    ownerNamesText.x(owner.J());
                    if(index!=count-1) {
                        ownerNamesText.x(",");
                    }
                }
            }
            return ownerNamesText.J();
        }
        public long PL() {
            vXI size= new vXI();
            size.x(R.ph("fileSize"));
            return size.B();
        }
        public string PV() {
            return R.ph("title");
        }
        public void HQ(string value) {
            R.Q("title", value, true);
        }

        public string Ph() {   // additionalRoles
            additionalRolesText.O();
            XGJ roles= bux.pg("additionalRoles");
            if(roles!=null) {
                int count= roles.Q();
                for(int index= 0; index<count; index++) {
                    XGJ role= roles.d(index);
                    additionalRolesText.x(role.J());
                    if(index!=count-1) {
                        additionalRolesText.x(",");
                    }
                }
            }
            return additionalRolesText.J();
        }
        /// <summary>
        /// Splits the comma list and replaces the whole additionalRoles array. The roles first go
        /// into a temporary list, so empty parts are kept as they come from the split.
        /// </summary>
        public void HW(string value) {
            vXY roles= new vXY();
            string[] items= XlA.EI(value, ",");
            for(int index= 0; index<items.Length; index++) {
                roles.P(items[index]);
            }
            XGJ list= bux.W("additionalRoles", true);
            list.Y();
            for(int index= 0; index<roles.K(); index++) {
                XGJ item= new XGJ();
                item.A(roles.K(index));
                list.I(item);
            }
        }
        public string PM() {
            return bux.ph("authKey");
        }
        public int PF() {
            return bux.C();
        }
        public string PG() {
            return bux.g();
        }
        public string Pe() {
            return bux.ph("id");
        }
        public void HF(string value) {
            bux.Q("id", value, true);
        }
        public void HM(int index) {
            V(index, false);
        }
        public void V(int index, bool select) {
            bux.lf(index, select);
        }
        public string PT() {
            return bux.ph("name");
        }
        public int PX() {
            return ParseRole(bux.ph("role"));
        }
        /// <summary>
        /// Roles map 0 reader, 1 writer, 2 owner. ParseRole reads any unknown text as 0.
        /// </summary>
        public void Ho(int value) {
            if(!(value>=0 && value<=2)) {
                throw new Xln(623, "Invalid permission role value.");
            }
            vXI role= new vXI();
            FormatRole(value, role);
            bux.Q("role", role.J(), true);
        }
        public int PB() {
            return this.ParseType(bux.ph("type"));
        }
        /// <summary>
        /// Types map 0 user, 1 group, 2 domain, 3 anyone. Unknown text reads as 0.
        /// </summary>
        public void HK(int value) {
            if(!(value>=0 && value<=3)) {
                throw new Xln(624, "Invalid permission type value.");
            }
            vXI type= new vXI();
            FormatType(value, type);
            bux.Q("type", type.J(), true);
        }
        public string Py() {
            return bux.ph("value");
        }
        public void HB(string value) {
            bux.Q("value", value, true);
        }
        public string PZ() {
            return localFile.S();
        }
        public int @is() {
            return localFile.m();
        }
        public vXp iP() {
            return localFile;
        }
        /// <summary>
        /// Setting a nonempty local file clears both streams, so only one source or target is
        /// active. The file name also sets the extension and mime type.
        /// </summary>
        public void HJ(string value) {
            localFile.g(value);
            DetectFileType();
            if(localFile.m()!=0) {
                HR(null);
                this.HG(null);
            }
        }
        public void HS(bool value) {
            overwrite= value;
        }
        public void w(string f, string q, string s, string z, int aa, string ad) {
            if(listener!=null) {
                listener.w(f, q, s, z, aa, ad);
            }
        }
        public void lp(string f, bool q) {
            if(listener!=null) {
                listener.lp(f, q);
            }
        }
        public void ly(string f, string q) {
            if(listener!=null) {
                listener.ly(f, q);
            }
        }
        public void Ea(string f, string q, bool s) {
            if(listener!=null) {
                listener.Ea(f, q, s);
            }
        }
        public void i(string f, string q, int s, int z, string aa) {
            if(listener!=null) {
                listener.i(f, q, s, z, aa);
            }
        }
        public override void ls(int f, string q) {
            if(listener!=null) {
                listener.ls(f, q);
            }
        }
        public override void lT(int f, string q) {
            if(listener!=null) {
                listener.lT(f, q);
            }
        }
        public override void Xw(int f) {
            if(listener!=null) {
                listener.Xw(f);
            }
        }
        public override void lb(int f, string q) {
            if(listener!=null) {
                listener.lb(f, q);
            }
        }
        public override void lR(string f, string q) {
            if(listener!=null) {
                listener.lR(f, q);
            }
        }
        public override void X(string f, string q, string s, string z, string aa, bool ad) {
            if(listener!=null) {
                listener.X(f, q, s, z, aa, ad);
            }
        }
        public override void Xh(int f) {
            if(listener!=null) {
                listener.Xh(f);
            }
        }
        public override void Ei(string f, int q, string s) {
            if(listener!=null) {
                listener.Ei(f, q, s);
            }
        }
        public override void M(int f, long q, int s, byte[] z) {
            if(listener!=null) {
                listener.M(f, q, s, z);
            }
        }
        public override void Nc(string f) {
            if(listener!=null) {
                listener.Nc(f);
            }
        }
        public override void j(byte[] f, string q, string s, string z, bool[] aa) {
            if(listener!=null) {
                listener.j(f, q, s, z, aa);
            }
        }
        public override void XX() {
            base.XX();
            Reset();
        }

        /// <summary>
        /// Adds a parent to the current file. It needs a resource id, and returns the id echoed
        /// back by the service.
        /// </summary>
        public string Hy(string parentId) {
            PrepareParentsUrl();
            this.D= 3;
            // Index -1 starts a new empty entry to fill. After the request, index 0 selects the
            // returned entry.
            a.lf(-1, true);
            a.Q("kind", "drive#parentReference", true);
            a.Q("id", parentId, true);
            a.H(base.V, base.i);
            a.lf(0, true);
            return a.ph("id");
        }
        public string ii() {
            PreparePermissionsUrl();
            this.D= 1;
            bux.Q("kind", "drive#permission", true);
            bux.H(base.V, base.i);
            V(0, true);
            return Pe();
        }
        /// <summary>
        /// Creates a folder. Unless folder properties are included, the fields left over from the
        /// last selection are cleared first, so only kind, title and mime type are sent.
        /// </summary>
        public string Ha(string title) {
            this.D= 0;
            if(! includeFolderProperties) {
                R.g(-1);
            }
            R.Q("kind", "drive#file", true);
            R.Q("title", title, true);
            R.Q("mimeType", "application/vnd.google-apps.folder", true);
            if(includeFolderProperties) {
                WriteParents();
            }
            R.H(base.V, base.i);
            d(0, true);
            return Pd();
        }
        public void id() {
            if(base.J(Pd())==0) {
                throw new Xln(626, "Resource id not specified.");
            }
            this.D= 0;
            R.XN();
        }
        public void iw() {
            PreparePermissionsUrl();
            this.D= 1;
            bux.XN();
        }
        /// <summary>
        /// Downloads or exports the current file. An empty format uses downloadUrl. Otherwise the
        /// exportLinks entry whose key matches format is used.
        /// </summary>
        public void HD(string format) {
            // An existing local file is only replaced when overwrite is true.
            if(!(overwrite || ! new XZv(PZ()).F())) {
                throw new Xln(610, "LocalFile exists and Overwrite is set to False.");
            }
            vXI url= new vXI();
            GetDownloadUrl(format, url);
            if(url.n()==0) {
                throw new Xln(628, "Can't generate download URL, file format is required.");
            }
            if(downloadStream!=null) {
                R.Q(downloadStream);
            }
            if(@is()>0) {
                R.t(iP());
            }
            R.B(2);
            R.p(url.J(), 1, 1, "");
            // With neither a local file nor a stream, the body is kept in the same buffer used for
            // upload data, so a later upload would resend it.
            if(@is()==0 && downloadStream==null) {
                byte[] content= R.LD();
                uploadData.d(content);
            }
            // The stream and file target are detached after the request, so later requests do not
            // write into them.
            if(downloadStream!=null) {
                R.Q(null);
            }
            if(@is()>0) {
                ((XIM)R).d("");
            }
        }
        public void Hl(string id) {
            this.D= 0;
            if(base.J(id)==0) {
                throw new Xln(627, "Resource id not specified.");
            }
            R.d(id);
            d(0, true);
        }
        /// <summary>
        /// Lists files. Including both files and folders with no root filter sends the user's
        /// parameters unchanged. Otherwise a "q" filter is built or extended, joined with " and ".
        /// </summary>
        public void iQ() {
            this.D= 0;
            // Turning off both files and folders would match nothing, so it is rejected.
            if(!(d() || Q())) {
                throw new Xln(605, "Config IncludeFiles and IncludeFolders should not set to false both.");
            }
            if(d() && Q() && ! r()) {
                R.u(base.V, base.P());
            }
            else {
                XYn queryParams= new XYn();
                bool hasQuery= false;
                for(int index= 0; index<base.V.r(); index++) {
                    XGk param= (XGk)base.V.r(index);
                    // Every parameter except "q" is passed through. An existing "q" keeps its text
                    // and the type and root conditions are appended to it.
                    if(u(param.O(), "q")!=0) {
                        queryParams.Add(param);
                    }
                    else {
                        XGk queryParam= new XGk();
                        vXI query= new vXI();
                        queryParam.g("q");
                        query.Q(param.S());
                        if(! d()) {
                            if(query.n()>0) {
                                query.x(" and mimeType = 'application/vnd.google-apps.folder'");
                            }
                            else {
                                query.x("mimeType = 'application/vnd.google-apps.folder'");
                            }
                        }
                        else if(! Q()) {
                            if(query.n()>0) {
                                query.x(" and mimeType != 'application/vnd.google-apps.folder'");
                            }
                            else {
                                query.x("mimeType != 'application/vnd.google-apps.folder'");
                            }
                        }
                        if(r()) {
                            if(query.n()>0) {
                                query.x(" and 'root' in parents");
                            }
                            else {
                                query.x("'root' in parents");
                            }
                        }
                        queryParam.H(query.J());
                        queryParams.Add(queryParam);
                        hasQuery= true;
                    }
                }
                // With no "q" from the caller, one is made from the filters alone. Files only
                // gives "mimeType != folder", and adding root only gives "... and 'root' in
                // parents".
                if(! hasQuery) {
                    XGk queryParam= new XGk();
                    vXI query= new vXI();
                    queryParam.g("q");
                    if(! d()) {
                        query.Q("mimeType = 'application/vnd.google-apps.folder'");
                    }
                    else if(! Q()) {
                        query.Q("mimeType != 'application/vnd.google-apps.folder'");
                    }
                    if(r()) {
                        if(query.n()>0) {
                            query.x(" and 'root' in parents");
                        }
                        else {
                            query.x("'root' in parents");
                        }
                    }
                    queryParam.H(query.J());
                    queryParams.Add(queryParam);
                }
                R.u(queryParams, base.P());
            }
            d(0, true);
        }
        /// <summary>
        /// Fills Children(), which selecting a file empties, with the children list
        /// (files/{id}/children) of the current file, following its pages.
        /// </summary>
        public void ListChildren() {
            vXI url= new vXI();
            R.d(Pd(), url);
            url.x("/children");
            k.g(url.J());
            this.D= 4;
            do {
                k.x();
            } while(base.J(k.W())>0);
            this.D= 0;
        }
        public void ia() {
            PreparePermissionsUrl();
            this.D= 1;
            bux.x();
            V(0, true);
        }
        /// <summary>
        /// Moves the current file to trash by posting to its "/trash" address. A resource id is
        /// required.
        /// </summary>
        public void ir() {
            if(base.J(Pd())==0) {
                throw new Xln(626, "Resource id not specified.");
            }
            this.D= 0;
            vXI url= new vXI();
            R.d(Pd(), url);
            url.x("/trash");
            R.B(2);
            R.p(url.J(), 8, 2, "");
        }
        public void iN() {
            if(base.J(Pd())==0) {
                throw new Xln(626, "Resource id not specified.");
            }
            this.D= 0;
            vXI url= new vXI();
            R.d(Pd(), url);
            url.x("/untrash");
            R.B(2);
            R.p(url.J(), 9, 2, "");
        }
        /// <summary>
        /// Updates the current resource by id. With content present it uses the upload endpoint and
        /// a resumable session, otherwise a metadata-only request. Parents are written into the
        /// body from the parents collection before sending.
        /// </summary>
        public void iu() {
            this.D= 0;
            ClearRawTransfer();
            R.Q("kind", "drive#file", true);
            long length= 0L;
            // The length is only computed when some content source is set. A zero length sends no
            // upload headers and no resumable query.
            if(!(@is()==0 && uploadData.W()==0 && uploadStream==null)) {
                length= GetUploadLength();
                if(length!=0L) {
                    this.AddUploadHeaders(length);
                }
            }
            vXI url= new vXI();
            // When R already holds an address, the request goes to the resource address built from
            // the id and not to the upload endpoint.
            if(base.J(R.S())!=0) {
                R.d(Pd(), url);
            }
            else if(length>0L) {
                url.Q(BaseUrl + "/upload/drive/v2/files");
                url.x("/");
                url.x(Pd());
            }
            else {
                R.d(Pd(), url);
            }
            if(length>0L) {
                url.x("?uploadType=resumable");
                if(u()) {
                    url.x("&convert=true");
                }
                else {
                    url.x("&convert=false");
                }
            }
            WriteParents();
            R.g(url.J(), false, base.V, base.i);
            CaptureRawTransfer();
            UploadContent(length);
            d(0, true);
        }
        public void ic() {
            PreparePermissionsUrl();
            this.D= 1;
            bux.Q("kind", "drive#permission", true);
            bux.r(base.V, base.i);
            V(0, true);
        }
        /// <summary>
        /// Creates a file with the given title and returns the new id. Like the update, it switches
        /// to the upload endpoint with uploadType=resumable only when there is content of nonzero
        /// length.
        /// </summary>
        public string Hi(string title) {
            this.D= 0;
            ClearRawTransfer();
            R.Q("kind", "drive#file", true);
            HQ(title);
            long length= 0L;
            if(!(@is()==0 && uploadData.W()==0 && uploadStream==null)) {
                length= GetUploadLength();
                if(length!=0L) {
                    this.AddUploadHeaders(length);
                }
            }
            vXI url= new vXI();
            // An address already set on R takes priority over both built-in endpoints.
            if(base.J(R.S())>0) {
                url.Q(R.S());
            }
            else if(length>0L) {
                url.Q(BaseUrl + "/upload/drive/v2/files");
            }
            else {
                url.Q(BaseUrl + "/drive/v2/files");
            }
            if(length>0L) {
                url.x("?uploadType=resumable");
                if(u()) {
                    url.x("&convert=true");
                }
                else {
                    url.x("&convert=false");
                }
            }
            WriteParents();
            R.t(url.J(), base.V, base.i);
            CaptureRawTransfer();
            // The content is sent only after the metadata request has returned the session
            // Location, and the first item is then selected so Pd returns the new id.
            UploadContent(length);
            d(0, true);
            return Pd();
        }
        /// <summary>
        /// A non-null stream clears the local file, which makes the stream the content source.
        /// </summary>
        public void HG(XYH stream) {
            uploadStream= stream;
            if(stream!=null) {
                this.HJ("");
            }
        }
        public void HR(XYH stream) {
            downloadStream= stream;
            if(stream!=null) {
                this.HJ("");
            }
        }
        /// <summary>
        /// Per-item callback during parsing. D selects which result list the item belongs to (0
        /// files, 1 permissions, 2 changes, 3 parents, 4 children) and so which event is raised.
        /// </summary>
        public override void XX(int index) {
            if(this.D==0) {
                x(index);
                w(Pd(), PP(), PV(), Ps(), Pw(), Pi());
            }
            else if(this.D==3) {
                a.g(index);
                this.lp(a.ph("id"), a.pF("isRoot"));
            }
            else if(this.D==2) {
                XGX change= new XGX();
                E.g(index);
                change.m(E.ph("id"));
                change.x(E.ph("fileId"));
                change.J(E.pF("deleted"));
                changes.Add(change);
                Ea(change.m(), change.Q(), change.K());
            }
            else if(this.D==1) {
                this.HM(index);
                i(Pe(), PG(), PX(), PB(), Py());
            }
            else if(this.D==4) {
                XGv child= new XGv();
                k.g(index);
                child.B(k.ph("id"));
                child.I(k.ph("selfLink"));
                children.Add(child);
                ly(child.W(), child.K());
            }
        }
        /// <summary>
        /// Named settings. When setting.r() is true the value is returned, otherwise it is written.
        /// Raw request and response can only be read, and only while transfer capture on R is on.
        /// </summary>
        protected internal override string Nb(XlJ setting) {
            if(setting.g("PermissionAuthKey")) {
                if(setting.r()) {
                    return PM();
                }
            }
            else if(setting.g("PermissionName")) {
                if(setting.r()) {
                    return PT();
                }
            }
            else if(setting.g("IncludeFiles")) {
                if(setting.r()) {
                    return d().ToString();
                }
                H(setting.B());
            }
            else if(setting.g("IncludeFolders")) {
                if(setting.r()) {
                    return Q().ToString();
                }
                V(setting.B());
            }
            else if(setting.g("ListOnlyRootItems")) {
                if(setting.r()) {
                    return r().ToString();
                }
                Q(setting.B());
            }
            else if(setting.g("IncludeFolderProperties")) {
                if(setting.r()) {
                    return includeFolderProperties.ToString();
                }
                includeFolderProperties= setting.B();
            }
            else if(setting.g("RawRequest")) {
                if(! R.Lk()) {
                    throw new Xln(631, "You must set TransferredRequest to On first.");
                }
                if(setting.r()) {
                    return rawRequest.J();
                }
            }
            else if(setting.g("RawResponse")) {
                if(! R.Lk()) {
                    throw new Xln(631, "You must set TransferredRequest to On first.");
                }
                if(setting.r()) {
                    return rawResponse.J();
                }
            }
            else {
                return base.Nb(setting);
            }
            return "";
        }
        /// <summary>
        /// Returns the request object that matches the current mode D. Any other value falls back
        /// to the file request R.
        /// </summary>
        protected internal override XGA Xw() {
            if(this.D==0) {
                return R;
            }
            if(this.D==1) {
                return bux;
            }
            if(this.D==2) {
                return E;
            }
            if(this.D==4) {
                return k;
            }
            if(this.D==3) {
                return a;
            }
            return R;
        }

        private void ClearRawTransfer() {
            if(! R.Lk()) {
                return;
            }
            rawRequest.O();
            rawResponse.O();
        }
        /// <summary>
        /// Appends one request/response pair between marker lines. ClearRawTransfer runs at the
        /// start of each create and update, so the text covers only the last operation.
        /// </summary>
        private void CaptureRawTransfer() {
            if(! R.Lk()) {
                return;
            }
            rawRequest.x("*********BEGIN REQUEST*********\r\n");
            R.e(rawRequest);
            rawRequest.x("\r\n*********END REQUEST*********\r\n");
            rawResponse.x("*********BEGIN RESPONSE*********\r\n");
            R.W(rawResponse);
            rawResponse.x("\r\n*********END RESPONSE*********\r\n");
        }
        private int ParseRole(string role) {
            if(u(role, "owner")==0) {
                return 2;
            }
            if(u(role, "writer")==0) {
                return 1;
            }
            return 0;
        }
        private void FormatRole(int role, vXI text) {
            if(role==2) {
                text.Q("owner");
            }
            else if(role==1) {
                text.Q("writer");
            }
            else {
                text.Q("reader");
            }
        }
        private int ParseType(string type) {
            if(u(type, "anyone")==0) {
                return 3;
            }
            if(u(type, "domain")==0) {
                return 2;
            }
            if(u(type, "group")==0) {
                return 1;
            }
            return 0;
        }
        private void FormatType(int type, vXI text) {
            if(type==3) {
                text.Q("anyone");
            }
            else if(type==2) {
                text.Q("domain");
            }
            else if(type==1) {
                text.Q("group");
            }
            else {
                text.Q("user");
            }
        }
        private void PrepareParentsUrl() {
            if(base.J(Pd())==0) {
                throw new Xln(626, "Resource id not specified.");
            }
            vXI url= new vXI();
            R.d(Pd(), url);
            url.x("/parents");
            a.g(url.J());
        }
        private void PreparePermissionsUrl() {
            if(base.J(Pd())==0) {
                throw new Xln(626, "Resource id not specified.");
            }
            vXI url= new vXI();
            R.d(Pd(), url);
            url.x("/permissions");
            bux.g(url.J());
        }
        /// <summary>
        /// Rebuilds the parents collection, either from the parents list result or from the
        /// "parents" field of the selected file. A file with no such field leaves the collection
        /// empty.
        /// </summary>
        private void LoadParents(bool fromParentsList) {
            parents.Clear();
            if(fromParentsList) {
                int count= a.C();
                for(int index= 0; index<count; index++) {
                    XGq parent= new XGq();
                    a.g(index);
                    parent.d(a.ph("id"));
                    parent.C(a.pF("isRoot"));
                    parents.Add(parent);
                }
            }
            else {
                XGJ list= R.pg("parents");
                if(list==null) {
                    return;
                }
                int count= list.Q();
                for(int index= 0; index<count; index++) {
                    XGq parent= new XGq();
                    XGJ entry= list.d(index);
                    int fieldCount= entry.Q();
                    for(int field= 0; field<fieldCount; field++) {
                        XGJ value= entry.d(field);
                        if(u(value.r(), "id")==0) {
                            parent.d(value.J());
                        }
                        else if(u(value.r(), "isRoot")==0) {
                            parent.C(value.V());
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
            XGJ list= R.W("parents", true);
            list.B(1);
            list.Y();
            int count= parents.r();
            for(int index= 0; index<count; index++) {
                XGq parent= (XGq)parents.r(index);
                XGJ entry= new XGJ();
                entry.B(2);
                entry.m("kind", "drive#parentReference");
                entry.m("id", parent.H());
                entry.J("isRoot", parent.g());
                list.I(entry);
            }
        }
        /// <summary>
        /// An unknown format throws and does not fall back to downloadUrl.
        /// </summary>
        private void GetDownloadUrl(string format, vXI url) {
            if(base.J(format)==0) {
                url.Q(R.ph("downloadUrl"));
                return;
            }
            XGJ links= R.pg("exportLinks");
            if(links!=null) {
                int count= links.Q();
                for(int index= 0; index<count; index++) {
                    XGJ link= links.d(index);
                    if(u(link.r(), format)==0) {
                        url.Q(link.J());
                        return;
                    }
                }
            }
            throw new Xln(628, "Invalid file format.");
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
                    length= uploadStream.Xa();
                }
                catch(System.IO.IOException ex) {
                    throw new Xln(0, ex.Message);
                }
            }
            else if(uploadData.W()!=0) {
                length= uploadData.W();
            }
            else if(@is()!=0) {
                XZv file= new XZv(PZ());
                if(file.F()) {
                    length= file.r();
                }
                else {
                    throw new Xln(0, "LocalFile does not exist: " + PZ());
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
        private void GetLocationHeader(vXI location) {
            location.Q(R.Lu());
            int start= location.iT("Location:");
            if(start==-1) {
                location.O();
            }
            else {
                location.L(start+9, location.n());
                location.L(0, location.ii('\r'));
                location.t();
            }
        }
        /// <summary>
        /// Declares the size and type of the coming upload on the first request of the resumable
        /// session. Existing extra headers are kept and these two are appended. A blank mime type
        /// is first set to "application/octet-stream", so the resource also carries that type.
        /// </summary>
        private void AddUploadHeaders(long length) {
            vXI headers= new vXI();
            headers.Q(((XIM)R).K());
            headers.x("X-Upload-Content-Length");
            headers.x(": ");
            headers.F(length);
            headers.x("\r\n");
            headers.x("X-Upload-Content-Type");
            headers.x(": ");
            if(base.J(Po())==0) {
                this.HT("application/octet-stream");
            }
            headers.x(Po());
            headers.x("\r\n");
            e(headers.J());
        }
        /// <summary>
        /// Runs the second leg of a resumable upload: sends the whole body in one request, e.g.
        /// length 1000 gives "Content-Range: bytes 0-999/1000". It returns at once when there is no
        /// source or the length is zero, so no second request is made.
        /// </summary>
        private void UploadContent(long length) {
            if(!(@is()!=0 || uploadData.W()!=0 || uploadStream!=null)) {
                return;
            }
            if(length==0L) {
                return;
            }
            // The target is the session address taken from the Location header of the first
            // response, so this must run after that response has been received.
            vXI location= new vXI();
            this.GetLocationHeader(location);
            vXI headers= new vXI();
            vXI savedHeaders= new vXI();
            vXI savedContentType= new vXI();
            // Content type and extra headers are saved here and put back at the end, so the next
            // metadata request on R is not sent with the upload's range headers.
            savedContentType.Q(R.LL());
            savedHeaders.Q(((XIM)R).K());
            headers.x("Content-Length: ");
            headers.F(length);
            headers.x("\r\n");
            headers.x("Content-Range: bytes ");
            headers.V(0);
            headers.g('-');
            headers.F(length-1L);
            headers.g('/');
            headers.F(length);
            headers.x("\r\n");
            ((XIM)R).J(headers.J());
            R.Nd(Po());
            R.B(0);
            R.NC(uploadFlag);
            // Only one source is sent, in the order stream, then byte buffer, then local file, the
            // same order GetUploadLength uses to pick the length.
            if(uploadStream!=null) {
                R.K(uploadStream);
                R.p(location.J(), 4, 5, "");
            }
            else if(uploadData.W()>0) {
                R.g(location.J(), 4, 5, uploadData.V());
            }
            else if(@is()>0) {
                R.u(PZ());
                R.p(location.J(), 4, 5, "");
            }
            // The upload exchange is appended after the first exchange, so the raw text then holds
            // both request and response pairs.
            CaptureRawTransfer();
            // Sending flag, stream and file name are cleared after the transfer so a later request
            // on R does not carry the upload body again.
            R.NC(false);
            R.K(null);
            R.u("");
            R.Nd(savedContentType.J());
            e(savedHeaders.J());
        }
        /// <summary>
        /// The extension is the text after the first dot. The mime type comes from the upper-cased
        /// name's ending, for example "report.DOCX" gives the Word mime type. Unknown endings give
        /// "application/octet-stream". With no dot, only the extension is cleared and the mime type
        /// is left as it was.
        /// </summary>
        private void DetectFileType() {
            if(localFile.m()==0) {
                R.pc("fileExtension");
                R.pc("mimeType");
                return;
            }
            vXI name= new vXI();
            name.Q(localFile.H());
            int dot= name.ih('.');
            if(dot==-1) {
                R.pc("fileExtension");
                return;
            }
            name.L(0, dot);
            name.Q(localFile.H());
            name.S(dot+1);
            R.Q("fileExtension", name.J(), true);
            name.Q(localFile.H());
            name.Q();
            if(name.L(".CSV")) {
                this.HT("text/csv");
            }
            else if(name.L(".TSV")) {
                this.HT("text/tab-separated-values");
            }
            else if(name.L(".TAB")) {
                this.HT("text/tab-separated-values");
            }
            else if(name.L(".HTML")) {
                this.HT("text/html");
            }
            else if(name.L(".HTM")) {
                this.HT("text/html");
            }
            else if(name.L(".DOC")) {
                this.HT("application/msword");
            }
            else if(name.L(".DOCX")) {
                this.HT("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
            }
            else if(name.L(".ODS")) {
                this.HT("application/x-vnd.oasis.opendocument.spreadsheet");
            }
            else if(name.L(".ODT")) {
                this.HT("application/vnd.oasis.opendocument.text");
            }
            else if(name.L(".RTF")) {
                this.HT("application/rtf");
            }
            else if(name.L(".SXW")) {
                this.HT("application/vnd.sun.xml.writer");
            }
            else if(name.L(".TXT")) {
                this.HT("text/plain");
            }
            else if(name.L(".XLS")) {
                this.HT("application/vnd.ms-excel");
            }
            else if(name.L(".XLSX")) {
                this.HT("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
            }
            else if(name.L(".PDF")) {
                this.HT("application/pdf");
            }
            else if(name.L(".PPT")) {
                this.HT("application/vnd.ms-powerpoint");
            }
            else if(name.L(".PPS")) {
                this.HT("application/vnd.ms-powerpoint");
            }
            else if(name.L(".PPTX")) {
                this.HT("application/vnd.openxmlformats-officedocument.presentationml.presentation");
            }
            else if(name.L(".WMF")) {
                this.HT("image/x-wmf");
            }
            else if(name.L(".PNG")) {
                this.HT("image/png");
            }
            else if(name.L(".GIF")) {
                this.HT("image/gif");
            }
            else if(name.L(".JPG")) {
                this.HT("image/jpeg");
            }
            else if(name.L(".JPEG")) {
                this.HT("image/jpeg");
            }
            else if(name.L(".BMP")) {
                this.HT("image/bmp");
            }
            else {
                this.HT("application/octet-stream");
            }
        }
    }
}
