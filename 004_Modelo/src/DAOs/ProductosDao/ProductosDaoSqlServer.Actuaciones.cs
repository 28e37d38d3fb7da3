/*
 * Adds and removes rows of BonosOporPredefActu, which links a predefined opportunity (column
 * icodopor) to its predefined actions (icodactu), in the company database chosen by instancia and
 * numEmpresa. Each method is a single parameterized write with no prior read.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.ProductosDao
{
    public partial class ProductosDaoSqlServer
    {
        /// <summary>
        /// Vincula la actuación predefinida a la oportunidad predefinida (BonosOporPredefActu).
        /// </summary>
        public void crearActuacionVinculada(string instancia, int numEmpresa, int icodproducto, int icodactu)
        {
            // The icodproducto argument is written to the icodopor column, and the pair is
            // inserted without first checking whether it already exists.
            string sql = "INSERT INTO BonosOporPredefActu (icodopor, icodactu) VALUES (@icodopor, @icodactu)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodproducto));
            parametros.Add(new Parametro(DbType.Int32, "icodactu", icodactu));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Quita la actuación predefinida de la oportunidad predefinida; con icodactu nulo, todas.
        /// </summary>
        public void eliminarActuacionesVinculadas(string instancia, int numEmpresa, int icodproducto, int? icodactu = null)
        {
            // The icodactu condition and its parameter are added under the same test, so the SQL
            // never names a missing parameter; with icodactu null every action of the opportunity
            // is removed, e.g. icodproducto 7 alone deletes all rows with icodopor 7.
            string sql = "DELETE FROM BonosOporPredefActu WHERE icodopor = @icodopor" + (icodactu != null ? " AND icodactu = @icodactu" : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodproducto));
            if (icodactu != null)
                parametros.Add(new Parametro(DbType.Int32, "icodactu", icodactu.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
