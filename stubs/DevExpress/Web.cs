// Stand-in for DevExpress: DevExpress.Web (a file posted to a web upload control).
using System.IO;

namespace DevExpress.Web
{
    public class UploadedFile
    {
        public string FileName { get; set; }
        public Stream FileContent { get; set; }
    }
}
