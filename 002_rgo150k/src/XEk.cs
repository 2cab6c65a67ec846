using System;
using System.Text;

namespace rgo150k {
  class XEk : XEO, qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Uploads a file to the user&apos;s Google Drive.' >");
      sb.kj(r);
      sb.kj("<input  name=LocalFile       desc='The local file path, including file name, of the file to be uploaded. Required when FileData is not specified.' />");
      sb.kj("<input  name=FileData        desc='If the LocalFile input is empty, file data will be output in the format specified by the Encoding input.' />");
      sb.kj("<input  name=Encoding        desc='The FileData input encoding type.' values='NONE, BASE64' default='BASE64' />");
      sb.kj("<input  name=ConvertDocument desc='Whether to convert the uploaded document to a Google Documents format.' values='TRUE,FALSE' default='FALSE' />");
      sb.kj("<input  name=Title           desc='A title for the file, included extension.' required=true/>");
      sb.kj("<input  name=Description     desc='A description for the file.' />");
      sb.kj("<input  name=Hidden          desc='Whether or not the resource is hidden.' values='TRUE,FALSE' default='FALSE'/>");
      sb.kj("<input  name=Restricted      desc='Whether or not the resource is restricted.' values='TRUE,FALSE' default='FALSE'/>");
      sb.kj("<input  name=Starred         desc='Whether or not the resource is starred.' values='TRUE,FALSE' default='FALSE'/>");
      sb.kj("<input  name=MIMEType        desc='Explicitly sets the MIME type for the document.  If left empty, it will be determined automatically.' />");
      sb.kj("<input  name=Parents#        desc='Ids of the parent folders for the uploaded document.' />");
      sb.kj("<output name=Success         desc='Whether the operation was successful or not.' />");
      return sb.ToString();
    }

    /// <summary>
    /// Uploads one file; it needs either a local path or inline FileData, and the Title is handed
    /// to the upload call itself.
    /// </summary>
    public void N(ru item) {
      W(item);
      if (!lM.ml(item.EU("Description"))) {
        this.o.J(item.EU("Description"));
      }

      if (!lM.ml(item.EU("MIMEType"))) {
        this.o.HT(item.EU("MIMEType"));
      }

      this.o.HN(lM.C(item.EU("Starred"), false));
      this.o.HH(lM.C(item.EU("Restricted"), false));
      this.o.HU(lM.C(item.EU("Hidden"), false));
      // ConvertDocument defaults to false, so the file keeps its own format unless the caller asks
      // for conversion.
      this.o.W(lM.C(item.EU("ConvertDocument"), false));
      // The check uses the key "Parents" but the loop reads the "parents" list, adding one parent
      // per indexed value.
      if (!lM.ml(item.EU("Parents"))) {
        for (int i = 0; i < item.ED("parents"); i++) {
          XGq parent = new XGq();
          parent.d(item.Eb("parents", i));
          this.o.B().Add(parent);
        }
      }

      if (!lM.ml(item.EU("LocalFile"))) {
        this.o.HJ(item.EU("LocalFile"));
      } else if (!lM.ml(item.EU("FileData"))) {
        if (item.EU("Encoding").Equals("NONE")) {
          this.o.B(Encoding.UTF8.GetBytes(item.EU("FileData")));
        } else if (item.EU("Encoding").Equals("BASE64")) {
          this.o.B(lM.Uj(item.EU("FileData")));
        }
      } else {
        throw XEC.d("Google Drive Exception", "You must specify either the LocalFile path or FileData.");
      }
      String id = "";
      try {
        this.K("UploadFile");
        id = this.o.Hi(item.EU("Title"));
      } finally {
        d();
      }
      if (!lM.ml(id)) {
        item.Ej("Success", "TRUE");
        item.Ej("Id", id);
      } else {
        item.Ej("Success", "FALSE");
      }
      item.kX();
    }
  }
}
