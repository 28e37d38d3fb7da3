/*
 * Two readers over the company database. Each takes its connection from the instance and company
 * in PropiedadesLexnet, and ServicioDatos' row mappers turn each row into an entity.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Lexnet.Entidades;

namespace Modelo.Lexnet.Servicios
{
    public partial class ServicioDatos
    {
        public List<LexnetSujetos> obtenerSujetosPartido(PropiedadesLexnet propiedades, string partidoJudicial)
        {
            // Selects only active subjects whose partidoJudicial equals the given value, which is
            // passed as a parameter rather than placed in the SQL text.
            string sql = "SELECT * FROM LexnetSujetos WHERE activo = 1 AND partidoJudicial = @partidoJudicial";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "partidoJudicial", partidoJudicial));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

            List<LexnetSujetos> sujetos = new List<LexnetSujetos>();
            // No matching rows give an empty list, never null.
            foreach (DataRow fila in tabla.Rows)
                sujetos.Add(crearInstanciaSujeto(fila));
            return sujetos;
        }

        public List<LexnetTipoProcedimiento> obtenerTiposProcedimiento(PropiedadesLexnet propiedades)
        {
            // Returns every procedure type, sorted by codigo in the database.
            string consulta = "SELECT * FROM LexnetTiposProcedimiento ORDER BY codigo";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta);

            List<LexnetTipoProcedimiento> tipos = new List<LexnetTipoProcedimiento>();
            foreach (DataRow fila in tabla.Rows)
                tipos.Add(getLexnettiposprocedimientoFromDataRow(fila));
            return tipos;
        }
    }
}
