/*
 * Lists the documents and attachments of one opportunity in a grid, and lets the user import,
 * delete, open, email or generate them from a template. CargarDatos stores the context and
 * opportunity, builds the columns once and loads the table from ServicioAdjuntos. Each button
 * handler then works on the single selected row, turning its origen, ruta and route type into a
 * full file path. Import, delete and template generation end with a forced reload, so the grid
 * shows the new state. contexto and oportunidad are set only by CargarDatos, so it must run before
 * any button is used.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Properties;
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Oportunidades
{
    using static Modelo.Factorias.Servicios;
    public partial class panelDocumentacion : UserControl
    {
        /// <summary>
        /// Set only by CargarDatos. It stays null until then, so the derived properties below
        /// cannot be read before loading.
        /// </summary>
        ContextoUsu contexto;
        oporcli oportunidad;

        /// <summary>
        /// Casts the stored user context to ContextoCom on every read. The context passed to
        /// CargarDatos must therefore be of that type.
        /// </summary>
        string instancia { get { return ((ContextoCom)contexto).instancia; } }
        int numEmpresa { get { return contexto.numEmpresa; } }
        Operador operador { get { return contexto.operador; } }

        #region Miembros IDocumentacionOportunidad

        /// <summary>
        /// Shows or hides the import button. btnImportar is the only entry point to Importar, so
        /// hiding it removes that action.
        /// </summary>
        public bool PermitirAltas
        {
            get
            {
                return btnImportar.Visible;
            }
            set
            {
                btnImportar.Visible = value;
            }
        }

        /// <summary>
        /// Matches the designer, where btnPlantilla starts hidden. Template generation is off
        /// unless a host sets this to true.
        /// </summary>
        [DefaultValue(false)]
        public bool PermitirPlantillas
        {
            get
            {
                return btnPlantilla.Visible;
            }
            set
            {
                btnPlantilla.Visible = value;
            }
        }

        /// <summary>
        /// This default matches the designer, where btnCorreo starts visible.
        /// </summary>
        [DefaultValue(true)]
        public bool PermitirCorreo
        {
            get
            {
                return btnCorreo.Visible;
            }
            set
            {
                btnCorreo.Visible = value;
            }
        }

        /// <summary>
        /// Shows or hides the delete button, which is the only caller of Eliminar.
        /// </summary>
        public bool PermitirBajas
        {
            get
            {
                return btnEliminar.Visible;
            }
            set
            {
                btnEliminar.Visible = value;
            }
        }

        #endregion

        /// <summary>
        /// Cached result of the last load. CargarTabla queries again only when it is null or a
        /// reload is forced.
        /// </summary>
        private DataTable tabla = null;
        /// <summary>
        /// Keeps CrearRejilla from adding the column set twice when CargarDatos is called
        /// repeatedly.
        /// </summary>
        private bool rejillaInicializada = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="panelDocumentacion"/> class.
        /// </summary>
        public panelDocumentacion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the rejilla.
        /// </summary>
        private void CrearRejilla()
        {
            // Runs only once per control instance. Later calls keep the columns added the first
            // time.
            if (rejillaInicializada)
                return;

            // Replaces the key set in the designer, so this panel stores its column layout under
            // its own registry key.
            grid.ClaveRegistro = @"Comun\Oportunidades\gridDocumentacion";

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridFecha("Fecha Adjunto", "fecha"));
            columnas.Add(new ColumnaGridTexto("Título", "descripcion", 125));
            columnas.Add(new ColumnaGridTexto("Nombre Adjunto", "ruta", 275));
            columnas.Add(new ColumnaGridTexto("Origen", "origen", 150));
            // The last two columns hold linea and icodcli. The selection getters read these, plus
            // origen, fecha and ruta, by column name, so renaming any of them breaks those
            // getters.
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
            columnas.Add(new ColumnaGridTexto("", "icodcli", 50, false));


            grid.añadirColumnas(columnas);
            rejillaInicializada = true;

        }

        /// <summary>
        /// Cargars the tabla.
        /// </summary>
        /// <param name="forzarRecarga">if set to <c>true</c> [forzar recarga].</param>
        private void CargarTabla(bool forzarRecarga)
        {
            // With forzarRecarga false and a table already loaded, the grid keeps showing the
            // cached rows, even if the data source has changed.
            if (tabla == null || forzarRecarga)
            {
                // Queries by the current opportunity's icodopor and rebinds the grid, so any
                // earlier row selection is lost.
                tabla = ServicioAdjuntos.obtenerDocumentaciónOportunidad(instancia, numEmpresa, oportunidad.icodopor);
                grid.DataSource = tabla;
            }
        }


        /// <summary>
        /// Gets the origen seleccionado.
        /// </summary>
        /// <returns></returns>
        private string getOrigenSeleccionado()
        {
            // MultiSelect is off in the designer, so at most one row is selected and index 0 is
            // the only candidate.
            if (grid.SelectedRows.Count == 0)
                return null;

            return grid.SelectedRows[0].Cells["origen"].Value.ToString();
        }

        /// <summary>
        /// Gets the linea seleccionada.
        /// </summary>
        /// <returns></returns>
        private int getLineaSeleccionada()
        {
            // Returns -1 when nothing is selected. Callers here reach it only after a selection
            // check.
            if (grid.SelectedRows.Count == 0)
                return -1;

            return Convert.ToInt32(grid.SelectedRows[0].Cells["linea"].Value);
        }

        /// <summary>
        /// Gets the icodcli seleccionado.
        /// </summary>
        /// <returns></returns>
        private int getIcodcliSeleccionado()
        {
            if (grid.SelectedRows.Count == 0)
                return -1;

            return Convert.ToInt32(grid.SelectedRows[0].Cells["icodcli"].Value);
        }


        /// <summary>
        /// Gets the fecha seleccionada.
        /// </summary>
        /// <returns></returns>
        private DateTime getFechaSeleccionada()
        {
            // Returns DateTime.MinValue when no row is selected, the date counterpart of the -1
            // sentinel used by the integer getters.
            if (grid.SelectedRows.Count == 0)
                return DateTime.MinValue;

            return Convert.ToDateTime(grid.SelectedRows[0].Cells["fecha"].Value);
        }

        /// <summary>
        /// Gets the fila seleccionada.
        /// </summary>
        /// <returns></returns>
        private DataRow getFilaSeleccionada()
        {
            if (grid.SelectedRows.Count == 0) return null;

            // Yields null when the row is not backed by a DataRowView, so callers must cope with a
            // null row.
            return (grid.SelectedRows[0].DataBoundItem as DataRowView)?.Row;
        }

        /// <summary>
        /// Gets the ruta fichero seleccionado.
        /// </summary>
        /// <returns></returns>
        private string getRutaFicheroSeleccionado()
        {
            // Builds an absolute path in three steps. First the row's origen picks the folder
            // kind. Then the row's route type and the configuration give the base directory.
            // Finally the relative ruta is appended. For example, base "X" and ruta "A\b.pdf"
            // combine to "X\A\b.pdf".
            if (grid.SelectedRows.Count == 0)
                return null;

            string origen = getOrigenSeleccionado();
            string rutaRelativa = grid.SelectedRows[0].Cells["ruta"].Value.ToString();

            // Without an origen or a relative path, no location can be built. It returns null,
            // which Ver and Correo treat as "do nothing".
            if (String.IsNullOrEmpty(origen) || String.IsNullOrEmpty(rutaRelativa))
                return null;

            var tipoDirectorio = ServicioAdjuntos.obtenerTipoCarpeta(origen);
            var fila = getFilaSeleccionada();
            var tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(fila);

            string rutaFichero = ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDirectorio, tipoRuta);
            rutaFichero = System.IO.Path.Combine(rutaFichero, rutaRelativa);
            return rutaFichero;
        }

        /// <summary>
        /// Gets the identifier documento seleccionado.
        /// </summary>
        /// <returns></returns>
        private int getIdDocumentoSeleccionado()
        {
            if (grid.SelectedRows.Count == 0)
                return -1;

            // Reads idDocumento from the bound DataRow rather than a grid cell, because no grid
            // column is defined for it.
            object valor = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row["idDocumento"];
            // A database null is mapped to -1, the same sentinel used when nothing is selected.
            return Convert.ToInt32(Convert.IsDBNull(valor) ? -1 : valor);
        }

        /// <summary>
        /// Creates the adjunto db.
        /// </summary>
        /// <param name="rutaRelativa">The ruta relativa.</param>
        /// <param name="descripcion">The descripcion.</param>
        private void crearAdjuntoBD(string rutaRelativa, string descripcion)
        {
            // Builds an attachment record for the current opportunity. The date is today's date
            // without time, and fechaFTP holds the full current timestamp.
            oporadjun adj = new oporadjun();
            adj.icodcli = oportunidad.icodcli;
            adj.fecha = DateTime.Now.Date;
            adj.imagen = rutaRelativa;
            adj.descripcion = descripcion;
            adj.fechaFTP = DateTime.Now;
            adj.ubicacion = "";
            adj.icodopor = oportunidad.icodopor;

            ServicioAdjuntos.crearAdjuntoOportunidades(instancia, numEmpresa, adj);
        }

        /// <summary>
        /// Creates the documento db.
        /// </summary>
        /// <param name="rutaRelativa">The ruta relativa.</param>
        /// <param name="descripcion">The descripcion.</param>
        private void crearDocumentoBD(string rutaRelativa, string descripcion)
        {
            // Builds a document record, the counterpart of crearAdjuntoBD. The relative path goes
            // into nombrecarta and the description into titulo.
            opordcto adj = new opordcto();
            adj.icodcli = oportunidad.icodcli;
            adj.fechaoportunidad = oportunidad.dfecha;
            adj.fechadcto = DateTime.Now.Date;
            adj.nombrecarta = rutaRelativa;
            adj.titulo = descripcion;
            adj.fechaFTP = DateTime.Now;
            adj.icodopor = oportunidad.icodopor;

            ServicioAdjuntos.crearDocumentoOportunidades(instancia, numEmpresa, adj);
        }

        /// <summary>
        /// Importars this instance.
        /// </summary>
        private void Importar()
        {
            // Importing always goes into the "Adjuntos" subfolder and always creates an attachment
            // record, never a document record.
            OpenFileDialog dialogo = new OpenFileDialog();

            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                AdjuntarDocumentacion(dialogo.FileName, "Adjuntos", crearAdjuntoBD);
                // Reloads even when AdjuntarDocumentacion returned early because the folder dialog
                // was cancelled.
                CargarTabla(true);
            }
        }

        /// <summary>
        /// Eliminars this instance.
        /// </summary>
        private void Eliminar()
        {
            if (grid.SelectedRows.Count == 0)
                return;

            if (MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            string ruta;

            // How a row is deleted depends on where it came from. Opportunity attachments are
            // removed by date, line and opportunity. Documents are removed by idDocumento. Any
            // other origen is rejected before any record or file is touched.
            switch (getOrigenSeleccionado())
            {
                case "Adjunto Oportunidad":
                    int linea = getLineaSeleccionada();
                    DateTime fecha = getFechaSeleccionada();

                    ServicioAdjuntos.borrarAdjuntoOportunidades(instancia, numEmpresa, fecha, linea, oportunidad.icodopor);
                    break;
                case "Documento MN":
                    int idDocumento = getIdDocumentoSeleccionado();
                    ServicioDocumentos.borrarDocumento(instancia, numEmpresa, idDocumento);
                    break;
                default:
                    MessageBox.Show("Solo se pueden eliminar adjuntos de la oportunidad.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
            }

            // The path is resolved after the record is deleted but before the reload. The selected
            // row is still bound at this point, and CargarTabla rebinds the grid.
            ruta = getRutaFicheroSeleccionado();
            // Vaciamos los atributos. (por si existe en el directorio fisicamente)
            if (System.IO.File.Exists(ruta))
            {
                // Clears attributes such as read-only first, so the file can be deleted.
                System.IO.File.SetAttributes(ruta, System.IO.FileAttributes.Normal);
                System.IO.File.Delete(ruta);
            }
            CargarTabla(true);
        }

        /// <summary>
        /// Vers this instance.
        /// </summary>
        private void Ver()
        {
            // Both values come from the same selected row. The origen decides which viewer opens
            // the file.
            string ruta = getRutaFicheroSeleccionado();
            string origen = getOrigenSeleccionado();
            if (String.IsNullOrEmpty(ruta))
                return;

            if (System.IO.File.Exists(ruta))
            {
                // Rows whose origen is "Documento MN" open through the template document manager.
                // All other rows open with the general document handler.
                if (origen != "Documento MN")
                    AppContext.AppContext.GestorDocumentacion.Abrir(ruta);
                else
                    EnviarDatos.AbrirDocumentoGestorPlantillas(operador, ruta);
            }
            
            else
                MessageBoxHelper.ShowInfo(string.Format("Fichero '{0}' no encontrado.", ruta));
        }

        /// <summary>
        /// Plantillas this instance.
        /// </summary>
        private void Plantilla()
        {
            // The template picker is limited to the Oportunidad template type, matching the type
            // passed to ImprimirPlantilla.
            Comun.PlantillasRTF.frmSeleccionarPlantilla seleccionar = new Comun.PlantillasRTF.frmSeleccionarPlantilla(instancia, numEmpresa, true, new System.Collections.Generic.List<Modelo.Plantillas.tipoPlantilla> { Modelo.Plantillas.tipoPlantilla.Oportunidad });
            if (seleccionar.ShowDialog() == DialogResult.OK)
            {
                string ruta = ImprimirPlantilla(seleccionar.IdPlantilla);

                // A null path means generation failed and the user was already told, so the table
                // is reloaded only on success.
                if (ruta != null)
                {
                    EnviarDatos.AbrirDocumentoGestorPlantillas(operador, ruta);
                    CargarTabla(true);
                }
            }
        }
        /// <summary>
        /// Fills the chosen template with data for the current opportunity and stores the result in
        /// the document manager. It returns the stored path, or null after showing an error.
        /// </summary>
        private string ImprimirPlantilla(int idPlantilla)
        {
            Stream stPdfTemp = null;
            string error = "";
            // recoger los datos necesarios para imprimir la plantilla
            Dictionary<string, object> camposSelect = new Dictionary<string, object> { { "icodcli", oportunidad.icodcli }, { "dfecha", oportunidad.dfecha }, { "linea", oportunidad.linea } };
            try
            {
                stPdfTemp = Comun.PlantillasRTF.PlantillasHelper.generarDocumentoDesdePlantilla(contexto, Modelo.Plantillas.tipoPlantilla.Oportunidad, camposSelect, idPlantilla, out error);

                // A null stream means the generator failed and reported why through error, which
                // is shown to the user.
                if (stPdfTemp != null)
                {
                    // obtener la plantilla para el título
                    var plantilla = ServicioPlantillasHtml.buscarPlantilla(instancia, idPlantilla);

                    // adjuntar el documento e informar de los datos extra de fichero.
                    var rutaGestorDocumental = GestorPlantilla.adjuntarDocumento(instancia, numEmpresa, Modelo.Plantillas.tipoPlantilla.Oportunidad, camposSelect, stPdfTemp, plantilla.titulo, false);

                    return (string)rutaGestorDocumental;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Ha ocurrido un error. " + error);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported with a generic message. It is not rethrown,
                // and the caller receives null.
                Modelo.Logs.LogManager.RecordError(ex.Message);
                System.Windows.Forms.MessageBox.Show("Ha ocurrido un error al generar el documento.");
                return null;
            }
        }

        /// <summary>
        /// Correo this instance.
        /// </summary>
        private void Correo()
        {
            // Needs both a resolvable file and the row's client code. Either one missing ends the
            // action silently.
            string rutaFichero = getRutaFicheroSeleccionado();
            if (String.IsNullOrEmpty(rutaFichero))
                return;

            int icodcli = getIcodcliSeleccionado();
            if (icodcli == -1)
                return;

            var fila = getFilaSeleccionada();
            // The row's route type is passed on with the file path, matching the type used to
            // resolve that path in getRutaFicheroSeleccionado.
            var tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(fila);

            EnviarDatos.EnviarCorreo(numEmpresa, operador, icodcli, -1, 5, "", "", rutaFichero, oportunidad.icodopor, null, -1, -1, -1, "", -1, null, Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado._SinIdentificador, false, -1, false, tipoRuta, null);
        }

        /// <summary>
        /// Adjuntars the documentacion.
        /// </summary>
        /// <param name="rutaFichero">The ruta fichero.</param>
        /// <param name="subcarpetaUsu">The subcarpeta usu.</param>
        /// <param name="procCrearAdjunto">The proc crear adjunto.</param>
        private void AdjuntarDocumentacion(string rutaFichero, string subcarpetaUsu, Action<string, string> procCrearAdjunto)
        {
            // Path.Combine with a single element returns that element unchanged, so directorio is
            // the plan base directory plus the subfolder and a trailing backslash.
            var directorio = System.IO.Path.Combine(new string[]
            {
                ObtenerConfiguracion.DirectorioPlanJuridico(instancia, numEmpresa) + subcarpetaUsu + @"\"
            });

            // Gives the folder dialog the client's subdirectory under that base.
            var subdirectorioCliente = ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, oportunidad.icodcli);

            Expedientes.Pestañas.frmSeleccionCarpeta fSelec = new Expedientes.Pestañas.frmSeleccionCarpeta(contexto, directorio, subdirectorioCliente, true, null);

            if (fSelec.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string nombreFichero = Path.GetFileName(rutaFichero);
            string rutaSeleccionada = fSelec.rutaSeleccionada;
            // Works out the destination name for the file inside the chosen folder. The copy then
            // writes to that name, not directly to the source file name.
            string rutaComprobada = Modelo.Conversores.Ficheros.calcularNombreFichero(nombreFichero, rutaSeleccionada, true, false, AppContext.AppContext.GraphContext);

            // Creates the chosen folder if it is missing, so File.Copy does not fail on a missing
            // directory.
            if (!System.IO.Directory.Exists(rutaSeleccionada))
                System.IO.Directory.CreateDirectory(rutaSeleccionada);

            System.IO.File.Copy(rutaFichero, rutaComprobada);

            // Stores the path relative to directorio by cutting off its length. This relies on the
            // chosen folder lying under directorio. For example, base "B\Adjuntos\" and
            // "B\Adjuntos\C1\f.pdf" give "C1\f.pdf". The file name without its extension becomes
            // the description.
            procCrearAdjunto(rutaComprobada.Substring(directorio.Length), Path.GetFileNameWithoutExtension(nombreFichero));
        }


        #region Miembros IDocumentacionOportunidad

        /// <summary>
        /// Cargars the datos.
        /// </summary>
        /// <param name="contexto">The contexto.</param>
        /// <param name="icodopor">The id oportunidad.</param>
        public void CargarDatos(ContextoUsu contexto, int icodopor)
        {
            // Looks the opportunity up by id and delegates. No forced reload here, so the table is
            // refreshed only when the id differs from the current one.
            var op = ServicioOportunidades.buscarOportunidad(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodopor, true);
            CargarDatos(contexto, op);
        }

        /// <summary>
        /// Cargars the datos.
        /// </summary>
        /// <param name="contexto">The contexto.</param>
        /// <param name="icodopor">The id oportunidad.</param>
        /// <param name="forzarRecarga">if set to <c>true</c> [forzar recarga].</param>
        public void CargarDatos(ContextoUsu contexto, int icodopor, bool forzarRecarga)
        {
            var op = ServicioOportunidades.buscarOportunidad(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodopor, true);
            CargarDatos(contexto, op, forzarRecarga);
        }

        /// <summary>
        /// Cargars the datos.
        /// </summary>
        /// <param name="contexto">The contexto.</param>
        /// <param name="oportunidad">The oportunidad.</param>
        public void CargarDatos(ContextoUsu contexto, oporcli oportunidad)
        {
            // Defaults to no forced reload. Switching to a different opportunity still reloads
            // through the comparison in the full overload.
            CargarDatos(contexto, oportunidad, false);
        }

        /// <summary>
        /// Cargars the datos.
        /// </summary>
        /// <param name="contexto">The contexto.</param>
        /// <param name="oportunidad">The oportunidad.</param>
        /// <param name="forzarRecarga">if set to <c>true</c> [forzar recarga].</param>
        public void CargarDatos(ContextoUsu contexto, oporcli oportunidad, bool forzarRecarga)
        {
            // Compares ids before the fields are overwritten. On the first call the stored
            // opportunity is null, so any non-null opportunity counts as different. With the
            // previous id 12, passing 12 keeps the cache and passing 15 reloads.
            bool otraOportunidad = this.oportunidad?.icodopor != oportunidad?.icodopor;
            this.contexto = contexto;
            this.oportunidad = oportunidad;


            // The columns must exist before the table is bound, and CrearRejilla returns at once
            // after its first run.
            CrearRejilla();
            CargarTabla(forzarRecarga || otraOportunidad);
        }

        #endregion

        #region Eventos Formulario

        private void btnImportar_Click(object sender, EventArgs e)
        {
            Importar();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnVer_Click(object sender, EventArgs e)
        {
            Ver();
        }

        private void btnPlantilla_Click(object sender, EventArgs e)
        {
            Plantilla();
        }


        private void btnCorreo_Click(object sender, EventArgs e)
        {
            Correo();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which must not open a file.
            if (e.RowIndex != -1)
                Ver();
        }

        #endregion
    }
}
