/*
 * Reads and writes rows of the recetasAdjuntos table, either one row by its own id or all rows
 * sharing an id_receta. Every method resolves its connection from instancia and numEmpresa on each
 * call. It then hands that connection to GenericDao or FactoriaConexionSqlServer. The class keeps
 * no fields, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo.Entidades.Generic;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.Auxiliar;
using Modelo.Configuracion;

namespace Modelo.DAOs.RecetasAdjuntosDao
{
    public class RecetasAdjuntosDaoSqlServer
    {

        
        
        /// <summary>
        /// Inserts the whole entity through GenericDao, which maps recetasAdjuntos to its table, on
        /// the company connection.
        /// </summary>
        public void crear(String instancia, int numEmpresa, recetasAdjuntos recetasadjuntos)
        {
            
            GenericDao.Crear<recetasAdjuntos>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), recetasadjuntos);
             
        }

        public void actualizar(String instancia, int numEmpresa, recetasAdjuntos recetasadjuntos)
        {
            
            GenericDao.Actualizar<recetasAdjuntos>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), recetasadjuntos);
  
        }

        /// <summary>
        /// Removes a single attachment by its own id, unlike eliminarAdjuntosDeReceta, which clears
        /// every attachment of a receta.
        /// </summary>
        public void eliminar(String instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<recetasAdjuntos>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
            
        }

        /// <summary>
        /// Deletes every row whose id_receta matches in one parameterized statement; when none
        /// match, nothing changes.
        /// </summary>
        public void eliminarAdjuntosDeReceta(String instancia, int numEmpresa, int idReceta)
        {
            string sql = @"DELETE FROM recetasAdjuntos where id_receta = @idReceta";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, new List<Parametro>() { new Parametro(DbType.Int32, "idReceta", idReceta) });
        }

        /// <summary>
        /// Filters on the row's own id and returns the first match, or null when no row has that
        /// id.
        /// </summary>
        public recetasAdjuntos buscar(String instancia,int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            recetasAdjuntos lm = GenericDao.GetFirst<recetasAdjuntos>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
            if (lm == null)
                return null;            
            return lm;            
        }

        /// <summary>
        /// Here id is an id_receta value, not an attachment id; the result lists all matching rows
        /// as entities.
        /// </summary>
        public List<recetasAdjuntos> buscarAdjuntosReceta(String instancia, int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id_receta", TipoComparacion.EQ, id, DbType.Int32);
            List<recetasAdjuntos> adjuntos = GenericDao.GetList<recetasAdjuntos>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
            return adjuntos;
        }

        /// <summary>
        /// Same rows as buscarAdjuntosReceta, but returned as an untyped DataTable with every
        /// column of the table.
        /// </summary>
        public System.Data.DataTable buscarAdjuntosRecetaDT(String instancia, int numEmpresa, int id)
        {
            SqlQuery sqlAlmacen = new SqlQuery(@"select *
				from recetasAdjuntos
				WHERE id_receta = @id",
            new List<Parametro> { new Parametro(DbType.Int32, "id", id) });

            return GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlAlmacen);
        }
        
    }
}
