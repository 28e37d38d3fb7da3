using System.IO;
using Modelo.Configuracion;
using Xunit;

namespace Modelo.Tests
{
    public class ConfiguracionTests
    {
        /// <summary>
        /// etiquetas.ini repeats a key in several sections (one per kind of record): a value is read from its own
        /// section, headings and keys ignoring case, and a missing key, section or file gives "".
        /// </summary>
        [Fact]
        public void UnValorDelIniSeLeeDeSuSeccion()
        {
            string ini = Path.GetTempFileName();
            File.WriteAllLines(ini, new[] { "[FormCliPral]", "CliAmpliada=Cliente", "[FormPacientes]", "cliampliada = Paciente " });
            var fichero = new IniFile(ini);

            Assert.Equal("Paciente", fichero.IniReadValue("formpacientes", "CliAmpliada"));
            Assert.Equal("Cliente", fichero.IniReadValue("FormCliPral", "CliAmpliada"));
            Assert.Equal("", fichero.IniReadValue("FormPacientes", "CliPestaña1"));
            Assert.Equal("", fichero.IniReadValue("FormOtros", "CliAmpliada"));
            File.Delete(ini);
            Assert.Equal("", fichero.IniReadValue("FormCliPral", "CliAmpliada"));
        }

        /// <summary>
        /// A new key written to a section that is not the last one in the file is read back from that section.
        /// </summary>
        [Fact]
        public void UnaLlaveNuevaSeEscribeEnSuSeccion()
        {
            string ini = Path.GetTempFileName();
            File.WriteAllLines(ini, new[] { "[FormCliPral]", "CliAmpliada=Cliente", "", "[FormPacientes]", "CliAmpliada=Paciente" });
            var fichero = new IniFile(ini);

            fichero.IniWriteValue("FormCliPral", "CliTitulo", "Datos");

            Assert.Equal("Datos", fichero.IniReadValue("FormCliPral", "CliTitulo"));
            Assert.Equal("", fichero.IniReadValue("FormPacientes", "CliTitulo"));
            Assert.Equal("Paciente", fichero.IniReadValue("FormPacientes", "CliAmpliada"));
            File.Delete(ini);
        }
    }
}
