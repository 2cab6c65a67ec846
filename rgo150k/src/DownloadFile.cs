using System;

namespace rgo150k {
  class DownloadFile : DriveOperation, IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Downloads a file from the user&apos;s Google Drive.' >");
      sb.Append(tokenInput);
      sb.Append("<input  name=Id            desc='The Id of the resource to be downloaded.' required='true' />");
      sb.Append("<input  name=FileFormat    desc='The file format to be applied when saving the file, such as text/plain.  Leave empty to use the default format for the file.' />");
      sb.Append("<input  name=LocalFile     desc='The local file path, including file name, for the location where the file will be saved on disk. Leave empty to keep the file in memory.' />");
      sb.Append("<input  name=Encoding      desc='If the LocalFile input is left empty, the data will be output to FileData in the specified encoding.' values='NONE, BASE64' default='BASE64' />");
      sb.Append("<output name=FileData      desc='If the LocalFile input is empty, file data will be output in the format specified by the Encoding input.' />");
      sb.Append("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Downloads one file; the local path is read under the lowercase key "localfile" and is only
    /// set when non-empty.
    /// </summary>
    public void Run(ScriptItem item) {
      Connect(item);
      this.drive.FetchResource(item.GetInput("Id"));
      string fileFormat;
      if (!ValueHelpers.IsEmpty(item.GetInput("localfile"))) {
        this.drive.SetLocalFile(item.GetInput("localfile"));
      }

      // An empty FileFormat is passed as "", which the input description treats as the file's
      // default format.
      fileFormat = ValueHelpers.DefaultIfEmpty(item.GetInput("FileFormat"), "");
      try {
        this.BeginOperation("DownloadFile");
        this.drive.Download(fileFormat);
      } finally {
        EndOperation();
      }
      // FileData is only written when bytes came back in memory; an empty result leaves FileData
      // unset but still reports success.
      if (this.drive.GetFileData().Length > 0) {
        // The Encoding comparison is case-sensitive, so any value other than exactly "NONE" or
        // "BASE64" writes no FileData.
        if (item.GetInput("Encoding").Equals("NONE")) {
          item.SetOutput("FileData", ValueHelpers.DecodeUtf8(this.drive.GetFileData()));
        } else if (item.GetInput("Encoding").Equals("BASE64")) {
          item.SetOutput("FileData", ValueHelpers.ToBase64(this.drive.GetFileData()));
        }
      }
      item.SetOutput("Success", "TRUE");
      item.EmitRow();
    }
  }
}
