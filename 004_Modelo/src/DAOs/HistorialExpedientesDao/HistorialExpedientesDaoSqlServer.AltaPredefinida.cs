/*
 * Inserts a predefined action as a new row in the actuaci table and hands the caller back the same
 * object with its generated key filled in. The method builds one SQL batch: an INSERT that names
 * each column with a matching @ parameter, then a statement that copies SCOPE_IDENTITY() into an
 * output parameter. Column values come from ParametrosPredefinida, which maps the entity onto
 * Parametro entries. The connection string is resolved per instance and company number before
 * FactoriaConexionSqlServer runs the batch. The key is read from the output parameter only after
 * that write call returns.
 */
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Management.Instrumentation;
using System.Web;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Mutates and returns the act instance it receives rather than a copy, so callers holding
        /// act see codigo change after a successful insert. instancia and numEmpresa only choose
        /// the target database through ObtenerConfiguracion.getConexionEmpresa; they do not appear
        /// in the inserted row.
        /// </summary>
        public actuaci crearActuacionPredefinida(string instancia, int numEmpresa, actuaci act)
        {
            // The column list and the VALUES list are matched by position, so adding, removing or
            // reordering a column here needs the same change in the @ list below. The list built
            // by ParametrosPredefinida must also supply a value for every @ name used. No codigo
            // column is listed, so codigo is the value taken back through SCOPE_IDENTITY. A few
            // later column names are written without square brackets; SQL Server accepts both
            // forms for ordinary identifiers.
            string query = "INSERT INTO actuaci " +
            "([indice]" +
           ",[Orden]" +
           ",[descripcion]" +
           ",[diasfechaact]" +
           ",[confechaven]" +
           ",[diasfechaven]" +
           ",[confechaavi]" +
           ",[diasfechaavi]" +
           ",[autoimporte]" +
           ",[importe]" +
           ",[origenimporte]" +
           ",[campo]" +
           ",[tipocuenta]" +
           ",[condcto]" +
           ",[plantilladcto]" +
           ",[dctoenaltas]" +
           ",[conemail]" +
           ",[plantillaemail]" +
           ",[emailenaltas]" +
           ",[conactuenlace]" +
           ",[actuenlace]" +
           ",[tipotarifa]" +
           ",[unidad]" +
           ",[Referencia]" +
           ",[honogasto]" +
           ",[dias]" +
           ",[tipo]" +
           ",[alertas]" +
           ",[actuenaltas]" +
           ",[concodopeemail]" +
           ",[codopeemailenaltas]" +
           ",[codopeemail]" +
           ",[autoimportecuentas]" +
           ",[tipoactu]" +
           ",[codsubusu]" +
           ",[notas]" +
           ",[notas2]" +
           ",[notas3]" +
           ",[notas4]" +
           ",[notas5]" +
           ",[notas6]" +
           ",[campo1]" +
           ",[campo2]" +
           ",[campo3]" +
           ",[backcolor]" +
           ",[tiempo]" +
           ",[tiempoprevisto]" +
           ",[publicar]" +
           ",[agenda]" +
           ",[campo4]" +
           ",[campo5]" +
           ",[campo6]" +
           ",[campo7]" +
           ",[campo8]" +
           ",[campo9]" +
           ",[campo10]" +
           ",[campo11]" +
           ",[campo12]" +
           ",[campo13]" +
           ",[campo14]" +
           ",[campo15]" +
           ",[campo16]" +
           ",[campo17]" +
           ",[campo18]" +
           ",[campofecha1]" +
           ",[campofecha2]" +
           ",[campofecha3]" +
           ",[campofecha4]" +
           ",[campofecha5]" +
           ",[campofecha6]" +
           ",[campofecha7]" +
           ",[campofecha8]" +
           ",[campofecha9]" +
           ",[campofecha10]" +
           ",[campofecha11]" +
           ",[campofecha12]" +
           ",[conlink]" +
           ",[link]" +
           ",[conlinkaltas]" +
           ",[incluirlineasel]" +
           ",[titulolink]" +
           ",[tipodocumentolink]" +
           ",[linkcarpeta]" +
           ",[actufacturada]" +
           ",[alarma]" +
           ",[indexal]" +
           ",[concodopeemailword]" +
           ",[emailwordenaltas]" +
           ",[plantillaemailusu]" +
           ",[RecConWordCli]" +
           ",[RecPlantillaWordCli]" +
           ",[IndexTimeRecWordCli]" +
           ",[RecConUsu]" +
           ",[IndexTimeRecUsu]" +
           ",[RecConWordUsu]" +
           ",[RecPlantillaWordUsu]" +
           ",[IndexTimeRecWordUsu]" +
           ",[InfConEmailCli]" +
           ",[InfPlantillaEmailCli]" +
           ",[InfEmailCorreoenaltas]" +
           ",[InfIdPlantillaEmailCli]" +
           ",[RecConSmsCli]" +
           ",[id_plantillasms]" +
           ",[IndexTimeRecSmsCli]" +
           ",[aula]" +
           ",[fcostemateriales]" +
           ",[fcosteamortizacion]" +
           ",[fcosteterceros]" +
           ",[fcosteotros]" +
           ",[fcampolibre6]" +
           ",[fcampolibre7]" +
           ",[fcampolibre8]" +
           ",[fcampolibre9]" +
           ",[fcampolibre10]" +
           ",[aplicarcoste]" +
           ",[preciocoste]" +
           ",[fcostetotalcoste]" +
           ",[fcostetotalbeneficio]" +
           ",[fcosteporbeneficio]" +
           ",[precio]" +
           ",[tipoplazoseg]" +
           ",[itabClase]" +
           ",[RecConPlantillaCli]" +
           ",[RecPlantillaCli]" +
           ",[IndexTiempoRecordaCli]" +
           ",[IndexIncluirRecordaCli]" +
            ",[tipohistotr]" +
            ",incluiractufechatipo" +
            ",emailCliRealizarActuacion" +
            ",emailCliRealizarActuacionPlantillaID" +
            ",infEmailUsu" +
           ",InfIdPlantillaEmailUsu" +
            ",infPlantillaEmailUsu" +
            ",infEmailUsuRealizarActu)" +
     "VALUES" +
       "(@indice, " +
           "@Orden, " +
           "@descripcion, " +
           "@diasfechaact, " +
           "@confechaven, " +
           "@diasfechaven, " +
           "@confechaavi, " +
           "@diasfechaavi, " +
           "@autoimporte, " +
           "@importe, " +
           "@origenimporte, " +
           "@campo, " +
           "@tipocuenta, " +
           "@condcto, " +
           "@plantilladcto, " +
           "@dctoenaltas, " +
           "@conemail, " +
           "@plantillaemail, " +
           "@emailenaltas, " +
           "@conactuenlace, " +
           "@actuenlace, " +
           "@tipotarifa, " +
           "@unidad, " +
           "@Referencia, " +
           "@honogasto, " +
           "@dias, " +
           "@tipo, " +
           "@alertas, " +
           "@actuenaltas, " +
           "@concodopeemail, " +
           "@codopeemailenaltas, " +
           "@codopeemail, " +
           "@autoimportecuentas, " +
           "@tipoactu, " +
           "@codsubusu, " +
           "@notas, " +
           "@notas2, " +
           "@notas3, " +
           "@notas4, " +
           "@notas5, " +
           "@notas6, " +
           "@campo1, " +
           "@campo2, " +
           "@campo3, " +
           "@backcolor, " +
           "@tiempo, " +
           "@tiempoprevisto, " +
           "@publicar, " +
           "@agenda, " +
           "@campo4, " +
           "@campo5, " +
           "@campo6, " +
           "@campo7, " +
           "@campo8, " +
           "@campo9, " +
           "@campo10, " +
           "@campo11, " +
           "@campo12, " +
           "@campo13, " +
           "@campo14, " +
           "@campo15, " +
           "@campo16, " +
           "@campo17, " +
           "@campo18, " +
           "@campofecha1, " +
           "@campofecha2, " +
           "@campofecha3, " +
           "@campofecha4, " +
           "@campofecha5, " +
           "@campofecha6, " +
           "@campofecha7, " +
           "@campofecha8, " +
           "@campofecha9, " +
           "@campofecha10, " +
           "@campofecha11, " +
           "@campofecha12, " +
           "@conlink, " +
           "@link, " +
           "@conlinkaltas, " +
           "@incluirlineasel, " +
           "@titulolink, " +
           "@tipodocumentolink, " +
           "@linkcarpeta, " +
           "@actufacturada, " +
           "@alarma, " +
           "@indexal," +
           "@concodopeemailword," +
           "@emailwordenaltas," +
           "@plantillaemailusu," +
           "@RecConWordCli," +
           "@RecPlantillaWordCli," +
           "@IndexTimeRecWordCli," +
           "@RecConUsu," +
           "@IndexTimeRecUsu," +
           "@RecConWordUsu," +
           "@RecPlantillaWordUsu," +
           "@IndexTimeRecWordUsu," +
           "@InfConEmailCli," +
           "@InfPlantillaEmailCli," +
           "@InfEmailCorreoenaltas," +
           "@InfIdPlantillaEmailCli," +
           "@RecConSmsCli," +
           "@id_plantillasms," +
           "@IndexTimeRecSmsCli," +
           "@aula," +
           "@fcostemateriales," +
           "@fcosteamortizacion," +
           "@fcosteterceros," +
           "@fcosteotros," +
           "@fcampolibre6," +
           "@fcampolibre7," +
           "@fcampolibre8," +
           "@fcampolibre9," +
           "@fcampolibre10," +
           "@aplicarcoste, " +
           "@preciocoste, " +
           "@fcostetotalcoste," +
           "@fcostetotalbeneficio," +
           "@fcosteporbeneficio," +
           "@precio," +
           "@tipoplazoseg," +
           "@itabClase," +
           "@RecConPlantillaCli," +
           "@RecPlantillaCli," +
           "@IndexTiempoRecordaCli," +
           "@IndexIncluirRecordaCli," +
           "@tipohistotr," +
           "@incluiractufechatipo, " +
           "@emailCliRealizarActuacion, " +
           "@emailCliRealizarActuacionPlantillaID, " +
           "@infEmailUsu," +
           "@InfIdPlantillaEmailUsu, " +
           "@infPlantillaEmailUsu, " +
           "@infEmailUsuRealizarActu" +
           ")";
            // Appending this to the INSERT text keeps it in the same batch and scope.
            // SCOPE_IDENTITY() returns the identity created by this INSERT, not one created by a
            // trigger or by another session. Running it as a separate command would lose that
            // scope.
            query += " SET @idRetorno = SCOPE_IDENTITY()";
            // This separate SqlParameter carries the new key out of the batch. Its name must match
            // @idRetorno in the query text exactly, and it is passed to the write call apart from
            // the ordinary input parameters.
            System.Data.SqlClient.SqlParameter salida =  new System.Data.SqlClient.SqlParameter();
            salida.DbType = System.Data.DbType.Int32;
            salida.ParameterName = "@idRetorno";
            // With Direction set to Output, the starting value of 0 is not what gets read back.
            // The value that counts is the one the SET statement assigns when the batch runs.
            salida.Value = 0;
            salida.Direction =System.Data.ParameterDirection.Output;
            // Every input value for the INSERT comes from ParametrosPredefinida(act), so null
            // handling and type conversion for individual fields follow whatever that method does.
            List<Parametro> parametros = ParametrosPredefinida(act);
            // The write call receives the per-company connection, the combined batch, the inputs
            // and the output parameter together. salida can only hold the new key if this call
            // attaches it to the command it executes.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros,salida);
            // A zero result from the write call is treated as a failed insert. The exception
            // message joins indice, Orden and descripcion with spaces and ends with the table
            // name. For example, indice 3, Orden 1 and descripcion "Alta" give "3 1 Alta actuaci".
            // When this happens, act.codigo is left unchanged.
            if (resultado == 0) throw new InstanceNotFoundException(act.indice + " " + act.Orden + " " + act.descripcion + " actuaci");
            // The output value is converted to int and stored on the entity as its key. If the
            // value came back as DBNull, Convert.ToInt32 would throw InvalidCastException here,
            // after the row had already been written.
            act.codigo = Convert.ToInt32(salida.Value);
            return act;
        }
    }
}
