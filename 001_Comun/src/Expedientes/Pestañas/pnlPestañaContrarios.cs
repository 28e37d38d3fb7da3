/*
 * Shows the opposing parties linked to a case file, to one court phase of a case, or to a personal
 * file record, and lets the user add, remove, edit, mark as principal and link a lawyer or court
 * agent to them. A public CargarDatos overload picks the mode and ids, then the private
 * CargarDatos stores the context, reads the cached principal code, builds the columns for that
 * mode and loads rows through CargarTabla, which fetches them from the overridden CargarDatos().
 * The mode in _modo decides which service each action calls and which grid fields it reads. Forced
 * reloads broadcast a "contrarios" notice through the ActuNotificador; a received "contrarios"
 * notice reloads without broadcasting again.
 */
using Comun.Auxiliar;
using Comun.Expedientes.Auxiliar;
using Comun.Juridico;
using Comun.Seleccion;
using Controles;
using Controles.Grid;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;

using Modelo.Servicios.ServicioFicheros;
using Modelo.Servicios.ServicioJuzgados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaContrarios : MNElementList, IActuNotificable
    {
        private const int ALTO_BOTONERA = 276;
        private const int ANCHO_BOTONERA = 93;
        private const int ANCHO_BOTONERA_SCROLL = ANCHO_BOTONERA + 19;
        private const int ANCHO_BOTONERA_IMG = 49;
        private const int ANCHO_BOTONERA_IMG_SCROLL = ANCHO_BOTONERA_IMG + 16;

        /// <summary>
        /// The mode selects which service supplies the rows, which column set is built, which
        /// layout key is used and which branch each action takes.
        /// </summary>
        public enum ModoVisualizacion { Expediente, Cliente, Fichero, Juzgado }

        /// <summary>
        /// inumexp and iyear identify the case file and codigo the personal file record in Fichero
        /// mode; all stay 0 until CargarDatos sets them, and FasePrincipal and
        /// recibirAvisoActualizacion do nothing useful while they are 0.
        /// </summary>
        int inumexp = 0, iyear = 0, codigo = 0;
        /// <summary>
        /// Cached codcontrario of the case file, or -1 when that field is null; EliminarElemento
        /// and Principal compare the selected contrario against it.
        /// </summary>
        int icodprincipal = 0;

        ModoVisualizacion _modo = ModoVisualizacion.Expediente;
        TipoFichero? tipoFichero;

        // Campos para ActuNotificador
        private ActuNotificador notificador;
        /// <summary>
        /// Each mode gets its own layout key. Fichero mode embeds the file type name, e.g.
        /// TipoFichero.Contrarios gives "Comun\\EditarContrario\\gridContrarios".
        /// </summary>
        private string ClaveRegistro => (_modo != ModoVisualizacion.Fichero) ?
            (_modo == ModoVisualizacion.Expediente ? "Comun\\EditarExpediente\\gridContrarios" : _modo == ModoVisualizacion.Juzgado ? "Comun\\EditarExpJuzga\\gridContrarios" : "")
            : $"Comun\\Editar{tipoFichero}\\gridContrarios";

        /// <summary>
        /// The setter only hides the associate buttons and menu items; Expediente and Cliente leave
        /// them as they were. CargarDatos writes _modo directly, so only an assignment to this
        /// property hides them.
        /// </summary>
        [System.ComponentModel.DefaultValue(ModoVisualizacion.Expediente)]
        public ModoVisualizacion OrigenDatos
        {
            get { return _modo; }
            set
            {
                _modo = value;

                switch (_modo)
                {
                    case ModoVisualizacion.Fichero:
                    case ModoVisualizacion.Juzgado:
                        MostrarBotonesAsociar = false;
                        // Clearing Available keeps these items off even on a right click, because
                        // GridMouseClick ANDs Enabled with Available.
                        mnuAsocProc.Available = mnuAsocAbo.Available = false;
                        break;
                }
            }
        }

        #region FASE JUZGADO

        /// <summary>
        /// Phase id used when loading and adding rows. Null outside Expediente and Juzgado;
        /// otherwise _codigo when positive, else the principal phase id when interveners are kept
        /// per phase. Example: Expediente mode, _codigo 0, per-phase config on, principal phase 12
        /// gives 12; with the config off it gives null.
        /// </summary>
        private int? IdExpJuzga
        {
            get
            {
                if (_modo != ModoVisualizacion.Expediente && _modo != ModoVisualizacion.Juzgado)
                    return null;
                else
                    return _codigo > 0 ? _codigo : (_configuracion.bIntervinientesPorFase ? FasePrincipal?.idExpJuzga : (int?)null);
            }
        }

        expjuzga _fasePrincipal = null;
        /// <summary>
        /// Lazily queried once iyear is positive and cached until set to null (a forced CargarDatos
        /// or a principal change). Assigning it forces a reload, which also broadcasts a notice.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public expjuzga FasePrincipal
        {
            get
            {
                if (_fasePrincipal == null && iyear > 0)
                    _fasePrincipal = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(_instancia, _numEmpresa, inumexp, iyear);

                return _fasePrincipal;
            }
            set
            {
                _fasePrincipal = value;
                CargarTabla(true);
            }
        }
        #endregion


        public pnlPestañaContrarios()
        {
            // The menu items must exist before ConfigurarMenuContextual attaches their handlers,
            // so InitializeComponent runs first.
            InitializeComponent();

            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            MostrarBotonPrincipal = true;
            MostrarBotonesAsociar = true;

            ConfigurarMenuContextual();
        }

        #region CARGAR DATOS

        /// <summary>
        /// Only Expediente and Juzgado read the case's codcontrario; a null field becomes -1 and
        /// other modes leave icodprincipal untouched.
        /// </summary>
        private void CargarValorPincipal()
        {
            switch (_modo)
            {
                case ModoVisualizacion.Expediente:
                case ModoVisualizacion.Juzgado:
                    icodprincipal = Convert.ToInt32(ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, "codcontrario") ?? -1);
                    break;
            }
        }

        private void CrearRejilla()
        {
            switch (_modo)
            {
                case ModoVisualizacion.Expediente:
                case ModoVisualizacion.Juzgado:
                    CrearRejillaExp();
                    break;

                case ModoVisualizacion.Fichero:
                    CrearRejillaFich();
                    break;
            }
        }

        /// <summary>
        /// Expediente and Juzgado rows mark the principal in marcaPrincipal, other rows in
        /// principal; esPrincipalSeleccionado compares the chosen field with "Si".
        /// </summary>
        private string campoPrincipal => (_modo == ModoVisualizacion.Juzgado || _modo == ModoVisualizacion.Expediente) ?
            "marcaPrincipal" : "principal";

        /// <summary>
        /// Key column holding each contrario's code; the selection helpers and actualizarContrario
        /// read it, and actualizarContrario treats -1 as a row without a contrario.
        /// </summary>
        private string campoClave = "icodclicon";

        /// <summary>
        /// Case-file columns: principal icon, reference, position and lawyer and court agent names;
        /// numreferencia and posicion are the two fields actualizarContrario writes back. The
        /// icodclicon and linea columns carry the key and line number the actions need.
        /// </summary>
        private void CrearRejillaExp()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // The image map only has an entry for "Si", so only the principal row gets the icon.
            columnas.Add(new ColumnaGridImagen("Principal", campoPrincipal, 60, new Dictionary<object, Image> { { "Si", Properties.Resources.importante }, }));
            columnas.Add(new ColumnaGridTexto("Ref. Contrario", "numreferencia", 120, true, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombreclicon", 250));
            // The idExpJuzga and Juzgado columns are added only in Expediente mode, where rows
            // from several phases can appear; the Juzgado name column additionally needs per-phase
            // interveners.
            if (_modo == ModoVisualizacion.Expediente)
            {
                columnas.Add(new ColumnaGridTexto("", "idExpJuzga", 50, false));
                if (_configuracion.bIntervinientesPorFase) columnas.Add(new ColumnaGridTexto("Juzgado", "juzgado", 50, true));
            }
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nifclicon", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 125));

            // Options for the position combo come from the posicion values configured for the
            // expjuzga table.
            FormulariosValoresCombo compo1 = new FormulariosValoresCombo(_instancia, _numEmpresa, "expjuzga", "posicion", false);
            columnas.Add(new ColumnaGridComboBox("Posición Procesal", "posicion", 100, true, 50, compo1.parametrosBBDD));

            columnas.Add(new ColumnaGridTexto("Abogado", "snombreabo", 125));
            columnas.Add(new ColumnaGridTexto("Procurador", "snombrepro", 125));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado1", "estado1", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado2", "estado2", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado3", "estado3", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado4", "estado4", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado5", "estado5", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado6", "estado6", 75, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 180));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 80));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 110));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 110));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 110));
            columnas.Add(new ColumnaGridTexto("", campoClave, 30, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));

            CrearRejilla(columnas, ClaveRegistro, "snombreclicon");
        }

        /// <summary>
        /// Personal file columns: contact and address data only, with no principal, reference,
        /// position or lawyer columns, so edits here never reach a field actualizarContrario saves.
        /// </summary>
        private void CrearRejillaFich()
        {

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Nombre", "snombreclicon", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nifclicon", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 125));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            columnas.Add(new ColumnaGridTexto("CuentaBanco", "cuentabanco", 125, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 180));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 80));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 110));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 110));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 110));
            columnas.Add(new ColumnaGridTexto("", campoClave, 30, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));

            CrearRejilla(columnas, ClaveRegistro, "snombreclicon");
        }

        /// <summary>
        /// Expediente and Juzgado load the contrarios of the case file filtered by IdExpJuzga,
        /// passing true only in Expediente mode; Fichero loads those linked to personal file
        /// codigo. Any other mode returns null.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            DataTable tabla = null;
            switch (_modo)
            {
                case ModoVisualizacion.Expediente:
                case ModoVisualizacion.Juzgado:
                    tabla = ServicioContrarios.obtenerContrariosExpediente(_instancia, _numEmpresa, inumexp, iyear, IdExpJuzga, _modo == ModoVisualizacion.Expediente);
                    break;

                case ModoVisualizacion.Fichero:
                    tabla = ServicioFicherosPersonales.obtenerListaContrarios<cliecontPerso1>(_instancia, _numEmpresa, codigo);
                    break;
            }

            return tabla;
        }

        /// <summary>
        /// GridRefreshing is set around the base load and cleared in finally even if loading
        /// throws. Forced reloads then broadcast a notice unless they were caused by one, so a
        /// panel reloading from a notice does not send another. Editing is disabled after every
        /// load.
        /// </summary>
        private void CargarTabla(bool forzarRecarga, bool recargaNotificada = false)
        {
            try
            {
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            if (forzarRecarga && !recargaNotificada)
                notificarAvisoActualizacion();

            DeshabilitarEdicion();
        }

        #endregion

        #region MÉTODOS AUXILIARES PARA RECUPERAR VALORES DESDE LA GRID

        int getIcodSeleccionado()
        {
            return getElementoGrid<int>(campoClave);
        }

        /// <summary>
        /// Returns null unless per-phase interveners are on and the selected row's idExpJuzga
        /// parses to a positive number; a missing row yields "" and fails the parse. The panel's
        /// own IdExpJuzga wins when positive; otherwise Expediente mode re-reads the column.
        /// Example: Juzgado mode with _codigo 5 and row value "5" returns 5.
        /// </summary>
        public int? getIdExpJuzgaSeleccionado()
        {
            int numero = -1;

            if (!_configuracion.bIntervinientesPorFase ||
                !(int.TryParse(GetFilaSeleccionada()?["idExpJuzga"] + "", out numero) && numero > 0)) return null;

            if ((IdExpJuzga ?? 0) > 0) return IdExpJuzga;

            if (_modo == ModoVisualizacion.Expediente)
            {
                int valor = -1;
                string strvalor = getElementoGrid<string>("idExpJuzga", -1);
                if (!string.IsNullOrEmpty(strvalor) && int.TryParse(strvalor, out valor)) return valor;
            }

            return null;
        }

        /// <summary>
        /// Always false in Fichero and Cliente modes, whose rows carry no principal mark.
        /// </summary>
        public bool esPrincipalSeleccionado()
        {
            return !(_modo == ModoVisualizacion.Expediente || _modo == ModoVisualizacion.Juzgado) ? false :
                getElementoGrid<string>(campoPrincipal) == "Si";
        }

        /// <summary>
        /// Returns -1 with no selection. In Expediente and Juzgado modes the row argument stays -1;
        /// in other modes it is the row's index in the underlying table, not its position in the
        /// view.
        /// </summary>
        int getLineaSeleccionada()
        {
            DataRowView fila = GetFilaSeleccionada();

            if (fila == null) return -1;
            int row = -1;

            if (_modo != ModoVisualizacion.Expediente && _modo != ModoVisualizacion.Juzgado) row = fila.DataView.Table.Rows.IndexOf(fila.Row);

            return getLineaSeleccionada(row);
        }

        int getLineaSeleccionada(int row)
        {
            return getElementoGrid<int>("linea", row);
        }

        #endregion

        // Botonera
        protected override void Altas()
        {
            // The selector filters in SQL and allows several contrarios to be picked at once, its
            // layout saved under its own key; the using block disposes it.
            using (frmSeleccionarFichero frm = new frmSeleccionarFichero(bco, TipoFichero.Contrarios))
            {
                frm.FiltrarEnSQL = true;
                frm.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridContrarios", true);

                cliecontPerso1 clicpfich;

                bool principal = (tabla.Rows.Count == 0);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only the first contrario added to an empty list becomes principal. Example:
                    // empty table and three picks gives principal, not, not; if the first pick is
                    // skipped by the conflict prompt, principal2 is still true and the second
                    // becomes principal.
                    bool principal2 = tabla?.Rows.Count == 0;

                    foreach (int icodcontrario in frm.listaSeleccionados)
                    {
                        switch (_modo)
                        {
                            case ModoVisualizacion.Expediente:
                            case ModoVisualizacion.Juzgado:
                                cliecont contr = ServicioContrarios.buscarContrario(_instancia, _numEmpresa, icodcontrario);

                                // Warns when a client with the same name has an open case file;
                                // answering No skips only this contrario and continues with the
                                // rest.
                                if (ExisteClienteExpediente(_instancia, _numEmpresa, contr.snombreclicon))
                                {
                                    if (MessageBox.Show($"El contrario \"{contr.snombreclicon}\" ya existe en la base de datos de {Comun.AppContext.AppContext.EtiquetasIni.EtiqClientes(true).ToLower()} y está incluido en uno o más {Comun.AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true).ToLower()} abiertos. Esto puede suponer un conflicto de intereses ¿Deseas continuar igualmente?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                        continue;
                                }
                                

                                exclicon exclicon = new exclicon();
                                exclicon.iyear = iyear;
                                exclicon.inumexp = inumexp;
                                exclicon.icodclicon = icodcontrario;
                                exclicon.idExpJuzga = IdExpJuzga;
                                exclicon.principal = principal2;
                                principal2 = false;
                                ServicioContrarios.anhadirContrarioAExpediente(_instancia, _numEmpresa, exclicon, true);
                                break;

                            case ModoVisualizacion.Fichero:
                                // A contrario already linked to this personal file is skipped
                                // without a message.
                                if (ServicioFicherosPersonales.existeContrario<cliecontPerso1>(_instancia, _numEmpresa, codigo, icodcontrario))
                                    continue;

                                clicpfich = new cliecontPerso1() { Codigo = codigo, icodclicon = icodcontrario };
                                ServicioFicherosPersonales.anhadirFicheroPersonalAContrario(_instancia, _numEmpresa, clicpfich, (int)ServicioFicheros.TipoFichero.Contrarios);
                                break;
                        }
                    }

                    // A single forced reload after all inserts, followed by a re-read of the
                    // principal, which may have been set above.
                    CargarTabla(true);
                    CargarValorPincipal();
                }
            }
        }


        /// <summary>
        /// Looks up clients by the snombrecli field through buscarPorCampo, then walks each
        /// client's case files and returns true at the first whose estado is "Abierto"; no match,
        /// or no clients, gives false.
        /// </summary>
        private bool ExisteClienteExpediente(string instancia, int numEmpresa, string nombreCli)
        {
            var clientes = ServicioClientes.buscarPorCampo(instancia, numEmpresa, DbType.String, "snombrecli",  nombreCli);

            foreach (DataRow cliente  in clientes.Rows)
            {
                var expedientes = ServicioExpedientes.obtenerExpedientesCliente(instancia, numEmpresa, int.Parse(cliente["icodcli"].ToString()));
                foreach (DataRow expediente in expedientes.Rows)
                {
                    if (expediente["estado"] != null && expediente["estado"].ToString() == "Abierto")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// In Expediente and Juzgado modes the service removes the line and returns the new
        /// principal code; Fichero only unlinks the record. When the removed contrario was the
        /// cached principal in Expediente mode, the event fires before icodprincipal takes the new
        /// code, so handlers still see the old value.
        /// </summary>
        protected override void EliminarElemento()
        {
            int icodcontrario = getIcodSeleccionado();
            int linea = getLineaSeleccionada();

            int nuevoContrarioPrincipal = -1;
         
            switch (_modo)
            {
                case ModoVisualizacion.Expediente:
                case ModoVisualizacion.Juzgado:
                    nuevoContrarioPrincipal = ServicioContrarios.borrarContrarioDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, icodcontrario, getIdExpJuzgaSeleccionado(), esPrincipalSeleccionado());
                    break;

                case ModoVisualizacion.Fichero:
                    var clicpfich = new cliecontPerso1() { Codigo = codigo, icodclicon = icodcontrario };
                    ServicioFicherosPersonales.borrarFicheroPersonalAContrario(_instancia, _numEmpresa, clicpfich, (int)ServicioFicheros.TipoFichero.Contrarios);
                    break;
            }

            CargarTabla(true);

            if (_modo == ModoVisualizacion.Expediente && icodcontrario == icodprincipal)
            {
                CambioContrarioPrincipal?.Invoke(this, EventArgs.Empty);
                icodprincipal = nuevoContrarioPrincipal;
            }
        }

        /// <summary>
        /// Opens the contrario editor for the selected code when it is not negative; nothing is
        /// reloaded after the editor closes.
        /// </summary>
        protected override void ModificarElemento()
        {
            int icodcontrario = getIcodSeleccionado();

            if (icodcontrario >= 0)
            {
                using (frmEditarJuridico frm = new frmEditarJuridico(bco, TipoFichero.Contrarios, icodcontrario))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Raised after the principal contrario changes; callers subscribe through
        /// SetHandlerForCambioContrarioPrincipal.
        /// </summary>
        private event EventHandler CambioContrarioPrincipal;

        /// <summary>
        /// Does nothing with no selection, or when the selection is already the case principal and
        /// no phase id applies; otherwise it saves the change, reloads and raises the event.
        /// </summary>
        protected override void Principal()
        {
            if (GetFilaSeleccionada() == null)
                return;

            int nuevocodprincipal = getIcodSeleccionado();
            if (icodprincipal == nuevocodprincipal && getIdExpJuzgaSeleccionado() == null)
                return;

            CambiarContrarioPrincipalExpediente(nuevocodprincipal);

            CargarTabla(true);
            CambioContrarioPrincipal?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clearing _fasePrincipal makes FasePrincipal query the principal phase again. &amp;&amp;
        /// binds tighter than ||, so the case file's codcontrario is updated in Expediente mode, or
        /// in Juzgado mode only while the panel shows the principal phase. The phase-level mark is
        /// then set with the selected row's phase id, which may be null.
        /// </summary>
        private void CambiarContrarioPrincipalExpediente(int? nuevocodprincipal)
        {
            _fasePrincipal = null;

            if (OrigenDatos == ModoVisualizacion.Juzgado &&
                FasePrincipal?.idExpJuzga == IdExpJuzga || OrigenDatos == ModoVisualizacion.Expediente)
            {
                // Para la pestaña de cliente, o para la fase principal, sigue actualizando la tabla expedien
                expedien expe = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, inumexp, iyear);
                expe.codcontrario = nuevocodprincipal;

                ServicioExpedientes.actualizarExpediente(_instancia, _numEmpresa, expe);
                icodprincipal = nuevocodprincipal ?? -1;
            }

            if (nuevocodprincipal != null)
                ServicioJuzgados.marcarPrincipalInterviniente(_instancia, _numEmpresa, nuevocodprincipal.Value, inumexp, iyear, ServicioJuzgados.TipoInterviniente.Contrario, getIdExpJuzgaSeleccionado());
        }

        /// <summary>
        /// Called after a cell edit. Ignores rows past the table end or without a contrario, and
        /// rows whose line has no exclicon. Only numreferencia and posicion are saved, and only
        /// when the value differs, so an unchanged edit causes no save or reload.
        /// </summary>
        private void actualizarContrario(int row, int col)
        {
            DataRowView fila = GetFilaSeleccionada();

            if (row >= fila.DataView.Table.Rows.Count || getElementoGrid<int>(campoClave, row) == -1)
                return;

            int? idExpJuzga = getElementoGrid<int?>("idExpJuzga", row);

            exclicon exclicon = ServicioContrarios.buscarExclicon(_instancia, _numEmpresa, inumexp, iyear, getLineaSeleccionada(row), idExpJuzga);
            if (exclicon == null)
                return;

            string nombrecol = GetNombreColumna(col);

            string newvalue = getElementoGrid<string>(nombrecol, row);

            switch (nombrecol)
            {
                case "numreferencia":
                    if (exclicon.numreferencia == newvalue)
                        return;

                    exclicon.numreferencia = newvalue;
                    break;
                case "posicion":
                    if (exclicon.posicion == newvalue)
                        return;

                    exclicon.posicion = newvalue;
                    break;
                default:
                    return;
            }

            ServicioContrarios.actualizarExclicon(_instancia, _numEmpresa, exclicon);
            CargarTabla(true);
        }

        /// <summary>
        /// Only the first picked lawyer or court agent is linked, to the contrario in the case file
        /// given by inumexp and iyear; cancelling or an empty selection changes nothing.
        /// </summary>
        private void AsociarPersona(TipoFichero tipoFichero)
        {
            if (GetFilaSeleccionada() == null)
                return;

            int icodclicon = getElementoGrid<int>(campoClave);

            frmSeleccionarFichero frm;

            switch (tipoFichero)
            {
                case TipoFichero.Abogados:
                    frm = new frmSeleccionarFichero(bco, TipoFichero.Abogados);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.listaSeleccionados.Count > 0)
                        {
                            int icodabo = frm.listaSeleccionados[0];

                            ServicioContrarios.anhadirAbogadoAContrario(_instancia, _numEmpresa, icodclicon, inumexp, iyear, icodabo);
                            CargarTabla(true);
                        }
                    }
                    break;

                case TipoFichero.Procuradores:
                    frm = new frmSeleccionarFichero(bco, TipoFichero.Procuradores);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.listaSeleccionados.Count > 0)
                        {
                            int icodpro = frm.listaSeleccionados[0];

                            ServicioContrarios.anhadirProcuradorAContrario(_instancia, _numEmpresa, icodclicon, inumexp, iyear, icodpro);
                            CargarTabla(true);
                        }
                    }
                    break;
            }
        }

        protected override void AsociarAbogado()
        {
            AsociarPersona(TipoFichero.Abogados);
        }

        protected override void AsociarProcurador()
        {
            AsociarPersona(TipoFichero.Procuradores);
        }

        private void ConfigurarMenuContextual()
        {
            // The context menu calls the same actions as the buttons, so both paths behave alike.
            mnuAlta.Click += (s, e) => Altas();
            mnuBaja.Click += (s, e) => Bajas();
            mnuModificar.Click += (s, e) => Modificar();
            mnuPrincipal.Click += (s, e) => Principal();
            mnuAsocAbo.Click += (s, e) => AsociarAbogado();
            mnuAsocProc.Click += (s, e) => AsociarProcurador();
        }

        #region MANEJADORES DE EVENTOS

        /// <summary>
        /// A non-null idExpJuzga switches to Juzgado mode and is stored in _codigo, which
        /// IdExpJuzga then returns; when it is null, _codigo keeps whatever value it already had.
        /// </summary>
        public void CargarDatos
           (
               ContextoUsu contexto,
               int inumexp,
               int iyear,
               bool forzarRecarga = false,
               int? idExpJuzga = null
           )
        {
            var modoVisualizacion = ModoVisualizacion.Expediente;
            if (idExpJuzga != null)
            {
                _codigo = idExpJuzga.Value;
                modoVisualizacion = ModoVisualizacion.Juzgado;
            }

            CargarDatos(contexto, modoVisualizacion, inumexp, iyear, null, null, forzarRecarga);
        }

        /// <summary>
        /// tipoFichero is kept so ClaveRegistro can build the Fichero layout key.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, TipoFichero tipoFichero, int codigo, bool forzarRecarga = false)
        {
            CargarDatos(contexto, ModoVisualizacion.Fichero, null, null, codigo, tipoFichero, forzarRecarga);
        }

        /// <summary>
        /// Copies the context into the inherited fields every action depends on; a null id argument
        /// leaves the previous value in place. Order matters: the principal is read before the grid
        /// is built, and the columns exist before the table loads. fInitialized is set only once
        /// all of this is done.
        /// </summary>
        private void CargarDatos(ContextoUsu contexto, ModoVisualizacion modo, int? inumexp = null, int? iyear = null, int? codigo = null, TipoFichero? tipoFichero = null, bool forzarRecarga = false)
        {
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _operador = contexto.operador;

            if (inumexp != null) this.inumexp = (int)inumexp;
            if (iyear != null) this.iyear = (int)iyear;
            if (codigo != null) this.codigo = (int)codigo;

            _configuracion = contexto.configuracion;
          
            _modo = modo;
            this.tipoFichero = tipoFichero;

            if (forzarRecarga) _fasePrincipal = null; // Suponemos que desde la ficha del expediente pasa FasePrincipal por referencia y la pone a null antes de llamar a este método

            CargarValorPincipal();
            CrearRejilla();

            // Esto hay que llamarlo al cargar la página, pero NO queremos que lo haga en ningún otro momento (por eso lo llamamos un poco después del resto)
            CargarTabla(forzarRecarga);
            
            fInitialized = true;
        }

        bool fInitialized = false;
        /// <summary>
        /// True after the first completed CargarDatos; nothing here resets it.
        /// </summary>
        public bool Initialized()
        {
            return fInitialized;
        }

        /// <summary>
        /// The base handler is not called, so no cell formatting runs for this panel.
        /// </summary>
        protected override void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Queued on the message loop so the save and reload run after the grid has finished
            // its end-edit handling, not inside it.
            this.BeginInvoke((MethodInvoker)delegate
            {
                actualizarContrario(e.RowIndex, e.ColumnIndex);
            });
        }

        /// <summary>
        /// Only a right click acts: removal, editing, principal and associate items are enabled
        /// just when a row is selected, and the last three also need to be Available.
        /// </summary>
        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            // Botón derecho del ratón
            bool sinfase = IdExpJuzga == null;
            if (e.Button == MouseButtons.Right)
            {
                bool habilitar = GetFilaSeleccionada() != null;
                mnuBaja.Enabled = habilitar;
                mnuModificar.Enabled = habilitar;
                mnuPrincipal.Enabled = mnuPrincipal.Available & habilitar;
                mnuAsocAbo.Enabled = mnuAsocAbo.Available & habilitar;
                mnuAsocProc.Enabled = mnuAsocProc.Available & habilitar;

                menuContextual.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// The first call subscribes its handler. Later calls swap the stored handler only when
        /// sobreescribirManejador is true and are otherwise ignored, so at most one handler is
        /// registered through this method.
        /// </summary>
        private EventHandler _oldHandler = null;
        public void SetHandlerForCambioContrarioPrincipal(EventHandler newHandler, bool sobreescribirManejador)
        {
            if (_oldHandler != null)
            {
                if (sobreescribirManejador)
                {
                    CambioContrarioPrincipal -= _oldHandler;
                    CambioContrarioPrincipal += newHandler;
                    _oldHandler = newHandler;
                }
            }
            else
            {
                CambioContrarioPrincipal += newHandler;
                _oldHandler = newHandler;
            }
        }

        #endregion

        #region Métodos ActuNotificador

        /// <summary>
        /// Without a notifier, notificarAvisoActualizacion does nothing.
        /// </summary>
        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        /// <summary>
        /// Reacts only to "contrarios" and only once both case ids are positive: it re-reads the
        /// principal and reloads with recargaNotificada so no further notice is sent.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            if (tipoActualizacion == "contrarios")
            {
                if (inumexp > 0 && iyear > 0)
                {
                    icodprincipal = Convert.ToInt32(ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, "codcontrario") ?? -1);
                    CargarTabla(true, recargaNotificada: true);
                }
            }
        }

        /// <summary>
        /// Passes this panel as the sender along with the "contrarios" type.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            notificador?.notificarAvisoActualizacion(this, "contrarios");
        }

        #endregion
    }
}
