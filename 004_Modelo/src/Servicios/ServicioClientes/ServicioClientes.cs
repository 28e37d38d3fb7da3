/*
 * Maps client types between three forms (the tipoCliente enum, the tipoContacto enum and the
 * lower-case table-name strings), wraps the DAO calls for per-type counter rows and tipoficherocli
 * records, and computes and reserves client codes. Most service methods log an exception with
 * LogManager and then either rethrow it unchanged or throw a new Exception with a fixed message,
 * so callers see either the original type or only a generic text. Client codes come from the
 * database when ContadoresAuto is null or 1; otherwise they come from per-type counters in the
 * company config, which actualizarContadorCliente advances and saves. It also searches clients by
 * field values and creates two special client records: a supervisor worker, and a client of type
 * TIPO_CLIENTE_CONTRARIO copied from a contrario together with its accounting accounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using System.Net.Mail;
using System.Reflection;
using System.Web.UI.WebControls;
using Modelo.DAOs;
using Modelo.DAOs.ClientesDao;
using Modelo.Entidades;
using Modelo.Servicios.ServicioContactos;
using Modelo.Conversores;
using Modelo.Entidades.KeyManager;
using static Modelo.Factorias.Servicios;
using Modelo.Gestor;
using Modelo.Configuracion;
using Modelo.Logs;

using Modelo.Factorias;
using FactoriaDAOs = Modelo.Factorias.FactoriaDAOs;

namespace Modelo.Servicios.ServicioClientes
{
	public partial class ServicioClientes
	{
		const int MAX_ITERACIONES_BUSCAR_NUMERO = 100;

        private Gestor.GestorContextoSinCache gestor;

        /// <summary>
        /// Written into tipobd of the client record that BuscarClienteFalsoDeContrario builds from
        /// a contrario.
        /// </summary>
        public const int TIPO_CLIENTE_CONTRARIO = 9999;
        /// <summary>
        /// Table names per client type. tipoFicheroToString and stringToTipoFichero map in both
        /// directions with these, crearContadorTiposCliente uses them as nombreTabla, and
        /// obtenerListaTiposFicheroCliente uses them as the combo key, so renaming one changes
        /// which stored rows all of those methods reach.
        /// </summary>
        private const string STR_CLIENTES = "clientes";
        private const string STR_POTENCIALES = "clientespotenciales";
        private const string STR_TERCEROS = "otros";
        private const string STR_TRABAJADORES = "trabajadores";
        private const string STR_PACIENTES = "pacientes";
        private const string STR_ALUMNOS = "alumnos";
        private const string STR_COMPAÑIAS = "compañias";
        private const string STR_MASCOTAS = "mascotastutores";
        private const string STR_MUTUAS = "mutuas";
        private const string STR_PROVEEDORES = "proveedores";
        private const string STR_VOLUNTARIOS = "voluntarios";
        private const string STR_FINANCIADORES = "financiadores";
        private const string STR_TERCERAEDAD = "terceraedad";

        public const string STR_TIPOFICHERO_GENERAL = "General";

        /// <summary>
        /// Convierte un enumerado del servicio contactos tipocontacto en otro del servicio clientes tipocliente
        /// </summary>
        /// <param name="origen"></param>
        /// <returns></returns>
		public tipoCliente contactoToTipoCli(tipoContacto origen)
        {
            switch(origen)
            {
                case tipoContacto.Clientes:
                    return tipoCliente.Cliente;
                case tipoContacto.Trabajadores:
                    return tipoCliente.Trabajador;
                case tipoContacto.Pacientes:
                    return tipoCliente.Paciente;
                case tipoContacto.Alumnos:
                    return tipoCliente.Alumno;
                case tipoContacto.Terceros:
                    return tipoCliente.Tercero;
                case tipoContacto.Proveedores:
                    return tipoCliente.Proveedor;
                case tipoContacto.Compañia:
                    return tipoCliente.Compañía;
                case tipoContacto.Potenciales:
                    return tipoCliente.Potencial;
                case tipoContacto.MascotaTutor:
                    return tipoCliente.MascotaTutor;
                case tipoContacto.Mutuas:
                    return tipoCliente.Mutua;
                case tipoContacto.Voluntarios:
                    return tipoCliente.Voluntario;
                case tipoContacto.Financiadores:
                    return tipoCliente.Financiador;
                case tipoContacto.TerceraEdad:
                    return tipoCliente.TerceraEdad;
                case tipoContacto.TodosClientes:
                    return tipoCliente.Todos;
                // Any tipoContacto without a case, including a member added later, silently
                // becomes Cliente, so a caller cannot tell it apart from a real Clientes input.
                default:
                    return tipoCliente.Cliente;
            }
        }

        /// <summary>
        /// Convierte un enumerado del servicio clientes tipocliente en otro del servicio contactos tipocontacto
        /// </summary>
        /// <param name="origen"></param>
        /// <returns></returns>
        public tipoContacto tipoCliToContacto(tipoCliente origen)
        {
            switch (origen)
            {
                case tipoCliente.Cliente:
                    return tipoContacto.Clientes;
                case tipoCliente.Trabajador:
                    return tipoContacto.Trabajadores;
                case tipoCliente.Paciente:
                    return tipoContacto.Pacientes;
                case tipoCliente.Alumno:
                    return tipoContacto.Alumnos;
                case tipoCliente.Tercero:
                    return tipoContacto.Terceros;
                case tipoCliente.Proveedor:
                    return tipoContacto.Proveedores;
                case tipoCliente.Compañía:
                    return tipoContacto.Compañia;
                case tipoCliente.Potencial:
                    return tipoContacto.Potenciales;
                case tipoCliente.MascotaTutor:
                    return tipoContacto.MascotaTutor;
                case tipoCliente.Mutua:
                    return tipoContacto.Mutuas;
                case tipoCliente.Voluntario:
                    return tipoContacto.Voluntarios;
                case tipoCliente.Financiador:
                    return tipoContacto.Financiadores;
                case tipoCliente.TerceraEdad:
                    return tipoContacto.TerceraEdad;
                default:
                    return tipoContacto.Clientes;
            }
        }

        /// <summary>
        /// Convierte un enumerado del servicio clientes tipocliente en el nombre de su tipo de fichero
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public string tipoFicheroToString(tipoCliente tipo)
        {
            switch (tipo)
            {
                case tipoCliente.Cliente:
                    return STR_CLIENTES;
                case tipoCliente.Trabajador:
                    return STR_TRABAJADORES;
                case tipoCliente.Potencial:
                    return STR_POTENCIALES;
                case tipoCliente.Tercero:
                    return STR_TERCEROS;
                case tipoCliente.Paciente:
                    return STR_PACIENTES;
                case tipoCliente.Alumno:
                    return STR_ALUMNOS;
                case tipoCliente.Compañía:
                    return STR_COMPAÑIAS;
                case tipoCliente.MascotaTutor:
                    return STR_MASCOTAS;
                case tipoCliente.Mutua:
                    return STR_MUTUAS;
                case tipoCliente.Proveedor:
                    return STR_PROVEEDORES;
                case tipoCliente.Voluntario:
                    return STR_VOLUNTARIOS;
                case tipoCliente.Financiador:
                    return STR_FINANCIADORES;
                case tipoCliente.TerceraEdad:
                    return STR_TERCERAEDAD;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Inverse of tipoFicheroToString. It is an exact, case-sensitive match: "alumnos" gives
        /// Alumno, but "Alumnos", an unknown string or null all hit the default and give Cliente,
        /// with no error raised.
        /// </summary>
        public static tipoCliente stringToTipoFichero(string strTipo)
        {
            switch (strTipo)
            {
                case STR_CLIENTES:
                    return tipoCliente.Cliente;
                case STR_TRABAJADORES:
                    return tipoCliente.Trabajador;
                case STR_POTENCIALES:
                    return tipoCliente.Potencial;
                case STR_TERCEROS:
                    return tipoCliente.Tercero;
                case STR_PACIENTES:
                    return tipoCliente.Paciente;
                case STR_ALUMNOS:
                    return tipoCliente.Alumno;
                case STR_COMPAÑIAS:
                    return tipoCliente.Compañía;
                case STR_MASCOTAS:
                    return tipoCliente.MascotaTutor;
                case STR_MUTUAS:
                    return tipoCliente.Mutua;
                case STR_PROVEEDORES:
                    return tipoCliente.Proveedor;
                case STR_VOLUNTARIOS:
                    return tipoCliente.Voluntario;
                case STR_FINANCIADORES:
                    return tipoCliente.Financiador;
                case STR_TERCERAEDAD:
                    return tipoCliente.TerceraEdad;
                default:
                    return tipoCliente.Cliente;
            }
        }

        /// <summary>
        /// Lista de estados de vencimiento para los combos.
        /// </summary>
        /// <returns></returns>
        public List<string> obtenerListaEstadosVencimiento()
        {
            // Each enum member name becomes one combo entry, in Enum.GetValues order, which sorts
            // by the underlying numeric value rather than by declaration order.
            List<string> lista = new List<string>();
            foreach (estadoVencimiento t in (estadoVencimiento[])Enum.GetValues(typeof(estadoVencimiento)))
                lista.Add(t.ToString());
            return lista;
        }

        /// <summary>
        /// Lista de formas de pago para combos.
        /// </summary>
        /// <returns></returns>
        public List<string> obtenerListaFormasPagoVencimiento()
        {
            List<string> lista = new List<string>();
            // Same construction as obtenerListaEstadosVencimiento, applied to
            // formasPagoVencimiento.
            foreach (formasPagoVencimiento t in (formasPagoVencimiento[])Enum.GetValues(typeof(formasPagoVencimiento)))
                lista.Add(t.ToString());
            return lista;
        }

        public List<string> obtenerListaTipoPoliza()
        {
            List<string> lista = new List<string>();
            // Names of tipoPoliza in underlying-value order, unchanged.
            foreach (tipoPoliza t in (tipoPoliza[])Enum.GetValues(typeof(tipoPoliza)))
                lista.Add(t.ToString());
            return lista;
        }

        public List<string> obtenerListaSituacionPoliza()
        {
            List<string> lista = new List<string>();
            // Underscores become spaces for display, so a member named A_B shows as "A B" and
            // cannot be passed straight back to Enum.Parse without undoing the replacement.
            foreach (situacionPoliza c in (situacionPoliza[])Enum.GetValues(typeof(situacionPoliza)))
                lista.Add(c.ToString().Replace("_", " "));
            return lista;
        }


        public DataTable obtenerTablaContadorTiposCliente(string instancia, int numEmpresa, tipoCliente tipo)
        {
            try
            {
                String NombreTabla = this.tipoFicheroToString(tipo);
                return this.ClientesDao.obtenerTablaContadorTiposCliente(instancia, numEmpresa, NombreTabla);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Same resolution as obtenerTablaContadorTiposCliente, but the DAO returns the counters as
        /// a list of strings.
        /// </summary>
        public List<string> obtenerListaContadorTiposCliente(string instancia, int numEmpresa, tipoCliente tipo)
        {
            try
            {
                String NombreTabla = this.tipoFicheroToString(tipo);
                return this.ClientesDao.obtenerListaContadorTiposCliente(instancia, numEmpresa, NombreTabla);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        public bool crearContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {

            try
            {
                // An existing id for the same table and description means the counter already
                // exists: nothing is inserted and false is returned. Only a new pair reaches the
                // insert and returns true.
                if (this.ClientesDao.obtenertIdContadorTiposCliente(instancia, numEmpresa, nombreTabla, descrip) != null)
                    return false;

                this.ClientesDao.crearContadorTiposCliente(instancia, numEmpresa, nombreTabla, descrip);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al crear elemento en la tabla ContadorTiposCliente: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public bool crearContadorTiposCliente(string instancia, int numEmpresa, tipoCliente tipo, string descrip)
        {

            try
            {
                switch (tipo)
                {
                    case tipoCliente.Cliente:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_CLIENTES, descrip);
                    case tipoCliente.Alumno:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_ALUMNOS, descrip);
                    case tipoCliente.Potencial:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_POTENCIALES, descrip);
                    case tipoCliente.Compañía:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_COMPAÑIAS, descrip);
                    case tipoCliente.MascotaTutor:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_MASCOTAS, descrip);
                    case tipoCliente.Mutua:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_MUTUAS, descrip);
                    case tipoCliente.Tercero:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_TERCEROS, descrip);
                    case tipoCliente.Paciente:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_PACIENTES, descrip);
                    case tipoCliente.Proveedor:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_PROVEEDORES, descrip);
                    case tipoCliente.Trabajador:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_TRABAJADORES, descrip);
                    case tipoCliente.TerceraEdad:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_TERCERAEDAD, descrip);
                    case tipoCliente.Voluntario:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_VOLUNTARIOS, descrip);
                    case tipoCliente.Financiador:
                        return this.crearContadorTiposCliente(instancia, numEmpresa, STR_FINANCIADORES, descrip);
                    default:
                        return false;
                }

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al crear elemento en la tabla ContadorTiposCliente: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void eliminarContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {
            try
            {
                // Pass-through delete keyed on table and description. Errors are logged with the
                // instance and rethrown unchanged.
                this.ClientesDao.eliminarContadorTiposCliente(instancia, numEmpresa, nombreTabla, descrip);
                
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al eliminar elemento de la tabla ContadorTiposCliente: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void modificarNombreContadoresTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip, string descripOld)
        {
            try
            {
                // Sends both the new description and descripOld to the DAO. Errors are logged and
                // rethrown unchanged.
                this.ClientesDao.modificarNombreContadoresTiposCliente(instancia, numEmpresa, nombreTabla, descrip, descripOld);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al modificar elemento de la tabla ContadorTiposCliente: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public bool estaContadorTiposClienteAsociado(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {
            try
            {
                // The counter id is resolved from table and description first. When no such
                // counter exists the answer is false and the association query is skipped.
                int? id = this.ClientesDao.obtenertIdContadorTiposCliente(instancia, numEmpresa, nombreTabla, descrip);
                if (id != null)
                    return ClientesDao.estaContadorTiposClienteAsociado(instancia, numEmpresa, (int)id);
                else
                    return false;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void actuailzarIdTipoFicheroClientesExt(string instancia, int numEmpresa, int icodcli, string tabla, string descrip)
        {
            try
            {
                // The id may be null when no counter matches tabla and descrip. Unlike
                // estaContadorTiposClienteAsociado, no check is made here, so the null reaches the
                // DAO as it is.
                int? idtipfichero = this.ClientesDao.obtenertIdContadorTiposCliente(instancia, numEmpresa, tabla, descrip);

                this.ClientesDao.actuailzarIdTipoFicheroClientesExt(instancia, numEmpresa, icodcli, idtipfichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerContadoresTiposCliente(string instancia, int numEmpresa, string tabla)
        {
            try
            {
                // Unlike the methods above, this one and the next two log through RecordError
                // without the instance and replace the exception with a new one carrying only a
                // fixed message, so callers lose the original type and its inner details.
                return this.ClientesDao.obtenerContadoresTiposCliente(instancia, numEmpresa, tabla);
            }
            catch (Exception ex)
            {
                string mensaje = "Error al obtener los contadores por Tipos de Cliente.";
                LogManager.RecordError(string.Format("{0}: {1}", mensaje, ex.ToString()));
                throw new Exception(mensaje);
            }
        }

        public void actualizarContadoresTiposCliente(string instancia, int numEmpresa, int? id, string contador)
        {
            try
            {
                // id is nullable and is passed through without checking. contador is handed to the
                // DAO as a string.
                this.ClientesDao.actualizarContadoresTiposCliente(instancia, numEmpresa, id, contador);
            }
            catch (Exception ex)
            {
                string mensaje = "Error al actualizar contadores.";
                LogManager.RecordError(string.Format("{0}: {1}", mensaje, ex.ToString()));
                throw new Exception(mensaje);
            }
        }

        public int? obtenertIdContadorTiposCliente(string instancia, int numEmpresa, string nombreTabla, string descrip)
        {
            try
            {
                // Same lookup that crearContadorTiposCliente and estaContadorTiposClienteAsociado
                // call on the DAO directly. A null result means no counter matches.
                return this.ClientesDao.obtenertIdContadorTiposCliente(instancia, numEmpresa, nombreTabla, descrip);
            }
            catch(Exception ex)
            {
                string mensaje = "Error al obtener el id de contadores.";
                LogManager.RecordError(string.Format("{0}: {1}", mensaje, ex.ToString()));
                throw new Exception(mensaje);
            }
        }

        /// <summary>
        /// Obtiene una lista con los valores para el combo de tipofichero
        /// </summary>
        /// <returns></returns>
        public List<String> obtenerListaTiposFicheroCliente(string instancia, int numEmpresa, tipoCliente tipo)
        {
            // The type's table name is the key and "TipoFichero" the field of the company combo
            // values. There is no try/catch, so DAO errors reach the caller without being logged
            // here.
            string clave = tipoFicheroToString(tipo);
            return this.ComunDao.obtenerComboValoresEmpresa(instancia, numEmpresa, clave, "TipoFichero", false);
        }

        public tipoficherocli obtenerTipoFicheroCli(string instancia, int numEmpresa, int tipobd)
        {
            // No exception handling; the lookup is by tipobd alone within the company.
            return ClientesDao.FindTipoFicheroCliPorTipobd(instancia, numEmpresa, tipobd);
        }

        
        public List<tipoficherocli> obtenerTiposFicheroCliente(string instancia, int numEmpresa)
        {
            try
            {
                // Each DataTable row becomes one tipoficherocli through the static row converter,
                // in row order. An empty table yields an empty list.
                DataTable dt = ClientesDao.FindTipoFicheroCli(instancia, numEmpresa);
                List<Entidades.tipoficherocli> lista = new List<tipoficherocli>();
                foreach (DataRow row in dt.Rows)
                {
                    lista.Add(ClientesDaoEntityFramework.tipoficherocliFromDataRow(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        

        public void actualizarTipoficherocli(string instancia, int numEmpresa, tipoficherocli tipoficherocli)
        {
            try
            {
                // After logging, a new exception is thrown whose message includes the tipobd of
                // the argument, which identifies the failing record for the caller.
                ClientesDao.actualizarTipoficherocli(instancia, numEmpresa, tipoficherocli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar el tipoficherocli " + tipoficherocli.tipobd);
            }
        }

        public void crearTipoficherocli(string instancia, int numEmpresa, tipoficherocli tipoficherocli)
        {
            try
            {
                // Logged without the instance, unlike the sibling methods, and the original
                // exception is replaced by a fixed message.
                ClientesDao.crearTipoficherocli(instancia, numEmpresa, tipoficherocli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear tipoficherocli");
            }
        }


        /// <summary>
        /// Read-only variant: computes the code without reserving it (incrementar is false).
        /// </summary>
        private int calcularMaxCodigo(string instancia, config configuracion, int numEmpresa, tipoCliente tipoCliente)
        {
            return calcularMaxCodigo(instancia, configuracion, numEmpresa, tipoCliente, false);
        }
        /// <summary>
        /// In automatic mode (ContadoresAuto null or 1) the code comes from the DAO and incrementar
        /// is ignored. In manual mode the code is the stored counter for the type, with null
        /// treated as 1. With incrementar, that counter is advanced and saved. Example:
        /// conttrabajador 7, Trabajador, incrementar true returns 7 and leaves conttrabajador at 8
        /// in storage.
        /// </summary>
        private int calcularMaxCodigo(string instancia, config configuracion, int numEmpresa, tipoCliente tipoCliente, bool incrementar)
        {
            if ((configuracion.ContadoresAuto ?? 1) == 1)
            {
                // Subclient mode is on only when the clie_subcli setting is the string "1" and
                // bvercamponumerico is false. The flag changes how the DAO computes the maximum.
                bool esSubcliente = (EtiquetasIni.clie_subcli == "1" && !configuracion.bvercamponumerico);
                return ClientesDao.maxCodigo(instancia, numEmpresa, tipoCliente, esSubcliente);
            }
            else
            {
                int codigo;
                switch (tipoCliente)
                {
                    case tipoCliente.Trabajador:
                        codigo = configuracion.conttrabajador ?? 1;
                        break;
                    case tipoCliente.Potencial:
                        codigo = configuracion.contpotencial ?? 1;
                        break;
                    case tipoCliente.Tercero:
                        codigo = configuracion.contotros ?? 1;
                        break;
                    case tipoCliente.Paciente:
                        codigo = configuracion.contpacientes ?? 1;
                        break;
                    case tipoCliente.Alumno:
                        codigo = configuracion.contalumnos ?? 1;
                        break;
                    case tipoCliente.Mutua:
                        codigo = configuracion.contmutuas ?? 1;
                        break;
                    case tipoCliente.Compañía:
                        codigo = configuracion.contcompanias ?? 1;
                        break;
                    case tipoCliente.Proveedor:
                        codigo = configuracion.contproveedor ?? 1;
                        break;
                    case tipoCliente.MascotaTutor:
                        codigo = configuracion.contmascotas ?? 1;
                        break;
                    case tipoCliente.Voluntario:
                        codigo = configuracion.contvoluntarios ?? 1;
                        break;
                    case tipoCliente.TerceraEdad:
                        codigo = configuracion.contterceraedad ?? 1;
                        break;
                    case tipoCliente.Financiador:
                        // contfinancieras is a plain int, not nullable, so 0 rather than null
                        // marks an unset counter and is replaced by 1.
                        codigo = configuracion.contfinancieras == 0 ? 1 : configuracion.contfinancieras;
                        break;
                    default:
                        codigo = configuracion.ContCli ?? 1;
                        break;
                }
                if (incrementar)
                {
                    // A temporary entity that is never saved. It only carries tipobd and the code,
                    // so that actualizarContadorCliente picks the same counter this switch read.
                    var cliente = new clientes { tipobd = (int)tipoCliente, codigo = codigo.ToString() };
                    actualizarContadorCliente(instancia, configuracion, numEmpresa, cliente);
                }
                return codigo;
            }
            
        }

        /// <summary>
        /// Advances the manual counter past the code of the given client. It does nothing in
        /// automatic mode, and the change is written both to the passed config object and, through
        /// ServicioComun.actualizarContadores, to storage.
        /// </summary>
        private void actualizarContadorCliente(string instancia, config configuracion, int numEmpresa, clientes cliente)
        {
            if ((configuracion.ContadoresAuto ?? 1) == 1)
                return;

            int codigo;
            // Only the part before the first '/' counts: "15/2" parses as 15 and stores 16. A null
            // code becomes "", which fails to parse, as does any non-numeric prefix, and the
            // counter is left as it is.
            if (!int.TryParse((cliente.codigo ?? "").Split('/')[0], out codigo))
                return;
            // In the default unchecked context, a code of int.MaxValue wraps to int.MinValue here.
            int siguiente = codigo + 1;

            // The switch mirrors calcularMaxCodigo, so the counter written is the same one read
            // there; a tipobd with no case updates ContCli.
            switch ((tipoCliente)cliente.tipobd)
            {
                case tipoCliente.Trabajador:
                    configuracion.conttrabajador = siguiente;
                    break;
                case tipoCliente.Potencial:
                    configuracion.contpotencial = siguiente;
                    break;
                case tipoCliente.Tercero:
                    configuracion.contotros = siguiente;
                    break;
                case tipoCliente.Paciente:
                    configuracion.contpacientes = siguiente;
                    break;
                case tipoCliente.Alumno:
                    configuracion.contalumnos = siguiente;
                    break;
                case tipoCliente.Mutua:
                    configuracion.contmutuas = siguiente;
                    break;
                case tipoCliente.Compañía:
                    configuracion.contcompanias = siguiente;
                    break;
                case tipoCliente.Proveedor:
                    configuracion.contproveedor = siguiente;
                    break;
                case tipoCliente.MascotaTutor:
                    configuracion.contmascotas = siguiente;
                    break;
                case tipoCliente.Voluntario:
                    configuracion.contvoluntarios = siguiente;
                    break;
                case tipoCliente.TerceraEdad:
                    configuracion.contterceraedad = siguiente;
                    break;
                case tipoCliente.Financiador:
                    configuracion.contfinancieras = siguiente;
                    break;
                default:
                    configuracion.ContCli = siguiente;
                    break;
            }
            // Persists the whole configuration object, including every counter field just set.
            Factorias.Servicios.ServicioComun.actualizarContadores(instancia, configuracion, numEmpresa);
        }

        public int maxCodigo(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            // Reads the next code without reserving it.
            return maxCodigo(instancia, numEmpresa, tipoCliente, false);
        }
        public int maxCodigo(string instancia, int numEmpresa, tipoCliente tipoCliente, bool incrementar)
        {
            try
            {
                // The company configuration is loaded on every call, so counters are read from
                // storage rather than from an earlier copy. With incrementar, the returned code is
                // reserved by persisting code+1.
                var configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                return calcularMaxCodigo(instancia, configuracion, numEmpresa, tipoCliente, incrementar);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        

        public bool EsCodigoEnOtroClientes(string instancia, config configuracion, int numEmpresa, string codigo, int icodcli, int tipobd)
        {
            // Pass-through with no logging: a DAO exception reaches the caller as it is. icodcli
            // and tipobd are handed on with the code for the DAO's comparison.
            return ClientesDao.EsCodigoEnOtroCliente(instancia, configuracion, numEmpresa, codigo, icodcli, tipobd);
        }

	    public bool EsNumeroEnOtroClientesext(string instancia, config configuracion, int numEmpresa, int? numero, int icodcli, int tipobd)
        {
            // Same pattern for the nullable numero of the clientesext record.
            return ClientesDao.EsNumeroEnOtroClientesext(instancia, configuracion, numEmpresa, numero, icodcli, tipobd);
        }

	    public bool EsNumMandatoEnOtroClientes(string instancia, config configuracion, int numEmpresa, string nummandato, int icodcli)
        {
            // Same pattern for the mandate number, but without a tipobd argument.
            return ClientesDao.EsNumMandatoEnOtroCliente(instancia, configuracion, numEmpresa, nummandato, icodcli);
        }
		public clientes buscarCliente(string instancia, int numEmpresa, Key<clientes> key)
		{
            // Reads "icodcli" from the key and uses the overload whose throwIfNotExists defaults
            // to true.
            return buscarCliente(instancia, numEmpresa, key.getInt("icodcli"));
		}

        /// <summary>
        /// Returns the first client matched by any usable field, trying fields in the dictionary's
        /// enumeration order. Null values, keys that are not public properties of clientes
        /// (GetProperty is case-sensitive) and empty values of string properties are skipped. Once
        /// a field yields a match of an allowed type, later fields are not examined. Null is
        /// returned when none matches.
        /// </summary>
        public clientes buscarCliente(string instancia, int numEmpresa, Dictionary<string, Object> campoValor, List<tipoCliente> tiposValidos)
        {

            for (int i = 0; i < campoValor.Count; i++)
            {
                // Keys are re-materialised on each pass, and position i follows the dictionary's
                // enumeration order.
                String key = campoValor.Keys.ToArray()[i];
                if (campoValor[key] == null)
                    continue;
                
                PropertyInfo prop = typeof(clientes).GetProperty(key);
                if (prop != null)
                {
                    // The value is concatenated with "" to test emptiness, so an empty string
                    // skips a string-typed field.
                    if (prop.PropertyType == typeof(string) && String.IsNullOrEmpty(campoValor[key] + ""))
                    {
                        continue;
                    }

                    List<clientes> resultados = ClientesDao.buscarPorCampo(instancia, numEmpresa, Conversores.Generales.toDbType(prop.PropertyType), key, campoValor[key], true, tipoCliente.Todos);
                    // A mail with no direct match falls back to the separate address table. The
                    // owning client is loaded with throwIfNotExists false and returned only when
                    // its tipobd is allowed; otherwise the loop goes on to the next field.
                    if (key == "mail" && resultados.Count == 0)
                    {
                        diremailcli diremailcli = ClientesDao.buscarDireccionCorreo(instancia, numEmpresa, campoValor[key] + "");
                        if(diremailcli != null)
                        {
                            clientes cli = ClientesDao.Find(instancia, numEmpresa, diremailcli.icodcli, false);
                            if(cli != null && (tiposValidos.Contains(tipoCliente.Todos) || tiposValidos.Contains((tipoCliente)cli.tipobd)))
                                return cli;
                        }
                        
                    }
                    if (!tiposValidos.Contains(tipoCliente.Todos))
                        resultados = resultados?.Where(x => tiposValidos.Contains((tipoCliente)x.tipobd)).ToList();

                    if (resultados != null && resultados.Count > 0)
                        return resultados[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Busca un cliente indicando su código.
        /// </summary>
        /// <param name="icodcli">Codigo de cliente a buscar</param>
        /// <returns></returns>
        /// <exception cref="InstanceNotFoundException">Si no encuentra el cliente solicitado.</exception>
        public clientes buscarCliente(string instancia, int numEmpresa, int icodcli, bool throwIfNotExists = true)
        {

            try
            {
                // throwIfNotExists is handed to the DAO unchanged.
                return ClientesDao.Find(instancia, numEmpresa, icodcli, throwIfNotExists);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // Rethrown with a fixed message but keeping its InstanceNotFoundException type, so
                // callers can still tell "not found" apart from other failures.
                throw new InstanceNotFoundException("Cliente no encontrado");
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // Any other failure becomes a plain Exception, and the original is only in the
                // log.
                throw new Exception("Error al buscar un cliente");
            }
        }

	    public Int32 BuscarTrabajadorSupervisor(string instancia, int numEmpresa)
	    {
	        try
	        {
	            // Returns the DAO's Int32 as it is. Errors are logged without the instance and
	            // replaced by a generic message.
	            return ClientesDao.BuscarTrabajadorSupervisor(instancia, numEmpresa);
	        }
	        catch (Exception ex)
	        {
	            LogManager.RecordError("BuscarTrabajadorSupervisor: " + ex.ToString());
	            throw new Exception("Error al buscar trabajador");
	        }
	    }

        public int CrearTrabajadorSupervisor(string instancia, int numEmpresa)
        {
            try
            {
                // The record is named "Supervisor" in both snombrecli and perso99, with CodSubUSu
                // 0. Each call creates another record, because this method does not call
                // BuscarTrabajadorSupervisor first.
                clientes trabajador = new clientes();
                trabajador.snombrecli = "Supervisor";
                trabajador.CodSubUSu = 0;
                trabajador.perso99 = "Supervisor";
                // Creation, and with it the code assignment, is delegated to crearCliente as a
                // Trabajador, and its int result is returned.
                return crearCliente(instancia, numEmpresa, trabajador, tipoCliente.Trabajador);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("CrearTrabajadorSupervisor: " + ex.ToString());
                throw new Exception("Error al crear trabajador");
            }
        }

        /// <summary>
        /// Fills formapago only when it is null or empty, so a form already set on the entity is
        /// kept. The default comes from ServicioComun using the freshly loaded company
        /// configuration.
        /// </summary>
        private void AsignarFormaCobro(string instancia, int numEmpresa, clientes cliente)
        {
            if (!string.IsNullOrEmpty(cliente.formapago))
                return;
            config configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            cliente.formapago = Factorias.Servicios.ServicioComun.ObtenerFormaCobroPorDefecto(instancia, numEmpresa, configuracion);
        }

        /// <summary>
        /// Find-or-create. An existing client linked to icodclicon is returned straight away.
        /// Otherwise a client of type TIPO_CLIENTE_CONTRARIO is built from the contrario's contact
        /// data, given accounts and a payment form, and saved together with its clientesext row.
        /// Any failure is logged and replaced by one generic exception.
        /// </summary>
        public int BuscarClienteFalsoDeContrario(string instancia, int numEmpresa, int icodclicon)
        {
            try
            {
                int? icodcli = ClientesDao.BuscarClienteFalsoDeContrario(instancia, numEmpresa, icodclicon);
                if (icodcli != null)
                    return (int)icodcli;

                cliecont contrario = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, icodclicon);
                clientes cliente = new clientes();
                cliente.tipobd = TIPO_CLIENTE_CONTRARIO;
                cliente.snombrecli = contrario.snombreclicon;
                cliente.snifcli = contrario.nifclicon;
                cliente.sdomiciliocli = contrario.domicilio;
                cliente.sprovinciacli = contrario.provincia;
                cliente.stelefonocli = contrario.telefono;
                cliente.telefono2 = contrario.telefono2;
                cliente.telefono3 = contrario.telefono3;
                cliente.smovilcli = contrario.movil;
                cliente.scodpostalcli = contrario.codpostal;
                //Guardamos su icodclicon en perso99 para futuras referencias
                cliente.perso99 = Convert.ToString(icodclicon);
                // The file type comes from ComprobarTipoFicheroCliContrario for this company.
                cliente.icodtipfichero = ComprobarTipoFicheroCliContrario(instancia, numEmpresa);

                // The exercise is obtained by passing the current year, and it is used both for
                // the account configuration and for the account lookup and creation.
                int ejercicio = FactoriaDAOs.ComunDAO.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                //Nos aseguramos de que la cuenta de volcado existe, y la creamos en caso de no estar presente 
                var configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                // This local named config is the cueconta account configuration for the exercise,
                // not the company configuration read in the line above.
                cueconta config = FactoriaDAOs.ConfigCuentasContables.Find(instancia, numEmpresa, ejercicio);
                // Pads "43" with zeros to digigrupo + digisubgrupo characters: with digigrupo 4
                // and digisubgrupo 4 that is "43" plus 6 zeros, eight characters. A negative count
                // makes new string throw, which ends in the generic catch.
                string cuencont = "43" + new string('0', configuracion.digigrupo - 2 + configuracion.digisubgrupo);
                // The shared account is created only when it is missing, and it takes the name of
                // the contrario being processed at that moment. Later contrarios reuse it
                // unchanged.
                if (FactoriaDAOs.CuentasContables.Find(instancia, numEmpresa, cuencont, ejercicio) == null)
                {
                    cuentas cuenta = new cuentas();
                    cuenta.numcta = cuencont;
                    cuenta.descripcion = cliente.snombrecli;
                    cuenta.numerolargo = "T";
                    FactoriaDAOs.CuentasContables.Create(instancia, numEmpresa, cuenta, ejercicio);
                }

                cliente.cuencont = cuencont;
                // Pads "561" and, two lines below, "705" to the same total length (4 and 4 give
                // "56100000"). Unlike the 43 account, neither is checked or created here.
                cliente.CtaProvSupl = "561" + new string('0', configuracion.digigrupo - 3 + configuracion.digisubgrupo);
                // The unpaid-items account is copied from the exercise's cueconta configuration.
                cliente.ctaimpagado = config.Impagados;
                cliente.ctaventas = "705" + new string('0', configuracion.digigrupo - 3 + configuracion.digisubgrupo);

                // Sets the company's default payment form, since formapago is still empty on this
                // new entity.
                AsignarFormaCobro(instancia, numEmpresa, cliente);

                // The main client row is created first and its id becomes the return value. The
                // clientesext row is created afterwards from the same entity.
                icodcli = ClientesDao.Create(instancia, numEmpresa, cliente);
                ClientesDao.crearClientesext(instancia, numEmpresa, cliente);
                
                return (int)icodcli;

            }
            catch (Exception ex)
            {
                LogManager.RecordError("BuscarClienteFalsoDeContrario", ex);
                throw new Exception("Error al buscar al contrario.");
            }
        }
	}
}
