/*
 * Stores the diagnoses recorded for each patient, plus a catalogue of predefined diagnoses, both
 * in the company database reached through getConexionEmpresa. Create methods insert a row, get
 * SCOPE_IDENTITY back through a fresh output parameter and write the generated id into the entity.
 * Update methods reuse the create parameter list and append @id. Single lookups map a row into an
 * entity and return null when nothing matches, while list queries return their DataTable
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.DiagnosticosDao
{
    /// <summary>
    /// Diagnoses of a patient (table diagnosticoPac, one row per diagnosis of client icodcli, at
    /// most one of them principal) and the catalogue of predefined diagnoses (table
    /// diagnosticoPredef), both in the company database.
    /// </summary>
    public class DiagnosticosDaoSqlServer
    {
        static SqlParameter parametroRetorno()
        {
            // A new output parameter is made on each call because a SqlParameter can belong to
            // only one SqlParameterCollection at a time. The initial 0 is replaced once the INSERT
            // has run.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;
            return idRetorno;
        }

        static List<Parametro> parametrosDiagnosticoPac(diagnosticoPac diagnostico)
        {
            // Shared by the INSERT and the UPDATE of diagnosticoPac; the UPDATE appends id, which
            // is never written as a column.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", diagnostico.icodcli));
            parametros.Add(new Parametro(DbType.String, "diagnostico", diagnostico.diagnostico));
            parametros.Add(new Parametro(DbType.String, "tipo", diagnostico.tipo));
            // principal is the 0/1 flag that hacerDiagnosticoPacPrincipal sets across a patient's
            // diagnoses.
            parametros.Add(new Parametro(DbType.Int16, "principal", diagnostico.principal));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", diagnostico.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", diagnostico.codsubusu));
            parametros.Add(new Parametro(DbType.String, "estado", diagnostico.estado));
            parametros.Add(new Parametro(DbType.String, "codigocie9", diagnostico.codigocie9));
            parametros.Add(new Parametro(DbType.DateTime, "dfecharesolucion", diagnostico.dfecharesolucion));
            return parametros;
        }

        public int crearDiagnosticoPac(string instancia, int numEmpresa, diagnosticoPac diagnostico)
        {
            // SCOPE_IDENTITY gives the identity created by this INSERT in this scope, and it comes
            // back through @idRetorno.
            string consulta = " INSERT INTO diagnosticoPac (icodcli, diagnostico, tipo, principal, dfecha, codsubusu, estado, codigocie9, dfecharesolucion) " +
                              " VALUES (@icodcli, @diagnostico, @tipo, @principal, @dfecha, @codsubusu, @estado, @codigocie9, @dfecharesolucion) SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter idRetorno = parametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametrosDiagnosticoPac(diagnostico), idRetorno);
            // The generated id is stored in the passed entity as well as returned.
            diagnostico.id = Convert.ToInt32(idRetorno.Value);
            return diagnostico.id;
        }

        public void actualizarDiagnosticoPac(string instancia, int numEmpresa, diagnosticoPac diagnostico)
        {
            // icodcli is rewritten as well, so an update can move a diagnosis to another patient.
            // The row is found by id alone.
            string consulta = " UPDATE diagnosticoPac SET icodcli = @icodcli, diagnostico = @diagnostico, tipo = @tipo, principal = @principal, dfecha = @dfecha, " +
                              " codsubusu = @codsubusu, estado = @estado, codigocie9 = @codigocie9, dfecharesolucion = @dfecharesolucion WHERE id = @id ";
            List<Parametro> parametros = parametrosDiagnosticoPac(diagnostico);
            parametros.Add(new Parametro(DbType.Int32, "id", diagnostico.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Makes diagnosis id the principal one of the patient icodcli; the others stop being it.
        /// </summary>
        public void hacerDiagnosticoPacPrincipal(string instancia, int numEmpresa, int icodcli, int id)
        {
            // One statement sets 1 on diagnosis id and 0 on the patient's other diagnoses.
            // Example: patient 7 has diagnoses 3 (principal) and 9, and a call with id 9 leaves 3
            // at 0 and 9 at 1. If id is not one of that patient's diagnoses, all of them end up
            // with principal 0.
            string consulta = " UPDATE diagnosticoPac SET principal = CASE WHEN id = @id THEN 1 ELSE 0 END WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarDiagnosticoPac(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM diagnosticoPac WHERE id = @id ", parametros);
        }

        public diagnosticoPac buscarDiagnosticoPac(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM diagnosticoPac WHERE id = @id ", parametros);
            // A missing id returns null instead of throwing.
            if (tabla.Rows.Count == 0) return null;

            DataRow fila = tabla.Rows[0];
            diagnosticoPac diagnostico = new diagnosticoPac();
            // id goes through Convert.ToInt32 directly, while the other columns go through the
            // nullable helpers.
            diagnostico.id = Convert.ToInt32(fila["id"]);
            diagnostico.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            diagnostico.diagnostico = FactoriaConexionSqlServer.getNullableString(fila["diagnostico"]);
            diagnostico.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            diagnostico.principal = FactoriaConexionSqlServer.getNullableShort(fila["principal"]);
            diagnostico.dfecha = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecha"]);
            // A NULL codsubusu becomes 0.
            diagnostico.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]) ?? 0;
            diagnostico.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            diagnostico.codigocie9 = FactoriaConexionSqlServer.getNullableString(fila["codigocie9"]);
            diagnostico.dfecharesolucion = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecharesolucion"]);
            return diagnostico;
        }

        /// <summary>
        /// The diagnoses of patient icodcli with the name of the user who recorded each one
        /// (column usuario), newest first.
        /// </summary>
        public DataTable obtenerDiagnosticosPac(string instancia, int numEmpresa, int icodcli)
        {
            // The LEFT JOIN keeps diagnoses whose codsubusu matches no subusu row, with usuario
            // NULL. Diagnoses with the same dfecha are ordered by id, highest first.
            string consulta = " SELECT d.id, d.icodcli, d.diagnostico, d.tipo, d.principal, d.dfecha, d.codsubusu, d.estado, d.codigocie9, d.dfecharesolucion, " +
                              " s.nombre AS usuario FROM diagnosticoPac d LEFT JOIN subusu s ON d.codsubusu = s.icodsubusu " +
                              " WHERE d.icodcli = @icodcli ORDER BY d.dfecha DESC, d.id DESC ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        static List<Parametro> parametrosDiagnosticoPredef(diagnosticoPredef diagnostico)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Shared by the INSERT and the UPDATE of diagnosticoPredef; the UPDATE appends id.
            parametros.Add(new Parametro(DbType.String, "diagnostico", diagnostico.diagnostico));
            parametros.Add(new Parametro(DbType.String, "tipo", diagnostico.tipo));
            parametros.Add(new Parametro(DbType.String, "codigocie9", diagnostico.codigocie9));
            return parametros;
        }

        public int crearDiagnosticoPredef(string instancia, int numEmpresa, diagnosticoPredef diagnostico)
        {
            // Same pattern as crearDiagnosticoPac: the identity returns through @idRetorno and is
            // stored in diagnostico.id.
            string consulta = " INSERT INTO diagnosticoPredef (diagnostico, tipo, codigocie9) VALUES (@diagnostico, @tipo, @codigocie9) SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter idRetorno = parametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametrosDiagnosticoPredef(diagnostico), idRetorno);
            diagnostico.id = Convert.ToInt32(idRetorno.Value);
            return diagnostico.id;
        }

        public void actualizarDiagnosticoPredef(string instancia, int numEmpresa, diagnosticoPredef diagnostico)
        {
            string consulta = " UPDATE diagnosticoPredef SET diagnostico = @diagnostico, tipo = @tipo, codigocie9 = @codigocie9 WHERE id = @id ";
            List<Parametro> parametros = parametrosDiagnosticoPredef(diagnostico);
            parametros.Add(new Parametro(DbType.Int32, "id", diagnostico.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarDiagnosticoPredef(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM diagnosticoPredef WHERE id = @id ", parametros);
        }

        public diagnosticoPredef buscarDiagnosticoPredef(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM diagnosticoPredef WHERE id = @id ", parametros);
            return tabla.Rows.Count == 0 ? null : parsearDiagnosticoPredef(tabla.Rows[0]);
        }

        /// <summary>
        /// The predefined diagnosis with that text, or null. caseSensitive false ignores case.
        /// </summary>
        public diagnosticoPredef buscarDiagnosticoPredefPorNombre(string instancia, int numEmpresa, string diagnostico, bool caseSensitive)
        {
            // Both collations are accent-sensitive and differ only in case: CS_AS tells "Asma"
            // from "asma", while CI_AS treats them as equal. Applying COLLATE to both sides makes
            // the comparison independent of the column's own collation. Only these two fixed names
            // reach the SQL text; the searched text travels as a parameter.
            string colacion = caseSensitive ? "Latin1_General_CS_AS" : "Latin1_General_CI_AS";
            // TOP 1 with ORDER BY id returns the lowest id when several rows match, for example
            // two spellings found by a case-insensitive search.
            string consulta = " SELECT TOP 1 * FROM diagnosticoPredef WHERE diagnostico COLLATE " + colacion + " = @diagnostico COLLATE " + colacion + " ORDER BY id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "diagnostico", diagnostico));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return tabla.Rows.Count == 0 ? null : parsearDiagnosticoPredef(tabla.Rows[0]);
        }

        /// <summary>
        /// The predefined diagnoses, only those of the given type when tipo is not null.
        /// </summary>
        public DataTable obtenerDiagnosticosPredef(string instancia, int numEmpresa, string tipo)
        {
            List<Parametro> parametros = new List<Parametro>();
            string consulta = " SELECT id, diagnostico, tipo, codigocie9 FROM diagnosticoPredef ";
            // Only null skips the filter; an empty string filters on tipo = ''. Without a filter,
            // the parameter list goes out empty.
            if (tipo != null)
            {
                consulta += " WHERE tipo = @tipo ";
                parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            }
            // ORDER BY is appended after the optional WHERE, so the statement is valid both with
            // and without the filter.
            consulta += " ORDER BY diagnostico ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        static diagnosticoPredef parsearDiagnosticoPredef(DataRow fila)
        {
            diagnosticoPredef diagnostico = new diagnosticoPredef();
            // Both catalogue lookups map their row here, so they return entities filled the same
            // way.
            diagnostico.id = Convert.ToInt32(fila["id"]);
            diagnostico.diagnostico = FactoriaConexionSqlServer.getNullableString(fila["diagnostico"]);
            diagnostico.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            diagnostico.codigocie9 = FactoriaConexionSqlServer.getNullableString(fila["codigocie9"]);
            return diagnostico;
        }
    }
}
