/*
 * Counts the students of a course (inumexp, iyear) grouped by, or filtered on, the client they are
 * linked to through clialumnos. It also reads a client's per-student price for the course. Both
 * counting methods build an IN list with one numbered parameter per estado and count distinct
 * student codes, so a student matched by several rows is counted once. An empty or null estados
 * list returns an empty result without running any query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        /// <summary>
        /// Número de alumnos del curso por cliente (empresa) al que están relacionados en clialumnos,
        /// contando solo los alumnos con el estado de curso en estados.
        /// </summary>
        public Dictionary<int, int> obtenerTotalAlumRelCliCurso(string instancia, int numEmpresa, int inumexp, int iyear, List<string> estados)
        {
            Dictionary<int, int> resultado = new Dictionary<int, int>();
            // IN () with no values is not valid SQL, so a missing or empty estados list returns an
            // empty dictionary before any query is built.
            if (estados == null || estados.Count == 0)
                return resultado;

            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            List<string> nombres = new List<string>();
            // Adds one parameter per estado. For estados ["A", "B"] the names are @estado0 and
            // @estado1, and the clause reads IN (@estado0, @estado1).
            for (int i = 0; i < estados.Count; i++)
            {
                nombres.Add("@estado" + i);
                parametros.Add(new Parametro(DbType.String, "estado" + i, estados[i]));
            }
            // Each expalumnos student is joined to every client it is related to in clialumnos.
            // The same student therefore counts once under each of its clients.
            string sql = " SELECT C.icodcli, COUNT(DISTINCT A.icodcli) AS numalum FROM [expalumnos] A " +
                " INNER JOIN [clialumnos] C ON C.icodalumnos = A.icodcli " +
                " WHERE A.inumexp = @inumexp AND A.iyear = @iyear AND A.estadocurso IN (" + string.Join(", ", nombres) + ") " +
                " GROUP BY C.icodcli ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            // Keys are the client codes from clialumnos and values are the distinct-student
            // counts. Clients with no matching students are absent rather than set to 0.
            foreach (DataRow fila in tabla.Rows)
                resultado[Convert.ToInt32(fila["icodcli"])] = Convert.ToInt32(fila["numalum"]);
            return resultado;
        }

        /// <summary>
        /// Número de alumnos del curso relacionados en clialumnos con el cliente icodcli, con el estado de
        /// curso en estados, solo los bonificados (bonificado = 'SI') o solo los no bonificados.
        /// </summary>
        public int obtenerTotalAlumRelCliCursoBonificados(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, bool bonificados, List<string> estados)
        {
            if (estados == null || estados.Count == 0)
                return 0;

            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            List<string> nombres = new List<string>();
            for (int i = 0; i < estados.Count; i++)
            {
                nombres.Add("@estado" + i);
                parametros.Add(new Parametro(DbType.String, "estado" + i, estados[i]));
            }
            // When bonificados is false, ISNULL turns a null bonificado into '' so those students
            // count as not bonificado. A plain <> 'SI' would drop them, because comparing null
            // yields unknown.
            string sql = " SELECT COUNT(DISTINCT A.icodcli) FROM [expalumnos] A " +
                " INNER JOIN [clialumnos] C ON C.icodalumnos = A.icodcli AND C.icodcli = @icodcli " +
                " WHERE A.inumexp = @inumexp AND A.iyear = @iyear AND A.estadocurso IN (" + string.Join(", ", nombres) + ") " +
                (bonificados ? " AND A.bonificado = 'SI' " : " AND ISNULL(A.bonificado, '') <> 'SI' ");

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Precio por alumno (precioalum) del cliente icodcli en el curso; 0 si no tiene.
        /// </summary>
        public decimal obtenerPrecioClientePorAlumnoDeCurso(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli)
        {
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // When the client has several lines, the one with the lowest linea gives the price.
            string sql = " SELECT TOP 1 precioalum FROM [exclipro] WHERE inumexp = @inumexp AND iyear = @iyear AND icodcli = @icodcli ORDER BY linea ";

            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Both a missing row and a null precioalum give 0.
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor);
        }
    }
}
