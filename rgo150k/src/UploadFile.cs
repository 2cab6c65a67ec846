using System;
using System.Text;

namespace rgo150k {
  class UploadFile : DriveOperation, IOperation {
    /// <summary>
    /// Parents# marks a multi-valued input. Success is the only declared output.
    /// </summary>
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Uploads a file to the user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=LocalFile       desc='The local file path, including file name, of the file to be uploaded. Required when FileData is not specified.' />");
      sb.Append("<input  name=FileData        desc='If the LocalFile input is empty, file data will be output in the format specified by the Encoding input.' />");
      sb.Append("<input  name=Encoding        desc='The FileData input encoding type.' values='NONE, BASE64' default='BASE64' />");
      sb.Append("<input  name=ConvertDocument desc='Whether to convert the uploaded document to a Google Documents format.' values='TRUE,FALSE' default='FALSE' />");
      sb.Append("<input  name=Title           desc='A title for the file, included extension.' required=true/>");
      sb.Append("<input  name=Description     desc='A description for the file.' />");
      sb.Append("<input  name=Hidden          desc='Whether or not the resource is hidden.' values='TRUE,FALSE' default='FALSE'/>");
      sb.Append("<input  name=Restricted      desc='Whether or not the resource is restricted.' values='TRUE,FALSE' default='FALSE'/>");
      sb.Append("<input  name=Starred         desc='Whether or not the resource is starred.' values='TRUE,FALSE' default='FALSE'/>");
      sb.Append("<input  name=MIMEType        desc='Explicitly sets the MIME type for the document.  If left empty, it will be determined automatically.' />");
      sb.Append("<input  name=Parents#        desc='Ids of the parent folders for the uploaded document.' />");
      sb.Append("<output name=Success         desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Uploads one file; it needs either a local path or inline FileData, and the Title is handed
    /// to the upload call itself.
    /// </summary>
    public void Run(ScriptItem item) {
      // Connect runs first; every later step works on this.drive.
      Connect(item);
      if (!ValueHelpers.IsEmpty(item.GetInput("Description"))) {
        this.drive.SetDescription(item.GetInput("Description"));
      }

      if (!ValueHelpers.IsEmpty(item.GetInput("MIMEType"))) {
        this.drive.SetMimeType(item.GetInput("MIMEType"));
      }

      // These flags are always set, and a missing input counts as false.
      this.drive.SetStarred(ValueHelpers.ToBool(item.GetInput("Starred"), false));
      this.drive.SetRestricted(ValueHelpers.ToBool(item.GetInput("Restricted"), false));
      this.drive.SetHidden(ValueHelpers.ToBool(item.GetInput("Hidden"), false));
      // ConvertDocument defaults to false, so the file keeps its own format unless the caller asks
      // for conversion.
      this.drive.SetConvertOnUpload(ValueHelpers.ToBool(item.GetInput("ConvertDocument"), false));
      // The check uses the key "Parents" but the loop reads the "parents" list, adding one parent
      // per indexed value.
      if (!ValueHelpers.IsEmpty(item.GetInput("Parents"))) {
        for (int i = 0; i < item.GetInputCount("parents"); i++) {
          DriveParent parent = new DriveParent();
          parent.SetId(item.GetInputAt("parents", i));
          this.drive.GetParents().Add(parent);
        }
      }

      // LocalFile wins when both sources are given. With neither, this throws before any upload is
      // begun.
      if (!ValueHelpers.IsEmpty(item.GetInput("LocalFile"))) {
        this.drive.SetLocalFile(item.GetInput("LocalFile"));
      } else if (!ValueHelpers.IsEmpty(item.GetInput("FileData"))) {
        // Encoding is compared case-sensitively. "NONE" sends the text as UTF-8 bytes and "BASE64"
        // decodes it.
        if (item.GetInput("Encoding").Equals("NONE")) {
          this.drive.SetFileData(Encoding.UTF8.GetBytes(item.GetInput("FileData")));
        } else if (item.GetInput("Encoding").Equals("BASE64")) {
          this.drive.SetFileData(ValueHelpers.FromBase64(item.GetInput("FileData")));
        }
      } else {
        throw DriveMessages.Error("Google Drive Exception", "You must specify either the LocalFile path or FileData.");
      }
      String id = "";
      // EndOperation sits in finally, so the operation is closed even when Upload throws.
      try {
        this.BeginOperation("UploadFile");
        id = this.drive.Upload(item.GetInput("Title"));
      } finally {
        EndOperation();
      }
      // An empty id sets Success to FALSE with no Id. Either way exactly one row is emitted.
      if (!ValueHelpers.IsEmpty(id)) {
        item.SetOutput("Success", "TRUE");
        item.SetOutput("Id", id);
      } else {
        item.SetOutput("Success", "FALSE");
      }
      item.EmitRow();
    }
  }
}
