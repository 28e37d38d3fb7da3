using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.ClientesDao;
using Modelo.Logs;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Servicios.ServicioExpedientes
{
    /// <summary>
    /// Auxiliar para gestionar los expedientes
    /// </summary>
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Obtiene el listado de alumnos de un expediente aplicandoles los filtros indicados
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="listaIcodcli">Lista con los clientes ya filtrados</param>
        /// <returns>Tabla con los clientes del expediente</returns>        
        public DataTable obtenerAlumnosCurso(string instancia, int numEmpresa, int inumexp, int iyear, List<string> listaIcodcli, bool gestionIndividual = false)
        {
            // Errors from the DAO are logged with the instance and rethrown unchanged, so callers
            // still see the original exception type.
            try
            {
                return ExpedientesDao.obtenerAlumnosCurso(instancia, numEmpresa, inumexp, iyear, listaIcodcli, gestionIndividual);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene el listado de clientes de un expediente aplicandoles los filtros indicados
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="tipoCliente">Tipo de cliente a obtener</param>
        /// <returns>Tabla con los clientes del expediente</returns>
        public DataTable obtenerClientesExpediente(string instancia, int numEmpresa, int inumexp, int anho, ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            return obtenerClientesExpediente(instancia, numEmpresa, inumexp, anho, tipoCliente, null);
        }

        /// <summary>
        /// Obtiene el listado de clientes de un expediente aplicandoles los filtros indicados
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="tipoCliente">Tipo de cliente a obtener</param>
        /// <param name="filtroCentros">Lista con las códigos de centros por los que filtrar en caso de que sea un curso</param>
        /// <returns>Tabla con los clientes del expediente</returns>
        public DataTable obtenerClientesExpediente(string instancia, int numEmpresa, int inumexp, int anho, ServicioClientes.ServicioClientes.tipoCliente tipoCliente, List<int> filtroCentros)
        {
            try
            {
                switch (tipoCliente)
                {
                    case ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    case ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    // Cliente, Trabajador, Potencial and Tercero are read through
                    // obtenerClientesExpediente; every other tipoCliente value goes to
                    // obtenerClientesGenericosExpediente, so a new enum member lands in the
                    // generic query unless it is added to this list.
                    case ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    case ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                        return ExpedientesDao.obtenerClientesExpediente(instancia, numEmpresa, inumexp, anho, tipoCliente, filtroCentros);
                    default:
                        return ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, anho, tipoCliente, filtroCentros);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene el listado de clientes de un expediente aplicandoles los filtros indicados
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="tipoCliente">Tipo de cliente a obtener</param>
        /// <returns>Tabla con los clientes del expediente</returns>
        public DataTable obtenerClientesConMarcaPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int anho, ServicioClientes.ServicioClientes.tipoCliente tipoCliente, List<int> filtroCentros)
        {
            // The table returned by obtenerClientesExpediente gets an extra boolean column named
            // "principal"; this method adds that column itself, so the query must not already
            // return a column with that name or Columns.Add will throw.
            DataTable result = obtenerClientesExpediente(instancia, numEmpresa, inumexp, anho, tipoCliente, filtroCentros);            
            DataColumn Column = new DataColumn();
            Column.DataType = typeof(Boolean);
            Column.ColumnName = "principal";
            result.Columns.Add(Column);
            // The main client is read from the case record itself, so one extra lookup is made per
            // call. Passing true to buscarExpediente means a missing case surfaces as an exception
            // rather than a null.
            int? codPrincipal = buscarExpediente(instancia, numEmpresa, inumexp, anho, true).codcliente;
            if (codPrincipal != null)
            {
                foreach(DataRow dr in result.Rows)
                {
                    // The client code is compared after converting it to text and parsing it back,
                    // so icodcli must hold an integer value; a DBNull in that column makes
                    // int.Parse throw.
                    dr["principal"] = int.Parse(dr["icodcli"].ToString()) == codPrincipal;
                }
            }
            else
            {
                // When the case has no main client, every row is marked false explicitly so that
                // no row keeps DBNull in the new column.
                foreach (DataRow dr in result.Rows)
                {
                    dr["principal"] = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Obtiene el listado de peritos de un expediente
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <returns>Tabla con los peritos del expediente</returns>
        public DataTable obtenerPeritosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.obtenerPeritosExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite actualizar en el exclipro el codigo de matricula de la empresa
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="codper">Codigo del perito</param>
        /// <param name="numreferencia">Codigo de matricula, referencia de la empresa</param>
        public void actualizarExpperitos(string instancia, int numEmpresa, int inumexp, int iyear, int codper, string numreferencia)
        {
            try
            {
                ExpedientesDao.actualizarExpperitos(instancia, numEmpresa, inumexp, iyear, codper, numreferencia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // Unlike the other lookups, the original exception is only logged and is replaced
                // by a plain Exception with a fixed message, so callers lose the inner error.
                throw new Exception("Error al actualizar exclipro");
            }
        }

        /// <summary>
        /// Obtiene el listado de peritos de un expediente
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <returns>Tabla con los peritos del expediente</returns>
        public DataTable obtenerPeritosExpedidsdsdente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.obtenerPeritosExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Añade un valor de codcli en exclipro para el expediente, es decir, añade un cliente a un expediente
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="exclipro">objeto exclipro del cliente que se añade</param>
        /// <returns>El código asignado al expediente, si vale -1 no se ha cambiado nada</returns>
        public int anhadirTrabajadorAExpediente(string instancia, int numEmpresa, Modelo.Entidades.exclipro exclipro)
        {
            int devolver = -1;
            try
            {
                // The case is loaded before the exclipro row is written; the flags below decide
                // from this copy whether the case needs updating.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, exclipro.inumexp, exclipro.iyear, true);
                ExpedientesDao.crearExclipro(instancia, numEmpresa, exclipro);

                bool recargar = false;
                //Añadimos el trabajador del cliente, si no hay ninguno
                if (expediente.codclitrabajador == null || expediente.codclitrabajador == -1)
                {
                    expediente.codclitrabajador = exclipro.icodcli;
                    // If the user slot is also filled below, devolver is overwritten with the user
                    // code. The caller then gets the worker code only when the case already had a
                    // user.
                    devolver = exclipro.icodcli;
                    recargar = true;
                }
                //Añadimos el usuario del cliente, si no hay ninguno
                if (expediente.codsubusu == 0)
                {
                    clientes cliente = ClientesDao.Find(instancia, numEmpresa, exclipro.icodcli, true);
                    if (cliente.CodSubUSu != null)
                    {
                        expediente.codsubusu = (int)cliente.CodSubUSu;
                        devolver = (int)cliente.CodSubUSu;
                    }
                    else
                        expediente.codsubusu = 0;
                    recargar = true;
                }
                // Update only runs when a slot was filled, so adding a worker to a fully set-up
                // case writes only the exclipro row.
                if (recargar)
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }

        /// <summary>
        /// Añadimos un trabajador a un expediente. Si no tiene usuario y el trabajador tiene usuario, ponemos el primero que tenga
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodtrabajador">Codigo de cliente del trabajador</param>
        /// <returns>El código de usuario asignado al expediente, si vale -1 no se ha cambiado nada</returns>
        public int anhadirTrabajadorAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodtrabajador)
        {
            int devolver = -1;
            try
            { 
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
                //añadimos el trabajador al expediente
                exclipro rel = ExpedientesDao.buscarExcliproPorCodCliente(instancia, numEmpresa, inumexp, anho, icodtrabajador);
                if(rel == null)
                {
                    rel = ExpedientesDao.anhadirClienteAExpediente(instancia, numEmpresa, inumexp, anho, icodtrabajador);
                }
                ExpedientesDao.anhadirAExpsubusu(instancia, numEmpresa, rel);

                bool recargar = false;
                //Añadimos el usuario del cliente, si no hay ninguno
                if (expediente.codsubusu == 0)
                {
                    clientes cliente = ClientesDao.Find(instancia, numEmpresa, icodtrabajador, true);
                    if (cliente.CodSubUSu != null)
                    {
                        expediente.codsubusu = (int)cliente.CodSubUSu;
                        devolver = (int)cliente.CodSubUSu;
                    }
                    else
                        expediente.codsubusu = 0;
                    recargar = true;
                }
                //Añadimos el trabajador del cliente, si no hay ninguno
                if (expediente.codclitrabajador == null || expediente.codclitrabajador == -1)
                {
                    expediente.codclitrabajador = icodtrabajador;
                    recargar = true;
                }
                if (recargar)
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any failure is logged and replaced by a generic Exception, so callers cannot
                // tell a missing case from a database error.
                throw new Exception("Error al añadir el trabajador al expediente");
            }
            return devolver;
        }

        /// <summary>
        /// With evitarDuplicados the existing link is detected here and nothing is changed, so -1
        /// is returned. Without it the call still goes through the lookup-or-create path of the
        /// overload it calls.
        /// </summary>
        public int anhadirTrabajadorAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodtrabajador, bool evitarDuplicados = false)
        {
            int devolver = -1;
            bool yaexiste = false;

            // Here -1 means either "already present" or "present but the case's slots were already
            // filled"; callers cannot tell these apart.
            if (evitarDuplicados)
            {
                yaexiste = ExpedientesDao.buscarExcliproPorCodCliente(instancia, numEmpresa, inumexp, anho, icodtrabajador) != null;
            }

            if (!yaexiste)
                devolver = anhadirTrabajadorAExpediente(instancia, numEmpresa, inumexp, anho, icodtrabajador);
            
            return devolver;
        }

        /// <summary>
        /// Cambia los datos de usuario y trabajador de un expediente
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa</param>
        /// <param name="inumexp">Numero del expediente</param>
        /// <param name="iyear">Año del expediente</param>
        /// <param name="codsubusu">El código de usuario</param>
        /// <param name="AnhadirTrabajador">True/false para añadir o no el trabajador del usuario en el expediente</param>
        public void cambiarUsuarioPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codsubusu, bool AnhadirTrabajador = true)
        {
            try
            {
                //Cambiamos el usuario principal del expediente
                ExpedientesDao.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codsubusu", codsubusu);
                // The user field is written first and on its own, so if the worker steps below
                // fail, the user change stays in place.
                if (AnhadirTrabajador)
                {
                    //Recuperamos los datos del usuario y los del trabajador asociado
                    int? icodcliTrabajador = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, codsubusu);
                    // A user with no linked worker clears codclitrabajador rather than leaving the
                    // previous worker as main.
                    if (icodcliTrabajador != null)
                    {
                        //Cambiamos el trabajador principal del expediente
                        ExpedientesDao.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codclitrabajador", (int)icodcliTrabajador);
                        //AÑADIMOS EL TRABAJADOR COMO PARTICIPANTE DEL EXPEDIENTE.
                        if (!expedienteContieneTrabajador(instancia, numEmpresa, inumexp, iyear, (int)icodcliTrabajador))
                            anhadirTrabajadorAExpediente(instancia, numEmpresa, inumexp, iyear, (int)icodcliTrabajador);
                    }
                    else
                    {
                        ExpedientesDao.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codclitrabajador", null);
                    }                                
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception("Error al cambiar el usuario principal del expediente");
            }
        }

        /// <summary>
        /// Elimina la relacion de trabajador con el expediente
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="linea">Línea de la tabla en exclipro que quiere eliminar</param>
        /// <param name="icodtrabajador">Codigo de cliente del trabajador</param>
        /// <returns>El código del usuario, si da -1, no se ha cambaido nada</returns>
        public int borrarTrabajadorDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodtrabajador)
        {
            int devolver = -1;
            try
            {
                // The link and its expsubusu entry are removed first, so the replacement search
                // below only sees the workers that remain.
                ExpedientesDao.borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, icodtrabajador);
                ExpedientesDao.borrarDeExpsubusu(instancia, numEmpresa, inumexp, iyear, icodtrabajador);
                //Vemos si se cambian los datos de trabajador en el expediente
                var trab = ClientesDao.Find(instancia, numEmpresa, icodtrabajador, true);
                var exp = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // The case is fixed only if the removed worker was its main worker or supplied its
                // user. The user check compares with the worker's CodSubUSu, so a case whose user
                // merely matches that user is also reset.
                if (exp.codsubusu == trab.CodSubUSu || exp.codclitrabajador == icodtrabajador)
                {
                    DataTable dt = ExpedientesDao.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                    int? codsub = null;
                    int? codcli = null;
                    if (dt.Rows.Count != 0)
                    {
                        // The first remaining worker by query order becomes the replacement. A
                        // null user code becomes 0, which means no user; a missing worker leaves
                        // codcli null, which clears the main worker.
                        codsub = dt.Rows[0]["codSubUsu"] as int?;
                        codcli = (int?)dt.Rows[0]["icodcli"];
                        if (codsub == null) codsub = 0;
                    }
                    else
                    {
                        codsub = 0;
                    }
                    // Each field is replaced only if it pointed at the removed worker, so an
                    // unrelated user or worker already on the case is kept.
                    if (exp.codsubusu == trab.CodSubUSu)
                        exp.codsubusu = (int)codsub;
                    if (exp.codclitrabajador == icodtrabajador)
                        exp.codclitrabajador = codcli;
                    ExpedientesDao.Update(instancia, numEmpresa, exp);
                    // devolver returns the user code even when only the worker changed; 0 means
                    // the case is left with no user.
                    devolver = exp.codsubusu;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar el trabajador del expediente");
            }
            return devolver;
        }

        /// <summary>
        /// Returns the rate stored for this worker on this case, or null; any error is logged and
        /// replaced by a generic Exception.
        /// </summary>
        public decimal? obtenerTarifaExpSubusu(string instancia, int numEmpresa, int inumexp, int iyear, int icodtrabajador)
        {
            try
            {
                return ExpedientesDao.obtenerTarifaExpSubusu(instancia, numEmpresa, inumexp, iyear, icodtrabajador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al recuperar tarifa de trabajador especifica para el expedeinte");
            }
        }

        /// <summary>
        /// Asocia a un expediente un cliente tipo cliente.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliente">Codigo de cliente del cliente</param>
        /// <returns>El código de cliente si pasa a ser el cliente principal del expediente, -1 en otro caso</returns>
        public int anhadirClienteAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcliente)
        {
            // All optional link fields are passed as null, evitarDuplicados stays false and no
            // numreferencia is set.
            return anhadirClienteAExpediente(instancia, numEmpresa, inumexp, anho, icodcliente, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Asocia a un expediente un cliente tipo cliente.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliente">Codigo de cliente del cliente</param>
        /// <returns>El código de cliente si pasa a ser el cliente principal del expediente, -1 en otro caso</returns>
        public int anhadirClienteAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcliente, string estado1, string estado2, string estado3, string estado4, string estado5, string estado6, int? icodclipers7, string responsable, bool evitarDuplicados = false, string numreferencia = null)
        {
            // evitarDuplicados is accepted but not read in this overload, so the link is always
            // inserted.
            int devolver = -1;
            try
            {
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
                exclipro rel = new exclipro();
                rel.inumexp = inumexp;
                rel.iyear = anho;
                rel.icodcli = icodcliente;
                rel.estado1 = estado1;
                rel.estado2 = estado2;
                rel.estado3 = estado3;
                rel.estado4 = estado4;
                rel.estado5 = estado5;
                rel.estado6 = estado6;
                rel.icodclipers7 = icodclipers7;
                rel.responsable = responsable;
                rel.numreferencia = numreferencia;
                //Añadimos el cliente al expediente
                ExpedientesDao.anhadirClienteAExpediente(instancia, numEmpresa, rel);
                // Only the first client, when the slot is null or -1, becomes the main client; it
                // also gets the accounts set by AsignarCuentas before the case is saved.
                if (expediente.codcliente == null || expediente.codcliente == -1)
                {
                    expediente.codcliente = icodcliente;
                    devolver = icodcliente;
                    AsignarCuentas(instancia, numEmpresa, expediente, icodcliente);
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al añadir el cliente al expediente");
            }
            return devolver;
        }

        public int anhadirClienteAExpediente(string instancia, int numEmpresa, Entidades.exclipro exclipro, bool evitarDuplicados = false, bool forzarComoPrincipal=false, config configuracion = null)
        {
            // Passing false to Find returns null for a missing case, which is turned into an
            // exception naming number/year, e.g. "Expediente 12/2020 no encontrado".
            expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, exclipro.inumexp, exclipro.iyear, false);
            if (expediente == null)
                throw new Exception(string.Format("Expediente {0}/{1} no encontrado", exclipro.inumexp,exclipro.iyear));

            return anhadirClienteAExpediente(instancia, numEmpresa, expediente, exclipro, evitarDuplicados, forzarComoPrincipal, configuracion);
        }

        public int anhadirClienteAExpediente(string instancia, int numEmpresa, expedien expediente, Entidades.exclipro exclipro, bool evitarDuplicados = false, bool forzarComoPrincipal = false, config configuracion = null)
        {
            int devolver = -1;
            bool yaexiste = false;
            try
            {
                if (evitarDuplicados) 
                {
                    yaexiste = ExpedientesDao.buscarExcliproPorCodCliente(instancia, numEmpresa, exclipro.inumexp, exclipro.iyear, exclipro.icodcli) != null;
                }

                if (!yaexiste)
                {
                    // A blank course state defaults to ESTADOMATRICULADO and a missing enrolment
                    // date defaults to today. Dates already set by the caller are kept.
                    exclipro.estadocurso = string.IsNullOrEmpty(exclipro.estadocurso) ? ESTADOMATRICULADO : exclipro.estadocurso;
                    if (exclipro.dfechaalta == null)
                        exclipro.dfechaalta = DateTime.Today;

                    // The enrolment date is filled in only for the enrolled state, so other states
                    // keep a null dfmatricula.
                    if (exclipro.estadocurso == ESTADOMATRICULADO && exclipro.dfmatricula == null)
                        exclipro.dfmatricula = DateTime.Today;

                    //Añadimos el cliente al expediente
                    ExpedientesDao.crearExclipro(instancia, numEmpresa, exclipro);
                }
                else
                {
                    // -2 marks a link that already existed. It is overwritten below if the client
                    // still becomes the main client, so a duplicate can return the client code.
                    devolver = -2;
                }

                // forzarComoPrincipal replaces a main client that is already set; it still runs
                // when the link already existed.
                if ((expediente.codcliente == null || expediente.codcliente == -1)||forzarComoPrincipal)
                {
                    expediente.codcliente = exclipro.icodcli;
                    devolver = exclipro.icodcli;
                    AsignarCuentas(instancia, numEmpresa, expediente, exclipro.icodcli);
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }

                // Occupancy and the activity entry only run when a configuration is given, and
                // they also run when the link already existed, so the entry says "Alta" for a
                // client who was already on the case.
                if (configuracion != null)
                {
                    actualizarOcupacionCurso(instancia, numEmpresa, expediente, configuracion, ServicioClientes.ServicioClientes.tipoCliente.Cliente);

                    if (configuracion.baltaactumodif_Cliente)
                    {
                        string tituloActu = string.Format("Alta como {0} en {1}", exclipro.estadocurso, expediente.descripcion);
                        crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, exclipro.icodcli, tituloActu, null);
                    }
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }
        
        /// <summary>
        /// Borra la relacion de cliente con el expediente, y si era el cliente principal del expediente, busca uno nuevo
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliente">Codigo de cliente del cliente</param>
        /// <returns>Si devuelve -1 el codigo de cliente que teniamos no era el principal, el codigo nuevo de cliente principal, -2 si se ha quedado sin ningun cliente</returns>
        public int borrarClienteDeExpedienteCrearActu(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcliente)
        {
            // The configuration is read before the delete. When it is null, no occupancy update
            // and no activity entry happen.
            config configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            int resultado = borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente);
            if (configuracion != null)
            {
                actualizarOcupacionCurso(instancia, numEmpresa, inumexp, iyear, configuracion, ServicioClientes.ServicioClientes.tipoCliente.Cliente);

                // The case is read again after the delete so that its description can go into the
                // "Baja en ..." title.
                expedien expediente = buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                if (configuracion.baltaactumodif_Cliente)
                {
                    string tituloActu = string.Format("Baja en {0}", expediente.descripcion);
                    crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, icodcliente, tituloActu, null);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Borra la relacion de cliente con el expediente, y si era el cliente principal del expediente, busca uno nuevo
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliente">Codigo de cliente del cliente</param>
        /// <returns>Si devuelve -1 el codigo de cliente que teniamos no era el principal, el codigo nuevo de cliente principal, -2 si se ha quedado sin ningun cliente</returns>
        public int borrarClienteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcliente)
        {
            int devolver = -1;
            try
            {
                // The link is removed by client code; the linea parameter is not used in this
                // method.
                ExpedientesDao.borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, icodcliente);

                var exp = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // The client is taken off only the pending activities of the case. Activities
                // where acturealizada is 1 keep the client.
                System.Data.DataTable Actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, false);
                foreach (System.Data.DataRow dr in Actuaciones.Rows)
                {
                    // Field<T> throws on DBNull or a type mismatch, so each activity row needs a
                    // date, a line number and an Int16 realised flag.
                    var dfechaact = dr.Field<DateTime>("dfechaact");
                    var lineaAct = dr.Field<int>("linea");
                    var Realizada = dr.Field<Int16>("acturealizada");
                    if (Realizada == 1) //BUG 31426
                        continue;
                    Modelo.Factorias.Servicios.ServicioHistorial.eliminarClienteDeActuacion(instancia, numEmpresa, icodcliente, inumexp, iyear, dfechaact, lineaAct);
                }

                // A new main client is chosen only when the removed client was the main one. The
                // first remaining Cliente row is used, and null plus a return of -2 is used when
                // none is left.
                if (exp.codcliente == icodcliente)
                {
                    DataTable dt = ExpedientesDao.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                    int? newprin;
                    if (dt.Rows.Count != 0)
                    {
                        newprin = (int)dt.Rows[0]["icodcli"];
                    }
                    else
                    {
                        newprin = null;
                    }
                    exp.codcliente = newprin;
                    ExpedientesDao.Update(instancia, numEmpresa, exp);
                    devolver = (!newprin.HasValue) ? -2 : newprin.Value;
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }

        /// <summary>
        /// Borra la relacion de cliente con el expediente, y si era el cliente principal del expediente, busca uno nuevo
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="relacion">exclipro a borrar</param>
        /// <returns>Si devuelve -1 el codigo de cliente que teniamos no era el principal, el codigo nuevo de cliente principal, -2 si se ha quedado sin ningun cliente</returns>
        public int borrarClienteDeExpediente(string instancia, int numEmpresa, exclipro relacion)
        {
            int devolver = -1;
            try
            {
                // The link is deleted by its own keys, then the main client is re-derived the same
                // way as in the overload that deletes by client code, without touching activities.
                ExpedientesDao.borrarExclipro(instancia, numEmpresa, relacion);

                var exp = ExpedientesDao.Find(instancia, numEmpresa, relacion.inumexp, relacion.iyear, true);
                if (exp.codcliente == relacion.icodcli)
                {
                    DataTable dt = ExpedientesDao.obtenerClientesExpediente(instancia, numEmpresa, relacion.inumexp, relacion.iyear, ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                    int? newprin;
                    if (dt.Rows.Count != 0)
                    {
                        newprin = (int)dt.Rows[0]["icodcli"];
                    }
                    else
                    {
                        newprin = null;
                    }
                    exp.codcliente = newprin;
                    ExpedientesDao.Update(instancia, numEmpresa, exp);
                    devolver = (!newprin.HasValue) ? -2 : newprin.Value;
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }


        /// <summary>
        /// Borra la relación de un cliente con un expediente según una linea.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="linea">Línea de la tabla en exclipro que quiere eliminar</param>
        /// <returns>Si devuelve -1 el codigo de cliente que teniamos no era el principal, el codigo nuevo de cliente principal, -2 si se ha quedado sin ningun cliente</returns>
        public int borrarClienteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            int devolver = -1;
            try
            {
                // The line is only used to find the client code; the delete then removes that
                // client's link by code.
                var exclipro = ExpedientesDao.buscarExclipro(instancia, numEmpresa, inumexp, iyear, linea);
                devolver = borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, exclipro.icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un cliente de expedientes", e);
            }
            return devolver;
        }
        
        /// <summary>
        /// Asocia a un expediente un cliente tipo potencial.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente al que se añade el cliente</param>
        /// <param name="anho">Año del expediente</param>
        /// <param name="icodcliente">Codigo de cliente del cliente potencial</param>
        /// <returns>El código de cliente si pasa a ser el potencial principal del expediente, -1 en otro caso</returns>
        public int anhadirClientePotencialAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcliente)
        {
            // A bare link is built with no state fields and no configuration, so no activity entry
            // is created.
            Entidades.exclipro rel = new exclipro { inumexp = inumexp, iyear = anho, icodcli = icodcliente };
            return anhadirClientePotencialAExpediente(instancia, numEmpresa, rel, null);
        }


        /// <summary>
        /// Asocia a un expediente un cliente tipo potencial.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="enlace">objeto exclipro del cliente que se quiere añadir</param>
        /// <returns>El código de cliente si pasa a ser el potencial principal del expediente, -1 en otro caso</returns>
        public int anhadirClientePotencialAExpediente(string instancia, int numEmpresa, Entidades.exclipro enlace, config configuracion)
        {
            int devolver = -1;
            try
            {
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, enlace.inumexp, enlace.iyear, true);
                // Only the case, year and client code of enlace are stored; its other fields are
                // ignored here.
                ExpedientesDao.anhadirClienteAExpediente(instancia, numEmpresa, enlace.inumexp, enlace.iyear, enlace.icodcli);
                if (expediente.codclipoten == null || expediente.codclipoten == -1)
                {
                    expediente.codclipoten = enlace.icodcli;
                    devolver = enlace.icodcli;
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
                // The activity title always uses ESTADOINTERESADO, whatever state enlace carries.
                if (configuracion != null && configuracion.baltaactumodif_Potencial)
                {
                    string tituloActu = string.Format("Alta como {0} en {1}",ESTADOINTERESADO , expediente.descripcion);
                    crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, enlace.icodcli, tituloActu, null);
                }

            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }

        /// <summary>
        /// Asocia a un expediente un cliente tipo potencial.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="enlace">objeto exclipro del cliente que se quiere añadir</param>
        /// <param name="evitarDuplicados">True para que no añada la relación en caso de que ésta ya exista</param>
        /// <returns>El código de cliente si pasa a ser el potencial principal del expediente, -1 en otro caso</returns>
        public int anhadirClientePotencialAExpediente(string instancia, int numEmpresa, Entidades.exclipro enlace, config configuracion, bool evitarDuplicados = false)
        {
            int devolver = -1;
            bool yaexiste = false;

            if (evitarDuplicados)
            {
                yaexiste = ExpedientesDao.buscarExcliproPorCodCliente(instancia, numEmpresa, enlace.inumexp, enlace.iyear, enlace.icodcli) != null;
            }

            if (!yaexiste)
                devolver = anhadirClientePotencialAExpediente(instancia, numEmpresa, enlace, configuracion);

            return devolver;
        }

        public int borrarClientePotencialDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcliente)
        {
            // With no configuration, no "Baja" activity entry is created.
            return borrarClientePotencialDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodcliente, null);
        }
        /// <summary>
        /// Borra la relacion de cliente potencial con el expediente, y si era el cliente principal del expediente, busca uno nuevo
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="iyear">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliente">Codigo de cliente del cliente potencial</param>
        /// <returns>Si devuelve -1 el codigo de cliente que teniamos no era el principal, el codigo nuevo de cliente principal, -2 si se ha quedado sin ningun cliente</returns>
        public int borrarClientePotencialDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcliente, config configuracion)
        {
            int devolver = -1;
            try
            {
                ExpedientesDao.borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, icodcliente);

                var exp = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // A new main prospect is chosen only when the removed one was main: the first
                // remaining Potencial row, otherwise null and a return of -2.
                if (exp.codclipoten == icodcliente)
                {
                    DataTable dt = ExpedientesDao.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, ServicioClientes.ServicioClientes.tipoCliente.Potencial);
                    int? newprin;
                    if (dt.Rows.Count != 0)
                    {
                        newprin = (int)dt.Rows[0]["icodcli"];
                    }
                    else
                    {
                        newprin = null;
                    }
                    exp.codclipoten = newprin;
                    ExpedientesDao.Update(instancia, numEmpresa, exp);
                    devolver = (!newprin.HasValue) ? -2 : newprin.Value;
                }

                // The activity entry is written whether or not the removed prospect was the main
                // one.
                if (configuracion != null && configuracion.baltaactumodif_Potencial)
                {
                    string tituloActu = string.Format("Baja en {0}", exp.descripcion);
                    crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, icodcliente, tituloActu, null);
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }

        /// <summary>
        /// Asocia a un expediente un tercero cliente.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliotro">Codigo de cliente del cliente tercero</param>
        /// <returns>El código de cliente si pasa a ser el tercero principal del expediente, -1 en otro caso</returns>
        public int anhadirTerceroAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcliotro)
        {
            int devolver = -1;
            try
            {
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
                ExpedientesDao.anhadirClienteAExpediente(instancia, numEmpresa, inumexp, anho, icodcliotro);                
                // Only an empty third-party slot, null or -1, is filled; without evitarDuplicados
                // a repeat call inserts another link.
                if (expediente.codcliotro == null || expediente.codcliotro == -1)
                {
                    expediente.codcliotro = icodcliotro;
                    devolver = icodcliotro;
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return devolver;
        }

        /// <summary>
        /// Asocia a un expediente un cliente tipo tercero.
        /// </summary>
        /// <param name="instancia">Instancia del usuario</param>
        /// <param name="numEmpresa">Codigo de la empresa del usuario</param>
        /// <param name="inumexp">Expediente sobre el que aplciar los filtros</param>
        /// <param name="anho">Año del expediente sobre el que aplicar los filtros</param>
        /// <param name="icodcliotro">Codigo de cliente del cliente Tercero</param>
        /// <param name="evitarDuplicados">True para que no añada la relación en caso de que ésta ya exista</param>
        /// <returns>El código de cliente si pasa a ser el tercero principal del expediente, -1 en otro caso</returns>
        public int anhadirTerceroAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcliotro, bool evitarDuplicados = false)
        {
            int devolver = -1;
            bool yaexiste = false;

            if (evitarDuplicados)
            {
                // A link already present under any client type counts as existing, since the
                // lookup is by client code only.
                yaexiste = ExpedientesDao.buscarExcliproPorCodCliente(instancia, numEmpresa, inumexp, anho, icodcliotro) != null;
            }

            if (!yaexiste)
                devolver = anhadirTerceroAExpediente(instancia, numEmpresa, inumexp, anho, icodcliotro);

            return devolver;
        }
    }
}
