/*
 * Stores recetasMedicas rows and keeps their linked recetasXML record in step through the
 * RecetasXMLDaoSqlServer taken from FactoriaDAOs. Writes go through GenericDao. When asked,
 * creation and update also push the attached XML object, and lookup by id loads XML back when
 * id_recetaXML is positive. The other methods run raw SQL for a per-client listing, the highest
 * receta numero and a recetasXML row of a user that is not yet dispensed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.Auxiliar;
using Modelo.Configuracion;
using Modelo.Utilidades;

namespace Modelo.DAOs.RecetasMedicasDao
{
    public class RecetasMedicasDaoSqlServer
    {                   
        
        /// <summary>
        /// The XML record is updated, not inserted, and only when the receta already points at an
        /// XML id above zero. Its id is then copied into id_recetaXML before the insert, so the new
        /// row carries the XML record's id.
        /// </summary>
        public void crearRecetasmedicas(String instancia, int numEmpresa, recetasMedicas receta, bool actualizarXML = true)
        {

            if (receta?.XML != null && receta?.id_recetaXML > 0 && actualizarXML)
            {
                FactoriaDAOs.RecetasXMLDaoSqlServer.actualizarRecetasxml(instancia, numEmpresa, receta.XML);
                receta.id_recetaXML = receta.XML.id;
            }

            GenericDao.Crear<recetasMedicas>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), receta);

        }
        
        /// <summary>
        /// Unlike creation, the receta row is written first, then the XML only when actualizarXML
        /// is true, which is not the default.
        /// </summary>
        public void actualizarRecetasmedicas(String instancia, int numEmpresa, recetasMedicas receta, bool actualizarXML = false)
        {
            
            GenericDao.Actualizar<recetasMedicas>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), receta);
            if (actualizarXML && receta?.XML != null)
                FactoriaDAOs.RecetasXMLDaoSqlServer.actualizarRecetasxml(instancia, numEmpresa, receta.XML);
            
        }
        
        public void eliminarRecetasmedicas(String instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<recetasMedicas>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }
        
        public recetasMedicas buscarRecetaMedica(String instancia, int numEmpresa, int id) {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            recetasMedicas rec = GenericDao.GetFirst<recetasMedicas>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
            if (rec == null) return null;
            // A zero or negative id_recetaXML means no linked record, so no second query runs and
            // XML is not set here.
            if (rec.id_recetaXML > 0) rec.XML = FactoriaDAOs.RecetasXMLDaoSqlServer.buscarRecetasxml(instancia, numEmpresa, rec.id_recetaXML);
            return rec;
        }
        
        /// <summary>
        /// Left joins keep recetas that have no XML record or no matching subusu row, with those
        /// joined columns returned as null.
        /// </summary>
        public DataTable obtenerRecetasMedicasCliente(String instancia, int numEmpresa, int icodcli)
        {            
            SqlQuery sqlTiendas = new SqlQuery(@"select r.*, rXML.numerolote, rXML.numero as numReceta, rXML.cve, subusu.nombre
				from recetasMedicas r
				left join recetasXML rXML on r.id_recetaXML = rXML.id
				left join subusu on r.icodusu = subusu.icodsubusu 
				WHERE r.icodcli = @icodcli",
            new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli) });
            
            return GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlTiendas);
        }

        public int MaxNumeroReceta(string instancia, int numEmpresa)
        {
            SqlQuery sqlTiendas = new SqlQuery(@"select MAX(numero) as MaxNumero FROM recetasMedicas",
            new List<Parametro>());

            // MAX over an empty table still yields one row, holding NULL. DBNull concatenated with
            // "" gives an empty string, TryParse fails and 1 is returned. If the highest numero is
            // 7, the method returns 7.
            DataRow fila = GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlTiendas).Rows[0];
            int num = -1;
            if (int.TryParse(fila["MaxNumero"] + "", out num)) return num; else return 1;

        }

       

        /// <summary>
        /// TOP 1 limits the result to at most one row, so the count check tells found from not
        /// found. A null dispensada counts as not dispensed, the same as 0.
        /// </summary>
        public recetasXML obtenerRecetasXMLDisponible(String instancia, int numEmpresa, int icodusu) {

            SqlQuery sqlTiendas = new SqlQuery(@"SELECT TOP 1 *
				FROM recetasXML r
				WHERE r.iusuario = @iusuario and (dispensada = 0 or dispensada is null)",
           new List<Parametro> { new Parametro(DbType.Int32, "iusuario", icodusu) });

            DataTable table = GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlTiendas);
            if (table.Rows.Count == 1) return recetasXML.fromDataRow(table.Rows[0]);
            return null;
        }

        public void actualizarRecetasXML(String instancia, int numEmpresa, int idRecetaXML, Modelo.Entidades.Generic.recetasXML receta)
        {
            
            GenericDao.Actualizar<recetasXML>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), receta);
         
        }

    }
}
