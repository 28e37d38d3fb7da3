/*
 * Lists the Word templates that are generated for signing when a given client form is completed,
 * and lets the user add or remove them. Each link is stored as a config value under
 * CONFIGVALORES_NOMBRE, with the form id in the "valor" column and the template id as text in
 * "valorstring". When the base list calls CargarDatos(), this class re-queries the config values,
 * keeps those of this form, turns them into template ids and asks the template service for those
 * templates. The public CargarDatos must run first, since it sets the instance, company and client
 * type that the queries and the template selector use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Configuracion;
using Comun.PlantillasWord;
using Comun.Visualizacion;
using Controles;
using Controles.Grid;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioClientes;
using Comun.PantillasWord;

namespace Comun.FormulariosClientes
{
    using static Modelo.Factorias.Servicios;
    public class pnlConfigDocumentosFormulariosClientes : MNElementList
    {
        /// <summary>
        /// The designer controls must exist before OpcionesConfiguracion adjusts the title label
        /// and top panel. For a new form (esAlta) the index button and the whole control are
        /// enabled explicitly.
        /// </summary>
        public pnlConfigDocumentosFormulariosClientes(int id, bool esAlta)
        {
            InitializeComponent();
            this.idFormularioCliente = id;
            OpcionesConfiguracion();

            if (esAlta)
            {
                this.btnIndex.Enabled = true;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Public so the form list can also delete a form's document links when it removes the
        /// form.
        /// </summary>
        public const string CONFIGVALORES_NOMBRE = "DocumentoFormulariosClientes";
        /// <summary>
        /// Config value column holding the client form id that a link belongs to.
        /// </summary>
        private const string CAMPO_VALOR = "valor";
        /// <summary>
        /// Config value column holding the linked template id as text; rows whose text doesn't
        /// parse as an int are skipped.
        /// </summary>
        private const string CAMPO_VALORSTRING = "valorstring";

        private const string CAMPO_ID = "id";
        private const string CAMPO_PLANTILLA = "plantilla";

        /// <summary>
        /// Client type that the template selector is filtered by; set by CargarDatos and
        /// TipobdChanged.
        /// </summary>
        ServicioClientes.tipoCliente tipobd;
        int idFormularioCliente;

        private LabelMN lblTitulo;
        private System.ComponentModel.IContainer components = null;

        #region "Datatables"

        private DataTable _dtDocumentos = null;

        /// <summary>
        /// Template ids derived from _dtDocumentos; set back to null whenever the table is
        /// re-queried so it gets rebuilt.
        /// </summary>
        private List<int> _listaIdDocumentos = null;


        /// <summary>
        /// Returns the cached filtered table, re-querying when there is none yet or when
        /// forzarConsulta is true.
        /// </summary>
        private DataTable dtDocumentos(bool forzarConsulta = false)
        {
            if (_dtDocumentos == null | forzarConsulta)
            {
                _dtDocumentos = FiltrarDocumentosPorId();
                _listaIdDocumentos = null;
            }
            return _dtDocumentos;
        }

        /// <summary>
        /// Built lazily from _dtDocumentos directly, not through dtDocumentos(), so it reflects
        /// whatever table was last loaded and is empty when none was. Example: valorstring values
        /// "12", "x" and "30" give [12, 30].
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
                        foreach(DataRow row in _dtDocumentos.Rows)
                        {
                            int id = -1;
                            if (int.TryParse(row[CAMPO_VALORSTRING].ToString(), out id))
                                _listaIdDocumentos.Add(id);
                        }
                    }

                }
                return _listaIdDocumentos;
            }
        }

        #endregion

        #region "Configuración general del control"
        
        private void OpcionesConfiguracion()
        {
            this.MostrarFiltros = MNElementList.EMostrarFiltros.Nunca;
            this.MostrarBotonModificar = false;
            this.PermiteModificar = false;
            _ignorarValidacionPKs = true;
            MostrarBotonPrincipal = false;

            HabilitarPanelTopAlternativo = true;
            this.pnlTopExtra.Visible = true;
            this.pnlTopExtra.AutoSize = false;
            // Makes room for the two-line explanatory text set just below.
            this.pnlTopExtra.Height += 20;
            this.pnlTopExtra.BackColor = Color.White;
            this.BackColor = Color.White;
            this.lblTitulo.Text = "   (Al terminar de cubrir el formulario se generarán los siguientes documentos para firmar. " + Environment.NewLine +
                "    Una vez se firmen se enviará una copia por correo)";
        }

        public void CargarDatos(string instancia, int numEmpresa, config configuracion, ServicioClientes.tipoCliente tipocliente)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _configuracion = configuracion;

            tipobd = tipocliente;
            CrearRejilla();
        }

        /// <summary>
        /// Clearing the cached template type makes tipoDePlantillaPredefinida recompute it from the
        /// new client type on its next use.
        /// </summary>
        public void TipobdChanged(ServicioClientes.tipoCliente tipocliente)
        {
            tipobd = tipocliente;
            _tipoDePlantillaPredefinida = tipoPlantillaPredef.Ninguna;
            this.Enabled = true;

        }

        private void CrearRejilla()
        {
            string rutaPlantillaConfig = "FormulariosClientes\\Documentos";

            List<IColumnaGrid> listaColumnas = new List<IColumnaGrid>
            {
                new ColumnaGridTexto(string.Empty, CAMPO_ID, 5, false),
                new ColumnaGridTexto("Nombre Plantilla", CAMPO_PLANTILLA, 525),
            };

            this.CrearRejilla(listaColumnas, rutaPlantillaConfig, CAMPO_PLANTILLA, true);
        }

        #endregion

        #region "Datatables"

        private tipoPlantillaPredef _tipoDePlantillaPredefinida = tipoPlantillaPredef.Ninguna;
        /// <summary>
        /// Ninguna doubles as "not computed yet": the value is derived from tipobd through the
        /// template service and cached, and if that derivation itself yields Ninguna it is
        /// recomputed on every access.
        /// </summary>
        private tipoPlantillaPredef tipoDePlantillaPredefinida
        {
            get
            {
                if (_tipoDePlantillaPredefinida == tipoPlantillaPredef.Ninguna)
                {
                    GestionPlantillasWord _gestionPlantillasWord = new GestionPlantillasWord();
                    tipoPlantilla _tipoPlantilla = ServicioPlantillas.GetTipoplantillaFromTipocliente(tipobd);
                    _tipoDePlantillaPredefinida = _gestionPlantillasWord.ObtenerTipoPlantillaPredefinida(_tipoPlantilla);
                }

                return _tipoDePlantillaPredefinida;
            }
        }

        #endregion

        #region "Datos"

        /// <summary>
        /// Forcing a fresh query also discards the id list, so ListaIdDocumentos is rebuilt from
        /// the new rows. With no rows or no parseable ids, an empty table is returned and the
        /// template service is not called.
        /// </summary>
        private DataTable ObtenerDocumentos()
        {
            DataTable resultado = new DataTable();
            if (dtDocumentos(true) != null && dtDocumentos(false).Rows.Count > 0 && this.ListaIdDocumentos != null && this.ListaIdDocumentos.Count > 0)
            {
                resultado = ServicioPlantillas.ObtenerPlantillas(_instancia, _numEmpresa, this.ListaIdDocumentos);
            }
            return resultado;
        }

        /// <summary>
        /// Loads the config values under CONFIGVALORES_NOMBRE and keeps only rows whose valor text
        /// equals this form's id; for form 7, only rows with valor "7" remain. Rows are removed
        /// from the end backwards so RemoveAt doesn't shift rows that are still to be checked.
        /// </summary>
        private DataTable FiltrarDocumentosPorId()
        {
            DataTable documentos = ServicioConfigValores.obtenerConfigValores(_instancia, _numEmpresa, CONFIGVALORES_NOMBRE);

            if (documentos != null && documentos.Rows.Count > 0)
            {
                for (int i = documentos.Rows.Count - 1; i >= 0; i--)
                {
                    if (!documentos.Rows[i][CAMPO_VALOR].ToString().Equals(idFormularioCliente.ToString()))
                    {
                        documentos.Rows.RemoveAt(i);
                    }
                }
            }

            return documentos;
        }

        /// <summary>
        /// Checks against the ids from the last load; Altas uses this to avoid linking the same
        /// template twice.
        /// </summary>
        private bool ExisteDocumento(int idPlantilla)
        {
            bool resultado = false;
            if (this.ListaIdDocumentos != null && this.ListaIdDocumentos.Count > 0 && this.ListaIdDocumentos.Contains(idPlantilla))
            {
                resultado = true;
            }
            return resultado;
        }

        #endregion

        #region "Eventos MNElementList"

        protected override DataTable CargarDatos()
        {
            return this.ObtenerDocumentos();
        }

        /// <summary>
        /// The selector is restricted to the predefined template type of the current client type. A
        /// link is stored only when the chosen template has an id other than -1, a non-empty path
        /// and isn't linked yet; then the table is reloaded with a fresh query.
        /// </summary>
        protected override void Altas()
        {
            PlantillaWordVO plantilla = new PlantillaWordVO();

            frmSelecPlantilla f = new frmSelecPlantilla(_instancia, _numEmpresa, new string [] {tipoDePlantillaPredefinida.ToString()}, false, 0, tipoDePlantillaPredefinida, null, null);
            if(f.ShowDialog() == DialogResult.OK)
            {
                plantilla.Id = f.SelectedId();
                plantilla.Ruta = f.SelectedFile();
            }
            
            if (plantilla.Id != -1 && !string.IsNullOrEmpty(plantilla.Ruta) && !ExisteDocumento(plantilla.Id))
            {
                ServicioConfigValores.crearConfigValores(_instancia, _numEmpresa, CONFIGVALORES_NOMBRE, this.idFormularioCliente, plantilla.Id.ToString());
                CargarTabla(true);
            }
        }

        /// <summary>
        /// Removes the link between this form and the selected row's template id; nothing happens
        /// when the row has no id.
        /// </summary>
        protected override void EliminarElemento()
        {
            string id = getElementoGrid<string>(CAMPO_ID, -1);
            if (!string.IsNullOrEmpty(id))
            {
                ServicioConfigValores.eliminarConfigValores(_instancia, _numEmpresa, CONFIGVALORES_NOMBRE, this.idFormularioCliente, id);
            }
        }

        /// <summary>
        /// Editing is switched off in OpcionesConfiguracion, so this override and the double-click
        /// one do nothing.
        /// </summary>
        protected override void ModificarElemento()
        {
           
        }

        protected override void GridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
          
        }

        #endregion

        #region "Diseñador"

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitulo = new LabelMN();
            this.pnlTopExtra.SuspendLayout();
            this.SuspendLayout();
            this.pnlTopExtra.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTopExtra.Controls.Add(this.lblTitulo);
            this.pnlTopExtra.Size = new System.Drawing.Size(784, 19);
            this.pnlBottomExtra.Location = new System.Drawing.Point(0, 351);
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 268);
            this.pnlIndicadores.Size = new System.Drawing.Size(726, 30);
            this.pnlVistaRejilla.Location = new System.Drawing.Point(0, 19);
            this.pnlVistaRejilla.Size = new System.Drawing.Size(784, 332);
            this.lblTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.campoTipoFicherocli = null;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblTitulo.LlaveEtiexcel = null;
            this.lblTitulo.LlaveIni = null;
            this.lblTitulo.Location = new System.Drawing.Point(3, 3);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.SeccionIni = null;
            this.lblTitulo.Size = new System.Drawing.Size(142, 13);
            this.lblTitulo.TabIndex = 4;
            this.lblTitulo.TablaEtiexcel = null;
            this.lblTitulo.Text = "Incluye documentos a firmar:";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "pnlConfigDocumentosFormulariosClientes";
            this.Size = new System.Drawing.Size(784, 351);
            this.pnlTopExtra.ResumeLayout(false);
            this.pnlTopExtra.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
