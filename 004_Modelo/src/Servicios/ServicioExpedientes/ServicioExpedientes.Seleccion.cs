using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Cruces con los alias que usan los filtros de la selección de fichas (Cli1, tipoexp, Subusu1).
        /// </summary>
        private const string JOINS_LISTA_SELECCION = " left join clientes Cli1 on e.codcliente = Cli1.icodcli " +
            " left join tipoexp tipoexp on e.itipoexp = tipoexp.codigo " +
            " left join subusu Subusu1 on e.codsubusu = Subusu1.icodsubusu ";

        private const string CAMPOS_LISTA_SELECCION = "Cli1.snombrecli as scliente, tipoexp.tipoexp as stipoexpediente, Subusu1.nombre as susuario, e.srefprocurador";

        /// <summary>
        /// Expedientes para la selección de fichas: filtro es una condición sobre los alias de la
        /// consulta; con subUsu mayor o igual que cero sólo los de ese usuario.
        /// </summary>
        public DataTable obtenerListaExpedientes(string instancia, int numEmpresa, List<int> filtroCentros, List<Parametro> parametros, string filtro, bool cargaLigeraExp,
            string camposAdicionales = null, int subUsu = -1, bool distinct = true, bool cargarDatosPerso = false)
        {
            parametros = parametros ?? new List<Parametro>();
            var condiciones = new List<string>();
            if (!string.IsNullOrWhiteSpace(filtro)) condiciones.Add("(" + filtro + ")");
            if (subUsu >= 0)
            {
                condiciones.Add("e.codsubusu = @codsubususeleccion");
                parametros.Add(new Parametro(DbType.Int32, "codsubususeleccion", subUsu));
            }
            string where = condiciones.Count > 0 ? " where " + string.Join(" and ", condiciones) : " where 1 = 1 ";
            where += FactoriaDAOs.CentrosDao.getWhereCentros("and", "e.idcentros", filtroCentros);
            string campos = CAMPOS_LISTA_SELECCION + (string.IsNullOrEmpty(camposAdicionales) ? "" : ", " + camposAdicionales);
            return ExpedientesDao.obtenerListaExpedientes(instancia, numEmpresa, JOINS_LISTA_SELECCION + where, parametros, campos, null, distinct, cargaLigeraExp);
        }

        public DataTable obtenerExpedientesPorNombreCliente(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string filtroAdicional)
        {
            return ExpedientesDao.obtenerExpedientesPorNombreCliente(instancia, numEmpresa, nombre, soloWeb, filtroCentros, cargaLigeraExp, null, filtroAdicional);
        }
    }
}
