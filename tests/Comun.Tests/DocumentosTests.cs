using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.DocManager;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Tests;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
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
        private const string TIPO_MENSAJE = "System.Windows.Forms.MessageBox+MessageBoxForm";

        private readonly string empresa;
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "documentos_tests_" + Guid.NewGuid().ToString("N"));

        public DocumentosTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, ICODCLI, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI), new Parametro(DbType.String, "snombrecli", "Pilar Roca"), new Parametro(DbType.Int32, "tipobd", 0) });
            // The stand-in gives the next document a deleted one's idAdjun: the properties of the case file's documents
            // go with them, and so do its folders.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM propiedadesAdjun WHERE idTablaOrigen = 1 AND idAdjunOrigen IN (SELECT idAdjun FROM Expadjun WHERE INumExp = @inumexp AND IYear = @iyear)",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM carpetasDoc WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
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
            // The company imports folders (Altas > Importar Carpeta): the manager shows the Carpeta column and the Carpetas search.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bimportarcarpetas = 1", new List<Parametro>());
            Directory.CreateDirectory(carpeta);
        }

        public void Dispose()
        {
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bimportarcarpetas = 0", new List<Parametro>());
            try
            {
                Directory.Delete(carpeta, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// With folders imported (config's bimportarcarpetas), a file imported with Altas > Importar Adjuntos, then two
        /// folders with Altas > Importar Carpeta, the first with two files and a subfolder with one file: each document
        /// lists its folder in the Carpeta column; after Refrescar the Carpetas search offers the folders and each one
        /// leaves only its own documents; both folders stand under the case file's master folder ("Todos").
        /// </summary>
        [Fact]
        public void ElFicheroImportadoQuedaEntreLosDocumentosDelExpediente()
        {
            const string CONTENIDO = "Contrato de arrendamiento de la vivienda de la calle Mayor, 3";
            string fichero = Path.Combine(carpeta, "Contrato de arrendamiento.txt");
            File.WriteAllText(fichero, CONTENIDO);
            string pericial = Path.Combine(carpeta, "Pericial Ribera"), recurso = Path.Combine(carpeta, "Recurso");
            Directory.CreateDirectory(Path.Combine(pericial, "Contrato obra"));
            Directory.CreateDirectory(recurso);
            File.WriteAllText(Path.Combine(pericial, "Informe pericial.txt"), "Informe");
            File.WriteAllText(Path.Combine(pericial, "Presupuesto de reparacion.txt"), "Presupuesto");
            File.WriteAllText(Path.Combine(pericial, "Contrato obra", "Contrato de obra.txt"), "Contrato");
            File.WriteAllText(Path.Combine(recurso, "Escrito de recurso.txt"), "Recurso");
            string[] carpetas = { pericial, recurso };
            var conductor = new Conductor();
            bool enviado = false, pedido = false, elegido = false, recargar = false, refrescado = false, cerrado = false;
            int pedidas = 0, elegidas = 0, importadas = 0;
            var aceptadas = new HashSet<Form>();
            List<string> listados = null;
            Dictionary<string, string> carpetaDe = null;
            var buscados = new Dictionary<string, List<string>>();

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
                else if (f.GetType().FullName == TIPO_DIALOGO && !f.Controls.OfType<TreeView>().Any() && !elegido)
                {
                    // The open dialog's file name box: the file is typed there and the dialog's Open pressed.
                    elegido = true;
                    f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fichero;
                    f.BeginInvoke(new Action(((Button)f.AcceptButton).PerformClick));
                }
                else if (f is frmPrincipal siguiente && elegido && pedidas == importadas && pedidas < carpetas.Length && Libre(f))
                {
                    pedidas++;
                    ToolStripItem importar = Conductor.Control<Button>(siguiente, "btnAltas").ContextMenuStrip.Items.Find("mnuImportarCarpeta", true).Single();
                    siguiente.BeginInvoke(new Action(() => Hacer(conductor, importar.PerformClick, () => importadas++)));
                }
                else if (f.GetType().FullName == TIPO_DIALOGO && f.Controls.OfType<TreeView>().Any() && elegidas < pedidas)
                    ElegirCarpeta(f, carpetas[elegidas++]);
                else if (f is Expedientes.Pestañas.frmSeleccionCarpeta && aceptadas.Add(f))
                    // The case file's folder, offered, is kept.
                    conductor.Pulsar(f, "btnAceptar");
                else if (f is frmPrincipal recargada && importadas == carpetas.Length && !recargar && Libre(f))
                {
                    // Refrescar (a picture clicked) builds the quick search's lists again.
                    recargar = true;
                    PictureBox refrescar = Conductor.Control<PictureBox>(recargada, "btnRecargar");
                    f.BeginInvoke(new Action(() => Hacer(conductor,
                        () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(refrescar, new object[] { EventArgs.Empty }),
                        () => refrescado = true)));
                }
                else if (f is frmPrincipal principal && refrescado && !cerrado && Libre(f))
                {
                    // The manager's own list of the case file's documents, as its grid shows it, and its Carpetas search.
                    cerrado = true;
                    Hacer(conductor, () =>
                    {
                        listados = Nombres(principal, "titulo");
                        DataGridView rejilla = Conductor.Control<DataGridView>(principal, "gridTodos");
                        DataGridViewColumn columna = rejilla.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Carpeta" && c.Visible);
                        carpetaDe = rejilla.Rows.Cast<DataGridViewRow>().Where(r => r.DataBoundItem is DataRowView)
                            .ToDictionary(r => (string)((DataRowView)r.DataBoundItem)["nombreReal"], r => r.Cells[columna.Index].Value as string);
                        pnlFiltro filtro = principal.Controls.Find("pnlFiltro", true).OfType<pnlFiltro>().First(p => p.Visible);
                        var nombres = (ComboBox)((Controles.MNCampo)filtro.Controls.Find("cmbFiltro", true).Single()).CampoCombo;
                        var valores = (ComboBox)((Controles.MNCampo)filtro.Controls.Find("cmbFiltroClaveValor", true).Single()).CampoCombo;
                        int anterior = nombres.SelectedIndex;
                        nombres.SelectedItem = nombres.Items.Cast<Comun.Auxiliar.FiltroDataTable>().Single(i => i.Texto == "Carpetas");
                        foreach (KeyValuePair<object, string> valor in valores.Items.Cast<KeyValuePair<object, string>>().ToList())
                        {
                            valores.SelectedItem = valor;
                            buscados[valor.Value] = Nombres(principal, "nombreReal");
                        }
                        // The search as it was, for the next opening.
                        valores.SelectedIndex = 0;
                        nombres.SelectedIndex = anterior;
                    });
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
            DataRow adjunto = Assert.Single(adjuntos.Rows.Cast<DataRow>(), r => (string)r["Descripcion"] == "Contrato de arrendamiento");
            Assert.Equal(DateTime.Today, adjunto["Fecha"]);
            string imagen = (string)adjunto["Imagen"];
            string subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(null, 1, INUMEXP, IYEAR);
            Assert.StartsWith(subdirectorio, imagen);
            Assert.EndsWith("Contrato de arrendamiento.txt", imagen);
            string documentos = ObtenerConfiguracion.directorio(null, 1, ObtenerConfiguracion.tipoDirectorio.Comunes, ObtenerConfiguracion.TipoRutaDefecto(null));
            Assert.Equal(CONTENIDO, File.ReadAllText(documentos + imagen));
            Assert.Contains("Contrato de arrendamiento", listados);
            Assert.Equal(5, adjuntos.Rows.Count);
            Assert.Equal(new Dictionary<string, string>
            {
                { "Contrato de arrendamiento", "Sin Archivar" }, { "Informe pericial", "Pericial Ribera" }, { "Presupuesto de reparacion", "Pericial Ribera" },
                { "Contrato de obra", "Contrato obra" }, { "Escrito de recurso", "Recurso" }
            }, carpetaDe);
            Assert.Equal(new[] { "Todas", "Todos\\Pericial Ribera", "Pericial Ribera\\Contrato obra", "Todos\\Recurso" }.OrderBy(n => n), buscados.Keys.OrderBy(n => n));
            Assert.Equal(5, buscados["Todas"].Count);
            Assert.Equal(new[] { "Informe pericial", "Presupuesto de reparacion" }, buscados["Todos\\Pericial Ribera"].OrderBy(n => n));
            Assert.Equal(new[] { "Contrato de obra" }, buscados["Pericial Ribera\\Contrato obra"]);
            Assert.Equal(new[] { "Escrito de recurso" }, buscados["Todos\\Recurso"]);
        }

        /// <summary>
        /// In the folder dialog (Mono's: Desktop > My Computer > the disk > its folders) the user opens the folders down
        /// to the given one, picks it and presses OK.
        /// </summary>
        private static void ElegirCarpeta(Form dialogo, string ruta)
        {
            TreeView arbol = dialogo.Controls.OfType<TreeView>().Single();
            string[] partes = ruta.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            TreeNode nodo = arbol.Nodes[0];
            nodo.Expand();
            nodo = nodo.Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
            nodo.Expand();
            // The disk that holds the file system's root, whatever its name.
            nodo = nodo.Nodes.Cast<TreeNode>().First(n =>
            {
                n.Expand();
                return n.Nodes.Cast<TreeNode>().Any(h => h.Text == partes[0]);
            });
            foreach (string parte in partes)
            {
                nodo.Expand();
                nodo = nodo.Nodes.Cast<TreeNode>().Single(n => n.Text == parte);
            }
            arbol.SelectedNode = nodo;
            dialogo.BeginInvoke(new Action(((Button)dialogo.AcceptButton).PerformClick));
        }

        /// <summary>
        /// A document of the case file as the program keeps one: the file in the case file's folder under the documents
        /// folder, and its Expadjun row with the path relative to the documents folder. Gives the file's full path.
        /// </summary>
        private string Adjuntar(string nombre, int linea, Action<string> escribir)
        {
            string documentos = ObtenerConfiguracion.directorio(null, 1, ObtenerConfiguracion.tipoDirectorio.Comunes, ObtenerConfiguracion.TipoRutaDefecto(null));
            string imagen = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(null, 1, INUMEXP, IYEAR) + nombre;
            Directory.CreateDirectory(Path.GetDirectoryName(documentos + imagen));
            escribir(documentos + imagen);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO Expadjun (INumExp, IYear, Fecha, Linea, Imagen, Descripcion) VALUES (@inumexp, @iyear, @fecha, @linea, @imagen, @descripcion)",
                new List<Parametro>
                {
                    new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR), new Parametro(DbType.DateTime, "fecha", DateTime.Today),
                    new Parametro(DbType.Int32, "linea", linea), new Parametro(DbType.String, "imagen", imagen), new Parametro(DbType.String, "descripcion", Path.GetFileNameWithoutExtension(nombre))
                });
            return documentos + imagen;
        }

        private static List<string> Nombres(frmPrincipal ventana, string columna = "nombreReal")
        {
            return Conductor.Control<DataGridView>(ventana, "gridTodos").Rows.Cast<DataGridViewRow>()
                .Select(r => r.DataBoundItem).OfType<DataRowView>().Select(r => r[columna] as string).ToList();
        }

        /// <summary>The user picks the listed documents in the manager's list, the first one as the current row.</summary>
        private static void Seleccionar(frmPrincipal ventana)
        {
            DataGridView rejilla = Conductor.Control<DataGridView>(ventana, "gridTodos");
            rejilla.CurrentCell = rejilla.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            foreach (DataGridViewRow fila in rejilla.Rows)
                fila.Selected = true;
        }

        /// <summary>What the user does from the message loop; what it throws is kept (Mono keeps it from ThreadException).</summary>
        private static void Hacer(Conductor conductor, Action accion, Action despues = null)
        {
            try
            {
                accion();
            }
            catch (Exception e)
            {
                conductor.Errores.Add(e);
            }
            despues?.Invoke();
        }

        private static bool Libre(Form ventana)
        {
            return ventana.Enabled && !Application.OpenForms.Cast<Form>().Any(o => o.Modal);
        }

        /// <summary>
        /// The manager opened on the case file lists its document by name; the user picks it, presses Baja and answers
        /// Yes: the row leaves the list and Expadjun, and the file is deleted.
        /// </summary>
        [Fact]
        public void LaBajaQuitaElDocumentoDeLaListaYSuFichero()
        {
            string fichero = Adjuntar("Requerimiento de pago.txt", 1, r => File.WriteAllText(r, "Requerimiento de pago de las rentas de marzo"));
            var conductor = new Conductor();
            bool enviado = false, pedido = false, dadoDeBaja = false, cerrado = false;
            string pregunta = null;
            List<string> antes = null, despues = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal(INUMEXP, IYEAR)), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal ventana && !pedido && Libre(f))
                {
                    pedido = true;
                    antes = Nombres(ventana);
                    ventana.BeginInvoke(new Action(() => Hacer(conductor, () =>
                    {
                        Seleccionar(ventana);
                        // The program asks before removing; the user answers Yes (the conductor answers every other
                        // message with OK). Posted before the click, this runs at the question's first message.
                        ventana.BeginInvoke(new Action(() => Hacer(conductor, () =>
                        {
                            Form mensaje = Application.OpenForms.Cast<Form>().Single(o => o.GetType().FullName == TIPO_MENSAJE && o.Visible);
                            pregunta = (string)mensaje.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mensaje);
                            mensaje.DialogResult = DialogResult.Yes;
                        })));
                        Conductor.Control<Button>(ventana, "btnBajas").PerformClick();
                    }, () => dadoDeBaja = true)));
                }
                else if (f is frmPrincipal principal && dadoDeBaja && !cerrado && Libre(f))
                {
                    cerrado = true;
                    despues = Nombres(principal);
                    f.BeginInvoke(new Action(f.Close));
                }
            }, 120);

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(cerrado);
            Assert.Equal("¿Estás seguro de que deseas eliminar los elementos seleccionados?", pregunta);
            Assert.Equal(new[] { "Requerimiento de pago" }, antes);
            Assert.Empty(despues);
            Assert.False(File.Exists(fichero));
            Assert.Empty(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT Imagen FROM Expadjun WHERE INumExp = @inumexp AND IYear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) }).Rows);
        }

        /// <summary>
        /// Two PDFs of the case file (3 and 2 pages) picked, Herramientas PDF > Unificar, the order kept and the name
        /// given: a new PDF holding the 5 pages is stored in the case file's folder, recorded by its relative path and listed.
        /// </summary>
        [Fact]
        public void UnificarDosPdfsAnadeUnPdfConTodasSusPaginas()
        {
            Action<string> pdf(int paginas) => r =>
            {
                using (var documento = new PdfDocument())
                {
                    for (int i = 0; i < paginas; i++)
                        documento.AddPage();
                    documento.Save(r);
                }
            };
            Adjuntar("Demanda.pdf", 1, pdf(3));
            Adjuntar("Poder general.pdf", 2, pdf(2));
            var conductor = new Conductor();
            bool enviado = false, pedido = false, ordenado = false, nombrado = false, unificado = false, cerrado = false;
            List<string> listados = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal(INUMEXP, IYEAR)), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal ventana && !pedido && Libre(f))
                {
                    // Both documents picked, then Herramientas PDF > Unificar.
                    pedido = true;
                    ToolStripItem unificar = Conductor.Control<Button>(ventana, "btnHerramientasPdf").ContextMenuStrip.Items.Find("mnuUnificar", true).Single();
                    ventana.BeginInvoke(new Action(() => Hacer(conductor, () =>
                    {
                        Seleccionar(ventana);
                        unificar.PerformClick();
                    }, () => unificado = true)));
                }
                else if (f is Seleccion.frmOrdenSeleccion<string> && !ordenado)
                {
                    // The order asked for is kept.
                    ordenado = true;
                    conductor.Pulsar(f, "btnAceptar");
                }
                else if (f is Correo.Forms.Principal.frmPopUpSeleccionarTexto && !nombrado)
                {
                    nombrado = true;
                    f.Controls.OfType<TextBox>().Single().Text = "Escritos unidos";
                    f.BeginInvoke(new Action(((Button)f.AcceptButton).PerformClick));
                }
                else if (f is frmPrincipal principal && unificado && !cerrado && Libre(f))
                {
                    cerrado = true;
                    listados = Nombres(principal);
                    f.BeginInvoke(new Action(f.Close));
                }
            }, 120);

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // Previewing a PDF, the program asks for Adobe Reader, which this machine lacks.
            Assert.All(conductor.Mensajes, m => Assert.StartsWith("Adobe Acrobat Reader no está instalado", m));
            Assert.False(conductor.Agotado);
            Assert.True(ordenado && nombrado && cerrado);
            DataTable adjuntos = FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT Imagen FROM Expadjun WHERE INumExp = @inumexp AND IYear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", INUMEXP), new Parametro(DbType.Int32, "iyear", IYEAR) });
            string subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(null, 1, INUMEXP, IYEAR);
            string imagen = Assert.Single(adjuntos.Rows.Cast<DataRow>().Select(r => (string)r["Imagen"]),
                i => i != subdirectorio + "Demanda.pdf" && i != subdirectorio + "Poder general.pdf");
            // Stored as the other documents are, by its path in the case file's folder.
            Assert.StartsWith(subdirectorio + "Escritos unidos", imagen);
            Assert.EndsWith(".pdf", imagen);
            string documentos = ObtenerConfiguracion.directorio(null, 1, ObtenerConfiguracion.tipoDirectorio.Comunes, ObtenerConfiguracion.TipoRutaDefecto(null));
            using (PdfDocument unido = PdfReader.Open(documentos + imagen, PdfDocumentOpenMode.Import))
                Assert.Equal(5, unido.PageCount);
            Assert.Equal(new[] { "Demanda", Path.GetFileNameWithoutExtension(imagen), "Poder general" }.OrderBy(n => n), listados.OrderBy(n => n));
        }

        /// <summary>
        /// A PDF of the case file picked, Herramientas PDF > Cifrar Adjunto > Cifrar con Nueva Contraseña and a password
        /// given: the program reports it encrypted, and the file can't be opened without the password and opens with it.
        /// </summary>
        [Fact]
        public void CifrarConNuevaContrasenaCifraElPdf()
        {
            string fichero = Adjuntar("Demanda.pdf", 1, r =>
            {
                using (var documento = new PdfDocument())
                {
                    documento.AddPage();
                    documento.Save(r);
                }
            });
            var conductor = new Conductor();
            bool enviado = false, pedido = false, escrita = false, cifrado = false, cerrado = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal(INUMEXP, IYEAR)), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal ventana && !pedido && Libre(f))
                {
                    pedido = true;
                    var menu = (ToolStripMenuItem)Conductor.Control<Button>(ventana, "btnHerramientasPdf").ContextMenuStrip.Items["mnuCifrar"];
                    ToolStripItem cifrar = menu.DropDownItems["mnuCifradoPass"];
                    ventana.BeginInvoke(new Action(() => Hacer(conductor, () =>
                    {
                        Seleccionar(ventana);
                        cifrar.PerformClick();
                    }, () => cifrado = true)));
                }
                else if (f is Correo.Forms.Principal.frmPopUpSeleccionarTexto && !escrita)
                {
                    escrita = true;
                    f.Controls.OfType<TextBox>().Single().Text = "Clave-2026";
                    f.BeginInvoke(new Action(((Button)f.AcceptButton).PerformClick));
                }
                else if (f is frmPrincipal principal && cifrado && !cerrado && Libre(f))
                {
                    cerrado = true;
                    f.BeginInvoke(new Action(f.Close));
                }
            }, 120);

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.False(conductor.Agotado);
            Assert.True(escrita && cerrado);
            Assert.Contains("Fichero Demanda cifrado con éxito", conductor.Mensajes);
            Assert.Throws<PdfReaderException>(() => PdfReader.Open(fichero, PdfDocumentOpenMode.Import).Dispose());
            using (PdfDocument abierto = PdfReader.Open(fichero, "Clave-2026", PdfDocumentOpenMode.Import))
                Assert.Equal(1, abierto.PageCount);
        }

        /// <summary>
        /// A spreadsheet of the case file (.csv, a format that can be neither converted to PDF nor encrypted as it is)
        /// picked, Herramientas PDF > Cifrar Adjunto > Cifrar con Nueva Contraseña and a password given; asked whether to
        /// compress it in a .rar and encrypt that, the user answers No: the program reports it not encrypted, and the
        /// user's file is still in the case file's folder with its content.
        /// </summary>
        [Fact]
        public void CifrarUnFormatoNoValidoSinComprimirloConservaElFichero()
        {
            const string CONTENIDO = "Mes;Renta\r\nEnero;650\r\nFebrero;650\r\nMarzo;650\r\n";
            string fichero = Adjuntar("Liquidacion de rentas.csv", 1, r => File.WriteAllText(r, CONTENIDO));
            const string PREGUNTA = "El documento Liquidacion de rentas.csv no tiene un formato válido. ¿Deseas comprimirlo en .rar y cifrarlo?";
            var conductor = new Conductor { Respuesta = texto => texto == PREGUNTA ? DialogResult.No : DialogResult.OK };
            bool enviado = false, pedido = false, escrita = false, cifrado = false, cerrado = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal(INUMEXP, IYEAR)), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal ventana && !pedido && Libre(f))
                {
                    pedido = true;
                    var menu = (ToolStripMenuItem)Conductor.Control<Button>(ventana, "btnHerramientasPdf").ContextMenuStrip.Items["mnuCifrar"];
                    ToolStripItem cifrar = menu.DropDownItems["mnuCifradoPass"];
                    ventana.BeginInvoke(new Action(() => Hacer(conductor, () =>
                    {
                        Seleccionar(ventana);
                        cifrar.PerformClick();
                    }, () => cifrado = true)));
                }
                else if (f is Correo.Forms.Principal.frmPopUpSeleccionarTexto && !escrita)
                {
                    escrita = true;
                    f.Controls.OfType<TextBox>().Single().Text = "Clave-2026";
                    f.BeginInvoke(new Action(((Button)f.AcceptButton).PerformClick));
                }
                else if (f is frmPrincipal principal && cifrado && !cerrado && Libre(f))
                {
                    cerrado = true;
                    f.BeginInvoke(new Action(f.Close));
                }
            }, 120);

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.False(conductor.Agotado);
            Assert.True(escrita && cerrado);
            Assert.Equal(new[] { PREGUNTA, "El fichero Liquidacion de rentas no se ha cifrado correctamente" }, conductor.Mensajes);
            Assert.True(File.Exists(fichero));
            Assert.Equal(CONTENIDO, File.ReadAllText(fichero));
        }

        /// <summary>Reading the send to LexNET when no block was left: the error is shown and an empty send comes back.</summary>
        [Fact]
        public void LeerElEnvioALexnetSinBloqueMuestraElErrorYDevuelveUnEnvioVacio()
        {
            var conductor = new Conductor();
            var recibido = new Comun.Auxiliar.EnviarDatosLexnet.EnviarEscrito { operador = -1 };

            conductor.Ejecutar(() => recibido = Comun.Auxiliar.EnviarDatosLexnet.recibirEnviarEscrito(), f => { });

            Assert.StartsWith("Failed Named MMF: ", Assert.Single(conductor.Mensajes));
            Assert.Equal(0, recibido.operador);
            Assert.Null(recibido.nombreArchivo);
        }
    }
}
