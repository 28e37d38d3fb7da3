using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.DocManager;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A file added to a case file's documents: the operator logs in, the document manager opens on the seeded
    /// case file (new frmPrincipal(inumexp, iyear), as Documentacion's start makes it), the Altas button's menu
    /// "Importar Adjuntos" asks for the file, the file the test wrote is chosen in the open dialog and the
    /// program copies it into the case file's folder and records it in Expadjun, and the manager's own list of the
    /// case file's documents shows it. (The capture pop-up,
    /// frmPopUpNuevoDocumento, is reached only through the capture folder's watcher, which under Mono stops at
    /// the Shell32 known-folder call, or with automatic capture on, at the clipboard monitor's user32 call.)
    /// </summary>
    [Collection("SqlServer")]
    public class DocumentosTests : IDisposable
    {
        private const int INUMEXP = 7401;
        private const int IYEAR = 2025;
        private const int ICODCLI = 7401;
        private const string TIPO_DIALOGO = "System.Windows.Forms.CommonDialog+DialogForm";

        private readonly string empresa;
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "documentos_tests_" + Guid.NewGuid().ToString("N"));

        public DocumentosTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, ICODCLI, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI), new Parametro(DbType.String, "snombrecli", "Pilar Roca"), new Parametro(DbType.Int32, "tipobd", 0) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM Expadjun WHERE INumExp = @inumexp AND IYear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM expedien WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO expedien (inumexp, iyear, expediente, descripcion, codcliente, dfechaalta) VALUES (@inumexp, @iyear, @expediente, @descripcion, @codcliente, @dfechaalta)",
                new List<Parametro>
                {
                    new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR), new Parametro(DbType.Int32, "expediente", 31),
                    new Parametro(DbType.String, "descripcion", "Desahucio por impago"), new Parametro(DbType.Int32, "codcliente", ICODCLI),
                    new Parametro(DbType.DateTime, "dfechaalta", new DateTime(2025, 5, 6))
                });
            Directory.CreateDirectory(carpeta);
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(carpeta, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void ElFicheroImportadoQuedaEntreLosDocumentosDelExpediente()
        {
            const string CONTENIDO = "Contrato de arrendamiento de la vivienda de la calle Mayor, 3";
            string fichero = Path.Combine(carpeta, "Contrato de arrendamiento.txt");
            File.WriteAllText(fichero, CONTENIDO);
            var conductor = new Conductor();
            bool enviado = false, pedido = false, elegido = false, cerrado = false;
            List<string> listados = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal(INUMEXP, IYEAR)), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal ventana && !pedido)
                {
                    pedido = true;
                    ToolStripItem importar = Conductor.Control<Button>(ventana, "btnAltas").ContextMenuStrip.Items.Find("mnuImportar", true).Single();
                    ventana.BeginInvoke(new Action(importar.PerformClick));
                }
                else if (f.GetType().FullName == TIPO_DIALOGO && !elegido)
                {
                    // The open dialog's file name box: the file is typed there and the dialog's Open pressed.
                    elegido = true;
                    f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fichero;
                    f.BeginInvoke(new Action(((Button)f.AcceptButton).PerformClick));
                }
                else if (f is frmPrincipal principal && elegido && !cerrado && f.Enabled && !Application.OpenForms.Cast<Form>().Any(o => o.Modal))
                {
                    // The manager's own list of the case file's documents, as its grid shows it.
                    cerrado = true;
                    listados = Conductor.Control<DataGridView>(principal, "gridTodos").Rows.Cast<DataGridViewRow>()
                        .Select(r => r.DataBoundItem).OfType<DataRowView>().Select(r => r["titulo"] as string).ToList();
                    f.BeginInvoke(new Action(f.Close));
                }
            }, 120);

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(cerrado);
            DataTable adjuntos = FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT Fecha, Imagen, Descripcion FROM Expadjun WHERE INumExp = @inumexp AND IYear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            DataRow adjunto = Assert.Single(adjuntos.Rows.Cast<DataRow>());
            Assert.Equal("Contrato de arrendamiento", adjunto["Descripcion"]);
            Assert.Equal(DateTime.Today, adjunto["Fecha"]);
            string imagen = (string)adjunto["Imagen"];
            string subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(null, 1, INUMEXP, IYEAR);
            Assert.StartsWith(subdirectorio, imagen);
            Assert.EndsWith("Contrato de arrendamiento.txt", imagen);
            string documentos = ObtenerConfiguracion.directorio(null, 1, ObtenerConfiguracion.tipoDirectorio.Comunes, ObtenerConfiguracion.TipoRutaDefecto(null));
            Assert.Equal(CONTENIDO, File.ReadAllText(documentos + imagen));
            Assert.Contains("Contrato de arrendamiento", listados);
        }
    }
}
