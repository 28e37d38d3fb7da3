/*
 * Lists, in a grid, the upload requests tied to one client form and lets the user add, edit and
 * delete them. The class extends MNElementList and supplies its protected overrides: CargarDatos
 * returns the rows, and Altas, ModificarElemento and EliminarElemento act on the selected request.
 * The rows come from the upload-request service, filtered by the form id given to the constructor.
 * The service also uses the instance and company that the public CargarDatos stores just before
 * building the grid. Add and edit open a dialog and reload the table only when the dialog returns
 * OK.
 */
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Modelo;
using Modelo.Entidades;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.FormulariosClientes
{
    public class pnlConfigSubidaArchivosFormulariosClientes : MNElementList
    {
        /// <summary>
        /// Column names shared by the grid definition and the row lookups. ListaIdDocumentos reads
        /// CAMPO_ID from every row, so the service result must contain that column.
        /// </summary>
        private const string CAMPO_ID = "id";
        private const string CAMPO_NOMBRE = "nombre";
        private const string CAMPO_COMENTARIO = "comentario";
        private int idFormularioCliente;

        private Modelo.Servicios.ServicioSolSubidaArchivosFormCli.ServicioSolSubidaArchivosFormCli servicio = new Modelo.Servicios.ServicioSolSubidaArchivosFormCli.ServicioSolSubidaArchivosFormCli();

        #region Propiedades

        private DataTable _dtDocumentos = null;
        /// <summary>
        /// The first call, or a call with true, queries the service again and clears the id list so
        /// that it is rebuilt from the new rows.
        /// </summary>
        private DataTable dtDocumentos(bool forzarConsulta = false)
        {
            if (_dtDocumentos == null | forzarConsulta)
            {
                _dtDocumentos = ObtenerDocumentos();
                _listaIdDocumentos = null;
            }
            return _dtDocumentos;
        }
        private List<int> _listaIdDocumentos = null;
        /// <summary>
        /// Built lazily from the cached table. Each id that parses as an int is added and the
        /// others are skipped. It reads _dtDocumentos directly, so it is empty until dtDocumentos
        /// has filled the cache.
        /// </summary>
        private List<int> ListaIdDocumentos
        {
            get
            {
                if (_listaIdDocumentos == null)
                {
                    _listaIdDocumentos = new List<int>();
                    if (_dtDocumentos != null && _dtDocumentos.Rows.Count > 0)
                    {
                        foreach (DataRow d in _dtDocumentos.Rows)
                        {
                            int id = -1;
                            if (int.TryParse(d[CAMPO_ID].ToString(), out id)) _listaIdDocumentos.Add(id);
                        }
                    }
                }
                return _listaIdDocumentos;
            }
        }
        #endregion

        /// <summary>
        /// Only the form id is fixed here; the instance and company arrive later through
        /// CargarDatos(string, int).
        /// </summary>
        public pnlConfigSubidaArchivosFormulariosClientes(int id, bool esAlta) : base()
        {
            InitializeComponent();
            idFormularioCliente = id;

            OpcionesConfiguracion();
        }

        /// <summary>
        /// No filters, an edit button, no main button and no primary-key validation. The top panel
        /// grows 12 pixels over its designer height, from 19 to 31, to hold the step title.
        /// </summary>
        private void OpcionesConfiguracion()
        {
            this.MostrarFiltros = EMostrarFiltros.Nunca;
            this.MostrarBotonModificar = true;
            this.PermiteModificar = true;
            this._ignorarValidacionPKs = true;
            this.MostrarBotonPrincipal = false;

            this.HabilitarPanelTopAlternativo = true;
            this.pnlTopExtra.Visible = true;
            this.pnlTopExtra.AutoSize = false;
            this.pnlTopExtra.Height = this.pnlTopExtra.Height + 12;
            this.pnlTopExtra.BackColor = Color.White;
            this.BackColor = Color.White;

            lblTitulo.Text = "8. Solicita la subida de documentos";

        }

        /// <summary>
        /// The base fields must be set before CrearRejilla, because the row queries read them.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa)
        {
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;

            CrearRejilla();
        }

        /// <summary>
        /// Defaults to -1, which ModificarElemento rejects through its idSolicitud &gt;= 0 check.
        /// </summary>
        private int IdTipoSeleccionado()
        {
            return this.getElementoGrid<int>(CAMPO_ID, -1);
        }

        /// <summary>
        /// Passes the columns, a relative folder for the stored files, the name field and fixed
        /// column sizing to the base overload.
        /// </summary>
        private void CrearRejilla()
        {
            //ruta en la que se guardan los ficheros relacionados con formularios clientes.
            string PATH_FORMULARIOS_GENERALES = @"FormulariosClientes\Solicitudes";

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridNumero("", CAMPO_ID, 5, false));
            columnas.Add(new ColumnaGridTexto("Nombre", CAMPO_NOMBRE, 200));
            columnas.Add(new ColumnaGridTexto("Comentario", CAMPO_COMENTARIO, 325));

            CrearRejilla(columnas, PATH_FORMULARIOS_GENERALES, CAMPO_NOMBRE, true, DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// The empty table is replaced by the service result, so a null from the service is passed
        /// on unchanged.
        /// </summary>
        private DataTable ObtenerDocumentos()
        {
            DataTable dtDoc = new DataTable();
            dtDoc = servicio.obtenerSolicitudesPorFormulario(_instancia, _numEmpresa, idFormularioCliente);
            return dtDoc;
        }

        /// <summary>
        /// True only when the id list is non-empty and a cached row matches both this form's
        /// idFormCli and the exact, case-sensitive name.
        /// </summary>
        private bool ExisteDocumento(string nombreArchivo)
        {
            bool bExiste = false;

            if (ListaIdDocumentos != null && ListaIdDocumentos.Count > 0)
            {
                bExiste = (dtDocumentos(false).AsEnumerable().Any(x => x.Field<int>("idFormCli") == idFormularioCliente && x.Field<string>(CAMPO_NOMBRE) == nombreArchivo));
            }

            return bExiste;
        }

        /// <summary>
        /// Queries the service every time instead of using the dtDocumentos cache.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            return ObtenerDocumentos();
        }

        /// <summary>
        /// The dialog creates the request for this form id, and CargarTabla(true) reloads the grid
        /// only on OK.
        /// </summary>
        protected override void Altas()
        {
            SolSubidaFormCli sol = new SolSubidaFormCli();
            Comun.Fichas.FormulariosClientes.frmSolicitudSubidaArchivos ficha = new Comun.Fichas.FormulariosClientes.frmSolicitudSubidaArchivos(_instancia, _numEmpresa, idFormularioCliente);
            if (ficha.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        /// <summary>
        /// Sends the selected id, or -1 when there is none, straight to the service.
        /// </summary>
        protected override void EliminarElemento()
        {
            int idSol = this.getElementoGrid<int>(CAMPO_ID, -1);
            servicio.eliminarSolicitud(_instancia, _numEmpresa, idSol);
        }

        /// <summary>
        /// Fetches the current request before opening the dialog. A negative id or a request that
        /// is not found leaves the grid as it is, and the using block disposes the dialog once it
        /// closes.
        /// </summary>
        protected override void ModificarElemento()
        {
            int idSolicitud = IdTipoSeleccionado();
            if (idSolicitud >= 0)
            {
                SolSubidaFormCli Solicitud = servicio.buscarSolicitud(_instancia, _numEmpresa, idSolicitud);

                if (Solicitud != null)
                {
                    using (Comun.Fichas.FormulariosClientes.frmSolicitudSubidaArchivos ficha = new Comun.Fichas.FormulariosClientes.frmSolicitudSubidaArchivos(_instancia, _numEmpresa, Solicitud))
                    {

                        if (ficha.ShowDialog() == DialogResult.OK) CargarTabla(true);
                    }
                }
            }
        }

        /// <summary>
        /// Left empty, so double-clicking a cell runs no action in this panel.
        /// </summary>
        protected override void GridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #region InitializeComponent
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private LabelMN lblTitulo;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitulo = new Controles.LabelMN();
            this.pnlTopExtra.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTopExtra.Controls.Add(this.lblTitulo);
            this.pnlTopExtra.Size = new System.Drawing.Size(784, 19);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 264);
            // 
            // pnlVistaRejilla
            // 
            this.pnlVistaRejilla.Location = new System.Drawing.Point(0, 19);
            this.pnlVistaRejilla.Size = new System.Drawing.Size(784, 328);
            // 
            // lblTitulo
            // 
            this.lblTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.campoTipoFicherocli = null;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.LlaveEtiexcel = null;
            this.lblTitulo.LlaveIni = null;
            this.lblTitulo.Location = new System.Drawing.Point(3, 3);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.SeccionIni = null;
            this.lblTitulo.Size = new System.Drawing.Size(165, 13);
            this.lblTitulo.TabIndex = 4;
            this.lblTitulo.TablaEtiexcel = null;
            this.lblTitulo.Text = "Solicita la subida de documentos:";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlConfigSubidaArchivosFormulariosClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "pnlConfigSubidaArchivosFormulariosClientes";
            this.pnlTopExtra.ResumeLayout(false);
            this.pnlTopExtra.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
