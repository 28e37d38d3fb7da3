/*
 * Shows the client forms in a filterable grid and drives their creation, editing and deletion.
 * Loading queries the forms, adds a Si/No enabled column and a URL to each row, and when no form
 * exists it seeds a default form with its field layout and queries again. Adding first stores a
 * blank form to get an id, then opens the field editor with two extra panels. If the dialog is
 * cancelled or a panel fails to save, the blank form and its related data are deleted again.
 * CargarDatos(instancia, numEmpresa, configuracion) must be called before loading, since the
 * service calls use the values it stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Controles.Grid;
using Modelo.Entidades.Generic;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Servicios.ServicioClientes;
using Comun.Auxiliar;
using Comun.Configuracion;
using Comun.Visualizacion;
using Comun.PlantillasWord;
using System.Resources;
using System.Web;
using Modelo.Entidades;
using Modelo.Plantillas;

namespace Comun.FormulariosClientes
{
    using static Modelo.Factorias.Servicios;
    public class pnlListaFormulariosClientes : MNElementList
    {
        #region "Constantes"

        private const string CAMPO_ID = "id";
        private const string CAMPO_FECHA = "fecha";
        private const string CAMPO_NOMBRE = "nombre";
        private const string CAMPO_TIPOBD = "tipobd";
        /// <summary>
        /// Raw boolean column from the query; CAMPO_VISIBLE_SINO is its Si/No text shown in the
        /// grid, and CAMPO_URL is also computed per row, not read from the query.
        /// </summary>
        private const string CAMPO_VISIBLE = "visible";
        private const string CAMPO_VISIBLE_SINO = "visible_SiNo";
        private const string CAMPO_URL = "url";
        #endregion

        #region "Datatables"

        private DataTable _dtFormularios = null;

        /// <summary>
        /// Re-queries when forced or when nothing is cached. An empty result triggers
        /// CrearFormularioDefecto and a second query; if the student view is off, nothing is
        /// created and the table stays empty.
        /// </summary>
        private DataTable dtFormularios(bool forzarConsulta = false)
        {
            if (_dtFormularios == null | forzarConsulta)
            {
                _dtFormularios = BuscarFormularios();
                if (_dtFormularios.Rows.Count == 0)
                {
                    CrearFormularioDefecto();
                    _dtFormularios = BuscarFormularios();
                }
            }
            return _dtFormularios;
        }

        #endregion

        #region "Getters"

        /// <summary>
        /// URL of the selected grid row, as computed in BuscarFormularios.
        /// </summary>
        public string ObtenerUrlFormulario
        {
            get
            {
                return getElementoGrid<string>(CAMPO_URL, -1);
            }
        }

        /// <summary>
        /// Loads the selected form's entity; null when no row with a positive id is selected.
        /// </summary>
        public formulariosclientes ObtenerFormulario
        {
            get
            {
                int id = getElementoGrid<int>(CAMPO_ID, -1);
                if (id > 0)
                {
                    return ServicioFormulariosClientes.buscarFormulariosclientes(_instancia, _numEmpresa, id);
                }
                else
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Id to reselect after the next load; set when a form is opened in the editor and reset to
        /// -1 on delete.
        /// </summary>
        private int idFormSeleccionado = -1;

        private System.ComponentModel.IContainer components = null;

        public pnlListaFormulariosClientes()
        {
            InitializeComponent();
        }

        #region "Configuración del Control"

        /// <summary>
        /// Called from both Inicializar and CargarDatos, so the options are in place whichever
        /// entry point the host uses.
        /// </summary>
        private void OpcionesConfiguracion()
        {
            this.MostrarFiltros =  MNElementList.EMostrarFiltros.Siempre;
            _ignorarValidacionPKs = true;
            MostrarBotonPrincipal = false;
            MostrarBotonesGrid = false;
        }

        public void Inicializar()
        {
            OpcionesConfiguracion();
        }

        public void CargarDatos(string instancia, int numEmpresa, config configuracion)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _configuracion = configuracion;

            OpcionesConfiguracion();
            CrearRejilla();
        }

        /// <summary>
        /// The tipobd column shows client type names by mapping each enum value's int to its name.
        /// </summary>
        private void CrearRejilla()
        {
            string rutaPlantillaConfig = "FormulariosClientes\\Formularios";
            Dictionary<object, string> listaDesplegable = new Dictionary<object, string>();
            foreach (ServicioClientes.tipoCliente tipo in Enum.GetValues(typeof(ServicioClientes.tipoCliente)))
                listaDesplegable.Add((int)tipo, tipo.ToString());

            List<IColumnaGrid> listaColumnas = new List<IColumnaGrid>
            {
                new ColumnaGridTexto(string.Empty, CAMPO_ID, 20, false),
                new ColumnaGridTexto("Fecha", CAMPO_FECHA, 40),
                new ColumnaGridTexto("Descripción", CAMPO_NOMBRE, 80),
                new ColumnaGridTexto("Base de Datos", CAMPO_TIPOBD, 40, listaDesplegable, string.Empty),
                new ColumnaGridTexto("Url", CAMPO_URL, 100),
                new ColumnaGridTexto("Habilitado", CAMPO_VISIBLE_SINO, 20)
            };

            this.CrearRejilla(listaColumnas, rutaPlantillaConfig, CAMPO_ID, true);
        }

        #endregion

        #region "Datos"

        /// <summary>
        /// Always forces a query, so each reload by the base list shows current data.
        /// </summary>
        private DataTable ObtenerFormularios()
        {
            return dtFormularios(true);
        }

        /// <summary>
        /// The two extra columns are added only when rows exist. A fecha with a time part keeps
        /// only its date. A visible text of "False" in any casing becomes "No", and any other
        /// value, including an empty one, becomes "Si". The URL is built from the row id.
        /// </summary>
        private DataTable BuscarFormularios()
        {
            DataTable datosFormularios = ServicioFormulariosClientes.buscarFormulariosclientesTipoBDDataTable(_instancia, _numEmpresa, -1);

            if (datosFormularios != null && datosFormularios.Rows.Count > 0)
            {
                datosFormularios.Columns.Add(CAMPO_VISIBLE_SINO);
                datosFormularios.Columns.Add(CAMPO_URL);

                foreach (DataRow row in datosFormularios.Rows)
                {
                    DateTime fecha = DateTime.MinValue;
                    if (DateTime.TryParse(row[CAMPO_FECHA].ToString(), out fecha))
                        row[CAMPO_FECHA] = fecha.Date;

                    if (row[CAMPO_VISIBLE].ToString().Equals("False", StringComparison.OrdinalIgnoreCase))
                        row[CAMPO_VISIBLE_SINO] = "No";
                    else
                        row[CAMPO_VISIBLE_SINO] = "Si";

                    row[CAMPO_URL] = pnlConfigEditarFormulariosClientes.CrearURL_FormularioCliente(_instancia, _numEmpresa, Convert.ToInt32(row[CAMPO_ID]), false, null);
                }
            }

            return datosFormularios;
        }

        #endregion

        /// <summary>
        /// Opens the field editor for the form with the settings panel on top and the documents
        /// panel below. For an existing form, the saved field list for its tipobd is passed in; for
        /// a new one, it is loaded later, once a starting client type is chosen. On OK both panels
        /// are saved, the second only if the first succeeds, and the table reloads. A failed save
        /// or a cancel on a new form deletes the temporary record.
        /// </summary>
        private void ModificarFormulario(int id, ServicioClientes.tipoCliente tipobd, bool esAlta = false)
        {
            idFormSeleccionado = id;

            frmConfigCampos form = new frmConfigCampos(IfrmConfig.TipoConfig.Campos, _conexion, IdPaneles.camposFichaWeb, tipobd, 
                (esAlta ? null : VisualizacionFormulariosClientes.ObtenerListaNombreCamposFormulariosClientes(_conexion, tipobd, id.ToString())),
                id.ToString(), this.ObtenerUrlFormulario);

            form.Text = "Formularios de Registro Web";

            pnlConfigEditarFormulariosClientesExtra pnlEditarExtra = new pnlConfigEditarFormulariosClientesExtra(_instancia, id, esAlta);
            pnlEditarExtra.Name = "pnlConfigEditarFormulariosClientesExtra";
            form.AnhadirControlInferior(pnlEditarExtra);

            pnlConfigEditarFormulariosClientes pnlEditar = new pnlConfigEditarFormulariosClientes(id, esAlta, _configuracion);
            pnlEditar.Name = "pnlConfigEditarFormulariosClientes";
            pnlEditar.CargarDatos(_instancia, _numEmpresa);
            form.AnhadirControlSuperior(pnlEditar,700);
            form.SubirBotonera();

            // Starting type for a new form: Paciente when the patient view flag is 1, else Alumno
            // when the student view flag is 1, else ServidorGenerico. The editor and the documents
            // panel are loaded with it.
            if (esAlta)
            {
                ServicioClientes.tipoCliente tipobd_temporal = ServicioClientes.tipoCliente.ServidorGenerico;
                if (_configuracion.bverpaciente == 1)
                    tipobd_temporal = ServicioClientes.tipoCliente.Paciente;
                else if (_configuracion.bveralumno == 1)
                    tipobd_temporal = ServicioClientes.tipoCliente.Alumno;

                form.DeshabilitarCargaForm = false;
                form.tipobd = tipobd_temporal;
                form.listaNombreCampos = VisualizacionFormulariosClientes.ObtenerListaNombreCamposFormulariosClientes(_conexion, tipobd_temporal, id.ToString());
                form.CargarDatos();
                form.RefrescarListas();

                pnlEditarExtra.TipobdChanged(tipobd_temporal);
                pnlEditarExtra.CargarDatos(_instancia, _numEmpresa, _configuracion, tipobd_temporal);

                // The lambda assigns the tipobd parameter itself, so a later EliminarFormulario
                // call for a discarded new form uses the last type the user picked, not the value
                // passed in.
                pnlEditar.TipobdChanged += new pnlConfigEditarFormulariosClientes.TipobdChangedHandler((sender, tipocliente) =>
                {
                    tipobd = tipocliente;

                    form.DeshabilitarCargaForm = false;
                    form.tipobd = tipobd;
                    form.listaNombreCampos = VisualizacionFormulariosClientes.ObtenerListaNombreCamposFormulariosClientes(_conexion, tipobd, id.ToString());
                    form.CargarDatos();
                    form.RefrescarListas();

                    pnlEditarExtra.TipobdChanged(tipobd);
                    pnlEditarExtra.CargarDatos(_instancia, _numEmpresa, _configuracion, tipobd);
                });
            }
            else
            {
                pnlEditarExtra.CargarDatos(_instancia, _numEmpresa, _configuracion, tipobd);
            }

            bool eliminarElTemporal = false;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                if (pnlEditar.Guardar() && pnlEditarExtra.Guardar())
                    CargarTabla(true);
                else
                {
                    if (esAlta)
                        eliminarElTemporal = true;
                }   
            }
            else
            {
                if (esAlta)
                    eliminarElTemporal = true;
            }

            if (eliminarElTemporal)
                EliminarFormulario(id, tipobd);
        }

        /// <summary>
        /// Removes the form record, its field layout rows for panel camposFichaWeb under tipobd,
        /// and the document links stored under the documents panel's config name for this id.
        /// </summary>
        private void EliminarFormulario(int id, ServicioClientes.tipoCliente tipobd)
        {
            ServicioFormulariosClientes.eliminarFormulariosclientes(_instancia, _numEmpresa, id);
            ServicioVisualizacion.eliminarVisualizacionesPanel(_instancia, _numEmpresa, IdPaneles.camposFichaWeb, tipobd, id.ToString());

            ServicioConfigValores.eliminarConfigValores(_instancia, _numEmpresa, pnlConfigDocumentosFormulariosClientes.CONFIGVALORES_NOMBRE, id, "");
        }

        /// <summary>
        /// Seeds a default form for students only when the student view flag is at least 1; null
        /// counts as off. Existing Alumno layouts for the web panel are removed first. The layout
        /// rows then take nuevoFormulario.id as tipoOpor, using the id that the create call leaves
        /// in the entity.
        /// </summary>
        private void CrearFormularioDefecto()
        {
            if ((_configuracion.bveralumno ?? 0) < 1) return;

            formulariosclientes nuevoFormulario = new formulariosclientes();
            nuevoFormulario.nombre = "Formulario de Inscripción";
            nuevoFormulario.tipobd = (int)ServicioClientes.tipoCliente.Alumno;
            nuevoFormulario.fecha = DateTime.Today;
            nuevoFormulario.visible = true;
            nuevoFormulario.template = "Ninguno";
            nuevoFormulario.mostrarMN = false;

            ServicioFormulariosClientes.crearFormulariosclientes(_instancia, _numEmpresa, nuevoFormulario);
            ServicioVisualizacion.eliminarVisualizacionesPanel(_instancia, _numEmpresa, IdPaneles.camposFichaWeb, ServicioClientes.tipoCliente.Alumno, null);

            // Name, both surnames and code come first and are visible, with orders 0 to 3.
            List<IdCampos> camposPrioritarios = new List<IdCampos>() { IdCampos.cliNombre, IdCampos.Ape1, IdCampos.Ape2, IdCampos.cliCodigo };
            int i = 0;
            foreach (IdCampos idCampo in camposPrioritarios)
            {
                int _idCampo = (int)idCampo;
                Visualizacion(_idCampo, (int)IdPaneles.camposFichaWeb, (int)ServicioClientes.tipoCliente.Alumno, 1, i, _idCampo, nuevoFormulario.id);
                i++;
            }
            // Every other field whose id lies in [200000, 299000) is added hidden, continuing the
            // numbering: the first such field gets order 4, the next 5, and so on in the order
            // Enum.GetValues returns.
            foreach (IdCampos idCampo in Enum.GetValues(typeof(IdCampos)))
            {
                if (camposPrioritarios.Contains(idCampo)) continue;
                if ((int)idCampo < 200000) continue;
                if ((int)idCampo >= 299000) continue;

                int _idCampo = (int)idCampo;
                Visualizacion(_idCampo, (int)IdPaneles.camposFichaWeb, (int)ServicioClientes.tipoCliente.Alumno, 0, i, _idCampo, nuevoFormulario.id);
                i++;
            }
        }

        /// <summary>
        /// Converts the int arguments into the entity's enum and string fields before inserting.
        /// visible becomes true for any value above 0, and the field id and form id are stored as
        /// text in descripcion and tipoOpor.
        /// </summary>
        private void Visualizacion(int idCampo, int idPanel, int tipobd, int visible, int orden, int descripcion, int tipoOpor)
        {
            visualizacion _visualizacion = new visualizacion();
            _visualizacion.idCampo = (IdCampos)idCampo;
            _visualizacion.idPanel = (IdPaneles)idPanel;
            _visualizacion.tipobd = (ServicioClientes.tipoCliente)tipobd;
            _visualizacion.visible = (visible > 0);
            _visualizacion.orden = orden;
            _visualizacion.descripcion = Convert.ToString(descripcion);
            _visualizacion.tipoOpor = Convert.ToString(tipoOpor);

            ServicioVisualizacion.insertarVisualizacion(_instancia, _numEmpresa, _visualizacion.idCampo, _visualizacion.idPanel, _visualizacion.visible, _visualizacion.orden, _visualizacion.descripcion, _visualizacion.tipobd, _visualizacion.tipoOpor);
        }

        #region Eventos de MNElementList

        protected override DataTable CargarDatos()
        {
            return this.ObtenerFormularios();
        }

        /// <summary>
        /// The blank record (tipobd -1) is saved up front so the editor has a real id; if the
        /// create leaves id at 0 or below, nothing opens. The trailing CargarDatos() re-queries the
        /// list into the cache.
        /// </summary>
        protected override void Altas()
        {
            formulariosclientes nuevoFormulario = new formulariosclientes();
            nuevoFormulario.nombre = "";
            nuevoFormulario.tipobd = -1;
            nuevoFormulario.fecha = DateTime.Now;
            nuevoFormulario.visible = true;

            ServicioFormulariosClientes.crearFormulariosclientes(_instancia, _numEmpresa, nuevoFormulario);
            if (nuevoFormulario.id > 0)
            {
                ModificarFormulario(nuevoFormulario.id, (ServicioClientes.tipoCliente)nuevoFormulario.tipobd, true);
                CargarDatos();
            }
        }

        /// <summary>
        /// The row's tipobd is needed to delete the field layout stored under that type. The
        /// remembered selection is cleared before reloading so a deleted id isn't reselected.
        /// </summary>
        protected override void EliminarElemento()
        {
            int id = getElementoGrid<int>(CAMPO_ID, -1);
            if (id > 0)
            {
                int tipo = getElementoGrid<int>(CAMPO_TIPOBD, -1);
                EliminarFormulario(id, (ServicioClientes.tipoCliente)tipo);

                idFormSeleccionado = -1;
                CargarDatos();
            }
        }

        /// <summary>
        /// Opens the editor for the selected row with its stored client type and reloads
        /// afterwards; rows without a positive id are ignored.
        /// </summary>
        protected override void ModificarElemento()
        {
            int id = getElementoGrid<int>(CAMPO_ID, -1);
            if (id > 0)
            {
                int tipo = getElementoGrid<int>(CAMPO_TIPOBD, -1);
                ModificarFormulario(id, (ServicioClientes.tipoCliente)tipo);

                CargarDatos();
            }
        }

        protected override void GridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ModificarElemento();
        }

        protected override List<FiltroDataTable> Filtros()
        {
            List<FiltroDataTable> listaFiltros = new List<FiltroDataTable>();
            listaFiltros.Add(new FiltroDataTable("Descripción", CAMPO_NOMBRE));

            return listaFiltros;
        }

        protected override List<FiltroDataTable> FiltrosFecha()
        {
            List<FiltroDataTable> listaFiltros = new List<FiltroDataTable>();
            listaFiltros.Add(new FiltroDataTable("Fecha", CAMPO_FECHA));

            return listaFiltros;
        }

        /// <summary>
        /// Reapplies the current filter to the fresh data, then reselects the form last opened in
        /// the editor.
        /// </summary>
        protected override void ExecDespuesDeCarga()
        {
            AplicarFiltro();

            if (idFormSeleccionado > 0)
                this.SetFilaSeleccionada(CAMPO_ID, idFormSeleccionado);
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
            this.SuspendLayout();
            this.pnlTopExtra.Size = new System.Drawing.Size(794, 0);
            this.pnlBottomExtra.Size = new System.Drawing.Size(794, 0);
            this.pnlIndicadores.Size = new System.Drawing.Size(736, 30);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlListaFormulariosClientes";
            this.Size = new System.Drawing.Size(794, 347);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
