/*
 * Gathers the people linked to an expediente and wraps the expediente data-access calls behind
 * service methods. Most wrappers log the error and then either rethrow it or throw a new exception
 * that carries only a short message. A daily contract renewal also lives here.
 * ComprobarContratosADuplicar reads a stored last-check date and stops if it is today. Otherwise
 * it asks the DAO for the contracts to duplicate and passes each one to DuplicarExpediente, which
 * clones the expediente, copies its custom field values onto the new one, advances the due date
 * and raises the amount. The routine then stores today's date as the last check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using static Modelo.Factorias.FactoriaDAOs;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Tuplas;
using static Modelo.Servicios.ServicioExpedientes.ServicioExpedientes;
using static Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas;
using static Modelo.Entidades.persoCampos;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Builds one table of every party on the expediente, in this order: abogados,
        /// procuradores, clientes, terceros, contrarios, colaboradores and trabajadores. soloCorreo
        /// is passed unchanged to every source.
        /// </summary>
        public DataTable ObtenerIntervinientesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool soloCorreo = false)
        {
            // The abogados table is the base, and every later source is merged into this same
            // instance.
            DataTable tabla = Factorias.Servicios.ServicioAbogados.obtenerListaAbogadosCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo);
            // DataTable.Merge matches columns by name and by default adds any columns the base
            // lacks. If the tables define a primary key, incoming rows with an existing key update
            // that row instead of adding a new one.
            tabla.Merge(Factorias.Servicios.ServicioProcuradores.obtenerListaProcuradoresCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo));
            tabla.Merge(Factorias.Servicios.ServicioClientes.obtenerListaClientesCorreo(instancia, numEmpresa, ServicioClientes.ServicioClientes.tipoCliente.Cliente, inumexp, iyear, soloCorreo));
            tabla.Merge(Factorias.Servicios.ServicioClientes.obtenerListaClientesCorreo(instancia, numEmpresa, ServicioClientes.ServicioClientes.tipoCliente.Tercero, inumexp, iyear, soloCorreo));
            tabla.Merge(Factorias.Servicios.ServicioContrarios.obtenerListaContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo));
            tabla.Merge(Factorias.Servicios.ServicioColaboradores.obtenerListaColaboradoresCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo));
            // Trabajadores come through the clientes service too; only the tipoCliente argument
            // differs from the clientes and terceros calls above.
            tabla.Merge(Factorias.Servicios.ServicioClientes.obtenerListaClientesCorreo(instancia, numEmpresa, ServicioClientes.ServicioClientes.tipoCliente.Trabajador, inumexp, iyear, soloCorreo));
            return tabla;
        }

        /// <summary>
        /// A narrower variant for the opposing side: the contrario abogados and procuradores come
        /// straight from their DAOs, and the contrarios themselves come from their service, all
        /// merged into the first table.
        /// </summary>
        public DataTable ObtenerIntervinientesContrariosExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool soloCorreo = false)
        {
            DataTable tabla = FactoriaDAOs.AbogadosDAO.obtenerListaAbogadosContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo);
            tabla.Merge(FactoriaDAOs.ProcuradoresDAO.obtenerListaProcuradoresContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo));
            tabla.Merge(Factorias.Servicios.ServicioContrarios.obtenerListaContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloCorreo));

            return tabla;
        }
        /// <summary>
        /// tipoExp may be null and is passed to the DAO as is.
        /// </summary>
        public bool ExisteExpediente(string instancia, int numEmpresa, int expediente, int iyear, int? tipoExp)
        {
            try
            {
                return ExpedientesDao.ExisteExpediente(instancia, numEmpresa, expediente, iyear, tipoExp);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // A bare throw rethrows the original exception with its stack trace after it has
                // been logged against the instancia.
                throw;
            }
        }

        /// <summary>
        /// Turns the DAO rows for the given mail addresses into cliexpMail objects. A null table
        /// gives an empty list rather than an error.
        /// </summary>
        public List<cliexpMail> obtenerExpedientesPorMailDatosRelacionados(string instancia, int numEmpresa, string[] mails)
        {
            List<cliexpMail> listaCliexpMailBBDD = new List<cliexpMail>();
            try
            {
                DataTable dtExpsRelacionados = ExpedientesDao.obtenerExpedientesRelacionadosPorMailDatosRelacionados(instancia, numEmpresa, mails);

                if (dtExpsRelacionados == null)
                    return listaCliexpMailBBDD;

                foreach (DataRow fila in dtExpsRelacionados.Rows)
                {
                    // Convert.ToInt32 throws on a DBNull inumexp or iyear. expediente and icodcli
                    // stay nullable, Convert.ToString turns DBNull into an empty string, and a
                    // null tipo becomes 0.
                    listaCliexpMailBBDD.Add(new cliexpMail(
                        numEmpresa,
                        Convert.ToInt32(fila["inumexp"]),
                        Convert.ToInt32(fila["iyear"]),
                        FactoriaConexionSqlServer.getNullableInt(fila["expediente"]),
                        Convert.ToString(fila["descripcion"]),
                        FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]),
                        Convert.ToString(fila["nombre"]),
                        FactoriaConexionSqlServer.getNullableShort(fila["tipo"]) ?? default(int),
                        true));
                }

                return listaCliexpMailBBDD;
            }
            catch (Exception ex)
            {
                // Callers get only this message; the original exception is kept only in the log.
                string mensaje = "Error al obtener los expedientes relacionados";
                LogManager.RecordError($"{mensaje}: {ex.ToString()}");
                throw new Exception(mensaje);
            }
        }

        /// <summary>
        /// Checks whether estado belongs to the state list for the given client type. Only Cliente,
        /// Alumno and Paciente have a list; every other tipoCliente returns false. empresa defaults
        /// to -1 and is passed on to the list lookup.
        /// </summary>
        public bool EsEstadoCursoContable(string instancia, string estado, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, int empresa = -1)
        {
            switch (tipo)
            {
                case ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return ESTADOS_CURSO_CLIENTE(instancia, true, empresa).Contains(estado);
                case ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return ESTADOS_CURSO_ALUMNO(instancia, true, empresa).Contains(estado);
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return ESTADOS_CURSO_PACIENTES(instancia, true, empresa).Contains(estado);
            }
            return false;
        }

        /// <summary>
        /// Comprueba si un alumno ha facturado material en un curso en concreto.
        /// </summary>
        /// <param name="instancia">Instancia contra la que se buscará.</param>
        /// <param name="inumexp">Número de expediente.</param>
        /// <param name="iyear">Año del expediente.</param>
        /// <param name="linea">Línea del expediente.</param>
        /// <returns>True si el alumno tiene material facturado en un curso concreto. False en caso contrario.</returns>
        public bool HayMaterialAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Failures are logged against the instancia and replaced by an exception that carries
            // only the message.
            try
            {
                return ExpedientesDao.HayMaterialAlumno(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al comprobar si el alumno tiene material: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al comprobar si el alumno tiene material");
            }
        }

        /// <summary>
        /// Borra el material facturado de un alumno en un curso.
        /// </summary>
        /// <param name="instancia">Instancia contra la que se buscará.</param>
        /// <param name="inumexp">Número de expediente del alumno</param>
        /// <param name="iyear">Año del expediente del alumno</param>
        /// <param name="linea">Línea de la relación alumno-expediente</param>
        public void BorrarMaterialAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Same logging and replacement pattern as HayMaterialAlumno.
            try
            {
                ExpedientesDao.BorrarMaterialAlumno(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al eliminar el material del alumno: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al eliminar el material del alumno");
            }
        }

        /// <summary>
        /// Maps each icodcli to its numprevcobros for one course expediente. When a client appears
        /// in several rows, the first row wins. For example, rows (5,3), (5,4), (7,1) give {5:3,
        /// 7:1}.
        /// </summary>
        public Dictionary<int, int> ObtenerNumPrevisionesPorAlumno(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            Dictionary<int, int> dicAlumnosNumPrevisiones = new Dictionary<int, int>();
            try
            {
                DataTable tablaResultados = ExpedientesDao.ObtenerNumPrevcobrosDeCursoPorAlumno(instancia, numEmpresa, inumexp, iyear);

                // Field<int> throws if either column holds DBNull; the catch below turns that into
                // the generic error.
                foreach (DataRow fila in tablaResultados.Rows)
                {
                    if (!dicAlumnosNumPrevisiones.ContainsKey(fila.Field<int>("icodcli")))
                        dicAlumnosNumPrevisiones.Add(fila.Field<int>("icodcli"), fila.Field<int>("numprevcobros"));
                }
            }
            catch (Exception ex)
            {
                string mensaje = "Error al obtener el número de cobros por alumno.";
                LogManager.RecordError($"{mensaje}: {ex.ToString()}");
                throw new Exception(mensaje);
            }

            return dicAlumnosNumPrevisiones;
        }

        /// <summary>
        /// The reverse view: for one client it maps each course line (inumexpalum, iyearexpalum,
        /// ilineaexpalum) to its number of planned charges.
        /// </summary>
        public Dictionary<TuplaExpalumnos, int> ObtenerNumPrevisionesPorCurso(string instancia, int numEmpresa, int icodcli)
        {
            Dictionary<TuplaExpalumnos, int> dicCursosNumPrevisiones = new Dictionary<TuplaExpalumnos, int>();
            try
            {
                DataTable tablaResultados = ExpedientesDao.ObtenerNumPrevcobrosDeAlumnoPorCurso(instancia, numEmpresa, icodcli);

                foreach (DataRow fila in tablaResultados.Rows)
                {
                    TuplaExpalumnos tupla = new TuplaExpalumnos(
                        fila.Field<int>("inumexpalum"),
                        fila.Field<int>("iyearexpalum"),
                        fila.Field<int>("ilineaexpalum"));

                    // Which rows count as duplicates depends on how TuplaExpalumnos defines
                    // equality. When two rows match, the first one is kept.
                    if (!dicCursosNumPrevisiones.ContainsKey(tupla))
                        dicCursosNumPrevisiones.Add(tupla, fila.Field<int>("numprevcobros"));
                }
            }
            catch (Exception ex)
            {
                string mensaje = "Error al obtener el número de cobros por curso.";
                LogManager.RecordError($"{mensaje}: {ex.ToString()}");
                throw new Exception(mensaje);
            }

            return dicCursosNumPrevisiones;
        }

        /// <summary>
        /// Asigna una relación contacto-expediente como contacto principal del expediente
        /// </summary>
        /// <param name="instancia">Instancia de BBDD contra la que se realizará la acción.</param>
        /// <param name="numEmpresa">Número de la empresa dentro de instancia contra la que se realizará la acción.</param>
        /// <param name="inumexp">Número de expediente de la relación contacto-expediente</param>
        /// <param name="iyear">Año del expediente de la relación contacto-expediente</param>
        /// <param name="codContacto">Código del contacto</param>
        public void AsignarContactoPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int codContacto)
        {
            // Reads the whole expediente, changes only codcontacto and saves the whole object
            // again. Any other change made to the same expediente between the read and the save is
            // overwritten.
            try
            {
                expedien expediente = buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                expediente.codcontacto = codContacto;

                actualizarExpediente(instancia, numEmpresa, expediente);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Cliente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar un cliente");
            }
        }

        /// <summary>
        /// Inserta en la BBDD los datos de cuencli y cuecliddv necesarios para mostrar correctamente 
        /// los saldos y cobros del expediente indicado.
        /// </summary>
        /// <param name="instancia">Instancia de BBDD contra la que se realizará la acción.</param>
        /// <param name="numEmpresa">Número de la empresa dentro de instancia contra la que se realizará la acción.</param>
        /// <param name="cuenta">Objeto de que corresponde a una de las filas a introducir.</param>
        public void ActualizarSaldoExpediente(string instancia, int numEmpresa, cuencli cuenta)
        {
            // Logs through RecordError without the instancia, then rethrows the original
            // exception.
            try
            {
                ExpedientesDao.ActualizarSaldoExpediente(instancia, numEmpresa, cuenta);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al actualizar saldo: " + ex.ToString());
                throw;
            }
        }

        #region ResumenEjecucionExpedien

        /// <summary>
        /// Crea un nuevo  ResumenEjecucionExpedien.
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="ResumenEjecucionExpedien">ResumenEjecucionExpedien a crear</param>
        public void CrearResumenejecucionexpedien(string instancia, int numEmpresa, ResumenEjecucionExpedien ResumenEjecucionExpedien)
        {
            // Each ResumenEjecucionExpedien wrapper logs without the instancia and throws a new
            // exception that carries only its own message.
            try
            {
                FactoriaDAOs.ExpedientesDAO.CrearResumenejecucionexpedien(instancia, numEmpresa, ResumenEjecucionExpedien);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear ResumenEjecucionExpedien");
            }
        }

        /// <summary>
        /// Actualiza un  ResumenEjecucionExpedien.
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="ResumenEjecucionExpedien">ResumenEjecucionExpedien a actualizar</param>
        public void ActualizarResumenejecucionexpedien(string instancia, int numEmpresa, ResumenEjecucionExpedien ResumenEjecucionExpedien)
        {
            try
            {
                FactoriaDAOs.ExpedientesDAO.ActualizarResumenejecucionexpedien(instancia, numEmpresa, ResumenEjecucionExpedien);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar ResumenEjecucionExpedien");
            }
        }

        /// <summary>
        /// Elimina un  ResumenEjecucionExpedien.
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="inumexp">Número de expediente del ResumenEjecucionExpedien a eliminar</param>
        /// <param name="iyear">Año del expediente del ResumenEjecucionExpedien a eliminar</param>
        public void EliminarResumenejecucionexpedien(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                FactoriaDAOs.ExpedientesDAO.EliminarResumenejecucionexpedien(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar ResumenEjecucionExpedien");
            }
        }

        /// <summary>
        /// Busca un  ResumenEjecucionExpedien
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="inumexp">Número de expediente del ResumenEjecucionExpedien a buscar</param>
        /// <param name="iyear">Año del expediente del ResumenEjecucionExpedien a buscar</param>
        public ResumenEjecucionExpedien BuscarResumenejecucionexpedien(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.ExpedientesDAO.BuscarResumenejecucionexpedien(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ResumenEjecucionExpedien");
            }
        }

        #endregion
        /// <summary>
        /// Método que nos devuelve el nombre de la tabla dependiendo del tipo de cliente de la relación
        /// </summary>
        public static string obtenerNombreTablaRelacionExpPorTipoCli(ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            // Static, so it can be used without an instance. It calls the obtenerNombreTabla
            // overload that takes a tipoCliente.
            try
            {
                return FactoriaDAOs.ExpedientesDAO.obtenerNombreTabla(tipoCliente);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener Nombre Tabla RelacionExpPorTipoCli");
            }
        }
        /// <summary>
        /// Método que nos devuelve el nombre de la tabla dependiendo del tipo de rol de la relación
        /// </summary>
        public static string obtenerNombreTablaRelacionExpPorTipoRol(ServicioComun.LoginResult.tipoRol tipoCliente)
        {
            // Same DAO method name as above, but the overload that takes a tipoRol is chosen. Both
            // methods report the same error text.
            try
            {
                return FactoriaDAOs.ExpedientesDAO.obtenerNombreTabla(tipoCliente);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener Nombre Tabla RelacionExpPorTipoCli");
            }
        }

        /// <summary>
        /// Método para comprobar si el origen del expediente corresponde a una actuación
        /// </summary>
        public static bool esActuacionExpediente(string origen)
        {
            // True only for the exact text "1". Null, empty, " 1" or "01" all give false.
            return (!string.IsNullOrEmpty(origen)) && origen.Equals("1");
        }

        /// <summary>
        /// Método que obtiene un DataTable con los datos de los contrarios de un expediente
        /// </summary>
        public DataTable GetClientesContrariosPlantilla(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // Unlike most wrappers here, errors are rethrown unchanged after logging.
                return ExpedientesDao.GetClientesContrariosPlantilla(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }



        #region Modalidades de cobro

        /// <summary>
        /// Crea un nuevo expModalidadesCobro.
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="expModalidadesCobro">expModalidadesCobro a crear</param>
        public void CrearExpmodalidadescobro(string instancia, int numEmpresa, expModalidadesCobro expModalidadesCobro)
        {
            // The modalidades de cobro wrappers follow the same pattern as the
            // ResumenEjecucionExpedien ones: log without the instancia, then throw a message-only
            // exception.
            try
            {
                FactoriaDAOs.ExpedientesDAO.CrearExpmodalidadescobro(instancia, numEmpresa, expModalidadesCobro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear expModalidadesCobro");
            }
        }

        /// <summary>
        /// Actualiza un expModalidadesCobro.
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="expModalidadesCobro">expModalidadesCobro a actualizar</param>
        public void ActualizarExpmodalidadescobro(string instancia, int numEmpresa, expModalidadesCobro expModalidadesCobro)
        {
            try
            {
                FactoriaDAOs.ExpedientesDAO.ActualizarExpmodalidadescobro(instancia, numEmpresa, expModalidadesCobro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expModalidadesCobro");
            }
        }

        /// <summary>
        /// Elimina un expModalidadesCobro.
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="id">ID expModalidadesCobro a eliminar</param>
        public void EliminarExpmodalidadescobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.ExpedientesDAO.EliminarExpmodalidadescobro(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expModalidadesCobro");
            }
        }

        /// <summary>
        /// Busca un expModalidadesCobro
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="id">ID expModalidadesCobro a buscar</param>
        public expModalidadesCobro BuscarExpmodalidadescobro(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ExpedientesDAO.BuscarExpmodalidadescobro(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expModalidadesCobro");
            }
        }

        /// <summary>
        /// Método que devuelve todas las modalidades del cobro de cada tipo de expediente.
        /// </summary>
        public DataTable ObtenerModalidadesCobroExpedientePredef(string instancia, int numEmpresa, int codigoTipoExp)
        {
            try
            {
                // Returns the raw DAO table; ObtenerModalidadesExpediente below reads its id and
                // nombre columns.
                return FactoriaDAOs.ExpedientesDAO.ObtenerModalidadesCobroExpedientePredef(instancia, numEmpresa, codigoTipoExp);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las modalidades del cobro");
            }
        }

        /// <summary>
        /// Builds a selection list from the same DAO table, with keys boxed as object. Boxed ints
        /// compare by value, so looking up a boxed 3 finds the key 3.
        /// </summary>
        public Dictionary<object, string> ObtenerModalidadesExpediente(string instancia, int numEmpresa, int codigoTipoExp)
        {
            try
            {
                var tabla = FactoriaDAOs.ExpedientesDAO.ObtenerModalidadesCobroExpedientePredef(instancia, numEmpresa, codigoTipoExp);
                // ToDictionary throws if two rows share an id, and that ends up as the generic
                // error below.
                var res = tabla.Rows.Cast<DataRow>().ToDictionary(fila => (object)Convert.ToInt32(fila["id"]), fila => FactoriaConexionSqlServer.getNullableString(fila["nombre"]));
                // Adds -1 as the "Ninguna" choice, so rows with ids 1 and 2 give {1, 2, -1}. A row
                // whose id is already -1 would make Add throw.
                res.Add(-1, "Ninguna");
                return res;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las modalidades del cobro");
            }
        }
        #endregion

        /// <summary>
        /// Comprueba y duplica los contratos necesarios
        /// </summary>
        public void ComprobarContratosADuplicar(string instancia, int numEmpresa)
        {
            // titulo and codigo together identify the stored last-check record: titulo goes in
            // tabla and codigo in llave.
            var titulo = "UltimaComprobacionContratos";

            var codigo = "32";
            var ultimaComprobacion = Factorias.Servicios.ServicioGestorConsultas.buscarValor(instancia,titulo,codigo);

            // ultima is null when no record exists yet. The stored text is read with the current
            // culture, the same culture that ToShortDateString uses when writing it below.
            DateTime? ultima = ultimaComprobacion == null ? null : (DateTime?)Convert.ToDateTime(ultimaComprobacion.valor);
            // Limits the work to one run per calendar day once a run has completed.
            if (ultima == DateTime.Today) return;

            var camposContratos = Factorias.Servicios.ServicioPerso.buscarCamposPersoContratos(instancia);
            // Takes the first custom contract field marked as the due date; its id tells the DAO
            // which field to compare.
            var campoFecha = camposContratos.Where(x => x.EsCampoFijo == TipoCampoFijo.CONTRATOS_FECHA_VENCIMIENTO).FirstOrDefault();

            // ultima is passed as the lower bound, and it is null on the very first run.
            var contratos = ExpedientesDao.obtenerContratosADuplicar(instancia, numEmpresa, campoFecha.id, ultima);
            // The accounting configuration is read once for the current year and passed to every
            // duplication.
            var confCuentasConta = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, DateTime.Today.Year);
            // Each tuple is (inumexp, iyear) of a contract to renew.
            foreach (Tuple<int,int> contrato in contratos) DuplicarExpediente(instancia, numEmpresa, confCuentasConta, camposContratos, contrato.Item1, contrato.Item2);

            // The date is written only after all duplications finish. If one throws, the record
            // keeps the old date and the next call repeats the check from that date.
            if (ultimaComprobacion == null) Factorias.Servicios.ServicioGestorConsultas.crearValor(instancia, new gestorvalores
            {
                llave = codigo,
                tabla = titulo,
                valor = DateTime.Today.ToShortDateString()
            });
            else
            {
                ultimaComprobacion.valor = DateTime.Today.ToShortDateString();
                Factorias.Servicios.ServicioGestorConsultas.actualizarValor(instancia, ultimaComprobacion);
            }
        }

        /// <summary>
        /// Renueva un contrato vencido: crea un expediente nuevo, copia del contrato, con los datos de la pestaña contratos.
        /// El vencimiento avanza según la periodicidad de renovación y el importe sube el porcentaje de incremento.
        /// </summary>
        private void DuplicarExpediente(string instancia, int numEmpresa, cueconta confCuentasConta, List<persoCampos> camposContratos, int inumexp, int iyear)
        {
            // Dates and decimals in the custom fields are read and written in es-ES: dd/MM/yyyy, a
            // comma for decimals and a dot for thousands.
            System.Globalization.CultureInfo cultura = new System.Globalization.CultureInfo("es-ES");

            // The new expediente is a clone of the contract. Its inumexp is set to 0 and
            // expediente to null, and its year and alta date become today's. crearExpediente
            // returns the number used below.
            expedien contrato = buscarExpediente(instancia, numEmpresa, inumexp, iyear);
            expedien nuevo = ObjectClone.Clone<expedien>(contrato);
            nuevo.inumexp = 0;
            nuevo.iyear = DateTime.Today.Year;
            nuevo.expediente = null;
            nuevo.dfechaalta = DateTime.Today;
            int nuevoInumexp = crearExpediente(instancia, numEmpresa, nuevo);

            // Custom values are keyed by inumexp * 10000 + iyear, for example 125 and 2023 give
            // 1252023. The long literal stops the product from overflowing int: an inumexp of
            // 300000 already gives 3,000,000,000.
            List<persoValores> valores = Factorias.Servicios.ServicioPerso.ObtenerPersoValores(instancia, numEmpresa, inumexp * 10000L + iyear);
            // Returns the old contract's text for the first field of the given fixed type, or null
            // if that field or its value is missing.
            Func<TipoCampoFijo, string> valorCampo = tipo =>
            {
                persoCampos campo = camposContratos.FirstOrDefault(x => x.EsCampoFijo == tipo);
                return campo == null ? null : valores.FirstOrDefault(x => x.idCampo == campo.id)?.valor;
            };

            // Renewals default to 12 months.
            int mesesRenovacion = 12;
            string renovacion = valorCampo(TipoCampoFijo.CONTRATOS_PERIOCIDAD_RENOVACION);
            int numRenovacion;
            ServicioPerso.ServicioPerso.TipoPeriocidadRenovacionContrato periodo = ServicioPerso.ServicioPerso.TipoPeriocidadRenovacionContrato.Anual;
            // The periodicity may be stored as the enum's number or as its name, matched without
            // regard to case. If a non-empty text fails both parses, Enum.TryParse sets periodo to
            // the enum's zero value.
            if (int.TryParse(renovacion, out numRenovacion))
                periodo = (ServicioPerso.ServicioPerso.TipoPeriocidadRenovacionContrato)numRenovacion;
            else if (!string.IsNullOrEmpty(renovacion))
                Enum.TryParse(renovacion, true, out periodo);
            // Only Mensual, Trimestral and Semestral change the period. Anual and any undefined
            // number keep 12 months.
            switch (periodo)
            {
                case ServicioPerso.ServicioPerso.TipoPeriocidadRenovacionContrato.Mensual: mesesRenovacion = 1; break;
                case ServicioPerso.ServicioPerso.TipoPeriocidadRenovacionContrato.Trimestral: mesesRenovacion = 3; break;
                case ServicioPerso.ServicioPerso.TipoPeriocidadRenovacionContrato.Semestral: mesesRenovacion = 6; break;
            }

            decimal incremento;
            // The increment is a percentage in es-ES format, so "2,5" gives 2.5. A missing or
            // unparsable value means no increase.
            if (!decimal.TryParse(valorCampo(TipoCampoFijo.CONTRATOS_INCREMENTO), System.Globalization.NumberStyles.Number, cultura, out incremento))
                incremento = 0;

            // Every field that has a value on the old contract is copied; fields without a value
            // are skipped.
            foreach (persoCampos campo in camposContratos)
            {
                persoValores valor = valores.FirstOrDefault(x => x.idCampo == campo.id);
                if (valor == null)
                    continue;

                persoValores nuevoValor = new persoValores();
                nuevoValor.idCampo = campo.id;
                // The new key uses the new number and the current year, so 40 created in 2024
                // gives 402024.
                nuevoValor.codigo = nuevoInumexp * 10000L + nuevo.iyear;
                nuevoValor.valor = valor.valor;

                DateTime vencimiento;
                decimal importe;
                // The due date moves forward by the renewal period. AddMonths clamps to the end of
                // the month, so "31/01/2024" plus 1 month gives "29/02/2024".
                if (campo.EsCampoFijo == TipoCampoFijo.CONTRATOS_FECHA_VENCIMIENTO
                    && DateTime.TryParse(valor.valor, cultura, System.Globalization.DateTimeStyles.None, out vencimiento))
                    nuevoValor.valor = vencimiento.AddMonths(mesesRenovacion).ToString("dd/MM/yyyy", cultura);
                else if (campo.EsCampoFijo == TipoCampoFijo.CONTRATOS_IMPORTE
                    && decimal.TryParse(valor.valor, System.Globalization.NumberStyles.Number, cultura, out importe))
                    nuevoValor.valor = Decimal.Round(importe * (1 + incremento / 100), 2).ToString(cultura);

                // Each value is created with its own call.
                Factorias.Servicios.ServicioPerso.CrearValor(instancia, numEmpresa, nuevoValor);
            }
        }
    }
}
