/*
 * A single SignalR client connects this desktop to the chat hub and relays its traffic both ways.
 * Instance stores the instance, company and operator in static fields and returns one lazily
 * created object. Only the first call's values are used for the connection headers and the company
 * lookup. Later calls still replace _operador, which supplies the sender of every outgoing
 * notification. Messages pushed by the hub, state changes, slowness, errors and closing are raised
 * again as .NET events. Outgoing notifications are serialized to JSON and sent through the hub
 * proxy.
 */
using Microsoft.AspNet.SignalR.Client;
using Modelo.FenbeNor.Entidades;
using Modelo.FenbeNor.EntidadesJSON;
using Modelo.Configuracion;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Newtonsoft.Json;
using System;

namespace Modelo.FenbeNor.Conexion
{
    public class ChatConnection
    {
        /// <summary>
        /// Looked up once in the constructor from the instance passed to the first Instance call.
        /// </summary>
        public OneToOne CodEmpresa { get; set; }
        public string ConnectionID { get; set; }
        public ConnectionState EstadoConexion { get; set; }


        private HubConnection Connection { get; set; }
        private IHubProxy HubProxy { get; set; }
        private const string ServerURI = "http://chat.example/chat";

        /// <summary>
        /// These statics are shared by the single instance and are overwritten on each Instance
        /// call.
        /// </summary>
        private static string _instancia;
        private static int _numEmpresa;
        private static Operador _operador;


        public delegate void CambioEstadoConexionHandler(object sender, StateChange e);
        public event CambioEstadoConexionHandler CambioEstadoConexion;

        public event EventHandler ConexionLenta;

        public delegate void ExceptionHandler(object sender, Exception e);
        public event ExceptionHandler ErrorConexion;

        public delegate void NotificarNuevoMensajeHandler(object sender, EventNotificarNuevoMensaje e);
        public event NotificarNuevoMensajeHandler NuevoMensajeRecibido;

        public delegate void NotificarMensajeLeidoHandler(object sender, EventNotificarMensajeLeido e);
        public event NotificarMensajeLeidoHandler MensajeLeido;

        /// <summary>
        /// Read from configuration once, when the single instance is created, and reused for the
        /// header and every notification.
        /// </summary>
        private readonly bool _sesionCloud = ObtenerConfiguracion.CloudClienteServidor;

        private ChatConnection()
        {
            // Must be set before InitializeConnectToserver, because the IdEmpresa header is built
            // from it.
            CodEmpresa = ServicioOneToOne.buscarOneToOneInstalacion(_instancia);
            InitializeConnectToserver();
        }
        /// <summary>
        /// Call this before using the connection; the constructor reads _instancia and _operador,
        /// which only this method sets.
        /// </summary>
        public static ChatConnection Instance(string instancia, int numEmpresa, Operador operador) {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            // The arguments only affect construction the first time; later calls return the
            // existing object.
            return _instance.Value;
        }

        private void InitializeConnectToserver()
        {
            Connection = new HubConnection(ServerURI);
            // The headers are fixed here, before Start, so a connection keeps the operator it was
            // created with.
            Connection.Headers[Auxiliar.Constantes.Username] = _operador.Operador1;
            // If no company record was found the header value is null instead of throwing.
            Connection.Headers[Auxiliar.Constantes.IdEmpresa] = CodEmpresa?.icodcli.ToString();
            Connection.Headers[Auxiliar.Constantes.SesionCloud] = _sesionCloud.ToString();
            Connection.Headers[Auxiliar.Constantes.IdUsuario] = _operador.CodOpe.ToString();

            
            // The hub name and the event names below must match the server exactly, including
            // their spelling.
            HubProxy = Connection.CreateHubProxy("ChatHubV1");
            
            // Manejadores de eventos SignalR
            // Nuevo mensaje
            HubProxy.On<string, string>("NotificacarNuevoMensaje", (usuario, idMensaje) =>
            {
                NuevoMensajeRecibido?.Invoke(this, new EventNotificarNuevoMensaje (usuario, idMensaje));
            });
            // Mensaje leido
            HubProxy.On<string, string, string>("NotificarMensajeLeido", (usuario, idConversacion, idUltimoMensaje) =>
            {
                // The string arguments come in the order user, conversation, last message,
                // matching EventNotificarMensajeLeido's constructor.
                MensajeLeido?.Invoke(this, new EventNotificarMensajeLeido(usuario, idConversacion, idUltimoMensaje));
            });

            // Otros eventos
            Connection.StateChanged += change =>
            {
                CambioEstadoConexion?.Invoke(this, change);
            };

            Connection.ConnectionSlow += () =>
            {
                ConexionLenta?.Invoke(this, EventArgs.Empty);
            };

            Connection.Error += exception =>
            {
                ErrorConexion?.Invoke(this, exception);
            };

            // Closing is also reported through CambioEstadoConexion, as a change from Connecting
            // to Disconnected.
            Connection.Closed += Connection_Closed;
        }

        public void Conectar()
        {
            try
            {
                // Start runs asynchronously: the catch only sees errors thrown when the task is
                // created, and a faulted start is logged inside the continuation. ConnectionID
                // stays unset until the start succeeds.
                Connection.Start().ContinueWith(t =>
                {
                    if (t.IsFaulted)
                        LogManager.RecordError($"Error al conectar con el servidor {ServerURI} :{t.Exception}");
                    else
                        ConnectionID = Connection.ConnectionId;
                });
            }
            catch (Exception e)
            {
                LogManager.RecordError($"Error al conectar con el servidor {ServerURI} :{e}");
            }
        }


        public void NotificarNuevoMensaje(string nombreDestinatario, int codOpeDestinatario, int idConversacion)
        {
            try
            {
                var serializedJsonMessage = ObtenerMensajeNotificacion(nombreDestinatario, codOpeDestinatario, idConversacion);
                // Invoke's task is not awaited, so the catch covers serialization and errors
                // thrown synchronously.
                HubProxy.Invoke("SendChatNotification", serializedJsonMessage);
            }
            catch (Exception e)
            {
                LogManager.RecordError($"Error al notifiar el envio del mensaje {idConversacion} : {e}");
            }
        }
        public void NotificarMensajeLeido(string nombreDestinatario, int codOpeDestinatario, int idConversacion, int idUltimoMensajeLeido)
        {
            try
            {
                var serializedJsonMessage = ObtenerNotificacionMensajeLeido(nombreDestinatario, codOpeDestinatario, idConversacion, idUltimoMensajeLeido);
                HubProxy.Invoke("SendChatRead", serializedJsonMessage);
            }
            catch (Exception e)
            {
                LogManager.RecordError($"Error al notifiar el envio del mensaje {idConversacion} : {e}");
            }
        }

        private string ObtenerMensajeNotificacion(string nombreDestinatario, int codOpeDestinatario, int idConversacion)
        {
            var  notificacion = new NotificarNuevoMensaje();
            CargarDatosComunesNotificacion(notificacion, codOpeDestinatario, nombreDestinatario);
            // The conversation id is what goes into the IdMensaje field of the payload.
            notificacion.IdMensaje = idConversacion;


            var jsonNotificacion = JsonConvert.SerializeObject(notificacion);
            return jsonNotificacion;
        }
        private string ObtenerNotificacionMensajeLeido(string nombreDestinatario, int codOpeDestinatario, int idConversacion, int idUltimoMensajeLeido)
        {
            var notificacion = new NotificarMensajeLeido();
            CargarDatosComunesNotificacion(notificacion, codOpeDestinatario, nombreDestinatario);
            notificacion.IdConversacion = idConversacion;
            notificacion.IdUltimoLeido = idUltimoMensajeLeido;

            var jsonNotificacion = JsonConvert.SerializeObject(notificacion);
            return jsonNotificacion;
        }
        /// <summary>
        /// Fills the fields shared by both payloads: the company, the recipient, and the current
        /// static operator as the sender.
        /// </summary>
        private void CargarDatosComunesNotificacion(Notificacion notificacion, int codOpeDestinatario, string nombreDestinatario)
        {
            notificacion.IdEmpresa = CodEmpresa.icodcli;
            notificacion.IdUsuarioDestinatario = codOpeDestinatario;
            notificacion.NombreUsuarioDestinatario = nombreDestinatario;
            notificacion.IdUsuarioOrigen = _operador.CodOpe;
            notificacion.NombreUsuarioOrigen = _operador.Operador1;
            notificacion.SesionCloud = _sesionCloud;
        }


        
        // Evento de desconexión
        private void Connection_Closed()
        {
            // The previous state is always reported as Connecting, whatever the real state was
            // before closing.
            CambioEstadoConexion?.Invoke(this, new StateChange(ConnectionState.Connecting, ConnectionState.Disconnected));
        }


        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first calls still build only one
        /// connection.
        /// </summary>
        private static readonly Lazy<ChatConnection> _instance = new Lazy<ChatConnection>(() => new ChatConnection());

    }

    public class EventNotificarNuevoMensaje : EventArgs
    {
        public string IdMensaje { get; set; }
        public string Usuario { get; set; }


        public EventNotificarNuevoMensaje(string usuario, string idMensaje)
        {
            Usuario = usuario;
            IdMensaje = idMensaje;
        }
    }

    /// <summary>
    /// Unlike EventNotificarNuevoMensaje, this class does not derive from EventArgs.
    /// </summary>
    public class EventNotificarMensajeLeido
    {
        public string IdUltimoMensaje { get; set; }
        public string Usuario { get; set; }
        public string IdConversacion { get; set; }

        public EventNotificarMensajeLeido(string usuario, string idConversacion, string idMensaje)
        {
            Usuario = usuario;
            IdUltimoMensaje = idMensaje;
            IdConversacion = idConversacion;
        }
    }
}
