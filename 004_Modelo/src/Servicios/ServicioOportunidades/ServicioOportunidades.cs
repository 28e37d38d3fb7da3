/*
 * Exposes reads and writes of opportunities (oporcli), their lines (oporcuentas), payments,
 * relations and predefined concepts. Each call is forwarded, with the instance name and company
 * number, to the one OportunidadesDao field. Some methods wrap the call so that any exception is
 * logged in full through LogManager and replaced by a plain Exception with a fixed message; the
 * rest let DAO exceptions through unchanged. A few add their own logic. DuplicarTareaEnOtroAno
 * reads a task, moves its date and hands it to crear. getTipoCuenta and setTipoCuenta translate
 * between billing kinds and the codes stored on lines. CargarNotasHistorial builds plain or RTF
 * text from ActuacionVistaNotas rows made by fromDataRow.
 */
using Modelo.DAOs.OportunidadesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Modelo.Servicios.ServicioOportunidades
{
    /// <summary>
    /// Servicio de oportunidades, tareas y pedidos (oporcli) y sus conceptos (oporcuentas).
    /// </summary>
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Set from the factory when each service instance is built, and used by every method in
        /// both parts of this partial class; nothing here reassigns it.
        /// </summary>
        OportunidadesDaoSqlServer OportunidadesDao = FactoriaDAOs.OportunidadesDAO;

        /// <summary>
        /// Tipo guardado en oporcli.tipoOportunidad; las filas sin tipo son oportunidades.
        /// </summary>
        public enum TipoOportunidad
        {
            /// <summary>
            /// Todas sits at -1, apart from the non-negative codes that follow.
            /// </summary>
            Todas = -1,
            Oportunidades = 0,
            Tareas = 1,
            Pedidos = 2,
            OperacionCobro = 3,
            BANCO_MALO = 4,
            COMERCIAL = 5,
            Colaboracion = 6,
            ExpedienteCliente = 7,
            /// <summary>
            /// From here several names are aliases that share a value with an earlier member:
            /// Consulta, Oportunidad and OPO_PED_REC are all 0, and OportunidadPorCliente is 1 like
            /// Tareas. Comparisons treat aliases as equal, and ToString on such a value may return
            /// any of its names, so never rely on the name text.
            /// </summary>
            Consulta = Oportunidades,
            Tarea = Tareas,
            tarea = Tareas,
            Pedido = Pedidos,
            TODAS = Todas,
            Todos = Todas,
            Oportunidad = Oportunidades,
            tipoOportunidad = Oportunidades,
            TipoOportunidades = Oportunidades,
            /// <summary>
            /// Codes resume at 8 after the aliases. 13 and 14 have no name, so a stored 13 or 14
            /// still casts to this enum but prints as the bare number.
            /// </summary>
            Recobros = 8,
            Compras = 9,
            Productos = 10,
            Servicios = 11,
            cliprevcobro = 12,
            OPO_PED_REC = Oportunidades,
            OportunidadPorCliente = Tareas,
            Pendientes = 15,
            Presupuesto = 16,
            ManualNormal = 17,
            expediente = 18,
            Solicitudes = 19,
            PREDEFINIDOS = 20,
            Asociada = 21,
            Actuacion = 22,
            PresupuestoCliente = 23,
            OPORTUNIDAD_CRM = 24,
            MANTENIMIENTO = 25,
            Directa = 26,
            Incidencia = 27,
            Produccion = 28,
            TareasExpedientes = 29,
            TareasClientes = 30,
            Proyecto = 31,
            General = 32,
            Servicio = 33,
            Proveedores = 34,
            Ventas = 35
        }

        /// <summary>
        /// Actuación de una oportunidad tal como se muestra en la vista de notas del historial.
        /// </summary>
        public class ActuacionVistaNotas
        {
            public DateTime dfechaact { get; set; }
            public DateTime? horainiact { get; set; }
            public string sactuacion { get; set; }
            public string usuario { get; set; }
            public string notas { get; set; }
            public int? tiempo { get; set; }

            /// <summary>
            /// Reads the row by column name, so the table must have all six columns or the indexer
            /// throws. dfechaact is required, because a DBNull there makes Convert.ToDateTime
            /// throw. horainiact and tiempo become null on DBNull. The three text columns become
            /// empty strings, since Convert.ToString turns DBNull into an empty string.
            /// </summary>
            public static ActuacionVistaNotas fromDataRow(DataRow fila)
            {
                ActuacionVistaNotas vista = new ActuacionVistaNotas();
                vista.dfechaact = Convert.ToDateTime(fila["dfechaact"]);
                vista.horainiact = fila["horainiact"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(fila["horainiact"]);
                vista.sactuacion = Convert.ToString(fila["sactuacion"]);
                vista.usuario = Convert.ToString(fila["usuario"]);
                vista.notas = Convert.ToString(fila["notas"]);
                vista.tiempo = fila["tiempo"] == DBNull.Value ? (int?)null : Convert.ToInt32(fila["tiempo"]);
                return vista;
            }
        }

        public oporcli buscarOportunidad(string instancia, int numEmpresa, int icodopor, bool throwIfNotExists = true)
        {
            try
            {
                return OportunidadesDao.buscar(instancia, numEmpresa, icodopor, throwIfNotExists);
            }
            catch (Exception ex)
            {
                // The full exception text goes only to the log. The new Exception carries a fixed
                // message and no inner exception, so callers cannot tell one cause from another.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la oportunidad");
            }
        }

        /// <summary>
        /// Same lookup and error handling as above, but the row is found by client, line and date
        /// instead of by icodopor.
        /// </summary>
        public oporcli buscarOportunidad(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            try
            {
                return OportunidadesDao.buscar(instancia, numEmpresa, icodcli, linea, dfecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la oportunidad");
            }
        }

        /// <summary>
        /// Copia la tarea al año indicado, en el mismo día y hora, con la etapa y el estado dados.
        /// Devuelve el año de la copia, o -1 si no se ha podido copiar.
        /// </summary>
        public int DuplicarTareaEnOtroAno(Modelo.Contexto.ContextoUsu contexto, int icodopor, int año, string etapa, string estado)
        {
            try
            {
                // The entity read here is changed below and then passed to crear, not to
                // actualizar.
                oporcli tarea = OportunidadesDao.buscar(contexto.instancia, contexto.numEmpresa, icodopor);
                DateTime fecha = tarea.dfecha;
                // Keeps the month, the day and the time of day, clamping the day to the length of
                // the target month. Example: 29/02/2024 10:15 copied to 2023 gives 28/02/2023
                // 10:15, since DaysInMonth(2023, 2) is 28. A year outside 1 to 9999 throws here
                // and ends in the -1 return.
                tarea.dfecha = new DateTime(año, fecha.Month, Math.Min(fecha.Day, DateTime.DaysInMonth(año, fecha.Month))).Add(fecha.TimeOfDay);
                tarea.etapa = etapa;
                tarea.estado = estado;
                // Only dfecha, etapa and estado differ from the task as read; every other field
                // goes to crear unchanged.
                OportunidadesDao.crear(contexto.instancia, contexto.numEmpresa, tarea);
                // On success it returns the target year itself, so a caller can compare the result
                // with -1.
                return año;
            }
            catch (Exception ex)
            {
                // Unlike the lookups, failures here are logged and swallowed, so the caller sees
                // only -1.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                return -1;
            }
        }

        /// <summary>
        /// backcolor is passed through as given, null included. There is no exception handling
        /// here, so DAO errors reach the caller unwrapped and unlogged.
        /// </summary>
        public void SetColorFondoOportunidad(string instancia, int numEmpresa, int icodopor, int? backcolor)
        {
            OportunidadesDao.SetBackColor(instancia, numEmpresa, icodopor, backcolor);
        }

        /// <summary>
        /// Forwards the three nullable values as given and returns the DAO's int unchanged.
        /// </summary>
        public int ActualizarUsuarioEtapaOrdenTarea(string instancia, int numEmpresa, int icodopor, int? icodusu, string etapa, int? orden)
        {
            return OportunidadesDao.ActualizarUsuarioEtapaOrden(instancia, numEmpresa, icodopor, icodusu, etapa, orden);
        }

        public void actualizarOportunidad(string instancia, int numEmpresa, oporcli oportunidad, DateTime? old_dfecha)
        {
            try
            {
                // old_dfecha is forwarded untouched alongside the updated entity.
                OportunidadesDao.actualizar(instancia, numEmpresa, oportunidad, old_dfecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la oportunidad");
            }
        }

        public void actualizarConceptoOportunidad(string instancia, int numEmpresa, oporcuentas concepto)
        {
            try
            {
                // This method always passes null as the fourth DAO argument.
                OportunidadesDao.actualizarConcepto(instancia, numEmpresa, concepto, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el concepto de la oportunidad");
            }
        }

        /// <summary>
        /// The line of opportunity concepts with that key; icodopor, when given, narrows the search
        /// to that opportunity.
        /// </summary>
        public oporcuentas buscarConceptoOportunidad(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, int? icodopor = null)
        {
            try
            {
                // A null icodopor is forwarded as null, which leaves the search to the other three
                // key values.
                return OportunidadesDao.buscarConcepto(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el concepto de la oportunidad");
            }
        }

        public oporcuentas buscarLineaOporCuentasParaGenerarMovStock(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            try
            {
                // Takes the same key values as buscarConceptoOportunidad, without icodopor, and
                // fails with the same message. When it fails, only the logged text shows which
                // lookup was run.
                return OportunidadesDao.buscarLineaOporCuentasParaGenerarMovStock(instancia, numEmpresa, icodcli, linea, dfecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el concepto de la oportunidad");
            }
        }

        /// <summary>
        /// Tipo de los conceptos predefinidos de la lista de conceptos campoConcepto de la oportunidad (1 a 3:
        /// ConceptosOpor1 a ConceptosOpor3); 0, los honorarios. Cualquier otro, null.
        /// </summary>
        public Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido? ObtenerTipoPredefinido(int campoConcepto)
        {
            // Example: 2 gives ConceptosOpor2 and 7 gives null, so callers must handle null. Note
            // that the Honorarios result for 0 is rejected by
            // obtenerListaGruposConceptosOportunidades.
            switch (campoConcepto)
            {
                case 0: return Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.Honorarios;
                case 1: return Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor1;
                case 2: return Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor2;
                case 3: return Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor3;
                default: return null;
            }
        }

        /// <summary>
        /// Alta de un concepto predefinido de la lista campo en la pestaña indice, al final de su orden.
        /// </summary>
        public void crearConceptoPredefinido(string instancia, int numEmpresa, int indice, int campo, string descripcion)
        {
            try
            {
                // The next order number is fetched for indice alone, without campo, so the
                // numbering runs across all concept lists of that tab. It is read before the
                // insert so that the new entry follows the existing ones.
                int orden = OportunidadesDao.obtenerOrdenSiguienteConceptosPredefinidos(instancia, numEmpresa, indice);
                OportunidadesDao.crearConceptosPredefinidos(instancia, numEmpresa, indice, orden, campo, descripcion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el concepto predefinido");
            }
        }

        public DataTable obtenerConceptosPredefinidos(string instancia, int numEmpresa, int indice, int campo)
        {
            try
            {
                // Filtered by both tab (indice) and list (campo), unlike the order lookup used
                // when creating a concept.
                return OportunidadesDao.obtenerConceptosPredefinidos(instancia, numEmpresa, indice, campo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los conceptos predefinidos");
            }
        }

        public void migrarConceptosOportunidadesAPestaña(string instancia, int numEmpresa, Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido tipo, int indiceAntiguo, int idPestanaNueva)
        {
            try
            {
                // The enum value is cast to short for the DAO, so any eTipoPredefinido passed here
                // must fit in a short.
                OportunidadesDao.migrarConceptosAPestaña(instancia, numEmpresa, (short)tipo, indiceAntiguo, idPestanaNueva);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al migrar los conceptos predefinidos al nuevo sistema de pestañas");
            }
        }

        /// <summary>
        /// Names of the old groups of predefined opportunity concepts of the given kind, read from
        /// its list file (Oportunidades, OportunidadesServicio or Pedidos); without a file the
        /// groups are Grupo1 to Grupo15, as for articles and fees.
        /// </summary>
        public List<string> obtenerListaGruposConceptosOportunidades(string instancia, Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido tipo)
        {
            Configuracion.Parametr.TipoFicheroEnum fichero;
            // Only the three opportunity concept kinds map to a groups file. Any other kind,
            // including Honorarios from ObtenerTipoPredefinido(0), throws ArgumentException with
            // the kind in its message.
            switch (tipo)
            {
                case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor1:
                    fichero = Configuracion.Parametr.TipoFicheroEnum.GruposOportunidades;
                    break;
                case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor2:
                    fichero = Configuracion.Parametr.TipoFicheroEnum.GruposOportunidadesServicio;
                    break;
                case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor3:
                    fichero = Configuracion.Parametr.TipoFicheroEnum.GruposPedidos;
                    break;
                default:
                    throw new ArgumentException("Tipo de conceptos de oportunidad incorrecto: " + tipo, nameof(tipo));
            }

            List<string> grupos = Configuracion.Parametr.obtenerContenidoFichero(instancia, Configuracion.Parametr.ObtenerNombreDeFichero(fichero), false, false);
            // When nothing is read, fifteen default names are built instead: Grupo1 to Grupo15,
            // since i runs from 1 while below 16.
            if (grupos.Count == 0)
            {
                grupos = new List<string>();
                for (int i = 1; i < 16; i++)
                    grupos.Add("Grupo" + i);
            }
            return grupos;
        }

        public Modelo.Servicios.ServicioFacturacion.TipoCuenta getTipoCuenta(oporcuentas concepto)
        {
            // A null concepto throws here before any lookup; otherwise only its tipocuenta code
            // decides the kind.
            return getTipoCuenta(concepto.tipocuenta);
        }

        /// <summary>
        /// Kind of an opportunity line from its tipocuenta code. Opportunity lines store articles
        /// as "SERVICIO" (their movstockarticulo counts them as articles) and fees as "HONORARIO";
        /// any other code reads as in billing.
        /// </summary>
        public Modelo.Servicios.ServicioFacturacion.TipoCuenta getTipoCuenta(string tipocuenta)
        {
            // SERVICIO reads back as ARTICULOS, never as TipoCuenta.SERVICIO. Codes such as GASTO
            // and KIT, which setTipoCuenta writes, fall to the billing service, which is called
            // with both extra arguments null.
            switch (tipocuenta)
            {
                case Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.SERVICIO:
                    return Modelo.Servicios.ServicioFacturacion.TipoCuenta.ARTICULOS;
                case Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.HONORARIO:
                    return Modelo.Servicios.ServicioFacturacion.TipoCuenta.HONORARIO;
                default:
                    return Factorias.Servicios.ServicioFacturacion.getTipoCuenta(tipocuenta, null, null);
            }
        }

        /// <summary>
        /// Stores on an opportunity line the tipocuenta code that getTipoCuenta reads back: articles
        /// as "SERVICIO", fees and expenses as "HONORARIO", any other kind with its billing code.
        /// </summary>
        public void setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta tipoCuenta, oporcuentas concepto)
        {
            // Round trips lose information. SERVICIO and ARTICULOS both store the SERVICIO code
            // and read back as ARTICULOS. GASTO stores HONORARIO and reads back as HONORARIO. A
            // kind with no case here leaves concepto.tipocuenta as it was, since the switch has no
            // default.
            switch (tipoCuenta)
            {
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.SERVICIO:
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.ARTICULOS:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.SERVICIO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.HONORARIO:
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.GASTO:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.HONORARIO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.SUPLIDO:
                    // SUPLIDO is stored under the GASTO billing code, so among codes written here,
                    // GASTO on a line stands for a SUPLIDO.
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.GASTO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.PROVISION:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.PROVISION;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.COBRO:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.COBRO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.DESCUENTO:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.DESCUENTO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.VARIOS:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.VARIOS;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.DERECHO:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.DERECHO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.ANTICIPO:
                    concepto.tipocuenta = Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.ANTICIPO;
                    break;
                case Modelo.Servicios.ServicioFacturacion.TipoCuenta.KIT:
                    // KIT is the only kind written as a literal string rather than a billing
                    // constant.
                    concepto.tipocuenta = "KIT";
                    break;
            }
        }

        /// <summary>
        /// Como la siguiente, con las limiteActuaciones primeras actuaciones (todas si no es positivo).
        /// </summary>
        public string CargarNotasHistorial(string instancia, config configuracion, List<ActuacionVistaNotas> actuaciones, bool esTimeReport, bool enRtf, bool conExpediente, int limiteActuaciones)
        {
            // Keeps the first limiteActuaciones items in list order, so the caller's sorting
            // decides which ones remain. Example: 10 actions with a limit of 3 keep items 0 to 2.
            // A limit of 0 or below, or a list no longer than the limit, keeps everything.
            // GetRange makes a new list, so the caller's list is not cut, and a null list throws
            // here.
            if (limiteActuaciones > 0 && actuaciones.Count > limiteActuaciones)
                actuaciones = actuaciones.GetRange(0, limiteActuaciones);
            return CargarNotasHistorial(configuracion, actuaciones, esTimeReport, enRtf, conExpediente);
        }

        /// <summary>
        /// Texto de las notas del historial de una oportunidad: fecha, usuario y actuación de cada
        /// línea seguidos de sus notas (y del tiempo en time report).
        /// </summary>
        public string CargarNotasHistorial(config configuracion, List<ActuacionVistaNotas> actuaciones, bool esTimeReport, bool enRtf, bool conExpediente)
        {
            // In RTF each break is the \par control word plus the space that ends it; in plain
            // text it is Environment.NewLine.
            string salto = enRtf ? "\\par " : Environment.NewLine;
            StringBuilder texto = new StringBuilder();
            foreach (ActuacionVistaNotas actuacion in actuaciones)
            {
                // The / in this format is replaced by the current culture's date separator, and
                // the : below by its time separator.
                texto.Append(actuacion.dfechaact.ToString("dd/MM/yyyy"));
                if (actuacion.horainiact.HasValue)
                    texto.Append(" " + actuacion.horainiact.Value.ToString("HH:mm"));
                // Example, with esTimeReport set and tiempo 15: "05/03/2024 09:30 usuario -
                // Llamada (15 min)". Without a start hour the time part is left out.
                texto.Append(" " + actuacion.usuario + " - " + actuacion.sactuacion);
                if (esTimeReport && actuacion.tiempo.HasValue)
                    texto.Append(" (" + actuacion.tiempo.Value + " min)");
                texto.Append(salto);
                // Notes are inserted as stored. They are skipped when null or empty, which is what
                // fromDataRow makes of a DBNull.
                if (!String.IsNullOrEmpty(actuacion.notas))
                    texto.Append(actuacion.notas + salto);
                // Always added, so each entry ends with an empty line, the last one included.
                texto.Append(salto);
            }
            // The RTF wrapper is added once around the whole text. An empty list gives an empty
            // string, or {\rtf1 } in RTF.
            return enRtf ? "{\\rtf1 " + texto.ToString() + "}" : texto.ToString();
        }

        public void CrearOporclireloporcli(string instancia, int numEmpresa, oporcliRelOporcli oporcliRelOporcli)
        {
            // From here on each method forwards straight to the DAO with no try/catch. Its
            // exceptions reach the caller unchanged and are not logged by this service.
            OportunidadesDao.CrearOporclireloporcli(instancia, numEmpresa, oporcliRelOporcli);
        }

        public void EliminarRelacionEntreOportunidades(string instancia, int numEmpresa, int idOpor1, int idOpor2)
        {
            OportunidadesDao.EliminarRelacionEntreOportunidades(instancia, numEmpresa, idOpor1, idOpor2);
        }

        public int NumeroConceptosOportunidad(String instancia, int numEmpresa, int icodopor)
        {
            // Returns the DAO's line count for icodopor; buscarConceptosOportunidad below returns
            // the lines themselves.
            return OportunidadesDao.NumeroConceptosOportunidad(instancia, numEmpresa, icodopor);
        }

        public void actualizarOporcuentasadjun(string instancia, int numEmpresa, Modelo.Entidades.oporcuentasadjun oporcuentasadjun)
        {
            OportunidadesDao.actualizarOporcuentasadjun(instancia, numEmpresa, oporcuentasadjun);
        }

        public void actualizarOporcuentasdcto(string instancia, int numEmpresa, Modelo.Entidades.oporcuentasdcto oporcuentasdcto)
        {
            OportunidadesDao.actualizarOporcuentasdcto(instancia, numEmpresa, oporcuentasdcto);
        }

        public List<oporcuentas> buscarConceptosOportunidad(String instancia, int numEmpresa, int icodopor)
        {
            // The multi-row counterpart of buscarConceptoOportunidad, which finds a single line by
            // client, date and linea.
            return OportunidadesDao.buscarConceptosOportunidad(instancia, numEmpresa, icodopor);
        }

        public Modelo.Entidades.oporcuentasadjun buscarOporcuentasadjun(string instancia, int numEmpresa, int id)
        {
            return OportunidadesDao.buscarOporcuentasadjun(instancia, numEmpresa, id);
        }

        public oporcuentasdcto buscarOporcuentasdcto(string instancia, int numEmpresa, int id)
        {
            return OportunidadesDao.buscarOporcuentasdcto(instancia, numEmpresa, id);
        }

        public void crearCobro(string instancia, int numEmpresa, oporcobros cobro)
        {
            OportunidadesDao.crearCobro(instancia, numEmpresa, cobro);
        }

        public void eliminarCobro(string instancia, int numEmpresa, int id)
        {
            // Removes one payment, chosen by its own id.
            OportunidadesDao.eliminarCobro(instancia, numEmpresa, id);
        }

        public void eliminarCobrosOportunidad(string instancia, int numEmpresa, int icodopor)
        {
            // Takes an opportunity code rather than a payment id, so it works on that
            // opportunity's payments as a whole.
            OportunidadesDao.eliminarCobrosOportunidad(instancia, numEmpresa, icodopor);
        }

        public void eliminarConceptosPredefinidos(string instancia, int numEmpresa, int indice, int orden, int campo, string descripcion)
        {
            OportunidadesDao.eliminarConceptosPredefinidos(instancia, numEmpresa, indice, orden, campo, descripcion);
        }

        public void eliminarOporrelcli(string instancia, int numEmpresa, int id)
        {
            OportunidadesDao.eliminarOporrelcli(instancia, numEmpresa, id);
        }

        public void eliminarTerceroOportunidad(string instancia, int numEmpresa, int id)
        {
            OportunidadesDao.eliminarTerceroOportunidad(instancia, numEmpresa, id);
        }

        public void modificarDescuentosConceptosOportunidad(string instancia, int numEmpresa, int icodopor, decimal dcto)
        {
            // One decimal dcto is passed for the whole opportunity in a single call, not line by
            // line.
            OportunidadesDao.modificarDescuentosConceptosOportunidad(instancia, numEmpresa, icodopor, dcto);
        }

        public DataTable obtenerCobros(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.obtenerCobros(instancia, numEmpresa, icodopor);
        }

        public DataTable obtenerDatosRelacionProformaOporcli(string instancia, int numEmpresa, List<int> ids)
        {
            // The ids list is forwarded as given, with no check here for null or empty.
            return OportunidadesDao.obtenerDatosRelacionProformaOporcli(instancia, numEmpresa, ids);
        }

        public DataTable obtenerDatosTareasSinFacturar(string instancia, int numEmpresa, int dcto, int iyear)
        {
            return OportunidadesDao.obtenerDatosTareasSinFacturar(instancia, numEmpresa, dcto, iyear);
        }

        public DataTable obtenerFacturasRelacionadas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            return OportunidadesDao.obtenerFacturasRelacionadas(instancia, numEmpresa, icodcli, dfecha, linea);
        }

        public oporcli obtenerOporcliPorId(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.obtenerOporcliPorId(instancia, numEmpresa, icodopor);
        }

        public DataTable obtenerPrevisionesCobroRelacionadas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            return OportunidadesDao.obtenerPrevisionesCobroRelacionadas(instancia, numEmpresa, icodcli, dfecha, linea);
        }

        public DataTable obtenerTodosLosConceptosPredefinidos(string instancia, int numEmpresa, int campo)
        {
            return OportunidadesDao.obtenerTodosLosConceptosPredefinidos(instancia, numEmpresa, campo);
        }

        public List<Tuple<string, string>> obtenerserietipologiaportipooportunidad(String instancia, int numEmpresa, string tipo)
        {
            // tipo is a string here, not a TipoOportunidad, and the tuples are returned as the DAO
            // builds them.
            return OportunidadesDao.obtenerserietipologiaportipooportunidad(instancia, numEmpresa, tipo);
        }

        public void TraspasarOportunidad(string instancia, int numEmpresa, oporcli oportunidad, int nuevoCliente)
        {
            // The opportunity entity and the new client code go to the DAO together; nothing here
            // compares the new client with the current one.
            OportunidadesDao.TraspasarOportunidad(instancia, numEmpresa, oportunidad, nuevoCliente);
        }
    }
}
