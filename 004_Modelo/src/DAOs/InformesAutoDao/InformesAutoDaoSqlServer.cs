/*
 * Stores scheduled reports in informesauto and the client codes each report covers in
 * informesautocli (idinforme, icodcli). One column list, COLUMNAS, drives the INSERT and UPDATE
 * text. parametrosInforme supplies one parameter per listed column, so the list and the parameters
 * must stay in step. Creating a report writes the new identity back into the entity. Deleting a
 * report removes its client rows first. Client rows are added without duplicates and read back as
 * full client records through the clients DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.InformesAutoDao
{
    /// <summary>
    /// Scheduled reports (table informesauto) and the workers each one is sent about (table
    /// informesautocli: idinforme, icodcli).
    /// </summary>
    public class InformesAutoDaoSqlServer
    {
        /// <summary>
        /// The exact ", " separator and the column order matter. crearInformesauto turns this list
        /// into parameter names by replacing ", ", and actualizarInformesauto splits on it. Every
        /// name here needs a parameter of the same name in parametrosInforme.
        /// </summary>
        const string COLUMNAS = "descripcion, activado, fechaalta, fechainicio, fechafin, fechaproximo, codsubusu, idPlantilla, hora, frecuencia, repetircada, repetirmeses, mesrepeticion, lunes, martes, miercoles, jueves, viernes, sabado, domingo";

        /// <summary>
        /// Builds one parameter per column in COLUMNAS, named the same as the column. id is left
        /// out, so each caller adds it only when needed.
        /// </summary>
        static List<Parametro> parametrosInforme(informesauto informe)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", informe.descripcion));
            parametros.Add(new Parametro(DbType.Boolean, "activado", informe.activado));
            parametros.Add(new Parametro(DbType.DateTime, "fechaalta", informe.fechaalta));
            parametros.Add(new Parametro(DbType.DateTime, "fechainicio", informe.fechainicio));
            parametros.Add(new Parametro(DbType.DateTime, "fechafin", informe.fechafin));
            parametros.Add(new Parametro(DbType.DateTime, "fechaproximo", informe.fechaproximo));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", informe.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "idPlantilla", informe.idPlantilla));
            parametros.Add(new Parametro(DbType.DateTime, "hora", informe.hora));
            parametros.Add(new Parametro(DbType.Int32, "frecuencia", informe.frecuencia));
            parametros.Add(new Parametro(DbType.Int32, "repetircada", informe.repetircada));
            parametros.Add(new Parametro(DbType.Int32, "repetirmeses", informe.repetirmeses));
            parametros.Add(new Parametro(DbType.Int32, "mesrepeticion", informe.mesrepeticion));
            parametros.Add(new Parametro(DbType.Boolean, "lunes", informe.lunes));
            parametros.Add(new Parametro(DbType.Boolean, "martes", informe.martes));
            parametros.Add(new Parametro(DbType.Boolean, "miercoles", informe.miercoles));
            parametros.Add(new Parametro(DbType.Boolean, "jueves", informe.jueves));
            parametros.Add(new Parametro(DbType.Boolean, "viernes", informe.viernes));
            parametros.Add(new Parametro(DbType.Boolean, "sabado", informe.sabado));
            parametros.Add(new Parametro(DbType.Boolean, "domingo", informe.domingo));
            return parametros;
        }

        public int crearInformesauto(string instancia, int numEmpresa, informesauto informe)
        {
            // Prefixing "@" and replacing ", " with ", @" turns "descripcion, activado" into
            // "@descripcion, @activado". SCOPE_IDENTITY() runs in the same batch, so it returns
            // the id created by this INSERT.
            string consulta = " INSERT INTO informesauto (" + COLUMNAS + ") VALUES (@" + COLUMNAS.Replace(", ", ", @") + ") SET @idRetorno = SCOPE_IDENTITY()";

            // Output parameter that receives the new id. It is passed apart from the Parametro
            // list.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametrosInforme(informe), idRetorno);
            // The id is written back into the informe passed in, so the caller's object carries
            // its new key.
            informe.id = Convert.ToInt32(idRetorno.Value);
            return informe.id;
        }

        public void actualizarInformesauto(string instancia, int numEmpresa, informesauto informe)
        {
            List<string> asignaciones = new List<string>();
            // Splitting on ", " gives one assignment per column, for example "descripcion =
            // @descripcion, activado = @activado".
            foreach (string columna in COLUMNAS.Split(new[] { ", " }, StringSplitOptions.None))
                asignaciones.Add(columna + " = @" + columna);
            string consulta = " UPDATE informesauto SET " + string.Join(", ", asignaciones) + " WHERE id = @id ";

            List<Parametro> parametros = parametrosInforme(informe);
            // id is appended after the column parameters and used only in WHERE, so the key is
            // never overwritten.
            parametros.Add(new Parametro(DbType.Int32, "id", informe.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Removes the report and its list of workers.
        /// </summary>
        public void eliminarInformesauto(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Client rows are deleted before the report row, in one batch, so no informesautocli
            // row is left pointing at a removed report.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM informesautocli WHERE idinforme = @id; DELETE FROM informesauto WHERE id = @id ", parametros);
        }

        public informesauto buscarInformesauto(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM informesauto WHERE id = @id ", parametros);
            // Returns null when no report has that id.
            if (tabla.Rows.Count == 0) return null;

            DataRow fila = tabla.Rows[0];
            informesauto informe = new informesauto();
            informe.id = Convert.ToInt32(fila["id"]);
            informe.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            // A null in the database maps to false, 0 or DateTime.MinValue. fechafin is the
            // exception and maps to DateTime.MaxValue. codsubusu, repetircada, repetirmeses and
            // mesrepeticion are kept as nullable ints.
            informe.activado = FactoriaConexionSqlServer.getNullableBool(fila["activado"]) ?? false;
            informe.fechaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaalta"]) ?? DateTime.MinValue;
            informe.fechainicio = FactoriaConexionSqlServer.getNullableDateTime(fila["fechainicio"]) ?? DateTime.MinValue;
            informe.fechafin = FactoriaConexionSqlServer.getNullableDateTime(fila["fechafin"]) ?? DateTime.MaxValue;
            informe.fechaproximo = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaproximo"]) ?? DateTime.MinValue;
            informe.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            informe.idPlantilla = FactoriaConexionSqlServer.getNullableInt(fila["idPlantilla"]) ?? 0;
            informe.hora = FactoriaConexionSqlServer.getNullableDateTime(fila["hora"]) ?? DateTime.MinValue;
            informe.frecuencia = FactoriaConexionSqlServer.getNullableInt(fila["frecuencia"]) ?? 0;
            informe.repetircada = FactoriaConexionSqlServer.getNullableInt(fila["repetircada"]);
            informe.repetirmeses = FactoriaConexionSqlServer.getNullableInt(fila["repetirmeses"]);
            informe.mesrepeticion = FactoriaConexionSqlServer.getNullableInt(fila["mesrepeticion"]);
            informe.lunes = FactoriaConexionSqlServer.getNullableBool(fila["lunes"]) ?? false;
            informe.martes = FactoriaConexionSqlServer.getNullableBool(fila["martes"]) ?? false;
            informe.miercoles = FactoriaConexionSqlServer.getNullableBool(fila["miercoles"]) ?? false;
            informe.jueves = FactoriaConexionSqlServer.getNullableBool(fila["jueves"]) ?? false;
            informe.viernes = FactoriaConexionSqlServer.getNullableBool(fila["viernes"]) ?? false;
            informe.sabado = FactoriaConexionSqlServer.getNullableBool(fila["sabado"]) ?? false;
            informe.domingo = FactoriaConexionSqlServer.getNullableBool(fila["domingo"]) ?? false;
            return informe;
        }

        /// <summary>
        /// Every scheduled report with the name of the user it belongs to (column usuario).
        /// </summary>
        public DataTable obtenerInformesAuto(string instancia, int numEmpresa)
        {
            // The LEFT JOIN keeps reports with no matching user, giving them a null usuario. Rows
            // are sorted by descripcion.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT i.*, s.nombre AS usuario FROM informesauto i LEFT JOIN subusu s ON i.codsubusu = s.icodsubusu ORDER BY i.descripcion ");
        }

        /// <summary>
        /// The workers the report is sent about; a code whose client no longer exists is skipped.
        /// </summary>
        public List<clientes> obtenerListaClientesDeInforme(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT icodcli FROM informesautocli WHERE idinforme = @id ORDER BY icodcli ", parametros);

            List<clientes> lista = new List<clientes>();
            // Makes one ClientesDAO.Find call per code, in icodcli order. Codes for which Find
            // returns null are left out, so the list can be shorter than the stored rows.
            foreach (DataRow fila in tabla.Rows)
            {
                clientes cliente = Modelo.Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, Convert.ToInt32(fila["icodcli"]), false);
                if (cliente != null) lista.Add(cliente);
            }
            return lista;
        }

        /// <summary>
        /// Adds the worker to the report unless it is already on it.
        /// </summary>
        public void anhadirClienteAlInforme(string instancia, int numEmpresa, int idInforme, int icodcli)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idinforme", idInforme));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // IF NOT EXISTS makes a repeated call for the same report and client do nothing.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " IF NOT EXISTS (SELECT 1 FROM informesautocli WHERE idinforme = @idinforme AND icodcli = @icodcli) " +
                " INSERT INTO informesautocli (idinforme, icodcli) VALUES (@idinforme, @icodcli) ", parametros);
        }

        public void borrarClienteDelInforme(string instancia, int numEmpresa, int idInforme, int icodcli)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idinforme", idInforme));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // Deleting a pair that is not stored changes nothing.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM informesautocli WHERE idinforme = @idinforme AND icodcli = @icodcli ", parametros);
        }
    }
}
