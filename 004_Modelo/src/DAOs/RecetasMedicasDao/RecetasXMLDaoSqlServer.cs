/*
 * Provides create, update, delete and lookup by id for the recetasXML table. Each operation
 * delegates to GenericDao on a connection chosen from instancia and numEmpresa.
 * RecetasMedicasDaoSqlServer calls actualizarRecetasxml and buscarRecetasxml to keep the XML
 * linked to a receta in step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Modelo.Entidades.Generic;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.Auxiliar;
using Modelo.Configuracion;

namespace Modelo.DAOs.RecetasMedicasDao
{
    public class RecetasXMLDaoSqlServer
    {
        
        
        public void crearRecetasxml(String instancia, int numEmpresa, recetasXML recetasXML)
        {
            
            GenericDao.Crear<recetasXML>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), recetasXML);
             
        }

        public void actualizarRecetasxml(String instancia, int numEmpresa, recetasXML recetasXML)
        {
            
            GenericDao.Actualizar<recetasXML>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), recetasXML);
  
        }

        public void eliminarRecetasxml(String instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<recetasXML>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
            
        }

        /// <summary>
        /// Filters on id alone and returns the first match, or null when no row has that id.
        /// </summary>
        public recetasXML buscarRecetasxml(String instancia,int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            recetasXML lm = GenericDao.GetFirst<recetasXML>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
            if (lm == null)
                return null;            
            return lm;            
        }
                    
    }
}
