/*
 * Hosts three reminder editors (automatic, lawyer and procurador panels) and keeps them in step:
 * the instancia, numEmpresa, configuracion and Operador properties copy each value into the child
 * controls, and Inicializar sets them all and then hides the panels that do not apply. CargarDatos
 * takes the id and origin from an actuación, refills the static per-type reminder lists from the
 * reminder service, and then asks the child panels to load. GuardarDatos gathers the children's
 * reminders into the actuación and then clears those lists. The public static helpers sync a
 * checked combo with saved reminders, turn combo checks into insert, edit or delete marks, and
 * persist reminders and per-operator records. Because the lists are static, every instance of this
 * control shares them, so Inicializar must run before CargarDatos, and a load for one actuación
 * replaces the lists of any other.
 */
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler.Events;
using Modelo.Auxiliar.Extensiones;
using Modelo.Entidades;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class Recordatorios : UserControl
    {
        /// <summary>
        /// Doubles as the toggle state: lblOpciones_Click compares the label text against this
        /// constant to decide which way to switch, so setting the label text anywhere else would
        /// flip the toggle.
        /// </summary>
        public const string TEXTO_MAS_OPCIONES = "Más opciones";
        public const string TEXTO_MENOS_OPCIONES = "Menos opciones";

        /// <summary>
        /// Backing field for Operador; only the property setter forwards the value to the child
        /// panels, so assign through the property.
        /// </summary>
        private Operador operador;
        /// <summary>
        /// These backing fields are public, and writing them directly bypasses the setters, so the
        /// child panels would keep their old values.
        /// </summary>
        public string _instancia;
        public int _numEmpresa;
        public tipoPlantilla _tipoPlantilla;
        /// <summary>
        /// Holds the enum's default value until a CargarDatos or GuardarDatos call sets it;
        /// GuardarDatos(IActuacion) compares against it to detect a change of origin.
        /// </summary>
        private OrigenRecordatorio _origen;
        public Modelo.Entidades.config _configuracion;
        /// <summary>
        /// Id of the actuación last loaded or saved, sent with _origen to the reminder service and
        /// to the lawyer and procurador panels.
        /// </summary>
        int _idActuacion;

        /// <summary>
        /// Setting the operator pushes it into all three child panels so they all work with the
        /// same operator.
        /// </summary>
        public Operador Operador
        {
            get => operador; set
            {
                operador = value;
                recordatoriosAutomaticos1.operador = value;
                recordatoriosAbogados1.operador = value;
                recordatoriosProcuradores1.operador = value;
            }
        }

        public string instancia
        {
            get => _instancia; set
            {
                _instancia = value;
                recordatoriosAutomaticos1.instancia = value;
                recordatoriosAbogados1.instancia = value;
                recordatoriosProcuradores1.instancia = value;
            }
        }
        public int numEmpresa
        {
            get => _numEmpresa;
            set
            {
                _numEmpresa = value;
                recordatoriosAutomaticos1.numEmpresa = value;
                recordatoriosAbogados1.numEmpresa = value;
                recordatoriosProcuradores1.numEmpresa = value;
            }
        }
        /// <summary>
        /// Only the automatic-reminder panel receives the template type; the lawyer and procurador
        /// panels are not given one.
        /// </summary>
        public tipoPlantilla tipoPlantilla
        {
            get => _tipoPlantilla; set
            {
                _tipoPlantilla = value;
                recordatoriosAutomaticos1.tipoPlantilla = value;
            }
        }



        /// <summary>
        /// Lista completa de los recordatorios de la actuación que se esta mostrando
        /// </summary>
        public static List<Recordatorio> RecordatoriosActuacion { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo outlook para el cliente
        /// </summary>
        public static List<Recordatorio> RecordatorioClientes { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo Sms para el cliente
        /// </summary>
        public static List<Recordatorio> RecordatorioClienteSms { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo Word para el cliente
        /// </summary>
        public static List<Recordatorio> RecordatorioClientesWord { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo outlook para el usuario
        /// </summary>
        public static List<Recordatorio> RecordatorioCorreoUsuario { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo outlook para el usuario que se crearán con su plantilla asignada
        /// </summary>
        public static List<Recordatorio> RecordatorioPlantillaCorreoUsuario { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo Word para el usuario
        /// </summary>
        public static List<Recordatorio> RecordatorioCorreoUsuarioWord { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo outlook para el abogado
        /// </summary>
        public static List<Recordatorio> RecordatorioAbogados { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo Sms para el abogado
        /// </summary>
        public static List<Recordatorio> RecordatorioAbogadosSms { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo Word para el abogado
        /// </summary>
        public static List<Recordatorio> RecordatorioAbogadosWord { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo outlook para el procurador
        /// </summary>
        public static List<Recordatorio> RecordatorioProcurador { get; set; } = new List<Recordatorio>();

        /// <summary>
        /// Lista de los recordatorios de tipo Sms para el procurador
        /// </summary>
        public static List<Recordatorio> RecordatorioProcuradorSms { get; set; } = new List<Recordatorio>();


        /// <summary>
        /// Same fan-out as the other properties; the automatic panel's member is spelled
        /// Configurador, while the other two use configurador.
        /// </summary>
        public config configuracion
        {
            get => _configuracion; set
            {
                _configuracion = value;
                recordatoriosAutomaticos1.Configurador = value;
                recordatoriosAbogados1.configurador = value;
                recordatoriosProcuradores1.configurador = value;
            }
        }
        public Recordatorios()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Goes through the properties so every value reaches the children. A null tipoPlantilla
        /// leaves the earlier template type in place, and esExpediente false hides both the lawyer
        /// and procurador panels.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion, Operador operador, tipoPlantilla? tipoPlantilla = null, bool esExpediente = false)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.Operador = operador;
            if (tipoPlantilla != null)
                this.tipoPlantilla = tipoPlantilla.Value;

            ConfigurarVisibilidadRecordatorios(esExpediente);
        }

        /// <summary>
        /// Predefined actuación: its codigo becomes the id and the origin is always actuaciones,
        /// and all three panels load whatever their visibility.
        /// </summary>
        public void CargarDatos(actuaci actuPredef)
        {
            _idActuacion = actuPredef.codigo;
            _origen = OrigenRecordatorio.actuaciones;
            // The static lists are refilled before any child panel loads.
            CargarListasPorTipoRecordatorio(instancia, numEmpresa, _idActuacion, _origen);
            recordatoriosAutomaticos1.cargarDatos(actuPredef);
            recordatoriosAbogados1.CargarDatos(_idActuacion, _origen);
            recordatoriosProcuradores1.cargarDatos(_idActuacion, _origen);
        }

        public void CargarDatos(IActuacion actu)
        {
            _idActuacion = actu.id;
            // A segcli maps to actuacionCliente; every other IActuacion, segexp included, maps to
            // actuacionExpediente.
            _origen = actu is segcli ? OrigenRecordatorio.actuacionCliente : OrigenRecordatorio.actuacionExpediente;
            CargarListasPorTipoRecordatorio(instancia, numEmpresa, _idActuacion, _origen);
            recordatoriosAutomaticos1.cargarDatos(actu);
            // The lawyer and procurador panels load only for a segexp; for a segcli they keep
            // whatever they held before.
            if (actu is segexp)
            {
                recordatoriosAbogados1.CargarDatos(_idActuacion, _origen);
                recordatoriosProcuradores1.cargarDatos(_idActuacion, _origen);
            }
        }

        /// <summary>
        /// Save path for client or expediente actuaciones. The returned reminder list is also
        /// stored on actu.Recordatorios.
        /// </summary>
        public void GuardarDatos(IActuacion actu, bool esExpediente)
        {
            _idActuacion = actu.id;
            var origen0 = _origen;
            _origen = actu is segcli ? OrigenRecordatorio.actuacionCliente : OrigenRecordatorio.actuacionExpediente;
            // Example: the control last loaded a segcli (actuacionCliente) and now saves a segexp
            // (actuacionExpediente), so the reminders already stored for this id under the new
            // origin are deleted before the new ones are gathered.
            if (_origen != origen0)
            {
                ReiniciarListaRecordatorios(_instancia, numEmpresa, _idActuacion, _origen, true);
            }

            // The automatic panel's list is the base; AddRange extends that same list object with
            // the other panels' reminders.
            var recordatorios = recordatoriosAutomaticos1.guardarDatos(actu, true);
            // The esExpediente argument decides whether lawyer and procurador reminders are
            // included, not the runtime type of actu.
            if (esExpediente)
            {
                recordatorios.AddRange(recordatoriosAbogados1.GuardarDatos(_idActuacion, _origen));
                recordatorios.AddRange(recordatoriosProcuradores1.GuardarDatos(_idActuacion, _origen));
            }

            actu.Recordatorios = recordatorios;
            // Clears the shared lists without deleting anything stored, so the next CargarDatos
            // rereads them from the service.
            ReiniciarListaRecordatorios(_instancia, numEmpresa, _idActuacion, _origen, false);
        }

        /// <summary>
        /// Predefined save always includes lawyer and procurador reminders, even when those panels
        /// were hidden by Inicializar.
        /// </summary>
        public void GuardarDatos(actuaci actuPredef)
        {
            _idActuacion = actuPredef.codigo;
            _origen = OrigenRecordatorio.actuaciones;

            var recordatorios = recordatoriosAutomaticos1.GuardarDatos(actuPredef);

            recordatorios.AddRange(recordatoriosAbogados1.GuardarDatos(_idActuacion, _origen));
            recordatorios.AddRange(recordatoriosProcuradores1.GuardarDatos(_idActuacion, _origen));
            actuPredef.Recordatorios = recordatorios;
            ReiniciarListaRecordatorios(_instancia, numEmpresa, _idActuacion, _origen, false);

        }

        /// <summary>
        /// Procuradores version keeps only the lawyer panel, abogados version keeps only the
        /// procurador panel, and any other version hides both. The helpers only hide panels, so a
        /// later call with esExpediente true does not show a panel hidden by an earlier call.
        /// </summary>
        private void ConfigurarVisibilidadRecordatorios(bool esExpediente)
        {
            if (!esExpediente)
            {
                OcultarPestañaAbogados();
                OcultarPestañaProcuradores();
                return;
            }

            if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.procuradores)
                OcultarPestañaProcuradores();
            else if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.abogados)
                OcultarPestañaAbogados();
            else
            {
                OcultarPestañaAbogados();
                OcultarPestañaProcuradores();
            }
        }

        private void OcultarPestañaAbogados()
        {
            recordatoriosAbogados1.Visible = false;
        }
        private void OcultarPestañaProcuradores()
        {
            recordatoriosProcuradores1.Visible = false;

        }

        /// <summary>
        /// Fetches every reminder of the actuación once, then partitions it by channel and
        /// recipient. Word and ExportarWord both land in the Word lists. Procurador reminders have
        /// Outlook and SMS lists but no Word list, so a Word reminder for a procurador appears only
        /// in RecordatoriosActuacion. Each assignment replaces the list object, so references taken
        /// before this call still point at the old lists.
        /// </summary>
        public static void CargarListasPorTipoRecordatorio(string instancia, int numEmpresa, int idActuacion, OrigenRecordatorio origen)
        {
            RecordatoriosActuacion = ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(instancia, numEmpresa, idActuacion, origen);


            RecordatorioClientes = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.Outlook
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.cliente).ToList();

            RecordatorioClienteSms = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.SMS
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.cliente).ToList();

            RecordatorioClientesWord = RecordatoriosActuacion.Where(recordatorio =>
            (recordatorio.TipoRecordatorio == TipoRecordatorios.Word || recordatorio.TipoRecordatorio == TipoRecordatorios.ExportarWord)
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.cliente).ToList();

            // Reminders for the Plantillacorreoini recipient are picked up only when their channel
            // is Outlook.
            RecordatorioPlantillaCorreoUsuario = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.Outlook
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.Plantillacorreoini).ToList();

            RecordatorioCorreoUsuario = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.Outlook
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.Usuario).ToList();

            RecordatorioCorreoUsuarioWord = RecordatoriosActuacion.Where(recordatorio =>
            (recordatorio.TipoRecordatorio == TipoRecordatorios.Word || recordatorio.TipoRecordatorio == TipoRecordatorios.ExportarWord)
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.Usuario).ToList();


            RecordatorioAbogados = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.Outlook
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.abogados).ToList();

            RecordatorioAbogadosSms = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.SMS
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.abogados).ToList();

            RecordatorioAbogadosWord = RecordatoriosActuacion.Where(recordatorio =>
            (recordatorio.TipoRecordatorio == TipoRecordatorios.Word || recordatorio.TipoRecordatorio == TipoRecordatorios.ExportarWord)
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.abogados).ToList();


            RecordatorioProcurador = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.Outlook
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.procurador).ToList();

            RecordatorioProcuradorSms = RecordatoriosActuacion.Where(recordatorio =>
            recordatorio.TipoRecordatorio == TipoRecordatorios.SMS
            && recordatorio.TipoDestinatario == DestinatarioRecordatorio.procurador).ToList();
        }

        /// <summary>
        /// Unlike CargarListasPorTipoRecordatorio, this empties the existing list objects in place.
        /// With borrarDatos true it also deletes every stored reminder of the actuación for that
        /// origin.
        /// </summary>
        public static void ReiniciarListaRecordatorios(string instancia, int numEmpresa, int idActuacion, OrigenRecordatorio origen, bool borrarDatos)
        {
            RecordatoriosActuacion.Clear();

            RecordatorioClientes.Clear();
            RecordatorioClienteSms.Clear();
            RecordatorioClientesWord.Clear();
            RecordatorioPlantillaCorreoUsuario.Clear();
            RecordatorioCorreoUsuario.Clear();
            RecordatorioCorreoUsuarioWord.Clear();

            RecordatorioAbogados.Clear();
            RecordatorioAbogadosSms.Clear();
            RecordatorioAbogadosWord.Clear();

            RecordatorioProcurador.Clear();
            RecordatorioProcuradorSms.Clear();

            if (borrarDatos)
                ServicioRecordatorios.EliminarRecordatoriosActuacion(instancia, numEmpresa, idActuacion, origen);
        }

        /// <summary>
        /// Builds an unsaved operator-to-actuación link; the caller persists it, as
        /// GuardarListaRecodatorios does through crearActuoperadores.
        /// </summary>
        public static actuoperadores CrearRecordatorioActuaci(int codTrabajador, actuoperadores.TipoUsu tipo, int codActuaci)
        {
            actuoperadores crear = new actuoperadores();
            crear.codactu = codActuaci;
            crear.itipo = tipo;
            crear.codoperador = codTrabajador;
            return crear;
        }

        /// <summary>
        /// Each reminder's PlazoEnvio is used as an index into the combo items, so it must lie
        /// within the item count. The item is checked, and stays enabled only while the reminder is
        /// Propuesto, so reminders in any other state remain checked but locked. Items with no
        /// reminder are never unchecked here.
        /// </summary>
        public static void SincronizarChecksAvisos(MNCheckedComboBoxEdit combo, List<Recordatorio> lista)
        {
            foreach (var recordatorio in lista)
            {
                combo.Properties.GetItems()[recordatorio.PlazoEnvio].CheckState = CheckState.Checked;
                combo.Properties.GetItems()[recordatorio.PlazoEnvio].Enabled = recordatorio.Estado == EstadoRecordatorio.Propuesto;
            }
        }

        /// <summary>
        /// Turns the combo checks into per-reminder operations, matching each item index to
        /// PlazoEnvio. Trace: item 2 unchecked with a reminder at PlazoEnvio 2 marks it borrar;
        /// item 1 checked with a reminder marks it editar; item 3 checked, enabled and without a
        /// reminder adds a new insertar reminder. The same list object is changed and returned.
        /// </summary>
        public static List<Recordatorio> ModificarRecordatorios(int idActuacion, OrigenRecordatorio origen, List<Recordatorio> lista,
                                                             MNCheckedComboBoxEdit combo,
                                                             DestinatarioRecordatorio destinatario,
                                                             TipoRecordatorios tipo,
                                                             int? idPlantillaCorreo = null,
                                                            string splantilla = null)
        {

            var chkItems = combo.Properties.GetItems();
            for (int index = 0; index < chkItems.Count; index++)
            {
                var chk = chkItems[index];
                if (chk.CheckState != CheckState.Checked)
                {
                    lista.Where(recordatorio => recordatorio.PlazoEnvio == index)
                      .ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.borrar);
                }
                else if (!chk.Enabled || lista.Exists(rec => rec.PlazoEnvio == index))
                {
                    lista.Where(recordatorio => recordatorio.PlazoEnvio == index)
                      .ForEach(recordatorio => recordatorio.TipoInsercion = TipoInserccion.editar);
                }
                else if (!lista.Any(recordatorio => recordatorio.PlazoEnvio == index))
                    lista.Add(CrearRecordatorio(idActuacion, origen, destinatario, tipo, index, idPlantillaCorreo, splantilla));
            }

            // When a template id is given, every reminder in the list takes it, including those
            // marked borrar, while splantilla is set only on newly created ones.
            if (idPlantillaCorreo != null)
            {
                foreach (var r in lista)
                {
                    r.Idplantilla = idPlantillaCorreo;
                }
            }

            return lista;
        }

        /// <summary>
        /// New reminders always start as Propuesto with insertar, and the combo index becomes
        /// PlazoEnvio.
        /// </summary>
        public static Recordatorio CrearRecordatorio(int idactuacion, OrigenRecordatorio origen, DestinatarioRecordatorio destinatario, TipoRecordatorios tipo,
                                                    int index, int? plantilla = null, string splantilla = null)
        {
            Recordatorio recordatorio = new Recordatorio
            {
                Idplantilla = plantilla,
                TipoDestinatario = destinatario,
                Plantilla = splantilla,
                Origen = origen,
                IdActuacion = idactuacion,
                PlazoEnvio = index,
                TipoRecordatorio = tipo,
                Estado = EstadoRecordatorio.Propuesto,
                TipoInsercion = TipoInserccion.insertar
            };

            return recordatorio;
        }

        /// <summary>
        /// An empty list deletes the stored reminders for this recipient and channel instead of
        /// saving anything. Otherwise each reminder is saved, and operator links change only when
        /// the origin is actuaciones: existing links of the chosen type are deleted and one is
        /// recreated per worker. A null listaTrabajadores leaves them deleted with none recreated.
        /// </summary>
        public static void GuardarListaRecodatorios(string instancia, int numEmpresa, int idActuacion, List<Recordatorio> recordatorios, OrigenRecordatorio origen, TipoRecordatorios tipo, DestinatarioRecordatorio destinatario, IActuacion actuacion = null, List<int> listaTrabajadores = null)
        {
            if (recordatorios.Count == 0)
                ServicioRecordatorios.EliminarRecordatorioActuacion(instancia, numEmpresa, idActuacion, origen, destinatario, tipo, null, true);
            else
            {
                foreach (Recordatorio c in recordatorios)
                {
                    ServicioRecordatorios.GuardarRecordatorio(instancia, numEmpresa, idActuacion, c);
                }

                actuoperadores.TipoUsu tip = actuoperadores.TipoUsu.usuario;
                // ExportarWord uses the usuarioword link type; every other channel uses usuario.
                if (tipo == TipoRecordatorios.ExportarWord) tip = actuoperadores.TipoUsu.usuarioword;


                if (origen == OrigenRecordatorio.actuaciones)
                {
                    Modelo.Factorias.Servicios.ServicioRecordatorios.borrarRecordatoriosUsuarioActuaci(instancia, numEmpresa, idActuacion, new List<actuoperadores.TipoUsu>() { tip });

                    if (listaTrabajadores == null) return;

                    foreach (var codOperador in listaTrabajadores)
                    {
                        actuoperadores actu = CrearRecordatorioActuaci(codOperador, tip, idActuacion);
                        ServicioRecordatorios.crearActuoperadores(instancia, numEmpresa, actu);
                    }
                }

            }
        }

        public static List<segtrab> GuardarUsuariosRecordatorios(string instancia, int numEmpresa, int idActuacion, OrigenRecordatorio origen, TipoRecordatorios tipo, DestinatarioRecordatorio destinatario, IActuacion actuacion = null, List<int> listaTrabajadores = null)
        {
            actuoperadores.TipoUsu tip = actuoperadores.TipoUsu.usuario;
            if (tipo == TipoRecordatorios.ExportarWord) tip = actuoperadores.TipoUsu.usuarioword;

            // A segcli is keyed by icodcli with a null year, and a segexp by inumexp and iyear,
            // each together with linea and dfechaact. When actuacion is neither type, nothing is
            // deleted.
            if (actuacion is segcli cli)
                ServicioRecordatorios.borrarRecordatorioUsuario(instancia, numEmpresa, cli.icodcli, null, cli.linea, cli.dfechaact, new List<actuoperadores.TipoUsu>() { tip });
            else if (actuacion is segexp exp)
            {
                ServicioRecordatorios.borrarRecordatorioUsuario(instancia, numEmpresa, exp.inumexp, exp.iyear, exp.linea, exp.dfechaact, new List<actuoperadores.TipoUsu>() { tip });
            }


            // Existing operator records are removed before this check, so a null list leaves none
            // and returns an empty result.
            if (listaTrabajadores == null) return new List<segtrab>();

            List<segtrab> recordatorios = new List<segtrab>();
            // One segtrab is built per operator code; when actuacion is neither segcli nor segexp,
            // none are added and the result is empty.
            foreach (var codOperador in listaTrabajadores)
            {
                if (actuacion is segcli cli2)
                {
                    segtrab segtrab = ServicioRecordatorios.crearRecordatorio(codOperador, (int)tip, cli2.icodcli, null, cli2.linea, cli2.dfechaact);
                    recordatorios.Add(segtrab);
                }
                else if (actuacion is segexp exp2)
                {

                    segtrab segtrab = ServicioRecordatorios.crearRecordatorio(codOperador, (int)tip, exp2.inumexp, exp2.iyear, exp2.linea, exp2.dfechaact);
                    recordatorios.Add(segtrab);
                }
            }
            return recordatorios;
        }

        /// <summary>
        /// Both the arrow button and the label call this handler. Each child panel toggles its own
        /// extra panels, and the label text read before the change picks the new state: "Más
        /// opciones" becomes "Menos opciones" with the up arrow, and back again with the down
        /// arrow.
        /// </summary>
        private void lblOpciones_Click(object sender, EventArgs e)
        {
            recordatoriosAutomaticos1.CambiarVisibilidadPanelesAdiccionales();
            recordatoriosAbogados1.CambiarVisibilidadPanelesAdiccionales();
            recordatoriosProcuradores1.CambiarVisibilidadPanelesAdiccionales();

            bool muestraMasOpciones = lblMasOpciones.Text == TEXTO_MAS_OPCIONES;
            lblMasOpciones.Text = muestraMasOpciones ? TEXTO_MENOS_OPCIONES : TEXTO_MAS_OPCIONES;

            btnMasOpciones.Image = muestraMasOpciones ? Comun.Properties.Resources.flecha_arriba_2 : Comun.Properties.Resources.flecha_abajo_2;
        }
    }
}
