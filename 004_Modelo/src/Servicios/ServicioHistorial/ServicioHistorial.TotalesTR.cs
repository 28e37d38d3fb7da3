using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary> Coste de las actuaciones de tiempo realizadas del expediente (más el de sus tareas relacionadas) </summary>
        public decimal obtenerTotalCosteTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
        {
            return HistorialExpedientesDao.ObtenerTotalCosteTR(instancia, numEmpresa, inumexp, iyear, actuacionesRelacionadas);
        }

        /// <summary> Otros gastos (actuaciones de gasto) del expediente (más los de sus tareas relacionadas) </summary>
        public decimal obtenerTotalGastosTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
        {
            return HistorialExpedientesDao.obtenerTotalGastoTR(instancia, numEmpresa, inumexp, iyear, actuacionesRelacionadas);
        }

        /// <summary> Tiempo de las actuaciones de tiempo y gasto realizadas del cliente, con el filtro dado </summary>
        public int obtenerTotalTiempoTR(string instancia, int numEmpresa, int icodcli, SqlFilter filtro)
        {
            return HistorialClientesDao.obtenerTotalTiempoTR(instancia, numEmpresa, icodcli, filtro);
        }

        /// <summary> Coste de las actuaciones de tiempo realizadas del cliente, con el filtro dado </summary>
        public decimal obtenerTotalCosteTR(string instancia, int numEmpresa, int icodcli, SqlFilter filtro)
        {
            return TotalPrecioCosteCliente(instancia, numEmpresa, icodcli, filtro, IActuacion.TipoHistoTR.TiempoTR, true);
        }

        /// <summary> Otros gastos (actuaciones de gasto) del cliente, con el filtro dado </summary>
        public decimal obtenerTotalGastosTR(string instancia, int numEmpresa, int icodcli, SqlFilter filtro)
        {
            return TotalPrecioCosteCliente(instancia, numEmpresa, icodcli, filtro, IActuacion.TipoHistoTR.GastoTR, false);
        }

        private decimal TotalPrecioCosteCliente(string instancia, int numEmpresa, int icodcli, SqlFilter filtro, IActuacion.TipoHistoTR tipo, bool soloRealizadas)
        {
            string consulta = "SELECT SUM(preciocoste) AS total FROM segcli WHERE " + (soloRealizadas ? "acturealizada = 1 AND " : "") + "icodcli = @icodcli AND tipohistotr = @tipohistotr";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipohistotr", (int)tipo));
            if (filtro != null)
            {
                consulta += " AND " + filtro.CreateWhere();
                parametros.AddRange(filtro.CreateParams());
            }
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros);
            return tabla.Rows.Count > 0 ? FactoriaConexionSqlServer.getNullableDecimal(tabla.Rows[0]["total"]) ?? decimal.Zero : decimal.Zero;
        }
    }
}
