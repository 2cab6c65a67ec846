namespace rgo150k {
  class XEE : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Lists resources (files and folders) available on a user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input name=IncludeFiles  desc='Whether or not to include files in the resource listing. When FALSE, only folders will be returned.' values='TRUE,FALSE' default='TRUE' />");
      sb.kj("<input name=NextPageToken desc='The page token for the next page of results.' />");
      sb.kj("<input name=MaxResults    desc='The maximum number of results to be returned.' />");
      sb.kj("<input name=Query         desc='The query string to search for files formatted using Google&apos;s filter: https://developers.google.com/drive/search-parameters.' />");
      sb.kj("<input name=Id            desc='The Id of the resource you wish to show information for. If empty, all available resources will be returned.' />");
      sb.kj("<output name=Id            desc='The Id of the resource.' />");
      sb.kj("<output name=Title         desc='The title of the file or folder.' />");
      sb.kj("<output name=Description   desc='A short description of the file or folder.' />");
      sb.kj("<output name=Formats       desc='A comma separated list of file formats.' />");
      sb.kj("<output name=Extension     desc='The extension of the file.' />");
      sb.kj("<output name=MIMEType      desc='The MIME type of the file.' />");
      sb.kj("<output name=CreatedDate   desc='The creation date of the file or folder.' />");
      sb.kj("<output name=ModifiedDate  desc='The last modified date of the resource.' />");
      sb.kj("<output name=Size          desc='The size of the file in bytes.' />");
      sb.kj("<output name=Owners        desc='A comma separated list of owners.' />");
      sb.kj("<output name=Folder        desc='Whether or not the resource is a folder.' />");
      sb.kj("<output name=Starred       desc='Whether or not the resource is starred.' />");
      sb.kj("<output name=Restricted    desc='Whether or not the resource is restricted.' />");
      sb.kj("<output name=Hidden        desc='Whether or not the resource is hidden.' />");
      sb.kj("<output name=Trashed       desc='Whether or not the resource is trashed.' />");
      sb.kj("<output name=Viewed        desc='Whether or not the resource was viewed.' />");
      sb.kj("<output name=ETag          desc='The ETag of the resource.' />");
      sb.kj("<output name=ParentIds#    desc='A semicolon separated list of parent folder Ids.' />");
      sb.kj("<output name=ParentIsRoot# desc='A semicolon separated list of booleans indicating if the parent folder is the root folder.' />");
      sb.kj("<output name=ChildIds#     desc='A semicolon separated list of child resource Ids.' />");
      sb.kj("<output name=ChildLinks#   desc='A semicolon separated list of child resource links.' />");
      sb.kj("<output name=NextPageToken desc='The next page token for paged results.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Optional filters are only applied when the input is non-empty, so omitted inputs keep the
    /// component's own defaults.
    /// </summary>
    public void N(ru item) {
      W(item);
      if (!lM.ml(item.EU("IncludeFiles"))) {
        // IncludeFiles and MaxResults go through the same Nb() setting as "name=value" text, e.g.
        // "MaxResults=50".
        this.o.Nb(new XlJ("IncludeFiles=" + item.EU("IncludeFiles")));
      }

      if (!lM.ml(item.EU("MaxResults"))) {
        this.o.Nb(new XlJ("MaxResults=" + item.EU("MaxResults")));
      }

      if (!lM.ml(item.EU("NextPageToken"))) {
        this.o.F(item.EU("NextPageToken"));
      }

      if (!lM.ml(item.EU("Query"))) {
        this.o.d("q", item.EU("Query"));
      }

      try {
        this.K("ListResources");
        // A non-empty Id fetches that one resource through Hl(); otherwise iQ() lists every
        // resource the filters allow.
        if (!lM.ml(item.EU("Id"))) {
          this.o.Hl(item.EU("Id"));
        } else {
          this.o.iQ();
        }
        for (int i = 0; i < this.o.K(); i++) {
          this.o.x(i);
          item.Ej("Id", this.o.Pd());
          item.Ej("Title", this.o.PV());
          item.Ej("Description", this.o.Ps());
          item.Ej("Formats", this.o.PQ());
          item.Ej("Extension", this.o.Pi());
          item.Ej("MIMEType", this.o.Po());
          item.Ej("CreatedDate", this.o.L());
          item.Ej("ModifiedDate", this.o.Pj());
          // Size is formatted by lM.mX before output.
          item.Ej("Size", lM.mX(this.o.PL()));
          item.Ej("Owners", this.o.PK());
          // The folder flag is an integer where 0 means FALSE and any other value means TRUE.
          item.Ej("Folder", (this.o.Pw() == 0) ? "FALSE" : "TRUE");
          item.Ej("Starred", lM.mV(this.o.PN()));
          item.Ej("Restricted", lM.mV(this.o.Pr()));
          item.Ej("Hidden", lM.mV(this.o.Pa()));
          item.Ej("Trashed", lM.mV(this.o.Pu()));
          item.Ej("Viewed", lM.mV(this.o.Pc()));
          item.Ej("ETag", this.o.PP());
          item.Ej("NextPageToken", this.o.V());
          // Parent entries come in pairs: for each index, an Id and its is-root flag are appended
          // together, so the two lists stay aligned.
          for (int pindex = 0; pindex < this.o.B().r(); pindex++) {
            item.Ej("ParentIds#", ((XGq)this.o.B().r(pindex)).H());
            item.Ej("ParentIsRoot#", lM.mV(((XGq)this.o.B().r(pindex)).g()));
          }

          // A folder's children come from its children list, asked for while the credentials are set.
          if (this.o.Pw() != 0) {
            this.o.ListChildren();
          }
          for (int cindex = 0; cindex < this.o.Children().r(); cindex++) {
            item.Ej("ChildIds#", ((XGv)this.o.Children().r(cindex)).W());
            item.Ej("ChildLinks#", ((XGv)this.o.Children().r(cindex)).K());
          }

          item.kX();
        }
      } finally {
        d();
      }
    }
  }
}
