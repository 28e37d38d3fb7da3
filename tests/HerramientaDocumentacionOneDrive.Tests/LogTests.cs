/*
 * Checks the Log class against a fresh temporary folder per test: file names per log type, one
 * timestamped line appended per call, and no writing when the folder is missing. Each test
 * instance creates its own GUID-named folder, and Dispose deletes it with everything inside.
 */
using System;
using System.IO;
using Herramienta_Documentacion_OneDrive.Utilidades;
using Xunit;

namespace HerramientaDocumentacionOneDrive.Tests
{
    public class LogTests : IDisposable
    {
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "logs_" + Guid.NewGuid().ToString("N"));

        public LogTests()
        {
            Directory.CreateDirectory(carpeta);
        }

        public void Dispose()
        {
            Directory.Delete(carpeta, true);
        }

        [Fact]
        public void ElNombreDelFicheroLlevaLaEtiquetaDeSuTipo()
        {
            Log log = new Log(carpeta);
            // Built with the MMMd format under the current culture and upper-cased, so the day's
            // files share one stem and differ only in the type suffix.
            string hoy = DateTime.Today.ToString("MMMd").ToUpper();
            Assert.Equal("Logs_HerramientaDocs_" + hoy + "_ERR.txt", log.FicheroError);
            Assert.Equal("Logs_HerramientaDocs_" + hoy + "_IGN.txt", log.FicheroIgnorados);
            Assert.Equal("Logs_HerramientaDocs_" + hoy + "_ADV.txt", log.FicheroAdvertencia);
            Assert.Equal("Logs_HerramientaDocs_" + hoy + ".txt", log.Fichero);
        }

        [Fact]
        public void AddLogAnadeUnaLineaConHoraAlFicheroDeSuTipo()
        {
            Log log = new Log(carpeta);
            log.AddLog("primero", Log.ETipoLog.Error);
            log.AddLog("segundo", Log.ETipoLog.Error);
            log.AddLog("hecho");

            string[] errores = File.ReadAllLines(Path.Combine(carpeta, log.FicheroError));
            Assert.Equal(2, errores.Length);
            // Each line is ">> " plus the time to the second, a colon and the message; a second
            // call appends rather than overwriting.
            Assert.Matches(@"^>> \d\d:\d\d:\d\d: primero$", errores[0]);
            Assert.EndsWith(": segundo", errores[1]);
            // A call without a type goes to the general file, and the warning file is created only
            // when something is logged to it.
            Assert.Single(File.ReadAllLines(Path.Combine(carpeta, log.Fichero)));
            Assert.False(File.Exists(Path.Combine(carpeta, log.FicheroAdvertencia)));
        }

        [Fact]
        public void SinCarpetaNoEscribeNada()
        {
            string falta = Path.Combine(carpeta, "no_existe");
            new Log(falta).AddLog("nada", Log.ETipoLog.Error);
            new Log("").AddLog("nada");
            // A missing folder is not created on demand, and nothing lands in the test folder
            // either.
            Assert.False(Directory.Exists(falta));
            Assert.Empty(Directory.GetFiles(carpeta));
        }
    }
}
