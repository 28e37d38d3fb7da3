namespace Modelo.Servicios.ServicioRecordatorios
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using Modelo.DAOs.RecordatoriosDao;
    using Modelo.Entidades;
    using Modelo.Factorias;
    using Modelo.Logs;
    using static Modelo.Logs.LogManager;
    using static Modelo.Logs.LogManager.MessageType;
    using static Modelo.DAOs.Factorias.FactoriaConexionSqlServer;
    using static Modelo.Entidades.actuoperadores;
    using static Modelo.Entidades.IActuacion;
    using static Modelo.Factorias.FactoriaDAOs;

    /// <summary>
    /// Servicio para gestionar los recordatorios e informes automáticos de los trabajadores
    /// </summary>
    public class ServicioRecordatorios
    {
        private RecordatoriosDaoSqlServer recordatoriosDao = FactoriaDAOs.RecordatoriosDao;

        /// <summary>
        /// Obtiene la lista de plantillasmailagenda de una empresa
        /// </summary>
        /// <param name="instancia">Instancia de la que obtener la plantilla</param>
        /// <param name="numEmpresa">Numero de la empresa de la instancia</param>
        /// <returns>Devuelve la lista de plantillas de la instancia en cuestión</returns>
        public List<plantillasmailagenda> obtenerPlantillasAgenda(string instancia, int numEmpresa)
        {
            try
            {
                List<plantillasmailagenda> plantillas = new List<plantillasmailagenda>();
                // Exceptions are logged with the instance and rethrown with "throw;", which keeps
                // the original stack trace.
                DataTable tabla = recordatoriosDao.obtenerPlantillasAgenda(instancia, numEmpresa);

                foreach (DataRow row in tabla.Rows)
                    plantillas.Add(crearinstanciaPlantilla(row));

                return plantillas;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al obtener plantillasagenda: " + ex.ToString(), instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca una plantillasmailagenda de una empresa por su id
        /// </summary>
        /// <param name="instancia">Instancia de la que obtener la plantilla</param>
        /// <param name="numEmpresa">Numero de la empresa de la instancia</param>
        /// <param name="id">Id de la plantilla a buscar</param>
        /// <returns>Devuelve la plantilla encontrada o null si no existe</returns>
        public plantillasmailagenda buscarPlantillasAgenda(string instancia, int numEmpresa,int id)
        {
            try
            {
                DataTable tabla = recordatoriosDao.buscarPlantillasAgenda(instancia,numEmpresa,id);

                if (tabla.Rows.Count > 0)
                    return crearinstanciaPlantilla(tabla.Rows[0]);
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al buscar plantillasagenda: " + ex.ToString(), instancia);
                throw;
            }
        }

        /// <summary>
        /// Crea una nueva plantilla en la tabla plantillasmailagenda
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="plantilla">Entidad plantillasmailagenda que se almacenará en bd</param>
        public void crearPlantillasAgenda(string instancia, int numEmpresa, plantillasmailagenda plantilla)
        {
            try
            {
                recordatoriosDao.crearPlantillasAgenda(instancia, numEmpresa, plantilla);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al crear plantillaagenda: " + ex.ToString(), instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza una plantilla en la tabla plantillasmailagenda
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="plantilla">Entidad plantillasmailagenda que se actualizará en bd</param>
        public void actualizarPlantillasAgenda(string instancia, int numEmpresa, plantillasmailagenda plantilla)
        {
            try
            {
                recordatoriosDao.actualizarPlantillasAgenda(instancia, numEmpresa, plantilla);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al actualizar plantillaagenda: " + ex.ToString(), instancia);
                throw;
            }
        }

        /// <summary>
        /// Crea una nueva instancia de plantillasmailagenda con los datos de un DataRow
        /// </summary>
        /// <param name="row">Fila de donde sacar los datos</param>
        /// <returns>Nueva entidad con los datos</returns>
        private plantillasmailagenda crearinstanciaPlantilla(DataRow row)
        {
            plantillasmailagenda plantilla = new plantillasmailagenda();

            // A direct cast is used for id, so a null id throws InvalidCastException. The text
            // fields go through getNullableString.
            plantilla.id    = (int)row["id"];
            plantilla.nombre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["nombre"]);
            plantilla.asunto = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["asunto"]);
            plantilla.texto = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["texto"]);

            return plantilla;
        }

        /// <summary>
        /// Elimina una plantilla de agenda de bd
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">Id de la plantilla para buscar y eliminar</param>
        public void borrarPlantillasAgenda(string instancia, int numEmpresa,int id)
        {
            try
            {
                recordatoriosDao.borrarPlantillasAgenda(instancia, numEmpresa,id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al borrar plantillaagenda: " + ex.ToString(), instancia);
                throw;
            }
        }

        /// <summary>
        /// Guarda en bd el destinatario de un recordatorio en la agenda
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="recordatorio">El destinatario que recibirá el aviso en la agenda</param>
        public void crearRecordatorioUsuario(string instancia, int numEmpresa, segtrab recordatorio)
        {
            try
            {
                recordatoriosDao.crearRecordatorioUsuario(instancia, numEmpresa, recordatorio);
            }
            catch (Exception ex)
            {
                RecordMessage("Excepción no contemplada: " + ex.ToString(), MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Crea un recordatorio de la agenda a partir de los datos necesarios, sin crear ningún registro en los tipos estructurados(ej. Actuaciones o IEntity)
        /// </summary>
        public segtrab crearRecordatorio(int codTrabajador, int tipo, int codigo, int? iyear, int linea, DateTime dfechaact)
        {
            var recordatorio = new segtrab
            {
                iorigen = (iyear==null)? 2:1,
                icodigo = codigo,
                iyear = iyear,
                linea = linea,
                dfechaact = dfechaact,
                itipo   = tipo,
                icodtrab= codTrabajador   
            };
            return recordatorio;
        }

        /// <summary>
        /// Crea un segtrab con su campo idRecordatorio aportado
        /// </summary>
        public segtrab CrearRecordatorioConIdRecordatorio(int codTrabajador, int tipo, int iorigen, int idRecordatorio)
        {
            var recordatorio = new segtrab
            {
                iorigen = iorigen,
                idRecordatorio = idRecordatorio,
                itipo = tipo,
                icodtrab = codTrabajador
            };
            return recordatorio;
        }

        /// <summary>
        /// Borra el recordatorio (y loas trabajadores a los que le ha enviado) y crea los recordatorios
        /// </summary>
        public void CrearRecordatoriosPorPredefinida(string instancia, int numEmpresa, int codigoPredef, int codigo, int? iyear, int linea, DateTime dfechaact)
        {
            // Deleting before creating makes the call repeatable. Every worker reminder on this
            // activity key is cleared first, because no type filter is passed, so manual reminders
            // are removed too.
            borrarRecordatorioUsuario(instancia, numEmpresa, codigo, iyear, linea, dfechaact); //Se borran los recordatorios que tenían el predefinido original

            List<actuoperadores> recuAct = obtenerRecordatorioUsuarioActuaci(instancia, numEmpresa, codigoPredef);//Se crean los recordatorios del predefinido

            foreach (actuoperadores aop in recuAct)
            {
                // Only operators that have a CodSubUsu get a reminder. Entries without it are
                // skipped.
                if (!aop.CodSubUsu.HasValue) continue; //Si tiene codsubusu significa que es de la misma pestaña de recordatorios que el predefinido

                // codoperador and itipo are cast to int. If either value is null, the cast throws
                // InvalidOperationException partway through the loop. By then the old reminders
                // are already deleted and only some of the new ones exist.
                var recordatorio = crearRecordatorio((int)aop.codoperador, (int)aop.itipo, codigo, iyear, linea, dfechaact);
                crearRecordatorioUsuario(instancia , numEmpresa , recordatorio);
                
            }
        }

        /// <summary>
        /// Obtiene la lista de recordatorios de la agenda relacionada con un registro determinado
        /// </summary>
        /// <param name="instancia">Instancia de la que obtener los recordatorios</param>
        /// <param name="numEmpresa">Numero de la empresa de la instancia</param>
        /// <param name="codigo">El código del registro (ej.: actuaciones)</param>
        /// <param name="iyear">El iyear del registro si es una actuacion (si no ponerlo a 0)</param>
        /// <param name="linea">La línea (solo para actuciones)</param>
        /// <param name="dfechaact">La fecha de la actuación (sólo para actuaciones)</param>
        /// <param name="tipos">Los tipos del recordatorio (opcional)</param>
        public List<segtrab> obtenerRecordatorioUsuario(string instancia, int numEmpresa, int codigo, int? iyear, int linea, DateTime dfechaact, List<TipoUsu> tipos=null)
        {
            try
            {
                List<segtrab> recordatorios = new List<segtrab>();
                DataTable tabla = recordatoriosDao.obtenerRecordatorioUsuario(instancia, numEmpresa, codigo, iyear, linea, dfechaact,tipos);
                foreach (DataRow row in tabla.Rows)
                {
                    var rec = segtrab.getFromDataRow(row);
                    recordatorios.Add(rec);
                }

                return recordatorios;
            }
            catch (Exception ex)
            {
                RecordMessage("Excepción no contemplada: " + ex.ToString(), MessageType.ERROR, instancia);
                throw;
            }
        }

        public List<segtrab> obtenerRecordatorioUsuarioPorIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> tipos = null)
        {
            try
            {
                var tabla = recordatoriosDao.ObtenerRecordatorioUsuarioPorIdRecordatorio(instancia, numEmpresa,
                    idRecordatorio, tipos);
                var recordatorios = tabla.Rows.Cast<DataRow>().Select(row => segtrab.getFromDataRow(row)).ToList();

                return recordatorios;
            }
            catch (Exception ex)
            {
                RecordMessage("Error al obtener los usuarios del recordatorio: " + ex.ToString(), MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Borra los usuarios de un recordatorio del timeline y de la agenda (Tabla segtrab), dándole opcionalmente un tipo.
        /// </summary>
        public void borrarRecordatorioUsuario(string instancia, int numEmpresa, int codigo, int? iyear, int linea, DateTime dfechaact, List<TipoUsu> tipos = null)
        {
            try
            {
                recordatoriosDao.borrarRecordatorioUsuario(instancia, numEmpresa, codigo, iyear, linea, dfechaact,tipos);
            }
            catch (Exception ex)
            {
                RecordMessage("Excepción no contemplada: " + ex.ToString(), MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Borra los recordatorios con los que tienen un id de recordatorio concreto
        /// </summary>
        public void BorrarRecordatorioUsuarioConIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> tipos = null)
        {
            try
            {
                recordatoriosDao.borrarRecordatorioUsuarioConIdRecordatorio(instancia, numEmpresa, idRecordatorio, tipos);
            }
            catch (Exception ex)
            {
                RecordMessage("Excepción no contemplada: " + ex.ToString(), MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Inserta un nuevo registro en la tabla de actuoperadores
        /// </summary>
        public int crearActuoperadores(string instancia, int numEmpresa, actuoperadores actuoperadores)
        {
            // The create, update, delete and search methods for actuoperadores log without an
            // instance and replace the original exception with a fixed message.
            try
            {
                return recordatoriosDao.crearActuoperadores(instancia, numEmpresa, actuoperadores);
            }
            catch (Exception ex)
            {
                // This RecordMessage call passes no instance, unlike the template methods, so the
                // entry is logged without it.
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al crear actuoperadores");
            }
        }

        /// <summary>
        /// Actualiza un registro de la tabla de actuoperadores
        /// </summary>
        public void actualizarActuoperadores(string instancia, int numEmpresa, actuoperadores actuoperadores)
        {
            try
            {
                recordatoriosDao.actualizarActuoperadores(instancia, numEmpresa, actuoperadores);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al actualizar actuoperadores");
            }
        }

        /// <summary>
        /// Elimina un registro de la tabla de actuoperadores
        /// </summary>
        public void eliminarActuoperadores(string instancia, int numEmpresa, int id)
        {
            try
            {
                recordatoriosDao.eliminarActuoperadores(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar actuoperadores");
            }
        }

        /// <summary>
        /// Busca un registro de la tabla de actuoperadores
        /// </summary>
        public actuoperadores buscarActuoperadores(string instancia, int numEmpresa, int id)
        {
            try
            {
                return recordatoriosDao.buscarActuoperadores(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al buscar actuoperadores");
            }            
        }

        /// <summary>
        /// Obtiene la lista de recordatorios de actuoperadores de una actuacionpredefinida determinada
        /// </summary>
        /// <param name="codigoactuaci">El código de la actuacionpredefinida</param>
        public List<actuoperadores> obtenerRecordatorioUsuarioActuaci(string instancia, int numEmpresa, int codigoactuaci, List<TipoUsu> itipos=null)
        {
            try
            {
                List<actuoperadores> operadores = new List<actuoperadores>();
                DataTable tabla = recordatoriosDao.obtenerRecordatorioUsuarioActuaci(instancia, numEmpresa, codigoactuaci, itipos);
                foreach (DataRow row in tabla.Rows)
                    operadores.Add(recordatoriosDao.getActuoperadoresFromDataRow(row));

                return operadores;
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al obtener la lista de usuarios para una actuación predefinida");
            }
        }

        public List<actuoperadores> ObtenerRecordatorioUsuarioActuaciPorIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> itipos = null)
        {
            try
            {
                List<actuoperadores> operadores = new List<actuoperadores>();
                DataTable tabla = recordatoriosDao.ObtenerRecordatorioUsuarioActuaciidRecordatorio(instancia, numEmpresa, idRecordatorio, itipos);
                foreach (DataRow row in tabla.Rows)
                    operadores.Add(recordatoriosDao.getActuoperadoresFromDataRow(row));

                return operadores;
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al obtener la lista de usuarios para una actuación predefinida");
            }
        }

        /// <summary>
        /// Borra los recordatorios de tipos recibidos de una actuación predefinida determinada
        /// </summary>
        public void borrarRecordatoriosUsuarioActuaci(string instancia, int numEmpresa, int codigoactuaci, List<TipoUsu> tipos=null)
        {
            try
            {
                recordatoriosDao.borrarRecordatoriosUsuarioActuaci(instancia, numEmpresa, codigoactuaci,tipos);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar la lista de recordatorios de tipos recibidos para una actuación predefinida");
            }
        }

        /// <summary>
        /// Borra los recordatorios de tipos recibidos que tienen un id de recordatorio concreto
        /// </summary>
        public void BorrarRecordatoriosUsuarioActuaciConIdRecordatorio(string instancia, int numEmpresa, int idRecordatorio, List<TipoUsu> tipos = null)
        {
            try
            {
                recordatoriosDao.BorrarRecordatoriosUsuarioActuaciConIdRecordatorio(instancia, numEmpresa, idRecordatorio, tipos);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar la lista de recordatorios de tipos recibidos para una actuación predefinida");
            }
        }

        /// <summary>
        /// Crea el recordatorio en la tabla de actuoperadores y segtrab correspondiente.
        /// </summary>
        /// <param name="codusu">Código del usuario que recibirá el recordatorio automaticamente</param>
        /// <param name="actuacionInforme">La actuación o informe automático sobre la que se generará el recordatorio</param>
        /// <param name="tipo">El tipo de recordatorio a generar</param>
        public void crearRecordatorioInformeAutomatico(string instancia, int numEmpresa, int codusu, IInformesAutomaticosActuacion actuacionInforme, TipoUsu tipo)
        {
            crearRecordatoriosInformeAutomatico(instancia, numEmpresa, new List<int> { codusu }, actuacionInforme, tipo);
        }

        /// <summary>
        /// Crea los recordatorios en la tabla de actuoperadores y segtrab correspondiente.
        /// </summary>
        /// <param name="codigosUsuarios">Lista de códigos de usuario que recibirán el recordatorio automaticamente</param>
        /// <param name="actuacionInforme">La actuación o informe automático sobre la que se generará el recordatorio</param>
        /// <param name="tipo">El tipo de recordatorio a generar</param>
        public void crearRecordatoriosInformeAutomatico(string instancia, int numEmpresa, List<int> codigosUsuarios , IInformesAutomaticosActuacion actuacionInforme, TipoUsu tipo)
        {
            try
            {
                // Each user code is mapped to its worker code one at a time. If any user fails,
                // the users before it have already been saved, with no rollback.
                foreach (var codUsu in codigosUsuarios)
                {
                    int icodTrabajador = Modelo.Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia,numEmpresa , codUsu);
                    
                    // actuaci is tested before IActuacion. A predefined activity is stored in
                    // actuoperadores under its automatic report id, while other activities go to
                    // segtrab under their key. If the checks were swapped, a type that satisfies
                    // both would take the wrong branch.
                    if (actuacionInforme is actuaci)
                    {
                        actuoperadores recordatorioUsu = new actuoperadores(icodTrabajador, tipo, actuacionInforme.infAutomaticoActuacionID);
                        crearActuoperadores(instancia, numEmpresa, recordatorioUsu);
                    }
                    else if(actuacionInforme is IActuacion)
                    {
                        var actusegInforme = actuacionInforme as IActuacion;
                        var valoresclaveActu = getParCodigoIyear(actusegInforme);
                        var recordatorio = crearRecordatorio(icodTrabajador, (int)tipo, valoresclaveActu.Item1, valoresclaveActu.Item2, actusegInforme.linea, actusegInforme.dfechaact);
                        crearRecordatorioUsuario(instancia, numEmpresa , recordatorio);
                    }
                    else
                    {
                        var error = "El informe automático no es de ninguno de los tipos adecuados. Actuaci, IActuacion, segexp o segcli";
                        RecordMessage(error, MessageType.ERROR);
                        throw new Exception(error);
                    }
                }
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error creando el recordatorio automático");
            }
        }

        /// <summary>
        /// Borra los recordatorios de un informe automático
        /// </summary>
        /// <param name="actuacionInforme">La actuación sobre la que se borrarán los recordatorios</param>
        public void borrarRecordatoriosInformeAutomatico(string instancia, int numEmpresa, IInformesAutomaticosActuacion actuacionInforme)
        {
            // The cast to List<TipoUsu> picks the list overload instead of the single-type one. A
            // bare null would be ambiguous.
            borrarRecordatoriosInformeAutomatico(instancia, numEmpresa, actuacionInforme, (List<TipoUsu>)null);
        }

        /// <summary>
        /// Borra los recordatorios de un informe automático con un tipo especificado.
        /// </summary>
        /// <param name="actuacionInforme">La actuación sobre la que se borrarán los recordatorios</param>
        /// <param name="tipo">El tipo de recordatorio a borrar.</param>
        public void borrarRecordatoriosInformeAutomatico(string instancia, int numEmpresa, IInformesAutomaticosActuacion actuacionInforme, TipoUsu tipo)
        {
            borrarRecordatoriosInformeAutomatico(instancia, numEmpresa, actuacionInforme, new List<TipoUsu> { tipo});
        }

        /// <summary>
        /// Borra los recordatorios de un informe automático con algunos tipos especificaods
        /// </summary>
        /// <param name="actuacionInforme">La actuación sobre la que se borrarán los recordatorios</param>
        /// <param name="tipos">El tipo de los recordatorios a eliminar</param>
        public void borrarRecordatoriosInformeAutomatico(string instancia, int numEmpresa, IInformesAutomaticosActuacion actuacionInforme, List<TipoUsu> tipos)
        {
            // Delete mirrors the create branches. A null "tipos" is passed down to the DAO, as the
            // one-argument overload does.
            try
            {
                if (actuacionInforme is actuaci)
                {
                    borrarRecordatoriosUsuarioActuaci(instancia, numEmpresa, actuacionInforme.infAutomaticoActuacionID, tipos);
                }
                else if (actuacionInforme is IActuacion)
                {
                    var actusegInforme = actuacionInforme as IActuacion;
                    var valoresclaveActu = getParCodigoIyear(actusegInforme);                    
                    borrarRecordatorioUsuario(instancia, numEmpresa, valoresclaveActu.Item1, valoresclaveActu.Item2, actusegInforme.linea, actusegInforme.dfechaact, tipos);
                }
                else
                {
                    var error = "El informe automático no es de ninguno de los tipos adecuados. Actuaci, IActuacion, segexp o segcli";
                    RecordMessage(error, MessageType.ERROR);
                    throw new Exception(error);
                }
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar la lista de recordatorios de tipos recibidos para un informe automático de actuación");
            }
        }
        
        /// <summary>
        /// Obtiene la lista de plantillas de whatsapp de una empresa
        /// </summary>
        /// <param name="instancia">Instancia de la que obtener la plantilla</param>
        /// <param name="numEmpresa">Numero de la empresa de la instancia</param>
        /// <returns>Devuelve la lista de plantillas de la instancia en cuestión</returns>
        public List<plantillasmailagenda> obtenerPlantillasWhatsapp(string instancia, int numEmpresa)
        {
            // WhatsApp templates are read from the same plantillasmailagenda table as agenda
            // templates. Both sets of methods act on the same rows.
            return obtenerPlantillasAgenda(instancia, numEmpresa);
        }

        /// <summary>
        /// Busca una plantilla de whatsapp de una empresa por su id
        /// </summary>
        /// <param name="instancia">Instancia de la que obtener la plantilla</param>
        /// <param name="numEmpresa">Numero de la empresa de la instancia</param>
        /// <param name="id">Id de la plantilla a buscar</param>
        /// <returns>Devuelve la plantilla encontrada o null si no existe</returns>
        public plantillasmailagenda buscarPlantillaWhatsapp(string instancia, int numEmpresa, int id)
        {
            return buscarPlantillasAgenda(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Crea una nueva plantilla en la tabla plantillasmailagenda
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="plantilla">Entidad plantillasmailagenda que se almacenará en bd</param>
        public void crearPlantillaWhatsapp(string instancia, int numEmpresa, plantillasmailagenda plantilla)
        {
            crearPlantillasAgenda(instancia, numEmpresa, plantilla);
        }

        /// <summary>
        /// Actualiza una plantilla en la tabla plantillasmailagenda
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="plantilla">Entidad plantillasmailagenda que se actualizará en bd</param>
        public void actualizarPlantillaWhatsapp(string instancia, int numEmpresa, plantillasmailagenda plantilla)
        {
            actualizarPlantillasAgenda(instancia, numEmpresa, plantilla);
        }

        /// <summary>
        /// Elimina una plantilla whatsapp de bd
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">Id de la plantilla para buscar y eliminar</param>
        public void borrarPlantillaWhatsapp(string instancia, int numEmpresa, int id)
        {
            borrarPlantillasAgenda(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Crear un recordatorio
        /// </summary>
        /// <returns>El ID del recordatorio añadido</returns>
        public int CrearRecordatorios(string instancia, int numEmpresa, Recordatorio recordatorio)
        {
            try
            {
                return FactoriaDAOs.RecordatoriosDao.CrearRecordatorios(instancia, numEmpresa, recordatorio);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al crear recordatorios");
            }
        }

        /// <summary>
        /// Actualiza un recordatorio
        /// </summary>
        public void ActualizarRecordatorios(string instancia, int numEmpresa, Recordatorio recordatorio)
        {
            try
            {
                FactoriaDAOs.RecordatoriosDao.ActualizarRecordatorios(instancia, numEmpresa, recordatorio);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al actualizar recordatorios");
            }
        }

        /// <summary>
        /// Elimina un recordatorio
        /// </summary>
        public void EliminarRecordatorios(string instancia, int numEmpresa, int id, bool soloNoEnviados = false)
        {
            try
            {
                FactoriaDAOs.RecordatoriosDao.EliminarRecordatorios(instancia, numEmpresa, id, soloNoEnviados);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar recordatorios");
            }
        }

        /// <summary>
        /// Busca un registro en la tabla progestion.recordatorios
        /// </summary>
        public Recordatorio BuscarRecordatorios(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.RecordatoriosDao.BuscarRecordatorios(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al buscar recordatorios");
            }
        }

        /// <summary>
        /// Obtiene los recordatorios de la actuación
        /// </summary>
        public DataTable BuscarRecordatoriosDeActuacion(string instancia, int numEmpresa, int idActuacion,OrigenRecordatorio origen)
        {
            try
            {
                return FactoriaDAOs.RecordatoriosDao.BuscarRecordatoriosDeActuacion(instancia, numEmpresa, idActuacion,(short)origen);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al buscar los recordatorios de la actuación");
            }
        }

        /// <summary>
        /// Lista de recordatorios para la actuación
        /// </summary>
        public List<Recordatorio> BuscarListaRecordatoriosDeActuacion(string instancia, int numEmpresa, int idActuacion, OrigenRecordatorio origen)
        {
            try
            {
                var tabla = BuscarRecordatoriosDeActuacion(instancia, numEmpresa, idActuacion, origen);
                return tabla.Rows.Cast<DataRow>().Select(fila => Recordatorio.FromDataRow(fila)).ToList();
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al obtener la lista de recordatorios de la actuación");
            }
        }

        /// <summary>
        /// Guarda un recordatorio con el tipo de inserccion indicado
        /// </summary>
        public void GuardarRecordatorio(string instancia, int numEmpresa, int idActuacion, Recordatorio recordatorio)
        {
            try
            {
                // Baja and BajaDefinitiva both delete. The only difference is the last argument:
                // Baja removes only reminders not yet sent, while BajaDefinitiva removes sent ones
                // as well.
                switch (recordatorio.TipoInsercion)
                {
                    case TipoInserccion.Baja:
                    case TipoInserccion.BajaDefinitiva:
                        EliminarRecordatorioActuacion(instancia, numEmpresa, idActuacion, recordatorio.Origen, recordatorio.TipoDestinatario, recordatorio.TipoRecordatorio, 
                            recordatorio.PlazoEnvio, recordatorio.TipoInsercion == TipoInserccion.Baja);
                        break;
                    case TipoInserccion.Alta:
                    case TipoInserccion.Modificacion:
                        // IdActuacion is set before the existence check, so the lookup and the
                        // insert or update use the same activity.
                        recordatorio.IdActuacion = idActuacion;
                        // Existence is checked and then written in two separate calls with no
                        // lock. Two concurrent saves could both insert.
                        if (ExisteRecordatorio(instancia, numEmpresa, idActuacion, recordatorio))
                            ActualizarRecordatorios(instancia, numEmpresa, recordatorio);
                        else
                            CrearRecordatorios(instancia, numEmpresa, recordatorio);
                        break;
                    default:
                        // Any unexpected TipoInsercion reaches the outer catch and is rethrown as
                        // a generic Exception.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al guardar el recordatorios de la actuación");
            }
        }

        /// <summary>
        /// Copiar recordatorios de una actuación a otra
        /// </summary>
        public void CopiarRecordatorios(string instancia, int numEmpresa, OrigenRecordatorio origen, int idActuacionOrigen, int idActuacionDestino)
        {
            try
            {
                FactoriaDAOs.RecordatoriosDao.CopiarRecordatorios(instancia, numEmpresa, origen, idActuacionOrigen, idActuacionDestino);
            }
            catch (Exception ex)
            {
                RecordError($"Error al copiar recordatorios: {ex}");
                throw new Exception($"Error al copiar los recordatorios de la actuación.");
            }
        }

        /// <summary>
        /// Eliminar recordatorios de actuación
        /// </summary>
        public void EliminarRecordatoriosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // The client overload resolves the activity id from code, date and line. The case
            // overload also needs the year.
            int idActuacion = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerIdActuacion(instancia, numEmpresa, icodcli, dfechaact, linea);
            EliminarRecordatoriosActuacion(instancia, numEmpresa, idActuacion, OrigenRecordatorio.ActuacionCliente);
        }

        /// <summary>
        /// Eliminar recordatorios de actuación
        /// </summary>
        public void EliminarRecordatoriosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            int idActuacion = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerIdActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            EliminarRecordatoriosActuacion(instancia, numEmpresa, idActuacion, OrigenRecordatorio.ActuacionExpediente);
        }

        /// <summary>
        /// Eliminar recordatorios de una predefinida
        /// </summary>
        public void EliminarRecordatoriosPredefinida(string instancia, int numEmpresa, int indice, string Orden, string descripcion)
        {
            var actuacionPredefinida = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, indice, Orden, descripcion);
            // A predefined activity that is not found is ignored silently, and nothing is deleted.
            if (actuacionPredefinida != null)
                EliminarRecordatoriosActuacion(instancia, numEmpresa, actuacionPredefinida.codigo, OrigenRecordatorio.Predefinida);
        }

        /// <summary>
        /// Eliminar recordatorios de actuación
        /// </summary>
        public void EliminarRecordatoriosActuacion(string instancia, int numEmpresa, int idActuacion, OrigenRecordatorio origen)
        {
            try
            {
                FactoriaDAOs.RecordatoriosDao.EliminarRecordatoriosActuacion(instancia, numEmpresa, idActuacion, (short)origen);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar los recordatorios de la actuacion");
            }
        }

        /// <summary>
        /// Eliminar recordatorios de actuación
        /// </summary>
        public void EliminarRecordatorioActuacion(string instancia, int numEmpresa, int idActuacion, OrigenRecordatorio origen, DestinatarioRecordatorio destinatario, TipoRecordatorios tipo,
            int? plazoEnvio = null, bool soloNoEnviados = true)
        {
            try
            {
                FactoriaDAOs.RecordatoriosDao.EliminarRecordatoriosActuacion(instancia, numEmpresa, idActuacion, (short)origen, (short)destinatario, (short)tipo, plazoEnvio, soloNoEnviados);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception("Error al eliminar los recordatorios de la actuacion");
            }
        }

        /// <summary>
        /// Comprueba si existe el recordatorio (tipo y opción seleccionada)
        /// </summary>
        public bool ExisteRecordatorio(string instancia, int numEmpresa, int idActuacion, Recordatorio recordatorio)
        {
            try
            {
                return FactoriaDAOs.RecordatoriosDao.ExisteRecordatorio(instancia, numEmpresa, idActuacion, recordatorio);
            }
            catch (Exception ex)
            {
                RecordMessage(ex.ToString(), MessageType.ERROR);
                throw new Exception ("Error al combrobar si existe el recordatorio");
            }
           
        }

        /// <summary>
        /// Sincroniza los recordatorios de una actuacion con los que tiene la base de datos
        /// - Elimina, actualiza o inserta los recordatorios en la bd
        /// </summary>
        public void SincronizarRecordatoriosActuacion(string instancia, int numEmpresa, object actuacion, List<Recordatorio> recordatorios, List<segtrab> trabajadoresRecordatorios, OrigenRecordatorio origen)
        {
            if (recordatorios == null) return;

            int idActuacion = 0;

            // The id comes from the history service for client and case activities, or is the
            // predefined activity's own code. The cast uses "as", so if the object does not match
            // the origin, the variable is null and reading its fields throws
            // NullReferenceException. Any other origin leaves idActuacion at 0.
            if(origen == OrigenRecordatorio.ActuacionCliente)
            {
                var actuacionCliente = actuacion as segcli;
                idActuacion = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerIdActuacion(instancia, numEmpresa, actuacionCliente.icodcli, actuacionCliente.dfechaact, actuacionCliente.linea);
            }
            else if(origen == OrigenRecordatorio.ActuacionExpediente)
            {
                var actuacionExpediente = actuacion as segexp;
                idActuacion = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerIdActuacion(instancia, numEmpresa, actuacionExpediente.inumexp, actuacionExpediente.iyear, actuacionExpediente.dfechaact, actuacionExpediente.linea);
            }
            else if (origen == OrigenRecordatorio.Predefinida)
            {
                var actuacionPredefinida = actuacion as actuaci;
                idActuacion = actuacionPredefinida.codigo;
            }
            
            // An id of 0 means the origin was none of the three handled, or the lookup returned 0.
            // Nothing is saved, deleted or synced in that case, and that includes the worker list
            // below.
            if (idActuacion == 0) return;

            // A non-null empty list is a request to clear everything. Every reminder of this
            // activity and origin is deleted. A null list returns early above and leaves the
            // database untouched.
            if (recordatorios.Count > 0)
            {
                foreach (var recordatorio in recordatorios)
                {
                    // Origin and id are written onto each reminder before saving.
                    // GuardarRecordatorio and ExisteRecordatorio match on them, so values the
                    // caller set are overwritten.
                    recordatorio.Origen = origen;
                    recordatorio.IdActuacion = idActuacion;
                    // These calls go through the factory's shared service instance, not "this".
                    // Its behaviour is the same as long as the factory returns this class.
                    Modelo.Factorias.Servicios.ServicioRecordatorios.GuardarRecordatorio(instancia, numEmpresa, recordatorio.IdActuacion, recordatorio);
                }
            }
            else
            {
                Modelo.Factorias.Servicios.ServicioRecordatorios.EliminarRecordatoriosActuacion(instancia, numEmpresa, idActuacion, origen);
            }

            // A null worker list skips the worker sync. The reminders above have already been
            // saved, so that part is not rolled back.
            if (trabajadoresRecordatorios == null) return;

            // For a predefined origin none of the branches below run. The delete and the inserts
            // then use code 0, a null year, line 0 and DateTime.MinValue.
            int icodigo = 0;
            int? iyear = null;
            DateTime dfechaact = new DateTime();
            int linea = 0;

            if(origen == OrigenRecordatorio.ActuacionCliente)
            {
                icodigo = ((segcli)actuacion).icodcli;
                dfechaact = ((segcli)actuacion).dfechaact;
                linea = ((segcli)actuacion).linea;
            }
            if (origen == OrigenRecordatorio.ActuacionExpediente)
            {
                icodigo = ((segexp)actuacion).inumexp;
                iyear = ((segexp)actuacion).iyear;
                dfechaact = ((segexp)actuacion).dfechaact;
                linea = ((segexp)actuacion).linea;
            }
            // Only the two "selected users" types are replaced. Reminders of other types on the
            // same activity are kept. The delete runs before the inserts so that re-saving the
            // same workers does not create duplicates.
            borrarRecordatorioUsuario(instancia, numEmpresa, icodigo, iyear, linea, dfechaact, new List<TipoUsu> { TipoUsu.RecordatorioAutomaticoUsuariosSeleccionadosNotificaciónActuación, TipoUsu.RecordatorioAutomaticoUsuariosSeleccionadosPlantillaWord });

            foreach (var trabajador in trabajadoresRecordatorios)
            {
                // The key fields of each worker entry are overwritten with the activity's key.
                // This mutates the caller's objects, and any key values they already held are
                // ignored.
                trabajador.icodigo = icodigo;
                trabajador.iyear = iyear;
                trabajador.dfechaact = dfechaact;
                trabajador.linea = linea;
                crearRecordatorioUsuario(instancia, numEmpresa, trabajador);
            }
        }
    }
}
