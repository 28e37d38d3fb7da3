using Herramienta_Documentacion_OneDrive.Utilidades;
using Xunit;

namespace HerramientaDocumentacionOneDrive.Tests
{
    // The test command runs under a single-byte system code page (LANG=es_ES.ISO-8859-1), as on the users' machines.
    public class CadenasTests
    {
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void NuloOVacioDaCadenaVacia(string nombre)
        {
            Assert.Equal("", Cadenas.eliminarCaracteresUTF8NombreFichero(nombre));
        }

        [Fact]
        public void QuitaLoQueElCodigoDelSistemaNoCodificaYRecorta()
        {
            Assert.Equal("Informe final.pdf", Cadenas.eliminarCaracteresUTF8NombreFichero("  Informe\u4E2D\u6587 final.pdf\u2003 "));
        }
    }
}
