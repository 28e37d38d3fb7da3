using Modelo.Conversores;
using Modelo.DAOs.ExpedientesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        public void hacerContrarioPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icodcontrario)
        {
            try
            {
                // Cambiamos la tabla expedien, metemos el cod de preferencia directamente al expdediente
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                expediente.codcontrario = icodcontrario;
                ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (Exception excepcion)
            {
                // Logs with the instance and rethrows with a bare throw, so callers get the
                // original exception and stack trace.
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }

        /// <summary>
        /// Same pattern as hacerContrarioPrincipal but for the main contact: the code goes straight
        /// onto the file record and replaces any earlier one.
        /// </summary>
        public void HacerContactoPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int codcontacto)
        {
            try
            {

                // Cambiamos la tabla expedien, metemos el cod de preferencia directamente al expediente
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                expediente.codcontacto = codcontacto;
                ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (Exception excepcion)
            {
                // This logs through RecordError without the instance, unlike the sibling methods,
                // and then rethrows the original exception.
                LogManager.RecordError("Error en contacto exp: " + excepcion.ToString());
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente tiene o no el abogado en cuestión
        /// </summary>
        public bool expedienteContieneAbogadoPropio(string instancia, int numEmpresa, int inumexp, int iyear, int icodabogado)
        {

            // The check is done by the DAO. This layer only adds logging and rethrows the original
            // exception.
            try
            {
                return ExpedientesDao.contieneAbogadoPropio(instancia, numEmpresa, inumexp, iyear, icodabogado);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente tiene o no el abogado en cuestión
        /// </summary>
        public bool expedienteContieneAbogadoContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodabogado)
        {

            try
            {
                return ExpedientesDao.contieneAbogadoContrario(instancia, numEmpresa, inumexp, iyear, icodabogado);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente tiene o no el procurador en cuestión
        /// </summary>
        public bool expedienteContieneProcuradorPropio(string instancia, int numEmpresa, int inumexp, int iyear, int icodprocurador)
        {

            try
            {
                return ExpedientesDao.contieneProcuradorPropio(instancia, numEmpresa, inumexp, iyear, icodprocurador);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente tiene o no el procurador en cuestión
        /// </summary>
        public bool expedienteContieneProcuradorContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodprocurador)
        {

            try
            {
                // Unlike the other checks, the DAO call here takes one more argument, passed as
                // null.
                return ExpedientesDao.contieneProcuradorContrario(instancia, numEmpresa, inumexp, iyear, icodprocurador, null);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente tiene o no uno de los contrarios asociados
        /// </summary>
        /// <param name="inumexp">Nº de expediente</param>
        /// <param name="iyear">Año</param>
        /// <param name="icodcontrario">Código del contrario</param>
        public bool expedienteContieneContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodcontrario)
        {
            try
            {
                return ExpedientesDao.contieneContrario(instancia, numEmpresa, inumexp, iyear, icodcontrario);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente contiene o no el colaborador en cuestión.
        /// </summary>
        /// <param name="inumexp">Número del expediente</param>
        /// <param name="iyear">Año</param>
        /// <param name="icodcolaborador">Código del colaborador</param>
        public bool expedienteContieneColaborador(string instancia, int numEmpresa, int inumexp, int iyear, int icodcolaborador)
        {
            try
            {
                return ExpedientesDao.contieneColaborador(instancia, numEmpresa, inumexp, iyear, icodcolaborador);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Determina si un expediente contiene o no el organismo indicado.
        /// </summary>
        /// <param name="inumexp">Número del expediente</param>
        /// <param name="iyear">Año</param>
        /// <param name="icodorganismo">Código del Organismo</param>
        public bool expedienteContieneOrganismo(string instancia, int numEmpresa, int inumexp, int iyear, int icodorganismo)
        {
            try
            {
                return ExpedientesDao.contieneOrganismo(instancia, numEmpresa, inumexp, iyear, icodorganismo);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Determina si un expediente contiene o no el perito indicado.
        /// </summary>
        /// <param name="inumexp">Número del expediente</param>
        /// <param name="iyear">Año</param>
        /// <param name="codper">Código del Perito</param>
        public bool expedienteContienePerito(string instancia, int numEmpresa, int inumexp, int iyear, int codper)
        {
            try
            {
                return ExpedientesDao.contienePerito(instancia, numEmpresa, inumexp, iyear, codper);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's table of links between files as it comes. Errors are logged with the
        /// instance and rethrown unchanged.
        /// </summary>
        public DataTable obtenerLinksExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.obtenerLinksExpedientes(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Crea un recobro
        /// </summary>        
        public int crearRecobros(string instancia, int numEmpresa, recobros recobros)
        {
            try
            {
                // The recovery row is inserted before the totals are changed. If the totals update
                // then fails, the row stays, and the caller still gets the generic exception
                // below.
                int resultado = FactoriaDAOs.ExpedientesDAO.crearRecobros(instancia, numEmpresa, recobros);
                // Passing the new recovery as the amount to add and null as the amount to subtract
                // only increases the file's totals.
                actualizarDatosExpedienteRecobros(instancia, numEmpresa, recobros.inumexp, recobros.iyear, recobros, null);

                return resultado;
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                // The original exception is only logged. Callers get a new exception with a fixed
                // message and no inner exception.
                throw new Exception("Error al crear recobros");
            }
        }

        /// <summary>
        /// Actualiza un recobro y además actualiza el expediente asociado al recobro con los nuevos datos
        /// actualizados
        /// </summary>        
        /// <param name="recobros_old">Datos antiguos del recobro</param>
        public void actualizarRecobros(string instancia, int numEmpresa, recobros recobros, recobros recobros_old)
        {
            try
            {
                // The old date is passed as the key so the row can be found even when the date
                // itself is being changed. With no old data, the new date is used as the key.
                FactoriaDAOs.ExpedientesDAO.actualizarRecobros(instancia, numEmpresa, recobros,
                    recobros_old == null ? recobros.fecha : recobros_old.fecha);
                // The old amounts are taken off and the new ones added in a single save. With
                // recobros_old null, nothing is taken off.
                actualizarDatosExpedienteRecobros(instancia, numEmpresa, recobros.inumexp, recobros.iyear, recobros, recobros_old);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar recobros");
            }
        }

        /// <summary>
        /// Elimina un recobro de la base de datos y también lo elimina como entidad de la lista de recobros 
        /// asociados al expediente y actualiza el expediente con los nuevos datos
        /// </summary>        
        public void eliminarRecobros(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            try
            {
                // The row is read before it is deleted because its entrada and salida are needed
                // to take it back out of the file's totals.
                recobros recobro = buscarRecobros(instancia, numEmpresa, inumexp, iyear, fecha, linea);

                // Si el recobro existía (y por tanto representa una entidad almacenada en el expediente)
                if (recobro != null)
                {
                    // If no recovery matches the file, date and line, nothing is deleted, the
                    // totals stay as they are, and no error is raised.
                    FactoriaDAOs.ExpedientesDAO.eliminarRecobros(instancia, numEmpresa, inumexp, iyear, fecha, linea);
                    // The deleted recovery is passed as the amount to subtract, which undoes what
                    // crearRecobros added.
                    actualizarDatosExpedienteRecobros(instancia, numEmpresa, recobro.inumexp, recobro.iyear, null,
                        recobro);
                }
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar recobros");
            }
        }


        /// <summary>
        /// Busca un recobro en base de datos
        /// </summary>        
        /// <returns>El recobro asociado al expediente o null si no existía</returns>
        public recobros buscarRecobros(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            try
            {
                // Returns null when no recovery matches. Any exception is logged and replaced by a
                // generic one.
                return FactoriaDAOs.ExpedientesDAO.buscarRecobros(instancia, numEmpresa, inumexp, iyear, fecha, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar recobros");
            }
        }


        /// <summary>
        /// Actualiza los datos del expediente en base de datos añadiendo los datos de un recobro o quitándolos
        /// en función del parámetro factor.
        /// </summary>        
        /// <param name="factor">Se puede añadir un recobro multiplicando el recobro por 1 y se puede
        /// eliminar multiplicando por -1.</param>
        private void auxActualizarDatosExpedienteRecobros(expedien expediente, recobros recobros, int factor)
        {
            // A null recovery means there is nothing to add or subtract. This lets callers pass
            // null for either side of an update.
            if (recobros == null)
                return;

            // A null total or amount counts as 0, and each total is rounded separately after the
            // change. For example, a total of 100.00 with entrada 30.25 and factor -1 becomes
            // 69.75.
            expediente.totentradasrecobros = Contabilidad.redondearEuros((expediente.totentradasrecobros ?? 0) +
                factor * (recobros.entrada ?? 0));

            // Salidas are added to their own total with the same sign as entradas, so deleting a
            // recovery (factor -1) lowers this total too.
            expediente.totsalidasrecobros = Contabilidad.redondearEuros((expediente.totsalidasrecobros ?? 0) +
                factor * (recobros.salida ?? 0));

            // The net total moves by factor × (entrada − salida). For example, entrada 50 and
            // salida 20 with factor 1 add 30, and with factor -1 take off 30.
            expediente.totrecobros = Contabilidad.redondearEuros((expediente.totrecobros ?? 0) +
                factor * (recobros.entrada ?? 0) - factor * (recobros.salida ?? 0));
        }


        /// <summary>
        /// Reapplies recovery amounts to a file's stored totals. recobros_sumar is added and
        /// recobros_restar is taken off, so an update is an add of the new values plus a subtract
        /// of the old.
        /// </summary>
        private void actualizarDatosExpedienteRecobros(string instancia, int numEmpresa, int inumexp, int iyear,
            recobros recobros_sumar, recobros recobros_restar)
        {
            // The file is read again here so the totals start from what is stored, not from a copy
            // the caller may hold.
            expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

            // If the file does not exist, the totals are skipped silently while the recovery
            // change already made stays in place.
            if (expediente == null)
                return;

            // Both changes go onto the same loaded record and are saved once. Addition and
            // subtraction give the same result in either order apart from rounding.
            auxActualizarDatosExpedienteRecobros(expediente, recobros_sumar, 1);
            auxActualizarDatosExpedienteRecobros(expediente, recobros_restar, -1);

            // Saves the whole file record, so any other field changed in this loaded copy is also
            // written.
            actualizarExpediente(instancia, numEmpresa, expediente);
        }

        /// <summary>
        /// Añade un recobro al expediente indicado.        
        /// </summary>        
        /// <returns>-1 si el recobro no se añadió a la base de datos; de lo contrario devuelve el campo
        /// "linea" del recobro añadido</returns>
        [Obsolete("Función conservada por compatibilidad. Usar 'ServicioExpedientes.crearRecobros' en su lugar")]
        public int anhadirRecobroAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, recobros recobro)
        {
            // Overwrites the recovery's own file number and year with the arguments, so the
            // caller's object is changed before it is inserted.
            recobro.inumexp = inumexp;
            recobro.iyear = iyear;
            return crearRecobros(instancia, numEmpresa, recobro);
        }

        /// <summary>
        /// The DAO's DataTable is returned as it comes. Any error is logged and replaced by a
        /// generic exception.
        /// </summary>
        public DataTable obtenerRecobrosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.obtenerRecobrosExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los recobros del expediente");
            }

        }
        // Obtiene información de un fichero sobre un expediente
        public DataTable obtenerFicheroPersonalExpedientes(string instancia, int numEmpresa, int numFichero, int inumexp, int iyear)
        {
            try
            {
                // Errors here are logged with the instance and rethrown unchanged, unlike the
                // recovery methods.
                return ExpedientesDao.obtenerFicheroPersonalExpedientes(instancia, numEmpresa, numFichero, inumexp, iyear);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public object obtenerExpedienteCampo(string instancia, int numEmpresa, int inumexp, int iyear, string campo)
        {
            try
            {
                // Asks the DAO for a single column and reads only the first value returned.
                var campos = ExpedientesDao.obtenerExpedienteCampos(instancia, numEmpresa, inumexp, iyear, new[] { campo });
                // Both a missing result and a database NULL come back as null, so callers cannot
                // tell the two apart.
                return campos == null ? null : (Convert.IsDBNull(campos[0]) ? null : campos[0]);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordError(excepcion.ToString());
                // The original exception is kept as the inner exception, unlike most of the other
                // wrappers in this class.
                throw new Exception("Error al obtener el campo del expediente", excepcion);
            }
        }

        /// <summary>
        /// Writes the new state at once. Closing also stores fecha as the close date; any other
        /// state clears it.
        /// </summary>
        public expedien actualizarEstadoExpediente(string instancia, int numEmpresa, string estado, DateTime fecha, int inumexp, int iyear, config configuracion)
        {
            expedien expediente = buscarExpediente(instancia, numEmpresa, inumexp, iyear);
            expediente.estado = estado;
            expediente.dfechacierre = estado == "Cerrado" ? fecha : (DateTime?)null;
            actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "estado", expediente.estado);
            actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "dfechacierre", expediente.dfechacierre);
            return expediente;
        }

        public void actualizarColorFondoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int? backcolor)
        {
            actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "backcolor", backcolor);
        }

        public void actualizarExpedienteCampo(string instancia, int numEmpresa, int inumexp, int iyear,
            string nomCampo, object valor)
        {
            try
            {
                // The column name is passed through as given, and the value is written as is.
                ExpedientesDao.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, nomCampo, valor);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordError(excepcion.ToString());
                // The field name is put into the message so the failed column can be identified
                // from the error alone.
                throw new Exception(string.Format(
                    "Error al actualizar el campo '{0}' del expediente", nomCampo), excepcion);
            }
        }

        /// <summary>
        /// Determina si un cliente tiene o no relacionado algún expediente (en cualquiera de los roles).
        /// </summary>
        /// <param name="codigo">Código del cliente</param>
        /// <param name="tipoCli">
        /// Tipo de cliente
        /// Normal, relacionado con su exclipro / Aux_2, relacionado con su expaltermutua / Aux_3, relacionado con su expalalterexpediente
        /// </param>
        public bool ClienteConExpedientesRelacionados(string instancia, int numEmpresa, int codigo, ServicioClientes.ServicioClientes.tipoCliente tipoCli)
        {
            // This call has no try/catch, so DAO exceptions reach the caller unlogged.
            return ExpedientesDao.ClienteConExpedientesRelacionados(instancia, numEmpresa, codigo, tipoCli);
        }

        /// <summary>
        /// Actualiza en base de datos la información contenida en 'exclipro'.
        /// </summary>        
        public void actualizarExclipro(string instancia, int numEmpresa, exclipro exclipro)
        {
            try
            {
                // -1 is turned into null before saving, so "no collection method" is stored as a
                // database null instead of as -1.
                if (exclipro.idModalidadCobro != null && exclipro.idModalidadCobro == -1)
                    exclipro.idModalidadCobro = null;

                ExpedientesDao.actualizarExclipro(instancia, numEmpresa, exclipro);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exclipro");
            }
        }

        /// <summary>
        /// Actualiza en base de datos los estados de los exclipros indicados.
        /// </summary>        
        public void ActualizarExcliproEstadosConOcupacion(string instancia, int numEmpresa, int inumexp, int iyear, string estadoCurso)
        {
            try
            {
                // The status is applied by the DAO to the file's client links. Any error is logged
                // and replaced by a generic exception.
                ExpedientesDao.ActualizarExcliproEstadosConOcupacion(instancia, numEmpresa, inumexp, iyear, estadoCurso);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exclipro");
            }
        }

        /// <summary>
        /// Busca el cliente asociado al expediente de la línea especificada
        /// </summary>        
        public exclipro buscarExclipro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // The link is looked up by file, year and line. To look it up by client code, use
                // buscarExcliproPorCodCliente.
                return ExpedientesDao.buscarExclipro(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exclipro");
            }
        }

        /// <summary>
        /// Busca el cliente asociado al expediente del cod indicado
        /// </summary>        
        public exclipro buscarExcliproPorCodCliente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            try
            {
                return ExpedientesDao.buscarExcliproPorCodCliente(instancia, numEmpresa, inumexp, iyear, icodcli);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exclipro");
            }
        }

        /// <summary>
        /// Busca en la base de datos los expedientes exclipro que cumplan el criterio
        /// </summary>        
        /// <param name="estadocurso">POSIBLES ->
        /// "E"==Ejercicio; "T"==Terminado; "X"==Anulado; "D"==Diferido; "A"==Avisado; "L"==Anulado confirmado; "P"==Provisional; "Q"==Provisional Anulado</param>
        /// <returns>null si alguno de los parámetros es inválido</returns>
        public List<exclipro> buscarExcliproPorEstadoCurso(string instancia, int numEmpresa, string estadocurso)
        {
            try
            {
                // Only the status string is passed on. Which codes are valid depends on the DAO.
                return ExpedientesDao.buscarExcliproPorEstadoCurso(instancia, numEmpresa, estadocurso);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("BuscarExpAlumPorEstadoMatricula: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expalumnos");
            }
        }

        /// <summary>
        /// Busca los expedientes exclipro asociados al expediente proporcionado.        
        /// </summary>        
        public List<exclipro> BuscarExcliproPorExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.BuscarExcliproPorExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("BuscarExCliProPorCurso: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exclipro");
            }
        }


        /// <param name="icodcli">Cod del cliente cuyos exclipro se van a buscar</param>
        public List<exclipro> BuscarExcliproPorCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Returns every file link of one client across all files. Errors are logged with
                // the instance.
                return ExpedientesDao.BuscarExcliproPorCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar las relaciones de los expedientes de un cliente.");
            }
        }

        public void ActualizarExpAlumnosEstadosConOcupacion(string instancia, int numEmpresa, int inumexp, int iyear, string estadoCurso)
        {
            try
            {
                // Applies the status to the file's student links through the DAO. The message
                // thrown mentions exclipro.
                ExpedientesDao.ActualizarExpAlumnosEstadosConOcupacion(instancia, numEmpresa, inumexp, iyear, estadoCurso);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exclipro");
            }
        }

        /// <summary>
        /// Actualiza en base de datos la información contenida en 'expalumnos'.
        /// </summary>        
        public void actualizarExpalumnos(string instancia, int numEmpresa, expalumnos expalumnos)
        {
            try
            {
                // Same -1 to null rule as for exclipro, so that value is never stored for the
                // collection method.
                if (expalumnos.idModalidadCobro != null && expalumnos.idModalidadCobro == -1)
                    expalumnos.idModalidadCobro = null;

                ExpedientesDao.actualizarExpalumnos(instancia, numEmpresa, expalumnos);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expalumnos");
            }
        }


        /// <summary>
        /// Actualiza en base de datos los estados de los expalumnos indicados.
        /// </summary>        
        public void actualizarExpalumnosEstados(string instancia, int numEmpresa, int inumexp, int iyear,
            string estadoCurso)
        {
            try
            {
                // Updates the status of every student link of the given file. No link is selected
                // by line.
                ExpedientesDao.actualizarExpalumnosEstados(instancia, numEmpresa, inumexp, iyear, estadoCurso);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expalumnos");
            }
        }


        /// <summary>
        /// Busca en la base de datos el expalumno específico
        /// </summary>        
        public expalumnos buscarExpalumnos(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                return ExpedientesDao.buscarExpalumnos(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expalumnos");
            }
        }

        /// <summary>
        /// Busca en la base de datos el expalumno específico
        /// </summary>        
        public expalumnos buscarExpalumnosPorCodAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            try
            {
                // The student is looked up by client code within one file and year.
                return ExpedientesDao.buscarExpalumnosPorCodAlumno(instancia, numEmpresa, inumexp, iyear, icodcli);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("BuscarExpAlumPorCodigo: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expalumnos");
            }
        }



        /// <summary>
        /// Busca en la base de datos los expalumnos que cumplan el criterio
        /// </summary>        
        /// <param name="estadocurso">POSIBLES ->
        /// "E"==Ejercicio; "T"==Terminado; "X"==Anulado; "D"==Diferido; "A"==Avisado; "L"==Anulado confirmado; "P"==Provisional; "Q"==Provisional Anulado</param>
        /// <returns>null si alguno de los parámetros es inválido</returns>
        public List<expalumnos> buscarExpalumnosPorEstadoCurso(string instancia, int numEmpresa, string estadocurso)
        {
            try
            {
                return ExpedientesDao.buscarExpalumnosPorEstadoCurso(instancia, numEmpresa, estadocurso);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("BuscarExpAlumPorEstadoMatricula: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expalumnos");
            }
        }

        /// <summary>
        /// Busca los expalumnos asociados al expediente proporcionado.        
        /// </summary>        
        public List<expalumnos> BuscarExpalumnosPorCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // Despite its name, this searches by file and year. It calls the DAO's per-file
                // search.
                return ExpedientesDao.BuscarExpalumnosPorExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("BuscarExpAlumPorCurso: " + excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expalumnos");
            }
        }

        /// <summary>
        /// Busca los expalumnos asociados al alumno proporcionado.
        /// </summary>        
        /// <param name="icodcli">Cod del cliente cuyos expalumnos se van a buscar</param>
        public List<expalumnos> BuscarExpalumnosPorAlumno(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Returns every file link of one student. Errors are logged with the instance.
                return ExpedientesDao.BuscarExpalumnosPorAlumno(instancia, numEmpresa, icodcli);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar las relaciones de los expedientes de un Alumno.");
            }
        }


        /// <summary>
        /// Crea una solicitud de exppacientes.        
        /// </summary>        
        public void crearExppacientes(string instancia, int numEmpresa, exppacientes exppacientes)
        {
            try
            {
                // Inserts the patient link as given. Nothing in this layer checks or fills in
                // fields.
                ExpedientesDao.crearExppacientes(instancia, numEmpresa, exppacientes);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear exppacientes");
            }
        }


        /// <summary>
        /// Actualiza en base de datos la información contenida en 'exppacientes'.
        /// </summary>        
        public void actualizarExppacientes(string instancia, int numEmpresa, exppacientes exppacientes)
        {
            try
            {
                // Same -1 to null rule for the collection method as for exclipro and expalumnos.
                if (exppacientes.idModalidadCobro != null && exppacientes.idModalidadCobro == -1)
                    exppacientes.idModalidadCobro = null;

                ExpedientesDao.actualizarExppacientes(instancia, numEmpresa, exppacientes);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exppacientes");
            }
        }



        /// <summary>
        /// Elimina de base de datos el exppacientes especificado.        
        /// </summary>        
        public void eliminarExppacientes(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // Deletes by file, year and line. No totals or other records are touched here.
                ExpedientesDao.eliminarExppacientes(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar exppacientes");
            }
        }


        /// <summary>
        /// Busca en la base de datos el exppacientes específico
        /// </summary>        
        public exppacientes buscarExppacientes(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                return ExpedientesDao.buscarExppacientes(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exppacientes");
            }
        }

        /// <summary>
        /// Busca en la base de datos el exppacientes específico
        /// </summary>        
        public exppacientes buscarExppacientesPorCodPaciente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            try
            {
                // The patient is looked up by client code within one file and year.
                return ExpedientesDao.buscarExppacientesPorCodPaciente(instancia, numEmpresa, inumexp, iyear, icodcli);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exppacientes");
            }
        }




        /// <summary>
        /// Crea una solicitud de expproveedor.        
        /// </summary>        
        public void crearExpproveedor(string instancia, int numEmpresa, expproveedor expproveedor)
        {
            try
            {
                // Inserts the supplier link as given. Unlike the client, student and patient
                // updates, nothing is normalised here.
                ExpedientesDao.crearExpproveedor(instancia, numEmpresa, expproveedor);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear expproveedor");
            }
        }


        /// <summary>
        /// Actualiza en base de datos la información contenida en 'expproveedor'.
        /// </summary>        
        public void actualizarExpproveedor(string instancia, int numEmpresa, expproveedor expproveedor)
        {
            try
            {
                // No -1 to null change is made on update here, unlike exclipro, expalumnos and
                // exppacientes.
                ExpedientesDao.actualizarExpproveedor(instancia, numEmpresa, expproveedor);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expproveedor");
            }
        }



        /// <summary>
        /// Elimina de base de datos el expproveedor especificado.        
        /// </summary>        
        public void eliminarExpproveedor(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // Deletes the supplier link by file, year and line. Nothing else is updated.
                ExpedientesDao.eliminarExpproveedor(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expproveedor");
            }
        }


        /// <summary>
        /// Busca en la base de datos el expproveedor específico
        /// </summary>        
        public expproveedor buscarExpproveedor(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                return ExpedientesDao.buscarExpproveedor(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expproveedor");
            }
        }

        /// <summary>
        /// Busca en la base de datos el expproveedor específico del expediente indicado que alberga al proveedor indicado.
        /// </summary>        
        public expproveedor buscarExpproveedorPorCodProveedor(string instancia, int numEmpresa, int inumexp, int iyear, int icodproveedor)
        {
            try
            {
                // Looks up the link of one supplier within one file and year.
                return ExpedientesDao.buscarExpproveedorPorCodProveedor(instancia, numEmpresa, inumexp, iyear, icodproveedor);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expproveedor");
            }
        }




        /// <summary>
        /// Crea una solicitud de expmutuas.        
        /// </summary>        
        public void crearExpmutuas(string instancia, int numEmpresa, expmutuas expmutuas)
        {
            try
            {
                // Inserts the insurer link as given, with no checks in this layer.
                ExpedientesDao.crearExpmutuas(instancia, numEmpresa, expmutuas);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear expmutuas");
            }
        }


        /// <summary>
        /// Actualiza en base de datos la información contenida en 'expmutuas'.
        /// </summary>        
        public void actualizarExpmutuas(string instancia, int numEmpresa, expmutuas expmutuas)
        {
            try
            {
                // Written as given, with no -1 to null change.
                ExpedientesDao.actualizarExpmutuas(instancia, numEmpresa, expmutuas);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expmutuas");
            }
        }



        /// <summary>
        /// Elimina de base de datos el expmutuas especificado.        
        /// </summary>        
        public void eliminarExpmutuas(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // Deletes the insurer link by file, year and line only.
                ExpedientesDao.eliminarExpmutuas(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expmutuas");
            }
        }


        /// <summary>
        /// Busca en la base de datos el expmutuas específico
        /// </summary>        
        public expmutuas buscarExpmutuas(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                return ExpedientesDao.buscarExpmutuas(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expmutuas");
            }
        }

        /// <summary>
        /// Busca en la base de datos el expmutuas específico del expediente indicado que alberga la mutua indicada.
        /// </summary>        
        public expmutuas buscarExpmutuasPorCodMutua(string instancia, int numEmpresa, int inumexp, int iyear, int icodmutua)
        {
            try
            {
                // Looks up the link of one insurer within one file and year.
                return ExpedientesDao.buscarExpmutuasPorCodMutua(instancia, numEmpresa, inumexp, iyear, icodmutua);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expmutuas");
            }
        }



        /// <summary>
        /// Crea una solicitud de expvoluntarios.        
        /// </summary>        
        public void crearExpvoluntarios(string instancia, int numEmpresa, expvoluntarios expvoluntarios)
        {
            try
            {
                // Inserts the volunteer link as given, with no checks in this layer.
                ExpedientesDao.crearExpvoluntarios(instancia, numEmpresa, expvoluntarios);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear expvoluntarios");
            }
        }


        /// <summary>
        /// Actualiza en base de datos la información contenida en 'expvoluntarios'.
        /// </summary>        
        public void actualizarExpvoluntarios(string instancia, int numEmpresa, expvoluntarios expvoluntarios)
        {
            try
            {
                // Written as given, with no -1 to null change.
                ExpedientesDao.actualizarExpvoluntarios(instancia, numEmpresa, expvoluntarios);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expvoluntarios");
            }
        }



        /// <summary>
        /// Elimina de base de datos el expvoluntarios especificado.        
        /// </summary>        
        public void eliminarExpvoluntarios(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // Deletes the volunteer link by file, year and line only.
                ExpedientesDao.eliminarExpvoluntarios(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expvoluntarios");
            }
        }


        /// <summary>
        /// Busca en la base de datos el expvoluntarios específico
        /// </summary>        
        public expvoluntarios buscarExpvoluntarios(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            try
            {
                // Looked up by line. Any error is logged and replaced by a generic exception.
                return ExpedientesDao.buscarExpvoluntarios(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expvoluntarios");
            }
        }
    }
}
