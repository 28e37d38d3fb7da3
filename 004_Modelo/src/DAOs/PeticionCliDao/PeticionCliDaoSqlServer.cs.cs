/*
 * Reads and writes rows of the [peticioncli] table on SQL Server, with one method each to insert,
 * update, delete and look a row up by id. Every public method builds its connection from the
 * instancia and numEmpresa it receives, so each call can reach a different company database.
 * Inserts and updates both go through crearParametrosPeticioncli, which turns the entity into a
 * parameter list for FactoriaConexionSqlServer.ejecutarConsultaEscritura. The lookup reads a
 * DataTable through ejecutarConsultaLectura and rebuilds the entity in getPeticioncliFromDataRow.
 * The class keeps no fields, so the SQL column lists, the parameter list and the row mapping must
 * be edited together whenever a column is added or renamed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.PeticionCliDao
{
    /// <summary>
    /// Clase PeticionCliDaoSqlServer de acceso a los datos de la tabla [peticioncli] al tener como modelo de acceso a datos
    /// Sql Server de Microsoft.
    /// </summary>
    public class PeticionCliDaoSqlServer
    {
        /// <summary>
        /// Obtención de los parámetros a añadir en la ejecución de la sentencia Sql INSERT, UPDATE para mantenimiento de tabla [peticioncli]
        /// </summary>
        private List<Parametro> crearParametrosPeticioncli(peticioncli peticioncli)
        {
       // The INSERT and the UPDATE share this list, which holds one entry for the key plus one for
       // each of the 50 data columns, 51 in all. Each name equals a placeholder in those SQL texts
       // with the @ dropped, so a renamed column must be renamed here as well.
       List<Parametro> parametros = new List<Parametro>();

       // The INSERT text never names @id, so only the UPDATE uses this entry, where it picks the
       // row in the WHERE clause. For a new entity the value placed here has no part in what is
       // inserted.
       parametros.Add(new Parametro(DbType.Int32, "id", peticioncli.id));
       parametros.Add(new Parametro(DbType.Int32, "icodcli", peticioncli.icodcli));
       // dfecha and fecharealizada go as DateTime, matching the getNullableDateTime reads in
       // getPeticioncliFromDataRow.
       parametros.Add(new Parametro(DbType.DateTime, "dfecha", peticioncli.dfecha));
       parametros.Add(new Parametro(DbType.String, "sdescripcion", peticioncli.sdescripcion));
       // unidades is the only Double in the list. fpreciounitario, dctolinea, importe and the
       // por... rates below go as Decimal, so a value such as 12.10 is sent exactly rather than as
       // a binary floating-point approximation.
       parametros.Add(new Parametro(DbType.Double, "unidades", peticioncli.unidades));
       parametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", peticioncli.fpreciounitario));
       parametros.Add(new Parametro(DbType.Decimal, "dctolinea", peticioncli.dctolinea));
       parametros.Add(new Parametro(DbType.Decimal, "importe", peticioncli.importe));
       parametros.Add(new Parametro(DbType.String, "notas", peticioncli.notas));
       parametros.Add(new Parametro(DbType.String, "CtaServArt", peticioncli.CtaServArt));
       parametros.Add(new Parametro(DbType.String, "ctaiva", peticioncli.ctaiva));
       parametros.Add(new Parametro(DbType.Decimal, "porrecargo", peticioncli.porrecargo));
       parametros.Add(new Parametro(DbType.Decimal, "poriva", peticioncli.poriva));
       parametros.Add(new Parametro(DbType.String, "ctairpf", peticioncli.ctairpf));
       parametros.Add(new Parametro(DbType.Decimal, "porirpf", peticioncli.porirpf));
       parametros.Add(new Parametro(DbType.Int32, "codsubusu", peticioncli.codsubusu));
       // The Int16 entries here are read back with getNullableShort in getPeticioncliFromDataRow,
       // so a DbType changed here needs the matching helper changed there.
       parametros.Add(new Parametro(DbType.Int16, "realizada", peticioncli.realizada));
       parametros.Add(new Parametro(DbType.DateTime, "fecharealizada", peticioncli.fecharealizada));
       parametros.Add(new Parametro(DbType.Int16, "facturar", peticioncli.facturar));
       // facturado travels as String, unlike facturar just above, which is Int16; the reader also
       // treats facturado as a string.
       parametros.Add(new Parametro(DbType.String, "facturado", peticioncli.facturado));
       parametros.Add(new Parametro(DbType.Int32, "inumfactura", peticioncli.inumfactura));
       parametros.Add(new Parametro(DbType.Int32, "yearfact", peticioncli.yearfact));
       parametros.Add(new Parametro(DbType.Int32, "subusufact", peticioncli.subusufact));
       parametros.Add(new Parametro(DbType.String, "serie", peticioncli.serie));
       // icodmedicoE, icodmutuaE and icodpacienteE have R counterparts further down, and each of
       // the six is its own Int32 parameter and column.
       parametros.Add(new Parametro(DbType.Int32, "icodmedicoE", peticioncli.icodmedicoE));
       parametros.Add(new Parametro(DbType.Int32, "icodmutuaE", peticioncli.icodmutuaE));
       parametros.Add(new Parametro(DbType.Int32, "icodpacienteE", peticioncli.icodpacienteE));
       parametros.Add(new Parametro(DbType.Int32, "idtipofact", peticioncli.idtipofact));
       parametros.Add(new Parametro(DbType.String, "snombreE", peticioncli.snombreE));
       parametros.Add(new Parametro(DbType.String, "snombreR", peticioncli.snombreR));
       parametros.Add(new Parametro(DbType.String, "snumauto", peticioncli.snumauto));
       parametros.Add(new Parametro(DbType.String, "formapago", peticioncli.formapago));
       parametros.Add(new Parametro(DbType.Int16, "iforfait", peticioncli.iforfait));
       parametros.Add(new Parametro(DbType.Int16, "iguardia", peticioncli.iguardia));
       parametros.Add(new Parametro(DbType.Int16, "ipdtemutua", peticioncli.ipdtemutua));
       parametros.Add(new Parametro(DbType.Int16, "iempresas", peticioncli.iempresas));
       parametros.Add(new Parametro(DbType.Int32, "icodmedicoR", peticioncli.icodmedicoR));
       parametros.Add(new Parametro(DbType.Int32, "icodmutuaR", peticioncli.icodmutuaR));
       parametros.Add(new Parametro(DbType.Int32, "icodpacienteR", peticioncli.icodpacienteR));
       parametros.Add(new Parametro(DbType.Int32, "idgasto", peticioncli.idgasto));
       parametros.Add(new Parametro(DbType.Int32, "icodtrabajadorE", peticioncli.icodtrabajadorE));
       parametros.Add(new Parametro(DbType.Int32, "icodtrabajadorR", peticioncli.icodtrabajadorR));
       // The ...tit entries follow the same types as inumfactura, yearfact, subusufact, serie and
       // idgasto above: Int32, Int32, Int32, String and Int32.
       parametros.Add(new Parametro(DbType.Int32, "inumfacturatit", peticioncli.inumfacturatit));
       parametros.Add(new Parametro(DbType.Int32, "yearfacttit", peticioncli.yearfacttit));
       parametros.Add(new Parametro(DbType.Int32, "subusufacttit", peticioncli.subusufacttit));
       parametros.Add(new Parametro(DbType.String, "serietit", peticioncli.serietit));
       parametros.Add(new Parametro(DbType.Int32, "idgastotit", peticioncli.idgastotit));
       parametros.Add(new Parametro(DbType.Int32, "icodtitular", peticioncli.icodtitular));
       parametros.Add(new Parametro(DbType.Int16, "iayudante", peticioncli.iayudante));
       parametros.Add(new Parametro(DbType.Int16, "igastosolotit", peticioncli.igastosolotit));
       parametros.Add(new Parametro(DbType.Int16, "ifactconsultorio", peticioncli.ifactconsultorio));

            return parametros;
        }

        /// <summary>
        /// Método crearPeticioncli de la clase PeticionCliDaoSqlServer para insertar un nuevo registro en la tabla [peticioncli]
        /// </summary>
        /// <param name="peticioncli">Entidad de negocio de la tabla [peticioncli]</param>
        /// <returns>Clave primaria del registro insertado</returns>
        public int crearPeticioncli(string instancia, int numEmpresa, peticioncli peticioncli)
        {
       // The column list and the VALUES list pair up by position, so the nth column receives the
       // nth placeholder and both lists must change together. The id column is left out, and the
       // trailing SET runs in the same batch, so SCOPE_IDENTITY() returns the identity this INSERT
       // produced and not one generated in another scope such as a trigger.
       string SQL = @" INSERT INTO [peticioncli] 
                    (
     icodcli,
     dfecha,
     sdescripcion,
     unidades,
     fpreciounitario,
     dctolinea,
     importe,
     notas,
     CtaServArt,
     ctaiva,
     porrecargo,
     poriva,
     ctairpf,
     porirpf,
     codsubusu,
     realizada,
     fecharealizada,
     facturar,
     facturado,
     inumfactura,
     yearfact,
     subusufact,
     serie,
     icodmedicoE,
     icodmutuaE,
     icodpacienteE,
     idtipofact,
     snombreE,
     snombreR,
     snumauto,
     formapago,
     iforfait,
     iguardia,
     ipdtemutua,
     iempresas,
     icodmedicoR,
     icodmutuaR,
     icodpacienteR,
     idgasto,
     icodtrabajadorE,
     icodtrabajadorR,
     inumfacturatit,
     yearfacttit,
     subusufacttit,
     serietit,
     idgastotit,
     icodtitular,
     iayudante,
     igastosolotit,
     ifactconsultorio
                    ) 
                     VALUES (
    @icodcli,
    @dfecha,
    @sdescripcion,
    @unidades,
    @fpreciounitario,
    @dctolinea,
    @importe,
    @notas,
    @CtaServArt,
    @ctaiva,
    @porrecargo,
    @poriva,
    @ctairpf,
    @porirpf,
    @codsubusu,
    @realizada,
    @fecharealizada,
    @facturar,
    @facturado,
    @inumfactura,
    @yearfact,
    @subusufact,
    @serie,
    @icodmedicoE,
    @icodmutuaE,
    @icodpacienteE,
    @idtipofact,
    @snombreE,
    @snombreR,
    @snumauto,
    @formapago,
    @iforfait,
    @iguardia,
    @ipdtemutua,
    @iempresas,
    @icodmedicoR,
    @icodmutuaR,
    @icodpacienteR,
    @idgasto,
    @icodtrabajadorE,
    @icodtrabajadorR,
    @inumfacturatit,
    @yearfacttit,
    @subusufacttit,
    @serietit,
    @idgastotit,
    @icodtitular,
    @iayudante,
    @igastosolotit,
    @ifactconsultorio
                     ) 
                     SET @idRetorno = SCOPE_IDENTITY() ";

            // The output parameter travels apart from the entity list. It starts at 0 and is
            // filled by the batch's SET statement, so its Value only means something after
            // ejecutarConsultaEscritura returns.
            SqlParameter out_id = new SqlParameter
                {
                    DbType = DbType.Int32,
                    ParameterName = "@idRetorno",
                    Value = 0,
                    Direction = ParameterDirection.Output
                };
            
            // The entity's parameters and the output parameter are passed together. The connection
            // is looked up from instancia and numEmpresa at this moment, so the row is written to
            // whichever company database those two values select.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, crearParametrosPeticioncli(peticioncli), out_id);
            // Convert.ToInt32 unwraps the boxed output value into the new row's key. Callers can
            // pass that key on to buscarPeticioncli, actualizarPeticioncli or eliminarPeticioncli.
            return Convert.ToInt32(out_id.Value);
        }

        /// <summary>
        /// Método actualizarPeticioncli de la clase PeticionCliDaoSqlServer para actualizar el registro en la tabla [peticioncli]
        /// </summary>
        /// <param name="peticioncli">Entidad de negocio de la tabla [peticioncli]</param>
        public void actualizarPeticioncli(string instancia, int numEmpresa, peticioncli peticioncli)
        {
       // Every data column is overwritten from the entity, so a caller changing one field should
       // start from the entity returned by buscarPeticioncli. Fields left at their defaults in a
       // freshly built entity would replace the stored values. The row is chosen only by @id.
       string SQL = @" UPDATE [peticioncli] SET 
     icodcli = @icodcli,
     dfecha = @dfecha,
     sdescripcion = @sdescripcion,
     unidades = @unidades,
     fpreciounitario = @fpreciounitario,
     dctolinea = @dctolinea,
     importe = @importe,
     notas = @notas,
     CtaServArt = @CtaServArt,
     ctaiva = @ctaiva,
     porrecargo = @porrecargo,
     poriva = @poriva,
     ctairpf = @ctairpf,
     porirpf = @porirpf,
     codsubusu = @codsubusu,
     realizada = @realizada,
     fecharealizada = @fecharealizada,
     facturar = @facturar,
     facturado = @facturado,
     inumfactura = @inumfactura,
     yearfact = @yearfact,
     subusufact = @subusufact,
     serie = @serie,
     icodmedicoE = @icodmedicoE,
     icodmutuaE = @icodmutuaE,
     icodpacienteE = @icodpacienteE,
     idtipofact = @idtipofact,
     snombreE = @snombreE,
     snombreR = @snombreR,
     snumauto = @snumauto,
     formapago = @formapago,
     iforfait = @iforfait,
     iguardia = @iguardia,
     ipdtemutua = @ipdtemutua,
     iempresas = @iempresas,
     icodmedicoR = @icodmedicoR,
     icodmutuaR = @icodmutuaR,
     icodpacienteR = @icodpacienteR,
     idgasto = @idgasto,
     icodtrabajadorE = @icodtrabajadorE,
     icodtrabajadorR = @icodtrabajadorR,
     inumfacturatit = @inumfacturatit,
     yearfacttit = @yearfacttit,
     subusufacttit = @subusufacttit,
     serietit = @serietit,
     idgastotit = @idgastotit,
     icodtitular = @icodtitular,
     iayudante = @iayudante,
     igastosolotit = @igastosolotit,
     ifactconsultorio = @ifactconsultorio
                     WHERE 
     id = @id ";

            // The same builder as the insert is used here. The id entry that the INSERT ignores is
            // the one that selects the row in this statement.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, crearParametrosPeticioncli(peticioncli));
            if (resultado == 0)
            {
            }
        }

        /// <summary>
        /// Método eliminarPeticioncli de la clase PeticionCliDaoSqlServer para eliminar un registro en la tabla [peticioncli]
        /// </summary>
        /// <param name="id">Clave primaria del registro que se quiere eliminar</param>
        public void eliminarPeticioncli(string instancia, int numEmpresa, int id)
        {
       // T-SQL accepts DELETE without FROM. Only the row whose id matches is removed, so the
       // statement needs just the key parameter and not the full entity list.
       string SQL = @" DELETE [peticioncli] 
                     WHERE 
     id = @id ";

            List<Parametro> listaParametros = new List<Parametro>();
            
            // The name "id" matches @id in the WHERE clause, with the same Int32 type that the
            // shared builder uses for the key.
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, listaParametros);
            if (resultado == 0)
            {
            }
        }

        /// <summary>
        /// Método getPeticioncliFromDataRow de la clase PeticionCliDaoSqlServer para obtener un objeto con datos de la tabla [peticioncli] del DataRow pasado como parámetro
        /// </summary>
        /// <param name="fila">DataRow con datos de un registro de la tabla [peticioncli]</param>
        private peticioncli getPeticioncliFromDataRow(DataRow fila)
        {
            // A fresh entity is built for each row. The row must carry every column read below,
            // which the SELECT * in buscarPeticioncli provides. Indexing a column the row lacks
            // throws ArgumentException.
            peticioncli peticioncli = new peticioncli();
            
            // The key is converted directly and not through a getNullable helper, so a DBNull here
            // would make Convert.ToInt32 throw. Every other column below goes through a helper.
            peticioncli.id = Convert.ToInt32(fila["id"]);
            // Each helper matches the column's type and mirrors the DbType chosen in
            // crearParametrosPeticioncli. Int is used for Int32 columns and Short for Int16 ones,
            // and Decimal, Double, String and DateTime are used likewise.
            peticioncli.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            peticioncli.dfecha = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecha"]);
            peticioncli.sdescripcion = FactoriaConexionSqlServer.getNullableString(fila["sdescripcion"]);
            // unidades is the one column read with getNullableDouble, matching its DbType.Double
            // parameter.
            peticioncli.unidades = FactoriaConexionSqlServer.getNullableDouble(fila["unidades"]);
            peticioncli.fpreciounitario = FactoriaConexionSqlServer.getNullableDecimal(fila["fpreciounitario"]);
            peticioncli.dctolinea = FactoriaConexionSqlServer.getNullableDecimal(fila["dctolinea"]);
            peticioncli.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
            peticioncli.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            peticioncli.CtaServArt = FactoriaConexionSqlServer.getNullableString(fila["CtaServArt"]);
            peticioncli.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            peticioncli.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(fila["porrecargo"]);
            peticioncli.poriva = FactoriaConexionSqlServer.getNullableDecimal(fila["poriva"]);
            peticioncli.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            peticioncli.porirpf = FactoriaConexionSqlServer.getNullableDecimal(fila["porirpf"]);
            peticioncli.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            peticioncli.realizada = FactoriaConexionSqlServer.getNullableShort(fila["realizada"]);
            peticioncli.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            peticioncli.facturar = FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);
            peticioncli.facturado = FactoriaConexionSqlServer.getNullableString(fila["facturado"]);
            peticioncli.inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]);
            peticioncli.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
            peticioncli.subusufact = FactoriaConexionSqlServer.getNullableInt(fila["subusufact"]);
            peticioncli.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            peticioncli.icodmedicoE = FactoriaConexionSqlServer.getNullableInt(fila["icodmedicoE"]);
            peticioncli.icodmutuaE = FactoriaConexionSqlServer.getNullableInt(fila["icodmutuaE"]);
            peticioncli.icodpacienteE = FactoriaConexionSqlServer.getNullableInt(fila["icodpacienteE"]);
            peticioncli.idtipofact = FactoriaConexionSqlServer.getNullableInt(fila["idtipofact"]);
            peticioncli.snombreE = FactoriaConexionSqlServer.getNullableString(fila["snombreE"]);
            peticioncli.snombreR = FactoriaConexionSqlServer.getNullableString(fila["snombreR"]);
            peticioncli.snumauto = FactoriaConexionSqlServer.getNullableString(fila["snumauto"]);
            peticioncli.formapago = FactoriaConexionSqlServer.getNullableString(fila["formapago"]);
            peticioncli.iforfait = FactoriaConexionSqlServer.getNullableShort(fila["iforfait"]);
            peticioncli.iguardia = FactoriaConexionSqlServer.getNullableShort(fila["iguardia"]);
            peticioncli.ipdtemutua = FactoriaConexionSqlServer.getNullableShort(fila["ipdtemutua"]);
            peticioncli.iempresas = FactoriaConexionSqlServer.getNullableShort(fila["iempresas"]);
            peticioncli.icodmedicoR = FactoriaConexionSqlServer.getNullableInt(fila["icodmedicoR"]);
            peticioncli.icodmutuaR = FactoriaConexionSqlServer.getNullableInt(fila["icodmutuaR"]);
            peticioncli.icodpacienteR = FactoriaConexionSqlServer.getNullableInt(fila["icodpacienteR"]);
            peticioncli.idgasto = FactoriaConexionSqlServer.getNullableInt(fila["idgasto"]);
            peticioncli.icodtrabajadorE = FactoriaConexionSqlServer.getNullableInt(fila["icodtrabajadorE"]);
            peticioncli.icodtrabajadorR = FactoriaConexionSqlServer.getNullableInt(fila["icodtrabajadorR"]);
            // The ...tit columns use the same helper types as their counterparts inumfactura,
            // yearfact, subusufact, serie and idgasto above.
            peticioncli.inumfacturatit = FactoriaConexionSqlServer.getNullableInt(fila["inumfacturatit"]);
            peticioncli.yearfacttit = FactoriaConexionSqlServer.getNullableInt(fila["yearfacttit"]);
            peticioncli.subusufacttit = FactoriaConexionSqlServer.getNullableInt(fila["subusufacttit"]);
            peticioncli.serietit = FactoriaConexionSqlServer.getNullableString(fila["serietit"]);
            peticioncli.idgastotit = FactoriaConexionSqlServer.getNullableInt(fila["idgastotit"]);
            peticioncli.icodtitular = FactoriaConexionSqlServer.getNullableInt(fila["icodtitular"]);
            peticioncli.iayudante = FactoriaConexionSqlServer.getNullableShort(fila["iayudante"]);
            peticioncli.igastosolotit = FactoriaConexionSqlServer.getNullableShort(fila["igastosolotit"]);
            peticioncli.ifactconsultorio = FactoriaConexionSqlServer.getNullableShort(fila["ifactconsultorio"]);            
            // The entity is filled from these 51 columns only, and any other column returned by
            // SELECT * is left unread.
            return peticioncli;
        }

        /// <summary>
        /// Método buscarPeticioncli de la clase PeticionCliDaoSqlServer para obtener un objeto con los datos de un registro concreto de la tabla [peticioncli]
        /// </summary>
        /// <param name="id">Clave primaria del registro que se quiere obtener</param>
        /// <returns>Entidad de negocio Peticioncli cargada con los datos del registro de la tabla [peticioncli] con la clave primaria indicada</returns>
        public peticioncli buscarPeticioncli(string instancia, int numEmpresa, int id)
        {
       // SELECT * returns every column, and getPeticioncliFromDataRow reads them by name. The
       // table's column order therefore does not matter, but a column missing from the table would
       // make the mapping throw.
       string SQL = @" SELECT * FROM [peticioncli] 
                     WHERE 
     id = @id ";

            List<Parametro> listaParametros = new List<Parametro>();
            
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            // The lookup reads through ejecutarConsultaLectura, which returns the result as a
            // DataTable that is inspected below.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, listaParametros);

            // An id that matches no row yields an empty table and leads to the null return below,
            // so callers must check for null before using the result.
            if (tabla.Rows.Count > 0)
            {
                // Only the first row is mapped. The WHERE clause filters on the key, so a second
                // row is not expected.
                DataRow fila = tabla.Rows[0];

                return getPeticioncliFromDataRow(fila);
            }
            else
            {
                // For example, buscarPeticioncli(instancia, numEmpresa, 999) with no row whose id
                // is 999 returns null instead of throwing.
                return null;
            }
        }
    }
}
