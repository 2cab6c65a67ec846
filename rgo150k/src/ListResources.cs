namespace rgo150k {
  /// <summary>
  /// Drive operation that lists resources, or fetches one by Id, and emits one output row per
  /// resource.
  /// </summary>
  class ListResources : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Lists resources (files and folders) available on a user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input name=IncludeFiles  desc='Whether or not to include files in the resource listing. When FALSE, only folders will be returned.' values='TRUE,FALSE' default='TRUE' />");
      sb.Append("<input name=NextPageToken desc='The page token for the next page of results.' />");
      sb.Append("<input name=MaxResults    desc='The maximum number of results to be returned.' />");
      sb.Append("<input name=Query         desc='The query string to search for files formatted using Google&apos;s filter: https://developers.google.com/drive/search-parameters.' />");
      sb.Append("<input name=Id            desc='The Id of the resource you wish to show information for. If empty, all available resources will be returned.' />");
      sb.Append("<output name=Id            desc='The Id of the resource.' />");
      sb.Append("<output name=Title         desc='The title of the file or folder.' />");
      sb.Append("<output name=Description   desc='A short description of the file or folder.' />");
      sb.Append("<output name=Formats       desc='A comma separated list of file formats.' />");
      sb.Append("<output name=Extension     desc='The extension of the file.' />");
      sb.Append("<output name=MIMEType      desc='The MIME type of the file.' />");
      sb.Append("<output name=CreatedDate   desc='The creation date of the file or folder.' />");
      sb.Append("<output name=ModifiedDate  desc='The last modified date of the resource.' />");
      sb.Append("<output name=Size          desc='The size of the file in bytes.' />");
      sb.Append("<output name=Owners        desc='A comma separated list of owners.' />");
      sb.Append("<output name=Folder        desc='Whether or not the resource is a folder.' />");
      sb.Append("<output name=Starred       desc='Whether or not the resource is starred.' />");
      sb.Append("<output name=Restricted    desc='Whether or not the resource is restricted.' />");
      sb.Append("<output name=Hidden        desc='Whether or not the resource is hidden.' />");
      sb.Append("<output name=Trashed       desc='Whether or not the resource is trashed.' />");
      sb.Append("<output name=Viewed        desc='Whether or not the resource was viewed.' />");
      sb.Append("<output name=ETag          desc='The ETag of the resource.' />");
      sb.Append("<output name=ParentIds#    desc='A semicolon separated list of parent folder Ids.' />");
      sb.Append("<output name=ParentIsRoot# desc='A semicolon separated list of booleans indicating if the parent folder is the root folder.' />");
      sb.Append("<output name=ChildIds#     desc='A semicolon separated list of child resource Ids.' />");
      sb.Append("<output name=ChildLinks#   desc='A semicolon separated list of child resource links.' />");
      sb.Append("<output name=NextPageToken desc='The next page token for paged results.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Optional filters are only applied when the input is non-empty, so omitted inputs keep the
    /// component's own defaults.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      // Each filter is sent only when its input is non-empty, so an empty input never clears a
      // setting made earlier.
      if (!ValueHelpers.IsEmpty(item.GetInput("IncludeFiles"))) {
        // IncludeFiles and MaxResults go through the same Config() setting as "name=value" text, e.g.
        // "MaxResults=50".
        this.drive.Config(new ConfigSetting("IncludeFiles=" + item.GetInput("IncludeFiles")));
      }

      if (!ValueHelpers.IsEmpty(item.GetInput("MaxResults"))) {
        this.drive.Config(new ConfigSetting("MaxResults=" + item.GetInput("MaxResults")));
      }

      if (!ValueHelpers.IsEmpty(item.GetInput("NextPageToken"))) {
        this.drive.SetNextPageToken(item.GetInput("NextPageToken"));
      }

      if (!ValueHelpers.IsEmpty(item.GetInput("Query"))) {
        this.drive.SetQueryParameter("q", item.GetInput("Query"));
      }

      try {
        // BeginOperation() sits inside the try so that EndOperation() runs even when it or the
        // fetch throws.
        this.BeginOperation("ListResources");
        // A non-empty Id fetches that one resource through FetchResource(); otherwise ListFiles() lists every
        // resource the filters allow.
        if (!ValueHelpers.IsEmpty(item.GetInput("Id"))) {
          // A non-empty Id is used instead of a listing, but any Query and paging settings made
          // above have already been sent.
          this.drive.FetchResource(item.GetInput("Id"));
        } else {
          this.drive.ListFiles();
        }
        // When nothing matches, the loop does not run and no rows are emitted.
        for (int i = 0; i < this.drive.GetResourceCount(); i++) {
          this.drive.SelectResource(i);
          item.SetOutput("Id", this.drive.GetId());
          item.SetOutput("Title", this.drive.GetTitle());
          item.SetOutput("Description", this.drive.GetDescription());
          item.SetOutput("Formats", this.drive.GetFormats());
          item.SetOutput("Extension", this.drive.GetExtension());
          item.SetOutput("MIMEType", this.drive.GetMimeType());
          item.SetOutput("CreatedDate", this.drive.GetCreatedDate());
          item.SetOutput("ModifiedDate", this.drive.GetModifiedDate());
          // Size is formatted by ValueHelpers.FormatLong before output.
          item.SetOutput("Size", ValueHelpers.FormatLong(this.drive.GetSize()));
          item.SetOutput("Owners", this.drive.GetOwners());
          // The folder flag is an integer where 0 means FALSE and any other value means TRUE.
          item.SetOutput("Folder", (this.drive.GetFolder() == 0) ? "FALSE" : "TRUE");
          item.SetOutput("Starred", ValueHelpers.FormatBool(this.drive.GetStarred()));
          item.SetOutput("Restricted", ValueHelpers.FormatBool(this.drive.GetRestricted()));
          item.SetOutput("Hidden", ValueHelpers.FormatBool(this.drive.GetHidden()));
          item.SetOutput("Trashed", ValueHelpers.FormatBool(this.drive.GetTrashed()));
          item.SetOutput("Viewed", ValueHelpers.FormatBool(this.drive.GetViewed()));
          item.SetOutput("ETag", this.drive.GetETag());
          // NextPageToken is written on every row, not just once per call.
          item.SetOutput("NextPageToken", this.drive.GetNextPageToken());
          // Parent entries come in pairs: for each index, an Id and its is-root flag are appended
          // together, so the two lists stay aligned.
          for (int parentIndex = 0; parentIndex < this.drive.GetParents().GetCount(); parentIndex++) {
            // Outputs ending in "#" are set once per entry, so a resource with two parents gets
            // two ParentIds# and two ParentIsRoot# values.
            item.SetOutput("ParentIds#", ((DriveParent)this.drive.GetParents().Get(parentIndex)).GetId());
            item.SetOutput("ParentIsRoot#", ValueHelpers.FormatBool(((DriveParent)this.drive.GetParents().Get(parentIndex)).GetIsRoot()));
          }

          // A folder's children come from its children list, asked for while the credentials are set.
          if (this.drive.GetFolder() != 0) {
            // ListChildren() is called only for folders. For a file, the loop below reads whatever
            // Children() already holds.
            this.drive.ListChildren();
          }
          for (int childIndex = 0; childIndex < this.drive.Children().GetCount(); childIndex++) {
            item.SetOutput("ChildIds#", ((DriveChild)this.drive.Children().Get(childIndex)).GetId());
            item.SetOutput("ChildLinks#", ((DriveChild)this.drive.Children().Get(childIndex)).GetSelfLink());
          }

          // The row is emitted only after every output for this resource has been set, including
          // the parent and child lists.
          item.EmitRow();
        }
      } finally {
        EndOperation();
      }
    }
  }
}
