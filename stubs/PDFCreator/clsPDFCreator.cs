// Stand-in for the PDFCreator COM objects (clsPDFCreator, clsPDFCreatorOptions). The program is
// reached through its COM class id, which does not exist on this machine; these types only carry
// the members that the parts set and call.
namespace PDFCreator
{
    public class clsPDFCreatorOptions
    {
        public int UseAutosave { get; set; }

        public int UseAutosaveDirectory { get; set; }

        public string AutosaveDirectory { get; set; }

        public int AutosaveFormat { get; set; }

        public string AutosaveFilename { get; set; }
    }

    public class clsPDFCreator
    {
        public clsPDFCreatorOptions cOptions { get; set; } = new clsPDFCreatorOptions();

        public string cDefaultPrinter { get; set; }

        public bool cPrinterStop { get; set; }

        public int cCountOfPrintjobs { get; private set; }

        public bool cStart(string Params = "", bool ForceInitialize = false) => false;

        public void cClearCache() { }

        public void cPrintFile(string FileName) { }

        public void cCombineAll() { }

        public bool cClose() => true;
    }
}
