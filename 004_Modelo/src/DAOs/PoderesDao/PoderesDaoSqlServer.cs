/*
 * Reads and writes rows of the poderes table, its three link tables podecli, podeabog and
 * podeproc, and the attachment table podeadj. The database is picked on every call from instancia
 * and numEmpresa through ObtenerConfiguracion.getConexionEmpresa. Each method builds SQL text plus
 * a List of Parametro and passes both to FactoriaConexionSqlServer: reads come back as a
 * DataTable, writes as an affected-row count. crearParametros and PoderFromDataRow are the two
 * halves of one column mapping, used by Create, actualizar and Find. New keys are computed in code
 * as MAX+1, while podeadj's idAdjun comes back from the database. The class has no fields, so
 * every call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.Factorias;


namespace Modelo.DAOs.PoderesDao
{
    /// <summary>
    /// Stateless data-access class for one kind of record. Any instance can serve any company,
    /// because the target database is passed in on every call.
    /// </summary>
    public class PoderesDaoSqlServer
    {
        private List<Parametro> crearParametros(poderes poder)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", poder.inumpoder));
            listaParametros.Add(new Parametro(DbType.String, "codigo", poder.codigo));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechapoder", poder.dfechapoder));
            listaParametros.Add(new Parametro(DbType.String, "snotario", poder.snotario));
            listaParametros.Add(new Parametro(DbType.String, "stipopoder", poder.stipopoder));
            listaParametros.Add(new Parametro(DbType.Int16, "bapodabogado", poder.bapodabogado));
            listaParametros.Add(new Parametro(DbType.Int16, "bapodprocurador", poder.bapodprocurador));
            listaParametros.Add(new Parametro(DbType.Int32, "numproto", poder.numproto));
            listaParametros.Add(new Parametro(DbType.String, "notarial", poder.notarial));
            listaParametros.Add(new Parametro(DbType.String, "notas", poder.notas));
            listaParametros.Add(new Parametro(DbType.String, "perso1", poder.perso1));
            listaParametros.Add(new Parametro(DbType.String, "perso2", poder.perso2));
            listaParametros.Add(new Parametro(DbType.String, "perso3", poder.perso3));
            listaParametros.Add(new Parametro(DbType.String, "perso4", poder.perso4));
            listaParametros.Add(new Parametro(DbType.String, "perso5", poder.perso5));
            listaParametros.Add(new Parametro(DbType.String, "perso6", poder.perso6));
            listaParametros.Add(new Parametro(DbType.String, "perso7", poder.perso7));
            listaParametros.Add(new Parametro(DbType.String, "perso8", poder.perso8));
            listaParametros.Add(new Parametro(DbType.String, "perso9", poder.perso9));
            listaParametros.Add(new Parametro(DbType.String, "perso10", poder.perso10));
            listaParametros.Add(new Parametro(DbType.DateTime, "persofecha1", poder.persofecha1));
            listaParametros.Add(new Parametro(DbType.DateTime, "persofecha2", poder.persofecha2));
            listaParametros.Add(new Parametro(DbType.DateTime, "persofecha3", poder.persofecha3));
            listaParametros.Add(new Parametro(DbType.Double, "personum1", poder.personum1));
            listaParametros.Add(new Parametro(DbType.Double, "personum2", poder.personum2));
            listaParametros.Add(new Parametro(DbType.Double, "personum3", poder.personum3));
            listaParametros.Add(new Parametro(DbType.Double, "personum4", poder.personum4));
            listaParametros.Add(new Parametro(DbType.Double, "personum5", poder.personum5));
            listaParametros.Add(new Parametro(DbType.Int16, "persologic1", poder.persologic1));
            listaParametros.Add(new Parametro(DbType.Int16, "persologic2", poder.persologic2));
            listaParametros.Add(new Parametro(DbType.Int16, "persologic3", poder.persologic3));
            listaParametros.Add(new Parametro(DbType.Int16, "persologic4", poder.persologic4));
            listaParametros.Add(new Parametro(DbType.Int16, "persologic5", poder.persologic5));
            listaParametros.Add(new Parametro(DbType.String, "ubicacionpoder", poder.ubicacionpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", poder.icodcli));
            listaParametros.Add(new Parametro(DbType.Int32, "icodabo", poder.icodabo));
            listaParametros.Add(new Parametro(DbType.Int32, "icodpro", poder.icodpro));
            return listaParametros;
        }
        /// <summary>
        /// Builds a poderes object from a row that must carry every column named below; a missing
        /// column makes the DataRow indexer throw. inumpoder is cast directly to int, so that
        /// column must hold a non-null Int32. Every other column goes through a
        /// FactoriaConexionSqlServer helper chosen by the property's type. The row shape Find
        /// selects fits this method exactly. The ListFrom* queries leave out icodcli, icodabo and
        /// icodpro, so their rows do not fit.
        /// </summary>
        public poderes PoderFromDataRow(DataRow fila)
        {
            poderes poder = new poderes();
            poder.inumpoder = (int)fila["inumpoder"];
            poder.codigo = FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
            poder.dfechapoder = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechapoder"]);
            poder.snotario = FactoriaConexionSqlServer.getNullableString(fila["snotario"]);
            poder.stipopoder = FactoriaConexionSqlServer.getNullableString(fila["stipopoder"]);
            poder.bapodabogado = FactoriaConexionSqlServer.getNullableShort(fila["bapodabogado"]);
            poder.bapodprocurador = FactoriaConexionSqlServer.getNullableShort(fila["bapodprocurador"]);
            poder.numproto = FactoriaConexionSqlServer.getNullableInt(fila["numproto"]);
            poder.notarial = FactoriaConexionSqlServer.getNullableShort(fila["notarial"]);
            poder.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            poder.perso1 = FactoriaConexionSqlServer.getNullableString(fila["perso1"]);
            poder.perso2 = FactoriaConexionSqlServer.getNullableString(fila["perso2"]);
            poder.perso3 = FactoriaConexionSqlServer.getNullableString(fila["perso3"]);
            poder.perso4 = FactoriaConexionSqlServer.getNullableString(fila["perso4"]);
            poder.perso5 = FactoriaConexionSqlServer.getNullableString(fila["perso5"]);
            poder.perso6 = FactoriaConexionSqlServer.getNullableString(fila["perso6"]);
            poder.perso7 = FactoriaConexionSqlServer.getNullableString(fila["perso7"]);
            poder.perso8 = FactoriaConexionSqlServer.getNullableString(fila["perso8"]);
            poder.perso9 = FactoriaConexionSqlServer.getNullableString(fila["perso9"]);
            poder.perso10 = FactoriaConexionSqlServer.getNullableString(fila["perso10"]);
            poder.persofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha1"]);
            poder.persofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha2"]);
            poder.persofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha3"]);
            poder.personum1 = FactoriaConexionSqlServer.getNullableDouble(fila["personum1"]);
            poder.personum2 = FactoriaConexionSqlServer.getNullableDouble(fila["personum2"]);
            poder.personum3 = FactoriaConexionSqlServer.getNullableDouble(fila["personum3"]);
            poder.personum4 = FactoriaConexionSqlServer.getNullableDouble(fila["personum4"]);
            poder.personum5 = FactoriaConexionSqlServer.getNullableDouble(fila["personum5"]);
            poder.persologic1 = FactoriaConexionSqlServer.getNullableShort(fila["persologic1"]);
            poder.persologic2 = FactoriaConexionSqlServer.getNullableShort(fila["persologic2"]);
            poder.persologic3 = FactoriaConexionSqlServer.getNullableShort(fila["persologic3"]);
            poder.persologic4 = FactoriaConexionSqlServer.getNullableShort(fila["persologic4"]);
            poder.persologic5 = FactoriaConexionSqlServer.getNullableShort(fila["persologic5"]);
            poder.ubicacionpoder = FactoriaConexionSqlServer.getNullableString(fila["ubicacionpoder"]);
            poder.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            poder.icodabo = FactoriaConexionSqlServer.getNullableInt(fila["icodabo"]);
            poder.icodpro = FactoriaConexionSqlServer.getNullableInt(fila["icodpro"]);
            return poder;
        }
        /// <summary>
        /// Inserts one poderes row and returns the key it was stored under. A caller that sets
        /// inumpoder to 1 or more keeps that key. Anything below 1, such as a fresh object with 0,
        /// asks the method to number the record itself before inserting.
        /// </summary>
        public int Create(string instancia, int numEmpresa, poderes poder)
        {
            string sql;
            List<Parametro> listaParametros;

            if (poder.inumpoder < 1)
            {
                sql = "SELECT MAX(inumpoder) as 'maxcodigo' FROM poderes ";
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
                // MAX over an empty table gives one row holding DBNull, which counts as 0, so the
                // first record gets 1. With 41 as the current maximum the new record gets 42. The
                // value is written back into poder, so the caller's object carries the key after
                // the call.
                poder.inumpoder = ((tabla.Rows[0]["maxcodigo"] is DBNull)
                    ? 0 //NO HAY DATOS, LE ASIGNAMOS 0 EN REALIDAD
                    : Convert.ToInt32(tabla.Rows[0]["maxcodigo"])) + 1;
            }

            // Column list and VALUES list are in the same order, and the @names match those
            // produced by crearParametros.
            sql = "INSERT INTO poderes " +
                        "(inumpoder, codigo, dfechapoder, snotario, stipopoder, bapodabogado, bapodprocurador, " +
                        "numproto, notarial, notas, perso1, perso2, perso3, perso4, perso5, perso6, perso7, perso8, " +
                        "perso9, perso10, persofecha1, persofecha2, persofecha3, personum1, personum2, personum3, " +
                        "personum4, personum5, persologic1, persologic2, persologic3, persologic4, persologic5, " +
                        "ubicacionpoder, icodcli, icodabo, icodpro) " +
                  "VALUES (@inumpoder, @codigo, @dfechapoder, @snotario, @stipopoder, @bapodabogado, @bapodprocurador, " +
                        "@numproto, @notarial, @notas, @perso1, @perso2, @perso3, @perso4, @perso5, @perso6, @perso7, @perso8, " +
                        "@perso9, @perso10, @persofecha1, @persofecha2, @persofecha3, @personum1, @personum2, @personum3, " +
                        "@personum4, @personum5, @persologic1, @persologic2, @persologic3, @persologic4, @persologic5, " +
                        "@ubicacionpoder, @icodcli, @icodabo, @icodpro) ";
            // The parameter list is built only now, so it picks up the inumpoder that may have
            // just been computed above.
            listaParametros = crearParametros(poder);

            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            // Returns the key from the object, either the one the caller supplied or the computed
            // one, not a value read back from the database.
            return poder.inumpoder;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose inumpoder equals poder.inumpoder, using
        /// the same parameter list as Create. A record whose inumpoder matches no row changes
        /// nothing. Columns left null on the object are written as whatever the Parametro values
        /// carry, so a partly filled object replaces all 36 columns, not just the ones that were
        /// set.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, poderes poder)
        {
            string sql = "UPDATE poderes SET codigo = @codigo, dfechapoder = @dfechapoder, snotario = @snotario, " +
                        "stipopoder = @stipopoder, bapodabogado = @bapodabogado, bapodprocurador = @bapodprocurador, " +
                        "numproto = @numproto, notarial = @notarial, notas = @notas, perso1 = @perso1, " +
                        "perso2 = @perso2, perso3 = @perso3, perso4 = @perso4, perso5 = @perso5, perso6 = @perso6," +
                        "perso7 = @perso7, perso8 = @perso8, perso9 = @perso9, perso10 = @perso10, " +
                        "persofecha1 = @persofecha1, persofecha2 = @persofecha2, persofecha3 = @persofecha3, " +
                        "personum1 = @personum1, personum2 = @personum2, personum3 = @personum3, " +
                        "personum4 = @personum4, personum5 = @personum5, persologic1 = @persologic1, " +
                        "persologic2 = @persologic2, persologic3 = @persologic3, persologic4 = @persologic4, " +
                        "persologic5 = @persologic5, ubicacionpoder = @ubicacionpoder, icodcli = @icodcli, icodabo = @icodabo, " +
                        "icodpro = @icodpro " +
                        "WHERE inumpoder = @inumpoder";
            List<Parametro> listaParametros = crearParametros(poder);

            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }
                
        /// <summary>
        /// Updates one podeadj row, found by the three-part key inumpoder, linea and fecha. Imagen,
        /// descripcion, ubicacion and subidoFtp are always overwritten.
        /// </summary>
        internal void ActualizarAdjuntoPoder(string instancia, int numEmpresa, Entidades.podeadj adjuntoPoder, DateTime? fechaNueva = null)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            string sql = "UPDATE podeadj SET " +
                         " Imagen = @imagen " +
                         ", descripcion = @descripcion " +
                         ", ubicacion = @ubicacion " +
                         ", subidoFtp = @subidoFtp ";
            // Only when a new date is given do fecha and fechaFtp move to it. The WHERE still
            // matches on adjuntoPoder.fecha, so the caller must pass the object with its old date.
            // For example, a row stored under day A and called with fechaNueva day B is found by
            // day A and ends up under day B. Changing fecha without this parameter is not possible
            // here.
            if (fechaNueva != null)
            {
                sql += ",fecha = @fechaNueva, fechaFtp = @fechaNueva ";
                listaParametros.Add(new Parametro(DbType.DateTime, "fechaNueva", fechaNueva.Value));

            }
            // The WHERE is appended after the optional SET pair so that the SET list stays one
            // comma-separated run before it.
            sql += "WHERE inumpoder = @inumpoder and linea = @linea and fecha = @fecha";
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", adjuntoPoder.inumpoder));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", adjuntoPoder.fecha));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", adjuntoPoder.linea));
            listaParametros.Add(new Parametro(DbType.String, "imagen", adjuntoPoder.Imagen));
            listaParametros.Add(new Parametro(DbType.String, "descripcion", adjuntoPoder.descripcion));
            listaParametros.Add(new Parametro(DbType.String, "ubicacion", adjuntoPoder.ubicacion));
            listaParametros.Add(new Parametro(DbType.Int16, "subidoFtp", adjuntoPoder.subidoFtp));
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Loads one record by key through the column mapping in PoderFromDataRow.
        /// </summary>
        public poderes Find(string instancia, int numEmpresa, int inumpoder)
        {
            string sql = "SELECT inumpoder,codigo, dfechapoder, snotario, stipopoder, bapodabogado, bapodprocurador, " +
                        "numproto, notarial, notas, perso1, perso2, perso3, perso4, perso5, perso6, perso7, perso8, perso9, " +
                        "perso10, persofecha1, persofecha2, persofecha3, personum1, personum2, personum3, personum4, " +
                        "personum5, persologic1, persologic2, persologic3, persologic4, persologic5, ubicacionpoder, " +
                        "icodcli, icodabo, icodpro " +
                        "FROM poderes WHERE inumpoder = @inumpoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", inumpoder));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            // An unknown key throws InstanceNotFoundException with the number in the message,
            // rather than returning null as BuscarPoder does for attachments. Callers must catch
            // it.
            if (tabla.Rows.Count > 0)
            {
                return PoderFromDataRow(tabla.Rows[0]);
            }
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException("Poder no encontrado " + inumpoder);
        }

        

        /// <summary>
        /// Deletes the poderes row only and returns the count: 1 when the key existed, 0 when it
        /// did not. Rows in podecli, podeabog, podeproc and podeadj for the same inumpoder are left
        /// in place. The borrarTodos* methods below clear those, one table per call.
        /// </summary>
        public int borrarPoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "DELETE poderes WHERE inumpoder = @inumpoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return rowsAffected;
        }

        /// <summary>
        /// Adds one client link for a record and returns the affected-row count. No duplicate check
        /// is made here; existeClientePoder is the matching lookup.
        /// </summary>
        public int insertarPodecli(string instancia, int numEmpresa, podecli podercliente)
        {
            string sql = "INSERT INTO podecli (inumpoder, icodcliente) VALUES (@inumpoder, @icodcliente)";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", podercliente.inumpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcliente", podercliente.icodcliente));
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return rowsAffected;
        }

        /// <summary>
        /// Returns how many podecli rows link this exact inumpoder and icodcliente pair, 0 when
        /// none. A caller can test this for zero before insertarPodecli.
        /// </summary>
        public int existeClientePoder(string instancia, int numEmpresa, podecli podercliente)
        {
            string sql = "SELECT * FROM podecli WHERE inumpoder = @inumpoder AND icodcliente = @icodcliente";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", podercliente.inumpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcliente", podercliente.icodcliente));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return tabla.Rows.Count;
        }
        
        public int insertarPodeabo(string instancia, int numEmpresa, int numpoder, int codabo)
        {
            string sql = "INSERT INTO podeabog (inumpoder, icodabo) VALUES (@numpoder, @codabo)";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "numpoder", numpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "codabo", codabo));
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return rowsAffected;
        }
        /// <summary>
        /// Counts podeabog rows for the pair, 0 when the lawyer is not linked to that record.
        /// </summary>
        public int existeAbogadoPoder(string instancia, int numEmpresa, int numpoder, int codabo)
        {
            string sql = "SELECT * FROM podeabog WHERE inumpoder = @numpoder AND icodabo = @codabo";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "numpoder", numpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "codabo", codabo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return tabla.Rows.Count;
        }

        public int insertarPodepro(string instancia, int numEmpresa, int numpoder, int codpro)
        {
            string sql = "INSERT INTO podeproc (inumpoder, icodpro) VALUES (@numpoder, @codpro)";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "numpoder", numpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "codpro", codpro));
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return rowsAffected;
        }
        /// <summary>
        /// Counts podeproc rows for the pair, 0 when the link is absent.
        /// </summary>
        public int existeProcuradorPoder(string instancia, int numEmpresa, int numpoder, int codpro)
        {
            string sql = "SELECT * FROM podeproc WHERE inumpoder = @numpoder AND icodpro = @codpro";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "numpoder", numpoder));
            listaParametros.Add(new Parametro(DbType.Int32, "codpro", codpro));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            return tabla.Rows.Count;
        }

        /// <summary>
        /// Inserts an attachment and returns its database-assigned idAdjun. Along the way it also
        /// sets adjunto.linea and adjunto.idAdjun on the object it was given.
        /// </summary>
        public int CreateAdjunto(string instancia, int numEmpresa, podeadj adjunto)
        {

            string sql = "SELECT MAX(linea) as 'maxcodigo' FROM podeadj WHERE inumpoder = @inumpoder AND fecha = @fecha";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", adjunto.inumpoder));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", adjunto.fecha));

            // The inumpoder and fecha parameters added for this SELECT stay in the list and are
            // reused by the INSERT below, so only the remaining columns are added later.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            adjunto.linea = ((tabla.Rows[0]["maxcodigo"] is DBNull)
                ? 0 //NO HAY DATOS, LE ASIGNAMOS 0 EN REALIDAD
                : Convert.ToInt32(tabla.Rows[0]["maxcodigo"])) + 1;

            // The batch runs the INSERT and then copies SCOPE_IDENTITY(), the identity value
            // generated by that INSERT in the same scope, into the output variable @idRetorno.
            sql = "INSERT INTO podeadj " +
                        "(inumpoder, linea, fecha, Imagen, descripcion, fechaftp, subidoftp, ubicacion) " +
                  "VALUES (@inumpoder, @linea, @fecha, @imagen, @descripcion, @fechaftp, @subidoftp, @ubicacion) " +
                  "SET @idRetorno = SCOPE_IDENTITY()";

            // The output value travels in a SqlParameter passed separately from the Parametro
            // list. Direction Output is what lets its Value be read back after the call.
            SqlParameter parRetorno = new SqlParameter();
            parRetorno.DbType = System.Data.DbType.Int32;
            parRetorno.ParameterName = "@idRetorno";
            parRetorno.Value = 0;
            parRetorno.Direction = System.Data.ParameterDirection.Output;


            listaParametros.Add(new Parametro(DbType.Int32, "linea", adjunto.linea));
            listaParametros.Add(new Parametro(DbType.String, "imagen", adjunto.Imagen));
            listaParametros.Add(new Parametro(DbType.String, "descripcion", adjunto.descripcion));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaftp", adjunto.fechaFtp));
            listaParametros.Add(new Parametro(DbType.Int16, "subidoftp", adjunto.subidoFtp));
            listaParametros.Add(new Parametro(DbType.String, "ubicacion", adjunto.ubicacion));
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros, parRetorno);
            // Value is read only after ejecutarConsultaEscritura has run, because until then it
            // still holds the 0 set above.
            adjunto.idAdjun = Convert.ToInt32(parRetorno.Value);
            return adjunto.idAdjun;
        }

        /// <summary>
        /// Lists the records linked to one client through podecli, newest key first, with the
        /// display names of the client, lawyer and procurator joined in.
        /// </summary>
        public DataTable ListFromCliente(string instancia, int numEmpresa, int icodcli)
        {
            string sql = "SELECT poderes.inumpoder, poderes.codigo, poderes.dfechapoder, poderes.snotario, poderes.stipopoder, poderes.bapodabogado,  " +
                        "	 poderes.bapodprocurador, poderes.numproto, poderes.notarial, poderes.notas, poderes.perso1, poderes.perso2, " +
                        "	 poderes.perso3, poderes.perso4, poderes.perso5, poderes.perso6, poderes.perso7, poderes.perso8, poderes.perso9, " +
                        "	 poderes.perso10, poderes.persofecha1, poderes.persofecha2, poderes.persofecha3, poderes.personum1,  " +
                        "	 poderes.personum2, poderes.personum3, poderes.personum4, poderes.personum5, poderes.persologic1, poderes.persologic2,  " +
                        "	 poderes.persologic3, poderes.persologic4, poderes.persologic5, poderes.ubicacionpoder , " +
                        "	 clientes.snombrecli as cliente, abogados.snombreabo as abogado, procurad.snombrepro as procurador" +
                        "     FROM poderes" +
                        "     left join podecli on poderes.inumpoder = podecli.inumpoder" +
                        "     left join clientes on poderes.icodcli = clientes.icodcli" +
                        "     left join abogados on poderes.icodabo = abogados.icodabo" +
                        "     left join procurad on poderes.icodpro = procurad.icodpro ";
            // The filter uses the podecli link table, while the cliente name column comes from
            // poderes.icodcli. So a row can show a different client from the one searched. For
            // example, record 7 with icodcli 3 that is linked in podecli to client 5 appears when
            // 5 is searched, with cliente showing the name of client 3. The WHERE on the
            // left-joined podecli also drops records that have no link rows at all.
            sql += "   WHERE podecli.icodcliente = @icodcliente ";

            sql += "   ORDER BY poderes.inumpoder DESC ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcliente", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);            
        }

        /// <summary>
        /// Lists the records whose own icodabo is the given lawyer, newest first. The podeabog link
        /// table is not consulted, so a lawyer linked only there does not produce rows.
        /// </summary>
        public DataTable ListFromAbogado(string instancia, int numEmpresa, int icodabo)
        {
            string sql = "SELECT poderes.inumpoder, poderes.codigo, poderes.dfechapoder, poderes.snotario, poderes.stipopoder, poderes.bapodabogado,  " +
                        "	 poderes.bapodprocurador, poderes.numproto, poderes.notarial, poderes.notas, poderes.perso1, poderes.perso2, " +
                        "	 poderes.perso3, poderes.perso4, poderes.perso5, poderes.perso6, poderes.perso7, poderes.perso8, poderes.perso9, " +
                        "	 poderes.perso10, poderes.persofecha1, poderes.persofecha2, poderes.persofecha3, poderes.personum1,  " +
                        "	 poderes.personum2, poderes.personum3, poderes.personum4, poderes.personum5, poderes.persologic1, poderes.persologic2,  " +
                        "	 poderes.persologic3, poderes.persologic4, poderes.persologic5, poderes.ubicacionpoder , " +
                        "	 clientes.snombrecli as cliente, abogados.snombreabo as abogado, procurad.snombrepro as procurador" +
                        "     FROM poderes" +
                        "     left join clientes on poderes.icodcli = clientes.icodcli" +
                        "     left join abogados on poderes.icodabo = abogados.icodabo" +
                        "     left join procurad on poderes.icodpro = procurad.icodpro ";
            // The filter is on the joined abogados row. A record whose icodabo has no matching
            // abogados row gets null there and is left out, even when poderes.icodabo equals the
            // argument.
            sql += "   WHERE abogados.icodabo = @icodabo ";

            sql += "   ORDER BY poderes.inumpoder DESC ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodabo", icodabo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Mirror of ListFromAbogado for procurators: it filters on poderes.icodpro through the
        /// joined procurad row and ignores the podeproc link table.
        /// </summary>
        public DataTable ListFromProcurador(string instancia, int numEmpresa, int icodpro)
        {
            string sql = "SELECT poderes.inumpoder, poderes.codigo, poderes.dfechapoder, poderes.snotario, poderes.stipopoder, poderes.bapodabogado,  " +
                        "	 poderes.bapodprocurador, poderes.numproto, poderes.notarial, poderes.notas, poderes.perso1, poderes.perso2, " +
                        "	 poderes.perso3, poderes.perso4, poderes.perso5, poderes.perso6, poderes.perso7, poderes.perso8, poderes.perso9, " +
                        "	 poderes.perso10, poderes.persofecha1, poderes.persofecha2, poderes.persofecha3, poderes.personum1,  " +
                        "	 poderes.personum2, poderes.personum3, poderes.personum4, poderes.personum5, poderes.persologic1, poderes.persologic2,  " +
                        "	 poderes.persologic3, poderes.persologic4, poderes.persologic5, poderes.ubicacionpoder , " +
                        "	 clientes.snombrecli as cliente, abogados.snombreabo as abogado, procurad.snombrepro as procurador" +
                        "     FROM poderes" +
                        "     left join clientes on poderes.icodcli = clientes.icodcli" +
                        "     left join abogados on poderes.icodabo = abogados.icodabo" +
                        "     left join procurad on poderes.icodpro = procurad.icodpro ";
            // As with abogados, a record whose icodpro matches no procurad row is excluded.
            sql += "   WHERE procurad.icodpro = @icodpro ";

            sql += "   ORDER BY poderes.inumpoder DESC ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Returns every record with the joined names, newest first. Unlike the ListFrom* queries,
        /// it also returns the raw icodcli, icodabo and icodpro columns.
        /// </summary>
        public DataTable ObtenerPoderes(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            // A non-empty filtroAdicional is placed word for word after WHERE. It must be valid
            // SQL written against the aliases pod, cli, abo and pro. Null or empty means no WHERE
            // clause.
            string sql = "SELECT pod.inumpoder, pod.codigo, pod.dfechapoder, pod.snotario, pod.stipopoder, pod.bapodabogado, " +
                         "pod.bapodprocurador, pod.numproto, pod.notarial, pod.notas, pod.perso1, pod.perso2, pod.perso3, pod.perso4, " +
                         "pod.perso5, pod.perso6, pod.perso7, pod.perso8, pod.perso9, pod.perso10, pod.persofecha1, pod.persofecha2, " +
                         "pod.persofecha3, pod.personum1, pod.personum2, pod.personum3, pod.personum4, pod.personum5, pod.persologic1, " +
                         "pod.persologic2, pod.persologic3, pod.persologic4, pod.persologic5, pod.ubicacionpoder, pod.icodcli, " +
                         "pod.icodabo, pod.icodpro, cli.snombrecli as cliente, abo.snombreabo as abogado, pro.snombrepro as procurador " +
                         "FROM poderes pod " +
                         "LEFT JOIN clientes cli on cli.icodcli = pod.icodcli " +
                         "LEFT JOIN abogados abo on abo.icodabo = pod.icodabo " +
                         "LEFT JOIN procurad pro on pro.icodpro = pod.icodpro " +
                         (!string.IsNullOrEmpty(filtroAdicional) ? string.Format(" WHERE {0} ", filtroAdicional) : "") +
                         "ORDER BY pod.inumpoder DESC";
            // No parameters are bound, so the filter text cannot refer to @placeholders and must
            // carry its values inline.
            List<Parametro> listaParametros = new List<Parametro>();
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Returns the clients linked to a record through podecli, with contact and address
        /// columns.
        /// </summary>
        public DataTable ObtenerClientesPoder(string instancia, int numEmpresa, int numPoder)
        {
            // The left join keeps a link whose client row is missing, and returns it with null
            // client columns.
            string sql = "SELECT C.icodcli, C.snombrecli, C.stelefonocli, C.sfaxcli, C.sdomiciliocli, C.scodpostalcli, C.spoblacioncli, C.sprovinciacli, C.snombrepais " +
                        "--[camposperso] " +
                        "FROM podecli " +
                        "left join clientes C on podecli.icodcliente = C.icodcli " +
                        "--[leftjoinperso] " +
                        "WHERE podecli.inumpoder = @inumpoder";

            // The text, which holds the markers --[camposperso] and --[leftjoinperso] at the
            // column and join positions, is handed to ServicioPerso.IncluirConsultaPerso together
            // with 100. Its result replaces sql before the parameter is bound.
            sql = Modelo.Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 100);

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Returns the lawyers linked to a record through podeabog. Because of the left join, a
        /// link to a missing abogados row still comes back, with null columns.
        /// </summary>
        public DataTable ObtenerAbogadosPoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "SELECT abogados.icodabo, abogados.snombreabo, abogados.stelefonoabo, abogados.sfaxabo, abogados.spoblacionabo, abogados.scodpostalabo, abogados.sdomicilioabo, abogados.sprovinciaabo, abogados.sNombrePais " +
                        "FROM podeabog " +
                        "left join abogados on podeabog.icodabo = abogados.icodabo " +
                        "WHERE podeabog.inumpoder = @inumpoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }
        /// <summary>
        /// Returns the procurators linked through podeproc, with the same left-join behaviour for
        /// missing procurad rows.
        /// </summary>
        public DataTable ObtenerProcuradoresPoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "SELECT procurad.icodpro, procurad.snombrepro, procurad.stelefonopro, procurad.sfaxpro, procurad.sdomiciliopro, procurad.spoblacionpro, procurad.sprovinciapro, procurad.scodpostalpro, procurad.sNombrePais " +
                        "FROM podeproc " +
                        "left join procurad on podeproc.icodpro = procurad.icodpro " +
                        "WHERE podeproc.inumpoder = @inumpoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        public DataTable ObtenerAdjuntosPoder(string instancia, int numEmpresa, int numPoder, bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            // Only the poderes attachment source is requested, and filtrarPorPoder limits the rows
            // to one record. Together these make @inumpoder the parameter the generated text
            // expects.
            var includeConfig = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>
            {
                ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosPoderes
            };
            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos
            {
                filtrarPorPoder = true // Solo se cargaran los adjuntos del poder
            };
            // obtenerEsSQLite false asks for SQL Server syntax. estandarizarCampos is passed
            // through unchanged here and again to SQLBuildPropAdj, so both steps agree on how
            // columns are named.
            string sql = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(includeConfig, filtros, obtenerEsSQLite: false, estandarizarCampos).ToString();
            // With tienePropAdj set, the text is rebuilt by propiedadesAdjun.SQLBuildPropAdj,
            // using fecha, idAdjun and the propiedadesAdjun table as its arguments.
            if (tienePropAdj) 
                sql = Entidades.propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fecha", "idAdjun", "propiedadesAdjun", true, "@icodcli");
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Finds one attachment by its three-part key together with its PropiedadesAdjun data, and
        /// returns null when there is no such row.
        /// </summary>
        public Modelo.Entidades.podeadj BuscarPoder(string instancia, int numEmpresa, int linea, int numPoder, DateTime fecha)
        {
            // The join matches only property rows whose idTablaOrigen is the Poderes value of
            // TablaOrigenAdjun. That value is written into the text as a number, not as a
            // parameter. COALESCE turns a missing seleccionado or publicarweb into a bit 0, so
            // podeadj.FromDataRow sees false rather than null when there is no property row.
            String sql = $"SELECT inumpoder, fecha, linea, Imagen, descripcion, ubicacion, fechaFtp, subidoFtp, A.idAdjun as idAdjun, idcarpeta, " +
                         "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta  " +
                         "FROM podeadj A " +
                         $"LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = A.idAdjun and P.idTablaOrigen = {(short)GestionAdjuntosWeb.Adjuntos.TablaOrigenAdjun.Poderes} " +
                         "WHERE inumpoder = @inumpoder and linea = @linea and fecha = @fecha";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            // If several property rows join to one attachment, only the first row returned is
            // used.
            if (tabla.Rows.Count > 0)
            {
                return podeadj.FromDataRow(tabla.Rows[0]);
            }
            else
                return null;
        }
        /// <summary>
        /// Same lookup and same join as the overload above, keyed by the identity idAdjun instead
        /// of inumpoder, linea and fecha.
        /// </summary>
        public Modelo.Entidades.podeadj BuscarPoder(string instancia, int numEmpresa, int idAdjun)
        {
            String sql = $"SELECT inumpoder, fecha, linea, Imagen, descripcion, ubicacion, fechaFtp, subidoFtp, A.idAdjun as idAdjun, idcarpeta, " +
                         "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta  " +
                         "FROM podeadj A " +
                         $"LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = A.idAdjun and P.idTablaOrigen = {(short)GestionAdjuntosWeb.Adjuntos.TablaOrigenAdjun.Poderes} " +
                         "WHERE A.idAdjun = @idAdjun";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
            if (tabla.Rows.Count > 0)
            {
                return podeadj.FromDataRow(tabla.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Removes a single client link. The three methods below remove a single procurator link or
        /// lawyer link in the same way, and all three send their DELETE through
        /// ejecutarConsultaLectura, so nothing is returned.
        /// </summary>
        public void borrarClienteDePoder(string instancia, int numEmpresa, int numPoder, int numCliente)
        {
            string sql = "DELETE podecli WHERE inumPoder = @inumPoder AND icodcliente = @icodcliente";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcliente", numCliente));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }
        /// <summary>
        /// Deletes only the podeproc row for this pair; the procurad row itself is untouched.
        /// </summary>
        public void borrarProcuradorDePoder(string instancia, int numEmpresa, int numPoder, int numProcurador)
        {
            string sql = "DELETE podeproc WHERE inumPoder = @inumPoder AND icodpro = @icodpro";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            listaParametros.Add(new Parametro(DbType.Int32, "icodpro", numProcurador));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }
        /// <summary>
        /// Deletes only the podeabog row for this pair; the abogados row itself is untouched.
        /// </summary>
        public void borrarAbogadoDePoder(string instancia, int numEmpresa, int numPoder, int numAbogado)
        {
            string sql = "DELETE podeabog WHERE inumPoder = @inumPoder AND icodabo = @icodabo";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            listaParametros.Add(new Parametro(DbType.Int32, "icodabo", numAbogado));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Deletes one attachment by its three-part key and reports its idAdjun through the out
        /// parameter.
        /// </summary>
        public void borrarAdjuntoDePoder(string instancia, int numEmpresa, int numPoder, DateTime fecha, int linea, out int idEliminado)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            // The id has to be read before the DELETE, because once the row is gone it can no
            // longer be looked up. The same parameter list serves both statements.
            string sql = "SELECT idAdjun FROM podeadj WHERE inumPoder = @inumPoder AND linea = @linea AND fecha = @fecha";
            // The last argument 0 is passed to ejecutarConsultaValorUnico along with the query,
            // and whatever it returns becomes idEliminado.
            int idAdj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros, 0);
            idEliminado = idAdj;

            sql = "DELETE podeadj WHERE inumPoder = @inumPoder AND linea = @linea AND fecha = @fecha";
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

        }

        /// <summary>
        /// Deletes by identity alone. This is the counterpart of the BuscarPoder overload that
        /// takes idAdjun.
        /// </summary>
        public void borrarAdjuntoDePoder(string instancia, int numEmpresa, int idAdjun)
        {
            string sql = "DELETE podeadj WHERE idAdjun = @idAdjun";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Removes every podeadj row of the record, for all dates and lines. It touches no
        /// PropiedadesAdjun rows.
        /// </summary>
        public void borrarTodosAdjuntosDePoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "DELETE podeadj WHERE inumPoder = @inumPoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Removes every client link of the record. Together with the next two methods,
        /// borrarTodosAdjuntosDePoder and borrarPoder, this clears a record fully, but none of them
        /// calls the others.
        /// </summary>
        public void borrarTodosClientesDePoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "DELETE podecli WHERE inumPoder = @inumPoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Removes every podeabog link of the record.
        /// </summary>
        public void borrarTodosAbogadosDePoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "DELETE podeabog WHERE inumPoder = @inumPoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }
        /// <summary>
        /// Removes every podeproc link of the record.
        /// </summary>
        public void borrarTodosProcuradoresDePoder(string instancia, int numEmpresa, int numPoder)
        {
            string sql = "DELETE podeproc WHERE inumPoder = @inumPoder";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumpoder", numPoder));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Proposes the next numeric codigo: the largest codigo that SQL Server's ISNUMERIC
        /// accepts, plus 1. Codes that are not numeric are ignored, and an empty result gives 1.
        /// </summary>
        public int maxCodigo(string instancia, int numEmpresa)
        {
            // The CAST to float compares codes as numbers, not text. With codes "9" and "10" the
            // maximum is 10, not "9", and the result is 11.
            string sql = "select MAX(CAST(codigo AS float))  as 'maxcodigo' from poderes where ISNUMERIC(codigo) = 1 ";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);            
            // Convert.ToInt32 rounds a fractional maximum to the nearest whole number before the
            // +1, so a stored 12.7 gives 14.
            return ((tabla.Rows[0]["maxcodigo"] is DBNull) ? 0 : Convert.ToInt32(tabla.Rows[0]["maxcodigo"])) + 1;
        }
    }
}
