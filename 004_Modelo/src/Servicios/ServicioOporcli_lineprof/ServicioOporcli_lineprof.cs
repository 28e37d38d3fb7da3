using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Servicios.ServicioOporcli_lineprof
{
    /// <summary>
    /// Enlaces de las tareas con las líneas de los documentos con que se facturan por partes
    /// (cobroParcialOporcli); una proforma se enlaza con la serie de origen de su tipo.
    /// </summary>
    public class ServicioOporcli_lineprof
    {
        public bool EsOprocli_lineProfProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            string sql = "SELECT COUNT(*) FROM cobroParcialOporcli WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND serie = @serie";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.obtenerOrigenFact((ClaseCuenta)tipoprof)));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }
    }
}
