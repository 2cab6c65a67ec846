using System;
using System.Text;

namespace rgo150k {
  class UpdateResource : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Updates an existing file or folder on the user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=Id            desc='The Id of the resource to be updated.' required='true' />");
      sb.Append("<input  name=Title         desc='A title for the file, included extension.' />");
      sb.Append("<input  name=Description   desc='A description for the file.' />");
      sb.Append("<input  name=Hidden        desc='Whether or not the resource is hidden.' values='TRUE,FALSE' />");
      sb.Append("<input  name=Restricted    desc='Whether or not the resource is restricted.' values='TRUE,FALSE' />");
      sb.Append("<input  name=Starred       desc='Whether or not the resource is starred.' values='TRUE,FALSE' />");
      sb.Append("<input  name=Viewed        desc='Whether or not the resource was viewed.' values='TRUE,FALSE' />");
      sb.Append("<input  name=MIMEType      desc='Explicitly sets the MIME type for the document.  If left empty, it will be determined automatically.' />");
      sb.Append("<input  name=LocalFile     desc='The local file path, including file name, of the file to be uploaded. Required when FileData is not specified.' />");
      sb.Append("<input  name=FileData      desc='If the LocalFile input is empty, file data will be output in the format specified by the Encoding input.' />");
      sb.Append("<input  name=Encoding      desc='The FileData input encoding type.' values='NONE, BASE64' default='BASE64' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Title and Description are only set when non-empty.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      this.drive.SetId(item.GetInput("Id"));
      if (!ValueHelpers.IsEmpty(item.GetInput("Title"))) {
        this.drive.SetTitle(item.GetInput("Title"));
      }

      if (!ValueHelpers.IsEmpty(item.GetInput("Description"))) {
        this.drive.SetDescription(item.GetInput("Description"));
      }

      if (!ValueHelpers.IsEmpty(item.GetInput("MIMEType"))) {
        this.drive.SetMimeType(item.GetInput("MIMEType"));
      }

      // Every flag defaults to false when the input is empty, so an update with no flags given
      // clears all four.
      this.drive.SetStarred(ValueHelpers.ToBool(item.GetInput("Starred"), false));
      this.drive.SetRestricted(ValueHelpers.ToBool(item.GetInput("Restricted"), false));
      this.drive.SetHidden(ValueHelpers.ToBool(item.GetInput("Hidden"), false));
      this.drive.SetViewed(ValueHelpers.ToBool(item.GetInput("Viewed"), false));
      // A local path takes precedence over FileData; with neither, the update fails before any
      // request is made.
      if (!ValueHelpers.IsEmpty(item.GetInput("LocalFile"))) {
        this.drive.SetLocalFile(item.GetInput("LocalFile"));
      } else if (!ValueHelpers.IsEmpty(item.GetInput("FileData"))) {
        // With FileData, the match on Encoding is case-sensitive: "NONE" passes the text as-is,
        // "BASE64" decodes it first, and any other value sets no content.
        if (item.GetInput("Encoding").Equals("NONE")) {
          this.drive.SetFileData(Encoding.UTF8.GetBytes(item.GetInput("FileData")));
        } else if (item.GetInput("Encoding").Equals("BASE64")) {
          this.drive.SetFileData(ValueHelpers.FromBase64(item.GetInput("FileData")));
        }
      } else {
        throw DriveMessages.Error("Google Drive Exception", "You must specify either the LocalFile path or FileData.");
      }
      try {
        this.BeginOperation("UpdateResource");
        this.drive.SaveResource();
      } finally {
        EndOperation();
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
