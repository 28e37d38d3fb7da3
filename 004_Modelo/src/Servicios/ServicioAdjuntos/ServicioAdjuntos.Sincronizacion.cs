/*
 * Two direct SQL lookups that report which attachment paths are already registered, so a folder
 * sync knows what is left to import. The first checks candidate paths against every client and
 * expediente in the company. The second matches file names within a single ficha. Both read the
 * company connection string from ObtenerConfiguracion and pass all values as parameters.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// De las rutas relativas recibidas (con las comillas dobladas para DataTable.Select), devuelve las que no están dadas de alta
        /// como adjunto de ningún cliente ni expediente (cliadjun / expadjun), es decir, las que se pueden importar.
        /// </summary>
        public List<string> comprobarRutaRelativaEnTodasFichas(string instancia, int numEmpresa, List<string> rutas)
        {
            List<string> libres = new List<string>();
            // Null or empty input returns an empty list without opening a connection.
            if (rutas == null || rutas.Count == 0) return libres;

            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            HashSet<string> existentes = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            // Paths are unescaped, deduplicated and split into blocks of 500, with one query per
            // block. Example: 1200 distinct paths give blocks of 500, 500 and 200.
            foreach (string[] bloque in rutas.Select(r => r.Replace("''", "'")).Distinct().Select((r, i) => new { r, i }).GroupBy(x => x.i / 500).Select(g => g.Select(x => x.r).ToArray()))
            {
                List<Parametro> parametros = new List<Parametro>();
                for (int i = 0; i < bloque.Length; i++)
                    parametros.Add(new Parametro(DbType.String, "r" + i, bloque[i]));
                // The same @r names appear in both halves of the UNION, so each block binds only
                // as many parameters as it has paths.
                string lista = string.Join(", ", Enumerable.Range(0, bloque.Length).Select(i => "@r" + i));
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion,
                    "SELECT imagen AS ruta FROM cliadjun WHERE imagen IN (" + lista + ") UNION SELECT imagen FROM expadjun WHERE imagen IN (" + lista + ")", parametros);
                foreach (DataRow fila in tabla.Rows)
                    if (fila["ruta"] != System.DBNull.Value) existentes.Add((string)fila["ruta"]);
            }
            // The result keeps the caller's escaped strings, their order and any repeats, and the
            // matching ignores case.
            foreach (string ruta in rutas)
                if (!existentes.Contains(ruta.Replace("''", "'"))) libres.Add(ruta);
            return libres;
        }

        /// <summary>
        /// Rutas relativas de los adjuntos de la ficha (cliente: iyear 0 o null; expediente: inumexp/iyear) cuyo nombre de fichero
        /// está entre los indicados.
        /// </summary>
        public List<string> comprobarNombreArchivoEnFicha(string instancia, int numEmpresa, int icodigo, int? iyear, List<string> nombresArchivo)
        {
            List<string> rutas = new List<string>();
            if (nombresArchivo == null || nombresArchivo.Count == 0) return rutas;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", icodigo));
            string sql;
            // A null or 0 year selects client attachments by icodcli; any other year selects
            // expediente attachments by inumexp and iyear.
            if ((iyear ?? 0) == 0)
                sql = "SELECT imagen AS ruta FROM cliadjun WHERE icodcli = @codigo";
            else
            {
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear.Value));
                sql = "SELECT imagen AS ruta FROM expadjun WHERE inumexp = @codigo AND iyear = @iyear";
            }
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            HashSet<string> nombres = new HashSet<string>(nombresArchivo, System.StringComparer.OrdinalIgnoreCase);
            foreach (DataRow fila in tabla.Rows)
            {
                string ruta = fila["ruta"] as string;
                // Only the file-name part of the stored path is compared, ignoring case, so
                // "docs/Contrato.PDF" matches "contrato.pdf".
                if (!string.IsNullOrEmpty(ruta) && nombres.Contains(Path.GetFileName(ruta)))
                    rutas.Add(ruta);
            }
            return rutas;
        }
    }
}
