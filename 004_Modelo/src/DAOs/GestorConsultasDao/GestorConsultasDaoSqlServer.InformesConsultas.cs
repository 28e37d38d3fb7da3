/*
 * Reads and writes the records that link a report (gestorcuadroinformes) to its queries, always
 * against the common-table connection picked by the instance name. Create, update, delete and
 * find-by-id pass the entity or id to GenericDao, while the two listing methods run parameterized
 * SQL through FactoriaConexionSqlServer; one maps the rows to entities and the other returns the
 * raw DataTable.
 */
namespace Modelo.DAOs.GestorConsultasDao{
	using System;
	using Modelo.DAOs.Factorias;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using Modelo.Entidades.Generic;

	public partial class GestorConsultasDaoSqlServer{

		public void CrearGestorcuadroinformesconsultas(string instancia,gestorcuadroinformesConsultas gestorcuadroinformesConsultas)
		{
			GenericDao.Crear<gestorcuadroinformesConsultas>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),gestorcuadroinformesConsultas,false);
		}

		public void ActualizarGestorcuadroinformesconsultas(string instancia,gestorcuadroinformesConsultas gestorcuadroinformesConsultas)
		{
			GenericDao.Actualizar<gestorcuadroinformesConsultas>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),gestorcuadroinformesConsultas);
		}

		public void EliminarGestorcuadroinformesconsultas(string instancia,int id)
		{
			GenericDao.Eliminar<gestorcuadroinformesConsultas>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),id);
		}

		public gestorcuadroinformesConsultas BuscarGestorcuadroinformesconsultas(string instancia,int id)
		{
			// Builds a single equality condition on the id column, so GetFirst gets at most the
			// one record with that key.
			SqlFilter filtro=new SqlFilter(OperadorLogico.AND);
			filtro.Add("id",TipoComparacion.EQ,id,DbType.Int32);
			return GenericDao.GetFirst<gestorcuadroinformesConsultas>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),filtro);
		}

        public List<gestorcuadroinformesConsultas> ObtenerConsultasEnvioInformes(string instancia,int idInforme)
        {
            // Left joins keep every link row of the report even when its query or panel row is
            // missing; NombreConsulta and NombrePestana are then null. Rows come back in the
            // report's stored orden sequence.
            string consulta = @"select GIC.id, GIC.idGestorCuadroInformes, GIC.idConsulta, c.nombre as NombreConsulta, 
								GC.nombre as NombrePestana, GIC.orden as orden from gestorcuadroinformesConsultas GIC
								left join consulta c on c.idconsulta = GIC.idconsulta 
								left join GestorCuadro GC on c.idcuadromandos = GC.id
								where GIC.idGestorCuadroInformes = @idinforme
								order by GIC.orden";
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32,"idinforme",(object)idInforme));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros,null);

			// Each row is turned into an entity by FromDataRow; a report with no linked queries
			// gives an empty list.
			List<gestorcuadroinformesConsultas> lista = tabla.Rows.Cast<DataRow>().Select(fila => gestorcuadroinformesConsultas.FromDataRow(fila)).ToList<gestorcuadroinformesConsultas>();

            return lista;
        }

		private static string ConsultaCuadroMandos= @"select id, nombre, ruta, publico, codOpe, orden
                                from gestorcuadro ";

		public System.Data.DataTable ObtenerIndicadoresCuadroMandos(string instancia, int codope)
        {
            // The inner join drops panels of this codope that have no query. orden is fixed at 0
            // because these rows come from no report ordering.
            string consulta = @" select c.idConsulta, c.nombre as NombreConsulta, GC.id as idConsulta, GC.nombre as NombrePestana, GC.id as idCuadro, 0 as orden
								from GestorCuadro GC inner join consulta c on GC.id = c.idCuadroMandos 
								where GC.codope = @codOpe ";

            List<Parametro> parametros = new List<Parametro>();
			// Unlike the report query, no DbType is passed for this parameter.
			parametros.Add(new Parametro("codope", (object)codope));

			DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros,null);

            return result;
        }




	}
}
