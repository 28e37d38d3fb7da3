/*
 * Represents one client rating of an actuation (score, comment, company reply and web publication
 * state), together with the database column names used to load it. getFromDataRow builds an
 * instance from a query row and decides which client name may be exposed from the publicadoWeb
 * state. obtenerCamposExtraEnvioCliente can then fill the client's photo, province, country and
 * email, each gated by a per-company configuration flag and replaced by the anonymous marker when
 * not allowed. actualizarPuntuacionRecibida merges an incoming rating into a stored one, while
 * clone and the typed Equals copy and compare the persisted fields.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class ValoracionActuacionCliente
    {
        
        /// <summary>
        /// Values held in tipoActuacion; the class stores whatever the row contains and does not
        /// check it against these.
        /// </summary>
        public const short TIPO_VALORACION_ACTUACION_EXPEDIENTE = 1;
        public const short TIPO_VALORACION_ACTUACION_CLIENTE = 5;
        /// <summary>
        /// Values held in publicadoWeb. seHaPublicado treats anything but NO_PUBLICAR_EN_WEB as
        /// published, and getFromDataRow uses the other two values to pick the exposed client name.
        /// </summary>
        public const short NO_PUBLICAR_EN_WEB = 0;
        public const short PUBLICAR_EN_WEB_CON_DATOS_CLIENTE = 1;
        public const short PUBLICAR_EN_WEB_COMO_ANONIMO = 2;
        /// <summary>
        /// Values for pendienteSincronizacion; nothing in this class reads or sets them.
        /// </summary>
        public const short SINCRONIZADO_EN_WEB = 0;
        public const short PENDIENTE_DE_SINCRONIZAR_EN_WEB = 1;
        /// <summary>
        /// Limit applied by the ip setter; longer values are cut, not rejected.
        /// </summary>
        private const short MAX_LENGTH_IP = 100;
        public const string TITULO_RESPUESTA_POR_DEFECTO = "La empresa responde";
        /// <summary>
        /// Default values paired with the configuration keys declared alongside.
        /// obtenerCamposExtraEnvioCliente does not consult them: a missing configuration row always
        /// yields the anonymous marker.
        /// </summary>
        public const bool PUBLICAR_POR_DEFECTO = true;
        public const bool PUBLICAR_POR_DEFECTO_COMO_ANONIMO_LAS_NO_AUTORIZADAS = true;
        public const bool ENVIAR_CONFIRMACION_POR_DEFECTO = false;
        public const bool ENVIAR_CORREO_RESPONDER_POR_DEFECTO = false;
        /// <summary>
        /// Keys passed to ServicioConfigValores.buscarConfigValores; obtenerCamposExtraEnvioCliente
        /// looks up the photo, province, country and email keys, each enabled only by a stored
        /// value of exactly 1.
        /// </summary>
        public const string CAMPO_CONFIGURACION_TITULO_RESPUESTA = "ValoracionTituloRespuestaDefecto";
        public const string CAMPO_CONFIGURACION_PUBLICAR_POR_DEFECTO = "ValoracionPublicarPorDefecto";
        public const string CAMPO_CONFIGURACION_PUBLICAR_POR_DEFECTO_COMO_ANONIMO_LAS_NO_AUTORIZADAS = "ValoracionPublicarPorDefectoAnonimoNoAutorizadas";
        public const string CAMPO_CONFIGURACION_PUBLICAR_FOTO_CLIENTE = "ValoracionIncluirFotoCliente";
        public const string CAMPO_CONFIGURACION_ENVIAR_CONFIRMACION = "ValoracionEnviarConfirmacion";
        public const string CAMPO_CONFIGURACION_ENVIAR_CORREO_RESPONDER = "ValoracionEnviarCorreoResponder";

        public const bool PUBLICAR_FOTO_CLIENTE_POR_DEFECTO = false;
        public const string CAMPO_CONFIGURACION_PUBLICAR_NOMBRE_CLIENTE = "ValoracionIncluirNombreCliente";
        public const bool PUBLICAR_NOMBRE_CLIENTE_POR_DEFECTO = true;
        public const string CAMPO_CONFIGURACION_PUBLICAR_PROVINCIA_CLIENTE = "ValoracionIncluirProvinciaCliente";
        public const bool PUBLICAR_PROVINCIA_CLIENTE_POR_DEFECTO = false;
        public const string CAMPO_CONFIGURACION_PUBLICAR_PAIS_CLIENTE = "ValoracionIncluirPaisCliente";
        public const bool PUBLICAR_PAIS_CLIENTE_POR_DEFECTO = false;
        public const string CAMPO_CONFIGURACION_PUBLICAR_EMAIL_CLIENTE = "ValoracionIncluirEmailCliente";
        public const bool PUBLICAR_EMAIL_CLIENTE_POR_DEFECTO = false;

        /// <summary>
        /// Written in place of any client field that must not be shown, including the photo field,
        /// so consumers have to compare against this text rather than test for null.
        /// </summary>
        public const string USUARIO_ANONIMO = "Anónimo";

        /// <summary>
        /// Column names of the rating query. Of the client-derived *_COMPUTADO columns,
        /// getFromDataRow reads only the id and the name; the other four fields are filled by
        /// obtenerCamposExtraEnvioCliente.
        /// </summary>
        public class CamposBD
        {
            public const string ID = "id";
            public const string ACTUACION = "actuacion";
            public const string TIPO_ACTUACION = "tipoActuacion";
            public const string PUNTUACION = "puntuacion";
            public const string MAIL = "mail";
            public const string FECHA = "fecha";
            public const string IP = "ip";
            public const string COMENTARIO = "comentario";
            public const string PUBLICAR = "publicar";
            public const string ID_EXTERNO = "idExterno";
            public const string FECHA_RESPUESTA = "fechaRespuesta";
            public const string TITULO_RESPUESTA = "tituloRespuesta";
            public const string RESPUESTA = "respuesta";
            public const string PUBLICADO_WEB = "publicadoWeb";
            public const string PENDIENTE_SINCRONIZACION = "pendienteSincronizacion";
            public const string ELIMINADO = "eliminado";
            public const string ID_CLIENTE_ACTUACION_COMPUTADO = "idClienteActuacion";
            public const string NOMBRE_CLIENTE_ACTUACION_COMPUTADO = "nombreClienteActuacion";
            public const string FOTO_CLIENTE_ACTUACION_COMPUTADO = "fotoClienteActuacion";
            public const string PROVINCIA_CLIENTE_ACTUACION_COMPUTADO = "provinciaClienteActuacion";
            public const string PAIS_CLIENTE_ACTUACION_COMPUTADO = "paisClienteActuacion";
            public const string EMAIL_CLIENTE_ACTUACION_COMPUTADO = "emailClienteActuacion";
        }
        
        public int id { set; get; }
        /// <summary>
        /// When null, obtenerCamposExtraEnvioCliente returns at once and the photo, province,
        /// country and email fields keep their previous values.
        /// </summary>
        public int? idClienteActuacion { set; get; }
        /// <summary>
        /// Set by getFromDataRow from publicadoWeb: the real name, the anonymous marker, or null
        /// when not published.
        /// </summary>
        public string nombreClienteActuacion { set; get; }
        public int actuacion { set; get; }
        public short tipoActuacion { set; get; }
        public short? puntuacion { set; get; }
        public int? mail { set; get; }
        public DateTime? fecha { set; get; }
        /// <summary>
        /// Keeps at most MAX_LENGTH_IP characters: a 130-character value is stored as its first
        /// 100, and null passes through unchanged. Assignments in clone and
        /// actualizarPuntuacionRecibida also go through this setter.
        /// </summary>
        public string ip 
        {
            set
            {
                _ip = (value != null && value.Length > MAX_LENGTH_IP) ? value.Substring(0, MAX_LENGTH_IP) : value;
            }
            get
            {
                return _ip;
            }
        }
        private string _ip;
        public bool? publicar { set; get; }
        public string comentario { set; get; }
        public int? idExterno { set; get; }

        public DateTime? fechaRespuesta { set; get; }
        public string tituloRespuesta { set; get; }
        public string respuesta { set; get; }
        public short? publicadoWeb { set; get; }
        public short? pendienteSincronizacion { set; get; }
        public bool? eliminado { set; get; }
        /// <summary>
        /// True for any non-null publicadoWeb other than NO_PUBLICAR_EN_WEB, including values
        /// outside the declared constants; null counts as not published.
        /// </summary>
        public bool seHaPublicado
        {
            get
            {
                return (publicadoWeb != null && publicadoWeb.Value != Modelo.Entidades.ValoracionActuacionCliente.NO_PUBLICAR_EN_WEB);
            }
        }
        /// <summary>
        /// Published and not soft-deleted; an eliminado of null counts as not deleted.
        /// </summary>
        public bool estaPublicada
        {
            get
            {
                return (seHaPublicado && !seHaEliminado);
            }
        }
        public bool seHaEliminado
        {
            get
            {
                return (eliminado != null && eliminado.Value == true);
            }
        }
        public string fotoClienteActuacion { set; get; }
        public string provinciaClienteActuacion { set; get; }
        public string paisClienteActuacion { set; get; }
        public string emailClienteActuacion { set; get; }

        /// <summary>
        /// Copies the client-supplied fields of an incoming rating onto this one, keeping this
        /// instance's id, actuation, type, reply and web state. The incoming object's id becomes
        /// idExterno here, so its own idExterno is not carried over; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public void actualizarPuntuacionRecibida(ValoracionActuacionCliente valoracionRecibida)
        {
            this.puntuacion = valoracionRecibida.puntuacion;
            this.fecha = valoracionRecibida.fecha;
            this.ip = valoracionRecibida.ip;
            this.publicar = valoracionRecibida.publicar;
            this.comentario = valoracionRecibida.comentario;
            this.idExterno = valoracionRecibida.id;
        }

        /// <summary>
        /// Fills the four extra client fields used when sending. Each field goes through four
        /// configuration lookups made in turn, reusing c. A flag value of 1 copies the client's
        /// data; any other value, a null value or a missing row stores USUARIO_ANONIMO instead.
        /// </summary>
        public void obtenerCamposExtraEnvioCliente(string instancia, int numEmpresa)
        {

            if (!idClienteActuacion.HasValue)
                return;
            
            {
                Modelo.Entidades.clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, idClienteActuacion.Value, true);
                Modelo.Entidades.ConfigValores c = new Modelo.Entidades.ConfigValores();
                c = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, Modelo.Entidades.ValoracionActuacionCliente.CAMPO_CONFIGURACION_PUBLICAR_FOTO_CLIENTE);

                if (c != null && c.valor!= null && c.valor.Value == 1)
                {
                    // Item1 is the attachment file name and Item2 selects the attachments
                    // directory variant; the two are combined into a path whose file is converted
                    // to base64. A client without a principal image gets the anonymous marker.
                    System.Tuple<string, propiedadesAdjun.ETipoRuta> adjuntoImagen = Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntoImagenPrincipalCliente(instancia, numEmpresa, cli.icodcli);
                    if (adjuntoImagen != null)
                    {
                        string directorio = Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, adjuntoImagen.Item2);
                        fotoClienteActuacion = Modelo.Conversores.Imagenes.obtenerImagenBase64(System.IO.Path.Combine(directorio, adjuntoImagen.Item1), false);
                    }
                    else
                        fotoClienteActuacion = USUARIO_ANONIMO;
                }
                else
                    fotoClienteActuacion = USUARIO_ANONIMO;


                // Same pattern as the photo: the province comes from the client record loaded
                // above only when its flag is 1.
                c = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, Modelo.Entidades.ValoracionActuacionCliente.CAMPO_CONFIGURACION_PUBLICAR_PROVINCIA_CLIENTE);

                if (c != null && c.valor != null && c.valor.Value == 1)
                    provinciaClienteActuacion = cli.sprovinciacli;
                else
                    provinciaClienteActuacion = USUARIO_ANONIMO;

                // Country flag, read from the client's sNombrePais.
                c = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, Modelo.Entidades.ValoracionActuacionCliente.CAMPO_CONFIGURACION_PUBLICAR_PAIS_CLIENTE);

                if (c != null && c.valor != null && c.valor.Value == 1)
                    paisClienteActuacion = cli.sNombrePais;
                else
                    paisClienteActuacion = USUARIO_ANONIMO;


                // Email flag; the client's email is exposed only when the stored value is exactly
                // 1.
                c = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, Modelo.Entidades.ValoracionActuacionCliente.CAMPO_CONFIGURACION_PUBLICAR_EMAIL_CLIENTE);

                if (c != null && c.valor != null && c.valor.Value == 1)
                    emailClienteActuacion = cli.email;
                else
                    emailClienteActuacion = USUARIO_ANONIMO;

            }
        }
        
        /// <summary>
        /// The row must contain every column read here, including the computed client id. id,
        /// actuacion and tipoActuacion go through Convert, so a DBNull there throws
        /// InvalidCastException; the other columns use the nullable helpers and may be null.
        /// </summary>
        public static Modelo.Entidades.ValoracionActuacionCliente getFromDataRow(DataRow fila)
        {
            ValoracionActuacionCliente resultado = new ValoracionActuacionCliente();

            resultado.id = Convert.ToInt32(fila[CamposBD.ID]);
            resultado.actuacion = Convert.ToInt32(fila[CamposBD.ACTUACION]);
            resultado.tipoActuacion = Convert.ToInt16(fila[CamposBD.TIPO_ACTUACION]);
            resultado.puntuacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila[CamposBD.PUNTUACION]);
            resultado.mail = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila[CamposBD.MAIL]);
            resultado.fecha = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila[CamposBD.FECHA]);
            resultado.ip = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila[CamposBD.IP]);
            resultado.publicar = DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila[CamposBD.PUBLICAR]);
            resultado.comentario = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila[CamposBD.COMENTARIO]);
            resultado.idExterno = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila[CamposBD.ID_EXTERNO]);

            resultado.fechaRespuesta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila[CamposBD.FECHA_RESPUESTA]);
            resultado.tituloRespuesta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila[CamposBD.TITULO_RESPUESTA]);
            resultado.respuesta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila[CamposBD.RESPUESTA]);
            resultado.publicadoWeb = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila[CamposBD.PUBLICADO_WEB]);
            resultado.pendienteSincronizacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila[CamposBD.PENDIENTE_SINCRONIZACION]);
            resultado.eliminado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila[CamposBD.ELIMINADO]);

            resultado.idClienteActuacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila[CamposBD.ID_CLIENTE_ACTUACION_COMPUTADO]);

            // Name rule: PUBLICAR_EN_WEB_CON_DATOS_CLIENTE reads the name column,
            // PUBLICAR_EN_WEB_COMO_ANONIMO stores the marker, and NO_PUBLICAR_EN_WEB, null or any
            // other value leaves null. The name column is indexed only in the first case, so rows
            // without it load unless they are published with client data.
            resultado.nombreClienteActuacion = null;

            if (resultado.publicadoWeb != null)
            {
                if (resultado.publicadoWeb.Value == Modelo.Entidades.ValoracionActuacionCliente.PUBLICAR_EN_WEB_CON_DATOS_CLIENTE)
                {
                    resultado.nombreClienteActuacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila[CamposBD.NOMBRE_CLIENTE_ACTUACION_COMPUTADO]);
                }
                else if (resultado.publicadoWeb.Value == Modelo.Entidades.ValoracionActuacionCliente.PUBLICAR_EN_WEB_COMO_ANONIMO)
                {
                    resultado.nombreClienteActuacion = USUARIO_ANONIMO;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Copies the persisted fields plus the client id and name. The photo, province, country
        /// and email fields are not copied, so a clone has them null until
        /// obtenerCamposExtraEnvioCliente runs on it.
        /// </summary>
        public ValoracionActuacionCliente clone()
        {
            ValoracionActuacionCliente resultado = new ValoracionActuacionCliente();

            resultado.id = this.id;
            resultado.idClienteActuacion = this.idClienteActuacion;
            resultado.nombreClienteActuacion = this.nombreClienteActuacion;
            resultado.actuacion = this.actuacion;
            resultado.tipoActuacion = this.tipoActuacion;
            resultado.puntuacion = this.puntuacion;
            resultado.mail = this.mail;
            resultado.fecha = this.fecha;
            resultado.ip = this.ip;
            resultado.publicar = this.publicar;
            resultado.comentario = this.comentario;
            resultado.idExterno = this.idExterno;

            resultado.fechaRespuesta = this.fechaRespuesta;
            resultado.tituloRespuesta = this.tituloRespuesta;
            resultado.respuesta = this.respuesta;
            resultado.publicadoWeb = this.publicadoWeb;
            resultado.pendienteSincronizacion = this.pendienteSincronizacion;
            resultado.eliminado = this.eliminado;

            return resultado;
        }
        /// <summary>
        /// Compares the same fields that clone copies, so clone().Equals(original) holds. Strings
        /// use == (value comparison), and nullable fields use lifted operators: two nulls are
        /// equal, while null against a value differs. This overload does not override object.Equals
        /// or GetHashCode, so collections and calls through object still use reference equality,
        /// and a null argument throws.
        /// </summary>
        public bool Equals(ValoracionActuacionCliente valoracion)
        {
            if (valoracion.id != this.id)
                return false;
            else if (valoracion.idClienteActuacion != this.idClienteActuacion)
                return false;
            else if (valoracion.nombreClienteActuacion != this.nombreClienteActuacion)
                return false;
            else if (valoracion.actuacion != this.actuacion)
                return false;
            else if (valoracion.tipoActuacion != this.tipoActuacion)
                return false;
            else if (valoracion.puntuacion != this.puntuacion)
                return false;
            else if (valoracion.mail != this.mail)
                return false;
            else if (valoracion.fecha != this.fecha)
                return false;
            else if (valoracion.ip != this.ip)
                return false;
            else if (valoracion.publicar != this.publicar)
                return false;
            else if (valoracion.comentario != this.comentario)
                return false;
            else if (valoracion.idExterno != this.idExterno)
                return false;
            else if (valoracion.fechaRespuesta != this.fechaRespuesta)
                return false;
            else if (valoracion.tituloRespuesta != this.tituloRespuesta)
                return false;
            else if (valoracion.respuesta != this.respuesta)
                return false;
            else if (valoracion.publicadoWeb != this.publicadoWeb)
                return false;
            else if (valoracion.pendienteSincronizacion != this.pendienteSincronizacion)
                return false;
            else if (valoracion.eliminado != this.eliminado)
                return false;
            else
                return true;
        }
    }
}
