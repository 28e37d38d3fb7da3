using Comun.Facturas.Clases;
using Comun.Facturas.Forms.Libros;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GestorConsultas.Auxiliar;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmImprimirLibroFact : Form
    {
        #region Constantes del formulario
        private const string TITULO_PROVSUP = "Libro Provisiones/Suplidos";
        private const string TITULO_INGRESOS = "Libro Ingresos/Facturas Emitidas";
        private const string TITULO_GASTOS= "Libro Gastos";

        // Textos de los comboBox.
        private const string EXCEL = "Excel";
        private const string WORD = "Word";
        private const string PDF = "PDF";

        // Mensajes de error.
        private const string NO_DATOS = "No existen cuentas en el periodo seleccionado.";
        private const string NO_DATOS_USUARIO = "No existen cuentas para este usuario en el periodo seleccionado.";
        #endregion

        #region Campos del formulario
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        /// <summary>
        /// These values are read once when the form is created. _nomEmpresa is null when
        /// buscarEmpresa returns null.
        /// </summary>
        private string _nomEmpresa = ServicioComun.buscarEmpresa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa)?.snombreprocu;

        private int? subusu = null;

        private readonly AuxFacturacion.TipoLibroFact tipoLibro;

        // Diccionario que nos traducirá entre lo que haya seleccionado el usuario en el cmbTipoExportacion y un enumerado de DevExpress que se usará en 
        // la generación del reporte.
        private Dictionary<string, ExportFormat> tipoExportacion = new Dictionary<string, ExportFormat> {
            {EXCEL, ExportFormat.Xlsx },
            {WORD, ExportFormat.Rtf },
            {PDF, ExportFormat.Pdf }
        };
        #endregion

        public frmImprimirLibroFact(AuxFacturacion.TipoLibroFact tipoLibro)
        {
            // Controls must exist before Inicializar runs, and tipoLibro must be set first because
            // Inicializar reads it for the title and the optional fields.
            InitializeComponent();
            this.tipoLibro = tipoLibro;
            Inicializar();
        }

        #region Métodos auxiliares

        private void Inicializar()
        {
            // Preparamos las fechas.
            mnDtDesde.CampoFecha.DateTime = new DateTime(DateTime.Today.Year, 1, 1);
            mnDtDesde.CampoFecha.AllowNull = false;
            mnDtHasta.CampoFecha.DateTime = new DateTime(DateTime.Today.Year, 12, 31);
            mnDtHasta.CampoFecha.AllowNull = false;

            // Activamos por defecto el listado de todos los usuarios y el orden por fecha.
            chkTodos.Checked = true;
            chkOrdenFecha.Checked = true;

            // Desactivamos el botón de seleccionar usuario y el campo usunombre.
            btnUsuario.Enabled = false;
            txtUsuario.Enabled = false;

            // Cargamos el comboBox con los tipos posibles de archivo.
            cmbTipoExportacion.Items.Add(EXCEL);
            cmbTipoExportacion.Items.Add(WORD);
            cmbTipoExportacion.Items.Add(PDF);
            cmbTipoExportacion.SelectedIndex = 0;

            // Para que, cuando cargue el formulario no tengade entrada el campo mnDtDesde.
            ActiveControl = label1;

            // Desactivamos lo que proceda.
            activarDesactivarUsuario();
            establecerTituloForm();
            ocultarCamposOpcionales();
        }

        /// <summary>
        /// Función que nos permite ocultar o hacer visibles aquellos
        /// campos que consideremos opcionales (dependiendo del tipo de libro).
        /// </summary>
        private void ocultarCamposOpcionales()
        {
            if (tipoLibro == AuxFacturacion.TipoLibroFact.Ingresos)
            {
                chkAgrupado.Visible = false;
                // The same 31 pixels come off the order panel, its container, the form and both
                // buttons' Y, so the buttons stay right under the shortened body.
                pnlOrden.Height -= 31;
                pnlCuerpo.Height -= 31;
                Height -= 31;
                btnAceptar.Location = new System.Drawing.Point(btnAceptar.Location.X, btnAceptar.Location.Y - 31);
                btnCancelar.Location = new System.Drawing.Point(btnCancelar.Location.X, btnCancelar.Location.Y - 31);
                // For Ingresos this option sorts by invoice number, but it is the same control and
                // still sends 0 as the order argument.
                chkOrdenExpedien.Text = "Ordenar por Nº de factura.";
            }
        }

        /// <summary>
        /// Esta función nos permite establecer el título que quiera el form en función del
        /// tipo de libro para el que sea.
        /// </summary>
        private void establecerTituloForm()
        {
            switch (tipoLibro)
            {
                case AuxFacturacion.TipoLibroFact.ProvisionesSuplidos:
                    this.Text = TITULO_PROVSUP;
                    break;
                case AuxFacturacion.TipoLibroFact.Ingresos:
                    this.Text = TITULO_INGRESOS;
                    break;
                case AuxFacturacion.TipoLibroFact.Gastos:
                    this.Text = TITULO_GASTOS;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Este método se encarga de activar o desactivar aquellos controles que
        /// estén estrechamente relacionados con la búsqueda de usuarios.
        /// </summary>
        private void activarDesactivarUsuario()
        {
            // El botón y la caja de textos contendrán unos datos debido a que queremos obtener los datos de un único 
            // usuario, o,
            // En caso contrario, estaremos obteniendo por todos los usuarios.
            btnUsuario.Enabled = txtUsuario.Enabled = chkSoloUno.Checked;
        }

        /// <summary>
        /// Función que nos muestra un cuadro de diálogo en el que comprobaremos la ruta en la que se guardará el libro.
        /// </summary>
        /// <returns>Ruta en la que se guardará el informe.</returns>
        /// <param name="nombreCandidato">Nombre por defecto que tendrá.</param>
        /// <param name="extension">Formato.</param>
        private string obtenerRuta(string nombreCandidato, string extension)
        {
            FolderBrowserDialog selector = new FolderBrowserDialog();
            string rutaFinal;
            string mensajeUsuario = "";
            int i = 1;

            selector.Description = "Selecciona una ubicación para guardar el libro.";

            if (selector.ShowDialog() != DialogResult.OK)
                return null;

            // Si el nombre por defecto ya existe (Libro.xlsx p.e.), 
            // Le ponemos un número o lo incrementamos
            // (1), (2), ..., (Boss battle!)...
            while (File.Exists(selector.SelectedPath + nombreCandidato + mensajeUsuario + extension))
            {
                mensajeUsuario = String.Format("({0})", i++);
            }

            rutaFinal = selector.SelectedPath + nombreCandidato + mensajeUsuario + extension;

            return rutaFinal;
        }

        // Comprueba que lo devuelto no está vacío y muestra un mensaje avisando de ello.
        // En ese caso, no seguirá con la generación del libro.
        private bool comprobarDatos(DataTable tabla)
        {
            if (tabla.Rows.Count == 0)
            {
                MessageBox.Show(chkSoloUno.Checked ? NO_DATOS_USUARIO : NO_DATOS,
                                "Información",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return false;
            }

            return true;
        }
        #endregion

        #region Eventos del formulario

        private void aceptar()
        {
            string rutaLibro = "";
            XtraReport libroFac = null;
            DataTable listadoFacturas = null;
            // The combo text is the dictionary key, so the items added in Inicializar and the
            // dictionary keys must stay identical. SelectedIndex is set to 0 there, so a selection
            // always exists here.
            ExportFormat tipoFichero = tipoExportacion[cmbTipoExportacion.SelectedItem.ToString()];

            // Comprobamos que la fecha "Desde" no es superior a "Hasta"...
            if (mnDtDesde.CampoFecha.DateTime > mnDtHasta.CampoFecha.DateTime)
            {
                MessageBox.Show("La fecha \"Desde\" no puede ser posterior a la fecha \"Hasta\".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            switch (tipoLibro)
            {
                case AuxFacturacion.TipoLibroFact.ProvisionesSuplidos:
                    // The last argument is 1 only when ordering by date. The file-number option
                    // and the grouped option both send 0.
                    listadoFacturas = ServicioFacturacion.obtenerLibroSuplidos(_instancia, _numEmpresa, mnDtDesde.CampoFecha.DateTime, mnDtHasta.CampoFecha.DateTime, subusu, chkOrdenFecha.Checked ? 1 : 0);
                    // An empty table shows a message and leaves the form open. No report is built
                    // and no path is asked for.
                    if (!comprobarDatos(listadoFacturas)) return;
                    // Grouping only applies to this book; for Ingresos the grouped option is
                    // hidden.
                    if (chkAgrupado.Checked)
                        libroFac = new LibroProvSupAgrupado(listadoFacturas, _nomEmpresa, mnDtDesde.CampoFecha.DateTime, mnDtHasta.CampoFecha.DateTime);
                    else
                        libroFac = new LibroProvSup(listadoFacturas, _nomEmpresa, mnDtDesde.CampoFecha.DateTime, mnDtHasta.CampoFecha.DateTime);
                    break;
                case AuxFacturacion.TipoLibroFact.Ingresos:
                    listadoFacturas = ServicioFacturacion.obtenerLibroIngresos(_instancia, _numEmpresa, AppContext.AppContext.ejercicio, false, mnDtDesde.CampoFecha.DateTime, mnDtHasta.CampoFecha.DateTime, subusu, chkOrdenFecha.Checked ? 1 : 0);
                    if (!comprobarDatos(listadoFacturas)) return;
                    libroFac = new LibroIngresos(listadoFacturas, _nomEmpresa, mnDtDesde.CampoFecha.DateTime, mnDtHasta.CampoFecha.DateTime);
                    break;
                case AuxFacturacion.TipoLibroFact.Gastos:
                    break;
                default:
                    return;
            }

            // Pedimos la ruta en la que se guardará el libro.
            rutaLibro = ExportTool.GetFileName(tipoFichero);

            // An empty or null path means no file was chosen, so the form stays open with its
            // settings.
            if (string.IsNullOrEmpty(rutaLibro))
                return;

            // The form closes only after the export call returns.
            ExportTool.ImprimirReporte(libroFac, false, tipoFichero, rutaLibro, true, true);
            Close();
        }

        #endregion

        #region Eventos del formulario
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            aceptar();
        }

        #endregion

        #region Eventos "usuario"

        private void btnUsuario_Click(object sender, EventArgs e)
        {
            var frmUsuarios = new frmUsuarios(_instancia, _numEmpresa);
            frmUsuarios.StartPosition = FormStartPosition.CenterParent;


            if (frmUsuarios.ShowDialog() == DialogResult.OK)
            {
                txtUsuario.Text = frmUsuarios.NombreUsuario;
                // Only the first entry of listaUsuarios is kept. subusu stays null until a user is
                // picked here.
                subusu = frmUsuarios.listaUsuarios[0];
            }
        }

        private void chkTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTodos.Checked)
            {
                subusu = null;
                txtUsuario.Text = "";
            }
            activarDesactivarUsuario();
        }

        private void chkSoloUno_CheckedChanged(object sender, EventArgs e)
        {
            activarDesactivarUsuario();
        }

        #endregion
    }
}
