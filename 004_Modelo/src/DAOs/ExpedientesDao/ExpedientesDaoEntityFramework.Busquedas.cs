/*
 * Finds expedientes by text fields of related parties, reads their child tables, and manages the
 * relaciones table that links documents to each other. The name searches all go through
 * obtenerExpedientesPorCampo, which combines a join, a LIKE on one column, an optional
 * web-visibility condition and the centre filter into a filter handed to obtenerListaExpedientes.
 * Plain reads of linked tables get their @inumexp and @iyear parameters from crearParametrosClave.
 * Links between two expedientes use the origin EXP on both sides, and
 * crearRelacionExpedienteExpediente looks for an existing link before adding one under the next
 * free line number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {

        /// <summary>
        /// The join text is placed before the where clause and must define every alias that campo
        /// uses, unless that alias already exists in the listing query. nombre is wrapped in % on
        /// both sides, so the search matches anywhere in the column: "Garc" becomes "%Garc%" and
        /// finds "Garcia" as well as "Ana Garcia Ruiz".
        /// </summary>
        private DataTable obtenerExpedientesPorCampo(string instancia, int numEmpresa, string join, string campo, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string camposAdicionales, string filtroAdicional)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", "%" + nombre + "%"));

            // soloWeb adds e.visibleweb = 1. Whatever condition getWhereCentros builds for
            // filtroCentros is then appended with and.
            string filtro = join + " where " + campo + " like @nombre " +
                (soloWeb ? " and e.visibleweb = 1 " : "") +
                FactoriaDAOs.CentrosDao.getWhereCentros("and", "e.idcentros", filtroCentros);

            return obtenerListaExpedientes(instancia, numEmpresa, filtro, parametros, camposAdicionales, filtroAdicional, true, cargaLigeraExp);
        }

        public DataTable obtenerExpedientesPorNombreCliente(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string camposAdicionales, string filtroAdicional)
        {
            // There is no join here: C.snombrecli relies on C being the client alias already
            // present in the listing query.
            return obtenerExpedientesPorCampo(instancia, numEmpresa, "", "C.snombrecli", nombre, soloWeb, filtroCentros, cargaLigeraExp, camposAdicionales, filtroAdicional);
        }

        /// <summary>
        /// The search methods that follow differ only in the join that reaches the party and the
        /// column searched. Several of them pass false for cargaLigeraExp and pass no extra fields.
        /// </summary>
        public DataTable obtenerExpedientesPorAbogadoPropio(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            string join = " join expropro on expropro.inumexp = e.inumexp and expropro.iyear = e.iyear join abogados abo on abo.icodabo = expropro.icodpro ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "abo.snombreabo", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorAbogadoContrario(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            string join = " join exabocon on exabocon.inumexp = e.inumexp and exabocon.iyear = e.iyear join abogados abo on abo.icodabo = exabocon.icodabo ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "abo.snombreabo", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorProcuradorPropio(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string filtroAdicional)
        {
            string join = " join exabopro on exabopro.inumexp = e.inumexp and exabopro.iyear = e.iyear join procurad pro on pro.icodpro = exabopro.icodabo ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "pro.snombrepro", nombre, soloWeb, filtroCentros, cargaLigeraExp, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorReferenciaProcuradorPropio(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string filtroAdicional)
        {
            return obtenerExpedientesPorCampo(instancia, numEmpresa, "", "e.srefprocurador", nombre, soloWeb, filtroCentros, cargaLigeraExp, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorProcuradorContrario(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string filtroAdicional)
        {
            string join = " join exprocon on exprocon.inumexp = e.inumexp and exprocon.iyear = e.iyear join procurad pro on pro.icodpro = exprocon.icodpro ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "pro.snombrepro", nombre, soloWeb, filtroCentros, cargaLigeraExp, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorContrario(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, bool cargaLigeraExp, string camposAdicionales, string filtroAdicional)
        {
            // An expediente with several contrarios is found through any one of them whose name
            // matches.
            string join = " join exclicon on exclicon.inumexp = e.inumexp and exclicon.iyear = e.iyear join cliecont con on con.icodclicon = exclicon.icodclicon ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "con.snombreclicon", nombre, soloWeb, filtroCentros, cargaLigeraExp, camposAdicionales, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorReferenciaContrario(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            // Searches the reference number stored on each contrario line of exclicon, not a
            // column of the expediente itself.
            string join = " join exclicon on exclicon.inumexp = e.inumexp and exclicon.iyear = e.iyear ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "exclicon.numreferencia", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorJuzgado(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            // expjuzga is matched on its numexp column against e.inumexp.
            string join = " join expjuzga on expjuzga.numexp = e.inumexp and expjuzga.iyear = e.iyear join juzgado juz on juz.codjuzga = expjuzga.codjuzga ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "juz.juzgado", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorNumAutos(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            return obtenerExpedientesPorCampo(instancia, numEmpresa, "", "e.snumasunto", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorNumeroReferenciaCliente(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            return obtenerExpedientesPorCampo(instancia, numEmpresa, "", "e.srefcliente", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesPorAlumno(string instancia, int numEmpresa, string nombre, bool soloWeb, List<int> filtroCentros, string filtroAdicional)
        {
            // Students are clientes rows linked through expalumnos, so the name searched is the
            // student's, not the expediente's client.
            string join = " join expalumnos on expalumnos.inumexp = e.inumexp and expalumnos.iyear = e.iyear join clientes alu on alu.icodcli = expalumnos.icodcli ";
            return obtenerExpedientesPorCampo(instancia, numEmpresa, join, "alu.snombrecli", nombre, soloWeb, filtroCentros, false, null, filtroAdicional);
        }

        public DataTable obtenerExpedientesCliente(string instancia, int numEmpresa, int icodcli)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // The left join combined with or returns expedientes where the client is the main
            // client (codcliente) or appears on an exclipro line.
            string filtro = " left join exclipro on exclipro.inumexp = e.inumexp and exclipro.iyear = e.iyear " +
                " where e.codcliente = @icodcli or exclipro.icodcli = @icodcli ";

            return obtenerListaExpedientes(instancia, numEmpresa, filtro, parametros, "", null, true, false);
        }

        public DataTable obtenerExpDescripPorNombreCliLigera(string instancia, int numEmpresa, string nombreCli)
        {
            // A lightweight search that returns only number, year, code, description and client
            // name, newest first. The condition on C.snombrecli turns the left join into an inner
            // one in effect, so expedientes without a client never match.
            string sql = " select e.inumexp, e.iyear, e.expediente, e.descripcion, C.snombrecli from expedien e " +
                " left join clientes C on e.codcliente = C.icodcli where C.snombrecli like @nombre order by e.iyear desc, e.inumexp desc ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", "%" + nombreCli + "%"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerTodosExpDeTodosTiposCli(string instancia, int numEmpresa, string filtroWhere)
        {
            // The left join on exclipro can repeat an expediente once per line, so distinct
            // collapses the duplicates. filtroWhere can refer to exclipro columns, and when it is
            // empty no where clause is added.
            string sql = "select distinct " + CAMPOS_LISTA_EXPEDIENTES + FROM_LISTA_EXPEDIENTES +
                " left join exclipro on exclipro.inumexp = e.inumexp and exclipro.iyear = e.iyear " +
                (string.IsNullOrEmpty(filtroWhere) ? "" : " where " + filtroWhere) +
                " order by e.iyear desc, e.inumexp desc";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public DataTable obtenerExpedientesRelacionados(string instancia, int numEmpresa, int inumexp, int iyear, List<int> filtroCentros)
        {
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            // Only links stored with this expediente as inumDcto are followed, and the rows
            // returned are the expedientes on the rel side. A link recorded the other way round is
            // not found from this side.
            string filtro = " join relaciones r on r.inumdctorel = e.inumexp and r.iyearrel = e.iyear " +
                " where r.Origen = '" + ORIGEN_RELACION_EXPEDIENTE + "' and r.origenrel = '" + ORIGEN_RELACION_EXPEDIENTE + "' and r.inumDcto = @inumexp and r.iyear = @iyear " +
                FactoriaDAOs.CentrosDao.getWhereCentros("and", "e.idcentros", filtroCentros);

            return obtenerListaExpedientes(instancia, numEmpresa, filtro, parametros, "", null, true, false);
        }

        public DataTable obtenerLinksExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Returns the newest link first, with lineaLink breaking ties on the same date.
            string sql = " SELECT * FROM expprallink WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY fechaLink DESC, lineaLink DESC ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public DataTable obtenerPeritosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " select E.*, P.* from expperitos E left join peritos P on E.codper = P.codigo where E.inumexp = @inumexp and E.iyear = @iyear ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public DataTable obtenerRecobrosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " SELECT * FROM recobros WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY fecha, linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public DataTable obtenerFicheroPersonalExpedientes(string instancia, int numEmpresa, int numFichero, int inumexp, int iyear)
        {
            // Table names cannot be SQL parameters, so numFichero is checked to lie between 1 and
            // 10 before it is concatenated. A value of 3 reads expperD3 joined with perso3, while
            // 0 or 11 throws.
            if (numFichero < 1 || numFichero > 10) throw new Exception("Fichero incorrecto");

            string sql = " select ficheroPerso.*, p.* from expperD" + numFichero + " ficheroPerso " +
                " left join perso" + numFichero + " p on p.codigo = ficheroPerso.codigo " +
                " where ficheroPerso.inumexp = @inumexp and ficheroPerso.iyear = @iyear ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public DataTable GetClientesContrariosPlantilla(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // The inner join drops exclicon lines whose icodclicon has no cliecont row. The
            // remaining lines come back in linea order.
            string sql = " select C.*, X.linea, X.posicion, X.numreferencia from exclicon X join cliecont C on C.icodclicon = X.icodclicon " +
                " where X.inumexp = @inumexp and X.iyear = @iyear order by X.linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        #region relaciones

        /// <summary>
        /// This origin code is written into both Origen and origenrel when two expedientes are
        /// linked.
        /// </summary>
        private const string ORIGEN_RELACION_EXPEDIENTE = "EXP";

        /// <summary>
        /// Builds all seven parameters from one object, and every relaciones query reuses it.
        /// Queries that need fewer parameters simply leave the rest unreferenced.
        /// </summary>
        private List<Parametro> crearParametrosRelaciones(relaciones relaciones)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "Origen", relaciones.Origen));
            parametros.Add(new Parametro(DbType.Int32, "inumDcto", relaciones.inumDcto));
            parametros.Add(new Parametro(DbType.Int32, "Linea", relaciones.Linea));
            parametros.Add(new Parametro(DbType.Int32, "iyear", relaciones.iyear));
            parametros.Add(new Parametro(DbType.String, "origenrel", relaciones.origenrel));
            parametros.Add(new Parametro(DbType.Int32, "inumdctorel", relaciones.inumdctorel));
            parametros.Add(new Parametro(DbType.Int32, "iyearrel", relaciones.iyearrel));
            return parametros;
        }

        public void crearRelaciones(string instancia, int numEmpresa, relaciones relaciones)
        {
            string sql = "SELECT MAX(Linea) as 'maxcodigo' FROM relaciones WHERE Origen = @Origen AND inumDcto = @inumDcto AND iyear = @iyear ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosRelaciones(relaciones));
            relaciones.Linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            sql = " INSERT INTO relaciones (Origen, inumDcto, Linea, iyear, origenrel, inumdctorel, iyearrel) " +
                " VALUES (@Origen, @inumDcto, @Linea, @iyear, @origenrel, @inumdctorel, @iyearrel) ";

            // Linea has been set on the caller's object, so after the call that object carries its
            // full key.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosRelaciones(relaciones));
        }

        public void actualizarRelaciones(string instancia, int numEmpresa, relaciones relaciones)
        {
            // Only the target side changes; the fields Origen, inumDcto, Linea and iyear identify
            // the row.
            string sql = " UPDATE relaciones SET origenrel = @origenrel, inumdctorel = @inumdctorel, iyearrel = @iyearrel " +
                " WHERE Origen = @Origen AND inumDcto = @inumDcto AND Linea = @Linea AND iyear = @iyear ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosRelaciones(relaciones));
        }

        public void eliminarRelaciones(string instancia, int numEmpresa, string Origen, int inumDcto, int Linea, int iyear)
        {
            string sql = " DELETE relaciones WHERE Origen = @Origen AND inumDcto = @inumDcto AND Linea = @Linea AND iyear = @iyear ";

            // A relaciones object holding only the key fields is built so
            // crearParametrosRelaciones can be reused. The target fields stay at their defaults
            // and are not referenced by the DELETE.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosRelaciones(new relaciones { Origen = Origen, inumDcto = inumDcto, Linea = Linea, iyear = iyear }));
        }

        public relaciones buscarRelaciones(string instancia, int numEmpresa, string Origen, int inumDcto, int Linea, int iyear)
        {
            string sql = " SELECT * FROM relaciones WHERE Origen = @Origen AND inumDcto = @inumDcto AND Linea = @Linea AND iyear = @iyear ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosRelaciones(new relaciones { Origen = Origen, inumDcto = inumDcto, Linea = Linea, iyear = iyear }));

            // Returns null when no row matches the key.
            return dt.Rows.Count > 0 ? relaciones.FromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Looks a link up by both of its ends instead of by line number. If duplicates exist, the
        /// first row returned is used.
        /// </summary>
        public relaciones obtenerRelacionExistente(string instancia, int numEmpresa, string Origen, int inumDcto, int iyear, string origenrel, int inumdctorel, int iyearrel)
        {
            string sql = " SELECT * FROM relaciones WHERE Origen = @Origen AND inumDcto = @inumDcto AND iyear = @iyear " +
                " AND origenrel = @origenrel AND inumdctorel = @inumdctorel AND iyearrel = @iyearrel ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosRelaciones(new relaciones { Origen = Origen, inumDcto = inumDcto, iyear = iyear, origenrel = origenrel, inumdctorel = inumdctorel, iyearrel = iyearrel }));

            return dt.Rows.Count > 0 ? relaciones.FromDataRow(dt.Rows[0]) : null;
        }

        public relaciones crearRelacionExpedienteExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int inumexp2, int iyear2)
        {
            // Returns the existing link unchanged when the pair is already linked in this
            // direction, so repeated calls add no duplicate rows.
            relaciones relacion = obtenerRelacionExistente(instancia, numEmpresa, ORIGEN_RELACION_EXPEDIENTE, inumexp, iyear, ORIGEN_RELACION_EXPEDIENTE, inumexp2, iyear2);
            if (relacion != null)
                return relacion;

            relacion = new relaciones
            {
                Origen = ORIGEN_RELACION_EXPEDIENTE,
                inumDcto = inumexp,
                iyear = iyear,
                origenrel = ORIGEN_RELACION_EXPEDIENTE,
                inumdctorel = inumexp2,
                iyearrel = iyear2
            };
            // crearRelaciones fills in Linea, so the returned object carries the line it was
            // stored under.
            crearRelaciones(instancia, numEmpresa, relacion);

            return relacion;
        }

        public void borrarRelacionExpedienteExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int inumexp2, int iyear2)
        {
            // Deletes by both ends regardless of line, so every copy of the pair in this direction
            // is removed. A reverse link, if there is one, stays.
            string sql = " DELETE relaciones WHERE Origen = @Origen AND inumDcto = @inumDcto AND iyear = @iyear " +
                " AND origenrel = @origenrel AND inumdctorel = @inumdctorel AND iyearrel = @iyearrel ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosRelaciones(new relaciones { Origen = ORIGEN_RELACION_EXPEDIENTE, inumDcto = inumexp, iyear = iyear, origenrel = ORIGEN_RELACION_EXPEDIENTE, inumdctorel = inumexp2, iyearrel = iyear2 }));
        }

        #endregion
    }
}
