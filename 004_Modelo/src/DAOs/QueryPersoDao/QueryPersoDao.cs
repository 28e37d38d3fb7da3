/*
 * Looks up queryperso records for a form name through the inherited FindWhere, passing "id" as its
 * last argument. It returns either every record of the form or the first one that also matches a
 * label.
 */
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.QueryPersoDao
{
    public class QueryPersoDao : DAO<queryperso>
    {
        public queryperso FindFirst(string instancia, int numEmpresa, string frmname, string etiqueta)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("frmname", TipoComparacion.EQ, frmname, DbType.String);
            filtro.Add("etiqueta", TipoComparacion.EQ, etiqueta, DbType.String);
            // Both conditions are joined with AND, and FirstOrDefault yields null when no record
            // matches the form name and label together.
            return FindWhere(instancia, numEmpresa, filtro, "id").FirstOrDefault();
        }

        public queryperso[] obtenerCamposFormulario(string instancia, int numEmpresa, string frmname)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("frmname", TipoComparacion.EQ, frmname, DbType.String);
            return FindWhere(instancia, numEmpresa, filtro, "id");
        }
    }
}
