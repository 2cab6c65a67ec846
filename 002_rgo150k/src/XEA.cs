using System;

namespace rgo150k {
  class XEA : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Downloads a file from the user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input  name=Id            desc='The Id of the resource to be downloaded.' required='true' />");
      sb.kj("<input  name=FileFormat    desc='The file format to be applied when saving the file, such as text/plain.  Leave empty to use the default format for the file.' />");
      sb.kj("<input  name=LocalFile     desc='The local file path, including file name, for the location where the file will be saved on disk. Leave empty to keep the file in memory.' />");
      sb.kj("<input  name=Encoding      desc='If the LocalFile input is left empty, the data will be output to FileData in the specified encoding.' values='NONE, BASE64' default='BASE64' />");
      sb.kj("<output name=FileData      desc='If the LocalFile input is empty, file data will be output in the format specified by the Encoding input.' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Downloads one file; the local path is read under the lowercase key "localfile" and is only
    /// set when non-empty.
    /// </summary>
    public void N(ru item) {
      W(item);
      this.o.Hl(item.EU("Id"));
      string FileFormat;
      if (!lM.ml(item.EU("localfile"))) {
        this.o.HJ(item.EU("localfile"));
      }

      // An empty FileFormat is passed as "", which the input description treats as the file's
      // default format.
      FileFormat = lM.aa(item.EU("FileFormat"), "");
      try {
        this.K("DownloadFile");
        this.o.HD(FileFormat);
      } finally {
        d();
      }
      // FileData is only written when bytes came back in memory; an empty result leaves FileData
      // unset but still reports success.
      if (this.o.e().Length > 0) {
        // The Encoding comparison is case-sensitive, so any value other than exactly "NONE" or
        // "BASE64" writes no FileData.
        if (item.EU("Encoding").Equals("NONE")) {
          item.Ej("FileData", lM.UX(this.o.e()));
        } else if (item.EU("Encoding").Equals("BASE64")) {
          item.Ej("FileData", lM.UK(this.o.e()));
        }
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
