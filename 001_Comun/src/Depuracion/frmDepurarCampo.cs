/*
 * Lets the user choose one field of the records listed in a DataView and write a single new value
 * into that field on every listed row. The list of fields depends on TablaDepuracion. It is built
 * from fixed name lists that are filtered by label metadata, plus profile, custom ("perso"),
 * grid-column and special fields. Choosing a field decides which value panel is shown. For combo
 * fields it also loads the options and can create an auxiliary field that is written together with
 * the main one. On Accept the form reads the value, asks for confirmation, and hands a
 * ProgressForm the AsyncDepurarCampo routine, which loads each row's record through the service
 * layer, changes it and saves it. The second constructor turns the form into a plain text-entry
 * dialog whose value is read back through obtenerValorTextBox.
 */
using Comun.AppContext;
using Controles.IxraLix;
using DevExpress.XtraReports.Parameters;
using Modelo;
using Modelo.Auxiliar.Extensiones;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Gestor;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioClientes;
using Modelo.Entidades;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioPerso;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioCobros;
using Modelo.Servicios.ServicioRecibos;
using Modelo.Servicios.ServicioDatosUso;
using Modelo.Servicios.ServicioGestorConsultas;
using Comun.Auxiliar;
using System.Reflection;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioComun;
using Controles;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmDepurarCampo : LorreVik
    {
        /// <summary>
        /// These four names are special-cased by name, and all of them are in ListaCamposCombo, so
        /// their values come from the combo panel. CAMPO_PERFORMANCE also makes DepurarCampo ask
        /// for a supervisor login first. CAMPO_TARIFACOSTEHORA has its own branch in
        /// DepurarCampoHistorial.
        /// </summary>
        private const string CAMPO_PERFORMANCE = "idGestorcuadroRendimiento";
        private const string CAMPO_DATOSUSO = "idIndicaalsaTraDeUso";
        private const string CAMPO_TARIFACOSTEHORA = "idCosteTrabajador";
        private const string CAMPO_AULA = "aula";
        /// <summary>
        /// Set by ObtenerValorPanelActual when the value came from an MNCampo combo. DepurarCampo
        /// then shows ObtenerTextoCombo's display text in the summary instead of the stored code.
        /// </summary>
        bool esmncampo;

        #region Atributos

        /// <summary>
        /// Decides which field list ObtenerCamposDepurables builds and which per-row routine
        /// AsyncDepurarCampo calls. SegCli and SegExp share the history path. Oportunidades and
        /// Tareas share the opportunity path with an auxiliary field. Pedidos and Recobros use that
        /// path without one.
        /// </summary>
        public enum TablaDepuracion
        {
            Clientes,
            ClientesObligDetalles,
            Expedientes,
            Vencimientos,
            Oportunidades,
            SegCli,
            Cobros,
            SegExp,
            Tareas,
            Pedidos,
            Facturas,
            Recobros,
            Diario,
        }
        /// <summary>
        /// Candidate names per table. auxAñadirCamposDepurables keeps a name only when the label
        /// table has exactly one visible row matching it and CampoDepurable.Create returns an
        /// object, so adding a name to a list does not by itself make it selectable.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesObligaciones = new ReadOnlyCollection<string>(new List<string>() {
            "realizada", "presentado", "fecha",
            "fecharealizada", "fechapreparacion", "fecharecepcion",
            "obligacion", "fechagestion", "pago",
            "cobrada", "tipo"
        });
        /// <summary>
        /// Candidate names for expediente fields. ObtenerCamposDepurablesExp adds custom and grid
        /// fields to these, then removes any field named iyear from the combined list.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesExpedientes = new ReadOnlyCollection<string>(new List<string>() {
            "campo21", "campo22", "campo23",
            "campo24", "campo25", "campo26",
            "campo27", "campo28", "campo29",
            "campo30", "campo31", "campo32",
            "campo33", "campo34", "campofecha13",
            "campofecha14", "campofecha15", "campofecha16",
            "campofecha17", "campofecha18", "campofecha19",
            "campotipo1", "campotipo2", "campotipo3",
            "campotipo4", "campotipo5", "campotipo6",
            "campotipo7", "descripcion", "refhisto",
            "snumprocedi", "srefabogado",
            "codproce", "itipoasunto", "itipoexp",
        });
        /// <summary>
        /// Candidate names for vencimientos, looked up in the clivencimientos label table and bound
        /// to the clivencimientos type.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesVencimientos = new ReadOnlyCollection<string>(new List<string>() {
            "fechavencimiento", "fechacontacto", "estado",
            "codsubusu", "formapago"
        });
        /// <summary>
        /// Shared by Oportunidades, Tareas and Pedidos. Pedidos passes a different label table
        /// (oporclipedido), so the same names can end up visible for one table and hidden for
        /// another.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesOportunidades = new ReadOnlyCollection<string>(new List<string>() {
            "dfecha", "estado", "etapa", "fuente",
            "oportunidad", "tipo", "fechacierre",
            "Campo1", "Campo10", "Campo11", "Campo12",
            "Campo13", "Campo14", "Campo15", "Campo16",
            "Campo17", "Campo18", "Campo19", "Campo2",
            "Campo20", "Campo21", "Campo3", "Campo4",
            "Campo5", "Campo6", "Campo7", "Campo8",
            "Campo9", "CampoFecha1", "CampoFecha2",
            "CampoFecha3", "CampoFecha4", "CampoFecha5",
            "CampoFecha6", "CampoFecha7", "CampoFecha8",
            "CampoNum1", "CampoNum2", "CampoNum3", "CampoNum4",
            "CampoNum5",
            "inumpagos", "dfechainipago",
            "fechaseguimiento", "clase", "sprint", "ordenprioridad"
        });
        /// <summary>
        /// Candidate names for Recobros, checked against the oporclirecobro label table but bound
        /// to the oporcli type like the other opportunity lists.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesRecobros = new ReadOnlyCollection<string>(new List<string>() {
            "dfecha", "estado", "etapa", "fuente",
            "oportunidad", "tipo", "fechacierre"
        });
        /// <summary>
        /// Added only when _Grupo is 13, on top of the client fields estadoCli and tipofichero that
        /// Cobros always offers.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesCobros = new ReadOnlyCollection<string>(new List<string>() {
            "concepto", "fecha", "formapago",
            "campo1", "campo2", "campo3",
            "campo4", "campo5", "campo6",
            "campo7", "campo8",
            "campofecha1", "campofecha2",
            "campofecha3", "campofecha4"
        });
        /// <summary>
        /// Candidate names for Facturas; DepurarCampoFacturas writes the chosen one by column name
        /// through actualizarFacturaCampo.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurableFacturas = new ReadOnlyCollection<string>(new List<string>() {
            "fechaEnvio"
        });
        /// <summary>
        /// Candidate names for Diario. cuentadebe gets the label "Cuenta" from GetEtiquetaCampo.
        /// tipo is handled as a non-combo field through EsTipoDeDiario even though its name is in
        /// ListaCamposCombo.
        /// </summary>
        public static readonly ReadOnlyCollection<string> CamposDepurablesDiario = new ReadOnlyCollection<string>(new List<string>() {
            "cuentadebe", "comentario", "contrapartida", "tipo"
        });

        /// <summary>
        /// Names whose value is picked from a combo; a new list is built on each access. Being in
        /// this list keeps a numeric field off the numeric panel, makes EsCombo true and hides the
        /// null checkbox. The diary "tipo" field is the exception, through EsTipoDeDiario.
        /// </summary>
        static List<string> ListaCamposCombo
        {
            get
            {
                return new List<string>() {
                    "ctaiva", CAMPO_PERFORMANCE, "codproce", "itipoasunto", "tipo", "etapa", "estado", "itipoexp", CAMPO_AULA, CAMPO_DATOSUSO, CAMPO_TARIFACOSTEHORA,
                };
            }
        }

        /// <summary>
        /// CamposNoDepurablesExpediente is checked against every grid column added by
        /// AñadirCamposRejilla, for every gestor type. CamposNoDepurablesClientes is applied to the
        /// final client field list.
        /// </summary>
        readonly string[] CamposNoDepurablesExpediente = new string[] { "expediente" };
        readonly string[] CamposNoDepurablesClientes = new string[] { "codigo" };
        /// <summary>
        /// Empty, so in ObtenerCamposDepurablesHistorial the exclusion by name has no effect and
        /// only the caption, name and _Grupo tests decide.
        /// </summary>
        readonly string[] CamposNoDepurablesHistorial = new string[] { };
        /// <summary>
        /// History fields passed to CampoDepurable.Create as the last argument with true, while
        /// every other history field gets false.
        /// </summary>
        readonly string[] CamposNoNullablesHistorial = new string[] { "dfechaact", "acturealizada", "horainiact", "horafinact" };
        /// <summary>
        /// History columns offered even when the general test rejects them, for example an empty
        /// caption or a negative _Grupo. tipohistotr is offered only when Time Report is visible
        /// for the operator.
        /// </summary>
        readonly string[] CamposDepurablesHistorialFicha = new string[] { "acturealizada", "tipo", "facturable", "tipohistotr", "precio" };
        /// <summary>
        /// Integer fields edited with a checkbox. ObtenerPanelActual sends them to the boolean
        /// panel before the numeric test, and ObtenerValorPanelActual turns checked and unchecked
        /// into 1 and 0.
        /// </summary>
        readonly string[] CamposDepurablesIntToCheck = new string[] { "tipohistotr" };

        string instancia;
        int numEmpresa;
        config configuracion;
        TablaDepuracion _tabla;
        /// <summary>
        /// Rows to change, visited in view order by AsyncDepurarCampo. Its Count appears in the
        /// confirmation message.
        /// </summary>
        DataView _datos;

        ModulosControl _Modulo;
        /// <summary>
        /// For Cobros, a value of 13 adds the prevcobros fields. In history tables, a negative
        /// value makes every column non-depurable except those in CamposDepurablesHistorialFicha.
        /// </summary>
        int _Grupo;

        /// <summary>
        /// Built once by the first constructor, sorted by Tag and bound to cmbCampoDepurable on
        /// Load.
        /// </summary>
        List<ICampoDepurable> _camposDepurables;
        /// <summary>
        /// When non-empty, this acts both as a whitelist and as a label source.
        /// auxAñadirCamposDepurables skips names not in it, and GetEtiquetaCampo uses its value as
        /// the label. Profile, custom and grid fields are not added at all.
        /// </summary>
        Dictionary<string, string> _camposDisponibles;
        /// <summary>
        /// Field currently selected in the combo. The Aux fields hold a second field and value that
        /// some combos write with it, for example "iva" with "ctaiva".
        /// cmbCampoDepurable_SelectedIndexChanged resets them whenever the selection changes.
        /// </summary>
        ICampoDepurable _campoDepurableActual;
        Panel _panelValorActual;
        /// <summary>
        /// Filled by btnAceptar_Click from ObtenerValorPanelActual, after the user confirms and
        /// just before DepurarCampo runs.
        /// </summary>
        object _valorActual;
        ICampoDepurable _campoDepurableActualAux;
        ICampoDepurable _campoDepurableActualAux2;
        object _valorActualAux;
        /// <summary>
        /// Final number of processed rows. AsyncDepurarCampo writes it back at the end, and
        /// DepurarCampo prints it in the summary.
        /// </summary>
        int _registrosDepurados;

        /// <summary>
        /// Options table last loaded by CargarValoresCombo. ObtenerValorCombo and ObtenerTextoCombo
        /// read the selected DataRowView's row from it and skip their case when it is null.
        /// </summary>
        DataTable dtAuxiliar;

        #endregion

        #region Constructor
        /// <summary>
        /// Stores the context and builds the field list at once, so the combo can be filled on
        /// Load. When camposDisponibles is null no whitelist applies.
        /// </summary>
        public frmDepurarCampo(string instancia, int numEmpresa, config configuracion, TablaDepuracion tabla, DataView datos, ModulosControl Modulo, int grupoActual, Dictionary<string, string> camposDisponibles = null)
        {
            InitializeComponent();
            _Modulo = Modulo;
            _Grupo = grupoActual;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            _datos = datos;
            _tabla = tabla;
            _camposDisponibles = camposDisponibles;
            // Must run last, because ObtenerCamposDepurables reads _tabla, _datos, _Modulo,
            // _Grupo, numEmpresa and configuracion, all of which are assigned above.
            _camposDepurables = ObtenerCamposDepurables();
        }


        /// <summary>
        /// Text-only mode. Only the text panel stays visible, the field selector is hidden and the
        /// form shrinks by its height. _tabla, _datos and _camposDepurables are left unset, so the
        /// depuration methods must not run in this mode.
        /// </summary>
        public frmDepurarCampo(string instancia, int numEmpresa)
        {
            InitializeComponent();
            
            pnlCampoDepurable.Visible=false;
            panelNull.Visible = false;
            pnlComboValue.Visible = false;
            pnlNumValue.Visible = false;
            pnlBoolValue.Visible = false;
            panelTimeValue.Visible = false;
            pnlDateValue.Visible = false;
            pnlTxtValue.Visible = true;
            // The designer wires btnAceptar_Click. Removing it before adding aceptarAuxiliar makes
            // Accept only close the form with OK, so no record is touched.
            btnAceptar.Click -= new EventHandler(btnAceptar_Click);
            btnAceptar.Click += new EventHandler(aceptarAuxiliar);
            this.Height = (this.Height - pnlCampoDepurable.Height);
        }
        #endregion


        #region Métodos privados



        /// <summary>
        /// Runs on Load. Clearing SelectedIndex after binding fires the change handler with a null
        /// field, which falls through to the text panel and disables it until a real field is
        /// chosen.
        /// </summary>
        void Inicializar()
        {
            RellenarComboCamposDepurables();
            cmbCampoDepurable.SelectedIndex = -1;
        }



        /// <summary>
        /// Tag is the text shown for each ICampoDepurable in the combo, and also the key
        /// ObtenerCamposDepurables sorts on.
        /// </summary>
        void RellenarComboCamposDepurables()
        {
            cmbCampoDepurable.DisplayMember = "Tag";
            cmbCampoDepurable.DataSource = _camposDepurables;
        }

        /// <summary>
        /// Dispatches on _tabla to the builder for that table; every TablaDepuracion member has a
        /// case. SegCli and SegExp share one builder, which itself branches on _tabla.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurables()
        {
            List<ICampoDepurable> resultado = new List<ICampoDepurable>();
            switch (_tabla)
            {
                case TablaDepuracion.Clientes:
                    resultado = ObtenerCamposDepurablesClientes();
                    break;
                case TablaDepuracion.ClientesObligDetalles:
                    resultado = ObtenerCamposDepurablesObligaciones();
                    break;
                case TablaDepuracion.Expedientes:
                    resultado = ObtenerCamposDepurablesExp();
                    break;
                case TablaDepuracion.Vencimientos:
                    resultado = ObtenerCamposDepurablesVencimientos();
                    break;
                case TablaDepuracion.Oportunidades:
                    resultado = ObtenerCamposDepurablesOportunidades();
                    break;
                case TablaDepuracion.Tareas:
                    resultado = ObtenerCamposDepurablesTareas();
                    break;
                case TablaDepuracion.Pedidos:
                    resultado = ObtenerCamposDepurablesPedidos();
                    break;
                case TablaDepuracion.Recobros:
                    resultado = ObtenerCamposDepurablesRecobros();
                    break;
                case TablaDepuracion.SegCli:
                case TablaDepuracion.SegExp:
                    resultado = ObtenerCamposDepurablesHistorial();
                    break;
                case TablaDepuracion.Cobros:                    
                    resultado = ObtenerCamposDepurablesCobros();
                    break;
                case TablaDepuracion.Facturas:
                    resultado = ObtenerCamposDepurablesFacturas();
                    break;
                case TablaDepuracion.Diario:
                    resultado = ObtenerCamposDepurablesDiario();
                    break;
            }
            // Sorted by Tag with string.CompareTo, which is culture-sensitive, so the combo lists
            // fields by label rather than in the order they were added.
            resultado.Sort((ICampoDepurable x, ICampoDepurable y) => x.Tag.CompareTo(y.Tag));
            return resultado;
        }

        /// <summary>
        /// Returns null for every input, so btnAceptar_Click goes straight on to the table-specific
        /// checks and the confirmation.
        /// </summary>
        String ValidarDatos()
        {
            return null;
        }

        //Comprobar que sólo hay datos de la empresa actual
        bool SoloEmpresaActual()
        {
            // True when there are no rows or no empresaBD column. Otherwise every row of the
            // underlying table, not only those visible through the view, must carry numEmpresa.
            // Profile and custom fields are offered only when this holds.
            if (_datos != null && _datos.Count > 0)
            {                                                
                //comprobar que es una tabla múltiple
                if (_datos.Table.Columns.Contains("empresaBD"))
                {
                    foreach (DataRow row in _datos.Table.Rows)
                    {
                        if (numEmpresa != (int)row["empresaBD"])                        
                            return false;                        
                    }
                }
            }
            return true;
        }

                #region Depuración general

        void DepurarCampo()
        {
            _registrosDepurados = 0;
            // The count slot is boxed into the array by value, so AsyncDepurarCampo cannot change
            // it through param and writes the final count to _registrosDepurados itself.
            object[] param = new object[] { _datos, _campoDepurableActual, _valorActual, _registrosDepurados };

            // Changing the performance field needs a new login. Unless the callback reports a
            // supervisor operator, logeado stays false and the method returns without changing any
            // record.
            if (_campoDepurableActual.Nombre==CAMPO_PERFORMANCE)
            {                
                bool logeado = false;
                frmLoginWelleTo.MostrarLogin(instancia, numEmpresa,
                    (send, args) => { logeado = args.ContextoUsu.operador.EsSupervisor; }
                    , true, AppContext.AppContext.operador);
                if (!logeado)                
                    return;                
            }

            // The per-row work runs in AsyncDepurarCampo through the DoWork event, with param as
            // its Argument.
            ProgressForm pForm = new ProgressForm(string.Format("Depurando campo '{0}'...", _campoDepurableActual.Nombre));
            pForm.DoWork += new ProgressForm.DoWorkEventHandler(AsyncDepurarCampo);
            pForm.Argument = param;           
            
            // OK leads to the summary message. Any other result shows the ProgressForm's own error
            // message instead, and no summary.
            if (pForm.ShowDialog(this) == DialogResult.OK)
            {
                object valorShow = _valorActual;
                string campoAuxiliar = string.Empty;
                // Adds a clause for the auxiliary field. "performance" gets a [rendimiento] clause
                // and the listed combo names get none. Any other name falls to the [iva] wording,
                // which is what the "iva" auxiliary created by the ctaiva combo produces.
                if (_campoDepurableActualAux != null)
                {
                    switch (_campoDepurableActualAux.Nombre)
                    {
                        case "performance":
                            campoAuxiliar = string.Format(" y el campo [rendimiento] a \"{0}\"", _valorActualAux);
                            break;  
                        case "itipoasunto":
                        case "codproce":
                        case "itipoexp":      
                        case "etapa":       
                        case "estado": 
                        case "tipo": 
                        case CAMPO_AULA:
                            break;
                        default:
                            campoAuxiliar = string.Format(" y el campo [iva] a \"{0}\"", _valorActualAux);
                            break;
                    }
                }

                pForm.Close();

                // Profile fields are named by their Etiqueta and counted as "datos de perfil".
                // Other fields use their Nombre and the module's entity label.
                bool esPerfil = _campoDepurableActual is CampoPerfilDepurable;
                string mensaje = "Modificado el valor del campo [{0}] a \"{1}\"{2} en {3} {4}.";
                object[] f = new object[5];
                f[0] = esPerfil ? _campoDepurableActual.Etiqueta : _campoDepurableActual.Nombre;
                // Dates print as dd/MM/yyyy. Combo values print ObtenerTextoCombo's display text,
                // so a codproce stored as 7 shows the name of procedure 7. Anything else prints as
                // stored.
                f[1] = (valorShow is DateTime) ? ((DateTime)valorShow).ToString("dd/MM/yyyy") : esmncampo ? ObtenerTextoCombo() : valorShow;
                f[2] = campoAuxiliar;
                f[3] = _registrosDepurados;                
                // EtiquetaEntidad receives true for plural when more than one record was counted,
                // for example 3 gives the plural entity label.
                f[4] =  esPerfil ? "datos de perfil" : _Modulo.EtiquetaEntidad(_registrosDepurados >1);                
                var msg2 = string.Format(mensaje, f);
                MessageBoxHelper.ShowInfo(msg2);
            }
            else
                pForm.ShowErrorMessage();
        }

       
        /// <summary>
        /// Per-row worker started by ProgressForm's DoWork. It unpacks the data, field and value
        /// from the argument array, but reads the auxiliary field and value straight from the
        /// form's fields. Profile and custom fields have dedicated routines. Typed fields pass the
        /// PropertyInfo of their CampoDepurable, and of the auxiliary when one exists, to the
        /// routine for _tabla.
        /// </summary>
        void AsyncDepurarCampo(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] parametros = ((object[])e.Argument);
            // For Cobros only, holds "type-icodcli" keys so that a field which is not on
            // prevcobros is written once per client, even when the view holds several cobros of
            // the same client.
            List<String> camposDistintos = new List<string>();

            DataView datos = ((DataView)parametros[0]);
            ICampoDepurable campoDepurableActual = ((ICampoDepurable)parametros[1]);
            object valorActual = parametros[2];
            int registrosDepurados = ((int)parametros[3]);

            object valorActualAux = _valorActualAux;
            ICampoDepurable campoDepurableActualAux = _campoDepurableActualAux;

            int i = 0;            
            foreach (DataRowView datarowview in datos)
            {                
                // Counted before the update, so a row whose record is not found still counts. Only
                // the Cobros branch takes one back, when DepurarCampoCobro returns false.
                registrosDepurados++;
                // i is pre-incremented, so the first row reports 1/N and the last reports N/N.
                sender.SetProgress(++i / datos.Count, string.Format("Depurando campo {0}/{1}", i, datos.Count), false);

                if (campoDepurableActual is CampoPerfilDepurable)
                {
                    DepurarCampoPerfil(datarowview.Row, ((CampoPerfilDepurable)campoDepurableActual).CampoPerfil, valorActual);
                }
                else if (campoDepurableActual is PersoCampoDepurable)
                {
                    DepurarPersoCampo(datarowview.Row, ((PersoCampoDepurable)campoDepurableActual).PersoCampo, valorActual);
                }
                else 
                {
                    PropertyInfo campoClase = ((CampoDepurable)campoDepurableActual).PropiedadClase;
                    // The cast holds for every auxiliary created in CargarValoresCombo, since each
                    // is made with CampoDepurable.Create. A null auxiliary gives a null second
                    // property.
                    PropertyInfo campoClase2 = campoDepurableActualAux != null ? ((CampoDepurable)campoDepurableActualAux).PropiedadClase : null;
                    switch (_tabla)
                    {
                        case TablaDepuracion.Clientes:
                            // Clientes passes the auxiliary property and value, so for example
                            // choosing ctaiva also writes the selected rate into the client's iva
                            // property.
                            DepurarCampoClientes(datarowview.Row, campoClase, valorActual, campoClase2, valorActualAux);
                            break;
                        case TablaDepuracion.ClientesObligDetalles:
                            DepurarCampoClientesObligDetalles(datarowview.Row, campoClase, valorActual);
                            break;
                        case TablaDepuracion.Expedientes:
                            DepurarCampoExpediente(datarowview.Row, campoClase, valorActual);
                            break;
                        case TablaDepuracion.Vencimientos:
                            DepurarCampoVencimientos(datarowview.Row, campoClase, valorActual);
                            break;
                        case TablaDepuracion.Oportunidades:                        
                        case TablaDepuracion.Tareas:
                            // Oportunidades and Tareas pass the auxiliary. A stage chosen from the
                            // etapa combo therefore also writes the row's estado, and
                            // DepurarCampoOportunidad then sets or clears the closing date.
                            DepurarCampoOportunidad(datarowview.Row, campoClase, valorActual, campoClase2, valorActualAux);
                            break;
                        case TablaDepuracion.Pedidos:
                        case TablaDepuracion.Recobros:
                            DepurarCampoOportunidad(datarowview.Row, campoClase, valorActual);
                            break;
                        case TablaDepuracion.SegCli:
                        case TablaDepuracion.SegExp:
                            DepurarCampoHistorial(datarowview.Row, campoClase, valorActual);
                            break;
                        case TablaDepuracion.Cobros:
                            CampoDepurable cD = (CampoDepurable)campoDepurableActual;
                            // prevcobros fields are written on every row. Client or recibo fields
                            // are keyed by type name and icodcli, and only the first row of each
                            // key is written. For example, rows of clients 15, 15 and 20 update
                            // client 15 once and client 20 once, while all three rows are counted.
                            bool esDepurarCobro = (cD.TipoObjeto == typeof(prevcobros));
                            string auxCamposDistintos = null;
                            if (!esDepurarCobro)
                                auxCamposDistintos = $"{cD.TipoObjeto.ToString()}-{datarowview.Row["icodcli"]}";

                            if (esDepurarCobro || !camposDistintos.Contains(auxCamposDistintos))
                            {
                                if (!DepurarCampoCobro(datarowview.Row, cD, valorActual))
                                    registrosDepurados--; //Si no se ha realizado la depuración restarle.

                                // Added after the write, whether or not it succeeded. prevcobros
                                // rows add a null key, which no lookup ever uses because their
                                // lookups are skipped.
                                camposDistintos.Add(auxCamposDistintos);
                            }
                            break;
                        case TablaDepuracion.Facturas:
                            DepurarCampoFacturas(datarowview.Row, campoClase, valorActual);
                            break;
                        case TablaDepuracion.Diario:
                            DepurarCampoDiario(datarowview.Row, campoClase, valorActual);
                            break;
                    }
                }              
            }
            // Copies the local count back to the form so that DepurarCampo can show it after the
            // dialog closes.
            _registrosDepurados = registrosDepurados;
        }
        #endregion




        /// <summary>
        /// Enables or disables every child of the current panel except labels. ckNull uses it so
        /// that a value cannot be edited while "Vacío/Nulo" is ticked.
        /// </summary>
        void HabilitarPanelActual(bool habilitar)
        {
            Panel panelActual = _panelValorActual;            
            foreach (Control c in panelActual.Controls)
            {
                if (c is Label)
                    continue;
                c.Enabled = habilitar;
            }
        }

        /// <summary>
        /// True only for the "tipo" field of the diario type, compared ignoring case. Callers OR it
        /// with the not-in-combo-list test, so this field is handled as a plain value even though
        /// "tipo" is in ListaCamposCombo.
        /// </summary>
        bool EsTipoDeDiario()
        {
            if (!(_campoDepurableActual is CampoDepurable))
                return false;
            CampoDepurable cD = (CampoDepurable)_campoDepurableActual;
            return cD.TipoObjeto == typeof(diario) && cD.Nombre.ToLower() == "tipo";
        }

        /// <summary>
        /// Shows the panel picked by ObtenerPanelActual, offers the null checkbox where it applies,
        /// formats the date picker and fills the combo. It must run after _panelValorActual has
        /// been updated.
        /// </summary>
        void MostrarPanelActual()
        {
            Panel panelActual = _panelValorActual;
            // Unticking fires ckNull_CheckedChanged only when the box was ticked. That re-enables
            // the newly chosen panel, which a ticked null on the previous field could have left
            // disabled.
            ckNull.Checked = false;
            panelNull.Visible = false;
            // The null option is shown only for nullable fields that are not combos, or for the
            // diary tipo. For non-nullable fields the panel controls are enabled explicitly,
            // because no checkbox will be there to re-enable them.
            if (_campoDepurableActual != null && (EsTipoDeDiario() || !ListaCamposCombo.Contains(_campoDepurableActual?.Nombre)))
            {
                ckNull.Checked = false;
                if (_campoDepurableActual.IsNullable())
                {
                    ckNull.Checked = false;
                    panelNull.Visible = true;
                }
                else
                {
                    panelNull.Visible = false;
                    HabilitarPanelActual(true);
                }
            }
            
            // itipoexp is a combo field, so the block above skipped it. This explicitly hides the
            // null option and enables its controls.
            if (_campoDepurableActual?.Nombre == "itipoexp")
            {
                panelNull.Visible = false;
                HabilitarPanelActual(true);
            }

            //Para todos los campos tipo "DataTimePicker" cambiar el formato
            if (panelActual == pnlDateValue)
            {
                //Saber si es el formato de hora , sino es por defecto el de fecha
                bool esHora = (_campoDepurableActual.Formato == "hora");
                // A formato of "hora" gives a time-only picker with spin arrows. Any other
                // formato, null included, gets the short date picker without arrows.
                if (esHora)
                {
                    dateTimePicker1.Format = DateTimePickerFormat.Time;
                }
                else
                {
                    dateTimePicker1.Format = DateTimePickerFormat.Short;
                }
                dateTimePicker1.ShowUpDown = esHora; //si recibe un true mostrar flechas
            }

            //Para los campos tipo combo rellenarlos.

            if (panelActual == pnlComboValue)
            {
                // Reloads the options on each selection of a combo field, because
                // CargarValoresCombo also creates the auxiliary field that AsyncDepurarCampo
                // writes.
                CargarValoresCombo();
            }


            // Disabled while nothing is selected (index -1), which is the state Inicializar leaves
            // the form in.
            panelActual.Enabled = !(cmbCampoDepurable.SelectedIndex == -1);
            panelActual.BringToFront();
        }

        /// <summary>
        /// Fills mnCampo's combo for the selected field and, for several fields, creates the
        /// auxiliary field written along with it. It runs when a combo field is selected, and again
        /// after the values editor closes, so each call queries the services afresh.
        /// </summary>
        void CargarValoresCombo()
        {
            // Latest available fiscal year, counted from the current calendar year. The VAT types
            // lookup for ctaiva needs it.
            int anyoEjercicio = ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Today.Year);

            switch (_campoDepurableActual?.Nombre)
            {
                case "ctaiva":

                    dtAuxiliar = ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, anyoEjercicio, ServicioFacturacion.TiposIVA.Normal);

                    // Shows cuentaConIva and stores numcta. The auxiliary "iva" on clientes later
                    // receives the selected row's iva rate, so changing the VAT account also
                    // changes the client's rate.
                    mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "numcta", "cuentaConIva");
                    _campoDepurableActualAux = CampoDepurable.Create("iva", null, null, typeof(clientes));
                    break;
                case "itipoasunto":
                    dtAuxiliar = ServicioExpedientes.obtenerTiposAsunto(instancia, numEmpresa);
                    mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "codigo", "tipoasunto");
                    // The auxiliary has the same name as the main field. The same is true for
                    // codproce; itipoexp's auxiliary is named codigo. DepurarCampo and
                    // btnAceptar_Click check these names when they word their messages.
                    _campoDepurableActualAux = CampoDepurable.Create("itipoasunto", null, null, typeof(expedien));
                    break;
                case "codproce":
                    dtAuxiliar = ServicioExpedientes.obtenerTiposProcedimiento(instancia, numEmpresa);
                    mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "codproce", "procedimiento");
                    _campoDepurableActualAux = CampoDepurable.Create("codproce", null, null, typeof(expedien));
                    break;
                case "itipoexp":
                    dtAuxiliar = ServicioExpedientes.obtenerTiposExpedienteDataTable(instancia, numEmpresa, false);
                    mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "codigo", "tipoexp");
                    _campoDepurableActualAux = CampoDepurable.Create("codigo", null, null, typeof(expedien));
                    break;
                case "tipo":
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name == "oporcli")
                    {
                        // The TareasCrm module reads tipo values from the oporcliserv list; other
                        // modules read from oporcli. Subscribing the add-value handler lets the
                        // user add a tipo value from the combo.
                        dtAuxiliar = ServicioComun.obtenerDatosComboValores(instancia, (_Modulo == ModulosControl.TareasCrm ? "oporcliserv" : "oporcli"), "tipo", false, false);

                        mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "valor", "valor");
                        mnCampo.CampoCombo.OnAnhadirElementoCombo += CampoCombo_OnAnhadirElementoCombo;
                    }   
                    if (_campoDepurableActual is CampoDepurable && 
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name.Equals("IActuacion"))
                    {
                        // The actuation tipo combo is built only when the service returns types.
                        // It is a one-column table so that ObtenerValorCombo can read "tipo" from
                        // the selected row. With no types, dtAuxiliar keeps whatever table it held
                        // before.
                        var tiposActuacion = ServicioHistorial.obtenerTiposActuacion(instancia, configuracion);

                        if (tiposActuacion.Count > 0)
                        {
                            dtAuxiliar = new DataTable();
                            DataColumn col = dtAuxiliar.Columns.Add("tipo", typeof(string));
                            foreach (string tipo in tiposActuacion)
                                dtAuxiliar.Rows.Add(tipo);

                            mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "tipo", "tipo");
                            _campoDepurableActualAux = CampoDepurable.Create("tipo", null, null, typeof(segexp));
                        }
                    } 
                    break;
                case "estado":
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name == "oporcli")
                    {
                        dtAuxiliar = ServicioComun.obtenerDatosComboValores(instancia, "oporcli", "estadoopor", false, false);

                        mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "valor", "valor");                        
                        // Unsubscribes the add-value handler, so a handler attached by an earlier
                        // tipo or etapa selection does not open the editor while estado is shown.
                        mnCampo.CampoCombo.OnAnhadirElementoCombo -= CampoCombo_OnAnhadirElementoCombo;
                    }                  
                    break;
                case "etapa":
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name == "oporcli")
                    {
                        // Stages come from the oporcli list for Oportunidades and from the
                        // oporcliserv list for Tareas.
                        if (_tabla == TablaDepuracion.Oportunidades)
                            dtAuxiliar = ServicioComun.obtenerDatosComboValores(instancia, "oporcli", "etapa", false, false);
                        else if (_tabla == TablaDepuracion.Tareas)
                            dtAuxiliar = ServicioComun.obtenerDatosComboValores(instancia, "oporcliserv", "etapa", false, false);

                        mnCampo.CampoCombo.AsignarDataSource(dtAuxiliar, "valor", "valor");                        
                        // The estado auxiliary gets the "estado" column of the chosen stage row in
                        // ObtenerValorCombo, so picking a stage also moves the opportunity to that
                        // stage's state.
                        _campoDepurableActualAux = CampoDepurable.Create("estado", null, null, typeof(oporcli));
                        _campoDepurableActualAux2 = CampoDepurable.Create("fechacierre", null, null, typeof(oporcli));                        
                        mnCampo.CampoCombo.OnAnhadirElementoCombo += CampoCombo_OnAnhadirElementoCombo;
                    }                  
                    break;
                case CAMPO_TARIFACOSTEHORA:
                    // Cost-rate types keyed by their id as text, with the first entry kept when an
                    // id repeats. ObtenerValorCombo reads back the selected pair's Key, and
                    // ObtenerTextoCombo the combo text.
                    var dicCostes= new Dictionary<string, string>();
                    var listaCostes=ServicioComun.obtenerCombovalores(AppContext.AppContext.instancia, "TipoTarifaCoste", "TipoTarifaCoste", "");
                    if(listaCostes.Count>0)
                    {
                        foreach (combovalores itemCoste in listaCostes)
                        {
                            if(!dicCostes.ContainsKey(itemCoste.id.ToString()))
                            dicCostes.Add(itemCoste.id.ToString(), itemCoste.valor);
                        }
                    }
                    mnCampo.CampoCombo.AsignarValoresDiccionario(dicCostes);
                    _campoDepurableActualAux = CampoDepurable.Create("tarifacostehora", null, null, typeof(segexp));
                    break;
                case CAMPO_AULA:
                    // Classroom names go straight into the combo. Both ObtenerValorCombo and
                    // ObtenerTextoCombo return the selected item's text.
                    mnCampo.CampoCombo.AsignarDataSource(ServicioComun.obtenerListaAulas(instancia));
                    break;
            }

            // Custom fields of type Multiple get a multi-select combo with a value tooltip. Other
            // custom fields get a single combo. Desplegable is switched to DropDownList, so only
            // listed values can be chosen.
            if (_campoDepurableActual is PersoCampoDepurable && _campoDepurableActual != null)
            {                
                persoCampos campo = ((PersoCampoDepurable)_campoDepurableActual).PersoCampo;
                if (campo.Tipo == ServicioPerso.TipoPersoCampo.Multiple)
                {
                    mnCampo.MNToolTip = toolTip1;
                    mnCampo.tipoToolTip = MNCampo.TipoToolTip.valorCampo;
                    IniciarlizarComboMultiple(mnCampo, persoCampos.TABLA_COMBOVALORES, campo.Nombre);
                }
                else mnCampo.CampoCombo.AsignarDataSource(ServicioComun.obtenerComboValores(instancia, numEmpresa, persoCampos.TABLA_COMBOVALORES, campo.Nombre, false));                
                if (campo.Tipo == ServicioPerso.TipoPersoCampo.Desplegable) mnCampo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// Returns the value to store as text, which ObtenerValorPanelActual then converts to the
        /// field's type. For most cases it also sets _valorActualAux from the same selected row.
        /// For example, ctaiva with a row numcta "4770" and iva 21 returns "4770" and sets the
        /// auxiliary to 21m.
        /// </summary>
        string ObtenerValorCombo()
        {            
            switch (_campoDepurableActual?.Nombre)
            {
                case "ctaiva":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        _valorActualAux = Convert.ToDecimal(item.Row.getValor<double>("iva"));
                        return item.Row.getValor<string>("numcta");
                    }
                    break;
                case CAMPO_PERFORMANCE:
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        _valorActualAux = item.Row.getValor<string>("nombre");
                        // Stores the id as text and keeps the row's "nombre" as the auxiliary
                        // value.
                        return item.Row.getValor<int>("id").ToString();
                    }
                    break;
                case "itipoasunto":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        // The code is returned as text for the main field, while the auxiliary
                        // keeps it as an int.
                        _valorActualAux = Convert.ToInt32(item.Row.getValor<int>("codigo"));
                        return item.Row.getValor<int>("codigo").ToString();
                    }
                    break;
                case "codproce":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        _valorActualAux = Convert.ToInt32(item.Row.getValor<int>("codproce"));
                        return item.Row.getValor<int>("codproce").ToString();
                    }
                    break;
                case "itipoexp":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        _valorActualAux = Convert.ToInt32(item.Row.getValor<int>("codigo"));
                        return item.Row.getValor<int>("codigo").ToString();
                    }
                    break;
                case "tipo":
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name == "oporcli")
                    {
                        if (dtAuxiliar != null && _campoDepurableActual != null)
                        {
                            DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                            // For oporcli tipo, the main and auxiliary values are the same "valor"
                            // text.
                            _valorActualAux = item.Row.getValor<string>("valor");
                            return item.Row.getValor<string>("valor");
                        }
                    }
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name.Equals("IActuacion"))
                    {
                        if (dtAuxiliar != null && _campoDepurableActual != null)
                        {
                            DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                            _valorActualAux = item.Row.getValor<string>("tipo");
                            return item.Row.getValor<string>("tipo");
                        }
                    } 
                    break;
                case "etapa":
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name == "oporcli")
                    {
                        if (dtAuxiliar != null && _campoDepurableActual != null)
                        {
                            DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;                                                        
                            // The stage name is stored, and the auxiliary gets the "estado" column
                            // of the same row. That state is what DepurarCampoOportunidad compares
                            // with "Cerrada" to set or clear the closing date.
                            _valorActualAux = item.Row.getValor<string>("estado");
                            return item.Row.getValor<string>("valor");
                        }                        
                    }
                    break;
                case "estado":
                    if (_campoDepurableActual is CampoDepurable &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name == "oporcli")
                    {
                        if (dtAuxiliar != null && _campoDepurableActual != null)
                        {
                            DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;                         
                            _valorActualAux = item.Row.getValor<string>("valor");
                            return item.Row.getValor<string>("valor");
                        }
                    }
                    break;
                case CAMPO_DATOSUSO:
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        _valorActualAux = item.Row.getValor<string>("descripcion");
                        return item.Row.getValor<int>("id").ToString();
                    }
                    break;
                case CAMPO_TARIFACOSTEHORA:
                    if (_campoDepurableActual != null)
                    {                        
                       // SelectedItem is a KeyValuePair because CargarValoresCombo filled this
                       // combo from a dictionary; the Key is the cost-type id as text.
                       KeyValuePair<string, string> item =(KeyValuePair<string, string>) mnCampo.CampoCombo.SelectedItem;                        
                       return item.Key;
                    }
                    break;
                case CAMPO_AULA:
                    return mnCampo.CampoCombo.SelectedItem.ToString();

            }

            // Custom fields take MNCampo.Valor. A null Valor returns null, which
            // ObtenerValorPanelActual passes on unchanged. For Multiple fields, DepurarPersoCampo
            // later splits the text on ";".
            if (_campoDepurableActual is PersoCampoDepurable && _campoDepurableActual != null)
            {
                MNCampo mNCampo = getControl(((PersoCampoDepurable)_campoDepurableActual).PersoCampo.id);
                if (mNCampo.Valor != null)                
                    return mNCampo.Valor.ToString();
                else                
                    return null;                
            }
            // Reached when no case returned, for example a "tipo" whose type is neither oporcli
            // nor IActuacion. The empty string is then converted to the field's type.
            return string.Empty;
        }

        /// <summary>
        /// Display text for the summary message. Where the stored code differs from what the user
        /// saw (tipoasunto, procedimiento, tipoexp), it returns the label instead of the code.
        /// Names without a case get an empty string.
        /// </summary>
        string ObtenerTextoCombo()
        {
            switch (_campoDepurableActual?.Nombre)
            {
                case "ctaiva":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        return item.Row.getValor<string>("numcta");
                    }
                    break;
                case CAMPO_PERFORMANCE:
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        return item.Row.getValor<int>("id").ToString();
                    }
                    break;
                case "itipoasunto":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        return item.Row.getValor<string>("tipoasunto");
                    }
                    break;
                case "codproce":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        return item.Row.getValor<string>("procedimiento");
                    }
                    break;
                case "itipoexp":
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        return item.Row.getValor<string>("tipoexp");
                    }
                    break;
                case "tipo":                   
                    // Only the IActuacion tipo has display text here; the cast assumes the
                    // selected field is a CampoDepurable.
                    if (dtAuxiliar != null && _campoDepurableActual != null &&
                        ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name.Equals("IActuacion"))
                    {
                        DataRowView item = (DataRowView)mnCampo.CampoCombo.SelectedItem;
                        return item.Row.getValor<string>("tipo");
                    }
                    break;
                case CAMPO_DATOSUSO:
                    if (dtAuxiliar != null && _campoDepurableActual != null)
                        return mnCampo.CampoCombo.Text;
                    break;
                case CAMPO_TARIFACOSTEHORA:
                    if (_campoDepurableActual != null)
                        return mnCampo.CampoCombo.Text;
                    break;
                case CAMPO_AULA:
                    return mnCampo.CampoCombo.SelectedItem.ToString();
            }
            return "";
        }

        /// <summary>
        /// Reads the value from the current panel's controls in their collection order, skipping
        /// labels. The combo branch does not stop the loop, but every other recognised control
        /// breaks after being read. A nullable field with "Vacío/Nulo" ticked returns null before
        /// any control is read.
        /// </summary>
        object ObtenerValorPanelActual()
        {            
            // Reset on each read, so the summary shows combo text only when this read went through
            // the combo branch.
            esmncampo = false;
            if (_campoDepurableActual.IsNullable() && ckNull.Checked)
                return null;

            object valor = null;

            Panel panelActual = _panelValorActual;
            foreach (Control c in panelActual.Controls)
            {
                if (c is Label)
                    continue;

                if (c is MNCampo && (((MNCampo)c).Tipo == TipoCampo.combo||((MNCampo)c).Tipo == TipoCampo.ComboseleccionMultiple))
                {
                    esmncampo = true;
                    valor = ObtenerValorCombo();
                }

                if (c is GroupBox)
                {

                    if (_campoDepurableActual != null)
                    {
                        IEnumerable<RadioButton> radioButtons = c.Controls.OfType<RadioButton>();
                        RadioButton checkedRadioButton = radioButtons.FirstOrDefault(r => r.Checked);
                        // The GroupBox branch maps a checked radio named rbTrue to true and
                        // rbFalse to false. Any other checked radio gives null.
                        if (checkedRadioButton.Name == "rbTrue")
                            valor = true;
                        else if (checkedRadioButton.Name == "rbFalse")
                            valor = false;
                        else
                            valor = null;
                    }
                    else
                    {
                        valor = null;
                    }

                    break;
                }

                if (c is NumericTextBox)
                {
                    NumericTextBox txt = (NumericTextBox)c;
                    if (_campoDepurableActual != null)
                    {
                        // Fields whose underlying type is int take IntValue. Other numeric types
                        // take the decimal, which ChangeType below converts; for example 3.75m
                        // becomes the double 3.75.
                        valor = txt.DecimalValue;
                        if (_campoDepurableActual.GetUnderlyningType() == typeof(int))
                            valor = txt.IntValue;
                    }
                    else
                    {
                        valor = null;
                    }
                    break;
                }

                if (c is DateTimePicker)
                {
                    DateTimePicker dtp = (DateTimePicker)c;
                    if (_campoDepurableActual != null)
                    {
                        valor = dtp.Value;
                        // "fecha" keeps only the date part. "hora" keeps a TimeSpan of the time of
                        // day for TimeSpan fields, and Fechas.obtenerHoraEnDateTime's DateTime
                        // form for other fields.
                        if (_campoDepurableActual.Formato == "fecha")
                            valor = dtp.Value.Date;
                        if (_campoDepurableActual.Formato == "hora")
                        {                            
                            if(_campoDepurableActual.GetUnderlyningType() == typeof(TimeSpan))
                            {
                                valor = dtp.Value.TimeOfDay;                                
                            }
                            else
                            {
                                valor = Fechas.obtenerHoraEnDateTime(dtp.Value);                                
                            }                            
                        }
                    }
                    else
                    {
                        valor = null;
                    }
                    break;
                }

                if (c is TimeTextBox)
                {
                    TimeTextBox ttb = (TimeTextBox)c;
                    if (_campoDepurableActual != null)
                    {
                        // For TimeSpan fields the masked text is parsed. Because the mask keeps
                        // its literals, "01:30" parses to one hour thirty minutes.
                        valor = ttb.Value;                        
                        if (_campoDepurableActual.GetUnderlyningType() == typeof(TimeSpan))
                            valor = TimeSpan.Parse(ttb.Text);
                    }
                    else
                    {
                        valor = null;
                    }
                    break;
                }
                if (c is TextBox)
                {
                    if (_campoDepurableActual != null)
                    {
                        // Text is trimmed, so input made only of spaces is stored as an empty
                        // string, not as null.
                        valor = ((TextBox)c).Text.Trim();                        
                    }
                    else
                    {
                        valor = null;
                    }
                    break;
                }

                if (c is CheckBox)
                {
                    if (_campoDepurableActual != null)
                    {
                        // tipohistotr stores 1 or 0. Other checkbox fields store the bool itself.
                        if (CamposDepurablesIntToCheck.Contains(_campoDepurableActual.Nombre))
                        {
                            if (((CheckBox)c).Checked)
                                valor = 1;
                            else
                                valor = 0;
                        }
                        else
                            valor = ((CheckBox)c).Checked;
                    }
                    else
                    {
                        valor = null;
                    }
                    break;
                }
            }

            // Converts to the field's underlying type. Text that does not fit the type, such as
            // "abc" for an int, makes Convert.ChangeType throw, and that exception goes up to
            // btnAceptar_Click.
            valor = (valor == null ? null : Convert.ChangeType(valor, _campoDepurableActual.GetUnderlyningType()));
            return valor;
        }


        /// <summary>
        /// Picks the input panel from the field's underlying type, and the order of the tests
        /// matters. TimeSpan wins first. Next come bool, the "sino" formato and the int-as-check
        /// names, so tipohistotr gets a checkbox even though it is numeric. Then DateTime, numbers
        /// outside the combo list, combos, and finally text.
        /// </summary>
        Panel ObtenerPanelActual()
        {
            Type type = _campoDepurableActual?.GetUnderlyningType();
            if (type == typeof(TimeSpan))
            {
                return panelTimeValue;
            }
            if (type == typeof(bool) || _campoDepurableActual?.Formato == "sino" || (CamposDepurablesIntToCheck.Contains(_campoDepurableActual?.Nombre)))
            {
                return pnlBoolValue;
            }
            if (type == typeof(DateTime))
            {
                return pnlDateValue;
            }
            // A numeric field named in ListaCamposCombo, such as itipoasunto, fails this test and
            // reaches EsCombo. The diary tipo passes it only when its type is numeric.
            if ((EsTipoDeDiario() || !ListaCamposCombo.Contains(_campoDepurableActual?.Nombre)) &&
                (type == typeof(byte) || type == typeof(sbyte) || type == typeof(decimal) || type == typeof(double)
                || type == typeof(float) || type == typeof(int) || type == typeof(uint) || type == typeof(long)
                || type == typeof(ulong) || type == typeof(short) || type == typeof(ushort)))
            {
                return pnlNumValue;
            }
            if (EsCombo())
            {             
                if (_campoDepurableActual is PersoCampoDepurable)
                {
                    // A custom field of type Multiple becomes a multi-select combo; any other
                    // custom field becomes a single combo.
                    mnCampo.Tipo = ((PersoCampoDepurable)_campoDepurableActual).PersoCampo.Tipo == ServicioPerso.TipoPersoCampo.Multiple ? TipoCampo.ComboseleccionMultiple : TipoCampo.combo;
                    mnCampo.lblCampo.ForeColor = Color.Black;
                    // Operators allowed to edit custom combos get "Modificar Selección" in the
                    // context menu. Single combos also get the add-value event. Both open
                    // CampoCombo_OnAnhadirElementoCombo.
                    if (AppContext.AppContext.operador.PuedeModificarCombosPerso)
                    {
                        if (mnCampo.Tipo == TipoCampo.combo)
                        {
                            mnCampo.CampoCombo.OnAnhadirElementoCombo += CampoCombo_OnAnhadirElementoCombo;
                            mnCampo.crearContextMenu("Modificar Selección", new EventHandler(CampoCombo_OnAnhadirElementoCombo));
                        }
                        else mnCampo.crearContextMenu("Modificar Selección", new EventHandler(CampoCombo_OnAnhadirElementoCombo));
                    }

                }
                else
                {
                    // Built-in combo fields become DropDownList, so only values from the loaded
                    // table can be chosen.
                    mnCampo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                return pnlComboValue;
            }
            return pnlTxtValue;

        }

        /// <summary>
        /// Returns the first MNCampo among the current panel's controls, or null when the panel has
        /// none.
        /// </summary>
        private MNCampo getControl(int id)
        {            
            MNCampo result = null;
            foreach (Control c in _panelValorActual.Controls)                            
                if (c is MNCampo) return c as MNCampo;            
            return result;
        }

        /// <summary>
        /// Not run when the rows span another company or a whitelist is in force. Otherwise it adds
        /// each profile field whose Nombre is not already listed, so a table field beats a profile
        /// field of the same name.
        /// </summary>
        void AñadirCamposPerfil(List<ICampoDepurable> CamposDepurables)
        {
            if (!SoloEmpresaActual() || _camposDisponibles?.Count > 0)
                return;

            List<campoPerfil> campos = ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true);

            foreach (campoPerfil item in campos)
            {
                CampoPerfilDepurable campoPD = new CampoPerfilDepurable(item);
                if (CamposDepurables.Where(x => x.Nombre == campoPD.Nombre).ToArray().Length == 0)
                    CamposDepurables.Add(campoPD);
            }
        }

        /// <summary>
        /// Same guards and duplicate rule as AñadirCamposPerfil. The entidad number, which differs
        /// per caller, selects which entity's custom fields are read.
        /// </summary>
        void AñadirCamposPerso(List<ICampoDepurable> CamposDepurables, int entidad)
        {
            if (!SoloEmpresaActual() || _camposDisponibles?.Count > 0)
                return;

            List<persoCampos> campos = ServicioPerso.ObtenerCamposFromEntidad(instancia, numEmpresa, new[] { entidad }, true, false, false);
            foreach (persoCampos item in campos)
            {
                PersoCampoDepurable campoPD = new PersoCampoDepurable(item);
                if (CamposDepurables.Where(x => x.Nombre == campoPD.Nombre).ToArray().Length == 0)
                    CamposDepurables.Add(campoPD);
            }
        }

        /// <summary>
        /// Skipped under a whitelist, but unlike profile and custom fields it does not check the
        /// company. Only the first active query of the current user for this gestor type is used.
        /// Each of its configured columns becomes a field bound to the entity type that the gestor
        /// type maps to.
        /// </summary>
        void AñadirCamposRejilla(List<ICampoDepurable> CamposDepurables, int idTipoGestor)
        {
            if (_camposDisponibles?.Count > 0)
                return;

            List<consulta> consultas = ServicioGestorConsultas.obtenerConsultasActivas(instancia, AppContext.AppContext.Codusu, idTipoGestor, false);
            if (consultas.Count > 0)
            {
                int idConsulta = consultas[0].idconsulta;
                List<columnaconfig> columnaconfig = ServicioGestorConsultas.obtenerColumnaConfig(instancia, idConsulta);

                foreach (columnaconfig item in columnaconfig)
                {
                    CampoDepurable campoDep;
                    gestorcolumna gestorcol = ServicioGestorConsultas.buscarColumna(instancia, item.idcolumna);
                    // 2 and 50 map to oporcli, the listed 30–47 values to clientes, 32 to
                    // expedien, 6 to prevcobros and 1 to IActuacion. Pedidos passes 52 and
                    // Recobros 54, which fall to default, so their grid columns add nothing.
                    switch (idTipoGestor)
                    {
                        case 2:
                        case 50:
                            campoDep = CampoDepurable.Create(gestorcol.nombre, gestorcol.texto, gestorcol.tipo.ToString(), typeof(oporcli));
                            break;                        
                        case 30:
                        case 31:
                        case 35:
                        case 38:
                        case 39:
                        case 41:
                        case 42:
                        case 43:
                        case 44:
                        case 45:
                        case 46:
                        case 47:
                            campoDep = CampoDepurable.Create(gestorcol.nombre, gestorcol.texto, gestorcol.tipo.ToString(), typeof(clientes));
                            break;
                        case 32:                        
                            campoDep = CampoDepurable.Create(gestorcol.nombre, gestorcol.texto, gestorcol.tipo.ToString(), typeof(expedien));
                            break;
                        case 6:
                            campoDep = CampoDepurable.Create(gestorcol.nombre, gestorcol.texto, gestorcol.tipo.ToString(), typeof(prevcobros));
                            break;                        
                        case 1:
                            campoDep = CampoDepurable.Create(gestorcol.nombre, gestorcol.texto, gestorcol.tipo.ToString(), typeof(IActuacion));
                            break;
                        default:
                            campoDep = null;
                            break;
                    }

                    // A column is skipped when a field of that Nombre is already present or when
                    // it is named expediente.
                    if (campoDep != null && CamposDepurables.Where(x => x.Nombre == campoDep.Nombre).ToArray().Length == 0
                        && !CamposNoDepurablesExpediente.Contains(campoDep.Nombre))
                        CamposDepurables.Add(campoDep);
                }
            }
        }

        /// <summary>
        /// Appends fields without a label lookup or duplicate check. Type 53 with
        /// bmostrartarifacoste adds the cost rate, and type 6 adds the recibo adeudo type. The
        /// performance (41) and datos-de-uso (31) fields are added only when
        /// ObtenerConfiguracion.WelleToCRM is true.
        /// </summary>
        void AñadirCamposEspeciales(List<ICampoDepurable> CamposDepurables, int idTipoGestor)
        {
            if (idTipoGestor == 53 && configuracion.bmostrartarifacoste)
                CamposDepurables.Add(CampoDepurable.Create(CAMPO_TARIFACOSTEHORA, "Tarifa Coste Hora", TipoColumna.Text.ToString(), typeof(segexp)));

            if (idTipoGestor == 6)
                CamposDepurables.Add(CampoDepurable.Create("tadeudo", "Tipo Adeudo", TipoColumna.Text.ToString(), typeof(recibos)));
            
            if (!ObtenerConfiguracion.WelleToCRM)
                return;

            if (idTipoGestor == 41)
                CamposDepurables.Add(CampoDepurable.Create(CAMPO_PERFORMANCE, "Performance", TipoColumna.Text.ToString(), typeof(clientes)));
            if (idTipoGestor == 31)
                CamposDepurables.Add(CampoDepurable.Create(CAMPO_DATOSUSO, "Datos de Uso", TipoColumna.Text.ToString(), typeof(clientes)));
        }

        /// <summary>
        /// The whitelist label wins, and the label table's "etiqueta" is the fallback. itipoexp is
        /// then relabeled with the expediente label, and the diary's cuentadebe becomes "Cuenta".
        /// </summary>
        string GetEtiquetaCampo(DataRow row, string nombreCampo, Type type)
        {
            string etiqueta = (_camposDisponibles?.ContainsKey(nombreCampo) ?? false) ? _camposDisponibles[nombreCampo] : row["etiqueta"].ToString();
            if (nombreCampo == "itipoexp")
                etiqueta = string.Format("Tipo {0}", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false));
            else if (type == typeof(diario) && nombreCampo == "cuentadebe")
                etiqueta = "Cuenta";
            return etiqueta;
        }

        /// <summary>
        /// Turns candidate names into fields using the label table tablaEtiexcel. A name survives
        /// only if exactly one visible row (bocultar = 0) matches it and Create succeeds. That row
        /// supplies the label source and the formato. The non-nullable flag is true only for names
        /// in CamposNoNullables.
        /// </summary>
        List<ICampoDepurable> auxAñadirCamposDepurables(IEnumerable<string> CamposDepurables, string tablaEtiexcel, Type type, string[] CamposNoNullables = null)
        {                                                                      
            List<ICampoDepurable> Campos = new List<ICampoDepurable>();
            var etiquetas = ServicioComun.obtenerCamposEtiquetaExcel(instancia, tablaEtiexcel);
            foreach (string item in CamposDepurables)
            {
                if (_camposDisponibles?.Count > 0 && !_camposDisponibles.ContainsKey(item))
                    continue;
                // The name is put directly into the LIKE filter. Without wildcards it acts as an
                // equality test, case-insensitive unless the table is case-sensitive. A name
                // containing a LIKE wildcard or a quote changes the filter.
                var campoEti = etiquetas.Select("campo LIKE '" + item + "' AND bocultar = 0");

                if (campoEti.Length != 1)
                {
                    continue;
                }
                var row = campoEti[0];
                string etiqueta = GetEtiquetaCampo(row, item, type);

                CampoDepurable campoD = CampoDepurable.Create(item, etiqueta,
                    row["formato"].ToString(), type,
                    CamposNoNullables != null ? CamposNoNullables.Contains(item) : false);

                if (campoD == null)
                {
                    continue;
                }
                Campos.Add(campoD);
            }
            return Campos;
        }

        /// <summary>
        /// Only client submodules get any field. Profile and custom fields depend on the module's
        /// settings. The gestor type is the module value plus one. "codigo" is removed from the
        /// result whatever added it.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesClientes()
        {
            List<ICampoDepurable> auxCampos = new List<ICampoDepurable>();
            if (_Modulo.EsSubmoduloClientes())
            {
                if (_Modulo.EsModuloConPerfil(configuracion))
                    AñadirCamposPerfil(auxCampos);

                if (ServicioPerso.esGestorConPerso(_Modulo))
                    AñadirCamposPerso(auxCampos, ServicioPerso.GetEntidadTipoBD(_Modulo));

                AñadirCamposRejilla(auxCampos, (int)_Modulo + 1);
                AñadirCamposEspeciales(auxCampos, (int)_Modulo + 1);
            }
            return (from o in auxCampos where !CamposNoDepurablesClientes.Contains(o.Nombre) select o).ToList();
        }

        List<ICampoDepurable> ObtenerCamposDepurablesObligaciones()
        {
            return auxAñadirCamposDepurables(CamposDepurablesObligaciones, "clientesobligdetalles", typeof(clientesobligdetalles));
        }

        /// <summary>
        /// Expedientes add custom fields of entity 3 and grid columns of gestor type 32 to the
        /// fixed list.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesExp()
        {
            List<ICampoDepurable> auxCampos = auxAñadirCamposDepurables(CamposDepurablesExpedientes, "expedien", typeof(expedien));
            AñadirCamposPerso(auxCampos, 3);
            AñadirCamposRejilla(auxCampos, 32);

            // Quitamos año de ejercicio
            return (from o in auxCampos where o.Nombre != "iyear" select o).ToList();
        }

        List<ICampoDepurable> ObtenerCamposDepurablesVencimientos()
        {
            return auxAñadirCamposDepurables(CamposDepurablesVencimientos, "clivencimientos", typeof(clivencimientos));
        }

        /// <summary>
        /// Opportunities add profile fields, custom fields of entity 4 and grid columns of gestor
        /// type 2 (oporcli).
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesOportunidades()
        {
            List<ICampoDepurable> auxCampos = auxAñadirCamposDepurables(CamposDepurablesOportunidades, "oporcli", typeof(oporcli));

            AñadirCamposPerfil(auxCampos);
            AñadirCamposPerso(auxCampos, 4);
            AñadirCamposRejilla(auxCampos, 2);

            return auxCampos;
        }
        /// <summary>
        /// Tareas use the same candidates and label table as Oportunidades, but custom entity 6 and
        /// gestor type 50.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesTareas()
        {
            List<ICampoDepurable> auxCampos = auxAñadirCamposDepurables(CamposDepurablesOportunidades, "oporcli", typeof(oporcli));

            AñadirCamposPerfil(auxCampos);

            AñadirCamposPerso(auxCampos, 6);
            AñadirCamposRejilla(auxCampos, 50);

            return auxCampos;
        }
        /// <summary>
        /// Pedidos use their own label table, custom entity 8 and gestor type 52, which
        /// AñadirCamposRejilla does not map.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesPedidos()
        {
            List<ICampoDepurable> auxCampos = auxAñadirCamposDepurables(CamposDepurablesOportunidades, "oporclipedido", typeof(oporcli));

            AñadirCamposPerfil(auxCampos);
            AñadirCamposPerso(auxCampos, 8);
            AñadirCamposRejilla(auxCampos, 52);

            return auxCampos;
        }
        /// <summary>
        /// Recobros use their own candidates and label table, custom entity 10 and gestor type 54,
        /// which AñadirCamposRejilla does not map.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesRecobros()
        {
            List<ICampoDepurable> auxCampos = auxAñadirCamposDepurables(CamposDepurablesRecobros, "oporclirecobro", typeof(oporcli));

            AñadirCamposPerfil(auxCampos);
            AñadirCamposPerso(auxCampos, 10);
            AñadirCamposRejilla(auxCampos, 54);

            return auxCampos;
        }

        /// <summary>
        /// Cobros always offer estadoCli and tipofichero from the client labels. With _Grupo 13
        /// they add the prevcobros fields, then profile fields, gestor-6 grid columns and the
        /// special fields for module value plus one.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesCobros()
        {
            List<ICampoDepurable> Campos = auxAñadirCamposDepurables(new List<String>() { "estadoCli", "tipofichero" }, "clientes", typeof(clientes));
            if (_Grupo == 13)
                Campos.AddRange(auxAñadirCamposDepurables(CamposDepurablesCobros, "prevcobros", typeof(prevcobros)));


            AñadirCamposPerfil(Campos);
            AñadirCamposRejilla(Campos, 6);
            AñadirCamposEspeciales(Campos, (int)_Modulo + 1);

            return Campos;
        }

        List<ICampoDepurable> ObtenerCamposDepurablesFacturas()
        {
            return auxAñadirCamposDepurables(CamposDepurableFacturas, "facturas", typeof(facturas));
        }

        List<ICampoDepurable> ObtenerCamposDepurablesDiario()
        {
            return auxAñadirCamposDepurables(CamposDepurablesDiario, "diario", typeof(diario));
        }

        /// <summary>
        /// Candidates come from the DataView's own columns, not from a fixed list. The label table
        /// for SegExp or SegCli then decides which of them survive.
        /// </summary>
        List<ICampoDepurable> ObtenerCamposDepurablesHistorial()
        {
            List<string> camposHistorial = new List<string>();

            foreach (DataColumn col in _datos.Table.Columns)
            {
                // For example, with _Grupo -1 every column starts as non-depurable, and only
                // acturealizada, tipo, facturable, precio and (with Time Report visible)
                // tipohistotr go on to the next tests.
                bool depurable = !(_Grupo < 0 || string.IsNullOrEmpty(col.Caption) || string.IsNullOrEmpty(col.ColumnName)
                    || CamposNoDepurablesHistorial.Contains(col.ColumnName));

                // Campos de la ficha: el tipo de actividad solo si 'Time Report' está visible
                if (!depurable && !(CamposDepurablesHistorialFicha.Contains(col.ColumnName)
                    && (col.ColumnName != "tipohistotr" || ServicioHistorial.TimeReportVisible(AppContext.AppContext.operador, configuracion))))
                    continue;

                // No se puede depurar precio de una actuación "TR" porque se ignoraría
                if (col.ColumnName == "precio" && ((configuracion.verprecioseg ?? 0) != 1))
                    continue;

                // precio reaches this point only when configuracion.verprecioseg equals 1. A null
                // setting counts as 0.
                camposHistorial.Add(col.ColumnName);
            }

            List<ICampoDepurable> camposResultado;
            // SegExp uses the segexp labels and custom entity 2. SegCli uses the segcli labels,
            // profile fields and custom entity 1. Both then add grid columns of gestor type 1
            // (IActuacion).
            if (_tabla == TablaDepuracion.SegExp)
            {
                camposResultado = auxAñadirCamposDepurables(camposHistorial, "segexp", typeof(IActuacion), CamposNoNullablesHistorial);
                AñadirCamposPerso(camposResultado, 2);
            }
            else
            {
                camposResultado = auxAñadirCamposDepurables(camposHistorial, "segcli", typeof(IActuacion), CamposNoNullablesHistorial);
                AñadirCamposPerfil(camposResultado);
                AñadirCamposPerso(camposResultado, 1);
            }
            AñadirCamposRejilla(camposResultado, 1);

            // AñadirCamposEspeciales adds the cost-rate field only when module value plus one
            // equals 53. Other ids of 6, 31 or 41 would add the fields tied to them.
            if (_Modulo.EsModulo(ModulosControl.HistorialCrm) && configuracion.bmostrartarifacoste)
                AñadirCamposEspeciales(camposResultado, (int)_Modulo + 1);

            return camposResultado;
        }

        /// <summary>
        /// Rows from a multi-company grid carry empresaBD, and its value replaces the form's
        /// company for that row's lookup and save.
        /// </summary>
        int GetNumEmpresa(DataRow fila)
        {            
            int numEmpresa = this.numEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))       
                numEmpresa = (int)fila["empresaBD"];        
            return numEmpresa;
        }
        /// <summary>
        /// Loads the client by icodcli in the row's company, sets one or two properties by
        /// reflection and saves it. A client that is not found is skipped, but AsyncDepurarCampo
        /// has already counted the row.
        /// </summary>
        void DepurarCampoClientes(DataRow fila, PropertyInfo campoClase, object valor,
            PropertyInfo campoClase2 = null, object valor2 = null)
        {
            if (campoClase == null)
                return;

            int icodcli = (int)fila["icodcli"];
            int numEmpresa = GetNumEmpresa(fila);
           
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli);
            if (cliente != null)
            {
                campoClase.SetValue(cliente, valor, null);
                if (campoClase2 != null)
                    campoClase2.SetValue(cliente, valor2, null);
                ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
            }
        }
        /// <summary>
        /// Single-value profile fields are stored as text, dates through ToShortDateString (current
        /// culture). Multi-value profile fields delete the client's list entries for that field,
        /// then insert one entry holding the whole value text.
        /// </summary>
        void DepurarCampoPerfil(DataRow fila, campoPerfil campoPerfil, object valor)
        {            
            int icodcli = (int)fila["icodcli"];
            int numEmpresa = GetNumEmpresa(fila);

            if (!ServicioPerfil.esCampoComboMultiple(campoPerfil))
            {
                string textoValor = (valor is DateTime && ServicioPerfil.esCampoFecha(campoPerfil)) ? ((DateTime)valor).ToShortDateString() : Convert.ToString(valor);
                ServicioPerfil.actualizarCliValor(instancia, numEmpresa, icodcli, campoPerfil.id, textoValor);
            }
            else
            {
                string nombreCampo = ServicioPerfil.getNombreComboMultiple(campoPerfil);
                ServicioCliListaValores.eliminarClilistavalores(instancia, numEmpresa, icodcli, nombreCampo);
                cliListaValores clilistavalores = new cliListaValores();
                clilistavalores.icodcli = icodcli;
                clilistavalores.campo = nombreCampo;
                clilistavalores.valor = Convert.ToString(valor);
                ServicioCliListaValores.crearClilistavalores(instancia, numEmpresa, clilistavalores);
            }
        }

        /// <summary>
        /// The key of the custom value depends on the table: expediente id from number and year,
        /// icodopor for opportunity tables, the history row id, or else icodcli.
        /// </summary>
        void DepurarPersoCampo(DataRow fila, persoCampos campo, object valor)
        {            
            long id;
            int numEmpresa= GetNumEmpresa(fila);
            switch (_tabla)
            {
                case TablaDepuracion.Expedientes:
                    id = ServicioExpedientes.getIdExpediente(fila.getValor<int>("inumexp"), fila.getValor<int>("iyear"));
                    break;                
                case TablaDepuracion.Oportunidades:
                case TablaDepuracion.Tareas:
                case TablaDepuracion.Pedidos:
                case TablaDepuracion.Recobros:
                    id = fila.getValor<int>("icodopor");
                    break;
                case TablaDepuracion.SegCli:
                case TablaDepuracion.SegExp:
                    id = fila.getValor<int>("id");
                    break;
                default:
                    id = fila.getValor<int>("icodcli");
                    break;
            };            
            if (campo.Tipo != ServicioPerso.TipoPersoCampo.Multiple)
            {
                string textoValor = (valor is DateTime && campo.Tipo == ServicioPerso.TipoPersoCampo.Fecha) ? ((DateTime)valor).ToShortDateString() : Convert.ToString(valor);

                persoValores persoValor = new persoValores() { idCampo = campo.id, codigo = id, valor = textoValor };
                ServicioPerso.ActualizarValor(instancia, numEmpresa, persoValor);
            }
            else
            {
                // Multi-select values are written only when the value is a string. Each
                // ";"-separated part is trimmed, so "A; B" replaces the field's old values with
                // "A" and "B".
                if (!(valor is string))
                    return;

                string[] valoresSelecMultiple = valor.ToString().Split(';');

                persoValores persoValor = new persoValores() { idCampo = campo.id, codigo = id };
                ServicioPerso.EliminarValor(instancia, numEmpresa, persoValor, true);

                foreach (string s in valoresSelecMultiple)
                {
                    persoValor.valor = s.Trim();
                    ServicioPerso.CrearValor(instancia, numEmpresa, persoValor, true);
                }
            }
        }

        void DepurarCampoClientesObligDetalles(DataRow fila, PropertyInfo campoClase, object valor)
        {
            if (campoClase == null)
                return;

            int id = (int)fila["id"];
            int numEmpresa = GetNumEmpresa(fila);
            
            clientesobligdetalles clientesobligdetalles = ServicioClientes.obtenerObligacionCliente(instancia, numEmpresa, id);
            if (clientesobligdetalles != null)
            {
                campoClase.SetValue(clientesobligdetalles, valor, null);

                // After a change to realizada, true fills fecharealizada with today when it is
                // empty, and false clears it, so the date always follows the flag.
                if (campoClase.Name == "realizada")
                {
                    if (clientesobligdetalles.realizada)
                    {
                        if (clientesobligdetalles.fecharealizada == null)
                            clientesobligdetalles.fecharealizada = DateTime.Today.Date;
                    }
                    else
                    {
                        clientesobligdetalles.fecharealizada = null;
                    }
                }

                ServicioClientes.actualizarObligacion(instancia, numEmpresa, clientesobligdetalles);
            }
        }

        /// <summary>
        /// Loads the expediente by number and year in the row's company, sets the property and
        /// saves. A missing expediente is skipped.
        /// </summary>
        void DepurarCampoExpediente(DataRow fila, PropertyInfo campoClase, object valor)
        {
            if (campoClase == null)
                return;

            int numexp = (int)fila["inumexp"];
            int iYear = (int)fila["iyear"];
            int numEmpresa = GetNumEmpresa(fila);
            
            expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, numexp, iYear);
            if (expediente != null)
            {
                campoClase.SetValue(expediente, valor, null);
                ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expediente);
            }
        }

        /// <summary>
        /// Loads the vencimiento by row id, sets the property and saves. A missing vencimiento is
        /// skipped.
        /// </summary>
        void DepurarCampoVencimientos(DataRow fila, PropertyInfo campoClase, object valor)
        {
            if (campoClase == null)
                return;

            int id = (int)fila["id"];
            int numEmpresa = GetNumEmpresa(fila);
                                
            clivencimientos clivencimientos = ServicioClientes.buscarVencimiento(instancia, numEmpresa, id);
            if (clivencimientos != null)
            {
                campoClase.SetValue(clivencimientos, valor, null);
                ServicioClientes.actualizarVencimiento(instancia, numEmpresa, clivencimientos);
            }
        }

        /// <summary>
        /// The opportunity's dfecha is read before any change and passed to actualizarOportunidad,
        /// so the service receives both the stored date and any new one.
        /// </summary>
        void DepurarCampoOportunidad(DataRow fila, PropertyInfo campoClase, object valor,
            PropertyInfo campoClase2 = null, object valor2 = null)
        {
            if (campoClase == null)
                return;

            int icodopor = (int)fila["icodopor"];
            int numEmpresa = GetNumEmpresa(fila);
                        
            oporcli oportunidad = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);
            if (oportunidad != null)
            {
                DateTime fechaAntigua = ((IOpor)oportunidad).dfecha;
                campoClase.SetValue(oportunidad, valor, null);
                if (campoClase2 != null)
                {
                    campoClase2.SetValue(oportunidad, valor2, null);
                    // An estado auxiliary of "Cerrada" stamps today's closing date and the current
                    // time. Any other state string clears both, so reopening removes the closing
                    // data.
                    if (campoClase2.Name == "estado" && valor2 is string && valor2.ToString() == "Cerrada")
                    {
                        oportunidad.fechacierre = DateTime.Today;
                        oportunidad.hora = Fechas.obtenerHoraEnDateTime(DateTime.Now);
                    }
                    else if(campoClase2.Name == "estado" && valor2 is string && valor2.ToString() != "Cerrada")
                    {
                        oportunidad.fechacierre = null;
                        oportunidad.hora = null;
                    }
                }
                ServicioOportunidades.actualizarOportunidad(instancia, numEmpresa, oportunidad, fechaAntigua);
            }
        }

        /// <summary>
        /// Returns false only when a prevcobros date change is refused, and AsyncDepurarCampo then
        /// uncounts the row. Client fields go to DepurarCampoClientes, prevcobros fields to the
        /// cobros service, and the adeudo type to the recibo linked to the row's prevision.
        /// </summary>
        bool DepurarCampoCobro(DataRow fila, CampoDepurable campo, object valor)
        {
            bool resultado = true;
            int numEmpresa = GetNumEmpresa(fila);
            PropertyInfo campoClase = campo.PropiedadClase;
            if (campoClase == null)
                return resultado;

            if (campo.TipoObjeto == typeof(clientes))
            {
                DepurarCampoClientes(fila, campoClase, valor);
            }
            else if (campo.TipoObjeto == typeof(prevcobros))
            {
                int id = (int)fila["id"];

                prevcobros prevcobros = ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, id);
                if (prevcobros != null)
                {
                    bool depurar = true;
                    if (campo.Nombre.Equals("fecha"))
                    {
                        //Solo se cambia la fecha de los cobros pendientes de cobrar y sin remesar
                        depurar = false;
                        // A due date moves only if the cobro has no collection date, cobrado is 0
                        // and no remittance line refers to it.
                        if (!prevcobros.fechacobro.HasValue && prevcobros.cobrado == 0)
                        {
                            linereme lineremeBuscada = ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, id);
                            if (lineremeBuscada == null)
                                depurar = true;
                        }
                    }

                    if (depurar)
                    {
                        //Clonar la previsión y depurar el campo 
                        prevcobros prevcobroClon = ObjectClone.Clone(prevcobros);
                        campoClase.SetValue(prevcobroClon, valor, null);
                        recibos recibos=ServicioRecibos.buscarReciboDePrevision(instancia,numEmpresa, prevcobros);
                        ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prevcobroClon, prevcobros, recibos, Modelo.Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.Diario, true);
                    }
                    else
                        resultado = false;
                }               
            }                                
            else if (campo.TipoObjeto == typeof(recibos))
            {
                int id = (int)fila["id"];
                prevcobros prevcobros = ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, id);
                recibos recibos = ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevcobros);
                if (recibos != null)
                {
                    ((IRecibo)recibos).tadeudo = Convert.ToString(valor);
                    ServicioRecibos.actualizarRecibos(instancia, numEmpresa, recibos);
                }                
            }
            return resultado;
        }

        /// <summary>
        /// Looks up the invoice by number, year, codsubusu and serie. A null serie becomes ""
        /// through the concatenation. Then only the named column is written, not the whole invoice.
        /// </summary>
        void DepurarCampoFacturas(DataRow fila, PropertyInfo campoClase, object valor)
        {
            if (campoClase == null)
                return;

            int numfactura = (int)fila["inumfactura"];
            int yearfact = (int)fila["yearfact"];
            int codsubusu = (int)fila["codsubusu"];
            string serie = fila["serie"] + "";
            int numEmpresa = GetNumEmpresa(fila);
          
            facturas facturas = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, numfactura, codsubusu, serie,false);
            if (facturas != null)
            {
                ServicioFacturacion.actualizarFacturaCampo(instancia, numEmpresa, 
                    ((IFactura)facturas).inumfactura, ((IFactura)facturas).yearfact, ((IFactura)facturas).codsubusu, facturas.serie,
                    campoClase.Name, valor);
            }
        }

        /// <summary>
        /// Identifies the entry line by number, line, date and accounting year. On a COBRO entry, a
        /// change to cuentadebe is written to cuentahaber. A change to tipo is saved through
        /// actualizardiario, and any other field by column name.
        /// </summary>
        void DepurarCampoDiario(DataRow fila, PropertyInfo campoClase, object valor)
        {
            if (campoClase == null)
                return;

            string nombreCampo = campoClase.Name;
            bool esDPcuentadebe = nombreCampo == "cuentadebe";
            bool esDPtipo = nombreCampo == "tipo";
            int numAsiento = (int)fila["numAsiento"];
            int lineaAsiento = (int)fila["lineaAsiento"];
            DateTime fechaAsiento = (DateTime)fila["fechaAsiento"];
            int anhoContable = (int)fila["anhoContable"];

            string tipoAsiento = null;
            if (esDPcuentadebe)
            {
                tipoAsiento = fila["ALIAS_TIPO_DIARIO"]?.ToString();
                if (esDPcuentadebe)
                {
                    switch (diario.GetTipo(tipoAsiento))
                    {
                        case diario.TipoDiario.COBRO: nombreCampo = "cuentahaber"; break;
                        case diario.TipoDiario.PAGO:
                        default: nombreCampo = "cuentadebe"; break;
                    }
                }
            }

            diario asiento = ServicioContabilidad.buscardiario(instancia, numEmpresa, numAsiento, fechaAsiento, lineaAsiento, anhoContable);
            if (asiento != null)
            {
                if (esDPtipo)
                {
                    tipoAsiento = fila["tipoAsiento"]?.ToString();

                    bool cambiarCuentas = false;
                    // For example, a COBRO entry with an empty cuentadebe that changes to another
                    // type swaps its accounts. So does a PAGO or other entry with an empty
                    // cuentahaber that changes to COBRO. The account moves to the side the new
                    // type uses.
                    switch (diario.GetTipo(tipoAsiento))
                    {
                        case diario.TipoDiario.COBRO:
                            cambiarCuentas = valor?.ToString() != diario.TipoDiario.COBRO.ToDescription() && string.IsNullOrWhiteSpace(asiento.cuentadebe);
                            break;
                        case diario.TipoDiario.PAGO:
                        default:
                            cambiarCuentas = valor?.ToString() == diario.TipoDiario.COBRO.ToDescription() && string.IsNullOrWhiteSpace(asiento.cuentahaber);
                            break;
                    }

                    asiento.tipo = valor?.ToString();
                    if (cambiarCuentas)
                    {
                        string auxCuenta = asiento.cuentadebe;
                        asiento.cuentadebe = asiento.cuentahaber;
                        asiento.cuentahaber = auxCuenta;
                    }

                    ServicioContabilidad.actualizardiario(instancia, numEmpresa, asiento, anhoContable);
                }
                else            
                    ServicioContabilidad.ActualizarCampoAsientoDiario(instancia, numEmpresa, numAsiento, lineaAsiento, fechaAsiento, anhoContable, nombreCampo, valor);
            }
        }



        /// <summary>
        /// True as soon as any row has a non-null inumexp of zero or more. A null inumexp compares
        /// false, so client actuations do not count.
        /// </summary>
        bool ExistenActuacionesExpediente()
        {
            foreach (DataRowView drv in _datos)
            {
                int? inumexp = drv.Row.Field<int?>("inumexp");
                if (inumexp >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Columns missing from the table become -1, and a null cell stays null. Both fail the
        /// &gt;= 0 tests, so such a row is treated as neither expediente nor client and is skipped.
        /// </summary>
        void DepurarCampoHistorial(DataRow fila, PropertyInfo campoClase, object valor)
        {
            if (campoClase == null)
                return;

            int? icodcli = fila.Table.Columns.Contains("icodcli") ? FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]) : -1;
            int? inumexp = fila.Table.Columns.Contains("inumexp") ? FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]) : -1;
            int? iyear = fila.Table.Columns.Contains("iyear") ? FactoriaConexionSqlServer.getNullableInt(fila["iyear"]) : -1;
            DateTime dfechaact = fila.Field<DateTime>("dfechaact");
            int linea = fila.Field<int>("linea");
            int numEmpresa = GetNumEmpresa(fila);

            bool esExpediente = (inumexp >= 0 && iyear >= 0);
            IActuacion actuacion = null;

            if (esExpediente)
                actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp.Value, iyear.Value, dfechaact, linea, false, false);
            else if (icodcli >= 0)
                actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, icodcli.Value, dfechaact, linea, false, false);
            if (actuacion != null)
            {
                // The original date is put back before saving and the new one is passed separately
                // as fecha2, so the record reaches the service still keyed by its stored date.
                DateTime fechaAntigua = actuacion.dfechaact;
                short? auxShort;
                DateTime? fecha;
                switch (campoClase.Name)
                {
                    case "acturealizada":
                        // A value of 1 keeps an existing realisation date or sets today. Any other
                        // value, null included, clears the date.
                        auxShort = ((short?)valor);
                        actuacion.acturealizada = auxShort;
                        actuacion.fecharealizacion = (auxShort ?? 0) == 1 ? (actuacion.fecharealizacion ?? DateTime.Today) : (DateTime?)null;
                        break;

                    case "horainiact":
                        // If the end is missing or earlier, it is moved to the new start. For
                        // example, start 10:00 with end 09:30 gives end 10:00, and tiempo is then
                        // recomputed from the pair.
                        fecha = (DateTime)valor;
                        actuacion.horainiact = fecha;
                        if (actuacion.horafinact == null || (actuacion.horafinact.Value.TimeOfDay < fecha.Value.TimeOfDay))
                            actuacion.horafinact = fecha;
                        actuacion.tiempo = Fechas.calcularTiempo(fecha.Value, actuacion.horafinact.Value);
                        break;

                    case "horafinact":
                        // The mirror rule: if the start is missing or later than the new end, it
                        // is moved to the end before tiempo is recomputed.
                        fecha = (DateTime)valor;
                        actuacion.horafinact = fecha;
                        if (actuacion.horainiact == null || (actuacion.horainiact.Value.TimeOfDay > fecha.Value.TimeOfDay))
                            actuacion.horainiact = fecha;
                        actuacion.tiempo = Fechas.calcularTiempo(actuacion.horainiact.Value, fecha.Value);
                        break;
                    case "tipo":
                        auxShort = actuacion.tipohistotr;
                        // tipohistotr is only reclassified when it already has a value: expense
                        // descriptions make it an expense and every other description a time entry.
                        // A null tipohistotr stays null.
                        if (auxShort != null)
                        {
                            if (IActuacion.EsDescripcionGastoTR(String.Concat(valor)))
                                actuacion.tipohistotr = (short)IActuacion.TipoHistoTR.GastoTR;
                            else
                                actuacion.tipohistotr = (short)IActuacion.TipoHistoTR.TiempoTR;
                        }

                        actuacion.tipo = String.Concat(valor);                                  
                        break;
                    case CAMPO_TARIFACOSTEHORA:
                        
                        // Finds the worker from the actuation's subusu and their rate for the
                        // chosen cost type. When none exists, one is created and cost and
                        // retention are set to 0. Otherwise, for example, tarifa 60 with tiempo
                        // 5400 gives preciocoste 60 × 5400 / 3600 = 90.
                        int idTipoCoste = Convert.ToInt32(valor);
                        string tipoCoste = ServicioComun.buscarCombovalores(AppContext.AppContext.instancia, idTipoCoste).valor;
                        int idTrabajador = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(AppContext.AppContext.ContextoUsu.instancia, AppContext.AppContext.ContextoUsu.numEmpresa, actuacion.subusu);
                        int idTarifatrabajador = ServicioClientes.ObtenerIdTarifaCosteTrabajador(AppContext.AppContext.ContextoUsu.instancia, AppContext.AppContext.ContextoUsu.numEmpresa, idTrabajador, idTipoCoste);
                        if (idTarifatrabajador == -1)                        
                        {
                            actuacion.idCosteTrabajador=ServicioClientes.CrearCosteTrabajadorId(AppContext.AppContext.ContextoUsu.instancia,
                                                               AppContext.AppContext.ContextoUsu.numEmpresa,
                                                               idTrabajador,0,tipoCoste,idTipoCoste);
                            actuacion.preciocoste = 0;
                            actuacion.porretencion = 0;

                        }
                        else
                        {                            
                            actuacion.idCosteTrabajador = idTarifatrabajador;

                            DataTable dtTarifasCosteTrabajador = ServicioClientes.ObtenerTarifasCosteTrabajador(instancia, this.numEmpresa, idTrabajador, idTipoCoste);

                            if (dtTarifasCosteTrabajador.Rows.Count > 0)
                            {
                                if (!string.IsNullOrEmpty(dtTarifasCosteTrabajador.Rows[0]["tarifa"].ToString()))
                                    actuacion.preciocoste = (decimal)dtTarifasCosteTrabajador.Rows[0]["tarifa"] * actuacion.tiempo / 3600;
                                else
                                {
                                    actuacion.preciocoste = 0;
                                }

                                if (!string.IsNullOrEmpty(dtTarifasCosteTrabajador.Rows[0]["porretencion"].ToString()))
                                    actuacion.porretencion = (decimal)dtTarifasCosteTrabajador.Rows[0]["porretencion"];
                                else
                                {
                                    actuacion.porretencion = 0;
                                }
                            }
                            else
                            {
                                actuacion.preciocoste = 0;
                                actuacion.porretencion = 0;
                            }
                        }

                        break;
                    default:
                        // Every other field is set by reflection with the converted value, which
                        // must fit the property type.
                        campoClase.SetValue(actuacion, valor, null);
                        break;
                }
                DateTime fecha2 = actuacion.dfechaact;
                actuacion.dfechaact = fechaAntigua;
                if (esExpediente)
                    ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuacion, fecha2, false, false, null, AppContext.AppContext.ContextoUsu);
                else
                    ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (segcli)actuacion, fecha2, false, false, null, AppContext.AppContext.ContextoUsu);
            }
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Fields in ListaCamposCombo are combos, except the diary tipo. Outside that list, only
        /// custom fields whose type is neither Texto nor Fecha count as combos.
        /// </summary>
        bool EsCombo()
        {            
            return (EsTipoDeDiario() || !ListaCamposCombo.Contains(_campoDepurableActual?.Nombre)) ?
                (_campoDepurableActual is PersoCampoDepurable && _campoDepurableActual != null && ((PersoCampoDepurable)_campoDepurableActual).PersoCampo.Tipo != ServicioPerso.TipoPersoCampo.Texto && ((PersoCampoDepurable)_campoDepurableActual).PersoCampo.Tipo != ServicioPerso.TipoPersoCampo.Fecha)
                : true;
        }

        /// <summary>
        /// Fills the multi-select part of the given MNCampo with the values of one combovalores
        /// field.
        /// </summary>
        void IniciarlizarComboMultiple(MNCampo control, string tabla, string campo)
        {                                    
            List<string> valoresCombo = ServicioComun.obtenerComboValores(instancia, numEmpresa, tabla, campo, false);                                 
            control.CampoComboSeleccionMultiple.AsignarDataSource(valoresCombo);
        }
        #endregion
        #region Interaccion Agenda Reunion Agrupada
       
        /// <summary>
        /// Used in text-only mode. Convert.ToDecimal parses with the current culture and throws on
        /// empty or non-numeric text.
        /// </summary>
        public decimal obtenerValorTextBox()
        {
            return Convert.ToDecimal(txtValor.Text);
        }
        #endregion
        #region Eventos        
        private void frmDepurarCampo_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        /// <summary>
        /// Choosing the same item again returns early, so the auxiliary fields keep their values. A
        /// new item resets the auxiliaries before the panel is chosen and filled, because
        /// CargarValoresCombo may set new ones.
        /// </summary>
        private void cmbCampoDepurable_SelectedIndexChanged(object sender, EventArgs e)
        {            
            var campoActual = (ICampoDepurable)cmbCampoDepurable.SelectedItem;
            if (_campoDepurableActual == campoActual)
                return;
            
            _campoDepurableActual = campoActual;            
            _campoDepurableActualAux = null;
            _campoDepurableActualAux2 = null;
            _valorActualAux = null;
            _panelValorActual = ObtenerPanelActual();
            MostrarPanelActual();
        }

        /// <summary>
        /// Ticking "Vacío/Nulo" disables the value controls; ObtenerValorPanelActual then returns
        /// null for nullable fields.
        /// </summary>
        private void ckNull_CheckedChanged(object sender, EventArgs e)
        {
            HabilitarPanelActual(!ckNull.Checked);
        }

        /// <summary>
        /// The designer gives Accept DialogResult OK. Each early exit sets DialogResult to None, so
        /// the form stays open for another try.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            string error = ValidarDatos();
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.DialogResult = DialogResult.None;
            }
            else
            {                                
                bool esPerfil = _campoDepurableActual is CampoPerfilDepurable;                
                // On SegCli, a profile field is refused if any selected row belongs to an
                // expediente.
                if (esPerfil && _tabla == TablaDepuracion.SegCli)
                {
                    //Solo se puede depurar dato de perfil si no se van a depurar actuaciones de expediente.
                    if (ExistenActuacionesExpediente())
                    {
                        MessageBox.Show("No se puede depurar un dato de perfil si alguna de las actuaciones es de expediente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                // On SegExp, the change is refused when no selected row belongs to an expediente.
                if (_tabla == TablaDepuracion.SegExp)
                {
                    //Solo se puede depurar dato de expediente si hay actuaciones de expediente.
                    if (!ExistenActuacionesExpediente())
                    {
                        MessageBox.Show("No se puede depurar un dato de expediente si alguna de las actuaciones es de cliente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                string auxCampo = _campoDepurableActualAux == null || 
                    (_campoDepurableActualAux?.Nombre != "itipoasunto" ||
                    _campoDepurableActualAux?.Nombre != "codproce" ||
                    _campoDepurableActualAux?.Nombre != "procedimiento")? string.Empty :
                    string.Format(" y [{0}] ", _campoDepurableActualAux.Nombre);

                // Placeholder {4} inserts line breaks around the text. The count and entity label
                // come from the whole view, before any row is processed.
                string mensaje = string.Format("ATENCIÓN{4}Se va a cambiar el valor del campo [{0}]{1} a {2} {3}.{4}¿Desea continuar?",
                    esPerfil ? _campoDepurableActual.Etiqueta : _campoDepurableActual.Nombre,
                    auxCampo,
                    _datos.Count,
                    esPerfil ? "datos de perfil" : _Modulo.EtiquetaEntidad(_datos.Count > 1),
                    Environment.NewLine);

                // A Cobros due-date change gets its own wording, because DepurarCampoCobro moves
                // only pending, unremitted cobros.
                if (_tabla == TablaDepuracion.Cobros && _campoDepurableActual.Nombre.Equals("fecha"))                
                {                    
                    mensaje = string.Format("Se va a cambiar el valor del campo fecha de vencimiento en los cobros seleccionados pendientes de cobrar y remesar.{0}¿Desea continuar?", Environment.NewLine);
                }

                if (MessageBoxHelper.ShowQuestion(mensaje) != System.Windows.Forms.DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    try
                    {
                        // The value is read only after confirmation, so a field switched after a
                        // refused question is read afresh.
                        _valorActual = ObtenerValorPanelActual();                        
                        DepurarCampo();
                    }
                    catch (Exception ex)
                    {
                        // If the failure leaves no value for a non-nullable field, it is rethrown
                        // with a generic message. Any other exception is rethrown as it is.
                        if (_valorActual == null && !_campoDepurableActual.IsNullable())
                            throw new Exception("El campo seleccionado no es correcto");
                        else                        
                            throw ex;
                    }
                    this.DialogResult = DialogResult.OK;                    
                    this.Close();                    
                }
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the combo values editor for the current field. Built-in fields use their entity
        /// type name as the combo table and company 0. Custom fields use TABLA_COMBOVALORES and the
        /// current company. Afterwards the single or multi-select combo is reloaded.
        /// </summary>
        void CampoCombo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {                        
            if (sender is MNComboBox || sender is MenuItem || sender is MNCheckedComboBoxEdit)
            {
                string campo = _campoDepurableActual.Nombre;
                string tipoCombo = persoCampos.TABLA_COMBOVALORES;
                int auxNumEmpresa = numEmpresa; 
                if (_campoDepurableActual is CampoDepurable)
                {                    
                    tipoCombo = ((CampoDepurable)_campoDepurableActual).TipoObjeto.Name;
                    auxNumEmpresa = 0;
                }
                
                frmSeleccionarComboValores frm;
                // For oporcli stages the editor also receives the state and type lists, read from
                // oporcliserv for Tareas and from oporcli otherwise, so a new stage can be given a
                // state and type.
                if (campo == "etapa" && tipoCombo == "oporcli")
                {
                    string campoAux = "oporcli";
                    if (_tabla == TablaDepuracion.Tareas)
                        campoAux = "oporcliserv";

                    List<string> valores = new List<string>();
                    DataTable dt = ServicioComun.obtenerDatosComboValores(instancia, campoAux, "estadoopor", false, false);
                    foreach (DataRow row in dt.Rows)
                        valores.Add(Convert.ToString(row["valor"]));

                    List<string> valoresTipo = new List<string>();
                    dt = ServicioComun.obtenerDatosComboValores(instancia, campoAux, "tipo", false, false);
                    foreach (DataRow row in dt.Rows)
                        valoresTipo.Add(Convert.ToString(row["valor"]));

                    frm = new frmSeleccionarComboValores(instancia, auxNumEmpresa, campoAux,
                        campo, null, null, false, false, "", "", TipoCampo.Texto, TipoCampo.Texto,
                        false, "", "Nuevo Valor", null, false, true, valoresTipo, "",
                        "Tipo " + ServicioOportunidades.TipoOportunidad.Oportunidad.ToDescription(), true, valores, "Estado", true, true, false, false);

                    tipoCombo = "oporcli";
                }
                else
                {
                    frm = new frmSeleccionarComboValores(instancia, auxNumEmpresa, tipoCombo, campo);
                }

                frm.ShowDialog();

                // When the menu is the sender, its parent ContextMenu's SourceControl tells
                // whether the menu came from a single combo. Anything else reloads the
                // multi-select combo.
                var item =sender is MenuItem ? ((MenuItem)sender).Parent as ContextMenu : null;                                
                if (sender is MNComboBox || item?.SourceControl is MNComboBox)
                {
                    CargarValoresCombo();                    
                }
                else
                {
                    IniciarlizarComboMultiple(mnCampo, tipoCombo, campo);
                }
            }
        }

        /// <summary>
        /// Replaces btnAceptar_Click in text-only mode; it only closes with OK so the caller can
        /// read obtenerValorTextBox.
        /// </summary>
        void aceptarAuxiliar(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();            
        }
        #endregion        

        #region Controles

        private System.ComponentModel.IContainer components = null;
        private Panel pnlTitulo;
        private Label lblDepurar;
        private Panel pnlCampoDepurable;
        private ComboBox cmbCampoDepurable;
        private Label label1;
        /// <summary>
        /// Holds six value panels, all docked Fill on the same area. Only the one brought to front
        /// by MostrarPanelActual is seen, and _panelValorActual names it.
        /// </summary>
        private Panel pnlValor;
        private Panel pnlDateValue;
        private PopupControl.DateTimePicker dateTimePicker1;
        private Label lblValorFecha;
        private Panel pnlTxtValue;
        private Label lblValorText;
        private TextBox txtValor;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private Panel pnlNumValue;
        private NumericTextBox numericTextBox1;
        private Label labelValorNum;
        private Panel pnlBoolValue;
        private Panel panelValorNull;
        private Panel panelNull;
        private CheckBox ckNull;
        private Label labelBool;
        private Panel panelTimeValue;
        private Label labelTiempo;
        private TimeTextBox timeTextBox1;
        private CheckBox chkRealizado;
        private Panel pnlComboValue;
        private MNCampo mnCampo;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The title carries a backup warning. panelNull docks to the right of the
        /// value area and starts hidden. Accept and Cancel carry DialogResult OK and Cancel, and
        /// Cancel is also the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.lblDepurar = new System.Windows.Forms.Label();
            this.pnlCampoDepurable = new System.Windows.Forms.Panel();
            this.cmbCampoDepurable = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlValor = new System.Windows.Forms.Panel();
            this.pnlComboValue = new System.Windows.Forms.Panel();
            this.mnCampo = new Controles.MNCampo();
            this.pnlNumValue = new System.Windows.Forms.Panel();
            this.labelValorNum = new System.Windows.Forms.Label();
            this.numericTextBox1 = new Controles.NumericTextBox();
            this.pnlBoolValue = new System.Windows.Forms.Panel();
            this.lblValorFecha = new System.Windows.Forms.Label();
            this.labelBool = new System.Windows.Forms.Label();
            this.chkRealizado = new System.Windows.Forms.CheckBox();
            this.pnlTxtValue = new System.Windows.Forms.Panel();
            this.lblValorText = new System.Windows.Forms.Label();
            this.txtValor = new System.Windows.Forms.TextBox();
            this.panelTimeValue = new System.Windows.Forms.Panel();
            this.labelTiempo = new System.Windows.Forms.Label();
            this.timeTextBox1 = new Controles.TimeTextBox();
            this.pnlDateValue = new System.Windows.Forms.Panel();
            this.dateTimePicker1 = new PopupControl.DateTimePicker();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panelValorNull = new System.Windows.Forms.Panel();
            this.panelNull = new System.Windows.Forms.Panel();
            this.ckNull = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTitulo.SuspendLayout();
            this.pnlCampoDepurable.SuspendLayout();
            this.pnlValor.SuspendLayout();
            this.pnlComboValue.SuspendLayout();
            this.pnlNumValue.SuspendLayout();
            this.pnlBoolValue.SuspendLayout();
            this.pnlTxtValue.SuspendLayout();
            this.panelTimeValue.SuspendLayout();
            this.pnlDateValue.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.panelValorNull.SuspendLayout();
            this.panelNull.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.BackColor = System.Drawing.Color.White;
            this.pnlTitulo.Controls.Add(this.lblDepurar);
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(10, 10);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(340, 42);
            this.pnlTitulo.TabIndex = 7;
            // 
            // lblDepurar
            // 
            this.lblDepurar.AutoSize = true;
            this.lblDepurar.Location = new System.Drawing.Point(15, 13);
            this.lblDepurar.Name = "lblDepurar";
            this.lblDepurar.Size = new System.Drawing.Size(301, 26);
            this.lblDepurar.TabIndex = 1;
            this.lblDepurar.Text = "REALICE UNA COPIA DE SEGURIDAD DE LOS DATOS DE \r\nLA EMPRESA ANTES DE USAR ESTA OPCIÓN\r\n";
            // 
            // pnlCampoDepurable
            // 
            this.pnlCampoDepurable.BackColor = System.Drawing.Color.White;
            this.pnlCampoDepurable.Controls.Add(this.cmbCampoDepurable);
            this.pnlCampoDepurable.Controls.Add(this.label1);
            this.pnlCampoDepurable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCampoDepurable.Location = new System.Drawing.Point(10, 52);
            this.pnlCampoDepurable.Name = "pnlCampoDepurable";
            this.pnlCampoDepurable.Size = new System.Drawing.Size(340, 57);
            this.pnlCampoDepurable.TabIndex = 8;
            // 
            // cmbCampoDepurable
            // 
            this.cmbCampoDepurable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCampoDepurable.FormattingEnabled = true;
            this.cmbCampoDepurable.Location = new System.Drawing.Point(18, 28);
            this.cmbCampoDepurable.Name = "cmbCampoDepurable";
            this.cmbCampoDepurable.Size = new System.Drawing.Size(304, 21);
            this.cmbCampoDepurable.TabIndex = 6;
            this.cmbCampoDepurable.SelectedIndexChanged += new System.EventHandler(this.cmbCampoDepurable_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Seleccionar el campo a depurar";
            // 
            // pnlValor
            // 
            this.pnlValor.Controls.Add(this.pnlComboValue);
            this.pnlValor.Controls.Add(this.pnlNumValue);
            this.pnlValor.Controls.Add(this.pnlBoolValue);
            this.pnlValor.Controls.Add(this.pnlTxtValue);
            this.pnlValor.Controls.Add(this.panelTimeValue);
            this.pnlValor.Controls.Add(this.pnlDateValue);
            this.pnlValor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlValor.Location = new System.Drawing.Point(0, 0);
            this.pnlValor.Name = "pnlValor";
            this.pnlValor.Size = new System.Drawing.Size(225, 60);
            this.pnlValor.TabIndex = 9;
            // 
            // pnlComboValue
            // 
            this.pnlComboValue.Controls.Add(this.mnCampo);
            this.pnlComboValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComboValue.Location = new System.Drawing.Point(0, 0);
            this.pnlComboValue.Name = "pnlComboValue";
            this.pnlComboValue.Size = new System.Drawing.Size(225, 60);
            this.pnlComboValue.TabIndex = 14;
            // 
            // mnCampo
            // 
            this.mnCampo.AutoHideBorder = false;
            this.mnCampo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCampo.ColumnasQueOcupa = 0;
            this.mnCampo.Etiqueta = "Selecciona el nuevo valor ";
            this.mnCampo.FilasQueOcupa = 0;
            this.mnCampo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampo.Location = new System.Drawing.Point(15, 8);
            this.mnCampo.MaxLength = 0;
            this.mnCampo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCampo.Name = "mnCampo";
            this.mnCampo.Size = new System.Drawing.Size(210, 46);
            this.mnCampo.SoloLectura = false;
            this.mnCampo.TabIndex = 4;
            this.mnCampo.Tipo = TipoCampo.combo;
            this.mnCampo.Valor = "";
            // 
            // pnlNumValue
            // 
            this.pnlNumValue.Controls.Add(this.labelValorNum);
            this.pnlNumValue.Controls.Add(this.numericTextBox1);
            this.pnlNumValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNumValue.Location = new System.Drawing.Point(0, 0);
            this.pnlNumValue.Name = "pnlNumValue";
            this.pnlNumValue.Size = new System.Drawing.Size(225, 60);
            this.pnlNumValue.TabIndex = 13;
            // 
            // labelValorNum
            // 
            this.labelValorNum.AutoSize = true;
            this.labelValorNum.Location = new System.Drawing.Point(14, 10);
            this.labelValorNum.Name = "labelValorNum";
            this.labelValorNum.Size = new System.Drawing.Size(205, 13);
            this.labelValorNum.TabIndex = 7;
            this.labelValorNum.Text = "Introducir el nuevo valor de tipo numérico ";
            // 
            // numericTextBox1
            // 
            this.numericTextBox1.AllowNegativeNumbers = false;
            this.numericTextBox1.AllowNull = true;
            this.numericTextBox1.AllowSpace = false;
            this.numericTextBox1.DecimalValue = 0M;
            this.numericTextBox1.DecimalValueNullable = null;
            this.numericTextBox1.DoubleValue = 0D;
            this.numericTextBox1.DoubleValueNullable = null;
            this.numericTextBox1.DValue = 0D;
            this.numericTextBox1.IntValue = 0;
            this.numericTextBox1.IntValueNullable = null;
            this.numericTextBox1.Location = new System.Drawing.Point(17, 26);
            this.numericTextBox1.MaxDigitosDecimales = 2;
            this.numericTextBox1.MaxValue = null;
            this.numericTextBox1.MinValue = null;
            this.numericTextBox1.Name = "numericTextBox1";
            this.numericTextBox1.Size = new System.Drawing.Size(100, 20);
            this.numericTextBox1.SuspendeOnTextChange = false;
            this.numericTextBox1.TabIndex = 9;
            // 
            // pnlBoolValue
            // 
            this.pnlBoolValue.BackColor = System.Drawing.Color.White;
            this.pnlBoolValue.Controls.Add(this.lblValorFecha);
            this.pnlBoolValue.Controls.Add(this.labelBool);
            this.pnlBoolValue.Controls.Add(this.chkRealizado);
            this.pnlBoolValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBoolValue.Location = new System.Drawing.Point(0, 0);
            this.pnlBoolValue.Name = "pnlBoolValue";
            this.pnlBoolValue.Size = new System.Drawing.Size(225, 60);
            this.pnlBoolValue.TabIndex = 15;
            // 
            // lblValorFecha
            // 
            this.lblValorFecha.AutoSize = true;
            this.lblValorFecha.Location = new System.Drawing.Point(15, 10);
            this.lblValorFecha.Name = "lblValorFecha";
            this.lblValorFecha.Size = new System.Drawing.Size(173, 13);
            this.lblValorFecha.TabIndex = 8;
            this.lblValorFecha.Text = "Introducir el nuevo valor del campo";
            // 
            // labelBool
            // 
            this.labelBool.AutoSize = true;
            this.labelBool.Location = new System.Drawing.Point(15, 10);
            this.labelBool.Name = "labelBool";
            this.labelBool.Size = new System.Drawing.Size(173, 13);
            this.labelBool.TabIndex = 12;
            this.labelBool.Text = "Introducir el nuevo valor del campo";
            // 
            // chkRealizado
            // 
            this.chkRealizado.AutoSize = true;
            this.chkRealizado.Location = new System.Drawing.Point(17, 28);
            this.chkRealizado.Name = "chkRealizado";
            this.chkRealizado.Size = new System.Drawing.Size(73, 17);
            this.chkRealizado.TabIndex = 13;
            this.chkRealizado.Text = "Realizado";
            this.chkRealizado.UseVisualStyleBackColor = true;
            // 
            // pnlTxtValue
            // 
            this.pnlTxtValue.Controls.Add(this.lblValorText);
            this.pnlTxtValue.Controls.Add(this.txtValor);
            this.pnlTxtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTxtValue.Location = new System.Drawing.Point(0, 0);
            this.pnlTxtValue.Name = "pnlTxtValue";
            this.pnlTxtValue.Size = new System.Drawing.Size(225, 60);
            this.pnlTxtValue.TabIndex = 12;
            // 
            // lblValorText
            // 
            this.lblValorText.AutoSize = true;
            this.lblValorText.Location = new System.Drawing.Point(15, 10);
            this.lblValorText.Name = "lblValorText";
            this.lblValorText.Size = new System.Drawing.Size(173, 13);
            this.lblValorText.TabIndex = 7;
            this.lblValorText.Text = "Introducir el nuevo valor del campo";
            // 
            // txtValor
            // 
            this.txtValor.Location = new System.Drawing.Point(18, 26);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(304, 20);
            this.txtValor.TabIndex = 8;
            // 
            // panelTimeValue
            // 
            this.panelTimeValue.Controls.Add(this.labelTiempo);
            this.panelTimeValue.Controls.Add(this.timeTextBox1);
            this.panelTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTimeValue.Location = new System.Drawing.Point(0, 0);
            this.panelTimeValue.Name = "panelTimeValue";
            this.panelTimeValue.Size = new System.Drawing.Size(225, 60);
            this.panelTimeValue.TabIndex = 16;
            // 
            // labelTiempo
            // 
            this.labelTiempo.AutoSize = true;
            this.labelTiempo.Location = new System.Drawing.Point(14, 10);
            this.labelTiempo.Name = "labelTiempo";
            this.labelTiempo.Size = new System.Drawing.Size(121, 13);
            this.labelTiempo.TabIndex = 7;
            this.labelTiempo.Text = "Introducir el nuevo valor";
            // 
            // timeTextBox1
            // 
            this.timeTextBox1.BorderColor = System.Drawing.Color.Black;
            this.timeTextBox1.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.timeTextBox1.Location = new System.Drawing.Point(17, 26);
            this.timeTextBox1.Mask = "00:00";
            this.timeTextBox1.MaximoHoras = 0;
            this.timeTextBox1.Name = "timeTextBox1";
            this.timeTextBox1.Size = new System.Drawing.Size(100, 20);
            this.timeTextBox1.TabIndex = 10;
            this.timeTextBox1.Text = "0000";
            this.timeTextBox1.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.timeTextBox1.TotalSeconds = 0;
            this.timeTextBox1.Value = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            // 
            // pnlDateValue
            // 
            this.pnlDateValue.Controls.Add(this.dateTimePicker1);
            this.pnlDateValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDateValue.Location = new System.Drawing.Point(0, 0);
            this.pnlDateValue.Name = "pnlDateValue";
            this.pnlDateValue.Size = new System.Drawing.Size(225, 60);
            this.pnlDateValue.TabIndex = 11;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(17, 26);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker1.TabIndex = 9;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotones.Location = new System.Drawing.Point(10, 169);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(340, 64);
            this.pnlBotones.TabIndex = 12;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(173, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(77, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panelValorNull
            // 
            this.panelValorNull.BackColor = System.Drawing.Color.White;
            this.panelValorNull.Controls.Add(this.pnlValor);
            this.panelValorNull.Controls.Add(this.panelNull);
            this.panelValorNull.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelValorNull.Location = new System.Drawing.Point(10, 109);
            this.panelValorNull.Name = "panelValorNull";
            this.panelValorNull.Size = new System.Drawing.Size(340, 60);
            this.panelValorNull.TabIndex = 10;
            // 
            // panelNull
            // 
            this.panelNull.BackColor = System.Drawing.Color.White;
            this.panelNull.Controls.Add(this.ckNull);
            this.panelNull.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelNull.Location = new System.Drawing.Point(225, 0);
            this.panelNull.Name = "panelNull";
            this.panelNull.Size = new System.Drawing.Size(115, 60);
            this.panelNull.TabIndex = 2;
            this.panelNull.Visible = false;
            // 
            // ckNull
            // 
            this.ckNull.AutoSize = true;
            this.ckNull.Location = new System.Drawing.Point(15, 28);
            this.ckNull.Name = "ckNull";
            this.ckNull.Size = new System.Drawing.Size(82, 17);
            this.ckNull.TabIndex = 3;
            this.ckNull.Text = "Vacío/Nulo";
            this.ckNull.UseVisualStyleBackColor = true;
            this.ckNull.CheckedChanged += new System.EventHandler(this.ckNull_CheckedChanged);
            // 
            // frmDepurarCampo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(360, 233);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.panelValorNull);
            this.Controls.Add(this.pnlCampoDepurable);
            this.Controls.Add(this.pnlTitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDepurarCampo";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Actualizar campo";
            this.Load += new System.EventHandler(this.frmDepurarCampo_Load);
            this.pnlTitulo.ResumeLayout(false);
            this.pnlTitulo.PerformLayout();
            this.pnlCampoDepurable.ResumeLayout(false);
            this.pnlCampoDepurable.PerformLayout();
            this.pnlValor.ResumeLayout(false);
            this.pnlComboValue.ResumeLayout(false);
            this.pnlNumValue.ResumeLayout(false);
            this.pnlNumValue.PerformLayout();
            this.pnlBoolValue.ResumeLayout(false);
            this.pnlBoolValue.PerformLayout();
            this.pnlTxtValue.ResumeLayout(false);
            this.pnlTxtValue.PerformLayout();
            this.panelTimeValue.ResumeLayout(false);
            this.panelTimeValue.PerformLayout();
            this.pnlDateValue.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.panelValorNull.ResumeLayout(false);
            this.panelNull.ResumeLayout(false);
            this.panelNull.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
