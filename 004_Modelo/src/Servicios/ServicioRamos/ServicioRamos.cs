/*
 * Passes calls straight through to DAOs for ramo data: the cobros of a policy vencimiento, and
 * lists of combo values kept per ramo and field name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.ComboValoresRamosDao;

namespace Modelo.Servicios.ServicioRamos
{
    /// <summary>
    /// Servicio de ramos.
    /// </summary>
    public class ServicioRamos
    {
        /// <summary>
        /// This DAO is created with new for each service object, while the cobros DAO below comes
        /// from FactoriaDAOs.
        /// </summary>
        ComboValoresRamosDaoSqlServer ComboValoresRamosDao = new ComboValoresRamosDaoSqlServer();

        /// <summary>
        /// Los cobros (recibos) de un vencimiento de póliza.
        /// </summary>
        public DataTable obtenerCobrosPolizaVencimientos(string instancia, int numEmpresa, int idVencimiento)
        {
            // Searches cobros where the Int32 column "idcliven" equals idVencimiento.
            return Factorias.FactoriaDAOs.CobrosPolizasDaoSqlServer.buscarCobrospolizavenPorCampo(instancia, numEmpresa, DbType.Int32, "idcliven", idVencimiento);
        }

        public DataTable obtenerDatosComboValoresRamos(string instancia, int idRamo, string campo)
        {
            return ComboValoresRamosDao.obtenerDatosComboValoresRamos(instancia, idRamo, campo);
        }

        public List<string> obtenerComboValoresRamos(string instancia, int idRamo, string campo, bool ordenadoAlfabeticamente)
        {
            // Keeps only the "valor" column, in the order the DAO returns; a DBNull value becomes
            // null in the list.
            return ComboValoresRamosDao.obtenerDatosComboValoresRamos(instancia, idRamo, campo, ordenadoAlfabeticamente).AsEnumerable().Select(f => f.Field<string>("valor")).ToList();
        }

        public void crearComboValoresRamos(string instancia, int idRamo, string campo, string valor)
        {
            ComboValoresRamosDao.crearComboValoresRamos(instancia, idRamo, campo, valor);
        }

        /// <summary>
        /// Updates and deletes address a single value by its row id rather than by ramo and field.
        /// </summary>
        public void actualizarComboValoresRamos(string instancia, int id, string valor)
        {
            ComboValoresRamosDao.actualizarComboValoresRamos(instancia, id, valor);
        }

        public void eliminarComboValoresRamos(string instancia, int id)
        {
            ComboValoresRamosDao.eliminarComboValoresRamos(instancia, id);
        }
    }
}
