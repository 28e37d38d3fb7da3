using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Properties;
using Modelo.DAOs;
using Modelo.DAOs.ExpedientesDao;

namespace Modelo.Servicios.ServicioExpedientes
{
	public partial class ServicioExpedientes
	{
		/// <summary>
		/// Elimina una tercera edad de un expediente
		/// </summary>
		/// <returns>-1 si la tercera edad eliminada no era la principal. Si lo era, el código de la nueva tercera edad principal, o -2 si el expediente ya no contiene ninguna tercera edad</returns>
		public int borrarTerceraEdadDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodterceraedad)
		{
			// -1 is returned when the removed elderly client was not the principal.
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad;
			try
			{
				// Borrar la tercera edad del expediente
				ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodterceraedad, tipoCliente);

				// The file is read after the deletion, so the principal field still holds the
				// removed code whenever it was the principal. That comparison is what decides
				// whether a replacement is needed.
				expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true); 
				// codterceraedad is nullable, and null never equals an int, so a file with no
				// principal keeps res at -1 and nothing is updated.
				if (expedien.codterceraedad == icodterceraedad)
				{
					//Si era la tercera edad principal, buscar la siguiente
					DataTable clientesGenericosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
					// The new principal is whichever row the DAO returns first among the parties
					// still linked, because the deletion has already run. For example, with
					// elderly clients 7 (principal) and 9, removing 7 makes 9 principal and
					// returns 9. Removing 9 afterwards leaves no rows, so the field becomes null
					// and the method returns -2. The icodcli column must hold a non-null Int32,
					// otherwise the cast throws and ends in the general catch.
					int? codTerceraEdad = (clientesGenericosExpediente.Rows.Count > 0) ? (int)clientesGenericosExpediente.Rows[0]["icodcli"] : (int?)null;

					expedien.codterceraedad = codTerceraEdad;
					ExpedientesDao.Update(instancia, numEmpresa, expedien);

					// The return value tells the caller which principal to show: -1 means
					// unchanged, -2 means none left, and any other value is the new principal
					// code.
					res = codTerceraEdad.HasValue ? codTerceraEdad.Value : -2;
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				// Callers can tell a missing file apart from other failures only by this message
				// text.
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al eliminar una Tercera Edad del expediente");
			}
			return res;
		}

		/// <summary>
		/// Asocia un Financiador a un expediente
		/// </summary>
		public int anhadirFinanciadorAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodfinanciador)
		{
			// The short form links the financier with all six states null.
			return anhadirFinanciadorAExpediente(instancia, numEmpresa, inumexp, anho, icodfinanciador, null, null, null, null, null, null);
		}

		/// <summary>
		/// Asocia un Financiador a un expediente
		/// </summary>
		public int anhadirFinanciadorAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodfinanciador, 
			string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador;
			try
			{
				// The file is loaded before the insert, so a failure to load it stops the method
				// before any party row is written.
				expedien expdientes = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

				// Insertar el financiador en el expediente
				ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho, icodfinanciador,
					estado1, estado2, estado3, estado4, estado5, estado6, tipoCliente);

				// A principal counts as empty when it is null or -1. The delete methods store null
				// when no party is left, so both forms must be accepted here.
				if (expdientes.codfinancieras == null || expdientes.codfinancieras == -1)
				{
						// Si el cliente principal está vacío nos lo ponemos también como cliente principal
						expdientes.codfinancieras = icodfinanciador;
						// The new code is returned only when it became principal. Otherwise the
						// caller gets -1, even though the party was linked.
						res = icodfinanciador;
						// Update writes back the entity loaded before the insert, with only the
						// principal field changed. It runs only when the principal was empty, so
						// an existing principal is never replaced by an add.
						ExpedientesDao.Update(instancia, numEmpresa, expdientes);
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al asociar un Financiador al expediente");
			}
			return res;
		}

		/// <summary>
		/// Elimina un Financiador de un expediente
		/// </summary>
		/// <returns>-1 si el Financiador eliminado no era el principal. Si lo era, el código del nuevo Financiador principal, o -2 si el expediente ya no contiene ningún Financiador</returns>
		public int borrarFinanciadorDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodfinanciador)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador;
			try
			{
				// Borrar el Financiador del expediente
				ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodfinanciador, tipoCliente);

				expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				if (expedien.codfinancieras == icodfinanciador)
				{
					//Si era el financiador principal, buscar el siguiente
					DataTable clientesGenericosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
					// Same replacement rule as for elderly clients: the first remaining financier
					// row becomes principal, or null when none remain. A non-int icodcli makes the
					// cast throw.
					int? codFinanciador = (clientesGenericosExpediente.Rows.Count > 0) ? (int)clientesGenericosExpediente.Rows[0]["icodcli"] : (int?)null;

					expedien.codfinancieras = codFinanciador;
					ExpedientesDao.Update(instancia, numEmpresa, expedien);

					res = codFinanciador.HasValue ? codFinanciador.Value : -2;
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al eliminar un Financiador del expediente");
			}
			return res;
		}


		/// <summary>
		/// Asocia una Compañía a un expediente
		/// </summary>
		public int anhadirCompaniaAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcompania)
		{
			return anhadirCompaniaAExpediente(instancia, numEmpresa, inumexp, anho, icodcompania, null, null, null, null, null, null);
		}

		/// <summary>
		/// Asocia una Compañía a un expediente
		/// </summary>
		public int anhadirCompaniaAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcompania, 
			string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía;
			try
			{
				expedien expdientes = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

				// Insertar el compañía en el expediente
				ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho, icodcompania, 
					estado1, estado2, estado3, estado4, estado5, estado6, tipoCliente);

				if (expdientes.codcompania == null || expdientes.codcompania == -1)
				{
						// Si el cliente principal está vacío nos lo ponemos también como cliente principal
						expdientes.codcompania = icodcompania;
						res = icodcompania;
						ExpedientesDao.Update(instancia, numEmpresa, expdientes);
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al asociar un Compania al expediente");
			}
			return res;
		}

		/// <summary>
		/// Elimina una Compañía de un expediente
		/// </summary>
		/// <returns>-1 si la Compañía eliminada no era la principal. Si lo era, el código de la nueva Compañía principal, o -2 si el expediente ya no contiene ninguna Compañía</returns>
		public int borrarCompaniaDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcompania)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía;
			try
			{
				// Borrar el Compañía del expediente
				ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodcompania, tipoCliente);

				expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				if (expedien.codcompania == icodcompania)
				{
					//Si era el cliente principal, buscar el siguiente
					DataTable clientesGenericosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
					// The first remaining company row becomes principal, or null when the list is
					// empty. The removed company cannot be chosen because it was deleted
					// beforehand.
					int? codCompania = (clientesGenericosExpediente.Rows.Count > 0) ? (int)clientesGenericosExpediente.Rows[0]["icodcli"] : (int?)null;

					expedien.codcompania = codCompania;
					ExpedientesDao.Update(instancia, numEmpresa, expedien);

					res = codCompania.HasValue ? codCompania.Value : -2;
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al eliminar una Compania del expediente");
			}
			return res;
		}


		/// <summary>
		/// Asocia un Proveedor a un expediente
		/// </summary>
		public int anhadirProveedorAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodproveedor, bool evitarDuplicados = false)
		{
			// evitarDuplicados is forwarded, so the short form gets the same duplicate behaviour
			// with every state left null.
			return anhadirProveedorAExpediente(instancia, numEmpresa, inumexp, anho, icodproveedor, null, null, null, null, null, null, evitarDuplicados);
		}

		public int anhadirProveedorAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodproveedor,
			string estado1, string estado2, string estado3, string estado4, string estado5, string estado6, bool evitarDuplicados = false)
		{
			int res = -1;
			bool contieneProveedor = false;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor;
			try
			{
				expedien expdientes = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

				// The duplicate check runs only on request. With the default false, the same
				// supplier can be inserted more than once.
				if (evitarDuplicados)
				{
					contieneProveedor = ExpedientesDao.contieneClienteGenerico(instancia, numEmpresa, inumexp, anho, icodproveedor, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor);
				}

				// When the supplier is already linked, nothing is inserted, the principal is left
				// alone and the method returns -1.
				if (!contieneProveedor)
				{

					// Insertar el Proveedor en el expediente
					ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho, icodproveedor,
						estado1, estado2, estado3, estado4, estado5, estado6, tipoCliente);

					if (expdientes.codproveedor == null || expdientes.codproveedor == -1)
					{
							// Si el cliente principal está vacío nos lo ponemos también como cliente principal
							expdientes.codproveedor = icodproveedor;
							res = icodproveedor;
							ExpedientesDao.Update(instancia, numEmpresa, expdientes);
					}
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al asociar un Proveedor al expediente");
			}
			return res;
		}

		/// <summary>
		/// Elimina un Proveedor de un expediente
		/// </summary>
		/// <returns>-1 si el Proveedor eliminado no era el principal. Si lo era, el código del nuevo Proveedor principal, o -2 si el expediente ya no contiene ningún Proveedor</returns>
		public int borrarProveedorDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodproveedor)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor;
			try
			{
				// Borrar el Proveedor del expediente
				ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodproveedor, tipoCliente);

				expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				if (expedien.codproveedor == icodproveedor)
				{
					//Si era el cliente principal, buscar el siguiente
					DataTable clientesGenericosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
					// The first remaining supplier row becomes principal, or null when none
					// remain.
					int? codProveedor = (clientesGenericosExpediente.Rows.Count > 0) ? (int)clientesGenericosExpediente.Rows[0]["icodcli"] : (int?)null;

					expedien.codproveedor = codProveedor;
					ExpedientesDao.Update(instancia, numEmpresa, expedien);

					res = codProveedor.HasValue ? codProveedor.Value : -2;
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al eliminar un Proveedor del expediente");
			}
			return res;
		}


		/// <summary>
		/// Asocia un Mascota a un expediente
		/// </summary>
		public int anhadirMascotaAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodmascota)
		{
			return anhadirMascotaAExpediente(instancia, numEmpresa, inumexp, anho, icodmascota, null, null, null, null, null, null);
		}

		/// <summary>
		/// Asocia un Mascota a un expediente
		/// </summary>
		public int anhadirMascotaAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodmascota, 
			string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor;
			try
			{
				expedien expdientes = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

				// Insertar el Mascota en el expediente
				ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho, icodmascota, 
					estado1, estado2, estado3, estado4, estado5, estado6, tipoCliente);

				if (expdientes.codmascota == null || expdientes.codmascota == -1)
				{
						// Si el cliente principal está vacío nos lo ponemos también como cliente principal
						expdientes.codmascota = icodmascota;
						res = icodmascota;
						ExpedientesDao.Update(instancia, numEmpresa, expdientes);
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al asociar un Mascota al expediente");
			}
			return res;
		}

		/// <summary>
		/// Elimina un Mascota de un expediente
		/// </summary>
		/// <returns>-1 si la Mascota eliminada no era la principal. Si lo era, el código de la nueva Mascota principal, o -2 si el expediente ya no contiene ninguna Mascota</returns>
		public int borrarMascotaDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodmascota)
		{
			int res = -1;
			var tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor;
			try
			{
				// Borrar el Mascota del expediente
				ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodmascota, tipoCliente);

				expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				if (expedien.codmascota == icodmascota)
				{
					//Si era el cliente principal, buscar el siguiente
					DataTable clientesGenericosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
					// The first remaining pet row becomes principal, or null when none remain.
					int? codMascota = (clientesGenericosExpediente.Rows.Count > 0) ? (int)clientesGenericosExpediente.Rows[0]["icodcli"] : (int?)null;

					expedien.codmascota = codMascota;
					ExpedientesDao.Update(instancia, numEmpresa, expedien);

					res = codMascota.HasValue ? codMascota.Value : -2;
				}
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Expediente no encontrado");
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al eliminar un Mascota del expediente");
			}
			return res;
		}

		

		/// <summary>
		/// Asocia dos expedientes creando una relación entre ambos (La relación se realiza en ambos expedientes)
		/// </summary>
		public void asociarExpedientes(string instancia, int numEmpresa, int inumexp, int iyear, int inumexp2, int iyear2)
		{
			try
			{
				// implementamos la asociación a doble banda para verla directamente en los dos expedientes (A-B & B-A)
				ExpedientesDao.crearRelacionExpedienteExpediente(instancia, numEmpresa, inumexp, iyear, inumexp2, iyear2);
				// The second call swaps the argument pairs, so the link is stored from both files
				// and each one lists the other.
				ExpedientesDao.crearRelacionExpedienteExpediente(instancia, numEmpresa, inumexp2, iyear2, inumexp, iyear);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				// A bare throw rethrows the original exception with its stack trace, unlike the
				// add and delete methods, which throw a new generic exception.
				throw;
			}
		}

		/// <summary>
		/// Desasocia dos expedientes borrando la relación entre ambos (Se borra de ambos expedientes)
		/// </summary>
		public void desasociarExpedientes(string instancia, int numEmpresa, int inumexp, int iyear, int inumexp2, int iyear2)
		{
			try
			{
				ExpedientesDao.borrarRelacionExpedienteExpediente(instancia, numEmpresa, inumexp, iyear, inumexp2, iyear2);
				// Both directions are deleted, matching the two rows that asociarExpedientes
				// creates.
				ExpedientesDao.borrarRelacionExpedienteExpediente(instancia, numEmpresa, inumexp2, iyear2, inumexp, iyear);
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

        public Modelo.Entidades.relaciones CrearRelacionExpedienteExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int inumexp2, int iyear2)
        {
            try
            {
                // This creates one direction only, unlike asociarExpedientes, and returns the
                // created relation.
                return ExpedientesDao.crearRelacionExpedienteExpediente(instancia, numEmpresa, inumexp, iyear, inumexp2, iyear2);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new System.Exception("Error al crear relacion de expediente a expediente");
            }
        }

        public void CrearRelaciones(string instancia, int numEmpresa, Modelo.Entidades.relaciones relaciones)
        {
            try
            {
                ExpedientesDao.crearRelaciones(instancia, numEmpresa, relaciones);
            }
            catch(Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new System.Exception("Error al crear relaciones");
            }
        }

        public void ActualizarRelaciones(string instancia, int numEmpresa, Modelo.Entidades.relaciones relaciones)
        {
            try
            {
                ExpedientesDao.actualizarRelaciones(instancia, numEmpresa, relaciones);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new System.Exception("Error al actualizar relaciones");
            }
        }

        public void EliminarRelaciones(string instancia, int numEmpresa, string Origen, int inumDcto, int Linea, int iyear)
        {
            try
            {
                ExpedientesDao.eliminarRelaciones(instancia, numEmpresa, Origen, inumDcto, Linea, iyear);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new System.Exception("Error al eliminar relaciones");
            }
        }

        public Modelo.Entidades.relaciones BuscarRelaciones(string instancia, int numEmpresa, string Origen, int inumDcto, int Linea, int iyear)
        {
            try
            {
                return ExpedientesDao.buscarRelaciones(instancia, numEmpresa, Origen, inumDcto, Linea, iyear);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new System.Exception("Error al buscar relaciones");
            }
        }

        public Modelo.Entidades.relaciones obtenerRelacionExistente(string instancia, int numEmpresa, string Origen, int inumDcto, int iyear, string origenrel, int inumdctorel, int iyearel)
        {
            try
            {
                return ExpedientesDao.obtenerRelacionExistente(instancia, numEmpresa, Origen, inumDcto, iyear, origenrel, inumdctorel, iyearel);
            }
            catch (Exception e)
            {
                // This method logs through RecordError without the instance name, so its entries
                // carry no database name.
                Modelo.Logs.LogManager.RecordError(e.ToString());
                throw new System.Exception("Error al obtener relación existente");
            }
        }

		/// <summary>
		/// Obtiene los expedientes asociados al expediente que se pasa como parámetro.
		/// </summary>
		/// <param name="instancia">Nombre de la BBDD</param>
		/// <param name="numEmpresa">Número de la empresa</param>
		/// <param name="inumexp">número del expediente actual</param>
		/// <param name="iyear">año del expediente</param>
		/// <returns>Una datatable todos los expedientes asociados</returns>
		public DataTable obtenerExpedientesRelacionados(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			// The overload without a filter passes null as filtroCentros to the DAO.
			return obtenerExpedientesRelacionados(instancia, numEmpresa, inumexp, iyear, null);
		}

		/// <summary>
		/// Obtiene los expedientes asociados al expediente que se pasa como parámetro.
		/// </summary>
		/// <param name="instancia">Nombre de la BBDD</param>
		/// <param name="numEmpresa">Número de la empresa</param>
		/// <param name="inumexp">número del expediente actual</param>
		/// <param name="iyear">año del expediente</param>
		/// <param name="filtroCentros">Centros a filtrar</param>
		/// <returns>Una datatable todos los expedientes asociados</returns>
		public DataTable obtenerExpedientesRelacionados(string instancia, int numEmpresa, int inumexp, int iyear, List<int> filtroCentros)
		{
			DataTable expedientesAsociados = null;
			try
			{
				expedientesAsociados = ExpedientesDao.obtenerExpedientesRelacionados(instancia, numEmpresa, inumexp, iyear, filtroCentros);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}

			return expedientesAsociados;
		}


		/// <summary>
		/// Obtiene si un expediente es visible en web o no
		/// </summary>
		/// <param name="instancia">La instancia del expediente</param>
		/// <param name="numEmpresa">El numero de empresa del expediente</param>
		/// <param name="inumexp">El numero de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <returns>Si el expediente es visible o no en Web</returns>
		public bool expedienteVisibleWeb(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			bool visibleWeb = false;
			try
			{
				visibleWeb = ExpedientesDao.visibleWeb(instancia, numEmpresa, inumexp, iyear);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al buscar un expediente para verle la marca de visible en web");
			}

			return visibleWeb;
		}

		/// <summary>
		/// Obtiene si un expediente contiene un cliente o no
		/// </summary>
		/// <param name="instancia">La instancia del expediente</param>
		/// <param name="numEmpresa">El numero de empresa del expediente</param>
		/// <param name="inumexp">El numero de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <param name="icodcli">El codigo de cliente a comprobar si se encuentra en el expediente</param>
		public bool expedienteContieneCliente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
		{
			// Without an explicit type, the check is made for tipoCliente.Cliente. The worker,
			// student and patient checks reuse this method with their own type.
			return expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
		}

		/// <summary>
		/// Obtiene si un expediente contiene un cliente o no
		/// </summary>
		/// <param name="instancia">La instancia del expediente</param>
		/// <param name="numEmpresa">El numero de empresa del expediente</param>
		/// <param name="inumexp">El numero de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <param name="icodcli">El codigo de cliente a comprobar si se encuentra en el expediente</param>
		/// <param name="tipoCliente">El tipo del cliente</param>
		public bool expedienteContieneCliente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
		{
			bool tieneCliente = false;
			try
			{
				tieneCliente = ExpedientesDao.contieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, tipoCliente);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}

			return tieneCliente;
		}

		/// <summary>
		/// Obtiene si un expediente contiene un trabajador o no
		/// </summary>
		/// <param name="instancia">La instancia del expediente</param>
		/// <param name="numEmpresa">El numero de empresa del expediente</param>
		/// <param name="inumexp">El numero de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <param name="icodcli">El codigo de cliente a comprobar si se encuentra en el expediente</param>
		public bool expedienteContieneTrabajador(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
		{
			return expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
		}

		/// <summary>
		/// Obtiene si un expediente contiene un alumno o no
		/// </summary>
		/// <param name="instancia">La instancia del expediente</param>
		/// <param name="numEmpresa">El numero de empresa del expediente</param>
		/// <param name="inumexp">El numero de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <param name="icodalumno">El codigo de cliente a comprobar si se encuentra en el expediente</param>
		public bool expedienteContieneAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int icodalumno)
		{
			return expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodalumno, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
		}

		/// <summary>
		/// Obtiene si un expediente contiene un paciente o no
		/// </summary>
		/// <param name="instancia">La instancia del expediente</param>
		/// <param name="numEmpresa">El numero de empresa del expediente</param>
		/// <param name="inumexp">El numero de expediente</param>
		/// <param name="iyear">El año del expediente</param>
		/// <param name="icodpaciente">El codigo de cliente a comprobar si se encuentra en el expediente</param>
		public bool expedienteContienePaciente(string instancia, int numEmpresa, int inumexp, int iyear, int icodpaciente)
		{
			return expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodpaciente, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
		}

		public bool EsAltaEstadoCurso(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli, string nuevoEstado, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente, int empresaEstados = -1)
		{
			// && short-circuits, so the DAO is queried only when the new state counts for the
			// course. The result is true only when the state counts and the person did not already
			// hold a counting state on that line.
			return EsEstadoCursoContable(instancia, nuevoEstado, tipoCliente, empresaEstados) &&
				!ExpedientesDao.personaConEstadoCursoContable(instancia, numEmpresa, inumexp, iyear, linea, icodcli, tipoCliente);
		}

		public int PlazasOcupadasCurso(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			try
			{
				// The four place counters differ only in the OpcionesPlaza value passed; Total
				// counts all occupants, and the others restrict the count to one kind of person.
				return ExpedientesDao.CalcularPlazasOcupadas(instancia, numEmpresa, inumexp, iyear, 
					Modelo.DAOs.ExpedientesDao.ExpedientesDaoEntityFramework.OpcionesPlaza.Total);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public int PlazasOcupadasCursoAlumnos(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			try
			{
				return ExpedientesDao.CalcularPlazasOcupadas(instancia, numEmpresa, inumexp, iyear, 
					Modelo.DAOs.ExpedientesDao.ExpedientesDaoEntityFramework.OpcionesPlaza.SoloAlumnos);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public int PlazasOcupadasCursoPacientes(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			try
			{
				return ExpedientesDao.CalcularPlazasOcupadas(instancia, numEmpresa, inumexp, iyear, 
					Modelo.DAOs.ExpedientesDao.ExpedientesDaoEntityFramework.OpcionesPlaza.SoloPacientes);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public int PlazasOcupadasCursoClientes(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			try
			{
				return ExpedientesDao.CalcularPlazasOcupadas(instancia, numEmpresa, inumexp, iyear, 
					Modelo.DAOs.ExpedientesDao.ExpedientesDaoEntityFramework.OpcionesPlaza.SoloClientes);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void hacerClientePrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
		{
			try
			{
				expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				// Only the principal field is written. icodcli is not added to the file's party
				// list here, and any previous principal is overwritten.
				expediente.codcliente = icodcli;
				ExpedientesDao.Update(instancia, numEmpresa, expediente);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void hacerAbogadoContrarioPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icodabogadocon)
		{
			try
			{
				expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				// The field is overwritten without comparing it to the previous value; the whole
				// loaded entity is saved back.
				expediente.codabocon = icodabogadocon;
				ExpedientesDao.Update(instancia, numEmpresa, expediente);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void hacerProcuradorContrarioPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icodprocuradorcon)
		{
			try
			{
				expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				expediente.codprocon = icodprocuradorcon;
				ExpedientesDao.Update(instancia, numEmpresa, expediente);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void hacerAbogadoPropioPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icodAbogadoPropio)
		{
			try
			{
				expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				expediente.codabopro = icodAbogadoPropio;
				ExpedientesDao.Update(instancia, numEmpresa, expediente);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void hacerProcuradorPropioPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icodProcuradorPrincipal)
		{
			try
			{
				expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
				expediente.codpropro = icodProcuradorPrincipal;
				ExpedientesDao.Update(instancia, numEmpresa, expediente);
			}
			catch (Exception ex)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
	}
}
