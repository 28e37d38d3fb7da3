/*
 * Keeps a local list of chat conversations bound to a tile grid and keeps their messages current.
 * At Load the list is filled from ServicioBrimeTia and a ChatConnection is opened. After that, new
 * messages come either as pushes from that connection or, while it reports Disconnected, from a
 * 30-second timer that polls every conversation. Choosing a conversation by tile click, alert
 * click or the operator picker sets ConversacionSeleccionada, which fetches its messages and hands
 * them to pnlChat. Grid and panel updates that the connection's handlers can trigger are wrapped
 * in Invoke, which runs them on the form's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Expedientes;
using Comun.BrimeTia.UserControls;
using Controles.IxraLix;
using DevExpress.DataProcessing;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraNavBar;
using Modelo.FenbeNor.Conexion;
using Modelo.FenbeNor.Entidades;
using Modelo.Entidades;
using static Comun.BrimeTia.UserControls.pnlSeleccionarOperadorChat;

namespace Comun.BrimeTia
{
    using static Modelo.Factorias.Servicios;
    public partial class frmPrincipal : LorreVik, IActuNotificable
    {
        /// <summary>
        /// Created in InicializarConexionChat; its NuevoMensajeRecibido and CambioEstadoConexion
        /// events drive the live updates.
        /// </summary>
        private ChatConnection Conexion;
        /// <summary>
        /// Set only by ConexionOnCambioEstadoConexion; while false, tmrOffline_Tick polls and
        /// reconnects.
        /// </summary>
        private bool _conectadoConServidor = false;
        private ConversacionClient _conversacionSeleccionada;
        private ActuNotificador _notificador;
        /// <summary>
        /// Becomes true at the end of CrearRelacionesActualizacion; until then
        /// CargarUltimosMensajesConversación raises no alerts.
        /// </summary>
        private bool _inicializado;
        /// <summary>
        /// Static readonly, so these are read from AppContext once, when the type is initialised,
        /// and later changes there are not seen.
        /// </summary>
        private static readonly string Instancia = Comun.AppContext.AppContext.instancia;
        private static readonly int NumEmpresa = Comun.AppContext.AppContext.numEmpresa;
        private static readonly Operador Operador = Comun.AppContext.AppContext.operador;

        private OperadorChat OperadorChat { get; set; }

        public ConversacionClient ConversacionSeleccionada
        {
            get => _conversacionSeleccionada;
            // Reloads only when the id changes. With no current selection, ?. yields null, which
            // differs from any id, so the first assignment always loads. value must not be null,
            // because value.IdConversacion is read.
            set
            {
                if (_conversacionSeleccionada?.IdConversacion != value.IdConversacion)
                {
                    _conversacionSeleccionada = value;
                    CargarUltimosMensajesConversación(_conversacionSeleccionada.IdConversacion);
                }
            }
        }

        /// <summary>
        /// The same list object is the grid's DataSource, so code adds to it and then calls
        /// RefreshDataSource instead of rebinding.
        /// </summary>
        private readonly List<ConversacionClient> _conversaciones = new List<ConversacionClient>();

        public readonly AlertInfo Alerta = new AlertInfo("BrimeTia", "Tienes mensajes nuevos");

        public frmPrincipal()
        {
            InitializeComponent();
            Icon = Properties.Resources.Chat;

            // The designer enables the timer; stopping it here means polling starts only after the
            // connection reports Disconnected.
            tmrOffline.Stop();
        }

        /// <summary>
        /// Returns the cached conversation with this id, otherwise builds one through the service.
        /// Invoke waits until the UI thread has added it, so the returned object is already in the
        /// list.
        /// </summary>
        private ConversacionClient CargarConversacion(int idConversacion)
        {
            if (_conversaciones.Any(item => item.IdConversacion == idConversacion)) return _conversaciones.First(item => item.IdConversacion == idConversacion);

            var conversacion = ServicioBrimeTia.CrearConversacionClient(Instancia, NumEmpresa,Operador, idConversacion);
            Invoke(new System.Action(() => { _conversaciones.Add(conversacion); gridChats.RefreshDataSource(); }));
            return conversacion;
        }

        private void CrearConversacionCliente(SeleccionarOperadorChatEventArgs datos)
        {
            // For groups, or when CodOpe is not positive, CodOpe is used directly as the
            // conversation id. Otherwise the service returns the private chat between the current
            // operator and the chosen one, e.g. EsGrupo false and CodOpe 7 gives
            // CrearNuevoChatPrivado(…, own CodOpe, 7).
            var idConversacion = datos.CodOpe;
            if (!datos.EsGrupo && datos.CodOpe > 0)
            {
                idConversacion = ServicioBrimeTia.CrearNuevoChatPrivado(Instancia,Operador.CodOpe, datos.CodOpe);
            }

            var conversacion = CargarConversacion(idConversacion);
            ConversacionSeleccionada = conversacion;
            // Runs after the assignment because the focused row is computed from
            // ConversacionSeleccionada.
            SetFocusConversacion();
        }

        private void CargarDatosUsuario()
        {
            OperadorChat = new OperadorChat()
            {
                Codope = Operador.CodOpe,
                NombreOperador = Operador.Operador1,
            };
            pctBoxImagenOperador.BackgroundImage = OperadorChat.ImagenConversacion;
        }

        /// <summary>
        /// CrearRelacionesActualizacion goes last because it sets _inicializado, so messages loaded
        /// before this point raise no alerts.
        /// </summary>
        private void InicializarControl()
        {
            gridChats.DataSource = _conversaciones;

            Disenho.UpdateColorTileView(viewChatFormat, true);
            CargarDatosUsuario();

            CrearRelacionesActualizacion();
        }

        private void MostrarControlChat()
        {
            pnlChats.BringToFront();
            viewChatFormat.TemplateItem.ContentAnimation = TileItemContentAnimationType.AnimateText;
            // The button image shows the new-chat icon while the list is visible;
            // MostrarControlUsuarios swaps it to the back icon.
            btnConfiguracion.Image = Properties.Resources.ChatNuevoMensaje;

            viewChatFormat.AnimateArrival = true;
            viewChatFormat.Invalidate();
        }

        private void MostrarControlUsuarios()
        {
            // Reloads the picker's data each time it is shown, then brings its panel over the
            // conversation list.
            pnlSeleccionarOperador.CargarDatos();
            pnlSeleccionarOperador.Vista = TipoVista.NuevoChat;
            pnlOperadoresEmpresa.BringToFront();
            btnConfiguracion.Image = Properties.Resources.ChatVolver;

            pnlOperadoresEmpresa.Visible = true;
        }

        private void SetFindPanelBackColor()
        {
            DevExpress.XtraGrid.Controls.FindControl fControl = null;
            // The find panel is a child control of the grid, located by exact type; if several
            // matched, the last one found would be used.
            foreach (Control c in gridChats.Controls)
                if (c.GetType() == typeof(DevExpress.XtraGrid.Controls.FindControl))
                    fControl = c as DevExpress.XtraGrid.Controls.FindControl;
            if (fControl != null)
            {
                fControl.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Merges fetched messages into the cached conversation. With an empty or null cache, all
        /// messages from id 0 are loaded and every one counts as new. Example: cached ids 38 (own)
        /// and 40 (other) start the fetch from 40; if it returns 38 and 41, only 41 is added and
        /// the count is 1.
        /// </summary>
        private void CargarUltimosMensajesConversación(int idConversacion, bool lanzarAlerta = false)
        {
            var conversacion = CargarConversacion(idConversacion);
            List<Mensaje> mensajes;
            int cantidadNuevosMensajes;
            if (conversacion.Mensajes?.Count > 0)
            {
                mensajes = conversacion.Mensajes;
                // The id of the newest cached message from someone else is the starting point for
                // the fetch; own messages are cached as they are sent, before earlier ones from
                // others may have been fetched. Returned messages whose id is already cached are
                // skipped. The count includes only the messages actually added.
                var mensajeConMayorId = mensajes.Where(item => !item.MensajePropio).OrderByDescending(item => item.IdMensaje).FirstOrDefault();
                var ultimosMensajes = ServicioBrimeTia.ObtenerMensajesConversacion(Instancia, Operador.CodOpe, idConversacion, mensajeConMayorId?.IdMensaje ?? 0);
                cantidadNuevosMensajes = 0;
                foreach (var mensaje in ultimosMensajes)
                {
                    if (mensajes.All(item => item.IdMensaje != mensaje.IdMensaje))
                    {
                        mensajes.Add(mensaje);
                        cantidadNuevosMensajes++;
                    }
                }
            }
            else
            {
                conversacion.Mensajes = mensajes = ServicioBrimeTia.ObtenerMensajesConversacion(Instancia, Operador.CodOpe, idConversacion, 0);
                cantidadNuevosMensajes = mensajes.Count;

            }
            // Called after every merge, whether or not anything new arrived.
            conversacion.ObtenerDatosConversacion(Instancia);
            if (lanzarAlerta && cantidadNuevosMensajes > 0 && _inicializado)
            {
                var ultimoMensaje = mensajes.LastOrDefault(item => !item.MensajePropio);
                // With no message from others, ?. gives null, null > 0 is false, and no alert is
                // shown.
                if (ultimoMensaje?.IdMensaje > 0)
                    LanzarAlertaNuevoMensaje(conversacion, ultimoMensaje.TextoMensaje, ultimoMensaje.CodOpeRemitente);
            }
            Invoke(new System.Action(() => { gridChats.RefreshDataSource(); }));
            // Only the conversation that is open is pushed into pnlChat; InvokeRequired picks a
            // direct call when already on the UI thread.
            if (ConversacionSeleccionada?.IdConversacion == idConversacion)
            {
                if (pnlChat.InvokeRequired)
                {
                    Invoke(new System.Action(() => pnlChat.CargarDatosConversacion(conversacion)));
                }
                else pnlChat.CargarDatosConversacion(conversacion);
            }
        }

        private void SetFocusConversacion()
        {
            // The position comes from a copy sorted by FechaUltimoMensaje descending, the same
            // column and direction as the view's sort. IndexOf gives -1 when the selection is not
            // in the list.
            var indexLastModification = _conversaciones.OrderByDescending(item => item.FechaUltimoMensaje).ToList().IndexOf(ConversacionSeleccionada);
            viewChatFormat.FocusedRowHandle = indexLastModification;
            viewChatFormat.MakeRowVisible(indexLastModification);
        }

        private void LanzarAlertaNuevoMensaje(ConversacionClient conversacion, string mensaje, int remitente)
        {
            if (conversacion == null) return;
            var titulo = conversacion.Nombre;
            var texto = mensaje;
            // In a group the sender's own image is looked up among the recipients; if none is
            // found, the conversation image is used.
            var image = conversacion.Grupo
                ? conversacion.Destinatarios?.FirstOrDefault(item => item.Codope == remitente)?.ImagenConversacion
                : conversacion.ImagenConversacion;

            if (image == null) image = conversacion.ImagenConversacion;
            var imagen = image;
            // The image is scaled into a new 30x30 bitmap. Tag carries the conversation so
            // alertControl_AlertClick can open it.
            var alerta = new AlertInfo(titulo, texto, true) { Image = new Bitmap(imagen, new Size(30, 30)), Tag = conversacion };
            Invoke(new System.Action(() => { alertControl.Show(this, alerta); }));
        }

        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            // Skipped at design time so the designer makes no service or connection calls.
            if (Disenho.IsInDesignMode()) return;
            pnlSeleccionarOperador.CargarDatos();
            InicializarConexionChat();
            _conversaciones.AddRange(ServicioBrimeTia.ObtenerChatsOperador(Instancia, NumEmpresa, Operador));
            InicializarControl();
            gridChats.RefreshDataSource();
        }

        private void gridControl1_Load(object sender, EventArgs e)
        {
            SetFindPanelBackColor();
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            MostrarControlUsuarios();
        }

        private void pnlSeleccionarOperador_OnSeleccionarOperador(object sender, SeleccionarOperadorChatEventArgs e)
        {
            CrearConversacionCliente(e);
            MostrarControlChat();
        }

        private void pnlSeleccionarOperador_CerrarVentana(object sender, EventArgs e)
        {
            MostrarControlChat();
        }

        private void viewChatFormat_ItemClick(object sender, TileViewItemClickEventArgs e)
        {
            // Group rows (the date grouping) have negative handles and carry no conversation.
            if (e.Item.RowHandle < 0) return;
            ConversacionSeleccionada = viewChatFormat.GetRow(e.Item.RowHandle) as ConversacionClient;
        }

        private void tmrOffline_Tick(object sender, EventArgs e)
        {
            // Polls only while disconnected: each conversation is refreshed with alerts enabled,
            // then a reconnect is attempted.
            if (_conectadoConServidor) return;
            foreach (var conversacion in _conversaciones)
            {
                CargarUltimosMensajesConversación(conversacion.IdConversacion, true);
            }

            Conexion.Conectar();
        }

        private void alertControl_AlertClick(object sender, AlertClickEventArgs e)
        {
            var conversacion = e.Info.Tag as ConversacionClient;
            if (conversacion == null) return;
            // The cast to object forces a reference comparison rather than any overloaded
            // operator.
            if ((object)ConversacionSeleccionada != conversacion)
            {
                ConversacionSeleccionada = conversacion;
                CargarUltimosMensajesConversación(conversacion.IdConversacion);
                SetFocusConversacion();
            }
        }

        private void InicializarConexionChat()
        {
            Conexion = ChatConnection.Instance(Instancia, Comun.AppContext.AppContext.numEmpresa, Operador);
            // Handlers are attached before Conectar so that the first state change is not missed.
            Conexion.NuevoMensajeRecibido += ConexionOnNuevoMensajeRecibido;
            Conexion.CambioEstadoConexion += ConexionOnCambioEstadoConexion;
            Conexion.Conectar();
        }

        private void ConexionOnCambioEstadoConexion(object sender, Microsoft.AspNet.SignalR.Client.StateChange stateChange)
        {
            var nuevoEstado = stateChange.NewState;
            var estadoAntiguo = stateChange.OldState;

            if (nuevoEstado == estadoAntiguo) return;

            // Only Connected and Disconnected change the flag and timer; other states leave both
            // as they are.
            switch (nuevoEstado)
            {
                case Microsoft.AspNet.SignalR.Client.ConnectionState.Connected:
                    _conectadoConServidor = true;
                    Invoke(new System.Action(() => { tmrOffline.Stop(); }));
                    break;
                case Microsoft.AspNet.SignalR.Client.ConnectionState.Disconnected:
                    _conectadoConServidor = false;
                    Invoke(new System.Action(() => { tmrOffline.Start(); }));
                    break;
            }
        }

        private void ConexionOnNuevoMensajeRecibido(object sender, EventNotificarNuevoMensaje notificarNuevoMensaje)
        {
            // The notification's IdMensaje text is parsed and used as the conversation id;
            // int.Parse throws on non-numeric text.
            var idConversacion = int.Parse(notificarNuevoMensaje.IdMensaje);

            CargarUltimosMensajesConversación(idConversacion, true);
        }

        private void CrearRelacionesActualizacion()
        {
            _notificador = new ActuNotificador();

            var listaChat = new List<Control>
            {
                pnlChat,
                this
            };

            // Registers the chat panel and this form under the "chat" key of a new notifier.
            _notificador.anhadirListaControles("chat", listaChat);
            _inicializado = true;
        }

        public void establecerNotificador(ActuNotificador notificador)
        {
            _notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Any update type, whatever its value, only redraws the grid from the current list.
            gridChats.RefreshDataSource();
        }

        public void notificarAvisoActualizacion()
        {
            // Does nothing while no notifier has been set.
            _notificador?.notificarAvisoActualizacion(this, "chat");
        }

        public bool Initialized()
        {
            return _inicializado;
        }
    }
}
