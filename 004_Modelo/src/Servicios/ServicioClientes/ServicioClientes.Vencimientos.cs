/*
 * Service-layer methods of the partial ServicioClientes class. They cover client due-date records
 * (vencimientos), their insured people and bank links, predefined vencimientos and their details,
 * obligation tabs, client listing searches, weekly working hours and a bank-account check. Almost
 * every method forwards its arguments to a DAO. On failure it records the full exception text
 * through LogManager, then either rethrows the same exception or throws a new Exception with a
 * short Spanish message; in the second case only the log keeps the original type and stack trace.
 * No state is kept between calls, and instancia and numEmpresa are handed unchanged to each DAO
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Entidades;
using Modelo.Factorias;
using System.Data;
using Modelo.Logs;
using Modelo.DAOs.Factorias;
using System.Management.Instrumentation;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.ObligacionesDao;
using Modelo.DAOs.VencimientosDao;
using Modelo.DAOs.BusquedaDao;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioClientes {
	public partial class ServicioClientes {

		//OBLIGACIONES
		//Repetir obligaciones (en DataTable)
		public void repetirObligacionesDataTable(string instancia, int numEmpresa, DataTable obligaciones, int añoDestino) {
			// Both handlers rethrow with throw;, so the caller still receives the DAO's own
			// exception and stack trace. The InstanceNotFoundException branch differs only in
			// logging the text without the prefix. It must stay above the general catch, because
			// C# tries catch clauses in order.
			try {
				ObligacionesDao.repetirObligacionesDataTable(instancia, numEmpresa, obligaciones, añoDestino);
			}
			catch (InstanceNotFoundException e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		//Obtener las pestañas como están en la base de datos
		public DataTable obtenerPestañasObligaciones(string instancia) {
			// Any failure is logged and replaced by a new Exception with a fixed message, so
			// callers can learn the cause only from the log.
			try {
				return ObligacionesDao.obtenerPestañasObligaciones(instancia);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener las pestañas de las obligaciones");
			}
		}

		public int crearVencimiento(string instancia, int numEmpresa, clivencimientos vencimiento) {
			// The int returned by the DAO is passed back unchanged. On error the caller gets only
			// the generic message, which crearVencimientoBanco also uses.
			try {
				return VencimientosDao.crearVencimiento(instancia, numEmpresa, vencimiento);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error creando un vencimiento");
			}
		}

		public int copiarVencimiento(string instancia, int numEmpresa, int idVencimiento, int icodcli) {
			// Copies by loading the source with throwIfNotExists set to true, reassigning only
			// icodcli on the loaded object and passing that same object to crearVencimiento. The
			// single catch wraps both DAO calls, so a failed load and a failed insert surface as
			// the same message.
			try {
				clivencimientos vencimiento = VencimientosDao.buscarVencimiento(instancia, numEmpresa, idVencimiento, true);
				vencimiento.icodcli = icodcli;
				return VencimientosDao.crearVencimiento(instancia, numEmpresa, vencimiento);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error creando un vencimiento");
			}
		}

		public clivencimientos buscarVencimiento(string instancia, int numEmpresa, int id, bool throwIfNotExists = true) {
			// throwIfNotExists is forwarded untouched, so what a missing id yields when it is
			// false is decided by VencimientosDao. An InstanceNotFoundException becomes
			// 'Vencimiento no encontrado' and anything else 'Error buscando un vencimiento'. The
			// specific catch must stay first for that split to hold.
			try {
				return VencimientosDao.buscarVencimiento(instancia, numEmpresa, id, throwIfNotExists);
			}
			catch (InstanceNotFoundException e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Vencimiento no encontrado");
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error buscando un vencimiento");
			}
		}
		public DataTable buscarVencimientoPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor) {
			// The search wrappers rethrow with throw; rather than wrapping, so the DAO's exception
			// reaches the caller after being logged. tipo, campo and valor go to the DAO as given.
			try {
				return VencimientosDao.buscarVencimientoPorCampo(instancia, numEmpresa, tipo, campo, valor);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public DataTable buscarVencimientoPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor, bool trim) {
			// Same logging and rethrow as the overload above, with the trim flag forwarded
			// untouched.
			try {
				return VencimientosDao.buscarVencimientoPorCampo(instancia, numEmpresa, tipo, campo, valor, trim);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public DataTable buscarVencimientoPorCampoNulo(string instancia, int numEmpresa, DbType tipo, string campo) {
			// Only the column name and its DbType are forwarded; no value is involved in this
			// search.
			try {
				return VencimientosDao.buscarVencimientoPorCampoNulo(instancia, numEmpresa, tipo, campo);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void eliminarVencimiento(string instancia, int numEmpresa, int id) {
			// Not-found and other failures become two distinct new exceptions, so callers can tell
			// them apart only by the message text.
			try {
				VencimientosDao.eliminarVencimiento(instancia, numEmpresa, id);
			}
			catch (InstanceNotFoundException e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Vencimiento no encontrado");
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error eliminando un vencimiento");
			}
		}

		public void actualizarVencimiento(string instancia, int numEmpresa, clivencimientos vencimiento) {
			// Same not-found split as eliminarVencimiento. The object is passed as received, and
			// nothing here reloads or checks it first.
			try {
				VencimientosDao.actualizarVencimiento(instancia, numEmpresa, vencimiento);
			}
			catch (InstanceNotFoundException e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Vencimiento no encontrado");
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error actualizando un vencimiento");
			}
			
		}

		public void TraspasarVencimiento(string instancia, int numEmpresa, clivencimientos vencimiento, int nuevoCliente) {
			// The record and the target client code go to the DAO in one call. Unlike
			// copiarVencimiento, this wrapper does not change icodcli itself.
			try {
				VencimientosDao.TraspasarVencimiento(instancia, numEmpresa, vencimiento, nuevoCliente);
			}
			catch (InstanceNotFoundException e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Vencimiento no encontrado");
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error traspasando un vencimiento");
			}
		}

		public DataTable obtenerAseguradosVencimiento(string instancia, int numEmpresa, int id_vencimiento) {
			// Any failure is logged and replaced by a fixed 'Error buscando asegurados' message.
			try {
				return VencimientosDao.obtenerAseguradosVencimiento(instancia, numEmpresa, id_vencimiento);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error buscando asegurados");
			}
		}

		public void anhadirAseguradosVencimiento(string instancia, int numEmpresa, int id_vencimiento, int id_asegurado) {
			// Checks before inserting: a lookup result of zero or less is taken as absent, and
			// only then is the link added. Any positive result makes the call a silent no-op, so
			// repeated calls with the same pair add at most one link. The lookup and the insert
			// are two separate DAO calls.
			try {
				if (VencimientosDao.buscarAseguradosVencimiento(instancia, numEmpresa, id_vencimiento, id_asegurado) <= 0)
					VencimientosDao.anhadirAseguradosVencimiento(instancia, numEmpresa, id_vencimiento, id_asegurado);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al añadir un asegurado");
			}
		}

		public void eliminarAseguradosVencimiento(string instancia, int numEmpresa, int id_vencimiento, int id_asegurado) {
			// Failures are logged and replaced by a fixed message; nothing here checks that the
			// link exists first.
			try {
				VencimientosDao.eliminarAseguradosVencimiento(instancia, numEmpresa, id_vencimiento, id_asegurado);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al eliminar un asegurado");
			}
		}

		public DataTable obtenerVencimientosCliente(string instancia, int numEmpresa, int icodcli) {
			// Logged and rethrown unchanged, so callers see the DAO's exception type.
			try {
				return VencimientosDao.obtenerVencimientosCliente(instancia, numEmpresa, icodcli);
			}
			catch (Exception e){
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public DataTable obtenerVencimientos(string instancia, int numEmpresa, int indice) {
			// indice is passed straight to the DAO; failures are logged and rethrown as they are.
			try {
				return VencimientosDao.obtenerVencimientos(instancia, numEmpresa, indice);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public DataTable obtenerVencimientosDetalles(string instancia, int numEmpresa, int codvencimiento) {
			// Overload keyed by an int code; the overload below takes a string grupo instead.
			try {
				return VencimientosDao.obtenerVencimientosDetalles(instancia, numEmpresa, codvencimiento);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public DataTable obtenerVencimientosDetalles(string instancia, int numEmpresa, string grupo) {
			// Same rethrow pattern as the int overload, keyed by the string grupo.
			try {
				return VencimientosDao.obtenerVencimientosDetalles(instancia, numEmpresa, grupo);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public clivencimientos[] obtenerCliVencimientosFiltro(string instancia, int numEmpresa, SqlFilter filtro) {
			// Converts each row of the filtered table into a clivencimientos through
			// VencimientosDao.CliVencimientoDeDataRow, keeping row order. An empty table gives an
			// empty array. Errors from the query or from any row conversion are logged and
			// rethrown unchanged.
			try {
				DataTable tabla = VencimientosDao.obtenerCliVencimientosFiltro(instancia, numEmpresa, filtro);
				return tabla.Rows.Cast<DataRow>().Select(fila => VencimientosDao.CliVencimientoDeDataRow(fila)).ToArray();
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public DataTable obtenerCliVencimientos(string instancia, int numEmpresa) {
			// Unfiltered counterpart of obtenerCliVencimientosFiltro; it returns the DataTable
			// without converting rows.
			try {
				return VencimientosDao.obtenerCliVencimientos(instancia, numEmpresa);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		//Obtener las pestañas como están en la base de datos
		public DataTable obtenerPestañasVencimientos(string instancia) {
			// Failures are replaced by a fixed message, as in obtenerPestañasObligaciones.
			try {
				return VencimientosDao.obtenerPestañasVencimientos(instancia);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener las pestañas de las vencimientos");
			}
		}

		public int crearVencimientoBanco(string instancia, int numEmpresa, clivencimientosbancos banco) {
			// The error message is the same as crearVencimiento's, so the text alone does not show
			// which insert failed.
			try {
				return VencimientosDao.crearVencimientoBanco(instancia, numEmpresa, banco);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error creando un vencimiento");
			}
		}

		public void borrarVencimientoBanco(string instancia, int numEmpresa, clivencimientosbancos banco) {
			// The whole banco object is forwarded, and failures become a fixed message.
			try {
				VencimientosDao.borrarVencimientoBanco(instancia, numEmpresa, banco);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error borrando un vencimiento");
			}
		}

		public DataTable obtenerVencimientosBanco(string instancia, int numEmpresa, int id_CliVenc, int icodcli) {
			try {
				// Both the vencimiento id and the client code are forwarded; errors are logged and
				// rethrown unchanged.
				return VencimientosDao.obtenerVencimientosBanco(instancia, numEmpresa, id_CliVenc, icodcli);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public clivencimientosbancos buscarVencimientosBanco(string instancia, int numEmpresa, clivencimientosbancos banco) {
			try {
				// Only three fields of banco form the lookup: id_clivencimentiento,
				// icodcli_clibancos and linea_clibancos. A null banco raises
				// NullReferenceException here, which is logged and rethrown.
				return VencimientosDao.buscarVencimientosBanco(instancia, numEmpresa, banco.id_clivencimentiento, banco.icodcli_clibancos, banco.linea_clibancos);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public int crearVencimientosPredef(string instancia, int numEmpresa, vencimientos vencimientos) {
			try {
				// The predefined-vencimientos and vencimientosdetalles methods call
				// FactoriaDAOs.VencimientosDaoSqlServer directly instead of VencimientosDao. They
				// log only the text and the type, so their log entries carry no instancia. Each
				// one replaces the exception with a fixed message.
				return FactoriaDAOs.VencimientosDaoSqlServer.crearVencimientos(instancia, numEmpresa, vencimientos);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear vencimientos");
			}
		}

		public void actualizarVencimientosPredef(string instancia, int numEmpresa, vencimientos vencimientos) {
			try {
				FactoriaDAOs.VencimientosDaoSqlServer.actualizarVencimientos(instancia, numEmpresa, vencimientos);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar vencimientos");
			}
		}

		public void eliminarVencimientosPredef(string instancia, int numEmpresa, int id) {
			try {
				// Deletion by id; any failure, including a missing id, ends in the same 'Error al
				// eliminar vencimientos' message.
				FactoriaDAOs.VencimientosDaoSqlServer.eliminarVencimientos(instancia, numEmpresa, id);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar vencimientos");
			}
		}

		public vencimientos buscarVencimientosPredef(string instancia, int numEmpresa, int id) {
			try {
				// The record is returned as the DAO gives it; failures become a fixed message.
				return FactoriaDAOs.VencimientosDaoSqlServer.buscarVencimientos(instancia, numEmpresa, id);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar vencimientos");
			}
		}

		public int crearVencimientosdetalles(string instancia, int numEmpresa, vencimientosdetalles vencimientosdetalles) {
			try {
				// Same pattern as crearVencimientosPredef, for the detail records.
				return FactoriaDAOs.VencimientosDaoSqlServer.crearVencimientosdetalles(instancia, numEmpresa, vencimientosdetalles);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear vencimientosdetalles");
			}
		}

		public void actualizarVencimientosdetalles(string instancia, int numEmpresa, vencimientosdetalles vencimientosdetalles) {
			try {
				FactoriaDAOs.VencimientosDaoSqlServer.actualizarVencimientosdetalles(instancia, numEmpresa, vencimientosdetalles);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar vencimientosdetalles");
			}
		}

		public void eliminarVencimientosdetalles(string instancia, int numEmpresa, int id) {
			try {
				FactoriaDAOs.VencimientosDaoSqlServer.eliminarVencimientosdetalles(instancia, numEmpresa, id);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar vencimientosdetalles");
			}
		}

		public vencimientosdetalles buscarVencimientosdetalles(string instancia, int numEmpresa, int id) {
			try {
				// Lookup by id of a detail record; the original exception survives only in the
				// log.
				return FactoriaDAOs.VencimientosDaoSqlServer.buscarVencimientosdetalles(instancia, numEmpresa, id);
			}
			catch (Exception e) {
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar vencimientosdetalles");
			}
		}

		public DataTable filtrarListadosClientes(string instancia, int numEmpresa, clibusc param) {
			// The cast on null is needed. A bare null would be ambiguous between the List<int>
			// overload and the int? overload, since both take four arguments.
			return filtrarListadosClientes(instancia, numEmpresa, param, (List<int>)null);
		}

		public DataTable filtrarListadosClientes(string instancia, int numEmpresa, clibusc param, List<int> filtroCentros) {
			// The null fills icodtrabajador, so this path passes no apoderado code on.
			return filtrarListadosClientes(instancia, numEmpresa, param, null, filtroCentros);
		}

		public DataTable filtrarListadosClientesCMails(string instancia, int numEmpresa, clibusc param) {
			// No try/catch here, so failures are neither logged nor wrapped by this method.
			return BusquedaDao.obtenerClientesCMails(instancia, numEmpresa, param);
		}

		public DataTable filtrarListadosAlumnosCTutores(string instancia, int numEmpresa, clibusc param) {
			// Like filtrarListadosClientesCMails, this goes straight to BusquedaDao without
			// logging.
			return BusquedaDao.obtenerAlumnosCTutores(instancia, numEmpresa, param);
		}

		/*
		Busca los clientes según los parámetros; se le puede pasar el código de un apoderado para que filtre los clientes cuyo administrador tiene
		asignado como apoderado
		*/
		public DataTable filtrarListadosClientes(string instancia, int numEmpresa, clibusc param, int? icodtrabajador) {
			// Passes null for filtroCentros and reaches the five-argument overload, where every
			// filtrarListadosClientes path ends.
			return filtrarListadosClientes(instancia, numEmpresa, param, icodtrabajador, null);
		}

		/*
		Busca los clientes según los parámetros; se le puede pasar el código de un apoderado y un listado de códigos de centros para
		filtrar según los permisos del usuario
		*/
		public DataTable filtrarListadosClientes(string instancia, int numEmpresa, clibusc param, int? icodtrabajador,List<int> filtroCentros) {
			try {
				// Every filtrarListadosClientes overload funnels into this call, which always
				// passes null for listaCamposPerfil. Only filtrarListadosClientesPerfil supplies a
				// field list.
				return BusquedaDao.obtenerClientes(instancia, numEmpresa, param, icodtrabajador, filtroCentros, null);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/*
		Busca los clientes según los parámetros; se le pasa el perfil para que filtre los campos del perfil
		*/
		public DataTable filtrarListadosClientesPerfil(string instancia, int numEmpresa, clibusc param, List<campoPerfil> listaCamposPerfil, int? icodtrabajador, List<int> filtroCentros) {
			// No try/catch, so errors from obtenerClientes reach the caller unlogged, unlike the
			// plain filtrarListadosClientes overloads.
			return BusquedaDao.obtenerClientes(instancia, numEmpresa, param, icodtrabajador, filtroCentros, listaCamposPerfil);
		}
		// Método que nos devuelve una lista de los campos del desplegable FormaPago de Vencimientos
		public List<string> obtenerListaFormaPagoVencimientos(string instancia) {
			try {
				// The dropdown value lists come straight from the DAO. Failures are logged without
				// instancia and replaced by a fixed message.
				return VencimientosDao.obtenerListaFormaPago(instancia);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los valores del desplegable Forma Pago");
			}
		}
		//Método que nos devuelve una lista de los campos del desplegable Campo2 de Vencimientos
		public List<string> obtenerListaCampo2Vencimientos(string instancia) {
			try {
				// Same pattern as the FormaPago list, for Campo2.
				return VencimientosDao.obtenerListaCampo2(instancia);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los valores del desplegable Campo2");
			}
		}
		//Método que nos devuelve una lista de los campos del desplegable Campo4 de Vencimientos
		public List<string> obtenerListaCampo4Vencimientos(string instancia) {
			try {
				// Same pattern as the FormaPago list, for Campo4.
				return VencimientosDao.obtenerListaCampo4(instancia);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los valores del desplegable Campo4");
			}
		}

		// HORARIOS LABORALES
		//Función para crear un horario laboral
		public void crearHorarioLaboral(String instancia, int numEmpresa, TimeEmployed horario) {
			try {
				// The TimeEmployed object is forwarded as received; failures become a fixed
				// message.
				ClientesDao.crearHorarioLaboral(instancia, numEmpresa, horario);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al crear el horario laboral de un trabajador");
			}
		}
		//Función para actualizar un horario laboral
		public void actualizarHorarioLaboral(String instancia, int numEmpresa, TimeEmployed horario) {
			try {
				// Same wrapping as crearHorarioLaboral.
				ClientesDao.actualizarHorarioLaboral(instancia, numEmpresa, horario);
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al actualizar el horario laboral de un trabajador");
			}
		}

		//Función para obtener un horario de un trabajador
		public TimeEmployed obtenerHorarioLaboral(String instancia, int numEmpresa, int idhorario) {
			try {
				// Unlike the per-day overload, a null from the DAO is returned as is, with no
				// defaults filled in.
				TimeEmployed horario = ClientesDao.obtenerHorarioLaboral(instancia, numEmpresa, idhorario);
				return horario;
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener el horario laboral de un trabajador");
			}
		}

		//Función para obtener un horario de un trabajador a partir de su icodecli un dia de la semana
		public TimeEmployed obtenerHorarioLaboral(String instancia, int numEmpresa, int icodcli, int dia) {
			try {
				// When no row exists for icodcli and dia, a TimeEmployed is built in memory only,
				// with the ServicioAgenda default start and end for the first period. horaini2,
				// horafin2 and id keep the type's defaults. Nothing in this method saves it.
				TimeEmployed horario = ClientesDao.obtenerHorarioLaboral(instancia, numEmpresa, icodcli, dia);
				if (horario == null) {
					horario = new TimeEmployed();

					horario.icodcli = icodcli;
					horario.idia = dia;
					horario.horaini1 = Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultIni(instancia, numEmpresa);
					horario.horafin1 = Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultFin(instancia, numEmpresa);
				}
				return horario;
			}
			catch (Exception e) {
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
					LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener el horario laboral de un trabajador");
			}
		}
		//Función para obtener los horarios de trabajadir en una semana
		public List<TimeEmployed> obtenerHorarioLaboralSemana(String instancia, int numEmpresa, int icodcli) {
			// Makes one DAO call per day, for dia 1 to 7 in that order, so the list always holds
			// seven entries unless a call throws. A failure on any day discards the days already
			// read. The default-filling repeats obtenerHorarioLaboral by day, so the two must be
			// changed together.
			List<TimeEmployed> horarios = new List<TimeEmployed>();
			for (int i = 1; i <= 7; i++) {
				try {
					TimeEmployed horario = ClientesDao.obtenerHorarioLaboral(instancia, numEmpresa, icodcli, i);
					if (horario == null) {
						horario = new TimeEmployed();

						horario.icodcli = icodcli;
						horario.idia = i;
						horario.horaini1 = Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultIni(instancia, numEmpresa);
						horario.horafin1 = Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultFin(instancia, numEmpresa);
					}
					horarios.Add(horario);
				}
				catch (Exception e) {
					LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
						LogManager.MessageType.ERROR, instancia, "");
					throw new Exception("Error al obtener el horario laboral de un trabajador");
				}
			}
			return horarios;
		}
		//Función para obtener un DataTable con los horarios de trabajador en una semana
		public DataTable obtenerHorarioLaboralSimple(string instancia, int numEmpresa, int icodcli) {
			// Builds a seven-row table from obtenerHorarioLaboralSemana, one row per day in the
			// same order, with the day name taken from DiaSemana.
			var horarios = obtenerHorarioLaboralSemana(instancia, numEmpresa, icodcli);
			DataTable dt = new DataTable();
			dt.Columns.AddRange(new DataColumn[] 
			{	new DataColumn("id", typeof(int)), 
				new DataColumn("dia", typeof(int)), 
				new DataColumn("diaSemana", typeof(string)), 
				new DataColumn("horaini1", typeof(DateTime)), 
				new DataColumn("horafin1", typeof(DateTime)), 
				new DataColumn("horaini2", typeof(DateTime)),
				new DataColumn("horafin2", typeof(DateTime))});
			
			//Comprobamos si están a null; es decir, si no está rellenado el usuario para rellenarlontes de añadirlo al datatable
			
			foreach (var horario in horarios) {
				var newRow = dt.NewRow();

				newRow["id"] = horario.id;
				newRow["dia"] = horario.idia;
				newRow["diaSemana"] = horario.DiaSemana;
				// Any unset time becomes today's date at midnight, so the table never holds
				// DBNull. A reader of the table cannot tell an unset period from one that starts
				// at 00:00 today.
				newRow["horaini1"] = horario.horaini1.HasValue ? horario.horaini1.Value : DateTime.Today.Date;
				newRow["horafin1"] = horario.horafin1.HasValue ? horario.horafin1.Value : DateTime.Today.Date;
				newRow["horaini2"] = horario.horaini2.HasValue ? horario.horaini2.Value : DateTime.Today.Date;
				newRow["horafin2"] = horario.horafin2.HasValue ? horario.horafin2.Value : DateTime.Today.Date;

				dt.Rows.Add(newRow);
			}

			return dt;
		}


		// Método para comprobar si es correcto un número de cuenta bancaria
		public bool comprobarCuentaBanco(string instancia, int numEmpresa, string cuenta) {
			config _config;
			// Validation applies only when the company configuration has bcccerroneo equal to 1.
			// Any other value accepts every input, null or empty included, before cuenta is read.
			_config = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
			if (_config.bcccerroneo != 1)
				return true;
			// Only a 20-digit account (bank 4, branch 4, check 2, account 10) is checked. Any
			// other length is rejected, even when validation is enabled. A null cuenta throws
			// here, and an account containing any non-digit character is rejected.
			if (cuenta.Length==20 && cuenta.All(c => c >= '0' && c <= '9'))
			{
				// ccc holds the eight bank and branch digits. cuentita holds the last ten digits
				// and skips indexes 8 and 9, which are the two check digits compared at the end.
				String ccc = cuenta.Substring(0, 8);
				String cuentita = cuenta.Substring(10, 10);
				// The weights 4,8,5,10,9,7,3,6 are the powers of 2 modulo 11 for exponents 2 to 9,
				// so the eight digits are weighted as if preceded by two zeros. Because % binds
				// tighter than -, aux_1 is 11 minus the remainder and lies in 1..11. Example:
				// 12345678 gives 4+16+15+40+45+42+21+48 = 231, remainder 0, so aux_1 = 11.
				int aux_1 = 11 - (
									(Convert.ToInt32(ccc[0].ToString())) * 4 +
									(Convert.ToInt32(ccc[1].ToString())) * 8 +
									(Convert.ToInt32(ccc[2].ToString())) * 5 +
									(Convert.ToInt32(ccc[3].ToString())) * 10 +
									(Convert.ToInt32(ccc[4].ToString())) * 9 +
									(Convert.ToInt32(ccc[5].ToString())) * 7 +
									(Convert.ToInt32(ccc[6].ToString())) * 3 +
									(Convert.ToInt32(ccc[7].ToString())) * 6
								)
								% 11;

				String digit1 = "";
				// Maps the two results that are not a single digit: 11 becomes 0 and 10 becomes 1,
				// while 1 to 9 are used as they are. So 12345678 yields digit1 0.
				if (aux_1 == 10)
					digit1 = "1";
				else
				{
					if (aux_1 == 11)
						digit1 = "0";
					else
						digit1 = aux_1.ToString();
				}
				// Same rule over the ten account digits, with the full weight series
				// 1,2,4,8,5,10,9,7,3,6 (2^0 to 2^9 modulo 11). Example: 1000000000 sums to 1,
				// remainder 1, so aux_2 = 10 and digit2 becomes 1.
				int aux_2 = 11 - (
									(Convert.ToInt32(cuentita[0].ToString())) +
									(Convert.ToInt32(cuentita[1].ToString())) * 2 +
									(Convert.ToInt32(cuentita[2].ToString())) * 4 +
									(Convert.ToInt32(cuentita[3].ToString())) * 8 +
									(Convert.ToInt32(cuentita[4].ToString())) * 5 +
									(Convert.ToInt32(cuentita[5].ToString())) * 10 +
									(Convert.ToInt32(cuentita[6].ToString())) * 9 +
									(Convert.ToInt32(cuentita[7].ToString())) * 7 +
									(Convert.ToInt32(cuentita[8].ToString())) * 3 +
									(Convert.ToInt32(cuentita[9].ToString())) * 6
								) % 11;

				String digit2 = "";
				if (aux_2 == 10)
					digit2 = "1";
				else
				{
					if (aux_2 == 11)
						digit2 = "0";
					else
						digit2 = aux_2.ToString();
				}

				// Compares the computed pair with the stored check digits as strings. With the
				// examples above, the account 12345678011000000000 is accepted.
				return digit1 + digit2 == cuenta.Substring(8, 2);
			}
			else
				return false;
		}

	}
}
