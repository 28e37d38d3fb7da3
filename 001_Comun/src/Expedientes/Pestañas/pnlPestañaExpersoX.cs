/*
 * Shows the rows of one numbered custom table for a single record in an editable grid, with
 * buttons to add and delete rows. CargarDatos stores the instance, company and record keys and the
 * table number in fields. It then calls CrearRejilla, which builds the columns once, and
 * CargarTabla, which fetches the rows and binds them. The add and delete handlers call the
 * expedientes service with those stored fields and then force a reload. Every cell edit is saved
 * at once, one field at a time. CargarDatos must therefore run before any button click or cell
 * edit.
 */
using Controles;
using Comun.Properties;
using Controles.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Controles.IxraLix;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaExpersoX : UserControl
    {
        /// <summary>
        /// Picks which of the two button panels MostrarBotonesGrid shows: the text buttons or the
        /// 24x24 image buttons.
        /// </summary>
        public enum EstiloBotones { SoloTexto = 0, SoloImagen = 1 };

        /// <summary>
        /// The last fetched rows. Null means nothing has been loaded yet, which makes CargarTabla
        /// fetch even without a forced reload.
        /// </summary>
        private DataTable datos = null;
        /// <summary>
        /// Set by CrearRejilla so columns are added only once per control instance. A later
        /// CargarDatos with a different numExperso keeps the first columns and registry key.
        /// </summary>
        private bool rejillaCreada = false;

        private string instancia;
        private int numEmpresa;
        private Modelo.Entidades.Operador operador;
        private int numExperso;

        /// <summary>
        /// Keys of the record whose rows are shown. Altas writes them into new rows and CargarTabla
        /// passes them to the fetch.
        /// </summary>
        private int inumexp;
        private int iyear;

        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Browsable(false)]
        public Modelo.Entidades.config configuracion
        {
            get
            {
                // Loads the configuration on first read. While numEmpresa is still 0 (before
                // CargarDatos) it returns null and tries again on the next read. Once loaded it is
                // kept, even if the company changes, unless the setter clears it.
                if (_configuracion == null && numEmpresa > 0)
                    _configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                return _configuracion;
            }
            set
            {
                _configuracion = value;
            }
        }

        private Modelo.Entidades.config _configuracion = null;

        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;

        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    MostrarBotonesGrid = _mostrarBotonesGrid; // en la property ya se acualiza según el tipo de botoneras
                }
            }
        }

        private bool _mostrarBotonesGrid = true;

        [System.ComponentModel.DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // Only the panel matching the current style follows the value, and the other is
                // always hidden. For example, with style SoloImagen and value true, the image
                // panel shows and the text panel hides.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                // Stored so that EstiloBotonesGrid can reapply the same visibility when the style
                // changes.
                _mostrarBotonesGrid = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        /// <summary>
        /// Only enables or disables the button panels, and this is applied by DeshabilitarEdicion
        /// at the end of a load that actually fetches. Changing it after loading has no effect
        /// until such a reload.
        /// </summary>
        private bool _habilitarEdicion = true;
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }

        
        private void CrearRejilla()
        {
            if (rejillaCreada) return;

            // Gives each table number its own key. For example, numExperso 2 gives
            // "Comun\EditarExpediente\gridExperso2".
            gridDatos.ClaveRegistro = "Comun\\EditarExpediente\\gridExperso" + numExperso;
            gridDatos.ReadOnly = false;

            //SE OBTIENEN LOS ETIQUETAS DESDE EL SCRIPT DE INICIALIZACION
            Dictionary<string, string> etiquetas = AppContext.AppContext.EtiquetasIni.obtenerValores(
                                                        "FormExpPerso" + numExperso,
                                                        "Perso1",
                                                        "Perso2",
                                                        "Perso3",
                                                        "Perso4",
                                                        "Perso5",
                                                        "PersoFecha1",
                                                        "PersoFecha2",
                                                        "PersoFecha3",
                                                        "Perso90",
                                                        "Perso91",
                                                        "Perso92"
                                                      );          

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            
            // Zero-width key columns. Bajas and gridDatos_CellValueChanged read inumexp, iyear and
            // linea from them to identify a row.
            columnas.Add(new ColumnaGridTexto(       "", "inumexp", 0, false));
            columnas.Add(new ColumnaGridTexto(       "", "iyear",   0, false));
            columnas.Add(new ColumnaGridTexto(       "", "linea",   0, false));
            // A missing label falls back to the field name. For example, with no "Perso3" entry
            // the header reads "Perso3".
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso1")      ? etiquetas["Perso1"]      : "Perso1",      "Perso1",      200));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso2")      ? etiquetas["Perso2"]      : "Perso2",      "Perso2",      200));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso3")      ? etiquetas["Perso3"]      : "Perso3",      "Perso3",      200));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso4")      ? etiquetas["Perso4"]      : "Perso4",      "Perso4",      200));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso5")      ? etiquetas["Perso5"]      : "Perso5",      "Perso5",      200));
            columnas.Add(new ColumnaGridFecha(    etiquetas.ContainsKey("PersoFecha1") ? etiquetas["PersoFecha1"] : "PersoFecha1", "PersoFecha1"));
            columnas.Add(new ColumnaGridFecha(    etiquetas.ContainsKey("PersoFecha2") ? etiquetas["PersoFecha2"] : "PersoFecha2", "PersoFecha2"));
            columnas.Add(new ColumnaGridFecha(    etiquetas.ContainsKey("PersoFecha3") ? etiquetas["PersoFecha3"] : "PersoFecha3", "PersoFecha3"));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso90")     ? etiquetas["Perso90"]     : "Perso90",     "Perso90",     200));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso91")     ? etiquetas["Perso91"]     : "Perso91",     "Perso91",     200));
            columnas.Add(new ColumnaGridTexto(    etiquetas.ContainsKey("Perso92")     ? etiquetas["Perso92"]     : "Perso92",     "Perso92",     200));
            gridDatos.añadirColumnas(columnas);

            // Keeps binding from adding columns for DataTable fields beyond those defined above.
            gridDatos.AutoGenerateColumns = false;

            // Every column whose name lacks "Fecha" becomes editable, including the key columns.
            // Date columns keep the ReadOnly state they were created with.
            foreach (DataGridViewColumn col in gridDatos.Columns.Cast<DataGridViewColumn>().Where(col => !col.Name.Contains("Fecha")))
                col.ReadOnly = false;
            
            rejillaCreada = true;
        }

        private void CargarTabla(bool forzarRecarga)
        {
            // Skips the fetch when rows already exist and neither a forced reload nor
            // RecargarSiempre asks for one.
            if (datos != null && !forzarRecarga && !RecargarSiempre)
                return;

            //obtener los datos
            datos = Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerExPersoX(instancia, numEmpresa, inumexp, iyear, numExperso);

            try
            {
                // Refreshing stays true only while DataSource is assigned. The finally block
                // resets it even if binding throws.
                gridDatos.Refreshing = true;
                gridDatos.DataSource = datos;
            }
            finally
            {
                gridDatos.Refreshing = false;
            }

            // Runs only after a real fetch, because the early return above skips it.
            DeshabilitarEdicion();
        }

        private void DeshabilitarEdicion()
        {
            pnlBotonesGrid.Enabled = _habilitarEdicion;
            pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }
        
        public pnlPestañaExpersoX()
        {
            InitializeComponent();
        }

        private int getValorSeleccionado(string nomColumna)
        {
            // Returns -1 when nothing is selected. With MultiSelect off, at most one row is
            // selected, so index 0 is that row.
            if(gridDatos.SelectedRows.Count == 0)
                return -1;

            return Convert.ToInt32(gridDatos.SelectedRows[0].Cells[nomColumna].Value);
        }

        private int getLineaSeleccionada(int row)
        {
            return Convert.ToInt32(gridDatos.Rows[row].Cells["linea"].Value);
        }

        private void Altas()
        {
            // Only table 1 gets new rows. For any other numExperso the click does nothing. The new
            // row carries the current record keys and today's date in PersoFecha1.
            if (numExperso == 1)
            {
                Modelo.Entidades.experso1 ex = new Modelo.Entidades.experso1();
                ex.inumexp = inumexp;
                ex.iyear = iyear;
                ex.PersoFecha1 = DateTime.Today;

                Modelo.Factorias.Servicios.ServicioExpedientes.CrearExPerso1(instancia, numEmpresa, ex);

                // Forced so the new row appears even though datos is already loaded.
                CargarTabla(true);
            }
        }

        private void Bajas()
        {
            // Returns before asking for confirmation, so no dialog appears without a selection.
            if (gridDatos.SelectedRows.Count == 0)
                return;

            if (System.Windows.Forms.MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?",
                "Atención",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    return;

            // These locals hide the fields of the same name. The keys come from the selected row,
            // not from the loaded record.
            int inumexp = getValorSeleccionado("inumexp");
            int iyear   = getValorSeleccionado("iyear");
            int linea   = getValorSeleccionado("linea");

            // Note the argument order here: numExperso comes before the record keys, unlike
            // ObtenerExPersoX.
            Modelo.Factorias.Servicios.ServicioExpedientes.EliminarExPersoX(instancia, numEmpresa, numExperso, inumexp, iyear, linea);

            CargarTabla(true);
        }

        public void CargarDatos(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, int inumexp, int iyear,  int numExperso)
        {
            // With forzarRecarga false, CargarTabla keeps the rows it already has unless RecargarSiempre
            // is set. Loading a different record into the same control therefore shows the old rows
            // unless the other overload is called with true or RecargarSiempre is set.
            CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, false, numExperso);
        }

        public void CargarDatos(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, int inumexp, int iyear,  bool forzarRecarga, int numExperso)
        {
            // All keys are stored first, because CrearRejilla and CargarTabla read them from the
            // fields.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.numExperso = numExperso;

            CrearRejilla();
            
            CargarTabla(forzarRecarga);
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void gridDatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The row is identified by its hidden key columns. The column name and new value are
            // then sent to the service, so each edit is saved immediately as a single-field
            // update.
            int campoinumexp = Convert.ToInt32(gridDatos.Rows[e.RowIndex].Cells["inumexp"].Value);
            int campoiyear   = Convert.ToInt32(gridDatos.Rows[e.RowIndex].Cells["iyear"].Value);
            int campolinea   = Convert.ToInt32(gridDatos.Rows[e.RowIndex].Cells["linea"].Value);
            
            string nomColumna = gridDatos.Columns[e.ColumnIndex].Name;
            object valorCelda = gridDatos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

            Modelo.Factorias.Servicios.ServicioExpedientes.ActualizarCampoExPersoX(instancia, numEmpresa, numExperso, campoinumexp, campoiyear, campolinea, nomColumna, valorCelda);
        }

    }
}
