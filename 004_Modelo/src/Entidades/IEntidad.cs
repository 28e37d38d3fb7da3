/*
 * Implementers return a DbDataAdapter, or a single DataRow, for an instancia and numEmpresa
 * narrowed by a SqlFilter; one overload also limits the result to the given campos.
 */
using Modelo.DAOs.Factorias;
using System.Data;
using System.Data.Common;

namespace Modelo.Entidades
{
    public interface IEntidad
    {
        DbDataAdapter GetDataAdapter(string instancia, int numEmpresa, SqlFilter filtro);
        DbDataAdapter GetDataAdapter(string instancia, int numEmpresa, string[] campos, SqlFilter filtro);
        DataRow GetRow(string instancia, int numEmpresa, SqlFilter filtro);
    }
}
