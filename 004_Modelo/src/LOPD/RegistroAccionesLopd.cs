/*
 * Builds audit-log rows for operator logins, failed and blocked logins, privacy-level checks,
 * access to client and case records, user and database sign-ups and removals, and document access
 * and deletion, then hands them to ServicioAuditoria. Each public Registrar method fills a new
 * Entidades.Auditoria.log with three things: a key from Clave, an optional entidad text and a
 * tabla name. It then calls CrearEntrada. Clave writes the action's integer value and the record
 * identifiers into an '@'-separated string, so the order of the arguments each caller passes must
 * match the case it reaches. CrearEntrada fills the fields every entry shares (type, operator,
 * local time, machine name). It catches any error from CrearLog, shows it and logs it, so that
 * error does not reach the caller.
 */
using System;
using System.ComponentModel;
using static Modelo.Factorias.Servicios;
using Modelo.Conversores;
using Modelo.Configuracion;
using Modelo.Gestor;
using System.Windows;
using Modelo.Logs;

namespace Modelo.LOPD
{
    public class RegistroAccionesLopd
    {
        /// <summary>
        /// Records a successful login for a given company. With a null operador, Convert.ToString
        /// turns the missing code into empty text, so the key ends in 'Operador:' with nothing
        /// after it, and entidad and the operator code stay null.
        /// </summary>
        public static void RegistrarEntradaOperador(string instancia, int numEmpresa, Entidades.Operador operador)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoOperador, operador?.CodOpe);
            entrada.entidad = operador?.Operador1;
            entrada.tabla = "Operador";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Failed login when no operator was matched. The AccesoFallidoOperador key carries no
        /// identifier, so the typed name survives only in entidad. No company is given, and the
        /// operator is stored as -1.
        /// </summary>
        public static void RegistrarEntradaFallidaOperador(string instancia, string nombre)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoFallidoOperador, nombre);
            entrada.entidad = nombre;
            entrada.tabla = "Operador";

            CrearEntrada(instancia, null, -1, entrada);
        }

        /// <summary>
        /// Same as the first overload but without a company, so CrearEntrada forwards a null
        /// numEmpresa to ServicioAuditoria.
        /// </summary>
        public static void RegistrarEntradaOperador(string instancia, Entidades.Operador operador)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoOperador, operador?.CodOpe);
            entrada.entidad = operador?.Operador1;
            entrada.tabla = "Operador";

            CrearEntrada(instancia, null, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Failed login for a known operator. When bloqueado is set, the key uses the
        /// BloqueoOperador form with codOpe: codOpe 12 gives 'Z@2@Operador@Operador:12'. Otherwise
        /// the key is the bare 'Z@1' and the name is kept only in entidad. In both cases codOpe
        /// goes to the operador column.
        /// </summary>
        public static void RegistrarEntradaFallidaOperador(string instancia, string nombre, bool bloqueado, int codOpe)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = bloqueado ? Clave(TipoAccion.BloqueoOperador, codOpe) : Clave(TipoAccion.AccesoFallidoOperador, nombre);
            entrada.entidad = nombre;
            entrada.tabla = "Operador";

            CrearEntrada(instancia, null, codOpe, entrada);
        }

        /// <summary>
        /// Same key layout as the login entries; only the action number differs (2 instead of 0).
        /// </summary>
        public static void RegistrarBloqueoOperador(string instancia, int numEmpresa, Modelo.Entidades.Operador operador)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.BloqueoOperador, operador?.CodOpe);
            entrada.entidad = operador?.Operador1;
            entrada.tabla = "Operador";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// The key identifies the operator, not the level. The level and the optional origen go
        /// into entidad: nivel 3 with origen "Ficha" gives "Nivel: 3 (Ficha)", while a null or
        /// empty origen gives "Nivel: 3". tabla is set to null.
        /// </summary>
        public static void RegistrarPermisoNivelPrivacidad(string instancia, int numEmpresa, Entidades.Operador operador, short nivel, bool permiso, string origen = null)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            var accionLopd = permiso ? TipoAccion.NivelPrivacidadPermitido : TipoAccion.NivelPrivacidadDenegado;
            entrada.clave = Clave(accionLopd, operador?.CodOpe);
            entrada.entidad = string.IsNullOrEmpty(origen) ? string.Format("Nivel: {0}", nivel) : string.Format("Nivel: {0} ({1})", nivel, origen);
            entrada.tabla = null;

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Keyed by client code alone. entidad is never set here, so the row carries no client
        /// name.
        /// </summary>
        public static void RegistrarNivelPrivacidadCliente(string instancia, int numEmpresa, Entidades.Operador operador, int icodcli, bool permiso)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            var accionLopd = permiso ? TipoAccion.PrivacidadClientePermitida : TipoAccion.PrivacidadClienteDenegada;
            entrada.clave = Clave(accionLopd, icodcli);
            entrada.tabla = "clientes";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Clave reads inumexp first and iyear second, producing 'inumexp:..;iyear:..' in the key.
        /// </summary>
        public static void RegistrarNivelPrivacidadExp(string instancia, int numEmpresa, Entidades.Operador operador, int inumexp, int iyear, bool permiso)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            var accionLopd = permiso ? TipoAccion.PrivacidadExpPermitida : TipoAccion.PrivacidadExpDenegada;
            entrada.clave = Clave(accionLopd, inumexp, iyear);
            entrada.tabla = "expedien";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Chooses between the case-file and client actions by whether inumexp has a value; iyear
        /// and icodcli are not checked. A null value among the ones used ends up as an empty
        /// segment in the key, because Convert.ToString turns a boxed null into empty text.
        /// </summary>
        public static void RegistrarNivelPrivacidadActuacion(string instancia, int numEmpresa, Entidades.Operador operador, int? inumexp, int? iyear, int? icodcli, DateTime dfechaAct, int linea, bool permiso)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            TipoAccion accionLopd;
            if (inumexp.HasValue)//Privacidad para actuaciones de un expediente
            {
                accionLopd = permiso ? TipoAccion.PrivacidadActuExpPermitida : TipoAccion.PrivacidadActuExpDenegada;
                entrada.clave = Clave(accionLopd, inumexp, iyear, dfechaAct, linea);
                entrada.tabla = "segexp";
            }
            else//Privacidad para actuaciones de cliente
            {
                accionLopd = permiso ? TipoAccion.PrivacidadActuCliPermitida : TipoAccion.PrivacidadActuCliDenegada;
                entrada.clave = Clave(accionLopd, icodcli, dfechaAct, linea);
                entrada.tabla = "segcli";
            }

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Only Historial and PrevisionCobros produce an entry. Any other ModulosControl value
        /// returns before a log object is created, so nothing is written.
        /// </summary>
        public static void RegistrarEntradaModuloControl(string instancia, int numEmpresa, Entidades.Operador operador,ModulosControl modulo)
        {
            TipoAccion accionLopd;
            
                switch(modulo)
                {
                    case ModulosControl.Historial:
                        accionLopd = TipoAccion.AccesoControlHistorial;
                        break;
                    case ModulosControl.PrevisionCobros:
                        accionLopd = TipoAccion.AccesoControlCobros;
                        break;
                    default:
                        return;
                }
            

            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            // These control-module actions share the operator key layout in Clave, so the key
            // identifies who opened the module, not the module's data.
            entrada.clave = Clave(accionLopd, operador?.CodOpe);
            entrada.tabla = null;

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Clave takes icodcli then tipobd: icodcli 150 with tipobd 2 gives
        /// 'Z@13@clientes@icodcli:150;tipobd:2'. The client name goes to entidad.
        /// </summary>
        public static void RegistrarAccesoFichaCliente(string instancia, int numEmpresa, Entidades.Operador operador, int icodcli, int tipobd, string snombrecli)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoBaseDatos, icodcli, tipobd);
            entrada.entidad = snombrecli;
            entrada.tabla = "clientes";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        public static void RegistrarAccesoHistorialCli(string instancia, int numEmpresa, Entidades.Operador operador, int icodcli)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoHistorialCliente, icodcli);
            entrada.tabla = "segcli";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        public static void RegistrarAccesoHistorialExp(string instancia, int numEmpresa, Entidades.Operador operador, int inumexp, int iyear)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoHistorialExp, inumexp, iyear);
            entrada.tabla = "segexp";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// The key identifies the action by client, date and line. The action text in entidad goes
        /// through truncar(255) in CrearEntrada.
        /// </summary>
        public static void RegistrarAccesoActuCli(string instancia, int numEmpresa, Entidades.Operador operador, int icodcli, DateTime dfechaact, int linea, string sactuacion)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoActuCli, icodcli, dfechaact, linea);
            entrada.entidad = sactuacion;
            entrada.tabla = "segcli";

            CrearEntrada(instancia,numEmpresa,operador?.CodOpe,entrada);
        }

        /// <summary>
        /// Clave needs inumexp, iyear, the date and the line in that order. The date is written
        /// with the 's' pattern.
        /// </summary>
        public static void RegistrarAccesoActuExp(string instancia, int numEmpresa, Entidades.Operador operador, int inumexp, int iyear, DateTime dfechaact, int linea, string sactuacion)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoActuExp, inumexp, iyear, dfechaact, linea);
            entrada.entidad = sactuacion;
            entrada.tabla = "segexp";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Sign-up and removal differ only in the TipoAccion passed to RegistrarAccionUsuario.
        /// </summary>
        public static void RegistrarAltaUsuario(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.subusu usuario)
        {
            RegistrarAccionUsuario(instancia, numEmpresa, operador, usuario, TipoAccion.AltaUsuario);
        }

        public static void RegistrarBajaUsuario(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.subusu usuario)
        {
            RegistrarAccionUsuario(instancia, numEmpresa, operador, usuario, TipoAccion.BajaUsuario);
        }

        /// <summary>
        /// Shared body for user sign-ups and removals, keyed by icodsubusu with the user's name as
        /// entidad. A null usuario gives an empty code in the key and a null entidad.
        /// </summary>
        private static void RegistrarAccionUsuario(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.subusu usuario, TipoAccion accionLopd)
        {
            Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(accionLopd, usuario?.icodsubusu);
            entrada.entidad = usuario?.nombre;
            entrada.tabla = "subusu";

            CrearEntrada(instancia,numEmpresa,operador?.CodOpe,entrada);
        }

        /// <summary>
        /// Uses the same icodcli/tipobd key layout as RegistrarAccesoFichaCliente. The three
        /// database actions differ only in their action numbers: 13, 20 and 21.
        /// </summary>
        public static void RegistrarAltaBaseDatos(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.clientes cliente)
        {
            Modelo.Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AltaBaseDatos, cliente?.icodcli, cliente?.tipobd);
            entrada.entidad = cliente?.snombrecli;
            entrada.tabla = "clientes";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        public static void RegistrarBajaBaseDatos(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.clientes cliente)
        {
            Modelo.Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.BajaBaseDatos, cliente?.icodcli, cliente?.tipobd);
            entrada.entidad = cliente?.snombrecli;
            entrada.tabla = "clientes";

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Logs only when RecortarRutaDocumento returns a path; a blank path returns early and
        /// writes nothing. The key holds no identifier, so the shortened path in entidad is the
        /// only record of which document was opened.
        /// </summary>
        public static void RegistrarAccesoDocumento(string instancia, int numEmpresa, string rutaDoc, Modelo.Entidades.Operador operador)
        {
            var ruta = RecortarRutaDocumento(instancia, rutaDoc);
            if (ruta == null) return;

            Modelo.Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.AccesoADocumento);
            entrada.entidad = ruta;
            entrada.tabla = null;

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Same flow as RegistrarAccesoDocumento, with the BorradoDocumento action, whose key is
        /// 'Z@27'.
        /// </summary>
        public static void RegistrarBorradoDocumento(string instancia, int numEmpresa, string rutaDoc, Modelo.Entidades.Operador operador)
        {
            var ruta = RecortarRutaDocumento(instancia, rutaDoc);
            if (ruta == null) return;

            Modelo.Entidades.Auditoria.log entrada = new Entidades.Auditoria.log();
            entrada.clave = Clave(TipoAccion.BorradoDocumento);
            entrada.entidad = ruta;
            entrada.tabla = null;

            CrearEntrada(instancia, numEmpresa, operador?.CodOpe, entrada);
        }

        /// <summary>
        /// Builds 'Z@&lt;action number&gt;@&lt;table&gt;@&lt;field&gt;:&lt;value&gt;;...'. Which
        /// positions of parametros are read depends on the case, so callers must pass values in the
        /// order that case expects. Passing fewer values than a case reads throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static string Clave(RegistroAccionesLopd.TipoAccion accion, params object[] parametros)
        {
            switch (accion)
            {
                case RegistroAccionesLopd.TipoAccion.AccesoOperador:
                case RegistroAccionesLopd.TipoAccion.BloqueoOperador:
                case RegistroAccionesLopd.TipoAccion.NivelPrivacidadPermitido:
                case RegistroAccionesLopd.TipoAccion.NivelPrivacidadDenegado:
                case RegistroAccionesLopd.TipoAccion.AccesoControlHistorial:
                case RegistroAccionesLopd.TipoAccion.AccesoControlCobros:
                    // AccesoOperador with code 7 gives 'Z@0@Operador@Operador:7'. The
                    // privacy-level and control-module actions reuse this operator layout.
                    return string.Format("Z@{0}@Operador@Operador:{1}", (int)accion, Convert.ToString(parametros[0]));
                case RegistroAccionesLopd.TipoAccion.AccesoFallidoOperador:
                    // A failed login carries only its action number; the typed name is stored in
                    // entidad by the caller.
                    return string.Format("Z@{0}", (int)accion);
                case RegistroAccionesLopd.TipoAccion.PrivacidadClientePermitida:
                case RegistroAccionesLopd.TipoAccion.PrivacidadClienteDenegada:
                case RegistroAccionesLopd.TipoAccion.AccesoHistorialCliente:
                    return string.Format("Z@{0}@clientes@icodcli:{1}", (int)accion, Convert.ToString(parametros[0]));
                case RegistroAccionesLopd.TipoAccion.PrivacidadExpPermitida:
                case RegistroAccionesLopd.TipoAccion.PrivacidadExpDenegada:
                case RegistroAccionesLopd.TipoAccion.AccesoHistorialExp:
                    // AccesoHistorialExp (17) with inumexp 15 and iyear Y gives
                    // 'Z@17@expedien@inumexp:15;iyear:Y'.
                    return string.Format("Z@{0}@expedien@inumexp:{1};iyear:{2}", (int)accion, Convert.ToString(parametros[0]), Convert.ToString(parametros[1]));               
                case RegistroAccionesLopd.TipoAccion.AltaUsuario:
                case RegistroAccionesLopd.TipoAccion.BajaUsuario:
                    return string.Format("Z@{0}@subusu@icodsubusu:{1}", (int)accion, Convert.ToString(parametros[0]));
                case RegistroAccionesLopd.TipoAccion.AccesoBaseDatos:
                case RegistroAccionesLopd.TipoAccion.AltaBaseDatos:
                case RegistroAccionesLopd.TipoAccion.BajaBaseDatos:
                    return string.Format("Z@{0}@clientes@icodcli:{1};tipobd:{2}", (int)accion, Convert.ToString(parametros[0]), Convert.ToString(parametros[1]));
                case RegistroAccionesLopd.TipoAccion.AccesoActuCli:
                case RegistroAccionesLopd.TipoAccion.PrivacidadActuCliPermitida:
                case RegistroAccionesLopd.TipoAccion.PrivacidadActuCliDenegada:
                    // The date is read through Convert.ToDateTime and written with the invariant
                    // 's' pattern (yyyy-MM-ddTHH:mm:ss), so the key does not depend on the current
                    // culture. Order: icodcli, date, line.
                    return string.Format("Z@{0}@segcli@icodcli:{1};dfechaact:{2};linea:{3}", (int)accion, Convert.ToString(parametros[0]), Convert.ToDateTime(parametros[1]).ToString("s"), Convert.ToString(parametros[2]));
                case RegistroAccionesLopd.TipoAccion.AccesoActuExp:
                case RegistroAccionesLopd.TipoAccion.PrivacidadActuExpPermitida:
                case RegistroAccionesLopd.TipoAccion.PrivacidadActuExpDenegada:
                    // Reads four values: inumexp, iyear, the date and the line.
                    return string.Format("Z@{0}@segexp@inumexp:{1};iyear:{2};dfechaact:{3};linea:{4}", (int)accion, Convert.ToString(parametros[0]), Convert.ToString(parametros[1]), Convert.ToDateTime(parametros[2]).ToString("s"), Convert.ToString(parametros[3]));
                case RegistroAccionesLopd.TipoAccion.AccesoADocumento:
                case RegistroAccionesLopd.TipoAccion.BorradoDocumento:
                    return string.Format("Z@{0}", (int)accion);
                // Actions without a case here, such as AccesoFacturacionEmitida or LoginError, get
                // an empty key.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Shortens a document path for the entidad column.
        /// </summary>
        private static string RecortarRutaDocumento(string instancia, string ruta)
        {
            // When Cadenas.strVacio judges the path empty, null is returned and the caller logs
            // nothing.
            if (Cadenas.strVacio(ruta)) return null;

            string planjuridico = ObtenerConfiguracion.DirectorioPlanJuridico(instancia);
            // A base 'X:\Plan\' with the path 'X:\Plan\Docs\a.pdf' leaves 'Docs\a.pdf'. Paths
            // outside the base are kept whole.
            if (ruta.StartsWith(planjuridico, StringComparison.CurrentCultureIgnoreCase))
                ruta = ruta.Replace(planjuridico, string.Empty);

            return ruta.truncar(255);
        }

        /// <summary>
        /// numEmpresa is nullable so that login entries without a company can pass null. codOpe is
        /// narrowed to short? for the operador column, and null stays null.
        /// </summary>
        private static void CrearEntrada(string instancia, int? numEmpresa, int? codOpe, Entidades.Auditoria.log entrada)
        {
            // Passed through truncar(255) here once for every caller, so the Registrar methods do
            // not do it themselves.
            entrada.entidad = entrada.entidad.truncar(255);

            // TipoLog.DesdeCodigo is 'Z', so tipo becomes the one-character string "Z". This
            // matches the 'Z@' prefix that Clave puts on every non-empty key.
            entrada.tipo = Convert.ToString((char)TipoLog.DesdeCodigo);
            entrada.operador = (short?)codOpe;
            // Local machine time, not UTC.
            entrada.timestamp = DateTime.Now;
            // Keeps aplicacion if it was already set; otherwise stores an empty string rather than
            // null.
            entrada.aplicacion = entrada.aplicacion ?? "";
            entrada.equipo = Environment.MachineName;
            entrada.modoCliente = false;
            entrada.autorizado = true;

            // An error from CrearLog is shown in a WPF message box, passed to
            // LogManager.RecordError and then swallowed. The audited action carries on even when
            // its entry was not saved.
            try
            {
                ServicioAuditoria.CrearLog(instancia, numEmpresa, entrada);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha producido un error al registrar una acción del programa.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.RecordError(ex);
            }
        }


        /// <summary>
        /// The values are char literals, so casting to char gives the letter written to tipo. Only
        /// DesdeCodigo is read in this class.
        /// </summary>
        public enum TipoLog
        {
            [Description("Alta")]
            Insert = 'I',
            [Description("Modificación")]
            Update = 'U',
            [Description("Baja")]
            Delete = 'D',
            [Description("Acceso")]
            Acceso = 'R',
            [Description("")]
            DesdeCodigo = 'Z'
        }

        /// <summary>
        /// Clave writes these numbers into every key. Only the first three have explicit values;
        /// the rest are numbered by position, from NivelPrivacidadPermitido at 3 up to LoginError
        /// at 29. Inserting or reordering members would change what new keys mean compared with
        /// stored ones.
        /// </summary>
        public enum TipoAccion
        {
            [Description("Acceso Operador")]
            AccesoOperador=0,
            [Description("Acceso fallido Operador")]
            AccesoFallidoOperador=1,
            [Description("Bloqueo Operador")]
            BloqueoOperador=2,
            [Description("Nivel de Privacidad permitido")]
            NivelPrivacidadPermitido,
            [Description("Nivel de Privacidad insuficiente")]
            NivelPrivacidadDenegado,
            [Description("Nivel de Privacidad permitido")]
            PrivacidadClientePermitida,
            [Description("Nivel de Privacidad insuficiente")]
            PrivacidadClienteDenegada,
            [Description("Nivel de Privacidad permitido")]
            PrivacidadExpPermitida,
            [Description("Nivel de Privacidad insuficiente")]
            PrivacidadExpDenegada,
            [Description("Acceso Facturación emitida")]
            AccesoFacturacionEmitida,
            [Description("Acceso Gestión de cobros")]
            AccesoGestionCobros,
            [Description("Acceso Control Historial")]
            AccesoControlHistorial,
            [Description("Acceso Control Cobros")]
            AccesoControlCobros,
            [Description("Acceso a Ficha")]
            AccesoBaseDatos,
            [Description("Acceso Actuación")]
            AccesoActuCli,
            [Description("Acceso Actuación")]
            AccesoActuExp,
            [Description("Acceso Historial")]
            AccesoHistorialCliente,
            [Description("Acceso Historial")]
            AccesoHistorialExp,
            [Description("Alta de Usuario")]
            AltaUsuario,
            [Description("Baja de Usuario")]
            BajaUsuario,
            [Description("")]
            AltaBaseDatos,
            [Description("")]
            BajaBaseDatos,
            [Description("Nivel de Privacidad permitido")]
            PrivacidadActuCliPermitida,
            [Description("Nivel de Privacidad insuficiente")]
            PrivacidadActuCliDenegada,
            [Description("Nivel de Privacidad permitido")]
            PrivacidadActuExpPermitida,
            [Description("Nivel de Privacidad insuficiente")]
            PrivacidadActuExpDenegada,
            [Description("Acceso a Documento")]
            AccesoADocumento,
            [Description("Borrado de Documento")]
            BorradoDocumento,
            [Description("Login bloqueado")]
            LoginBlocked,
            [Description("Login erróneo")]
            LoginError
        }
    }
}
