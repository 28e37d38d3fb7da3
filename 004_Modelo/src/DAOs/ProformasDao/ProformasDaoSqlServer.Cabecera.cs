/*
 * Reads and writes the header rows of table proforma, keyed by yearfact, inumfactura, codsubusu
 * and tipoprof, in the company database resolved from instancia and numEmpresa. Insert and update
 * build their column lists from crearParametrosProforma, so the SQL and its parameters always name
 * the same columns. Because the key may change on update, actualizarProforma takes the old key,
 * and actualizarTablasRelacionadasProforma then moves the dependent rows from the old key to the
 * new one. The listing methods assemble optional filter fragments with matching parameters and
 * pass them to AuxObtenerListaProformas, which appends its own fixed parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;

namespace Modelo.DAOs.ProformasDao
{
    /// <summary>
    /// Cabecera de las proformas (tabla proforma; clave yearfact, inumfactura, codsubusu y tipoprof):
    /// alta, modificación, borrado, búsqueda y listados.
    /// </summary>
    public partial class ProformasDaoSqlServer
    {
        /// <summary>
        /// SQL Server error number raised when an insert breaks a primary key or unique constraint;
        /// crearProforma turns it into a false result.
        /// </summary>
        const int PRIMARY_KEY_VIOLATION = 2627;

        /// <summary>
        /// Maps a whole proforma row onto a new proforma through GenericEntityHelper;
        /// buscarProforma calls it on the first result row.
        /// </summary>
        private proforma parsearLineaProforma(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow(fila, new proforma());
        }

        /// <summary>
        /// Línea de la proforma (sin número) con los datos de la cuenta del expediente.
        /// </summary>
        private lineprof obtenerLineaProformaDeCuentaExpediente(cuenexpe cuenta, proforma proforma)
        {
            // The line gets the proforma's four key values so it belongs to that proforma; its
            // line number is not set here.
            lineprof lineaProforma = new lineprof();
            lineaProforma.yearfact = proforma.yearfact;
            lineaProforma.inumfactura = proforma.inumfactura;
            lineaProforma.codsubusu = proforma.codsubusu;
            lineaProforma.tipoprof = proforma.tipoprof;
            // Account data is filled in after the key, and Origen is assigned last, so the
            // returned line always carries the proforma's origen.
            ILinefact.cubrirLinefactConDatosDeCuenta(lineaProforma, cuenta);
            lineaProforma.Origen = proforma.origen;
            return lineaProforma;
        }

        /// <summary>
        /// Inserta la proforma con todas las columnas de crearParametrosProforma. Devuelve false si
        /// la clave ya existe.
        /// </summary>
        public bool crearProforma(string instancia, int numEmpresa, proforma proforma)
        {
            List<Parametro> parametros = crearParametrosProforma(proforma);
            // Column names and @placeholders come from the same list in the same order, so they
            // always pair up, e.g. parameters yearfact and inumfactura give INSERT INTO proforma
            // (yearfact, inumfactura) VALUES (@yearfact, @inumfactura).
            string consulta = "INSERT INTO proforma (" + string.Join(", ", parametros.Select(p => p.nombre)) + ") VALUES (" +
                string.Join(", ", parametros.Select(p => "@" + p.nombre)) + ")";
            try
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }
            catch (SqlException ex)
            {
                // A duplicate key becomes a false result; any other SqlException is rethrown with
                // its original stack trace by the bare throw.
                if (ex.Number == PRIMARY_KEY_VIOLATION)
                    return false;
                throw;
            }
            return true;
        }

        /// <summary>
        /// Actualiza todas las columnas de la proforma guardada con la clave antigua (la clave puede
        /// cambiar). Devuelve las filas actualizadas.
        /// </summary>
        public int actualizarProforma(string instancia, int numEmpresa, int old_yearfact, int old_inumfactura, int old_codsubusu, int old_tipoprof, proforma proforma)
        {
            List<Parametro> parametros = crearParametrosProforma(proforma);
            // The SET list is built before the old_ parameters are added, so only the proforma's
            // own columns are assigned; adding them earlier would also turn old_yearfact and the
            // rest into SET assignments.
            string consulta = "UPDATE proforma SET " + string.Join(", ", parametros.Select(p => p.nombre + " = @" + p.nombre)) +
                " WHERE yearfact = @old_yearfact AND inumfactura = @old_inumfactura AND codsubusu = @old_codsubusu AND tipoprof = @old_tipoprof";
            parametros.Add(new Parametro(DbType.Int32, "old_yearfact", old_yearfact));
            parametros.Add(new Parametro(DbType.Int32, "old_inumfactura", old_inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "old_codsubusu", old_codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "old_tipoprof", old_tipoprof));
            // Returns the affected row count, so 0 means no proforma had the old key.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// The proforma's current key is also passed as the old key, so this overload updates in
        /// place and cannot move a proforma to a new key.
        /// </summary>
        public int actualizarProforma(string instancia, int numEmpresa, proforma proforma)
        {
            return actualizarProforma(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof, proforma);
        }

        /// <summary>
        /// The argument order here is inumfactura then yearfact, unlike the other methods; no row
        /// count is returned.
        /// </summary>
        public void eliminarProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            string consulta = "DELETE proforma WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND tipoprof = @tipoprof";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public DataTable buscarProformaDataTable(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            string consulta = "SELECT * FROM proforma WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND codsubusu = @codsubusu AND tipoprof = @tipoprof";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// La proforma con esa clave, o null si no existe.
        /// </summary>
        public proforma buscarProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
        {
            DataTable tabla = buscarProformaDataTable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            // An empty table means no proforma has this key; otherwise only the first row is
            // mapped.
            if (tabla.Rows.Count == 0)
                return null;
            return parsearLineaProforma(tabla.Rows[0]);
        }

        /// <summary>
        /// True si ya hay una proforma de ese tipo con ese año y número, de cualquier usuario.
        /// </summary>
        public bool existeNúmeroProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int tipoprof)
        {
            // codsubusu is left out of the filter, so a number taken by any user counts as used.
            string consulta = "SELECT COUNT(*) FROM proforma WHERE yearfact = @yearfact AND inumfactura = @inumfactura AND tipoprof = @tipoprof";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            object numero = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // The COUNT(*) result is converted with Convert.ToInt32, and any value above zero
            // means the number exists.
            return Convert.ToInt32(numero) > 0;
        }

        /// <summary>
        /// Proformas de cliente (origen 'cli') de la clase indicada. Cada filtro opcional añade su
        /// condición y su parámetro; icodcli null lista las de todos los clientes.
        /// </summary>
        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int? icodcli, int? filtrarAno, Servicios.ServicioFacturacion.ClaseCuenta clase,
            int? filtroUsuario, List<int> filtroCentros, bool camposPrevCobros)
        {
            // Each filter adds its condition here and its parameter below under the same test,
            // keeping SQL and parameters in step; e.g. icodcli 5 and filtroUsuario 3 with no year
            // give two conditions and two parameters. The client code is compared with P.inumexp,
            // the same column the clientes join uses.
            string where = (icodcli.HasValue ? " and P.inumexp = @icodcli " : "") + (filtrarAno.HasValue ? " and P.yearfact = @yearfact " : "") +
                (filtroUsuario.HasValue ? " and P.codsubusu = @codsubusu " : "");
            List<Parametro> parametros = new List<Parametro>();
            if (icodcli.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            if (filtrarAno.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "yearfact", filtrarAno));
            if (filtroUsuario.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", filtroUsuario));
            // The account class is cast to int and used as tipoprof, and the origin is fixed to
            // 'cli'.
            return AuxObtenerListaProformas(instancia, numEmpresa, (int)clase, "cli", where, parametros, filtroCentros, camposPrevCobros);
        }

        /// <summary>
        /// Todas las proformas de cliente del cliente, de cualquier clase.
        /// </summary>
        public DataTable ObtenerListaProformasCliente(string instancia, int numEmpresa, int icodcli)
        {
            // Newest first: year, then number, then user, all descending.
            string consulta = "SELECT * FROM proforma WHERE origen = 'cli' AND inumexp = @icodcli ORDER BY yearfact DESC, inumfactura DESC, codsubusu DESC";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Listado de proformas (alias P) de un tipo y origen, con el usuario, el número de adjuntos y,
        /// con camposPrevCobros, lo pendiente de cobro. filtro empieza por " and " y sus parámetros van
        /// en parametros.
        /// </summary>
        private DataTable AuxObtenerListaProformas(string instancia, int numEmpresa, int tipoprof, string origen, string filtro, List<Parametro> parametros,
            List<int> filtroCentros, bool camposPrevCobros)
        {
            // The centre condition refers to alias x, which exists only through the clientes or
            // expedien join added below.
            string condicionCentros = Modelo.Factorias.FactoriaDAOs.CentrosDao.getWhereCentros("AND", "x.idcentros", filtroCentros);

            // The x join (clientes for 'cli', expedien otherwise) is added only when a centre
            // condition or the collection fields need it, and descripcion_exp_cli reads from it;
            // attachments are counted per proforma year, number and user for this type's
            // attachment origin; with camposPrevCobros, pc_prox gives the earliest date among
            // uncollected prevcobros rows with factura = 2, and totalpendientecobro is TotalEuro
            // minus totacuenta with nulls as 0, e.g. 500 and 200 give 300; related file numbers of
            // 0 or null come back as null.
            string sql = " SELECT P.yearfact, P.inumfactura, P.codsubusu, P.tipoprof, usu.nombre as USUARIO, P.fecha, P.TotalEuro, P.totacuenta, " +
                "   P.fechacobro, P.fracobrada, P.tipologia1, P.tipologia2, P.tipologia3, P.totalivaeuro, P.totalirpfeuro, P.totalhonoeuro, " +
                "   P.totalsuplidoseuro, P.totalprovisioneseuro, P.backcolor, P.TotalDctoEuro, " +
                "   (Coalesce(P.totalderechoseuro,0) - Coalesce(P.TotalDctoEuro,0)) as baseimpeuro, P.estado, P.facturada, " +
                "   P.inumfacturada, P.yearfacturada, P.codsubusufacturada, P.seriefacturada, " +
                (camposPrevCobros ? (origen == "cli" ? " x.snombrecli as descripcion_exp_cli, " : " x.descripcion as descripcion_exp_cli, ") : "") +
                "   P.formapago, P.nombrecli, P.nifcli, P.inumexp, P.iyear, adj.numadj, " +
                "   CASE WHEN ISNULL(P.inumexprelacionado,0) > 0 THEN P.inumexprelacionado ELSE null END AS inumexprelacionado, " +
                "   CASE WHEN ISNULL(P.iyearrelacionado,0) > 0 THEN P.iyearrelacionado ELSE null END AS iyearrelacionado, " +
                "   e.expediente as inumexpediente, coalesce(e.descripcion,'') expedienterelacionado " +
                (camposPrevCobros ? " , isnull(P.TotalEuro,0) - isnull(P.totacuenta,0) as totalpendientecobro, pc_prox.fechasiguientecobro, P.origen " : "") +
                " FROM proforma P " +
                " LEFT JOIN subusu usu on P.codsubusu = usu.icodsubusu " +
                (string.IsNullOrEmpty(condicionCentros) && !camposPrevCobros ? "" : (origen == "cli"
                    ? " LEFT JOIN clientes x on P.inumexp = x.icodcli "
                    : " LEFT JOIN expedien x on P.inumexp = x.inumexp and P.iyear = x.iyear ")) +
                " LEFT JOIN (SELECT numfacturaor, yearfactor, codsubusuor, COUNT(*) as numadj FROM " + (origen == "cli" ? "cliadjun" : "expadjun") +
                "   WHERE origen = @origenadjunto and numfacturaor is not null and yearfactor is not null and codsubusuor is not null " +
                "   GROUP BY numfacturaor, yearfactor, codsubusuor) as adj " +
                "   ON P.yearfact = adj.yearfactor and P.inumfactura = adj.numfacturaor and P.codsubusu = adj.codsubusuor " +
                (camposPrevCobros ? " LEFT JOIN (SELECT pc.yearfact, pc.inumfactura, pc.codsubusu, pc.tipoprof, MIN(pc.fecha) fechasiguientecobro FROM prevcobros pc " +
                    " WHERE coalesce(pc.cobrado, 0) = 0 and pc.factura = 2 GROUP BY pc.yearfact, pc.inumfactura, pc.codsubusu, pc.tipoprof) as pc_prox " +
                    " ON pc_prox.yearfact = P.yearfact and pc_prox.inumfactura = P.inumfactura and pc_prox.codsubusu = P.codsubusu and pc_prox.tipoprof = P.tipoprof " : "") +
                " LEFT JOIN expedien e on P.inumexprelacionado = e.inumexp AND P.iyearrelacionado = e.iyear " +
                " WHERE P.origen = @origen AND P.tipoprof = @tipoprof " + filtro + condicionCentros +
                " ORDER BY P.yearfact DESC, P.inumfactura DESC, P.codsubusu DESC ";

            // The caller's list is extended in place, so passing the same list again would add
            // origen, tipoprof and origenadjunto a second time.
            parametros.Add(new Parametro(DbType.String, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            // The attachment origin code is derived from tipoprof, so the adj count only includes
            // attachments of this proforma type.
            parametros.Add(new Parametro(DbType.Int32, "origenadjunto", obtenerOrigenAdjuntoProforma(tipoprof)));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
        }

        /// <summary>
        /// Lleva la nueva clave de la proforma (la de proforma) a las tablas que apuntan a la antigua:
        /// líneas, agrupaciones, entregas a cuenta, cuentas, previsiones de cobro y sus líneas, y los
        /// adjuntos de la proforma.
        /// </summary>
        public void actualizarTablasRelacionadasProforma(string instancia, int numEmpresa, int old_inumfactura, int old_yearfact, int old_codsubusu, int old_tipoprof, proforma proforma)
        {
            // All updates go to the same company database, each statement sent as its own call in
            // the order below.
            string db = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", proforma.tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "oldyearfact", old_yearfact));
            parametros.Add(new Parametro(DbType.Int32, "oldinumfactura", old_inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "oldcodsubusu", old_codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "oldtipoprof", old_tipoprof));

            // claveNueva leaves out tipoprof because profagru is updated without it; the
            // statements that move tipoprof append tipoprof=@tipoprof and match on @oldtipoprof
            // themselves.
            string claveNueva = "yearfact=@yearfact, inumfactura=@inumfactura, codsubusu=@codsubusu";
            string claveAntigua = "yearfact=@oldyearfact and inumfactura=@oldinumfactura and codsubusu=@oldcodsubusu";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE lineprof SET " + claveNueva + ", tipoprof=@tipoprof WHERE " + claveAntigua + " and tipoprof=@oldtipoprof", parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE profagru SET " + claveNueva + " WHERE " + claveAntigua, parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE profcuen SET " + claveNueva + ", tipoprof=@tipoprof WHERE " + claveAntigua + " and tipoprof=@oldtipoprof", parametros);
            // Account rows are updated in cuencli for client proformas and in cuenexpe otherwise,
            // chosen from the new proforma's origen.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE " + (proforma.origen == "cli" ? "cuencli" : "cuenexpe") + " SET " + claveNueva +
                ", tipoprof=@tipoprof WHERE " + claveAntigua + " and tipoprof=@oldtipoprof", parametros);
            // Collection forecasts store the user in subusufact and are only moved for rows with
            // factura = 2.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE prevcobros SET yearfact=@yearfact, inumfactura=@inumfactura, subusufact=@codsubusu, tipoprof=@tipoprof " +
                "WHERE yearfact=@oldyearfact and inumfactura=@oldinumfactura and subusufact=@oldcodsubusu and tipoprof=@oldtipoprof and factura=2", parametros);
            // Forecast lines are matched without tipoprof and get only the three key columns
            // rewritten; a null factura counts as 0 and is not moved.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE lineprevcobros SET yearfact=@yearfact, inumfactura=@inumfactura, subusufact=@codsubusu " +
                "WHERE yearfact=@oldyearfact and inumfactura=@oldinumfactura and subusufact=@oldcodsubusu and isnull(factura,0)=2", parametros);

            // A copy keeps origen and oldorigen out of parametros; the attachment origin is
            // computed for both types, so attachments follow a change of tipoprof.
            List<Parametro> parametrosAdjuntos = new List<Parametro>(parametros);
            parametrosAdjuntos.Add(new Parametro(DbType.Int32, "origen", obtenerOrigenAdjuntoProforma(proforma.tipoprof)));
            parametrosAdjuntos.Add(new Parametro(DbType.Int32, "oldorigen", obtenerOrigenAdjuntoProforma(old_tipoprof)));
            // Both attachment tables are updated whatever the proforma's origen, matching old
            // origin and old key; e.g. changing only inumfactura rewrites numfacturaor and leaves
            // origen at the same value.
            foreach (string tabla in new[] { "cliadjun", "expadjun" })
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(db, "UPDATE " + tabla + " SET origen=@origen, yearfactor=@yearfact, numfacturaor=@inumfactura, codsubusuor=@codsubusu " +
                    "WHERE origen=@oldorigen and yearfactor=@oldyearfact and numfacturaor=@oldinumfactura and codsubusuor=@oldcodsubusu", parametrosAdjuntos);
        }
    }
}
