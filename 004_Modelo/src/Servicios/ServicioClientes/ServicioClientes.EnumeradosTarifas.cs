/*
 * Service methods for clients: they pass calls to the data-access objects held in the fields
 * below, turn rows into small result objects and combine several lookups into one value. Almost
 * every public method puts its DAO call in a try/catch. The catch logs the full exception and
 * rethrows a new Exception that carries only a fixed Spanish message, so callers see a uniform
 * error text. The worker cost-rate methods check each rate's type against the combovalores lookup
 * of the common service before they use its amount. The enums fix the numeric codes used by
 * client, contact and relation types.
 */
using Modelo.DAOs.BusquedaDao;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.ComunDao;
using Modelo.DAOs.ContactosDao;
using Modelo.DAOs.ObligacionesDao;
using Modelo.DAOs.VencimientosDao;
using Modelo.Entidades;
using Modelo.Factorias; using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioClientes {
    public partial class ServicioClientes {

        // NUEVAS FUNCIONES NECESARIAS TRANSFORMACIÓN STORED PROCEDURES
        private ClientesDaoEntityFramework ClientesDao = FactoriaDAOs.ClientesDAO;
        /// <summary>
        /// Each instance takes these DAO references from FactoriaDAOs when it is built, and the
        /// methods in this part use them instead of asking the factory on every call. The subclient
        /// methods are the exception: they go through FactoriaDAOs.ClientesDAO directly.
        /// </summary>
        private ObligacionesDaoSqlServer ObligacionesDao = FactoriaDAOs.ObligacionesDAO;
        private VencimientosDaoSqlServer VencimientosDao = FactoriaDAOs.VencimientosDAO;
        private BusquedaDaoSqlServer BusquedaDao = FactoriaDAOs.BusquedaDAO;
        private ComunDaoSqlServer ComunDao = FactoriaDAOs.ComunDAO;
        private ContactosDaoSqlServer ContactosDao = FactoriaDAOs.ContactosDAO;

        private List<Tuple<tipoCliente, tipoCliente, tipoCliente[]>> RelacionesAMover = new List<Tuple<tipoCliente, tipoCliente, tipoCliente[]>>() {
            new Tuple<tipoCliente, tipoCliente, tipoCliente[]>(tipoCliente.Cliente, tipoCliente.Todos, new tipoCliente[] { tipoCliente.Todos }),
            new Tuple<tipoCliente, tipoCliente, tipoCliente[]>(tipoCliente.Trabajador, tipoCliente.Todos, new tipoCliente[] { tipoCliente.Todos }),
            new Tuple<tipoCliente, tipoCliente, tipoCliente[]>(tipoCliente.Potencial, tipoCliente.Todos, new tipoCliente[] { tipoCliente.Todos }),
            new Tuple<tipoCliente, tipoCliente, tipoCliente[]>(tipoCliente.Tercero, tipoCliente.Todos, new tipoCliente[] { tipoCliente.Todos })
        };

        /// <summary>
        /// The values are written out explicitly, so each name keeps its number even if members are
        /// reordered or inserted.
        /// </summary>
        public enum estadoVencimiento {
            Abierto = 0,
            Cerrado = 1,
            Perdido = 2,
            Pospuesto = 3
        }

        /// <summary>
        /// The stages are numbered 0 to 4 in declaration order, so numeric comparisons follow the
        /// listed order.
        /// </summary>
        public enum etapaObligacion {
            DOC_No_Recibida = 0,
            DOC_Recibida = 1,
            DOC_Tramitada = 2,
            Preparada = 3,
            Presentada = 4
        }

        /// <summary>
        /// These are the numeric codes for payment frequency, from monthly (0) to yearly (5).
        /// </summary>
        public enum formasPagoVencimiento {
            Mensual = 0,
            Bimestral = 1,
            Trimestral = 2,
            Cuatrimestral = 3,
            Semestral = 4,
            Anual = 5
        }

        /// <summary>
        /// The numbers are not contiguous. Nothing is defined from 25 to 30, and Perso1 to Perso10
        /// take 31 to 40. Casting 25 to this enum therefore gives an unnamed value, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        public enum tipoContacto {
            Clientes = 0,
            Expedientes = 1,
            Contactos = 2,
            Trabajadores = 3,
            Terceros = 4,
            Alumnos = 5,
            Pacientes = 6,
            Compañia = 7,
            MascotaTutor = 8,
            Mutuas = 9,
            Proveedores = 10,
            Voluntarios = 11,
            Financiadores = 12,
            Potenciales = 13,
            TerceraEdad = 14,
            Abogados = 15,
            Procuradores = 16,
            Contrarios = 17,
            TodosRelacionados = 18,
            TodosBasesDatosRelacionados = 19,
            Bancos = 20,
            Juzgados = 21,
            Colaboradores = 22,
            Organismos = 23,
            Peritos = 24,
            Perso1 = 31,
            Perso2 = 32,
            Perso3 = 33,
            Perso4 = 34,
            Perso5 = 35,
            Perso6 = 36,
            Perso7 = 37,
            Perso8 = 38,
            Perso9 = 39,
            Perso10 = 40,
            TodosRelacionadosExp = 41,
            TodosRelacionadosAct = 42,
            GruposContactos = 43,
            TodosClientesYExpedientes = 44,
            TodosClientes = 45
        }

        /// <summary>
        /// These are the numeric codes for how a policy originated: 0 new, 1 replacement, 2
        /// transfer.
        /// </summary>
        public enum tipoPoliza {
            Nueva = 0,
            Reemplazo = 1,
            Traspaso = 2
        }

        /// <summary>
        /// Anulada takes 0, so a default-initialised field of this type reads as cancelled, not as
        /// in force.
        /// </summary>
        public enum situacionPoliza {
            Anulada = 0,
            En_Vigor = 1,
            Solicitada = 2,
            Suspensión = 3
        }

        /// <summary>
        /// Todas is 0 and is declared next to the individual intake moments, which follow from 1 to
        /// 5.
        /// </summary>
        public enum eTomaMedicacion {
            Todas = 0,
            Desayuno = 1,
            Comida = 2,
            Merienda = 3,
            Cena = 4,
            Noche = 5
        }

        public enum tipoCliente {
            Todos = -1,
            Cliente = 0,
            Trabajador = 1,
            Potencial = 2,
            Tercero = 3,
            Paciente = 4,
            Alumno = 5,
            Compañía = 6,
            MascotaTutor = 7,
            Mutua = 8,
            Proveedor = 9,
            Voluntario = 10,
            Financiador = 11,
            TerceraEdad = 12,
            ninguno = -2
        }

        /// <summary>
        /// The declared order is not the numeric order: ColaboradoresColitigantes-style entries
        /// such as AbogadosColitigantes (801) are declared before ProcuradoresPropios (700).
        /// Enum.GetValues returns the members sorted by value, so it returns 2, 5, 600, 601, 700,
        /// 701, 801, 901.
        /// </summary>
        public enum tipoRelacion {
            Colaboradores = 2,
            Contrarios = 5,
            AbogadosPropios = 600,
            AbogadosContrarios = 601,
            AbogadosColitigantes = 801,
            ProcuradoresPropios = 700,
            ProcuradoresContrarios = 701,
            ProcuradoresColitigantes = 901
        }

        /// <summary>
        /// This is a plain cast with no range check. It has no try/catch, so a null cliente raises
        /// NullReferenceException to the caller.
        /// </summary>
        public tipoCliente obtenerTipoCliente(clientes cliente)
        {
            return (tipoCliente)cliente.tipobd;
        }

        /// <summary>
        /// It loads the client record by instance, company and code, then reuses the cast overload.
        /// It has no try/catch, so if the lookup returns null, reading tipobd throws
        /// NullReferenceException.
        /// </summary>
        public tipoCliente obtenerTipoCliente(string instancia, int numEmpresa, int icodcli)
        {
            return obtenerTipoCliente(buscarCliente(instancia, numEmpresa, icodcli));
        }

        /// <summary>
        /// This capitalised name calls the lower-case overload and returns the same result.
        /// </summary>
        public tipoCliente ObtenerTipoCliente(string instancia, int numEmpresa, int icodcli)
        {
            return obtenerTipoCliente(instancia, numEmpresa, icodcli);
        }

        /// <summary>
        /// The client's own row (tipo 0) and its contacts' rows (tipo 1), with their phone numbers.
        /// </summary>
        public DataTable ObtenerListaContactosWhatsapp(string instancia, int numEmpresa, int icodcli)
        {
            // If the DAO throws, the full exception goes to the log and a new Exception carrying
            // only the message is thrown. The original is not attached as InnerException. Most
            // methods below repeat this pattern.
            try {
                return ContactosDao.obtenerListaContactosWhatsapp(instancia, numEmpresa, icodcli);
            } catch (Exception ex) {
                string msg = "Error al obtener los contactos del cliente";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Valor de una columna de la ficha icodcli.
        /// </summary>
        public object ObtenerCampoCliente(string instancia, int numEmpresa, int icodcli, string campo)
        {
            // It builds a single-column key on icodcli and asks the generic entity service for one
            // named column of that client row. The caller gets the raw object and has to cast it.
            return ServicioEntidades<clientes>().ObtenerCampo(instancia, numEmpresa, new Entidades.KeyManager.Key<clientes>(new[] { "icodcli" }, new object[] { icodcli }), campo);
        }

       
        #region Tarifas trabajador

        /// <summary>
        /// principal defaults to 0 and itipoexp to null. Both are passed to the DAO unchanged.
        /// </summary>
        public void crearTarifaTrabajador(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, short principal = (short)0, int? itipoexp = default(int?)) {
            try {
                ClientesDao.crearTarifaTrabajador(instancia, numEmpresa, icodcli, tarifa, descrip, principal, itipoexp);
            } catch (Exception ex) {
                string msg = "Error al crear la tarifa del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// The bool flag goes straight to the DAO as its itipoexp argument. borrarDatosTrabajador
        /// calls the DAO method with false and then with true so that it reaches both sets of
        /// rates.
        /// </summary>
        public System.Data.DataTable obtenerTarifaTrabajador(string instancia, int numEmpresa, int icodcli, bool itipoexp = false) {
            try {
                return ClientesDao.obtenerTarifasTrabajador(instancia, numEmpresa, icodcli, itipoexp);
            } catch (Exception ex) {
                string msg = "Error al obtener la tarifa del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// id is the key of one rate row, not the worker's icodcli. borrarDatosTrabajador takes it
        /// from the id column of the rows that obtenerTarifasTrabajador returns.
        /// </summary>
        public void eliminarTarifaTrabajador(string instancia, int numEmpresa, int id) {
            try {
                ClientesDao.eliminarTarifaTrabajador(instancia, numEmpresa, id);
            } catch (Exception ex) {
                string msg = "Error al eliminar la tarifa del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// The rate row id and the worker's icodcli are both passed, so the DAO receives the worker
        /// along with the row to mark as principal.
        /// </summary>
        public void establecerTarifaPrincipal(string instancia, int numEmpresa, int id, int icodcli) {
            try {
                ClientesDao.establecerTarifaPrincipal(instancia, numEmpresa, id, icodcli);
            } catch (Exception ex) {
                string msg = "Error al establecer como principal la tarifa del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// The rate is resolved in two steps. The user service maps the worker code to a client
        /// code, and the case service maps the year and number to a case-type id.
        /// </summary>
        public decimal? obtenerTarifaTipoExpedienteDeUsuario(string instancia, int numEmpresa, int inumexp, int iyear, int icodtrabajador) {
            try {
                int? icodcli = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, icodtrabajador);
                int? idTipoExp = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerIdTipoExpedeinte(instancia, numEmpresa, iyear, inumexp);
                // A missing client code becomes -1 and a missing case type becomes 0 before the
                // DAO query. For example, a worker with no linked client is queried as icodcli -1.
                return ClientesDao.obtenerTarifaTipoExpedienteDeUsuario(instancia, numEmpresa, icodcli ?? -1, idTipoExp ?? 0);
            } catch (Exception e) {
                string msg = "Error al obtener tarifa";
                LogManager.RecordError(string.Format("{0}: {1}", msg, e.ToString()));
                throw new Exception(msg);
            }

        }
        /// <summary>
        /// itipoexp may be null, and it goes to the DAO as null.
        /// </summary>
        public bool existeTarifaTipoExpedienteDeUsuario(string instancia, int numEmpresa, int icodcli, int? itipoexp) {
            try {
                return ClientesDao.existeTarifaTipoExpedienteDeUsuario(instancia, numEmpresa, icodcli, itipoexp);
            } catch (Exception e) {
                string msg = "Error al comprobar si existe la tatrifa del tipo de expediente seleccionado.";
                LogManager.RecordError(string.Format("{0}: {1}", msg, e.ToString()));
                throw new Exception(msg);
            }

        }
        #endregion


        #region OBTENCION DATOS
        //EN ESTE MISMO METODO SE RECUPERAN LOS NIFS QUE NO CUMPLEN EL PATRON
        //USADO PARA SMD_050/054 Y VXW_050/054
        public DataTable clientesConCodigoNumerico(string instancia, int numEmpresa) {
            // These catches log through RecordMessage with the instance name and ERROR type, not
            // RecordError. The thrown message differs for each method.
            try {
                return ClientesDao.clientesConCodigoNumerico(instancia, numEmpresa);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener ficheros con campo código numérico");
            }
        }

        //EN ESTE MISMO METODO SE RECUPERAN LOS NIFS QUE NO CUMPLEN EL PATRON
        //USADO PARA SMD_050/054 Y VXW_050/054
        public DataTable clientesSinCodigoNumerico(string instancia, int numEmpresa) {
            try {
                return ClientesDao.clientesSinCodigoNumerico(instancia, numEmpresa);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener ficheros con campo código no numérico");
            }
        }

        //METODO EXCUTE_STORED_FILEDS USADO EN PALS_048
        public int obtenerNumeroTotalClientes(string instancia, int numEmpresa) {
            // The row count comes back as an int from the DAO. On failure, the log records the
            // full exception and the caller receives only the fixed message.
            try {
                return ClientesDao.obtenerNumeroTotalClientes(instancia, numEmpresa);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el número de registros de la tabla clientes");
            }
        }

        /// <summary>
        /// It returns the code string the DAO reports for this client, and logs and rethrows the
        /// same way as ObtenerCodigoClienteSmartDent.
        /// </summary>
        public string ObtenerCodigoClienteVixWin(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.ObtenerCodigoClienteVixWin(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                string msg = "Error al obtener el codigo de vixwin";
                LogManager.RecordError(string.Format("{0}: {1}", msg, e.ToString()));
                throw new Exception(msg);
            }
        }

        public string ObtenerCodigoClienteSmartDent(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.ObtenerCodigoClienteSmartDent(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                string msg = "Error al obtener el codigo de smartdent";
                LogManager.RecordError(string.Format("{0}: {1}", msg, e.ToString()));
                throw new Exception(msg);
            }
        }

        #endregion

        //42807: PARA LA FUNCION DE BUSQUEDA DE CORREOS
        public List<Entidades.cliexpMail> obtenerClientesPorMail(string instancia, int numEmpresa, string[] mails) {
            // The list is created before the try block, so a null table returns an empty list and
            // does not throw.
            List<Entidades.cliexpMail> listado = new List<cliexpMail>();
            try {
                DataTable dt = ClientesDao.obtenerClientesPorMail(instancia, numEmpresa, mails);

                if (dt == null)
                    return listado;

                foreach (DataRow row in dt.Rows) {
                    // Each row becomes one cliexpMail carrying the company, icodcli, name, tipobd
                    // and the flag true. tipobd goes through Convert.ToInt16 first, so a stored 3
                    // becomes 3, and a value outside the short range makes Convert throw, which
                    // the catch wraps. A DBNull icodcli throws InvalidCastException, which the
                    // catch also wraps, while a DBNull name becomes an empty string.
                    listado.Add(new cliexpMail(numEmpresa, Convert.ToInt32(row["icodcli"]), Convert.ToString(row["snombrecli"]), (int)Convert.ToInt16(row["tipobd"]), true));
                }
                return listado;
            } catch (Exception e) {
                string msg = "Error al obtener el listado de clientes";
                LogManager.RecordError(string.Format("{0}: {1}", msg, e.ToString()));
                throw new Exception(msg);
            }
        }

        #region CLIENTES
        /// <summary>
        /// The list of codes goes to the DAO unchanged, and the result is a raw table.
        /// </summary>
        public DataTable ObtenerClientes(string instancia, int numEmpresa, List<int> icodclis) {
            try {
                return ClientesDao.obtenerClientes(instancia, numEmpresa, icodclis);
            } catch (Exception e) {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                throw new Exception("Error al obtener clientes.");
            }
        }
        /// <summary>
        /// This returns a table for one code, not an entity. The catch logs the full exception with
        /// RecordError and throws only a fixed message.
        /// </summary>
        public DataTable ObtenerCliente(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.obtenerCliente(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                throw new Exception("Error al obtener cliente.");
            }
        }

        /// <summary>
        /// This has the same error handling as ObtenerClientes and even throws the same message
        /// text, so the two cannot be told apart from the exception alone.
        /// </summary>
        public DataTable ObtenerPacientesEnlacesClinicas(string instancia, int numEmpresa) {
            try {
                return ClientesDao.obtenerPacientesEnlacesClinicas(instancia, numEmpresa);
            } catch (Exception e) {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                throw new Exception("Error al obtener clientes.");
            }
        }

        #endregion


        /// <summary>
        /// It is true only for exactly the string "5". Null and empty return false because the
        /// IsNullOrEmpty check runs first, and " 5" or "05" also return false.
        /// </summary>
        public static bool esActuacionCliente(string origen) {
            return (!string.IsNullOrEmpty(origen) && origen.Equals("5"));
        }

        /// <summary>
        /// This is a light row model for the quick client add. It holds five columns and can load
        /// the full client record later.
        /// </summary>
        public class ClienteAltaRapida {
            public int icodcli { get; set; }
            public tipoCliente tipo { get; set; }
            public string snombrecli { get; set; }
            public string codigo { get; set; }
            public string snombreclicomercial { get; set; }
            /// <summary>
            /// The full record is cached here after the first call to getClientebd.
            /// </summary>
            private clientes _clientebd;
            public clientes getClientebd(string instancia, int numEmpresa) {
                // The lookup runs only while the cache is null. After a non-null result is cached,
                // the instancia and numEmpresa arguments of later calls are ignored. If the lookup
                // returns null, it runs again on the next call.
                if (_clientebd == null)
                    _clientebd = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
                return _clientebd;
            }
            /// <summary>
            /// Columns are read by position 0 to 4, so the source query must keep that order.
            /// Columns 0 and 1 must hold int values, because Field&lt;int&gt; throws on DBNull or
            /// on another numeric type. The string columns become null on DBNull.
            /// </summary>
            public static ClienteAltaRapida FromDataRow(DataRow fila) {
                return new ClienteAltaRapida() {
                    icodcli = System.Data.DataRowExtensions.Field<int>(fila, 0),
                    tipo = (tipoCliente)System.Data.DataRowExtensions.Field<int>(fila, 1),
                    snombrecli = System.Data.DataRowExtensions.Field<string>(fila, 2),
                    codigo = System.Data.DataRowExtensions.Field<string>(fila, 3),
                    snombreclicomercial = System.Data.DataRowExtensions.Field<string>(fila, 4)
                };
            }
        }


        #region Pestañas dinamicas

        /// <summary>
        /// Unlike most wrappers here, this one keeps the original exception as InnerException of
        /// the rethrown one.
        /// </summary>
        public DataTable obtenerPestañasDinamicas(string instancia, int numempresa) {
            try {
                return ClientesDao.obtenerPestañasDinamicas(instancia, numempresa);
            } catch (Exception e) {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener las pestañas dinámicas", e);
            }
        }

        /// <summary>
        /// It returns the DAO's answer on whether the given estado value is in use. The failure
        /// message is the same generic text as ObtenerClientes.
        /// </summary>
        public bool EstadoEnUso(string instancia, int numEmpresa, string estado) {
            try {
                return ClientesDao.EstadoEnUso(instancia, numEmpresa, estado);
            } catch (Exception e) {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                throw new Exception("Error al obtener clientes.");
            }
        }



        #endregion Pestañas dinamicas

        #region SubClientes

        /// <summary>
        /// It returns the int the DAO gives back for the created subclient. The subclient methods
        /// log with RecordMessage at ERROR level without the instance name.
        /// </summary>
        public int crearSubClientes(string instancia, int numEmpresa, subclientes subClientes) {
            try {
                return FactoriaDAOs.ClientesDAO.crearSubClientes(instancia, numEmpresa, subClientes);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear subClientes");
            }
        }

        /// <summary>
        /// The whole subclientes object goes to the DAO for the update.
        /// </summary>
        public void actualizarSubClientes(string instancia, int numEmpresa, subclientes subClientes) {
            try {
                FactoriaDAOs.ClientesDAO.actualizarSubClientes(instancia, numEmpresa, subClientes);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar subClientes");
            }
        }

        /// <summary>
        /// It deletes by the subclient row id. eliminarSubClientes, further down, receives an
        /// icodsubcli.
        /// </summary>
        public void eliminarSubClientesPorId(string instancia, int numEmpresa, int id) {
            try {
                FactoriaDAOs.ClientesDAO.eliminarSubClientesPorId(instancia, numEmpresa, id);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar subclientes");
            }
        }

        /// <summary>
        /// It returns the DAO's subclientes object for that id, without any null check here.
        /// </summary>
        public subclientes buscarSubclientes(string instancia, int numEmpresa, int id) {
            try {
                return FactoriaDAOs.ClientesDAO.buscarSubclientes(instancia, numEmpresa, id);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar subclientes");
            }
        }

        /// <summary>
        /// It lists the subclients of one parent client code as a table.
        /// </summary>
        public DataTable obtenerSubclientes(string instancia, int numEmpresa, int icodcli) {
            try {
                return FactoriaDAOs.ClientesDAO.obtenerSubclientes(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los subclientes");
            }
        }

        /// <summary>
        /// It returns the int the DAO gives for this icodsubcli. Nothing here checks for a
        /// not-found value.
        /// </summary>
        public int obtenerSubClientePrincipal(string instancia, int numEmpresa, int icodsubcli) {
            try {
                return FactoriaDAOs.ClientesDAO.obtenerSubClientePrincipal(instancia, numEmpresa, icodsubcli);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener subcliente principal");
            }
        }

        /// <summary>
        /// It returns the DAO's string for the given code prefix. No parsing or increment happens
        /// here.
        /// </summary>
        public string getMaxCodigoSubCliente(string instancia, int numEmpresa, string codigo) {
            try {
                return FactoriaDAOs.ClientesDAO.getMaxCodigoSubCliente(instancia, numEmpresa, codigo);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener máximo código de subcliente");
            }
        }

        /// <summary>
        /// It deletes by icodsubcli, where eliminarSubClientesPorId deletes by row id.
        /// </summary>
        public void eliminarSubClientes(string instancia, int numEmpresa, int icodsubcli) {
            try {
                FactoriaDAOs.ClientesDAO.eliminarSubClientes(instancia, numEmpresa, icodsubcli);
            } catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar subclientes");
            }
        }
      


        #endregion SubClientes


        #region TAREAS_HOY_VALENCIA

        #region Tarifas coste trabajador

        /// <summary>
        /// It is the same as CrearCosteTrabajadorId except that the new record's id is discarded.
        /// </summary>
        public void CrearCosteTrabajador(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste) {
            try {
                ClientesDao.CrearCosteTrabajador(instancia, numEmpresa, icodcli, tarifa, descrip, idTipoTarifaCoste); 
            } catch (Exception ex) {
                string msg = "Error al crear la tarifa coste del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// It returns the id the DAO reports for the new cost record, so the caller can reference
        /// it straight away.
        /// </summary>
        public int CrearCosteTrabajadorId(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste) {
            try {
                return ClientesDao.CrearCosteTrabajadorId(instancia, numEmpresa, icodcli, tarifa, descrip, idTipoTarifaCoste);
            } catch (Exception ex) {
                string msg = "Error al crear la tarifa coste del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Id of the worker's cost record of that rate type, -1 when there is none.
        /// </summary>
        public int ObtenerIdTarifaCosteTrabajador(string instancia, int numEmpresa, int icodcli, int idTipoTarifaCoste) {
            // There is no try/catch here, because ObtenerTarifasCosteTrabajador already logs and
            // wraps failures. Only the first row counts: rows with ids 7 and 9 give 7, and no rows
            // give -1.
            DataTable tabla = ObtenerTarifasCosteTrabajador(instancia, numEmpresa, icodcli, idTipoTarifaCoste);
            return tabla.Rows.Count > 0 ? Convert.ToInt32(tabla.Rows[0]["id"]) : -1;
        }

        /// <summary>
        /// The record is located by worker and rate type, not by row id, and its amount and
        /// description are replaced.
        /// </summary>
        public void ActualizarCosteTrabajador(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste) {
            try {
                ClientesDao.ActualizarCosteTrabajador(instancia, numEmpresa, icodcli, tarifa, descrip, idTipoTarifaCoste);
            } catch (Exception ex) {
                string msg = "Error al modificar la tarifa coste del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// It returns every cost record of the worker as stored, with no type check or ordering;
        /// ObtenerTarifasCosteTrabajadorActivas adds both.
        /// </summary>
        public DataTable ObtenerListaCosteTrabajador(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.ObtenerListaCosteTrabajador(instancia, numEmpresa, icodcli);
            } catch (Exception ex) {
                string msg = "Error al obtener las tarifa coste del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// It keeps only the rows whose rate type still exists in combovalores, and it moves the
        /// row described as "tarifa general" to the top.
        /// </summary>
        public DataTable ObtenerTarifasCosteTrabajadorActivas(string instancia, int numEmpresa, int icodcli) {
            try {
                DataTable tabla1 = new DataTable();
                DataTable tabla2 = new DataTable();
                tabla1 = ClientesDao.ObtenerListaCosteTrabajador(instancia, numEmpresa, icodcli);
                // Clone copies the columns but no rows, so filtered rows can be added with
                // ItemArray and keep the same schema.
                tabla2 = tabla1.Clone();
                DataRow filaDescriptionTarifaGeneral = null;
                foreach (DataRow fila in tabla1.Rows) {
                    // This does one combovalores lookup for each row. A row whose idtipoTarifa no
                    // longer resolves is left out of the result.
                    if (Modelo.Factorias.Servicios.ServicioComun.buscarCombovalores(instancia, Convert.ToInt32(fila["idtipoTarifa"])) != null) {
                        // The comparison lowercases the description first, so "Tarifa General"
                        // matches. A DBNull description becomes an empty string and does not
                        // match. If several rows match, only the last one is remembered and moved.
                        if (Convert.ToString(fila["sdescripcion"]).ToLower() == "tarifa general")
                            filaDescriptionTarifaGeneral = tabla2.Rows.Add(fila.ItemArray);
                        else
                            tabla2.Rows.Add(fila.ItemArray);
                    }
                }
                // A new row is filled with the same values, the original is removed, and the copy
                // is inserted at index 0. For example, [A, Tarifa General, B] becomes [Tarifa
                // General, A, B].
                if (filaDescriptionTarifaGeneral != null) {
                    DataRow fila = tabla2.NewRow();
                    fila.ItemArray = filaDescriptionTarifaGeneral.ItemArray;
                    tabla2.Rows.Remove(filaDescriptionTarifaGeneral);
                    tabla2.Rows.InsertAt(fila, 0);
                }
                return tabla2;
            } catch (Exception ex) {
                string msg = "Error al obtener la tarifa coste activas del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        public decimal ObtenerTarifaCosteTrabajador(string instancia, int numEmpresa, int icodcli, string descripcionTipoTarifaCoste) {
            try {
                // The description is resolved to a combovalores entry under the TipoTarifaCoste
                // category. Its id then selects the worker's records of that type.
                combovalores combo = Modelo.Factorias.Servicios.ServicioComun.buscarCombovalores(instancia, "TipoTarifaCoste", "TipoTarifaCoste", descripcionTipoTarifaCoste);
                if (combo != null) {
                    DataTable tabla1 = new DataTable();
                    tabla1 = ClientesDao.ObtenerTarifasCosteTrabajador(instancia, numEmpresa, icodcli, combo.id);
                    // It returns the first row's tarifa when it parses as a decimal. An unknown
                    // type, no rows and an unparseable value all give 0, so 0 cannot be told apart
                    // from a stored zero rate.
                    if (tabla1.Rows.Count > 0) {
                        decimal tarifaCoste = 0;
                        if (decimal.TryParse(tabla1.Rows[0]["tarifa"].ToString(), out tarifaCoste))
                            return tarifaCoste;
                        else
                            return 0;
                    } else
                        return 0;
                } else {
                    return 0;
                }
            } catch (Exception ex) {
                string msg = "Error al obtener las tarifa coste activas del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }
        /// <summary>
        /// It reads one cost record by its own id and returns its amount only when its rate type
        /// still exists in combovalores.
        /// </summary>
        public decimal ObtenerCosteTrabajador(string instancia, int numEmpresa, int idCosteTrabajador) {
            try {                
                DataTable tabla1 = new DataTable();
                tabla1 = ClientesDao.ObtenerCosteTrabajador(instancia, numEmpresa, idCosteTrabajador);
                if (tabla1.Rows.Count > 0) {

                    int idComboValores = -1;

                    // The type id is read through ToString and int.TryParse, so a DBNull type
                    // becomes "", fails to parse, and the method returns 0.
                    if(int.TryParse(tabla1.Rows[0]["idTipoTarifa"].ToString(), out idComboValores)) // Se comprueba que el tipo de tarifa coste existe
                    {

                        combovalores combo = Modelo.Factorias.Servicios.ServicioComun.buscarCombovalores(instancia, idComboValores);
                        if (combo != null) {
                            decimal tarifaCoste = 0;
                            // The amount also goes through ToString and decimal.TryParse. A value
                            // that does not parse returns 0 rather than throwing.
                            if (decimal.TryParse(tabla1.Rows[0]["tarifa"].ToString(), out tarifaCoste))
                                return tarifaCoste;
                            else
                                return 0;
                        } else
                            return 0;
                    }else
                        return 0;
                } else
                    return 0;
            } catch (Exception ex) {
                string msg = "Error al obtener las tarifa coste activas del trabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }


        /// <summary>
        /// It returns the description of the cost record with that id, or "" when the record does
        /// not exist. A DBNull description also gives "".
        /// </summary>
        public string ObtenerTextoCosteTrabajador(string instancia, int numEmpresa, int idCosteTrabajador) {
            try {
                DataTable tabla1 = new DataTable();
                tabla1 = ClientesDao.ObtenerCosteTrabajador(instancia, numEmpresa, idCosteTrabajador);
                if (tabla1.Rows.Count > 0) {
                    return tabla1.Rows[0]["sdescripcion"].ToString();                     
                } else
                    return "";
            } catch (Exception ex) {
                string msg = "Error al obtener ObtenerTextoCosteTrabajador";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// This is the typed query used by ObtenerIdTarifaCosteTrabajador. It returns every record
        /// of the worker for one rate type.
        /// </summary>
        public DataTable ObtenerTarifasCosteTrabajador(string instancia, int numEmpresa, int icodcli, int idTipoTarifaCoste) {
            try {
                return ClientesDao.ObtenerTarifasCosteTrabajador(instancia, numEmpresa, icodcli, idTipoTarifaCoste);

            } catch (Exception ex) {
                string msg = "Error al obtener las tarifa coste del trabajador por tipo tarifa coste";
                LogManager.RecordError(string.Format("{0}: {1}", msg, ex.ToString()));
                throw new Exception(msg);
            }
        }


        #endregion Tarifas coste trabajador

        /// <summary>
        /// Borra las tarifas del trabajador (las generales y las de tipo de expediente).
        /// </summary>
        private void borrarDatosTrabajador(string instancia, int numEmpresa, clientes trabajador)
        {
            try
            {
                // There are two passes: false for the general rates, then true for the
                // per-case-type rates. Each pass deletes every row it finds by its id column.
                foreach (bool porTipoExpediente in new bool[] { false, true })
                {
                    DataTable tarifas = ClientesDao.obtenerTarifasTrabajador(instancia, numEmpresa, trabajador.icodcli, porTipoExpediente);
                    foreach (DataRow fila in tarifas.Rows)
                        ClientesDao.eliminarTarifaTrabajador(instancia, numEmpresa, Convert.ToInt32(fila["id"]));
                }
            }
            catch (Exception ex)
            {
                // If a deletion fails, the loop stops and the exception is rethrown. Rates deleted
                // before the failure stay deleted, since this method does no rollback.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar los datos del trabajador");
            }
        }

        /// <summary>
        /// Datos que recibe un cliente al pasar a otro tipo: fecha de alta, forma de cobro por defecto si no tiene
        /// y, si no tiene cuenta contable, la siguiente cuenta de cliente del ejercicio.
        /// </summary>
        private void asignarDatosNuevoCliente(string instancia, int numEmpresa, clientes cliente, int ejercicio)
        {
            // DateTime.Today sets the signup date with no time part, replacing any value already
            // there.
            cliente.fechaalta = DateTime.Today;
            AsignarFormaCobro(instancia, numEmpresa, cliente);
            // The account is filled only when the client has none and a table named with the
            // ejercicio number followed directly by "cuentas" exists. The changes stay on the
            // in-memory object; this method saves nothing.
            if (string.IsNullOrEmpty(cliente.cuencont) && ComunDao.existeTabla(instancia, ejercicio + "cuentas"))
                cliente.cuencont = Factorias.Servicios.ServicioContabilidad.ObtenerUltimaCuentaContableCliente(instancia, numEmpresa, ejercicio);
        }

        #endregion TAREAS_HOY_VALENCIA

    }
}
