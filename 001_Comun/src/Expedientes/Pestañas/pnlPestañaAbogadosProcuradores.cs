/*
 * Shows an editable grid of the abogados or procuradores linked to an expediente, to a poder, or
 * to one court phase (idExpJuzga), with the ETipo mode choosing the columns, the service that
 * loads the rows and the services that add, remove and update links. A host calls one of the
 * CargarDatos overloads first: it stores the context, number, year and mode, wires the context
 * menu once, reads the current principal code into icodprincipal, builds the columns and loads the
 * table. Additions, deletions, principal changes and inline numreferencia edits then go through
 * the services and reload the grid with CargarTabla(true). Unless that reload was caused by a
 * notice, CargarTabla passes tipoElemento to the ActuNotificador so that sibling panels refresh.
 * Sibling panels reach this one through recibirAvisoActualizacion, and the CambioPrincipal event
 * tells the host when icodprincipal changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Juridico;
using Comun.Seleccion;
using Comun.Properties;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Contexto;
using Comun.Lexnet;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;
using TipoInterviniente = Modelo.Servicios.ServicioJuzgados.ServicioJuzgados.TipoInterviniente;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Overrides the MNElementList hooks (CargarDatos, Altas, EliminarElemento, ModificarElemento,
    /// Principal and the grid events) and implements IActuNotificable so panels that share an
    /// ActuNotificador can ask each other to reload.
    /// </summary>
    public class pnlPestañaAbogadosProcuradores : MNElementList, IActuNotificable
    {
        #region Campos
        /// <summary>
        /// Set to true only at the end of the full CargarDatos overload and reported by
        /// Initialized().
        /// </summary>
        private bool fInitialized = false;
        /// <summary>
        /// True when the panel is bound to an expediente. The year-less overload clears it. It
        /// turns on the extra columns, the linea column, and the writing of the principal into the
        /// expediente record.
        /// </summary>
        private bool EsExp;
        private int inumexp;

        /// <summary>
        /// -1 when the panel is loaded through the year-less overload. CargarValorPincipal then
        /// skips the lookup, and FasePrincipal only queries when this is positive.
        /// </summary>
        private int iyear;
        /// <summary>
        /// Key of the principal row, or -1 when there is none. GridCellFormatting compares each
        /// row's key with it to draw the marker in the non-phase modes.
        /// </summary>
        public int icodprincipal { get; set; }
        /// <summary>
        /// Name of the key column in the loaded rows: "icodpro" for AbogadosPropios,
        /// ProcuradoresContrarios and ProcuradoresPoder, and "icodabo" for the other three modes.
        /// getIcodSeleccionado, selection restore and the principal marker all read it.
        /// </summary>
        private string campoClave
        {
            get { return (tipoFichero == ETipo.AbogadosPropios || tipoFichero == ETipo.ProcuradoresContrarios || tipoFichero == ETipo.ProcuradoresPoder) ? "icodpro" : "icodabo"; }
        }
        /// <summary>
        /// "abo" for the three Abogados modes and "pro" for the rest. It is appended to column
        /// names, so for example "snombre" + sufijo gives "snombreabo" or "snombrepro".
        /// </summary>
        private string sufijo
        {
            get { return (tipoFichero == ETipo.AbogadosPropios || tipoFichero == ETipo.AbogadosContrarios || tipoFichero == ETipo.AbogadosPoder) ? "abo" : "pro"; }
        }
        /// <summary>
        /// When rows carry their own per-phase flag (asociableAFaseProcesal), the marker is read
        /// from the data column "marcaPrincipal". Otherwise the column "principal" is filled in by
        /// GridCellFormatting from icodprincipal.
        /// </summary>
        private string CampoPrincipal
        {
            get { return asociableAFaseProcesal ? "marcaPrincipal" : "principal"; }
        }
        /// <summary>
        /// ToDescription turns the Description of the four described values into the header of the
        /// numreferencia column in CrearRejilla.
        /// </summary>
        public enum ETipo
        {
            [Description("Ref. Abogado Propio")]
            AbogadosPropios,
            [Description("Ref. Abogado Contrario")]
            AbogadosContrarios,
            [Description("Ref. Procurador Propio")]
            ProcuradoresPropios,
            [Description("Ref. Procurador Contrario")]
            ProcuradoresContrarios,
            AbogadosPoder,
            ProcuradoresPoder
        }

        private ETipo tipoFichero;
        /// <summary>
        /// Notice key recorded by CargarDatos() for the current mode. It stays null until the first
        /// load, and while it is null CargarTabla sends no notice. AbogadosPoder and
        /// ProcuradoresPoder reuse the keys "abogados" and "procuradores".
        /// </summary>
        private string tipoElemento = null;
        private ActuNotificador notificador;
        /// <summary>
        /// Last key passed to the notifier, kept so that the public notificarAvisoActualizacion can
        /// resend it.
        /// </summary>
        private string tipoCambio;
        /// <summary>
        /// Cache for FasePrincipal, filled on first read.
        /// </summary>
        private Modelo.Entidades.expjuzga _fasePrincipal = null;
        [Browsable(false)]
        public Modelo.Entidades.expjuzga FasePrincipal
        {
            get
            {
                // Loads lazily and only for a positive year. A null result is not cached, so the
                // lookup runs again on the next read.
                if (_fasePrincipal == null && iyear > 0)
                    _fasePrincipal = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(_instancia,_numEmpresa,inumexp,iyear);
                return _fasePrincipal;
            }
            set
            {
                _fasePrincipal = value;
                // Assigning a phase reloads at once with a forced reload, so sibling panels are
                // also notified.
                CargarTabla(true);
            }
        }
        /// <summary>
        /// Phase used to filter procurador contrario rows and to tag new ones. It is _codigo when
        /// the phase overload set it. Otherwise, with intervinientes per phase enabled, it is the
        /// principal phase's id (for example _codigo 0 and a principal phase of 12 give 12).
        /// Otherwise it is null, meaning no phase.
        /// </summary>
        private int? IdExpJuzga
        {
            get
            {
                if (_codigo > 0)
                    return _codigo;

                if (_configuracion.bIntervinientesPorFase)
                    return FasePrincipal?.idExpJuzga;
                else
                    return null;
            }
        }
        /// <summary>
        /// True for a ProcuradoresContrarios panel whose _codigo is positive, as the idExpJuzga
        /// overload of CargarDatos sets up. Such a panel lists one court phase rather than the
        /// whole expediente.
        /// </summary>
        private bool EsFicheroJuzgado
        {
            get
            {
                return _codigo > 0 && tipoFichero == ETipo.ProcuradoresContrarios;
            }
        }
        /// <summary>
        /// Procuradores contrarios inside an expediente can be principal per court phase, so their
        /// marker comes from data and is changed through ServicioJuzgados.
        /// </summary>
        private bool asociableAFaseProcesal
        {
            get { return EsExp && tipoFichero == ETipo.ProcuradoresContrarios; }
        }

        /// <summary>
        /// Guards ConfigurarMenuContextual. A second call would add every Click handler again and
        /// re-format menu texts whose {0} placeholder has already been replaced.
        /// </summary>
        private bool iniciado = false;
        /// <summary>
        /// Set by the year-less overload so that lists outside an expediente still get the
        /// Principal column and esPrincipalSeleccionado can answer.
        /// </summary>
        private bool añadirColumnaPrincipal = false;

        #region Formación de menú Contextual

        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuPrincipal;
        /// <summary>
        /// Raised after icodprincipal changes. Subscribers are attached only through
        /// SetHandlerForCambioPrincipal.
        /// </summary>
        private event EventHandler CambioPrincipal;
        private ContextMenuStrip menuContextual;
        /// <summary>
        /// The handler last attached to CambioPrincipal, kept so it can be removed when a
        /// replacement is requested.
        /// </summary>
        private EventHandler _oldHandler = null;
        #endregion

        private IContainer components = null;

        #endregion
        #region Constructor
        /// <summary>
        /// Hides filters and the modify button and shows the principal button. No data is shown
        /// until a CargarDatos overload is called.
        /// </summary>
        public pnlPestañaAbogadosProcuradores()
        {
            InitializeComponent();
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            MostrarBotonPrincipal = true;
        }
        #endregion
        /// <summary>
        /// Reads the expediente column named by devuelveCampoClave. A null value becomes -1, and so
        /// does a panel with no year.
        /// </summary>
        private void CargarValorPincipal()
        {
            if (iyear != -1)
                icodprincipal = Convert.ToInt32(ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, devuelveCampoClave()) ?? -1);
            else icodprincipal = -1;
        }
        /// <summary>
        /// Builds the column set for the current mode. The layout key is the mode name appended to
        /// the path, for example "...gridAbogadosProcuradoresPropios". The poder lists also hand
        /// the key column name to the base through PK_UNO.
        /// </summary>
        private void CrearRejilla()
        {
            string nombreTabla = "Comun\\EditarExpediente\\gridAbogados" + tipoFichero;
            if (tipoFichero == ETipo.AbogadosPoder || tipoFichero == ETipo.ProcuradoresPoder)
                PK_UNO = campoClave;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // Image column that shows the importante icon when the cell value is "Si". The value
            // comes from data or from GridCellFormatting, depending on CampoPrincipal.
            if (EsExp || añadirColumnaPrincipal)
                columnas.Add(new ColumnaGridImagen("Principal", CampoPrincipal, 60, new Dictionary<object, Image> { { "Si", Resources.importante } }, null));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombre" + sufijo, 250));
            // The header text comes from the mode's Description attribute, so renaming the enum
            // Description changes the header.
            columnas.Add(new ColumnaGridTexto(tipoFichero.ToDescription(), "numreferencia", 120, true, false, null, (tipoFichero == ETipo.ProcuradoresContrarios) ? 17 : 40));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snif" + sufijo, 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefono" + sufijo, 75));
            if (EsExp)
            {
                columnas.Add(new ColumnaGridTexto("Móvil", "smovil" + sufijo, 75));
                columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 125));
            }
            // Shown only for contrario lists that cover the whole expediente, not for a
            // single-phase panel.
            if (EsExp && !EsFicheroJuzgado && (tipoFichero == ETipo.AbogadosContrarios || tipoFichero == ETipo.ProcuradoresContrarios))
                columnas.Add(new ColumnaGridTexto("Relacionado con", "snombreclicon", 250));
            if (EsExp)
            {
                columnas.Add(new ColumnaGridTexto("Fax", "sfax" + sufijo, 75, false));
                columnas.Add(new ColumnaGridTexto("Estado1", "estado1", 75, false));
                columnas.Add(new ColumnaGridTexto("Estado2", "estado2", 75, false));
                columnas.Add(new ColumnaGridTexto("Estado3", "estado3", 75, false));
                // The idExpJuzga column added here is what getIdExpJuzgaSeleccionado reads. It
                // exists only for whole-expediente contrarios with intervinientes per phase
                // enabled.
                if (!EsFicheroJuzgado && tipoFichero == ETipo.ProcuradoresContrarios && _configuracion.bIntervinientesPorFase)
                {
                    columnas.Add(new ColumnaGridTexto("Juzgado", "juzgado", 75, false)); 
                    columnas.Add(new ColumnaGridTexto("", "idExpJuzga", 75, false)); 
                }
                // getIcodSeleccionado and getLineaSeleccionada read these columns from the grid.
                // Outside an expediente there is no linea column, and getLineaSeleccionada returns
                // -1 instead.
                columnas.Add(new ColumnaGridTexto("", campoClave, 30, false));
                columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
            }
            else
            {
                columnas.Add(new ColumnaGridTexto("Fax", "sfax" + sufijo, 75, false));
                columnas.Add(new ColumnaGridTexto("", campoClave, 30, false));
            }
            columnas.Add(new ColumnaGridTexto("Dirección", string.Format("sdomicilio{0}", sufijo), 180));
            columnas.Add(new ColumnaGridTexto("Código Postal", string.Format("scodpostal{0}", sufijo), 80));
            columnas.Add(new ColumnaGridTexto("Población", string.Format("spoblacion{0}", sufijo), 110));
            columnas.Add(new ColumnaGridTexto("Provincia", string.Format("sprovincia{0}", sufijo), 110));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 110));

            /* LEXNET */
            if (tipoFichero == ETipo.ProcuradoresContrarios || tipoFichero == ETipo.ProcuradoresPropios)
                Lexnet.Auxiliar.crearColumnaEnlaceLexnet(_configuracion, columnas);


            // Rows are sorted by the name column for the current prefix.
            string campoNomSort = "snombre" + sufijo;
            CrearRejilla(columnas, nombreTabla, campoNomSort);
        }

        /// <summary>
        /// Picks the service for the mode and records the notice key CargarTabla later sends. Poder
        /// modes load by number only and ignore iyear. ProcuradoresContrarios filters by IdExpJuzga
        /// and passes whether the panel covers the whole expediente.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            DataTable dt = null;
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                    dt = ServicioAbogados.obtenerAbogadosPropiosExpediente(_instancia, _numEmpresa, inumexp, iyear);
                    tipoElemento = "abogados";
                    break;
                case ETipo.AbogadosContrarios:
                    dt = ServicioAbogados.obtenerAbogadosContrariosExpediente(_instancia, _numEmpresa, inumexp, iyear);
                    tipoElemento = "abocontrarios";
                    break;
                case ETipo.AbogadosPoder:
                    dt = ServicioPoderes.obtenerAbogadosPoder(_instancia, _numEmpresa, inumexp);
                    tipoElemento = "abogados";
                    break;
                case ETipo.ProcuradoresPropios:
                    dt = ServicioProcuradores.obtenerProcuradoresPropiosExpediente(_instancia, _numEmpresa, inumexp, iyear);
                    tipoElemento = "procuradores";
                    break;
                case ETipo.ProcuradoresContrarios:
                    dt = ServicioProcuradores.obtenerProcuradoresContrariosExpediente(_instancia, _numEmpresa, inumexp, iyear, false, IdExpJuzga, !EsFicheroJuzgado);
                    tipoElemento = "proccontrarios";
                    break;
                case ETipo.ProcuradoresPoder:
                    dt = ServicioPoderes.obtenerProcuradoresPoder(_instancia, _numEmpresa, inumexp);
                    tipoElemento = "procuradores";
                    break;
            }
            return dt;
        }

        /// <summary>
        /// The selected key is read before the reload and restored afterwards by key, so the same
        /// person stays highlighted even when rows come back in another order.
        /// </summary>
        private void CargarTabla(bool forzarRecarga, bool recargaNotificada = false)
        {
            int codSeleccionado = getIcodSeleccionado();
            try
            {
                // GridRefreshing is cleared in finally, so a failing load does not leave the grid
                // marked as refreshing.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);

                if (codSeleccionado != -1)
                    SetFilaSeleccionada(campoClave, codSeleccionado);
            }
            finally
            {
                GridRefreshing = false;
            }

            // A reload caused by a notice (recargaNotificada) does not notify again. Without this
            // check two panels would keep telling each other to reload.
            if (forzarRecarga && !recargaNotificada)
            {
                if(tipoElemento != null) cambioElementoPrincipal(tipoElemento);
            }
            
        }

        /// <summary>
        /// Reads the key column of the current row. Callers such as CargarTabla and
        /// ModificarElemento treat -1 or a negative value as nothing selected.
        /// </summary>
        public int getIcodSeleccionado()
        {
            return getElementoGrid<int>(campoClave, -1);
        }

        /// <summary>
        /// Always false when the panel has no Principal column. Otherwise the row counts as
        /// principal only when its marker cell holds exactly "Si".
        /// </summary>
        public bool esPrincipalSeleccionado()
        {
            if (!EsExp && !añadirColumnaPrincipal) return false;

            string principal = getElementoGrid<string>(CampoPrincipal, -1);
            return principal == "Si";
        }
        /// <summary>
        /// Returns null unless intervinientes per phase are enabled and the selected row's
        /// idExpJuzga parses to a positive number. For example, with per phase enabled, a row
        /// holding "12" in a whole-expediente contrarios list gives 12, while an empty or "0" value
        /// gives null.
        /// </summary>
        public int? getIdExpJuzgaSeleccionado()
        {
            int id = -1;

            if (!_configuracion.bIntervinientesPorFase ||
                !int.TryParse(Convert.ToString(GetFilaSeleccionada()?["idExpJuzga"]), out id) ||
                id <= 0)
                return null;

            // A single-phase panel answers with its own phase instead of the row's value.
            if (EsFicheroJuzgado && IdExpJuzga > 0) return IdExpJuzga;

            // For whole-expediente contrarios the row's own phase is parsed again through
            // getElementoGrid. Other modes end with null.
            if (EsExp && asociableAFaseProcesal)
            {
                int idpor = -1;
                string idExpJuzga = getElementoGrid<string>("idExpJuzga", -1);
                if (!string.IsNullOrEmpty(idExpJuzga) && int.TryParse(idExpJuzga, out idpor))
                    return idpor;
            }

            return null;
        }

        /// <summary>
        /// Returns -1 when nothing is selected or the panel is outside an expediente, because only
        /// expediente grids include linea.
        /// </summary>
        private int getLineaSeleccionada()
        {
            DataRowView row = GetFilaSeleccionada();
            if (row == null || !EsExp) return -1;

            // "linea" is read from the selected row itself, so sorting or filtering the view
            // does not change which link is returned.
            return Convert.ToInt32(row["linea"]);
        }
        /// <summary>
        /// Takes the edited row index rather than the current selection, because actualizarPersona
        /// runs for the row that was edited.
        /// </summary>
        private int getLineaSeleccionada(int row)
        {
            return getElementoGrid<int>("linea", row);
        }

        #region Altas/Bajas
        /// <summary>
        /// Each mode opens a multi-select dialog over the abogados or procuradores records and adds
        /// every chosen id through the matching service. Nothing happens if the dialog is
        /// cancelled.
        /// </summary>
        protected override void Altas()
        {
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                    using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados))
                    {
                        seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridAbogados");
                        if (seleccion.ShowDialog() == DialogResult.OK) 
                        { 
                            foreach (int id in seleccion.listaSeleccionados) 
                                ServicioAbogados.anhadirAbogadoPropioAExpediente(_instancia, _numEmpresa, inumexp, iyear, id, true);
                            // tabla still holds the rows from before the additions, because the
                            // reload comes later. For example, if the list was empty and ids 7 and
                            // 9 were chosen, icodprincipal becomes 7 and CambioPrincipal is
                            // raised.
                            if (seleccion.listaSeleccionados.Count > 0 && this.tabla.Rows.Count == 0) 
                            {
                                icodprincipal = seleccion.listaSeleccionados[0];
                                if(CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
                            }
                            CargarTabla(true);
                        }
                    }
                    break;
                case ETipo.AbogadosContrarios:
                    using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados))
                    {
                        seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridAbogados");
                        if (seleccion.ShowDialog() == DialogResult.OK)
                        {
                            foreach (int id in seleccion.listaSeleccionados) 
                                ServicioAbogados.anhadirAbogadoContrarioAExpediente(_instancia, _numEmpresa, inumexp, iyear, id, true);
                            if (seleccion.listaSeleccionados.Count > 0 && this.tabla.Rows.Count == 0) 
                            {
                                icodprincipal = seleccion.listaSeleccionados[0];
                                if (CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
                            }
                                CargarTabla(true);
                        }
                    }
                    break;
                case ETipo.AbogadosPoder:
                    using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados))
                    {
                        seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridAbogados");
                        if (seleccion.ShowDialog() == DialogResult.OK) 
                        { 
                            foreach (int id in seleccion.listaSeleccionados) 
                                ServicioPoderes.anhadirAbogadoAPoder(_instancia, _numEmpresa, inumexp, id);
                            if (seleccion.listaSeleccionados.Count > 0 && this.tabla.Rows.Count == 0) 
                            {
                                icodprincipal = seleccion.listaSeleccionados[0];
                                if(CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
                            }
                            CargarTabla(true);
                        }
                    }
                    break;
                case ETipo.ProcuradoresPropios:
                    using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores))
                    {
                        seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridProcuradores");
                        if (seleccion.ShowDialog() == DialogResult.OK)
                        {
                            foreach (int id in seleccion.listaSeleccionados) 
                                ServicioProcuradores.anhadirProcuradorPropioAExpediente(_instancia, _numEmpresa, inumexp, iyear, id, true);
                            if (seleccion.listaSeleccionados.Count > 0 && this.tabla.Rows.Count == 0) 
                            {
                                icodprincipal = seleccion.listaSeleccionados[0];
                                if(CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
                            }
                            CargarTabla(true);
                        }
                    }
                    break;
                case ETipo.ProcuradoresContrarios:
                    using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores))
                    {
                        seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridProcuradores");
                        if (seleccion.ShowDialog() == DialogResult.OK)
                        {
                            // Procuradores contrarios carry the principal flag on the link record
                            // itself. If the list was empty, the first chosen id is saved with
                            // principal true and the rest with false. Every record is tied to
                            // IdExpJuzga. icodprincipal and CambioPrincipal are not touched here.
                            bool primero = tabla?.Rows.Count == 0;
                            foreach (int id in seleccion.listaSeleccionados)
                            {
                                exprocon registro = new exprocon
                                {
                                    inumexp = inumexp,
                                    iyear = iyear,
                                    icodpro = id,
                                    idExpJuzga = IdExpJuzga,
                                    principal = primero
                                };
                                // Cleared after the first record so that only one new link is
                                // flagged.
                                primero = false;
                                ServicioProcuradores.anhadirProcuradorContrarioAExpediente(_instancia, _numEmpresa, inumexp, iyear, registro, true);
                            }
                            CargarTabla(true);
                        }
                    }
                    break;
                case ETipo.ProcuradoresPoder:
                    using (frmSeleccionarFichero seleccion = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores))
                    {
                        seleccion.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridProcuradores");
                        if (seleccion.ShowDialog() == DialogResult.OK) 
                        { 
                            foreach (int id in seleccion.listaSeleccionados) 
                                ServicioPoderes.anhadirProcuradorAPoder(_instancia, _numEmpresa, inumexp, id);
                            if (seleccion.listaSeleccionados.Count > 0 && this.tabla.Rows.Count == 0) 
                            {
                                icodprincipal = seleccion.listaSeleccionados[0];
                                if(CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
                            }
                            CargarTabla(true);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Key and linea are read before anything is reloaded, because the reload changes the
        /// selection. The expediente services return a code that is kept in codPrincipal. Poder
        /// modes return nothing, so codPrincipal stays -1.
        /// </summary>
        protected override void EliminarElemento()
        {
            int codigo = getIcodSeleccionado();
            int linea = getLineaSeleccionada();
            
            int codPrincipal = -1;
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                    codPrincipal = ServicioAbogados.borrarAbogadoPropioDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, codigo);
                    break;
                case ETipo.AbogadosContrarios:
                    codPrincipal = ServicioAbogados.borrarAbogadoContrarioDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, codigo);
                    break;
                case ETipo.AbogadosPoder:
                    ServicioPoderes.borrarAbogadoDePoder(_instancia, _numEmpresa, inumexp, codigo);
                    break;
                case ETipo.ProcuradoresPropios:
                    codPrincipal = ServicioProcuradores.borrarProcuradorPropioDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, codigo);
                    break;
                case ETipo.ProcuradoresContrarios:
                    // For contrarios the service also receives the row's phase and whether the row
                    // was principal.
                    int? idExpJuzga = getIdExpJuzgaSeleccionado();
                    codPrincipal = ServicioProcuradores.borrarProcuradorContrarioDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, codigo, idExpJuzga, esPrincipalSeleccionado());
                    break;
                case ETipo.ProcuradoresPoder:
                    ServicioPoderes.borrarProcuradorDePoder(_instancia, _numEmpresa, inumexp, codigo);
                    break;
            }
            CargarTabla(true);

            // Only deleting the current principal changes icodprincipal. With EsExp true and
            // IdExpJuzga null, the lifted comparison null <= 0 is false, so the service's returned
            // code is taken. The value is -1 only outside an expediente or for a phase id of 0 or
            // less.
            if (codigo == icodprincipal)
            {
                if (EsExp == false || IdExpJuzga <= 0)
                    icodprincipal = -1;
                else icodprincipal = codPrincipal;
                if(CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
            }
        }

        #endregion
        /// <summary>
        /// Opens the full editor for the person record itself, not for the link. Poder modes and an
        /// empty selection return without doing anything, and the grid is not reloaded after the
        /// dialog closes.
        /// </summary>
        protected override void ModificarElemento()
        {
            int codigo = getIcodSeleccionado();

            if (codigo < 0) return;

            TipoFichero tipo;
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                case ETipo.AbogadosContrarios:
                    tipo = TipoFichero.Abogados;
                    break;
                case ETipo.ProcuradoresPropios:
                case ETipo.ProcuradoresContrarios:
                    tipo = TipoFichero.Procuradores;
                    break;
                default: return;
            }
            using (frmEditarJuridico editarFicheroJuridico = new frmEditarJuridico(bco, tipo, codigo))
            {
                editarFicheroJuridico.ShowDialog(this);
            }
        }
        /// <summary>
        /// Promotes a row only when no principal is set yet (-1) and a row is selected. It uses the
        /// given code, or the selected row's key when no code is given.
        /// </summary>
        public void actualizarCodPrincipal(int? codigo = null)
        {
            if (GetFilaSeleccionada() == null) return;

            if (!codigo.HasValue)
                codigo = getElementoGrid<int>(campoClave, -1);

            if (icodprincipal == -1)
                HacerPrincipal(codigo.Value);
        }

        protected override void Principal()
        {
            HacerPrincipal();
        }

        /// <summary>
        /// An icod of -1 means "use the selection". If there is neither a selection nor a code,
        /// nothing happens.
        /// </summary>
        private void HacerPrincipal(int icod = -1)
        {
            if (GetFilaSeleccionada() == null && icod == -1) return;
            if (icod == -1)
                icod = getIcodSeleccionado();

            // The call is skipped when the row is already principal, unless the row carries a
            // phase id. In that case the phase-level mark is still written.
            if (icodprincipal == icod && !getIdExpJuzgaSeleccionado().HasValue) return;

            // Outside an expediente the principal exists only in memory and is shown through
            // GridCellFormatting. Inside one, it is stored in the expediente record.
            if (this.EsExp)
                CambiarPrincipalExpediente(icod);
            else icodprincipal = icod;

            CargarTabla(true);

            if (CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the expediente, sets the column that stores the principal for the current mode
        /// (the same column devuelveCampoClave names) and saves the whole record. icodprincipal
        /// then follows the new value, with null becoming -1.
        /// </summary>
        private void CambiarPrincipalExpediente(int? nuevocodprincipal)
        {
            var expediente = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, inumexp, iyear);
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                    expediente.codpropro = nuevocodprincipal;
                    break;
                case ETipo.AbogadosContrarios:
                    expediente.codabocon = nuevocodprincipal;
                    break;
                case ETipo.ProcuradoresPropios:
                    expediente.codabopro = nuevocodprincipal;
                    break;
                case ETipo.ProcuradoresContrarios:
                    // Procuradores contrarios are marked principal through ServicioJuzgados for
                    // the row's phase. When that phase is known, the method returns here, leaving
                    // codprocon and icodprincipal unchanged. When it is not, the method goes on to
                    // write codprocon.
                    if (asociableAFaseProcesal)
                    {
                        int? idExpJuzga = getIdExpJuzgaSeleccionado();
                        ServicioJuzgados.marcarPrincipalInterviniente(_instancia, _numEmpresa, nuevocodprincipal.Value, inumexp, iyear,
                                                                        TipoInterviniente.ProcuradorContrario, idExpJuzga);
                        CargarTabla(true);
                        if (idExpJuzga != null) return;
                    }
                    expediente.codprocon = nuevocodprincipal;
                    break;
            }
            ServicioExpedientes.actualizarExpediente(_instancia, _numEmpresa, expediente);
            icodprincipal = nuevocodprincipal ?? -1;
        }

        /// <summary>
        /// Saves inline edits made in the grid. Only the numreferencia column is stored, and edits
        /// to any other column return without writing. The link record is looked up by the edited
        /// row's linea, and nothing is written when the record is missing or the value has not
        /// changed. After a save, CargarTabla(true) refreshes the grid and notifies siblings.
        /// </summary>
        private void actualizarPersona(int row, int col)
        {
            var row2 = GetFilaSeleccionada();
            // Skips row indexes beyond the underlying table's rows and rows without a key (-1).
            if (row >= row2.DataView.Table.Rows.Count || getElementoGrid<int>(campoClave, row) == -1) return;

            string campo = GetNombreColumna(col);
            string valor = getElementoGrid<string>(campo, row);
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                    {
                        expropro regmodifPub = ServicioAbogados.buscarExpropro(_instancia, _numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        if (regmodifPub == null) return;
                        switch (campo)
                        {
                            case "numreferencia":
                                if (regmodifPub.numreferencia == valor) return;
                                break;
                            default: return;
                        }
                        regmodifPub.numreferencia = valor;
                        ServicioAbogados.actualizarExpropro(_instancia, _numEmpresa, regmodifPub);
                    }
                    break;
                case ETipo.AbogadosContrarios:
                    {
                        exabocon regmodifPub = ServicioAbogados.buscarExabocon(_instancia, _numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        if (regmodifPub == null) return;
                        switch (campo)
                        {
                            case "numreferencia":
                                if (regmodifPub.numreferencia == valor) return;
                                break;
                            default: return;
                        }
                        regmodifPub.numreferencia = valor;
                        ServicioAbogados.actualizarExabocon(_instancia, _numEmpresa, regmodifPub);
                    }
                    break;
                case ETipo.ProcuradoresPropios:
                    {
                        exabopro regmodifPub = ServicioProcuradores.buscarExabopro(_instancia, _numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        if (regmodifPub == null) return;
                        switch (campo)
                        {
                            case "numreferencia":
                                if (regmodifPub.numreferencia == valor) return;
                                break;
                            default: return;
                        }
                        regmodifPub.numreferencia = valor;
                        ServicioProcuradores.actualizarExabopro(_instancia, _numEmpresa, regmodifPub);
                    }
                    break;
                case ETipo.ProcuradoresContrarios:
                    {
                        exprocon regmodifPub = ServicioProcuradores.buscarExprocon(_instancia, _numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        if (regmodifPub == null) return;
                        switch (campo)
                        {
                            case "numreferencia":
                                if (regmodifPub.numreferencia == valor) return;
                                break;
                            default: return;
                        }
                        regmodifPub.numreferencia = valor;
                        ServicioProcuradores.actualizarExprocon(_instancia, _numEmpresa, regmodifPub);
                    }
                    break;
            }
            CargarTabla(true);
        }

        /// <summary>
        /// The label returned here fills the {0} placeholder of the menu texts. It is null if the
        /// mode is somehow unset.
        /// </summary>
        private string ObtenerEtiquetaTipoFichero()
        {
            string etiqueta = null;
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                case ETipo.AbogadosContrarios:
                case ETipo.AbogadosPoder:
                    etiqueta = EtiquetasIni.EtiquetaPorTipoFichero(TipoFichero.Abogados, false);
                    break;
                case ETipo.ProcuradoresPropios:
                case ETipo.ProcuradoresContrarios:
                case ETipo.ProcuradoresPoder:
                    etiqueta = EtiquetasIni.EtiquetaPorTipoFichero(TipoFichero.Procuradores, false);
                    break;
            }
            return etiqueta;
        }

        /// <summary>
        /// Wires each menu item to the matching base action. The designer texts such as "Alta {0}"
        /// get the label for abogados or procuradores, while "Principal" has no placeholder. It
        /// must run only once per instance, which iniciado ensures.
        /// </summary>
        private void ConfigurarMenuContextual()
        {
            mnuAlta.Click += delegate { Altas(); };
            mnuBaja.Click += delegate { Bajas(); };
            mnuModificar.Click += delegate { Modificar(); };
            mnuPrincipal.Click += delegate { Principal(); };
            string etiqueta = ObtenerEtiquetaTipoFichero();
            mnuAlta.Text = string.Format(mnuAlta.Text, etiqueta);
            mnuBaja.Text = string.Format(mnuBaja.Text, etiqueta);
            mnuModificar.Text = string.Format(mnuModificar.Text, etiqueta);
        }
        #region Metodos Públicos
        /// <summary>
        /// Year-less load: iyear is -1 and EsExp is false. So icodprincipal starts at -1, the linea
        /// column is absent, and recibirAvisoActualizacion reloads on any notice.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, ETipo tipo)
        {
            añadirColumnaPrincipal = true;
            CargarDatos(contexto, inumexp, -1, tipo, false, false);
        }
        /// <summary>
        /// _codigo is set before the shared load so that IdExpJuzga and EsFicheroJuzgado already
        /// see the phase while the columns and rows are built.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, int idExpJuzga)
        {
            _codigo = idExpJuzga;
            añadirColumnaPrincipal = false;
            CargarDatos(contexto, inumexp, iyear, ETipo.ProcuradoresContrarios, false, true);
        }

        /// <summary>
        /// Uses the defaults: no forced reload and EsExp true.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, ETipo tipo)
        {
            CargarDatos(contexto, inumexp, iyear, tipo, false);
        }

        /// <summary>
        /// The order matters. Context, number, year and mode are stored first because
        /// CargarValorPincipal, CrearRejilla and CargarTabla all read them, and fInitialized is set
        /// only after loading. This overload leaves añadirColumnaPrincipal as the previous call set
        /// it.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, ETipo tipo, bool forzarRecarga, bool EsExp = true)
        {
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _operador = contexto.operador;

            this.inumexp = inumexp;
            this.iyear = iyear;

            tipoFichero = tipo;
            this.EsExp = EsExp;

            // The menu is not wired in the designer, and it is wired only on the first load.
            if (!Disenho.IsInDesignMode() && !iniciado)
            {
                ConfigurarMenuContextual();
                iniciado = true;
            }

            CargarValorPincipal();
            CrearRejilla();
            CargarTabla(forzarRecarga);
            DeshabilitarEdicion();
            fInitialized = true;
        }
        public bool Initialized()
        {
            return fInitialized;
        }
        #endregion

        #region Eventos Formulario
        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            HacerPrincipal();
        }
        /// <summary>
        /// Outside the per-phase case the Principal cell is computed rather than read. For example,
        /// with icodprincipal 7 the row whose key is 7 gets "Si" (the icon) and every other row
        /// gets null. The Lexnet name is filled in only for cells outside that branch.
        /// </summary>
        protected override void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GarraNix grid = (GarraNix)sender;
            if (!asociableAFaseProcesal && grid.Columns.Contains(CampoPrincipal) && e.ColumnIndex == grid.Columns[CampoPrincipal].Index)
            {
                DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                int? codigo = (int?)grid.Rows[e.RowIndex].Cells[campoClave].Value;
                if (codigo == icodprincipal)
                {
                    cell.Value = "Si";
                }
                else cell.Value = null;
            }
            else if (EsExp && (tipoFichero == ETipo.ProcuradoresContrarios || tipoFichero == ETipo.ProcuradoresPropios))
                Lexnet.Auxiliar.ponerNombreElementoEnlazado(e, grid, Lexnet.Auxiliar.tipoEnlace.PROCURADOR);

            base.GridCellFormatting(sender, e);
        }

        /// <summary>
        /// BeginInvoke defers the save, so the reload inside actualizarPersona runs after the grid
        /// has finished its end-edit processing, not within it.
        /// </summary>
        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                actualizarPersona(e.RowIndex, e.ColumnIndex);
            }));
        }
        /// <summary>
        /// On right click, the row-bound items are enabled only when a row is selected, while Alta
        /// stays available for an empty list.
        /// </summary>
        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool activar = GetFilaSeleccionada() != null;
                mnuBaja.Enabled = activar;
                mnuModificar.Enabled = activar;
                mnuPrincipal.Enabled = activar;
                menuContextual.Show(Cursor.Position);
            }
        }
        /// <summary>
        /// The first call always attaches the handler. Later calls replace it only when
        /// sobreescribirManejador is true and are ignored otherwise. Replacing removes the previous
        /// handler first, so repeated calls do not pile up subscribers.
        /// </summary>
        public void SetHandlerForCambioPrincipal(EventHandler newHandler, bool sobreescribirManejador)
        {
            if (_oldHandler != null)
            {
                if (sobreescribirManejador)
                {
                    CambioPrincipal -= _oldHandler;
                    CambioPrincipal += newHandler;

                    _oldHandler = newHandler;
                }
            }
            else
            {
                CambioPrincipal += newHandler;
                _oldHandler = newHandler;
            }
        }
        #endregion

        #region Comunicacion hacia y desde formularios en general

        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        /// <summary>
        /// Expediente panels with a number and year react only to their own key. They first re-read
        /// the principal code from the expediente, then reload without notifying back. For example,
        /// a ProcuradoresContrarios panel reloads on "proccontrarios" and ignores "abogados".
        /// Panels outside an expediente reload on any notice.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            if (inumexp > 0 && iyear > 0)
            {
                if ((tipoFichero == ETipo.AbogadosPropios && tipoActualizacion == "abogados")
                    || (tipoFichero == ETipo.AbogadosContrarios && tipoActualizacion == "abocontrarios")
                    || (tipoFichero == ETipo.ProcuradoresPropios && tipoActualizacion == "procuradores")
                    || (tipoFichero == ETipo.ProcuradoresContrarios && tipoActualizacion == "proccontrarios"))
                {
                    string nombreCampo = null;
                    nombreCampo = devuelveCampoClave();

                    if (nombreCampo != null)
                    {
                        icodprincipal = Convert.ToInt32(ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, nombreCampo) ?? -1);
                    }

                    CargarTabla(true, true);
                }
            }
            else if(!EsExp) CargarTabla(true, true);
        }

        /// <summary>
        /// Names the expediente column that stores the principal for the mode. Poder modes get an
        /// empty string.
        /// </summary>
        public string devuelveCampoClave()
        {
            string nombreCampo = "";
            switch (tipoFichero)
            {
                case ETipo.AbogadosPropios:
                    nombreCampo = "codpropro";
                    break;
                case ETipo.ProcuradoresPropios:
                    nombreCampo = "codabopro";
                    break;
                case ETipo.AbogadosContrarios:
                    nombreCampo = "codabocon";
                    break;
                case ETipo.ProcuradoresContrarios:
                    nombreCampo = "codprocon";
                    break;
            }
            return nombreCampo;
        }

        /// <summary>
        /// Stores the key before sending it, so a later public call to notificarAvisoActualizacion
        /// repeats the same key.
        /// </summary>
        private void cambioElementoPrincipal(string tipoElemento)
        {
            tipoCambio = tipoElemento;
            notificarAvisoActualizacion();
        }

        /// <summary>
        /// Does nothing without a notifier. Before the first notified reload, tipoCambio is still
        /// null.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            if (notificador != null) notificador.notificarAvisoActualizacion(this, tipoCambio);
        }

        #endregion

        #region Diseñador
        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The menu texts keep a {0} placeholder that ConfigurarMenuContextual
        /// fills in later.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrincipal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(3, 38);
            this.pnlTopExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 244);
            this.pnlBottomExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 176);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(142, 22);
            this.mnuAlta.Text = "Alta {0}";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(142, 22);
            this.mnuBaja.Text = "Baja {0}";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(142, 22);
            this.mnuModificar.Text = "Modificar {0}";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // mnuPrincipal
            // 
            this.mnuPrincipal.Name = "mnuPrincipal";
            this.mnuPrincipal.Size = new System.Drawing.Size(142, 22);
            this.mnuPrincipal.Text = "Principal";
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar,
            this.toolStripSeparator1,
            this.mnuPrincipal});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(143, 98);
            // 
            // pnlPestañaAbogadosProcuradores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaAbogadosProcuradores";
            this.Size = new System.Drawing.Size(784, 247);
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
