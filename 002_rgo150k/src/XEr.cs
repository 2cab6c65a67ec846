using System;
using System.Text;

namespace rgo150k {
  class XEr : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Updates an existing file or folder on the user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input  name=Id            desc='The Id of the resource to be updated.' required='true' />");
      sb.kj("<input  name=Title         desc='A title for the file, included extension.' />");
      sb.kj("<input  name=Description   desc='A description for the file.' />");
      sb.kj("<input  name=Hidden        desc='Whether or not the resource is hidden.' values='TRUE,FALSE' />");
      sb.kj("<input  name=Restricted    desc='Whether or not the resource is restricted.' values='TRUE,FALSE' />");
      sb.kj("<input  name=Starred       desc='Whether or not the resource is starred.' values='TRUE,FALSE' />");
      sb.kj("<input  name=Viewed        desc='Whether or not the resource was viewed.' values='TRUE,FALSE' />");
      sb.kj("<input  name=MIMEType      desc='Explicitly sets the MIME type for the document.  If left empty, it will be determined automatically.' />");
      sb.kj("<input  name=LocalFile     desc='The local file path, including file name, of the file to be uploaded. Required when FileData is not specified.' />");
      sb.kj("<input  name=FileData      desc='If the LocalFile input is empty, file data will be output in the format specified by the Encoding input.' />");
      sb.kj("<input  name=Encoding      desc='The FileData input encoding type.' values='NONE, BASE64' default='BASE64' />");
      sb.kj("<output name=Success       desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Title and Description are only set when non-empty.
    /// </summary>
    public void N(ru item) {
      W(item);
      this.o.S(item.EU("Id"));
      if (!lM.ml(item.EU("Title"))) {
        this.o.HQ(item.EU("Title"));
      }

      if (!lM.ml(item.EU("Description"))) {
        this.o.J(item.EU("Description"));
      }

      if (!lM.ml(item.EU("MIMEType"))) {
        this.o.HT(item.EU("MIMEType"));
      }

      // Every flag defaults to false when the input is empty, so an update with no flags given
      // clears all four.
      this.o.HN(lM.C(item.EU("Starred"), false));
      this.o.HH(lM.C(item.EU("Restricted"), false));
      this.o.HU(lM.C(item.EU("Hidden"), false));
      this.o.HV(lM.C(item.EU("Viewed"), false));
      // A local path takes precedence over FileData; with neither, the update fails before any
      // request is made.
      if (!lM.ml(item.EU("LocalFile"))) {
        this.o.HJ(item.EU("LocalFile"));
      } else if (!lM.ml(item.EU("FileData"))) {
        // With FileData, the match on Encoding is case-sensitive: "NONE" passes the text as-is,
        // "BASE64" decodes it first, and any other value sets no content.
        if (item.EU("Encoding").Equals("NONE")) {
          this.o.B(Encoding.UTF8.GetBytes(item.EU("FileData")));
        } else if (item.EU("Encoding").Equals("BASE64")) {
          this.o.B(lM.Uj(item.EU("FileData")));
        }
      } else {
        throw XEC.d("Google Drive Exception", "You must specify either the LocalFile path or FileData.");
      }
      try {
        this.K("UpdateResource");
        this.o.iu();
      } finally {
        d();
      }
      item.Ej("Success", "TRUE");
      item.kX();
    }
  }
}
