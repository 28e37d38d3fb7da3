/*
 * Serves client and contact lookups, client lists and client deletion, mostly by forwarding to
 * ClientesDao and, on failure, logging the full exception through LogManager before rethrowing.
 * The duplicate checks build a FiltroDuplicados from the entity and a configuration code, ask the
 * DAO whether a match exists, and turn a match into a label of the compared fields through
 * obtenerRetornoDuplicado. The expediente email list starts from client rows and merges in rows
 * from the contrarios, abogados and procuradores services, one source per requested contact type.
 * Deleting a client first checks that it can be removed, then clears worker data, addresses, the
 * record itself, an optional LOPD log entry and the document folders, in that order.
 */
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.ContactosDao;
using Modelo.Entidades;
using Modelo.LOPD;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Management.Instrumentation;
using System.Transactions;
using Modelo.Auxiliar;

namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        /// <summary>
        /// Returns the icod of the file type whose tipobd is TIPO_CLIENTE_CONTRARIO; if none
        /// exists, it takes the first existing type with tipobd 0 to 12 as a template, relabels it
        /// and returns crearTipoficherocli's result, or -1 when no type in that range exists.
        /// </summary>
        private int ComprobarTipoFicheroCliContrario(string instancia, int numEmpresa)
        {
            tipoficherocli tipoficherocli = ClientesDao.FindTipoFicheroCliPorTipobd(instancia, numEmpresa, TIPO_CLIENTE_CONTRARIO);
            if (tipoficherocli != null) return tipoficherocli.icod;

            // tipobd is incremented after each lookup, so the lookups cover 0 through 12 and the
            // loop stops once tipobd reaches 13; if 0 misses and 1 hits, tipobd ends at 2 but
            // tipoficherocli holds the record for 1.
            int tipobd = 0;
            do
            {
                tipoficherocli = ClientesDao.FindTipoFicheroCliPorTipobd(instancia, numEmpresa, tipobd);
                tipobd++;
            } while (tipoficherocli == null && tipobd < 13);

            if (tipoficherocli != null)
            {
                // The found record's tipobd and name are overwritten in place before it is passed
                // to crearTipoficherocli, so its other fields carry over from the template type.
                tipoficherocli.tipobd = TIPO_CLIENTE_CONTRARIO;
                tipoficherocli.tipofichero = "Contrario";
                return ClientesDao.crearTipoficherocli(instancia, numEmpresa, tipoficherocli);
            }
            else return -1;
        }

        /// <summary>
        /// Returns an empty string when there is no duplicate, otherwise a label naming the matched
        /// fields for this configuration; FilterBuild runs outside the try, so its exceptions pass
        /// through without being logged here.
        /// </summary>
        public string hayClienteDuplicado(string instancia, int numEmpresa, clientes cliente,int configuracion)
        {
            FiltroDuplicados filtro = AuxFichasDuplicadas.FilterBuild(cliente, configuracion, AuxFichasDuplicadas.entidadesFiltro.Clientes);
            try
            {
                string retorno = "";
                // An empty filter means the configuration produced no criteria, so no query runs
                // and the result stays empty.
                if (!string.IsNullOrEmpty(filtro.filtro))
                {
                    if (ClientesDao.hayClienteDuplicado(instancia, numEmpresa, filtro))
                    {
                        retorno = obtenerRetornoDuplicado(configuracion);
                    }
                }
                return retorno;
            }
            catch (Exception ex)
            {
                // The original exception is logged in full but replaced by a generic one, so
                // callers never see its type or stack trace.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar detectar duplicados");
            }

        }

        /// <summary>
        /// Same flow as hayClienteDuplicado, but builds the filter for the Contactos entity and
        /// queries ContactosDao.
        /// </summary>
        public string hayContactoDuplicado(string instancia, int numEmpresa, contacto contacto, int configuracion)
        {
            FiltroDuplicados filtro = AuxFichasDuplicadas.FilterBuild(contacto, configuracion, AuxFichasDuplicadas.entidadesFiltro.Contactos);
            try
            {
                string retorno = "";
                if (!string.IsNullOrEmpty(filtro.filtro))
                {
                    if (ContactosDao.hayDuplicado(instancia,numEmpresa,filtro))
                    {
                        retorno = obtenerRetornoDuplicado(configuracion);
                    }
                }
                return retorno;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar detectar duplicados");
            }

        }

        /// <summary>
        /// Maps a duplicate configuration code to a label whose parts each start with a space: 3
        /// Nombre, 5 NIF/CIF, 9 Teléfono, 20 Móvil, 30 Correo Electrónico, and the pair codes join
        /// two of these by recursion.
        /// </summary>
        private string obtenerRetornoDuplicado(int configuracion)
        {
            string retorno = "";
            switch (configuracion)
            {
                case 3:
                    retorno = " Nombre";
                    break;
                case 5:
                    retorno = " NIF/CIF";
                    break;
                case 9:
                    retorno = " Teléfono";
                    break;
                case 6:
                case 7:
                    // In each pair, the odd code joins with " y" and the even one with " ó": 7
                    // gives " Nombre y NIF/CIF" and 6 gives " Nombre ó NIF/CIF".
                    retorno = obtenerRetornoDuplicado(3) + (configuracion == 7 ? " y" : " ó") + obtenerRetornoDuplicado(5);
                    break;
                case 10:
                case 11:
                    retorno = obtenerRetornoDuplicado(3) + (configuracion == 11 ? " y" : " ó") + obtenerRetornoDuplicado(9);
                    break;
                case 12:
                case 13:
                    retorno = obtenerRetornoDuplicado(5) + (configuracion == 13 ? " y" : " ó") + obtenerRetornoDuplicado(9);
                    break;
                case 20:
                    retorno = " Móvil";
                    break;
                case 22:
                case 23:
                    retorno = obtenerRetornoDuplicado(3) + (configuracion == 23 ? " y" : " ó") + obtenerRetornoDuplicado(20);
                    break;
                case 24:
                case 25:
                    retorno = obtenerRetornoDuplicado(5) + (configuracion == 25 ? " y" : " ó") + obtenerRetornoDuplicado(20);
                    break;
                case 26:
                case 27:
                    retorno = obtenerRetornoDuplicado(9) + (configuracion == 27 ? " y" : " ó") + obtenerRetornoDuplicado(20);
                    break;
                case 28:
                case 29:
                    // This pair puts Móvil first and Correo Electrónico (code 30) second: 29 gives
                    // " Móvil y Correo Electrónico".
                    retorno = obtenerRetornoDuplicado(20) + (configuracion == 29 ? " y" : " ó") + obtenerRetornoDuplicado(30);
                    break;
                case 30:
                    retorno = " Correo Electrónico";
                    break;
                case 32:
                case 33:
                    retorno = obtenerRetornoDuplicado(3) + (configuracion == 33 ? " y" : " ó") + obtenerRetornoDuplicado(30);
                    break;
                case 34:
                case 35:
                    retorno = obtenerRetornoDuplicado(5) + (configuracion == 35 ? " y" : " ó") + obtenerRetornoDuplicado(30);
                    break;
                case 36:
                case 37:
                    retorno = obtenerRetornoDuplicado(9) + (configuracion == 37 ? " y" : " ó") + obtenerRetornoDuplicado(30);
                    break;
                // Any unlisted code, including 0 and negatives, yields an empty string, so the
                // hay*Duplicado methods also return an empty string for such codes even when the
                // DAO reports a match.
                default:
                    retorno = "";
                    break;
            }

            return retorno;
        }


        /// <summary>
        /// Convenience overload that leaves workers out of the email search (incluirTrabajadores
        /// false).
        /// </summary>
        public DataTable buscarIcodclisPorEmail(string instancia, int numEmpresa, string email)
        {
            return buscarIcodclisPorEmail(instancia, numEmpresa, email, false);
        }

        /// <summary>
        /// Unlike the duplicate checks, the lookup methods from here on rethrow with a bare throw,
        /// which keeps the original exception type and stack trace after logging.
        /// </summary>
        public DataTable buscarIcodclisPorEmail(string instancia, int numEmpresa, string email, bool incluirTrabajadores)
        {
            try
            {
                return ClientesDao.buscarIcodclisPorEmail(instancia, numEmpresa, email, incluirTrabajadores);               
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards the NIF search to the DAO and returns its table unchanged.
        /// </summary>
        public DataTable buscarIcodclisPorNIF(string instancia, int numEmpresa, string nif)
        {
            try
            {
                return ClientesDao.buscarIcodclisPorNIF(instancia, numEmpresa, nif);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards the telephone search to the DAO and returns its table unchanged.
        /// </summary>
        public DataTable buscarIcodclisPorTeléfono(string instancia, int numEmpresa, string telefono)
        {
            try
            {
                return ClientesDao.buscarIcodclisPorTeléfono(instancia, numEmpresa, telefono);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Telephone search that returns the DAO's list of integer codes instead of a DataTable.
        /// </summary>
        public List<int> buscarCodigoClientesPorTelefono(string instancia, int numEmpresa, string telefono)
        {
            try
            {
                return ClientesDao.buscarCodigoClientesPorTelefono(instancia, numEmpresa, telefono);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards the icodcli to the DAO query that pairs client codes with mandate numbers.
        /// </summary>
        public DataTable buscarIcodclisYNumMandato(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ClientesDao.buscarIcodclisYNumMandato(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Overload that requests no extra columns (camposAñadidos null).
        /// </summary>
        public DataTable obtenerGridUnSoloCliente(string instancia, int numEmpresa, int icodcli, bool movil)
        {
            return obtenerGridUnSoloCliente(instancia, numEmpresa, icodcli, movil, null);
        }
        public DataTable obtenerGridUnSoloCliente(string instancia, int numEmpresa, int icodcli, bool movil, List<string> camposAñadidos)
        {
            try
            {
                // The movil flag only selects which DAO query builds the single-client grid; both
                // receive the same extra columns.
                if (!movil) return ClientesDao.obtenerGridUnSoloCliente(instancia, numEmpresa, icodcli, camposAñadidos);
                else return ClientesDao.obtenerGridUnSoloClienteMovil(instancia, numEmpresa, icodcli, camposAñadidos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The cast makes the null bind to the List&lt;string&gt; overload rather than the one
        /// taking bool ordenadosNombre.
        /// </summary>
        public DataTable obtenerListaClientes(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            return obtenerListaClientes(instancia, numEmpresa, tipoCliente, (List<string>)null);

        }
        /// <summary>
        /// Adds no centre filter (null) and, through the optional parameter, no text filter.
        /// </summary>
        public DataTable obtenerListaClientes(string instancia, int numEmpresa, tipoCliente tipoCliente, List<string> camposAñadidos)
        {
            return obtenerListaClientes(instancia, numEmpresa, tipoCliente, camposAñadidos, null);
        }

        public DataTable obtenerListaClientes(string instancia, int numEmpresa, tipoCliente tipoCliente, List<string> camposAñadidos, List<int> filtroCentros, string filtro = null)
        {
            try
            {
                // The two fixed false arguments sit in the positions that obtenerListaClientesAlta
                // fills with ordenadosNombre and true.
                return ClientesDao.obtenerListaClientes(instancia, numEmpresa, tipoCliente,false,false, camposAñadidos, filtroCentros, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Overload with only a date, passing no client type to the DAO.
        /// </summary>
        public DataTable obtenerListaClientesServicio(string instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                return ClientesDao.obtenerListaClientesServicio(instancia, numEmpresa, fecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards all filters, including soloContSincronizacion, to the DAO.
        /// </summary>
        public DataTable obtenerListaClientesServicio(string instancia, int numEmpresa, DateTime fecha, tipoCliente tipoCliente, bool soloContSincronizacion)
        {
            try
            {
                return ClientesDao.obtenerListaClientesServicio(instancia, numEmpresa, fecha, tipoCliente, soloContSincronizacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Delegates with soloContSincronizacion false; a DAO failure is logged twice, once in the
        /// called overload and again here.
        /// </summary>
        public DataTable obtenerListaClientesServicio(string instancia, int numEmpresa, DateTime fecha,tipoCliente tipoCliente)
        {
            try
            {
                return obtenerListaClientesServicio(instancia, numEmpresa, fecha, tipoCliente,false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Delegates with soloContSincronizacion false and, like the list overload above, logs a
        /// failure twice.
        /// </summary>
        public int obtenerNumeroClientesServicio(string instancia, int numEmpresa, DateTime fecha, tipoCliente tipoCliente)
        {
            try
            {
                return obtenerNumeroClientesServicio(instancia,numEmpresa,fecha,tipoCliente,false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's count for the same filters the matching list overload uses.
        /// </summary>
        public int obtenerNumeroClientesServicio(string instancia, int numEmpresa, DateTime fecha, tipoCliente tipoCliente, bool soloContSincronizacion)
        {
            try
            {
                return ClientesDao.obtenerNumeroClientesServicio(instancia, numEmpresa, fecha, tipoCliente,soloContSincronizacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        
        /// <summary>
        /// Passes only ordenadosNombre, using the shorter DAO overload.
        /// </summary>
        public DataTable obtenerListaClientes(string instancia, int numEmpresa, tipoCliente tipoCliente, bool ordenadosNombre)
        {
            try
            {
                return ClientesDao.obtenerListaClientes(instancia, numEmpresa, tipoCliente, ordenadosNombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Overload with no centre filter.
        /// </summary>
        public DataTable obtenerListaClientesAlta(string instancia, int numEmpresa, tipoCliente tipoCliente, bool ordenadosNombre)
        {
            return obtenerListaClientesAlta( instancia,  numEmpresa,  tipoCliente,  ordenadosNombre, null);
        }

        public DataTable obtenerListaClientesAlta(string instancia, int numEmpresa, tipoCliente tipoCliente, bool ordenadosNombre, List<int> filtroCentros)
        {
            try
            {
                // Passes true in the flag position that the general list passes as false, with no
                // extra columns and no text filter.
                return ClientesDao.obtenerListaClientes(instancia, numEmpresa, tipoCliente, ordenadosNombre, true, null, filtroCentros, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Starts with the email rows of clients of every type for the expediente numexp/anho, then
        /// merges in rows from each requested contact type in array order.
        /// </summary>
        public DataTable obtenerListaCorreosExpediente(string instancia, int numEmpresa, int numexp, int anho, ServicioClientes.tipoContacto[] tiposContacto)
        {
            DataTable datos = obtenerListaClientesCorreo(instancia, numEmpresa, ServicioClientes.tipoCliente.Todos, numexp, anho);
            
            foreach (ServicioClientes.tipoContacto tc in tiposContacto)
            {
                CargarOrigenRelacionado(instancia, numEmpresa, numexp, anho, datos, tc);
            }
            
            return datos;
        }

        /// <summary>
        /// Fills objetos from the service that matches origen and merges it into datos in place; a
        /// tipoContacto not handled by the switch leaves objetos null and adds nothing.
        /// </summary>
        private void CargarOrigenRelacionado(string instancia, int numEmpresa, int numexp, int anho, DataTable datos, ServicioClientes.tipoContacto origen)
        {
            DataTable objetos = null;
            // A negative year or expediente number skips every source lookup, so only the client
            // rows remain.
            if (anho < 0 || numexp < 0) return;
            switch(origen)
            {
                case tipoContacto.Contrarios:
                    objetos = Modelo.Factorias.Servicios.ServicioContrarios.obtenerListaContrariosCorreo(instancia, numEmpresa, numexp, anho, true, null);
                    break;

                case tipoContacto.Abogados:
                    objetos = Modelo.Factorias.Servicios.ServicioAbogados.obtenerListaAbogadosCorreo(instancia, numEmpresa, numexp, anho, true, null);
                    break;

                case tipoContacto.Procuradores:
                    objetos = Modelo.Factorias.Servicios.ServicioProcuradores.obtenerListaProcuradoresCorreo(instancia, numEmpresa, numexp, anho, true, null);
                    break;
            }

            if (objetos != null)
            { 
                if (datos != null) datos.Merge(objetos);
                else datos = objetos;
            }
        }

        /// <summary>
        /// Passes every option to the DAO unchanged; the optional parameters default to including
        /// extra data, with no action date, line or additional filter.
        /// </summary>
        public DataTable obtenerListaClientesCorreo(string instancia, int numEmpresa, tipoCliente tipoCliente, int? inumexp, int? iyear, bool soloConCorreo, bool incluirDatosExtra = true, DateTime? dfechaact = null, int? lineaact = null, string filtroAdicional = null)
        {
            try
            {
                return ClientesDao.obtenerListaClientesCorreo(instancia, numEmpresa, tipoCliente, inumexp, iyear, soloConCorreo, incluirDatosExtra, dfechaact, lineaact, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Short form used by obtenerListaCorreosExpediente: only clients with email (soloConCorreo
        /// true) and the default options.
        /// </summary>
        public DataTable obtenerListaClientesCorreo(string instancia, int numEmpresa, tipoCliente tipoCliente, int? inumexp, int? iyear)
        {
            return obtenerListaClientesCorreo(instancia, numEmpresa, tipoCliente, inumexp, iyear, true);
        }

        /// <summary>
        /// Requests a fixed column set, renaming icodcli, snombrecli, stelefonocli and smovilcli to
        /// clave, nombre, telefono and movil for the mobile view.
        /// </summary>
        public DataTable obtenerListaClientesMovil(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            try
            {
                return ClientesDao.obtenerListaClientesCamposEspecificos(instancia, numEmpresa, tipoCliente, "clientes.icodcli as clave, snombrecli as nombre, stelefonocli as telefono, smovilcli as movil, email, telefono2, telefono3, estadocli", true, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Calls the filtered overload with an empty filter; a failure there is logged twice, once
        /// in each method.
        /// </summary>
        public DataTable obtenerListaClientesAltaActuacion(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            try
            {
                return obtenerListaClientesAltaActuacion(instancia, numEmpresa, tipoCliente, "");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerListaClientesAltaActuacion(string instancia, int numEmpresa, tipoCliente tipoCliente, string filtro)
        {
            try
            {
                // The column list is fixed here; the filter string is passed through as given,
                // with null for the last argument.
                return ClientesDao.obtenerListaClientesCamposEspecificos(instancia, numEmpresa, tipoCliente, "clientes.icodcli, tipobd, fechaalta, codigo, snombrecli, snombreclicomercial, email, snifcli, stelefonocli, smovilcli, telefono2, telefono3,  sdomiciliocli, spoblacioncli, sprovinciacli, estadoCli, tipofichero, clientes.codsubusu", false, false, filtro, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Converts the DAO table into clientes objects that carry only icodcli and snombrecli; an
        /// empty table gives an empty list, and a DBNull icodcli makes Convert.ToInt32 throw, which
        /// is logged and rethrown.
        /// </summary>
        public List<clientes> obtenerListaNombresClientes(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipoCliente)
        {
            try
            {
                DataTable datos = ClientesDao.obtenerListaNombresClientes(instancia, numEmpresa, tipoCliente);
                List<clientes> lista = new List<clientes>();
                clientes unCliente;
                foreach (DataRow Fila in datos.Rows)
                {
                    unCliente = new clientes();
                    unCliente.icodcli = Convert.ToInt32(Fila["icodcli"]);
                    unCliente.snombrecli = Fila["snombrecli"].ToString();
                    lista.Add(unCliente);
                }
                return lista;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards the sub-user and client type to the DAO and returns its table unchanged.
        /// </summary>
        public DataTable obtenerListaClientesPorUsuario(string instancia, int numEmpresa, int subUsuario, tipoCliente tipoCliente)
        {
            try
            {
                return ClientesDao.obtenerListaClientesPorUsuario(instancia, numEmpresa, subUsuario, tipoCliente);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Loads the client, refuses with an exception when comprobarSiSePuedeBorrar returns false,
        /// and otherwise deletes its data in a fixed order.
        /// </summary>
        public void borrarCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                Entidades.clientes unCliente = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                if (ClientesDao.comprobarSiSePuedeBorrar(instancia, numEmpresa, unCliente))
                {
                        // Clients with tipobd 1 have their worker data cleared first; this call
                        // sits outside the inner try, so its failures are not logged here.
                        if (unCliente.tipobd == 1) borrarDatosTrabajador(instancia, numEmpresa, unCliente);

                    try
                    {
                        // Addresses are removed before the client record, using the client's own
                        // icodcli and the BASE_DATOS address type.
                        Modelo.Factorias.Servicios.ServicioDirecciones.eliminarDirecciones(instancia, numEmpresa, unCliente.icodcli, Modelo.DAOs.DireccionesDao.tipoDireccion.BASE_DATOS);
                        ClientesDao.Remove(instancia, numEmpresa, icodcli);
                        // The LOPD entry uses unCliente, which was loaded before Remove, so the
                        // log records the client as it was before deletion.
                        if (GestorLopd.GestionLogsActivada(instancia, numEmpresa)) RegistroAccionesLopd.RegistrarBajaBaseDatos(instancia, numEmpresa,null, unCliente);
                        // Document folders are deleted last, with 0 as the final argument.
                        Modelo.Factorias.Servicios.servicioCarpetasDoc.EliminarCarpetasDoc(instancia, numEmpresa, icodcli, 0);
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the deletion steps is logged and replaced by a generic
                        // message; the outer catch only handles InstanceNotFoundException, so this
                        // exception reaches the caller unchanged.
                        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                        throw new Exception("Error al borrar un cliente");
                    }
                }
                else throw new Exception("El cliente no se puede eliminar porque tiene datos asociados");
            }
            catch (InstanceNotFoundException ex)
            {
                // An InstanceNotFoundException anywhere in the outer try, such as from Find, is
                // logged and turned into a "Cliente no encontrado" exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cliente no encontrado");
            }
        }
    }
}
