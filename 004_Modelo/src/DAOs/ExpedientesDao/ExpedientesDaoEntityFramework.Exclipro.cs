/*
 * Reads and writes rows in the exclipro, expalumnos and exppacientes tables, each of which links
 * an expediente key (inumexp, iyear) to a client code icodcli at a given linea. The simple create,
 * update, delete and lookup methods pass a table name to shared relation helpers and turn the
 * returned DataTable rows into entities with FromDataRow. Other methods build SQL here and run it
 * through FactoriaConexionSqlServer on the connection that ObtenerConfiguracion.getConexionEmpresa
 * returns for the instancia and numEmpresa. These touch related tables: expsubusu, clientes,
 * prevcobros, expedien, and combovalores in a database named after the instancia.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        #region exclipro

        public void crearExclipro(string instancia, int numEmpresa, exclipro exclipro)
        {
            crearRelacionExpediente(instancia, numEmpresa, "exclipro", exclipro);
        }

        public void actualizarExclipro(string instancia, int numEmpresa, exclipro exclipro)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "exclipro", exclipro);
        }

        public void borrarExclipro(string instancia, int numEmpresa, exclipro relacion)
        {
            // Deletes by the full key including linea, so only one link row goes;
            // borrarClienteDeExpediente instead deletes by client code.
            eliminarRelacionExpediente(instancia, numEmpresa, "exclipro", relacion.inumexp, relacion.iyear, relacion.linea);
        }

        /// <summary>
        /// Builds an entity with only the expediente key and client code set and returns the same
        /// object it passed to crearExclipro.
        /// </summary>
        public exclipro anhadirClienteAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            exclipro relacion = new exclipro { inumexp = inumexp, iyear = iyear, icodcli = icodcli };
            crearExclipro(instancia, numEmpresa, relacion);

            return relacion;
        }

        public void anhadirClienteAExpediente(string instancia, int numEmpresa, exclipro relacion)
        {
            crearExclipro(instancia, numEmpresa, relacion);
        }

        /// <summary>
        /// Removes every exclipro row of this expediente whose icodcli matches, so a client linked
        /// on several lineas is removed from all of them at once.
        /// </summary>
        public void borrarClienteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            string sql = " DELETE [exclipro] WHERE inumexp = @inumexp AND iyear = @iyear AND icodcli = @icodcli ";
            // The key list supplies @inumexp and @iyear; only the client code is added here.
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public exclipro buscarExclipro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            DataTable dt = buscarRelacionExpediente(instancia, numEmpresa, "exclipro", inumexp, iyear, "linea", linea);

            // Only the first returned row is mapped; an empty result gives null rather than an
            // exception.
            return dt.Rows.Count > 0 ? exclipro.FromDataRow(dt.Rows[0]) : null;
        }

        public exclipro buscarExcliproPorCodCliente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            // If the client appears on more than one linea of the expediente, only the first
            // returned row is used.
            DataTable dt = buscarRelacionExpediente(instancia, numEmpresa, "exclipro", inumexp, iyear, "icodcli", icodcli);

            return dt.Rows.Count > 0 ? exclipro.FromDataRow(dt.Rows[0]) : null;
        }

        public List<exclipro> buscarExcliprosPorCodCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarRelacionesPorCampo(instancia, numEmpresa, "exclipro", "icodcli", DbType.Int32, icodcli).Rows.Cast<DataRow>().Select(fila => exclipro.FromDataRow(fila)).ToList();
        }

        /// <summary>
        /// Same result as buscarExcliprosPorCodCliente, which it calls directly.
        /// </summary>
        public List<exclipro> BuscarExcliproPorCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarExcliprosPorCodCliente(instancia, numEmpresa, icodcli);
        }

        public List<exclipro> BuscarExcliproPorExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return buscarRelacionesDeExpediente(instancia, numEmpresa, "exclipro", inumexp, iyear).Rows.Cast<DataRow>().Select(fila => exclipro.FromDataRow(fila)).ToList();
        }

        public List<exclipro> buscarExcliproPorEstadoCurso(string instancia, int numEmpresa, string estadocurso)
        {
            return buscarRelacionesPorCampo(instancia, numEmpresa, "exclipro", "estadocurso", DbType.String, estadocurso).Rows.Cast<DataRow>().Select(fila => exclipro.FromDataRow(fila)).ToList();
        }

        /// <summary>
        /// Sets estadocurso on every row of the given table that belongs to the expediente. With
        /// soloConOcupacion, only rows whose current estadocurso is listed in combovalores for this
        /// table and the estadocurso field with selec2 &gt; 0 are changed; the others keep their
        /// state.
        /// </summary>
        private void actualizarEstadosCurso(string instancia, int numEmpresa, string tabla, int inumexp, int iyear, string estadoCurso, bool soloConOcupacion)
        {
            // The table name is placed straight into the brackets. The instancia prefixes the
            // database name, with "]" doubled so it stays inside one bracketed identifier:
            // instancia "ab]c" gives [ab]]cadvAboCom]. A null instancia becomes "" and gives
            // [advAboCom].
            string sql = string.Format(" UPDATE [{0}] SET estadocurso = @estadocurso WHERE inumexp = @inumexp AND iyear = @iyear ", tabla) +
                (soloConOcupacion ? string.Format(" AND estadocurso IN (SELECT valor FROM [{0}advAboCom].dbo.combovalores WHERE tabla = @tabla AND campo = @campo AND selec2 > 0) ", (instancia ?? "").Replace("]", "]]")) : "");
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.String, "estadocurso", estadoCurso));
            // @tabla and @campo are always added but only referenced when the subquery is
            // appended; unused parameters do not change the statement.
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", "estadocurso"));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void ActualizarExcliproEstadosConOcupacion(string instancia, int numEmpresa, int inumexp, int iyear, string estadoCurso)
        {
            actualizarEstadosCurso(instancia, numEmpresa, "exclipro", inumexp, iyear, estadoCurso, true);
        }

        public string buscarPosicionProcesalClientePrincipal(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // The join to expedien on codcliente keeps only the link row of the client stored as
            // the expediente's own client. TOP 1 ordered by linea picks the lowest linea if that
            // client is linked more than once.
            string sql = " SELECT TOP 1 X.posicion FROM [exclipro] X INNER JOIN [expedien] E ON E.inumexp = X.inumexp AND E.iyear = X.iyear AND E.codcliente = X.icodcli " +
                " WHERE X.inumexp = @inumexp AND X.iyear = @iyear ORDER BY X.linea ";

            // The single scalar from the query is converted by getNullableString before it is
            // returned.
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear)));
        }

        /// <summary>
        /// Copies the client's CodSubUSu into expsubusu for this expediente, with the tarifa taken
        /// from the link entity.
        /// </summary>
        public void anhadirAExpsubusu(string instancia, int numEmpresa, exclipro relacion)
        {
            // INSERT ... SELECT adds at most one row per clientes match. It adds nothing when the
            // client has no CodSubUSu, or when expsubusu already holds that code for the
            // expediente, so calling it twice does not create a duplicate.
            string sql = " INSERT INTO [expsubusu] (inumexp, iyear, icodsubusu, tarifa) " +
                " SELECT @inumexp, @iyear, C.CodSubUSu, @tarifa FROM [clientes] C WHERE C.icodcli = @icodcli AND C.CodSubUSu IS NOT NULL " +
                " AND NOT EXISTS (SELECT * FROM [expsubusu] S WHERE S.inumexp = @inumexp AND S.iyear = @iyear AND S.icodsubusu = C.CodSubUSu) ";
            List<Parametro> parametros = crearParametrosClave(relacion.inumexp, relacion.iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodcli", relacion.icodcli));
            parametros.Add(new Parametro(DbType.Double, "tarifa", relacion.tarifa));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void borrarDeExpsubusu(string instancia, int numEmpresa, int inumexp, int iyear, int icodtrabajador)
        {
            // Deletes the expsubusu rows whose icodsubusu matches the CodSubUSu stored for the
            // given client.
            string sql = " DELETE [expsubusu] WHERE inumexp = @inumexp AND iyear = @iyear AND icodsubusu IN (SELECT CodSubUSu FROM [clientes] WHERE icodcli = @icodcli) ";
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            // The icodtrabajador argument is bound to @icodcli and compared with clientes.icodcli.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodtrabajador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public decimal? obtenerTarifaExpSubusu(string instancia, int numEmpresa, int inumexp, int iyear, int icodtrabajador)
        {
            // The tarifa is read from the client's exclipro row for this expediente, not from
            // expsubusu; TOP 1 picks one row if the client is linked on several lineas.
            string sql = " SELECT TOP 1 tarifa FROM [exclipro] WHERE inumexp = @inumexp AND iyear = @iyear AND icodcli = @icodcli ";
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodtrabajador));

            // The scalar is converted by getNullableDecimal, and the method's nullable return type
            // allows a missing row to come back as null.
            return FactoriaConexionSqlServer.getNullableDecimal(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        #endregion

        #region expalumnos

        public void anhadirAlumnoAExpediente(string instancia, int numEmpresa, expalumnos enlace)
        {
            crearRelacionExpediente(instancia, numEmpresa, "expalumnos", enlace);
        }

        public void actualizarExpalumnos(string instancia, int numEmpresa, expalumnos expalumnos)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "expalumnos", expalumnos);
        }

        public expalumnos buscarExpalumnos(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            DataTable dt = buscarRelacionExpediente(instancia, numEmpresa, "expalumnos", inumexp, iyear, "linea", linea);

            return dt.Rows.Count > 0 ? expalumnos.FromDataRow(dt.Rows[0]) : null;
        }

        public expalumnos buscarExpalumnosPorCodAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            DataTable dt = buscarRelacionExpediente(instancia, numEmpresa, "expalumnos", inumexp, iyear, "icodcli", icodcli);

            return dt.Rows.Count > 0 ? expalumnos.FromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Same result as buscarExpalumnosPorCodAlumno, which it calls directly.
        /// </summary>
        public expalumnos buscarExpalumnosPorAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            return buscarExpalumnosPorCodAlumno(instancia, numEmpresa, inumexp, iyear, icodcli);
        }

        public List<expalumnos> BuscarExpalumnosPorAlumno(string instancia, int numEmpresa, int icodcli)
        {
            return buscarRelacionesPorCampo(instancia, numEmpresa, "expalumnos", "icodcli", DbType.Int32, icodcli).Rows.Cast<DataRow>().Select(fila => expalumnos.FromDataRow(fila)).ToList();
        }

        public List<expalumnos> BuscarExpalumnosPorExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return buscarRelacionesDeExpediente(instancia, numEmpresa, "expalumnos", inumexp, iyear).Rows.Cast<DataRow>().Select(fila => expalumnos.FromDataRow(fila)).ToList();
        }

        public List<expalumnos> buscarExpalumnosPorEstadoCurso(string instancia, int numEmpresa, string estadocurso)
        {
            return buscarRelacionesPorCampo(instancia, numEmpresa, "expalumnos", "estadocurso", DbType.String, estadocurso).Rows.Cast<DataRow>().Select(fila => expalumnos.FromDataRow(fila)).ToList();
        }

        public void actualizarExpalumnosEstados(string instancia, int numEmpresa, int inumexp, int iyear, string estadoCurso)
        {
            actualizarEstadosCurso(instancia, numEmpresa, "expalumnos", inumexp, iyear, estadoCurso, false);
        }

        public void ActualizarExpAlumnosEstadosConOcupacion(string instancia, int numEmpresa, int inumexp, int iyear, string estadoCurso)
        {
            actualizarEstadosCurso(instancia, numEmpresa, "expalumnos", inumexp, iyear, estadoCurso, true);
        }

        /// <summary>
        /// Returns the expediente's expalumnos rows joined with their clientes rows, optionally
        /// limited to the client codes in listaIcodcli and to rows without dfechabaja.
        /// </summary>
        public DataTable obtenerAlumnosCurso(string instancia, int numEmpresa, int inumexp, int iyear, List<string> listaIcodcli, bool gestionIndividual)
        {
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            List<string> nombres = new List<string>();
            if (listaIcodcli != null)
            {
                // Each code gets its own numbered parameter, so the IN list is fully
                // parameterised: codes "12" and "40" become @icodcli0 and @icodcli1.
                for (int i = 0; i < listaIcodcli.Count; i++)
                {
                    nombres.Add("@icodcli" + i);
                    // Convert.ToInt32 throws on a string that is not an integer, so one bad entry
                    // stops the whole query before it runs.
                    parametros.Add(new Parametro(DbType.Int32, "icodcli" + i, Convert.ToInt32(listaIcodcli[i])));
                }
            }

            // A null or empty list adds no IN clause, so every student of the expediente is
            // returned. Results are sorted by the client name column.
            string sql = " SELECT A.*, " + CAMPOS_CLIENTE_EXPEDIENTE +
                " FROM [expalumnos] A INNER JOIN [clientes] C ON C.icodcli = A.icodcli " +
                " WHERE A.inumexp = @inumexp AND A.iyear = @iyear " +
                (nombres.Count > 0 ? " AND A.icodcli IN (" + string.Join(", ", nombres) + ") " : "") +
                (gestionIndividual ? " AND A.dfechabaja IS NULL " : "") +
                " ORDER BY C.snombrecli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerNumeroMatriculadosAgrupadosEstado(string instancia, int numEmpresa, int inumexp, int iyear, tipoCliente tipo)
        {
            // The table comes from obtenerNombreTabla for the client type. The result has one row
            // per distinct estadocurso with its row count in the numero column.
            string sql = string.Format(" SELECT estadocurso, COUNT(*) as numero FROM [{0}] WHERE inumexp = @inumexp AND iyear = @iyear GROUP BY estadocurso ", obtenerNombreTabla(tipo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        private List<Parametro> crearParametrosLineaAlumno(int inumexp, int iyear, int linea)
        {
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            return parametros;
        }

        public bool HayMaterialAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Matches prevcobros rows through the student-line columns (inumexpalum, iyearexpalum,
            // ilineaexpalum) and only those flagged material = 1. The count query is handed to
            // existeEnTabla to produce the bool.
            string sql = " SELECT COUNT(*) FROM [prevcobros] WHERE inumexpalum = @inumexp AND iyearexpalum = @iyear AND ilineaexpalum = @linea AND material = 1 ";

            return existeEnTabla(instancia, numEmpresa, sql, crearParametrosLineaAlumno(inumexp, iyear, linea));
        }

        public void BorrarMaterialAlumno(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Uses the same filter as HayMaterialAlumno, so it deletes exactly the rows that
            // method counts.
            string sql = " DELETE [prevcobros] WHERE inumexpalum = @inumexp AND iyearexpalum = @iyear AND ilineaexpalum = @linea AND material = 1 ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosLineaAlumno(inumexp, iyear, linea));
        }

        public int ObtenerLineaExpAlumnos(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Unlike the queries above, this filters on the prevcobros row's own inumexp, iyear
            // and linea and returns the student line that row points to.
            string sql = " SELECT TOP 1 ilineaexpalum FROM [prevcobros] WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea ";

            // A missing row or a null ilineaexpalum both give -1, so callers must treat -1 as "no
            // student line".
            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosLineaAlumno(inumexp, iyear, linea))) ?? -1;
        }

        /// <summary>
        /// The prevcobros argument is the id of one prevcobros row. The result holds its
        /// ilineaexpalum only when that column is set, otherwise it has no rows.
        /// </summary>
        public DataTable obtenerLineasExpAlumnos(string instancia, int numEmpresa, int prevcobros)
        {
            string sql = " SELECT ilineaexpalum FROM [prevcobros] WHERE id = @id AND ilineaexpalum IS NOT NULL ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", prevcobros));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable ObtenerNumPrevcobrosDeCursoPorAlumno(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // The LEFT JOIN keeps students with no prevcobros, and COUNT(P.id) skips the null
            // side. A student with three linked prevcobros gets 3, one with none gets 0 instead of
            // being left out.
            string sql = " SELECT A.icodcli, COUNT(P.id) as numprevcobros FROM [expalumnos] A " +
                " LEFT JOIN [prevcobros] P ON P.inumexpalum = A.inumexp AND P.iyearexpalum = A.iyear AND P.ilineaexpalum = A.linea " +
                " WHERE A.inumexp = @inumexp AND A.iyear = @iyear GROUP BY A.icodcli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public DataTable ObtenerNumPrevcobrosDeAlumnoPorCurso(string instancia, int numEmpresa, int icodcli)
        {
            // Aliases give the result the prevcobros column names, so rows can be matched to
            // prevcobros keys directly. Grouping by the full line key yields one row per enrolment
            // of the client, with zero counts kept by the LEFT JOIN.
            string sql = " SELECT A.inumexp as inumexpalum, A.iyear as iyearexpalum, A.linea as ilineaexpalum, COUNT(P.id) as numprevcobros FROM [expalumnos] A " +
                " LEFT JOIN [prevcobros] P ON P.inumexpalum = A.inumexp AND P.iyearexpalum = A.iyear AND P.ilineaexpalum = A.linea " +
                " WHERE A.icodcli = @icodcli GROUP BY A.inumexp, A.iyear, A.linea ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion

        #region exppacientes

        /// <summary>
        /// Creates the link through the same helper and table as crearExppacientes, so both methods
        /// have the same effect.
        /// </summary>
        public void anhadirPacienteAExpediente(string instancia, int numEmpresa, exppacientes enlace)
        {
            crearRelacionExpediente(instancia, numEmpresa, "exppacientes", enlace);
        }

        public void crearExppacientes(string instancia, int numEmpresa, exppacientes exppacientes)
        {
            crearRelacionExpediente(instancia, numEmpresa, "exppacientes", exppacientes);
        }

        public void actualizarExppacientes(string instancia, int numEmpresa, exppacientes exppacientes)
        {
            actualizarRelacionExpediente(instancia, numEmpresa, "exppacientes", exppacientes);
        }

        /// <summary>
        /// Deletes by the full key including linea, so other lines of the same expediente are kept.
        /// </summary>
        public void eliminarExppacientes(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            eliminarRelacionExpediente(instancia, numEmpresa, "exppacientes", inumexp, iyear, linea);
        }

        public exppacientes buscarExppacientes(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            DataTable dt = buscarRelacionExpediente(instancia, numEmpresa, "exppacientes", inumexp, iyear, "linea", linea);

            return dt.Rows.Count > 0 ? exppacientes.FromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// If the client appears on several lineas, only the first returned row is mapped; no match
        /// gives null.
        /// </summary>
        public exppacientes buscarExppacientesPorCodPaciente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            DataTable dt = buscarRelacionExpediente(instancia, numEmpresa, "exppacientes", inumexp, iyear, "icodcli", icodcli);

            return dt.Rows.Count > 0 ? exppacientes.FromDataRow(dt.Rows[0]) : null;
        }

        #endregion
    }
}
