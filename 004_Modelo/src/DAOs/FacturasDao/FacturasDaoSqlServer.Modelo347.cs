/*
 * Produces the lists of operations with third parties for a date range. Issued invoices are
 * grouped by the client NIF stored on each invoice; received ones are grouped by the NIF on the
 * linked clientes record. Both apply the same optional user filter and the same threshold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Operaciones con terceros (modelo 347) de las facturas emitidas entre desde y hasta: una
        /// fila por NIF de cliente (nif, nombre, numfacturas, importe) cuyo total supera importe.
        /// subusu como en los libros: null todos, negativo los de codsubusu menor que 1.
        /// </summary>
        public DataTable obtenerLibroModelo347Emitida(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, decimal importe)
        {
            string consulta = @"select f.nifcli as nif, max(f.nombrecli) as nombre, count(*) as numfacturas, sum(isnull(f.TotalEuro,0)) as importe
								from facturas f where f.fecha >= @desde and f.fecha <= @hasta";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.DateTime, "desde", desde));
            lstParametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
            lstParametros.Add(new Parametro(DbType.Decimal, "importe", importe));
            // For example, subusu 3 adds codsubusu = 3, subusu -1 keeps only codsubusu below 1,
            // and null applies no user filter.
            if (subusu != null)
            {
                if (subusu >= 0)
                {
                    consulta = consulta + " and f.codsubusu = @subusu ";
                    lstParametros.Add(new Parametro(DbType.Int32, "subusu", subusu.Value));
                }
                else
                {
                    consulta = consulta + " and f.codsubusu < 1 ";
                }
            }
            // The threshold is strict. With importe 3000, a NIF with 1800 + 1500 = 3300 is listed
            // with numfacturas 2, while one totalling exactly 3000 is not. nombre is the largest
            // nombrecli among that NIF's invoices.
            consulta = consulta + " group by f.nifcli having sum(isnull(f.TotalEuro,0)) > @importe order by nombre";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
        }

        /// <summary>
        /// Lo mismo para las facturas recibidas (contagastos), con el NIF del proveedor de la ficha.
        /// </summary>
        public DataTable obtenerLibroModelo347Recibida(string instancia, int numEmpresa, DateTime desde, DateTime hasta, int? subusu, decimal importe)
        {
            // The left join keeps records that have no matching client. Their nif is null, so they
            // are grouped together in one row, and isnull falls back to g.nombre for the name.
            string consulta = @"select c.snifcli as nif, max(isnull(c.snombrecli, g.nombre)) as nombre, count(*) as numfacturas, sum(isnull(g.total,0)) as importe
								from contagastos g left join clientes c on g.icodcli = c.icodcli
								where g.fecha >= @desde and g.fecha <= @hasta";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.DateTime, "desde", desde));
            lstParametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
            lstParametros.Add(new Parametro(DbType.Decimal, "importe", importe));
            if (subusu != null)
            {
                if (subusu >= 0)
                {
                    consulta = consulta + " and g.codsubusu = @subusu ";
                    lstParametros.Add(new Parametro(DbType.Int32, "subusu", subusu.Value));
                }
                else
                {
                    consulta = consulta + " and g.codsubusu < 1 ";
                }
            }
            // Sums g.total against the same strict > @importe threshold, ordered by name.
            consulta = consulta + " group by c.snifcli having sum(isnull(g.total,0)) > @importe order by nombre";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);
        }
    }
}
