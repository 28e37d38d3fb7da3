/*
 * Wraps data access for formulariosclientes records. Each method resolves a per-company connection
 * from instancia and numEmpresa, then hands either the entity or an AND-combined SqlFilter to
 * GenericDao. GenericDao then creates, updates, deletes or queries the records, so this class
 * holds no state and builds no SQL of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Attributes;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using Modelo.Entidades;

namespace Modelo.DAOs.FormulariosClientesDao
{
    public class FormulariosClientesDaoSqlServer
    {
        public void crearFormulariosclientes(string instancia, int numEmpresa, formulariosclientes formulariosclientes)
		{
			GenericDao.Crear<formulariosclientes>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), formulariosclientes);
		}
		public void actualizarFormulariosclientes(string instancia, int numEmpresa, formulariosclientes formulariosclientes)
		{
			GenericDao.Actualizar<formulariosclientes>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), formulariosclientes);
		}
		/// <summary>
		/// Only the integer key is passed, so GenericDao must locate the row from the key alone.
		/// </summary>
		public void eliminarFormulariosclientes(string instancia, int numEmpresa, int id)
		{
			GenericDao.Eliminar<formulariosclientes>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
		}
		public formulariosclientes buscarFormulariosclientes(string instancia, int numEmpresa, int id)
		{
			// The filter holds a single equality condition on the id column, so the AND operator
			// has nothing to combine here.
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
			return GenericDao.GetFirst<formulariosclientes>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}
		public List<formulariosclientes> buscarFormulariosclientesTipoBD(string instancia, int numEmpresa, int tipobd, bool? visible = null)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("tipobd", TipoComparacion.EQ, tipobd, DbType.Int32);
			// The visible condition is added only when a value is supplied, so a null visible
			// returns every row of that tipobd whatever its visible flag; true or false adds a
			// second ANDed equality.
			if(visible != null) filtro.Add("visible", TipoComparacion.EQ, visible.Value, DbType.Boolean);
            return GenericDao.GetList<formulariosclientes>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}
		/// <summary>
		/// Applies the same tipobd filter as the list version but has no visible option, and
		/// returns raw rows as a DataTable instead of mapped entities.
		/// </summary>
		public DataTable buscarFormulariosclientesTipoBDDataTable(string instancia, int numEmpresa, int tipobd)
		{
			SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
			filtro.Add("tipobd", TipoComparacion.EQ, tipobd, DbType.Int32);
			return GenericDao.GetDataTable<formulariosclientes>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
		}
    }
}
