/*
 * Reads and writes the history lines of tooth charts and gum charts, which share the SQL Server
 * table segodont and differ by whether a row carries idOdontograma or idPeriodontograma. Every
 * public method gets its connection from ObtenerConfiguracion.getConexionEmpresa with the instance
 * and company number, builds a parameterized statement, and hands it to FactoriaConexionSqlServer.
 * Inserts return the new identity, deletes throw InstanceNotFoundException when no row was
 * removed, updates ignore the affected count, and reads return a DataTable. The gum chart
 * statements draw their values from crearParametrosHistorialPeriodontograma. The tooth chart
 * statements draw theirs from crearParametrosHistorial. The class keeps no state between calls.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.DTOs;
using Modelo.Entidades;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Enums;
using Modelo.Servicios;
using Modelo.Utilidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.DAOs.OdontogramasDao
{
    public partial class OdontogramasDaoSqlServer 
    {
        /// <summary>
        /// Builds the parameters for the gum chart insert and update. Names must match the @
        /// placeholders in those statements, since no column for idOdontograma, recurso or orden is
        /// added here.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametrosHistorialPeriodontograma(Modelo.Entidades.segodont odont)
        {
            // A new list is built on each call and filled from odont alone, so the caller must
            // have set every field the chosen statement reads. Some entries are read by only one
            // gum chart statement: id only by the update's WHERE, and idCobroMutua only by the
            // update's SET.
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();

            // This feeds WHERE id = @id in actualizarHistorialPeriodontograma. The insert does not
            // name @id, because the database assigns the id and crearHistorialPeriodontograma
            // reads it back.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", odont.id));
            // This links the line to its gum chart, and obtenerHistorialPeriodontograma filters on
            // it with WHERE idPeriodontograma = @idPeriodontograma.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idPeriodontograma", odont.idPeriodontograma));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "referencia", odont.referencia));
            // fechaAlta is the sort key of both list queries, newest first by default, so its
            // value decides where the line appears.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaAlta", odont.fechaAlta));
            // In the tooth chart list, horaInicio breaks ties between lines with the same
            // fechaAlta. The gum chart list sorts by fechaAlta only.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "horaInicio", odont.horaInicio));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "horaFinal", odont.horaFinal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "concepto", odont.concepto));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "descripcion", odont.descripcion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "diente", odont.diente));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "cara", odont.cara));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "notas", odont.notas));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "unidades", odont.unidades));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "precioUnidad", odont.precioUnidad));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "importe", odont.importe));
            // Both list methods filter on tipoHistorial = @tipo, so a line only shows up in the
            // list whose type equals this value.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipoHistorial", odont.tipoHistorial));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tiempo", odont.tiempo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tiempoPrevisto", odont.tiempoPrevisto));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "realizado", odont.realizado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaRealizado", odont.fechaRealizado));
            // icodcli, dfechaact and linea form one key, and the gum chart list joins segcli only
            // when all three match. A line with any of them unset gets NULL for every segcli
            // column.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", odont.icodcli));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfechaact", odont.dfechaact));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", odont.linea));
            // The gum chart list joins codusu to subusu.icodsubusu. When there is no match, the
            // usuario column falls back to 'DESPACHO'.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "codusu", odont.codusu));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "color", odont.color));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "codGrafico", odont.codGrafico)); //codigo de la pieza del grafico
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "info", odont.info));
            // The five presu* values (fecha, linea, year, num, codusu) must all match a lineprof
            // row with tipoprof = 2 before the list counts the line as budgeted through that path.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "presufecha", odont.presufecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "presulinea", odont.presulinea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "presuyear", odont.presuyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "presunum", odont.presunum));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "presucodusu", odont.presucodusu));
            //para ficha de cliente nuevo
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "factserie", odont.factserie));
            // The six fact* values (serie, year, usu, num, linea, fecha) must together match one
            // linefact row. That match is one of the sources that make the list report the line as
            // cobrado.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "factyear", odont.factyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "factusu", odont.factusu));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "factnum", odont.factnum));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "factlinea", odont.factlinea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "factfecha", odont.factfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idArticulo", odont.idArticulo));
            // idlineprevcobro is joined directly to lineprevcobros.id, and a match also counts
            // toward cobrado.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idlineprevcobro", odont.idlineprevcobro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcostemateriales", odont.fcostemateriales));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcosteamortizacion", odont.fcosteamortizacion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcosteterceros", odont.fcosteterceros));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcosteotros", odont.fcosteotros));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcampolibre6", odont.fcampolibre6));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcampolibre7", odont.fcampolibre7));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcampolibre8", odont.fcampolibre8));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcampolibre9", odont.fcampolibre9));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcampolibre10", odont.fcampolibre10));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcostetotalcoste", odont.fcostetotalcoste));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcostetotalbeneficio", odont.fcostetotalbeneficio));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fcosteporbeneficio", odont.fcosteporbeneficio));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "aplicarcoste", odont.aplicarcoste));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "preciocoste", odont.preciocoste));
            // idCobroMutua is written by the gum chart update and joined to controlmutua.id in the
            // gum chart list. The gum chart insert has no idCobroMutua column, so it does not
            // store this value.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idCobroMutua", odont.idCobroMutua));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tipounidad", odont.tipounidad));


            // The caller receives the list as built, with no column for idOdontograma, recurso or
            // orden.
            return parametros;
        }

        /// <summary>
        /// Inserts one tooth chart history line and returns its id, or -1 when no id can be read.
        /// </summary>
        public int crearHistorialOdontograma(string instancia, int numEmpresa, Modelo.Entidades.segodont odont)
        {
            // Both statements are sent as one batch, so the single value read back is the result
            // of the trailing SELECT. Columns beyond the gum chart set are also written here,
            // including idActuPresupuesto, descuento, importeBase, idpredodont, idplantratamiento,
            // tipoOdontograma and dctoGeneralPresupuesto.
            string sql = @"INSERT INTO segodont(idOdontograma, referencia, fechaAlta, horaInicio, horaFinal, concepto, descripcion, 
                                diente, cara, notas, unidades, precioUnidad, importe, tipoHistorial, 
                                tiempo, tiempoPrevisto, realizado, fechaRealizado, icodcli, dfechaact, linea, color, codusu, codGrafico, info, 
                                presufecha, presulinea, presuyear, presunum, presucodusu, idArticulo, idlineprevcobro, 
                                factserie, factyear, factusu, factnum, factlinea, factfecha, 
                                fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, 
                                fcampolibre10, fcostetotalcoste, fcostetotalbeneficio, fcosteporbeneficio, aplicarcoste, preciocoste, tipounidad, 
                                idPeriodontograma, recurso, idActuPresupuesto, descuento, importeBase, idpredodont,idplantratamiento, 
								tipoOdontograma,dctoGeneralPresupuesto, orden) 
                                VALUES (@idOdontograma, @referencia, @fechaAlta, @horaInicio, @horaFinal, @concepto, @descripcion, @diente, @cara, 
                                @notas, @unidades, @precioUnidad, @importe, @tipoHistorial, @tiempo, @tiempoPrevisto, 
                                @realizado, @fechaRealizado, @icodcli, @dfechaact, @linea, @color, @codusu, @codGrafico, @info, 
                                @presufecha, @presulinea, @presuyear, @presunum, @presucodusu, @idArticulo, @idlineprevcobro, 
                                @factserie, @factyear, @factusu, @factnum, @factlinea, @factfecha, 
                                @fcostemateriales, @fcosteamortizacion, @fcosteterceros, @fcosteotros, @fcampolibre6, @fcampolibre7, @fcampolibre8, @fcampolibre9, 
                                @fcampolibre10, @fcostetotalcoste, @fcostetotalbeneficio, @fcosteporbeneficio, @aplicarcoste, @preciocoste, 
                                @tipounidad, @idPeriodontograma, @recurso, @idActuPresupuesto, @descuento, @importeBase, @idpredodont, @idplantratamiento,
								@tipoOdontograma, @dctoGeneralPresupuesto, @orden); SELECT CAST(SCOPE_IDENTITY() AS int) ";

            // crearParametrosHistorial must provide every @ name used in the statement, including
            // notas, recurso, idActuPresupuesto and orden.
            // The new id is read with SCOPE_IDENTITY in the insert's own batch, so another
            // session's insert into segodont cannot be taken for this one.
            object idInsertado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, crearParametrosHistorial(odont));
            // Returns -1 only when no id comes back (NULL); a value that is not a boxed int would
            // throw on the cast.
            return idInsertado != DBNull.Value && idInsertado != null ? (int)idInsertado : -1;
        }

        /// <summary>
        /// Inserts one gum chart history line with its own column set; it has no idOdontograma,
        /// recurso or orden columns.
        /// </summary>
        public int crearHistorialPeriodontograma(string instancia, int numEmpresa, Modelo.Entidades.segodont odont)
        {
            // The column list and the VALUES list pair up by position, so a column added to one
            // must go at the same place in the other. The trailing SELECT in the same batch
            // supplies the value read back below.
            string sql = "INSERT INTO segodont(idPeriodontograma, referencia, fechaAlta, horaInicio, horaFinal, concepto, descripcion, diente, cara, notas, unidades, precioUnidad, importe, tipoHistorial, tiempo, tiempoPrevisto, realizado, fechaRealizado, icodcli, dfechaact, linea, color, codusu, codGrafico, info, presufecha, presulinea, presuyear, presunum, presucodusu, idArticulo, idlineprevcobro, factserie, factyear, factusu, factnum, factlinea, factfecha, fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, fcostetotalcoste, fcostetotalbeneficio, fcosteporbeneficio, aplicarcoste, preciocoste, tipounidad) VALUES (@idPeriodontograma, @referencia, @fechaAlta, @horaInicio, @horaFinal, @concepto, @descripcion, @diente, @cara, @notas, @unidades, @precioUnidad, @importe, @tipoHistorial, @tiempo, @tiempoPrevisto, @realizado, @fechaRealizado, @icodcli, @dfechaact, @linea, @color, @codusu, @codGrafico, @info, @presufecha, @presulinea, @presuyear, @presunum, @presucodusu, @idArticulo, @idlineprevcobro, @factserie, @factyear, @factusu, @factnum, @factlinea, @factfecha, @fcostemateriales, @fcosteamortizacion, @fcosteterceros, @fcosteotros, @fcampolibre6, @fcampolibre7, @fcampolibre8, @fcampolibre9, @fcampolibre10, @fcostetotalcoste, @fcostetotalbeneficio, @fcosteporbeneficio, @aplicarcoste, @preciocoste, @tipounidad); SELECT CAST(SCOPE_IDENTITY() AS int) ";
            // Same as for the tooth chart: the id comes from SCOPE_IDENTITY in the insert's own
            // batch, so concurrent inserts on segodont cannot make this return another row's id.
            object idInsertado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosHistorialPeriodontograma(odont));
            // -1 means no id came back (NULL or DBNull).
            return idInsertado != DBNull.Value && idInsertado != null ? (int)idInsertado : -1;
        }

        /// <summary>
        /// Deletes one tooth chart line and then clears idActuPresupuesto on every other line that
        /// pointed to it. It throws InstanceNotFoundException when the id matched nothing.
        /// </summary>
        public void borrarHistorialOdontograma(string instancia, int numEmpresa, int id)
        {
            // A row counts as missing only when this DELETE affects zero rows.
            string sql = @"DELETE segodont 
                                WHERE id = @id";


            // Both statements below take only @id, so this one list serves both of them.
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

            // The count from the DELETE is kept aside because the check on it runs only after the
            // second statement.
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            //borrar asignaciones de la actuacion a este presupuesto
            sql = @"UPDATE segodont SET idActuPresupuesto = null 
                         WHERE idActuPresupuesto = @id";

            // The affected count of this UPDATE is discarded. Zero linked lines is normal and is
            // not reported.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The exception is thrown only after the detach step has already run, so a missing id
            // still clears any links to it.
            if (afectados == 0)
            {
                // The message is the id followed by " segodont", so id 42 gives "42 segodont".
                throw new InstanceNotFoundException(id.ToString() + " segodont");
            }
        }

        /// <summary>
        /// Unlike the tooth chart delete, no idActuPresupuesto links are cleared here.
        /// </summary>
        public void borrarHistorialPeriodontograma(string instancia, int numEmpresa, int id)
        {
            // A plain DELETE by primary key. Lines whose idActuPresupuesto holds this id keep that
            // value.
            string sql = "DELETE segodont WHERE id = @id";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

            // The returned count is the only signal of whether the row existed.
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            // Zero rows affected means no row had this id.
            if (afectados == 0)
            {
                // The exception text has the same shape as in the tooth chart delete, for example
                // "7 segodont" for id 7.
                throw new InstanceNotFoundException(id.ToString() + " segodont");
            }
        }

        /// <summary>
        /// Overwrites every listed column of the row whose id matches; fields left unset on odont
        /// are written as they are. Zero affected rows is not reported.
        /// </summary>
        public void actualizarHistorialOdontograma(string instancia, int numEmpresa, Modelo.Entidades.segodont odont)
        {
            // The SET list includes recurso, idActuPresupuesto, descuento, importeBase,
            // idpredodont, tipoOdontograma, dctoGeneralPresupuesto and orden, but not
            // idplantratamiento. An update therefore keeps the idplantratamiento stored at insert.
            // @id in the WHERE must also come from crearParametrosHistorial.
            string sql = "UPDATE segodont SET idOdontograma = @idOdontograma, referencia = @referencia, fechaAlta = @fechaAlta, horaInicio = @horaInicio, horaFinal = @horaFinal, concepto = @concepto, descripcion = @descripcion, diente = @diente, cara = @cara, notas = @notas, unidades = @unidades, precioUnidad = @precioUnidad, importe = @importe, tipoHistorial = @tipoHistorial, info = @info, tiempo = @tiempo, tiempoPrevisto = @tiempoPrevisto, realizado = @realizado, fechaRealizado = @fechaRealizado, icodcli = @icodcli, dfechaact = @dfechaact, linea = @linea, color = @color, codusu = @codusu, codGrafico = @codGrafico, presufecha = @presufecha, presulinea = @presulinea, presuyear = @presuyear, presunum = @presunum, presucodusu = @presucodusu, idArticulo = @idArticulo, idlineprevcobro = @idlineprevcobro, factserie = @factserie, factyear = @factyear, factusu = @factusu, factnum = @factnum, factlinea = @factlinea, factfecha = @factfecha, fcostemateriales = @fcostemateriales, fcosteamortizacion = @fcosteamortizacion, fcosteterceros = @fcosteterceros, fcosteotros = @fcosteotros, fcampolibre6 = @fcampolibre6, fcampolibre7 = @fcampolibre7, fcampolibre8 = @fcampolibre8, fcampolibre9 = @fcampolibre9, fcampolibre10 = @fcampolibre10, fcostetotalcoste = @fcostetotalcoste, fcostetotalbeneficio = @fcostetotalbeneficio, fcosteporbeneficio = @fcosteporbeneficio, aplicarcoste = @aplicarcoste, preciocoste = @preciocoste, idCobroMutua = @idCobroMutua, tipounidad = @tipounidad, recurso = @recurso, idActuPresupuesto = @idActuPresupuesto, descuento = @descuento, importeBase = @importeBase, idpredodont = @idpredodont, tipoOdontograma=@tipoOdontograma, dctoGeneralPresupuesto=@dctoGeneralPresupuesto, orden=@orden WHERE id = @id";
            // The affected count is stored but never examined.
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, crearParametrosHistorial(odont));
        }

        /// <summary>
        /// Updates a gum chart line by id; as with the tooth chart update, no error is raised when
        /// the id matches no row.
        /// </summary>
        public void actualizarHistorialPeriodontograma(string instancia, int numEmpresa, Modelo.Entidades.segodont odont)
        {
            // The SET list covers only gum chart columns plus idCobroMutua. It leaves
            // idOdontograma, recurso, orden and the other tooth chart columns as they are stored.
            string sql = "UPDATE segodont SET idPeriodontograma = @idPeriodontograma, referencia = @referencia, fechaAlta = @fechaAlta, horaInicio = @horaInicio, horaFinal = @horaFinal, concepto = @concepto, descripcion = @descripcion, diente = @diente, cara = @cara, notas = @notas, unidades = @unidades, precioUnidad = @precioUnidad, importe = @importe, tipoHistorial = @tipoHistorial, info = @info, tiempo = @tiempo, tiempoPrevisto = @tiempoPrevisto, realizado = @realizado, fechaRealizado = @fechaRealizado, icodcli = @icodcli, dfechaact = @dfechaact, linea = @linea, color = @color, codusu = @codusu, codGrafico = @codGrafico, presufecha = @presufecha, presulinea = @presulinea, presuyear = @presuyear, presunum = @presunum, presucodusu = @presucodusu, idArticulo = @idArticulo, idlineprevcobro = @idlineprevcobro, factserie = @factserie, factyear = @factyear, factusu = @factusu, factnum = @factnum, factlinea = @factlinea, factfecha = @factfecha, fcostemateriales = @fcostemateriales, fcosteamortizacion = @fcosteamortizacion, fcosteterceros = @fcosteterceros, fcosteotros = @fcosteotros, fcampolibre6 = @fcampolibre6, fcampolibre7 = @fcampolibre7, fcampolibre8 = @fcampolibre8, fcampolibre9 = @fcampolibre9, fcampolibre10 = @fcampolibre10, fcostetotalcoste = @fcostetotalcoste, fcostetotalbeneficio = @fcostetotalbeneficio, fcosteporbeneficio = @fcosteporbeneficio, aplicarcoste = @aplicarcoste, preciocoste = @preciocoste, idCobroMutua = @idCobroMutua, tipounidad = @tipounidad WHERE id = @id";
            // The same builder as the insert supplies the values, including id for the WHERE
            // clause.
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, crearParametrosHistorialPeriodontograma(odont));
        }

        /// <summary>
        /// Lists the history lines of one chart of the given type; the module decides whether id
        /// refers to idOdontograma or idPeriodontograma.
        /// </summary>
        public DataTable obtenerHistorialOdontograma(string instancia, int numEmpresa, int id, Servicios.ServicioOdontogramas.TipoHistorialOdont tipo, ModuloOdontologico modulo)
        {
            // Defaults to newest first by date and start time, without the orden column.
            return this.obtenerHistorialOdontograma(instancia, numEmpresa, id, tipo, modulo, false, false);
        }

        /// <summary>
        /// With ordenarPorOrden, lines are sorted first by orden and then by date and start time.
        /// The orden key is always ascending, and ascendente affects only the date and time keys.
        /// </summary>
        public DataTable obtenerHistorialOdontograma(string instancia, int numEmpresa, int id, Servicios.ServicioOdontogramas.TipoHistorialOdont tipo, ModuloOdontologico modulo, bool ascendente, bool ordenarPorOrden = false)
        {
            // One direction is applied to both fechaAlta and horaInicio. For example,
            // ascendente=true with ordenarPorOrden=true yields "order by ISNULL(orden, 999999)
            // asc, fechaAlta asc, horaInicio asc ". The defaults yield "order by  fechaAlta desc,
            // horaInicio desc ".
            string orden = ascendente ? "asc" : "desc";
            // Rows with no orden are pushed to the end by substituting 999999, so this only holds
            // while real orden values stay below that number. The trailing comma lets the text be
            // prefixed to the date ordering below; when null, String.Format writes nothing in its
            // place.
            string ordenInsertar = ordenarPorOrden ? "ISNULL(orden, 999999) asc," : null;

            // consultaOdontograma must end with whitespace, because the WHERE clause is appended
            // directly to it.
            string sql = consultaOdontograma
                        + "WHERE tipoHistorial = @tipo  AND "
                            + (modulo == ModuloOdontologico.Odontograma ? "idOdontograma = @idOdontograma " : "idPeriodontograma = @idPeriodontograma ")
                        + String.Format("order by {0} fechaAlta {1}, horaInicio {2} ", ordenInsertar, orden, orden);

            // The list holds exactly two parameters, the chart id under the name the WHERE clause
            // uses and tipo.
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            // Only the parameter that matches the column chosen in the WHERE clause above is
            // added; the two branches must stay in step with each other.
            if (modulo == ModuloOdontologico.Odontograma)
                parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idOdontograma", id));
            else
                parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idPeriodontograma", id));
            // The enum value is passed as the int parameter tipo and compared against
            // tipoHistorial.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipo", tipo));
            // Tells the reader which column identifies each row of the returned table.
            List<string> columnasBuscador = new List<string>();
            // Only the id column is named here.
            columnasBuscador.Add("id");

            // Unlike the gum chart list, this call passes a column list. The result has whatever
            // columns consultaOdontograma selects.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros, columnasBuscador);
        }

        /// <summary>
        /// Lists the gum chart history lines of the given type, newest first, together with budget,
        /// collection and user details.
        /// </summary>
        public DataTable obtenerHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma, int tipo)
        {
            // segcli is joined by the three-part key icodcli, dfechaact, linea, so a history line
            // links to at most the patient-record line that shares all three values.
            string sql = @"SELECT 
                                segodont.id, idPeriodontograma, segodont.referencia, fechaAlta, segodont.horaInicio, segodont.horaFinal, segodont.concepto, segodont.descripcion, diente, cara, segodont.notas, segodont.unidades, segodont.precioUnidad, segodont.importe, tipoHistorial, segodont.tiempo, segodont.tiempoPrevisto, realizado, fechaRealizado, segodont.icodcli, segodont.dfechaact, segodont.linea, color, codusu, codGrafico, segcli.agenda, segcli.facturado, segcli.facturable, segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact, info,
                                segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact, info, 
                                presufecha, presulinea, presuyear, presunum, presucodusu, segodont.idArticulo, idlineprevcobro, factserie, factyear, factusu, factnum, factlinea, factfecha, 
                                CASE 
                                    When lineprof.linea is null and cuencli.inumfactpresu is null THEN 0 ELSE 1 END as presupuestado,
                                CASE 
                                    When (linefact.linea is null and lineprevcobros.id is null and cobro2.id is null and cuencli.inumfactura is null and cuencli.presupuestado is null and controlmutua.id is null) or presupuestado not like 'S' THEN 0 ELSE 1 END as cobrado, 
                                isnull(subusu.nombre, 'DESPACHO') as usuario,
                                segodont.fcostemateriales, segodont.fcosteamortizacion, segodont.fcosteterceros, segodont.fcosteotros, segodont.fcampolibre6, segodont.fcampolibre7, segodont.fcampolibre8, segodont.fcampolibre9, segodont.fcampolibre10, segodont.fcostetotalcoste, segodont.fcostetotalbeneficio, segodont.fcosteporbeneficio, segodont.aplicarcoste, segodont.preciocoste, segodont.idCobroMutua, segodont.tipounidad
                            FROM segodont 
	                            LEFT OUTER JOIN subusu ON segodont.codusu = subusu.icodsubusu
                                LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea
                                LEFT OUTER JOIN lineprof ON lineprof.linea = segodont.presulinea and
                                                            lineprof.fechaconcep = segodont.presufecha and
                                                            lineprof.yearfact = segodont.presuyear and
                                                            lineprof.inumfactura = segodont.presunum and
                                                            tipoprof = 2 and
                                                            lineprof.codsubusu = segodont.presucodusu
                                LEFT OUTER JOIN proforma ON proforma.inumfactura = segcli.numfactura and
                                                            proforma.yearfact = segcli.yearfact and
                                                            proforma.codsubusu = segcli.subusufact and
                                                            segcli.origenfact like 'R' and
                                                            proforma.tipoprof = 2
                                LEFT OUTER JOIN linefact ON linefact.yearfact = segodont.factyear and
                                                            linefact.inumfactura = segodont.factnum and
                                                            linefact.serie = segodont.factserie and
                                                            linefact.codsubusu = segodont.factusu and
                                                            linefact.fechaconcep = segodont.factfecha and
                                                            linefact.linea = segodont.factlinea
                                LEFT OUTER JOIN facturas ON facturas.inumfactura = segcli.numfactura and
                                                            facturas.yearfact = segcli.yearfact and
                                                            facturas.codsubusu = segcli.subusufact and
                                                            facturas.serie = segcli.serie and
                                                            segcli.origenfact like 'O'
                                LEFT OUTER JOIN lineprevcobros ON lineprevcobros.id = segodont.idlineprevcobro
                                LEFT OUTER JOIN lineprevcobros cobro2 ON cobro2.id = segcli.idlineprevcobros
                                LEFT OUTER JOIN cuencli ON cuencli.dfecha = segcli.fechacuentas and 
                                                           cuencli.linea = segcli.facturado and
                                                           segcli.icodcli = cuencli.icodcli 
                                LEFT OUTER JOIN controlmutua ON controlmutua.id = segodont.idCobroMutua
                            WHERE idPeriodontograma = @idPeriodontograma
                            AND tipoHistorial = @tipo
                            order by fechaAlta desc ";

            // Takes tipo as a plain int, where the tooth chart list takes the enum.
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            // The query sets presupuestado to 1 when a tipoprof 2 lineprof row matches the presu*
            // fields or the joined cuencli row has inumfactpresu. Cobrado is 0 when none of
            // linefact, either lineprevcobros join, cuencli.inumfactura, cuencli.presupuestado or
            // controlmutua yields a value, or when presupuestado is not 'S'. Because every join is
            // LEFT OUTER, a line appears once per combination of matching rows, so several matches
            // in one joined table repeat the line.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            // @tipo is compared with tipoHistorial, so only lines of this single type are
            // returned.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "tipo", tipo));

            // No identifying column list is passed (null). The rows come back ordered by fechaAlta
            // only, so lines on the same date have no fixed order.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros, null);
        }
    }
}
