/*
 * Provides SQL Server data access for received invoices: the contagastos header table, its
 * linecontagastos lines, prevpain payment-forecast rows, gastospred predefined expenses,
 * gastosimage attachments, the contFacRecSerie series counters, and a few check queries over these
 * tables. Every public method first resolves a connection string through
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa). It then hands SQL text and a
 * list of Parametro objects to FactoriaConexionSqlServer, which runs reads, writes or single-value
 * queries. For each entity, one private builder produces the parameter list shared by its INSERT
 * and UPDATE, and one private mapper turns a DataRow into the entity for the buscar methods. No
 * state is kept between calls, so methods can be called in any order; identity keys come back from
 * inserts through an output parameter.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.DAOs.FacturacionRecibidaDaoSqlServer
{
    /// <summary>
    /// The class declares no fields, so an instance carries nothing between calls and each result
    /// depends only on the arguments and the current database contents. The instancia and
    /// numEmpresa pair that every public method receives picks the database. Calling the same
    /// method with a different pair therefore reads or writes another company's tables.
    /// </summary>
    public class FacturacionRecibidaDaoSqlServer
    {
        private List<Parametro> crearParametrosContagastos(Entidades.contagastos contagastos)
        {
            List<Parametro> l = new List<Parametro>();

            // The INSERT text never references @id, so on insert this value is ignored and the
            // database supplies the key. The UPDATE uses it only in its WHERE clause to pick the
            // row to overwrite.
            l.Add(new Parametro(DbType.Int32, "id", contagastos.id));
            l.Add(new Parametro(DbType.Int32, "ejercicio", contagastos.ejercicio));
            l.Add(new Parametro(DbType.DateTime, "fecha", contagastos.fecha));
            l.Add(new Parametro(DbType.String, "numfactura", contagastos.numfactura));
            l.Add(new Parametro(DbType.String, "concepto", contagastos.concepto));
            l.Add(new Parametro(DbType.String, "ctagasto", contagastos.ctagasto));
            l.Add(new Parametro(DbType.String, "ctaacreedor", contagastos.ctaacreedor));
            l.Add(new Parametro(DbType.String, "ctacajabanco", contagastos.ctacajabanco));
            l.Add(new Parametro(DbType.String, "ctaiva", contagastos.ctaiva));
            l.Add(new Parametro(DbType.String, "ctairpf", contagastos.ctairpf));
            l.Add(new Parametro(DbType.Double, "porimpuesto", contagastos.porimpuesto));
            l.Add(new Parametro(DbType.Double, "porrecargo", contagastos.porrecargo));
            l.Add(new Parametro(DbType.Double, "porirpf", contagastos.porirpf));
            l.Add(new Parametro(DbType.Double, "baseimp", contagastos.baseimp));
            l.Add(new Parametro(DbType.Double, "importeiva", contagastos.importeiva));
            l.Add(new Parametro(DbType.Double, "importeirpf", contagastos.importeirpf));
            l.Add(new Parametro(DbType.Double, "total", contagastos.total));
            l.Add(new Parametro(DbType.String, "documento", contagastos.documento));
            l.Add(new Parametro(DbType.String, "serie", contagastos.serie));
            l.Add(new Parametro(DbType.Int32, "codsubusu", contagastos.codsubusu));
            l.Add(new Parametro(DbType.Int32, "asiento", contagastos.asiento));
            l.Add(new Parametro(DbType.String, "tipoBs", contagastos.tipoBs));
            // The Usar*, masdeun*, tienelinea, traspasado, frapagada and usarplazosfechafija
            // columns are all sent as Int16. The mapper reads them back with getNullableShort, so
            // the entity and the table agree on a small integer type for these flags.
            l.Add(new Parametro(DbType.Int16, "UsarCtaAcreedor", contagastos.UsarCtaAcreedor));
            l.Add(new Parametro(DbType.Int16, "UsarFactura", contagastos.UsarFactura));
            l.Add(new Parametro(DbType.Int16, "UsarIrpf", contagastos.UsarIrpf));
            l.Add(new Parametro(DbType.Int16, "UsarPrevisionPagos", contagastos.UsarPrevisionPagos));
            l.Add(new Parametro(DbType.Int32, "AsientoPago", contagastos.AsientoPago));
            l.Add(new Parametro(DbType.String, "diario", contagastos.diario));
            l.Add(new Parametro(DbType.String, "CtaSegSoc", contagastos.CtaSegSoc));
            l.Add(new Parametro(DbType.Double, "importeSegSoc", contagastos.importeSegSoc));
            l.Add(new Parametro(DbType.Int32, "TipoGasto", contagastos.TipoGasto));
            l.Add(new Parametro(DbType.Int32, "tipofact", contagastos.tipofact));
            l.Add(new Parametro(DbType.Int16, "tienelinea", contagastos.tienelinea));
            l.Add(new Parametro(DbType.Int16, "masdeuniva", contagastos.masdeuniva));
            l.Add(new Parametro(DbType.Int16, "masdeunirpf", contagastos.masdeunirpf));
            l.Add(new Parametro(DbType.Int16, "masdeungasto", contagastos.masdeungasto));
            l.Add(new Parametro(DbType.String, "formapago", contagastos.formapago));
            l.Add(new Parametro(DbType.Int32, "numpagos", contagastos.numpagos));
            l.Add(new Parametro(DbType.DateTime, "fechainipagos", contagastos.fechainipagos));
            l.Add(new Parametro(DbType.DateTime, "fecharestopagos", contagastos.fecharestopagos));
            l.Add(new Parametro(DbType.String, "conceptopagos", contagastos.conceptopagos));
            l.Add(new Parametro(DbType.Int16, "usarplazosfechafija", contagastos.usarplazosfechafija));
            l.Add(new Parametro(DbType.Int32, "icodcli", contagastos.icodcli));
            l.Add(new Parametro(DbType.String, "nombre", contagastos.nombre));
            l.Add(new Parametro(DbType.Int32, "idgastorel", contagastos.idgastorel));
            l.Add(new Parametro(DbType.Int16, "traspasado", contagastos.traspasado));
            l.Add(new Parametro(DbType.Int32, "tipofacttraspasado", contagastos.tipofacttraspasado));
            // Most amounts in this list are sent as Double, but totalpagos, totaldctoeuro and dcto
            // go as Decimal, matching the getNullableDecimal reads in getContagastosFromDataRow.
            // Changing one side without the other would make the entity and the parameter types
            // disagree.
            l.Add(new Parametro(DbType.Decimal, "totalpagos", contagastos.totalpagos));
            l.Add(new Parametro(DbType.Int16, "frapagada", contagastos.frapagada));
            l.Add(new Parametro(DbType.DateTime, "fechapago", contagastos.fechapago));
            l.Add(new Parametro(DbType.Int32, "idtraspasado", contagastos.idtraspasado));
            l.Add(new Parametro(DbType.Int32, "idiafechaprevpago", contagastos.idiafechaprevpago));
            l.Add(new Parametro(DbType.Int32, "ccaja", contagastos.ccaja));
            l.Add(new Parametro(DbType.String, "sDirEntrega", contagastos.sDirEntrega));
            l.Add(new Parametro(DbType.String, "sPobDirEn", contagastos.sPobDirEn));
            l.Add(new Parametro(DbType.String, "sCPDirEn", contagastos.sCPDirEn));
            l.Add(new Parametro(DbType.String, "sProvDirEn", contagastos.sProvDirEn));
            l.Add(new Parametro(DbType.String, "sConDirEn", contagastos.sConDirEn));
            l.Add(new Parametro(DbType.String, "sTelConDirEn", contagastos.sTelConDirEn));
            l.Add(new Parametro(DbType.String, "sEmailConDirEn", contagastos.sEmailConDirEn));
            l.Add(new Parametro(DbType.String, "sDirProve", contagastos.sDirProve));
            l.Add(new Parametro(DbType.String, "sPobProve", contagastos.sPobProve));
            l.Add(new Parametro(DbType.String, "sCPProve", contagastos.sCPProve));
            l.Add(new Parametro(DbType.String, "sProvProve", contagastos.sProvProve));
            l.Add(new Parametro(DbType.Int32, "idplazos", contagastos.idplazos));
            l.Add(new Parametro(DbType.Int32, "icodEmisor", contagastos.icodEmisor));
            l.Add(new Parametro(DbType.Decimal, "totaldctoeuro", contagastos.totaldctoeuro));
            l.Add(new Parametro(DbType.Decimal, "dcto", contagastos.dcto));
            l.Add(new Parametro(DbType.Int32, "iddiascobro", contagastos.iddiascobro));
            l.Add(new Parametro(DbType.Int32, "estado", contagastos.estado));
            l.Add(new Parametro(DbType.String, "notas", contagastos.notas));
            l.Add(new Parametro(DbType.String, "estadoPedido", contagastos.estadoPedido));
            l.Add(new Parametro(DbType.String, "campo1", contagastos.campo1));
            l.Add(new Parametro(DbType.String, "campo2", contagastos.campo2));
            l.Add(new Parametro(DbType.String, "campo3", contagastos.campo3));
            l.Add(new Parametro(DbType.DateTime, "campofecha1", contagastos.campofecha1));
            l.Add(new Parametro(DbType.DateTime, "campofecha2", contagastos.campofecha2));
            l.Add(new Parametro(DbType.DateTime, "campofecha3", contagastos.campofecha3));
            l.Add(new Parametro(DbType.Int32, "idcentros", contagastos.idcentros));
            l.Add(new Parametro(DbType.Int32, "icodOpor", contagastos.icodOpor));

            return l;
        }

        /// <summary>
        /// Inserts a new header row from the entity and returns its generated id. The same id is
        /// also written back into contagastos.id, so after the call the caller's object can be
        /// passed straight to actualizarContagastos or used as the parent id for lines, attachments
        /// and payment rows.
        /// </summary>
        public int crearContagastos(string instancia, int numEmpresa, Entidades.contagastos contagastos)
        {
            // The column list and the VALUES list must stay in the same order and the same length,
            // and both leave out id. The final SET @idRetorno = SCOPE_IDENTITY() runs in the same
            // batch, and it returns the identity value produced by this INSERT in this scope.
            // Identities produced by other sessions or by triggers therefore do not leak into the
            // result.
            string query = " INSERT INTO [contagastos] " +
                " ( " +
                "      ejercicio, " +
                "      fecha, " +
                "      numfactura, " +
                "      concepto, " +
                "      ctagasto, " +
                "      ctaacreedor, " +
                "      ctacajabanco, " +
                "      ctaiva, " +
                "      ctairpf, " +
                "      porimpuesto, " +
                "      porrecargo, " +
                "      porirpf, " +
                "      baseimp, " +
                "      importeiva, " +
                "      importeirpf, " +
                "      total, " +
                "      documento, " +
                "      serie, " +
                "      codsubusu, " +
                "      asiento, " +
                "      tipoBs, " +
                "      UsarCtaAcreedor, " +
                "      UsarFactura, " +
                "      UsarIrpf, " +
                "      UsarPrevisionPagos, " +
                "      AsientoPago, " +
                "      diario, " +
                "      CtaSegSoc, " +
                "      importeSegSoc, " +
                "      TipoGasto, " +
                "      tipofact, " +
                "      tienelinea, " +
                "      masdeuniva, " +
                "      masdeunirpf, " +
                "      masdeungasto, " +
                "      formapago, " +
                "      numpagos, " +
                "      fechainipagos, " +
                "      fecharestopagos, " +
                "      conceptopagos, " +
                "      usarplazosfechafija, " +
                "      icodcli, " +
                "      nombre, " +
                "      idgastorel, " +
                "      traspasado, " +
                "      tipofacttraspasado, " +
                "      totalpagos, " +
                "      frapagada, " +
                "      fechapago, " +
                "      idtraspasado, " +
                "      idiafechaprevpago, " +
                "      ccaja, " +
                "      sDirEntrega, " +
                "      sPobDirEn, " +
                "      sCPDirEn, " +
                "      sProvDirEn, " +
                "      sConDirEn, " +
                "      sTelConDirEn, " +
                "      sEmailConDirEn, " +
                "      sDirProve, " +
                "      sPobProve, " +
                "      sCPProve, " +
                "      sProvProve, " +
                "      idplazos, " +
                "      icodEmisor, " +
                "      totaldctoeuro, " +
                "      dcto, " +
                "      iddiascobro, " +
                "      estado, " +
                "      notas, " +
                "      estadoPedido, " +
                "      campo1, " +
                "      campo2, " +
                "      campo3, " +
                "      campofecha1, " +
                "      campofecha2, " +
                "      campofecha3, " +
                "      idcentros, " +
                "      icodOpor " +
                "  ) " +
                " VALUES " +
                " ( " +
                "      @ejercicio, " +
                "      @fecha, " +
                "      @numfactura, " +
                "      @concepto, " +
                "      @ctagasto, " +
                "      @ctaacreedor, " +
                "      @ctacajabanco, " +
                "      @ctaiva, " +
                "      @ctairpf, " +
                "      @porimpuesto, " +
                "      @porrecargo, " +
                "      @porirpf, " +
                "      @baseimp, " +
                "      @importeiva, " +
                "      @importeirpf, " +
                "      @total, " +
                "      @documento, " +
                "      @serie, " +
                "      @codsubusu, " +
                "      @asiento, " +
                "      @tipoBs, " +
                "      @UsarCtaAcreedor, " +
                "      @UsarFactura, " +
                "      @UsarIrpf, " +
                "      @UsarPrevisionPagos, " +
                "      @AsientoPago, " +
                "      @diario, " +
                "      @CtaSegSoc, " +
                "      @importeSegSoc, " +
                "      @TipoGasto, " +
                "      @tipofact, " +
                "      @tienelinea, " +
                "      @masdeuniva, " +
                "      @masdeunirpf, " +
                "      @masdeungasto, " +
                "      @formapago, " +
                "      @numpagos, " +
                "      @fechainipagos, " +
                "      @fecharestopagos, " +
                "      @conceptopagos, " +
                "      @usarplazosfechafija, " +
                "      @icodcli, " +
                "      @nombre, " +
                "      @idgastorel, " +
                "      @traspasado, " +
                "      @tipofacttraspasado, " +
                "      @totalpagos, " +
                "      @frapagada, " +
                "      @fechapago, " +
                "      @idtraspasado, " +
                "      @idiafechaprevpago, " +
                "      @ccaja, " +
                "      @sDirEntrega, " +
                "      @sPobDirEn, " +
                "      @sCPDirEn, " +
                "      @sProvDirEn, " +
                "      @sConDirEn, " +
                "      @sTelConDirEn, " +
                "      @sEmailConDirEn, " +
                "      @sDirProve, " +
                "      @sPobProve, " +
                "      @sCPProve, " +
                "      @sProvProve, " +
                "      @idplazos, " +
                "      @icodEmisor, " +
                "      @totaldctoeuro, " +
                "      @dcto, " +
                "      @iddiascobro, " +
                "      @estado, " +
                "      @notas, " +
                "      @estadoPedido, " +
                "      @campo1, " +
                "      @campo2, " +
                "      @campo3, " +
                "      @campofecha1, " +
                "      @campofecha2, " +
                "      @campofecha3, " +
                "      @idcentros, " +
                "      @icodOpor " +
                "  ) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";

            // Output parameter that receives SCOPE_IDENTITY(). It is created separately from the
            // Parametro list because it needs ParameterDirection.Output, and it is passed as an
            // extra argument to ejecutarConsultaEscritura. The starting Value of 0 is replaced by
            // the batch once execution finishes.
            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            retorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosContagastos(contagastos), retorno);

            // retorno.Value holds the new key only after ejecutarConsultaEscritura has returned.
            // Reading it before the call would still give the starting value 0.
            contagastos.id = Convert.ToInt32(retorno.Value);

            return contagastos.id;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose id equals contagastos.id with the
        /// entity's current values. Any property left null or default on the entity is stored as
        /// such, so callers normally load the row with buscarContagastos, change it, and then pass
        /// it here. An id that matches no row updates nothing, and the method gives no sign of that
        /// to the caller.
        /// </summary>
        public void actualizarContagastos(string instancia, int numEmpresa, Entidades.contagastos contagastos)
        {
            string query = " UPDATE [contagastos] SET " +
                "      ejercicio = @ejercicio, " +
                "      fecha = @fecha, " +
                "      numfactura = @numfactura, " +
                "      concepto = @concepto, " +
                "      ctagasto = @ctagasto, " +
                "      ctaacreedor = @ctaacreedor, " +
                "      ctacajabanco = @ctacajabanco, " +
                "      ctaiva = @ctaiva, " +
                "      ctairpf = @ctairpf, " +
                "      porimpuesto = @porimpuesto, " +
                "      porrecargo = @porrecargo, " +
                "      porirpf = @porirpf, " +
                "      baseimp = @baseimp, " +
                "      importeiva = @importeiva, " +
                "      importeirpf = @importeirpf, " +
                "      total = @total, " +
                "      documento = @documento, " +
                "      serie = @serie, " +
                "      codsubusu = @codsubusu, " +
                "      asiento = @asiento, " +
                "      tipoBs = @tipoBs, " +
                "      UsarCtaAcreedor = @UsarCtaAcreedor, " +
                "      UsarFactura = @UsarFactura, " +
                "      UsarIrpf = @UsarIrpf, " +
                "      UsarPrevisionPagos = @UsarPrevisionPagos, " +
                "      AsientoPago = @AsientoPago, " +
                "      diario = @diario, " +
                "      CtaSegSoc = @CtaSegSoc, " +
                "      importeSegSoc = @importeSegSoc, " +
                "      TipoGasto = @TipoGasto, " +
                "      tipofact = @tipofact, " +
                "      tienelinea = @tienelinea, " +
                "      masdeuniva = @masdeuniva, " +
                "      masdeunirpf = @masdeunirpf, " +
                "      masdeungasto = @masdeungasto, " +
                "      formapago = @formapago, " +
                "      numpagos = @numpagos, " +
                "      fechainipagos = @fechainipagos, " +
                "      fecharestopagos = @fecharestopagos, " +
                "      conceptopagos = @conceptopagos, " +
                "      usarplazosfechafija = @usarplazosfechafija, " +
                "      icodcli = @icodcli, " +
                "      nombre = @nombre, " +
                "      idgastorel = @idgastorel, " +
                "      traspasado = @traspasado, " +
                "      tipofacttraspasado = @tipofacttraspasado, " +
                "      totalpagos = @totalpagos, " +
                "      frapagada = @frapagada, " +
                "      fechapago = @fechapago, " +
                "      idtraspasado = @idtraspasado, " +
                "      idiafechaprevpago = @idiafechaprevpago, " +
                "      ccaja = @ccaja, " +
                "      sDirEntrega = @sDirEntrega, " +
                "      sPobDirEn = @sPobDirEn, " +
                "      sCPDirEn = @sCPDirEn, " +
                "      sProvDirEn = @sProvDirEn, " +
                "      sConDirEn = @sConDirEn, " +
                "      sTelConDirEn = @sTelConDirEn, " +
                "      sEmailConDirEn = @sEmailConDirEn, " +
                "      sDirProve = @sDirProve, " +
                "      sPobProve = @sPobProve, " +
                "      sCPProve = @sCPProve, " +
                "      sProvProve = @sProvProve, " +
                "      idplazos = @idplazos, " +
                "      icodEmisor = @icodEmisor, " +
                "      totaldctoeuro = @totaldctoeuro, " +
                "      dcto = @dcto, " +
                "      iddiascobro = @iddiascobro, " +
                "      estado = @estado, " +
                "      notas = @notas, " +
                "      estadoPedido = @estadoPedido, " +
                "      campo1 = @campo1, " +
                "      campo2 = @campo2, " +
                "      campo3 = @campo3, " +
                "      campofecha1 = @campofecha1, " +
                "      campofecha2 = @campofecha2, " +
                "      campofecha3 = @campofecha3, " +
                "      idcentros = @idcentros, " +
                "      icodOpor = @icodOpor " +
                "  WHERE " +
                "      id = @id ";

            // The value returned by ejecutarConsultaEscritura is kept in result but not inspected
            // or returned, so the caller learns nothing about how the write went.
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosContagastos(contagastos));
        }

        /// <summary>
        /// Deletes only the contagastos header with the given id. The statement names no other
        /// table, so lines, prevpain rows (see eliminarPrevpainGasto) and gastosimage attachments
        /// that refer to this id are handled by their own delete methods in this class.
        /// </summary>
        public void eliminarContagastos(string instancia, int numEmpresa, int id)
        {
            string query = " DELETE [contagastos] " +
                "  WHERE " +
                "      id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns every contagastos row with all columns, unfiltered and in no specified order, as
        /// a raw DataTable rather than as mapped entities.
        /// </summary>
        public DataTable obtenerContagastos(string instancia, int numEmpresa)
        {
            string query = " SELECT * FROM [contagastos]";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null);
            return dt;
        }

        /// <summary>
        /// Maps one contagastos row to the entity. The row must contain every column named here,
        /// which the SELECT * queries in this class provide. id, ejercicio, fecha and TipoGasto go
        /// through Convert directly, and Convert.To* throws InvalidCastException on DBNull, so
        /// those four columns must never be NULL. Every other column goes through a getNullable*
        /// helper of FactoriaConexionSqlServer.
        /// </summary>
        private Entidades.contagastos getContagastosFromDataRow(DataRow fila)
        {
            Entidades.contagastos o = new Entidades.contagastos();

            o.id = Convert.ToInt32(fila["id"]);
            o.ejercicio = Convert.ToInt32(fila["ejercicio"]);
            o.fecha = Convert.ToDateTime(fila["fecha"]);
            o.numfactura = FactoriaConexionSqlServer.getNullableString(fila["numfactura"]);
            o.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            o.ctagasto = FactoriaConexionSqlServer.getNullableString(fila["ctagasto"]);
            o.ctaacreedor = FactoriaConexionSqlServer.getNullableString(fila["ctaacreedor"]);
            o.ctacajabanco = FactoriaConexionSqlServer.getNullableString(fila["ctacajabanco"]);
            o.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            o.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            o.porimpuesto = FactoriaConexionSqlServer.getNullableDouble(fila["porimpuesto"]);
            o.porrecargo = FactoriaConexionSqlServer.getNullableDouble(fila["porrecargo"]);
            o.porirpf = FactoriaConexionSqlServer.getNullableDouble(fila["porirpf"]);
            o.baseimp = FactoriaConexionSqlServer.getNullableDouble(fila["baseimp"]);
            o.importeiva = FactoriaConexionSqlServer.getNullableDouble(fila["importeiva"]);
            o.importeirpf = FactoriaConexionSqlServer.getNullableDouble(fila["importeirpf"]);
            o.total = FactoriaConexionSqlServer.getNullableDouble(fila["total"]);
            o.documento = FactoriaConexionSqlServer.getNullableString(fila["documento"]);
            o.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            o.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            o.asiento = FactoriaConexionSqlServer.getNullableInt(fila["asiento"]);
            o.tipoBs = FactoriaConexionSqlServer.getNullableString(fila["tipoBs"]);
            o.UsarCtaAcreedor = FactoriaConexionSqlServer.getNullableShort(fila["UsarCtaAcreedor"]);
            o.UsarFactura = FactoriaConexionSqlServer.getNullableShort(fila["UsarFactura"]);
            o.UsarIrpf = FactoriaConexionSqlServer.getNullableShort(fila["UsarIrpf"]);
            o.UsarPrevisionPagos = FactoriaConexionSqlServer.getNullableShort(fila["UsarPrevisionPagos"]);
            o.AsientoPago = FactoriaConexionSqlServer.getNullableInt(fila["AsientoPago"]);
            o.diario = FactoriaConexionSqlServer.getNullableString(fila["diario"]);
            o.CtaSegSoc = FactoriaConexionSqlServer.getNullableString(fila["CtaSegSoc"]);
            o.importeSegSoc = FactoriaConexionSqlServer.getNullableDouble(fila["importeSegSoc"]);
            // Unlike most numeric columns, TipoGasto is read with Convert.ToInt32 and is therefore
            // required. In getLinecontagastosFromDataRow the column of the same name is read as
            // nullable, so the two entities differ on this point.
            o.TipoGasto = Convert.ToInt32(fila["TipoGasto"]);
            o.tipofact = FactoriaConexionSqlServer.getNullableInt(fila["tipofact"]);
            o.tienelinea = FactoriaConexionSqlServer.getNullableShort(fila["tienelinea"]);
            o.masdeuniva = FactoriaConexionSqlServer.getNullableShort(fila["masdeuniva"]);
            o.masdeunirpf = FactoriaConexionSqlServer.getNullableShort(fila["masdeunirpf"]);
            o.masdeungasto = FactoriaConexionSqlServer.getNullableShort(fila["masdeungasto"]);
            o.formapago = FactoriaConexionSqlServer.getNullableString(fila["formapago"]);
            o.numpagos = FactoriaConexionSqlServer.getNullableInt(fila["numpagos"]);
            o.fechainipagos = FactoriaConexionSqlServer.getNullableDateTime(fila["fechainipagos"]);
            o.fecharestopagos = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharestopagos"]);
            o.conceptopagos = FactoriaConexionSqlServer.getNullableString(fila["conceptopagos"]);
            o.usarplazosfechafija = FactoriaConexionSqlServer.getNullableShort(fila["usarplazosfechafija"]);
            o.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            o.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            o.idgastorel = FactoriaConexionSqlServer.getNullableInt(fila["idgastorel"]);
            o.traspasado = FactoriaConexionSqlServer.getNullableShort(fila["traspasado"]);
            o.tipofacttraspasado = FactoriaConexionSqlServer.getNullableInt(fila["tipofacttraspasado"]);
            o.totalpagos = FactoriaConexionSqlServer.getNullableDecimal(fila["totalpagos"]);
            o.frapagada = FactoriaConexionSqlServer.getNullableShort(fila["frapagada"]);
            o.fechapago = FactoriaConexionSqlServer.getNullableDateTime(fila["fechapago"]);
            o.idtraspasado = FactoriaConexionSqlServer.getNullableInt(fila["idtraspasado"]);
            o.idiafechaprevpago = FactoriaConexionSqlServer.getNullableInt(fila["idiafechaprevpago"]);
            o.ccaja = FactoriaConexionSqlServer.getNullableInt(fila["ccaja"]);
            o.sDirEntrega = FactoriaConexionSqlServer.getNullableString(fila["sDirEntrega"]);
            o.sPobDirEn = FactoriaConexionSqlServer.getNullableString(fila["sPobDirEn"]);
            o.sCPDirEn = FactoriaConexionSqlServer.getNullableString(fila["sCPDirEn"]);
            o.sProvDirEn = FactoriaConexionSqlServer.getNullableString(fila["sProvDirEn"]);
            o.sConDirEn = FactoriaConexionSqlServer.getNullableString(fila["sConDirEn"]);
            o.sTelConDirEn = FactoriaConexionSqlServer.getNullableString(fila["sTelConDirEn"]);
            o.sEmailConDirEn = FactoriaConexionSqlServer.getNullableString(fila["sEmailConDirEn"]);
            o.sDirProve = FactoriaConexionSqlServer.getNullableString(fila["sDirProve"]);
            o.sPobProve = FactoriaConexionSqlServer.getNullableString(fila["sPobProve"]);
            o.sCPProve = FactoriaConexionSqlServer.getNullableString(fila["sCPProve"]);
            o.sProvProve = FactoriaConexionSqlServer.getNullableString(fila["sProvProve"]);
            o.idplazos = FactoriaConexionSqlServer.getNullableInt(fila["idplazos"]);
            o.icodEmisor = FactoriaConexionSqlServer.getNullableInt(fila["icodEmisor"]);
            o.totaldctoeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["totaldctoeuro"]);
            o.dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["dcto"]);
            o.iddiascobro = FactoriaConexionSqlServer.getNullableInt(fila["iddiascobro"]);
            o.estado = FactoriaConexionSqlServer.getNullableInt(fila["estado"]);
            o.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            o.estadoPedido = FactoriaConexionSqlServer.getNullableString(fila["estadoPedido"]);
            o.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            o.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            o.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            o.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
            o.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
            o.campofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha3"]);
            o.idcentros = FactoriaConexionSqlServer.getNullableInt(fila["idcentros"]);
            o.icodOpor = FactoriaConexionSqlServer.getNullableInt(fila["icodOpor"]);

            return o;
        }

        /// <summary>
        /// Loads one header by id. It returns null when no row matches, so callers must check for
        /// null before using the result. If several rows matched, only the first would be mapped.
        /// </summary>
        public Entidades.contagastos buscarContagastos(string instancia, int numEmpresa, int id)
        {
            string query = " SELECT * FROM [contagastos] " +
                "  WHERE " +
                "      id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getContagastosFromDataRow(fila);
            }

            return null;
        }

        /// <summary>
        /// Returns the raw gastosimage rows whose fk_id equals the given header id. fk_id is the
        /// link from an attachment to its contagastos row; crearGastosimage stores it and
        /// obtenerNumAdjuntosContagastos counts by it.
        /// </summary>
        public DataTable obtenerAdjuntosContagastos(string instancia, int numEmpresa, int idContagastos)
        {
            string query = " SELECT * FROM gastosimage " +
                "  WHERE fk_id = @idContagastos";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idContagastos", idContagastos));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return dt;
        }

        /// <summary>
        /// Counts the attachments of one header. An aggregate without GROUP BY always yields
        /// exactly one row, even when nothing matches, so the Rows[0] access below always finds a
        /// row and a header with no attachments returns 0.
        /// </summary>
        public int obtenerNumAdjuntosContagastos(string instancia, int numEmpresa, int idContagastos)
        {
            string query = " SELECT count(*) as num " +
                " FROM gastosimage " +
                "  WHERE fk_id = @idContagastos";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idContagastos", idContagastos));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            // COUNT(*) comes back from SQL Server as int, which is why a direct (int) unboxing
            // cast works here. A cast like this would fail if the column type were changed to a
            // bigint count.
            return (int)dt.Rows[0]["num"];
        }

        /// <summary>
        /// Returns the next numeric invoice number for the current year and the given ClaseCuenta,
        /// considering only invoices that have no series. The result is the current maximum plus
        /// one, so it is suggested but not reserved: nothing is inserted or locked here.
        /// </summary>
        public int maxCodigo(string instancia, int numEmpresa, ClaseCuenta clase)
        {
            // The year is always taken from today's date, not from a parameter. Invoices that
            // belong to another ejercicio are therefore never considered, whatever the caller is
            // working on.
            int iejer = DateTime.Today.Year;

            // CAST(numfactura AS INT) requires every numfactura among the rows that reach it to be
            // numeric, otherwise SQL Server raises a conversion error. ISNULL(tipofact,0) makes a
            // NULL tipofact count as 0. ISNULL(serie,'') = '' restricts the count to rows whose
            // serie is NULL or blank, because numbered series are tracked separately in
            // contFacRecSerie.
            string query = "SELECT MAX(CAST(numfactura AS INT)) as 'maxcodigo' FROM contagastos WHERE ejercicio = @ejercicio AND ISNULL(tipofact,0) = " + (int)clase + "AND ISNULL(serie,'') = ''";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "ejercicio", iejer));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            // MAX over no rows gives NULL, which arrives as DBNull and is treated as 0. Example:
            // stored numbers 12, 40 and 41 give 41 + 1 = 42, and a year with no matching invoices
            // gives 0 + 1 = 1.
            return (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : Convert.ToInt32(dt.Rows[0]["maxcodigo"])) + 1;
        }

        /// <summary>
        /// Reports whether any contagastos row carries the given icodOpor. The count is read
        /// through ejecutarConsultaValorUnico, with 0 passed as its last argument.
        /// </summary>
        public bool esPedidoFacturado(string instancia, int numEmpresa, int icodOpor)
        {
            string query = "SELECT count(*) FROM contagastos WHERE icodOpor = @icodOpor";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodOpor", icodOpor));

            int totFacturas = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, 0);
            // Any count above zero means true. Example: two invoices referencing the same icodOpor
            // give 2 and therefore true, while no reference gives 0 and therefore false.
            return totFacturas > 0 ? true : false;
        }

        private List<Parametro> crearParametrosLinecontagastos(Entidades.linecontagastos linecontagastos)
        {
            List<Parametro> l = new List<Parametro>();

            // id is inserted and updated like any other column, so it is the link from the line to
            // its header row. existenLineasConProrrata and obtenerTodasLineasDeContagastos filter
            // lines by this same column.
            l.Add(new Parametro(DbType.Int32, "id", linecontagastos.id));
            // idlinea is not part of the INSERT column list. After an insert, the
            // database-generated key reaches the caller only through the return value of
            // crearLinecontagastos.
            l.Add(new Parametro(DbType.Int32, "idlinea", linecontagastos.idlinea));
            l.Add(new Parametro(DbType.DateTime, "fecha", linecontagastos.fecha));
            l.Add(new Parametro(DbType.String, "numfactura", linecontagastos.numfactura));
            l.Add(new Parametro(DbType.String, "concepto", linecontagastos.concepto));
            l.Add(new Parametro(DbType.String, "ctagasto", linecontagastos.ctagasto));
            l.Add(new Parametro(DbType.String, "ctaiva", linecontagastos.ctaiva));
            l.Add(new Parametro(DbType.String, "ctairpf", linecontagastos.ctairpf));
            l.Add(new Parametro(DbType.Double, "poriva", linecontagastos.poriva));
            l.Add(new Parametro(DbType.Double, "porrecargo", linecontagastos.porrecargo));
            l.Add(new Parametro(DbType.Double, "porirpf", linecontagastos.porirpf));
            l.Add(new Parametro(DbType.Double, "totalivaeuro", linecontagastos.totalivaeuro));
            l.Add(new Parametro(DbType.Double, "totalirpfeuro", linecontagastos.totalirpfeuro));
            l.Add(new Parametro(DbType.Double, "totallineaeuro", linecontagastos.totallineaeuro));
            l.Add(new Parametro(DbType.Int32, "codsubusu", linecontagastos.codsubusu));
            l.Add(new Parametro(DbType.Double, "unidades", linecontagastos.unidades));
            l.Add(new Parametro(DbType.Double, "preciounitario", linecontagastos.preciounitario));
            l.Add(new Parametro(DbType.Double, "baseimponible", linecontagastos.baseimponible));
            l.Add(new Parametro(DbType.Int32, "ejercicio", linecontagastos.ejercicio));
            l.Add(new Parametro(DbType.String, "tipo", linecontagastos.tipo));
            l.Add(new Parametro(DbType.Int16, "generamovstock", linecontagastos.generamovstock));
            l.Add(new Parametro(DbType.Int32, "idarticulo", linecontagastos.idarticulo));
            l.Add(new Parametro(DbType.Int32, "tipofact", linecontagastos.tipofact));
            l.Add(new Parametro(DbType.Int32, "TipoGasto", linecontagastos.TipoGasto));
            l.Add(new Parametro(DbType.String, "serie", linecontagastos.serie));
            l.Add(new Parametro(DbType.Int32, "idalmacen", linecontagastos.idalmacen));
            l.Add(new Parametro(DbType.DateTime, "fechacaducidad", linecontagastos.fechacaducidad));
            l.Add(new Parametro(DbType.String, "lote", linecontagastos.lote));
            l.Add(new Parametro(DbType.Int32, "idlinearel", linecontagastos.idlinearel));
            l.Add(new Parametro(DbType.Int32, "yearfactrel", linecontagastos.yearfactrel));
            l.Add(new Parametro(DbType.Int32, "inumfacturarel", linecontagastos.inumfacturarel));
            l.Add(new Parametro(DbType.Int32, "codsubusurel", linecontagastos.codsubusurel));
            l.Add(new Parametro(DbType.DateTime, "fechaconceprel", linecontagastos.fechaconceprel));
            l.Add(new Parametro(DbType.String, "serierel", linecontagastos.serierel));
            l.Add(new Parametro(DbType.Int32, "tipoprofrel", linecontagastos.tipoprofrel));
            l.Add(new Parametro(DbType.Int32, "lineconceprel", linecontagastos.lineconceprel));
            l.Add(new Parametro(DbType.Int32, "numero", linecontagastos.numero));
            l.Add(new Parametro(DbType.Decimal, "dctolinea", linecontagastos.dctolinea));
            l.Add(new Parametro(DbType.Decimal, "dcto", linecontagastos.dcto));
            l.Add(new Parametro(DbType.Decimal, "totaldctoeuro", linecontagastos.totaldctoeuro));
            l.Add(new Parametro(DbType.Int32, "idpeticion", linecontagastos.idpeticion));
            l.Add(new Parametro(DbType.Int32, "icodproveedor", linecontagastos.icodproveedor));
            l.Add(new Parametro(DbType.Int32, "icodEmisor", linecontagastos.icodEmisor));
            l.Add(new Parametro(DbType.Int32, "icodtrabajador", linecontagastos.icodtrabajador));
            l.Add(new Parametro(DbType.Int16, "facturar", linecontagastos.facturar));
            l.Add(new Parametro(DbType.Int16, "btitular", linecontagastos.btitular));
            l.Add(new Parametro(DbType.Int32, "estado", linecontagastos.estado));
            l.Add(new Parametro(DbType.Double, "uddisp", linecontagastos.uddisp));
            l.Add(new Parametro(DbType.String, "notas", linecontagastos.notas));
            l.Add(new Parametro(DbType.Int16, "iprorrata", linecontagastos.iprorrata));
            return l;
        }

        /// <summary>
        /// Inserts one invoice line and returns the identity value generated for it. Unlike
        /// crearContagastos, the value is only returned and is not stored back into
        /// linecontagastos.idlinea. Callers that keep the object must assign idlinea themselves
        /// before passing it to actualizarLinecontagastos.
        /// </summary>
        public int crearLinecontagastos(string instancia, int numEmpresa, Entidades.linecontagastos linecontagastos)
        {
            // The parent id is inserted explicitly, so the header must already exist with a known
            // id; the usual order is crearContagastos first, then this method with the returned
            // id. The closing SET @idRetorno = SCOPE_IDENTITY() captures the generated key in the
            // same batch.
            string query = " INSERT INTO [linecontagastos] " +
                " ( " +
                "      id, " +
                "      fecha, " +
                "      numfactura, " +
                "      concepto, " +
                "      ctagasto, " +
                "      ctaiva, " +
                "      ctairpf, " +
                "      poriva, " +
                "      porrecargo, " +
                "      porirpf, " +
                "      totalivaeuro, " +
                "      totalirpfeuro, " +
                "      totallineaeuro, " +
                "      codsubusu, " +
                "      unidades, " +
                "      preciounitario, " +
                "      baseimponible, " +
                "      ejercicio, " +
                "      tipo, " +
                "      generamovstock, " +
                "      idarticulo, " +
                "      tipofact, " +
                "      TipoGasto, " +
                "      serie, " +
                "      idalmacen, " +
                "      fechacaducidad, " +
                "      lote, " +
                "      idlinearel, " +
                "      yearfactrel, " +
                "      inumfacturarel, " +
                "      codsubusurel, " +
                "      fechaconceprel, " +
                "      serierel, " +
                "      tipoprofrel, " +
                "      lineconceprel, " +
                "      numero, " +
                "      dctolinea, " +
                "      dcto, " +
                "      totaldctoeuro, " +
                "      idpeticion, " +
                "      icodproveedor, " +
                "      icodEmisor,  " +
                "      icodtrabajador," +
                "      facturar, " +
                "      btitular, " +
                "      estado, " +
                "      uddisp, " +
                "      notas, " +
                "      iprorrata " +
                "  ) " +
                " VALUES " +
                " ( " +
                "      @id, " +
                "      @fecha, " +
                "      @numfactura, " +
                "      @concepto, " +
                "      @ctagasto, " +
                "      @ctaiva, " +
                "      @ctairpf, " +
                "      @poriva, " +
                "      @porrecargo, " +
                "      @porirpf, " +
                "      @totalivaeuro, " +
                "      @totalirpfeuro, " +
                "      @totallineaeuro, " +
                "      @codsubusu, " +
                "      @unidades, " +
                "      @preciounitario, " +
                "      @baseimponible, " +
                "      @ejercicio, " +
                "      @tipo, " +
                "      @generamovstock, " +
                "      @idarticulo, " +
                "      @tipofact, " +
                "      @TipoGasto, " +
                "      @serie, " +
                "      @idalmacen, " +
                "      @fechacaducidad, " +
                "      @lote, " +
                "      @idlinearel, " +
                "      @yearfactrel, " +
                "      @inumfacturarel, " +
                "      @codsubusurel, " +
                "      @fechaconceprel, " +
                "      @serierel, " +
                "      @tipoprofrel, " +
                "      @lineconceprel, " +
                "      @numero, " +
                "      @dctolinea, " +
                "      @dcto, " +
                "      @totaldctoeuro, " +
                "      @idpeticion, " +
                "      @icodproveedor, " +
                "      @icodEmisor, " +
                "      @icodtrabajador,  " +
                "      @facturar, " +
                "      @btitular, " +
                "      @estado, " +
                "      @uddisp, " +
                "      @notas, " +
                "      @iprorrata " +
                "  ) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            retorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosLinecontagastos(linecontagastos), retorno);

            // The returned number is the value SCOPE_IDENTITY() wrote into the output parameter.
            return Convert.ToInt32(retorno.Value);
        }

        /// <summary>
        /// Rewrites the line whose idlinea matches. Because id is in the SET list, an update can
        /// also move the line to a different header when the entity's id has changed. Every column
        /// is overwritten, so the entity must hold the full current state of the line.
        /// </summary>
        public void actualizarLinecontagastos(string instancia, int numEmpresa, Entidades.linecontagastos linecontagastos)
        {
            string query = " UPDATE [linecontagastos] SET " +
                "      id = @id, " +
                "      fecha = @fecha, " +
                "      numfactura = @numfactura, " +
                "      concepto = @concepto, " +
                "      ctagasto = @ctagasto, " +
                "      ctaiva = @ctaiva, " +
                "      ctairpf = @ctairpf, " +
                "      poriva = @poriva, " +
                "      porrecargo = @porrecargo, " +
                "      porirpf = @porirpf, " +
                "      totalivaeuro = @totalivaeuro, " +
                "      totalirpfeuro = @totalirpfeuro, " +
                "      totallineaeuro = @totallineaeuro, " +
                "      codsubusu = @codsubusu, " +
                "      unidades = @unidades, " +
                "      preciounitario = @preciounitario, " +
                "      baseimponible = @baseimponible, " +
                "      ejercicio = @ejercicio, " +
                "      tipo = @tipo, " +
                "      generamovstock = @generamovstock, " +
                "      idarticulo = @idarticulo, " +
                "      tipofact = @tipofact, " +
                "      TipoGasto = @TipoGasto, " +
                "      serie = @serie, " +
                "      idalmacen = @idalmacen, " +
                "      fechacaducidad = @fechacaducidad, " +
                "      lote = @lote, " +
                "      idlinearel = @idlinearel, " +
                "      yearfactrel = @yearfactrel, " +
                "      inumfacturarel = @inumfacturarel, " +
                "      codsubusurel = @codsubusurel, " +
                "      fechaconceprel = @fechaconceprel, " +
                "      serierel = @serierel, " +
                "      tipoprofrel = @tipoprofrel, " +
                "      lineconceprel = @lineconceprel, " +
                "      numero = @numero, " +
                "      dctolinea = @dctolinea, " +
                "      dcto = @dcto, " +
                "      totaldctoeuro = @totaldctoeuro, " +
                "      idpeticion = @idpeticion, " +
                "      icodproveedor = @icodproveedor, " +
                "      icodEmisor = @icodEmisor, " +
                "      icodtrabajador = @icodtrabajador, " +
                "      facturar = @facturar, " +
                "      btitular = @btitular, " +
                "      estado = @estado, " +
                "      uddisp = @uddisp, " +
                "      notas = @notas, " +
                "      iprorrata = @iprorrata " +
                "  WHERE " +
                "      idlinea = @idlinea ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosLinecontagastos(linecontagastos));
        }

        /// <summary>
        /// Deletes a single line by its own key, idlinea. The parent header and the other lines of
        /// the same invoice are left as they are.
        /// </summary>
        public void eliminarLinecontagastos(string instancia, int numEmpresa, int idlinea)
        {
            string query = " DELETE [linecontagastos] " +
                "  WHERE " +
                "      idlinea = @idlinea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlinea", idlinea));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Maps one linecontagastos row. id, idlinea and fecha use Convert directly, so they must
        /// not be NULL in the row; every other column is read through the getNullable* helpers.
        /// Here ejercicio and TipoGasto are nullable, while the header mapper requires them.
        /// </summary>
        private Entidades.linecontagastos getLinecontagastosFromDataRow(DataRow fila)
        {
            Entidades.linecontagastos o = new Entidades.linecontagastos();

            o.id = Convert.ToInt32(fila["id"]);
            o.idlinea = Convert.ToInt32(fila["idlinea"]);
            o.fecha = Convert.ToDateTime(fila["fecha"]);
            o.numfactura = FactoriaConexionSqlServer.getNullableString(fila["numfactura"]);
            o.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            o.ctagasto = FactoriaConexionSqlServer.getNullableString(fila["ctagasto"]);
            o.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            o.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            o.poriva = FactoriaConexionSqlServer.getNullableDouble(fila["poriva"]);
            o.porrecargo = FactoriaConexionSqlServer.getNullableDouble(fila["porrecargo"]);
            o.porirpf = FactoriaConexionSqlServer.getNullableDouble(fila["porirpf"]);
            o.totalivaeuro = FactoriaConexionSqlServer.getNullableDouble(fila["totalivaeuro"]);
            o.totalirpfeuro = FactoriaConexionSqlServer.getNullableDouble(fila["totalirpfeuro"]);
            o.totallineaeuro = FactoriaConexionSqlServer.getNullableDouble(fila["totallineaeuro"]);
            o.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            o.unidades = FactoriaConexionSqlServer.getNullableDouble(fila["unidades"]);
            o.preciounitario = FactoriaConexionSqlServer.getNullableDouble(fila["preciounitario"]);
            o.baseimponible = FactoriaConexionSqlServer.getNullableDouble(fila["baseimponible"]);
            o.ejercicio = FactoriaConexionSqlServer.getNullableInt(fila["ejercicio"]);
            o.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            o.generamovstock = FactoriaConexionSqlServer.getNullableShort(fila["generamovstock"]);
            o.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            o.tipofact = FactoriaConexionSqlServer.getNullableInt(fila["tipofact"]);
            o.TipoGasto = FactoriaConexionSqlServer.getNullableInt(fila["TipoGasto"]);
            o.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            o.idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);
            o.fechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacaducidad"]);
            o.lote = FactoriaConexionSqlServer.getNullableString(fila["lote"]);
            o.idlinearel = FactoriaConexionSqlServer.getNullableInt(fila["idlinearel"]);
            o.yearfactrel = FactoriaConexionSqlServer.getNullableInt(fila["yearfactrel"]);
            o.inumfacturarel = FactoriaConexionSqlServer.getNullableInt(fila["inumfacturarel"]);
            o.codsubusurel = FactoriaConexionSqlServer.getNullableInt(fila["codsubusurel"]);
            o.fechaconceprel = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaconceprel"]);
            o.serierel = FactoriaConexionSqlServer.getNullableString(fila["serierel"]);
            o.tipoprofrel = FactoriaConexionSqlServer.getNullableInt(fila["tipoprofrel"]);
            o.lineconceprel = FactoriaConexionSqlServer.getNullableInt(fila["lineconceprel"]);
            o.numero = FactoriaConexionSqlServer.getNullableInt(fila["numero"]);
            o.dctolinea = FactoriaConexionSqlServer.getNullableDecimal(fila["dctolinea"]);
            o.dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["dcto"]);
            o.totaldctoeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["totaldctoeuro"]);
            o.idpeticion = FactoriaConexionSqlServer.getNullableInt(fila["idpeticion"]);
            o.icodproveedor = FactoriaConexionSqlServer.getNullableInt(fila["icodproveedor"]);
            o.icodEmisor = FactoriaConexionSqlServer.getNullableInt(fila["icodEmisor"]);
            o.icodtrabajador = FactoriaConexionSqlServer.getNullableInt(fila["icodtrabajador"]);
            o.facturar = FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);
            o.btitular = FactoriaConexionSqlServer.getNullableShort(fila["btitular"]);
            o.estado = FactoriaConexionSqlServer.getNullableInt(fila["estado"]);
            o.uddisp = FactoriaConexionSqlServer.getNullableDouble(fila["uddisp"]);
            o.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            o.iprorrata = FactoriaConexionSqlServer.getNullableShort(fila["iprorrata"]);


            return o;
        }

        /// <summary>
        /// Loads one line by idlinea and returns null when it does not exist. Only the first row is
        /// used if more than one matched.
        /// </summary>
        public Entidades.linecontagastos buscarLinecontagastos(string instancia, int numEmpresa, int idlinea)
        {
            string query = " SELECT * FROM [linecontagastos] " +
                "  WHERE idlinea = @idlinea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlinea", idlinea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getLinecontagastosFromDataRow(fila);
            }

            return null;
        }
        /// <summary>
        /// Loads every line belonging to any of the given header ids as entities. It runs
        /// obtenerTodasLineasDeContagastos for the raw table and then maps each row with
        /// getLinecontagastosFromDataRow, in the order the rows come back. That order is not
        /// specified by the query.
        /// </summary>
        public List<Entidades.linecontagastos> buscarTodasLineasDeContagastos(string instancia, int numEmpresa, List<int> listaIds)
        {
            List<Entidades.linecontagastos> lista = new List<Entidades.linecontagastos>();

            DataTable dt = obtenerTodasLineasDeContagastos(instancia, numEmpresa, listaIds);

            foreach (DataRow fila in dt.Rows)
            {
                lista.Add(getLinecontagastosFromDataRow(fila));
            }

            return lista;
        }

        /// <summary>
        /// Builds an IN list from the ids instead of using parameters. Because the list holds int
        /// values, each element is written as plain digits, possibly with a minus sign.
        /// </summary>
        public DataTable obtenerTodasLineasDeContagastos(string instancia, int numEmpresa, List<int> listaIds)
        {
            string query = " SELECT * FROM [linecontagastos] " +
                "  WHERE " +
                "      id in (";
            string ids = "";
            // Joins the ids with commas and places no comma after the last element. Example:
            // listaIds [3, 8, 15] produces the text 3,8,15, and the final query ends with id in
            // (3,8,15).
            for (int i = 0; i < listaIds.Count; i++)
            {
                ids += listaIds[i];
                if ( i < listaIds.Count - 1)
                    ids += ",";

            }
            query += ids + ")";

            // Both the parameter list and the fourth argument are null here, because all values
            // have already been written into the query text.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null, null);
            return dt;
        }

        /// <summary>
        /// Returns the raw line rows whose idpeticion equals the argument, across all headers.
        /// </summary>
        public DataTable buscarLineascontagastosidpeticion(string instancia, int numEmpresa, int idpeticion)
        {
            string query = " SELECT * FROM [linecontagastos] " +
                "  WHERE " +
                "      idpeticion = @idpeticion ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpeticion", idpeticion));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return dt;
        }

        /// <summary>
        /// Reports whether a header has at least one line marked with iprorrata = 1. ISNULL maps a
        /// NULL iprorrata to 0, so NULL counts as not marked. Any value other than 1, for example
        /// 2, also does not count.
        /// </summary>
        public bool existenLineasConProrrata(string instancia, int numEmpresa, int idContagastos)
        {
            String query = @"SELECT count(*) FROM linecontagastos
								WHERE id = @id AND ISNULL(iprorrata, 0) = 1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idContagastos));

            int result = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, 0);
            return result > 0;
        }

        /// <summary>
        /// Parameter list shared by crearPrevpain and actualizarPrevpain. prevpain has no identity
        /// column in these queries. Its rows are identified by the three-part key tipo, fecha and
        /// linea, which both the UPDATE's WHERE clause and eliminarPrevpain use.
        /// </summary>
        private List<Parametro> crearParametrosPrevpain(Entidades.prevpain prevpain)
        {
            List<Parametro> l = new List<Parametro>();

            l.Add(new Parametro(DbType.Int32, "tipo", prevpain.tipo));
            l.Add(new Parametro(DbType.DateTime, "fecha", prevpain.fecha));
            l.Add(new Parametro(DbType.Int32, "linea", prevpain.linea));
            l.Add(new Parametro(DbType.DateTime, "fechagasing", prevpain.fechagasing));
            l.Add(new Parametro(DbType.String, "ctagasing", prevpain.ctagasing));
            l.Add(new Parametro(DbType.String, "ctaacrcli", prevpain.ctaacrcli));
            l.Add(new Parametro(DbType.String, "ctacajban", prevpain.ctacajban));
            l.Add(new Parametro(DbType.String, "concepto", prevpain.concepto));
            l.Add(new Parametro(DbType.Decimal, "baseimp", prevpain.baseimp));
            l.Add(new Parametro(DbType.Decimal, "iva", prevpain.iva));
            l.Add(new Parametro(DbType.Decimal, "irpf", prevpain.irpf));
            l.Add(new Parametro(DbType.Decimal, "total", prevpain.total));
            l.Add(new Parametro(DbType.Int32, "codsubusu", prevpain.codsubusu));
            l.Add(new Parametro(DbType.Int16, "contabilizado", prevpain.contabilizado));
            l.Add(new Parametro(DbType.Int16, "factura", prevpain.factura));
            l.Add(new Parametro(DbType.Int32, "yearfact", prevpain.yearfact));
            l.Add(new Parametro(DbType.Int32, "inumfact", prevpain.inumfact));
            l.Add(new Parametro(DbType.Int32, "subusufact", prevpain.subusufact));
            l.Add(new Parametro(DbType.String, "notas", prevpain.notas));
            l.Add(new Parametro(DbType.Int32, "lineacobro", prevpain.lineacobro));
            l.Add(new Parametro(DbType.DateTime, "fechacobro", prevpain.fechacobro));
            l.Add(new Parametro(DbType.Int16, "Cobrado", prevpain.Cobrado));
            l.Add(new Parametro(DbType.Int32, "yearconta", prevpain.yearconta));
            l.Add(new Parametro(DbType.Int32, "asiento", prevpain.asiento));
            l.Add(new Parametro(DbType.String, "serie", prevpain.serie));
            l.Add(new Parametro(DbType.Int16, "realizada", prevpain.realizada));
            l.Add(new Parametro(DbType.DateTime, "fecharealizada", prevpain.fecharealizada));
            l.Add(new Parametro(DbType.Int32, "idgasto", prevpain.idgasto));
            l.Add(new Parametro(DbType.Int32, "idprevcobros", prevpain.idprevcobros));
            l.Add(new Parametro(DbType.String, "formapago", prevpain.formapago));
            l.Add(new Parametro(DbType.String, "nombrecli", prevpain.nombrecli));
            l.Add(new Parametro(DbType.Int32, "icodcli", prevpain.icodcli));
            return l;
        }

        /// <summary>
        /// Inserts a payment-forecast row and returns the linea number it was given. The caller's
        /// value of prevpain.linea is ignored and overwritten: the method numbers the row itself
        /// within the group of rows that share its tipo and fecha.
        /// </summary>
        public int crearPrevpain(string instancia, int numEmpresa, Entidades.prevpain prevpain)
        {
            // Finds the highest linea already used for this tipo and fecha. It must run before the
            // INSERT, because the INSERT stores the number calculated from it.
            string linea = "SELECT MAX(linea) as 'maxLinea' FROM prevpain WHERE tipo = @tipo AND fecha = @fecha";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", prevpain.tipo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", prevpain.fecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), linea, parametros);

            // A group with no rows yields NULL, which is treated as 0, so the first row gets linea
            // 1. Example: existing lineas 1, 2 and 4 give 4 + 1 = 5, so gaps are not reused. The
            // (int) unboxing cast relies on the column coming back as int.
            prevpain.linea = (dt.Rows[0]["maxLinea"] is DBNull ? 0 : (int)dt.Rows[0]["maxLinea"]) + 1;

            // No SCOPE_IDENTITY here: the key is fully known before the insert, because tipo and
            // fecha come from the entity and linea was just calculated.
            string query = " INSERT INTO [prevpain] " +
                " ( " +
                "      tipo, " +
                "      fecha, " +
                "      linea, " +
                "      fechagasing, " +
                "      ctagasing, " +
                "      ctaacrcli, " +
                "      ctacajban, " +
                "      concepto, " +
                "      baseimp, " +
                "      iva, " +
                "      irpf, " +
                "      total, " +
                "      codsubusu, " +
                "      contabilizado, " +
                "      factura, " +
                "      yearfact, " +
                "      inumfact, " +
                "      subusufact, " +
                "      notas, " +
                "      lineacobro, " +
                "      fechacobro, " +
                "      Cobrado, " +
                "      yearconta, " +
                "      asiento, " +
                "      serie, " +
                "      realizada, " +
                "      fecharealizada, " +
                "      idgasto, " +
                "      idprevcobros, " +
                "      formapago, " +
                "      nombrecli, " +
                "      icodcli " +
                "  ) " +
                " VALUES " +
                " ( " +
                "      @tipo, " +
                "      @fecha, " +
                "      @linea, " +
                "      @fechagasing, " +
                "      @ctagasing, " +
                "      @ctaacrcli, " +
                "      @ctacajban, " +
                "      @concepto, " +
                "      @baseimp, " +
                "      @iva, " +
                "      @irpf, " +
                "      @total, " +
                "      @codsubusu, " +
                "      @contabilizado, " +
                "      @factura, " +
                "      @yearfact, " +
                "      @inumfact, " +
                "      @subusufact, " +
                "      @notas, " +
                "      @lineacobro, " +
                "      @fechacobro, " +
                "      @Cobrado, " +
                "      @yearconta, " +
                "      @asiento, " +
                "      @serie, " +
                "      @realizada, " +
                "      @fecharealizada, " +
                "      @idgasto, " +
                "      @idprevcobros, " +
                "      @formapago, " +
                "      @nombrecli, " +
                "      @icodcli " +
                "  ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosPrevpain(prevpain));

            // The returned linea equals the value written into the entity a few lines above, so
            // the caller's object already carries the complete key after the call.
            return prevpain.linea;
        }

        /// <summary>
        /// Updates every non-key column of the prevpain row identified by tipo, fecha and linea.
        /// Those three columns are only matched, never changed, so moving a row to another key
        /// takes eliminarPrevpain followed by crearPrevpain.
        /// </summary>
        public void actualizarPrevpain(string instancia, int numEmpresa, Entidades.prevpain prevpain)
        {
            string query = " UPDATE [prevpain] SET " +
                "      fechagasing = @fechagasing, " +
                "      ctagasing = @ctagasing, " +
                "      ctaacrcli = @ctaacrcli, " +
                "      ctacajban = @ctacajban, " +
                "      concepto = @concepto, " +
                "      baseimp = @baseimp, " +
                "      iva = @iva, " +
                "      irpf = @irpf, " +
                "      total = @total, " +
                "      codsubusu = @codsubusu, " +
                "      contabilizado = @contabilizado, " +
                "      factura = @factura, " +
                "      yearfact = @yearfact, " +
                "      inumfact = @inumfact, " +
                "      subusufact = @subusufact, " +
                "      notas = @notas, " +
                "      lineacobro = @lineacobro, " +
                "      fechacobro = @fechacobro, " +
                "      Cobrado = @Cobrado, " +
                "      yearconta = @yearconta, " +
                "      asiento = @asiento, " +
                "      serie = @serie, " +
                "      realizada = @realizada, " +
                "      fecharealizada = @fecharealizada, " +
                "      idgasto = @idgasto, " +
                "      idprevcobros = @idprevcobros, " +
                "      formapago = @formapago, " +
                "      nombrecli = @nombrecli, " +
                "      icodcli = @icodcli " +
                "  WHERE " +
                "      tipo = @tipo AND " +
                "      fecha = @fecha AND " +
                "      linea = @linea ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosPrevpain(prevpain));
        }

        /// <summary>
        /// Deletes one forecast row by its full key. fecha is compared for equality as a DateTime,
        /// so the value passed must carry the same time part as the stored one.
        /// </summary>
        public void eliminarPrevpain(string instancia, int numEmpresa, int tipo, DateTime fecha, int linea)
        {
            string query = " DELETE [prevpain] " +
                "  WHERE " +
                "      tipo = @tipo AND " +
                "      fecha = @fecha AND " +
                "      linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Deletes every prevpain row whose idgasto matches, which removes all payment forecasts
        /// linked to one expense. Unlike eliminarPrevpain, it can remove any number of rows,
        /// including none.
        /// </summary>
        public void eliminarPrevpainGasto(string instancia, int numEmpresa, int idgasto)
        {
            string query = " DELETE [prevpain] " +
                "  WHERE " +
                " idgasto = @idgasto ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgasto", idgasto));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Maps one prevpain row. tipo, fecha, linea and codsubusu go through Convert directly and
        /// must not be NULL; all other columns use the getNullable* helpers.
        /// </summary>
        private Entidades.prevpain getPrevpainFromDataRow(DataRow fila)
        {
            Entidades.prevpain o = new Entidades.prevpain();

            o.tipo = Convert.ToInt32(fila["tipo"]);
            o.fecha = Convert.ToDateTime(fila["fecha"]);
            o.linea = Convert.ToInt32(fila["linea"]);
            o.fechagasing = FactoriaConexionSqlServer.getNullableDateTime(fila["fechagasing"]);
            o.ctagasing = FactoriaConexionSqlServer.getNullableString(fila["ctagasing"]);
            o.ctaacrcli = FactoriaConexionSqlServer.getNullableString(fila["ctaacrcli"]);
            o.ctacajban = FactoriaConexionSqlServer.getNullableString(fila["ctacajban"]);
            o.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            o.baseimp = FactoriaConexionSqlServer.getNullableDecimal(fila["baseimp"]);
            o.iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]);
            o.irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["irpf"]);
            o.total = FactoriaConexionSqlServer.getNullableDecimal(fila["total"]);
            // codsubusu is treated as required here, while the other link columns of this row,
            // such as yearfact and idgasto, are read as nullable.
            o.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            o.contabilizado = FactoriaConexionSqlServer.getNullableShort(fila["contabilizado"]);
            o.factura = FactoriaConexionSqlServer.getNullableShort(fila["factura"]);
            o.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
            o.inumfact = FactoriaConexionSqlServer.getNullableInt(fila["inumfact"]);
            o.subusufact = FactoriaConexionSqlServer.getNullableInt(fila["subusufact"]);
            o.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            o.lineacobro = FactoriaConexionSqlServer.getNullableInt(fila["lineacobro"]);
            o.fechacobro = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacobro"]);
            o.Cobrado = FactoriaConexionSqlServer.getNullableShort(fila["Cobrado"]);
            o.yearconta = FactoriaConexionSqlServer.getNullableInt(fila["yearconta"]);
            o.asiento = FactoriaConexionSqlServer.getNullableInt(fila["asiento"]);
            o.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            o.realizada = FactoriaConexionSqlServer.getNullableShort(fila["realizada"]);
            o.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            o.idgasto = FactoriaConexionSqlServer.getNullableInt(fila["idgasto"]);
            o.idprevcobros = FactoriaConexionSqlServer.getNullableInt(fila["idprevcobros"]);
            o.formapago = FactoriaConexionSqlServer.getNullableString(fila["formapago"]);
            o.nombrecli = FactoriaConexionSqlServer.getNullableString(fila["nombrecli"]);
            o.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);

            return o;
        }

        /// <summary>
        /// Loads one forecast row by tipo, fecha and linea, and returns null when none matches.
        /// </summary>
        public Entidades.prevpain buscarPrevpain(string instancia, int numEmpresa, int tipo, DateTime fecha, int linea)
        {
            string query = " SELECT * FROM [prevpain] " +
                "  WHERE " +
                "      tipo = @tipo AND " +
                "      fecha = @fecha AND " +
                "      linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getPrevpainFromDataRow(fila);
            }

            return null;
        }
        /// <summary>
        /// Returns, as a raw DataTable, all prevpain rows linked to one expense through idgasto,
        /// which is the same set eliminarPrevpainGasto would delete. The rows come back in no
        /// specified order.
        /// </summary>
        public DataTable CargarTablaPagos(string instancia, int numEmpresa, int idGasto)
        {
            string query = "select * from prevpain where idgasto = @idGasto";
            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.Int32, "idGasto", idGasto)
            };
            string connectionString = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(connectionString, query, parametros);
        }



        /// <summary>
        /// Parameter list for gastospred inserts and updates. id appears only in the UPDATE's WHERE
        /// clause, because the INSERT leaves it to the database and reads the generated key back.
        /// </summary>
        private List<Parametro> crearParametrosGastospred(Entidades.gastospred gastospred)
        {
            List<Parametro> l = new List<Parametro>();

            l.Add(new Parametro(DbType.Int32, "id", gastospred.id));
            l.Add(new Parametro(DbType.Int32, "indice", gastospred.indice));
            l.Add(new Parametro(DbType.Int32, "orden", gastospred.orden));
            l.Add(new Parametro(DbType.String, "descripcion", gastospred.descripcion));
            l.Add(new Parametro(DbType.Decimal, "importe", gastospred.importe));
            l.Add(new Parametro(DbType.String, "notas", gastospred.notas));
            l.Add(new Parametro(DbType.String, "ctagasto", gastospred.ctagasto));
            l.Add(new Parametro(DbType.String, "ctaiva", gastospred.ctaiva));
            l.Add(new Parametro(DbType.String, "ctairpf", gastospred.ctairpf));
            l.Add(new Parametro(DbType.DateTime, "fecha", gastospred.fecha));
            l.Add(new Parametro(DbType.String, "referencia", gastospred.referencia));
            l.Add(new Parametro(DbType.String, "tipo", gastospred.tipo));
            l.Add(new Parametro(DbType.Int16, "iprorrata", gastospred.iprorrata));


            return l;
        }

        /// <summary>
        /// Inserts a predefined expense and returns the identity value reported by
        /// SCOPE_IDENTITY(). The caller chooses orden; SiguienteOrdenGastospred gives the next free
        /// value within an indice.
        /// </summary>
        public int crearGastospred(string instancia, int numEmpresa, Entidades.gastospred gastospred)
        {
            string query = " INSERT INTO [gastospred] " +
                " ( " +
                "      indice, " +
                "      orden, " +
                "      descripcion, " +
                "      importe, " +
                "      notas, " +
                "      ctagasto, " +
                "      ctaiva, " +
                "      ctairpf, " +
                "      fecha, " +
                "      referencia, " +
                "      tipo, " +
                "      iprorrata " +
                "  ) " +
                " VALUES " +
                " ( " +
                "      @indice, " +
                "      @orden, " +
                "      @descripcion, " +
                "      @importe, " +
                "      @notas, " +
                "      @ctagasto, " +
                "      @ctaiva, " +
                "      @ctairpf, " +
                "      @fecha, " +
                "      @referencia, " +
                "      @tipo, " +
                "      @iprorrata " +
                "  ) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            retorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosGastospred(gastospred), retorno);

            return Convert.ToInt32(retorno.Value);
        }

        /// <summary>
        /// Overwrites all columns of the gastospred row with the entity's id. A missing id changes
        /// nothing.
        /// </summary>
        public void actualizarGastospred(string instancia, int numEmpresa, Entidades.gastospred gastospred)
        {
            string query = " UPDATE [gastospred] SET " +
                "      indice = @indice, " +
                "      orden = @orden, " +
                "      descripcion = @descripcion, " +
                "      importe = @importe, " +
                "      notas = @notas, " +
                "      ctagasto = @ctagasto, " +
                "      ctaiva = @ctaiva, " +
                "      ctairpf = @ctairpf, " +
                "      fecha = @fecha, " +
                "      referencia = @referencia, " +
                "      tipo = @tipo, " +
                "      iprorrata = @iprorrata " +
                "  WHERE " +
                "      id = @id ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosGastospred(gastospred));
        }

        /// <summary>
        /// Deletes one predefined expense by id. The orden values of the remaining rows in the same
        /// indice are not renumbered, so gaps can appear.
        /// </summary>
        public void eliminarGastospred(string instancia, int numEmpresa, int id)
        {
            string query = " DELETE [gastospred] " +
                "  WHERE " +
                "      id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }


        /// <summary>
        /// Maps one gastospred row. Only id is required to be non-NULL. descripcion is read with
        /// Convert.ToString rather than getNullableString, the only column in this mapper read that
        /// way.
        /// </summary>
        private Entidades.gastospred getGastospredFromDataRow(DataRow fila)
        {
            Entidades.gastospred o = new Entidades.gastospred();

            o.id = Convert.ToInt32(fila["id"]);
            o.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
            o.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
            o.descripcion = Convert.ToString(fila["descripcion"]);
            o.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
            o.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            o.ctagasto = FactoriaConexionSqlServer.getNullableString(fila["ctagasto"]);
            o.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            o.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            o.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            o.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            o.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            o.iprorrata = FactoriaConexionSqlServer.getNullableShort(fila["iprorrata"]);
            return o;
        }

        /// <summary>
        /// Loads one predefined expense by id and returns null when it does not exist.
        /// </summary>
        public Entidades.gastospred buscarGastospred(string instancia, int numEmpresa, int id)
        {
            string query = " SELECT * FROM [gastospred] " +
                "  WHERE " +
                "      id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getGastospredFromDataRow(fila);
            }

            return null;
        }

        /// <summary>
        /// Returns all predefined expenses with an explicit column list rather than SELECT *. A
        /// single-element list containing "id" is passed as the fourth argument of
        /// ejecutarConsultaLectura.
        /// </summary>
        public DataTable obtenerGastospred(string instancia, int numEmpresa)
        {
            String query = "SELECT id, indice, orden, descripcion, importe, notas, ctagasto, ctaiva, ctairpf, fecha, referencia, tipo, iprorrata FROM gastospred";
            List<String> ordenColumnas = new List<String>();
            ordenColumnas.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null, ordenColumnas);
        }

        /// <summary>
        /// Returns the next orden to use within an indice. COALESCE turns the NULL MAX of an empty
        /// indice into -1, so numbering starts at 0. Example: existing orden values 0, 1 and 2 give
        /// 2 + 1 = 3, and an indice with no rows gives -1 + 1 = 0.
        /// </summary>
        public int SiguienteOrdenGastospred(string instancia, int numEmpresa, int indice)
        {
            String query = "SELECT COALESCE(MAX(orden), -1) FROM gastospred WHERE indice = @indice";
            List<Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            // COALESCE guarantees a non-NULL value, which the direct (int) cast of the single
            // value relies on.
            int result = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return result + 1;
        }


        /// <summary>
        /// Parameter list for gastosimage. fk_id links the attachment to its contagastos header,
        /// and id is used only by the UPDATE's WHERE clause.
        /// </summary>
        private List<Parametro> crearParametrosGastosimage(Entidades.gastosimage gastosimage)
        {
            List<Parametro> l = new List<Parametro>();

            l.Add(new Parametro(DbType.Int32, "id", gastosimage.id));
            l.Add(new Parametro(DbType.Int32, "fk_id", gastosimage.fk_id));
            l.Add(new Parametro(DbType.DateTime, "fecha", gastosimage.fecha));
            l.Add(new Parametro(DbType.String, "imagen", gastosimage.imagen));
            l.Add(new Parametro(DbType.String, "descripcion", gastosimage.descripcion));
            l.Add(new Parametro(DbType.DateTime, "fechaftp", gastosimage.fechaftp));
            l.Add(new Parametro(DbType.Int16, "subidoftp", gastosimage.subidoftp));
            l.Add(new Parametro(DbType.String, "ubicacion", gastosimage.ubicacion));
            l.Add(new Parametro(DbType.Int32, "origen", gastosimage.origen));

            return l;
        }

        /// <summary>
        /// Inserts an attachment record and returns its generated id through SCOPE_IDENTITY(). Only
        /// the row is written here; imagen, ubicacion, subidoftp and fechaftp are stored as given.
        /// </summary>
        public int crearGastosimage(string instancia, int numEmpresa, Entidades.gastosimage gastosimage)
        {
            string query = " INSERT INTO [gastosimage] " +
                " ( " +
                "      fk_id, " +
                "      fecha, " +
                "      imagen, " +
                "      descripcion, " +
                "      fechaftp, " +
                "      subidoftp, " +
                "      ubicacion, " +
                "      origen " +
                "  ) " +
                " VALUES " +
                " ( " +
                "      @fk_id, " +
                "      @fecha, " +
                "      @imagen, " +
                "      @descripcion, " +
                "      @fechaftp, " +
                "      @subidoftp, " +
                "      @ubicacion, " +
                "      @origen " +
                "  ) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            retorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosGastosimage(gastosimage), retorno);

            return Convert.ToInt32(retorno.Value);
        }

        /// <summary>
        /// Rewrites every column of the attachment with this id, fk_id included, so an update can
        /// also reassign the attachment to another header.
        /// </summary>
        public void actualizarGastosimage(string instancia, int numEmpresa, Entidades.gastosimage gastosimage)
        {
            string query = " UPDATE [gastosimage] SET " +
                "      fk_id = @fk_id, " +
                "      fecha = @fecha, " +
                "      imagen = @imagen, " +
                "      descripcion = @descripcion, " +
                "      fechaftp = @fechaftp, " +
                "      subidoftp = @subidoftp, " +
                "      ubicacion = @ubicacion, " +
                "      origen = @origen " +
                "  WHERE " +
                "      id = @id ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosGastosimage(gastosimage));
        }

        /// <summary>
        /// Deletes one attachment row by id. Only the database row is removed by this statement.
        /// </summary>
        public void eliminarGastosimage(string instancia, int numEmpresa, int id)
        {
            string query = " DELETE [gastosimage] " +
                "  WHERE " +
                "      id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Maps one gastosimage row. id and fk_id are required, because Convert.ToInt32 throws on
        /// DBNull; every other column is read as nullable.
        /// </summary>
        private Entidades.gastosimage getGastosimageFromDataRow(DataRow fila)
        {
            Entidades.gastosimage o = new Entidades.gastosimage();

            o.id = Convert.ToInt32(fila["id"]);
            o.fk_id = Convert.ToInt32(fila["fk_id"]);
            o.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            o.imagen = FactoriaConexionSqlServer.getNullableString(fila["imagen"]);
            o.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            o.fechaftp = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaftp"]);
            o.subidoftp = FactoriaConexionSqlServer.getNullableShort(fila["subidoftp"]);
            o.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            o.origen = FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
            return o;
        }

        /// <summary>
        /// Loads one attachment by id and returns null when it does not exist.
        /// </summary>
        public Entidades.gastosimage buscarGastosimage(string instancia, int numEmpresa, int id)
        {
            string query = " SELECT * FROM [gastosimage] " +
                "  WHERE " +
                "      id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getGastosimageFromDataRow(fila);
            }

            return null;
        }
        /// <summary>
        /// Same rows as obtenerAdjuntosContagastos, plus an extra column nombre that repeats
        /// imagen. Consumers that look for a column called nombre can bind to it without changing
        /// the stored data.
        /// </summary>
        public DataTable GetTablaGastosimage(string instancia, int numEmpresa, int idContaGastos)
        {
            string query = "select *, imagen as [nombre] from gastosimage where fk_id = @idContaGastos";
            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.Int32, "idContaGastos", idContaGastos)
            };
            string connectionString = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(connectionString, query, parametros);
        }


        /// <summary>
        /// Lists every series counter sorted by serie in ascending order, returning only id, serie
        /// and contador.
        /// </summary>
        public DataTable obtenerSeries(string instancia, int numEmpresa)
        {
            string query = "SELECT id, serie, contador FROM contFacRecSerie ORDER BY serie ASC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null);
        }

        /// <summary>
        /// Loads one series counter by id into a ContFRecSerie and returns null when none exists.
        /// </summary>
        public Entidades.ContFRecSerie buscarContSerie(string instancia, int numEmpresa, int id)
        {
            string query = " SELECT * FROM [contFacRecSerie] " +
                " WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getContSerieFromDataRow(fila);
            }

            return null;
        }

        /// <summary>
        /// Returns the contador of a series, or -1 when no row matches, so -1 is the not-found
        /// value callers must check for. The comparison uses LIKE, so % or _ inside the serie
        /// argument act as wildcards. If several rows match, the first one returned is used.
        /// </summary>
        public int obtenerContadorSegunSerie(string instancia, int numEmpresa, string serie)
        {
            string query = "SELECT contador FROM contFacRecSerie WHERE serie like @serie";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            // Rows[0][0] is the contador column, the only column selected. Convert.ToInt32 would
            // throw if that value were NULL.
            if (dt.Rows.Count == 0)
                return -1;
            else
                return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// Checks whether a series name is already taken by a row other than the one with the given
        /// id. When editing, pass the row's own id so it does not count as a duplicate of itself.
        /// Any id that matches no row makes the check cover the whole table. The comparison uses
        /// LIKE, with the same wildcard behaviour as obtenerContadorSegunSerie.
        /// </summary>
        public bool ExisteContadorSegunSerie(string instancia, int numEmpresa, string serie, int id)
        {
            string query = "SELECT contador FROM contFacRecSerie WHERE serie like @serie and id <> @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Maps a contFacRecSerie row. Convert.ToInt32 throws on a NULL id or contador. serie goes
        /// through Convert.ToString instead of a nullable helper.
        /// </summary>
        public Entidades.ContFRecSerie getContSerieFromDataRow(System.Data.DataRow fila)
        {
            Entidades.ContFRecSerie o = new Entidades.ContFRecSerie();
            o.id = Convert.ToInt32(fila["id"]);
            o.serie = Convert.ToString(fila["serie"]);
            o.contador = Convert.ToInt32(fila["contador"]);
            return o;
        }

        /// <summary>
        /// Sets the contador of every row whose serie matches the pattern, so a wildcard in serie
        /// can update several series at once. It returns the value of ejecutarConsultaEscritura.
        /// </summary>
        public int actualizarContadorSegunSerie(string instancia, int numEmpresa, string serie, int contador)
        {
            string query = "UPDATE contFacRecSerie SET contador = @contador WHERE serie LIKE @serie";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.String, "contador", contador));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Updates one counter row by id, rewriting both its contador and its serie name.
        /// ExisteContadorSegunSerie is the matching check that the new name is not used by another
        /// row.
        /// </summary>
        public int actualizarContadorSegunId(string instancia, int numEmpresa, int id, int contador, string serie)
        {
            string query = "UPDATE contFacRecSerie SET contador = @contador, serie = @serie WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "contador", contador));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Does the same as actualizarContadorSegunId but takes the values from a ContFRecSerie
        /// entity. This overload fits an object obtained from buscarContSerie or
        /// getContSerieFromDataRow.
        /// </summary>
        public int actualizarContador(string instancia, int numEmpresa, Entidades.ContFRecSerie ContFRecSerie)
        {
            string query = "UPDATE contFacRecSerie SET contador = @contador, serie = @serie WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", ContFRecSerie.id));
            parametros.Add(new Parametro(DbType.String, "serie", ContFRecSerie.serie));
            parametros.Add(new Parametro(DbType.Int32, "contador", ContFRecSerie.contador));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Deletes one counter row by id and returns the value of ejecutarConsultaEscritura.
        /// Invoices that still carry that serie text in contagastos are not touched by this
        /// statement.
        /// </summary>
        public int eliminarContadorSeries(string instancia, int numEmpresa, int id)
        {
            string query = "DELETE from contFacRecSerie WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Inserts a new counter row. The id is not returned, since this INSERT has no
        /// SCOPE_IDENTITY output; obtenerSeries or a lookup by serie finds the row afterwards.
        /// </summary>
        public int crearContadorSeries(string instancia, int numEmpresa, string serie, int contador)
        {
            string query = "INSERT INTO contFacRecSerie (serie, contador) values (@serie, @contador)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "contador", contador));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Entity-based overload of the insert above, with the same SQL. The entity's id is ignored
        /// because the INSERT lists only serie and contador.
        /// </summary>
        public int crearContadorSeries(string instancia, int numEmpresa, Entidades.ContFRecSerie cont)
        {
            string query = "INSERT INTO contFacRecSerie (serie, contador) values (@serie, @contador)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serie", cont.serie));
            parametros.Add(new Parametro(DbType.Int32, "contador", cont.contador));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Lists invoice lines of a calendar year whose ctagasto is NULL, empty, or begins with 7.
        /// The year is taken from the line's own fecha with year(fecha), not from its ejercicio
        /// column.
        /// </summary>
        public DataTable obtenerGastoSinCtaGastoFR(string instancia, int numEmpresa, int yearfact)
        {
            string query = "select numfactura, serie, ctagasto, concepto, idlinea, fecha from linecontagastos where ((ctagasto is null) or (ctagasto = '') or(ctagasto like '7%'))  and year(fecha) = @yearfact";
            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.Int32, "yearfact", yearfact)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Lists invoice lines of a calendar year whose ctaiva is NULL, empty, or begins with 477.
        /// As above, the year comes from the line's fecha.
        /// </summary>
        public DataTable obtenerGastoSinCtaIvaFR(string instancia, int numEmpresa, int yearfact)
        {
            string query = "select numfactura, serie, ctaiva, concepto, idlinea, fecha from linecontagastos where ((ctaiva is null) or (ctaiva = '') or (ctaiva like '477%'))  and year(fecha) = @yearfact";
            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.Int32, "yearfact", yearfact)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Compares each invoice header of an ejercicio with its journal entry and returns those
        /// whose VAT, tax base, withholding or date disagree. The journal table name is built from
        /// the ejercicio value. The comparison joins contagastos to two aggregates of that table by
        /// asiento.
        /// </summary>
        public DataTable obtenerFRNoCoincideCuotaIvaBaseImpConDiario(string instancia, int numEmpresa, int ejercicio)
        {
            // dia sums importeeuro and baseimp of diario rows with tipofact 'C', grouped by
            // asiento, asiver and fecha. dia2 sums rows whose debit or credit account starts with
            // 475 or 473, grouped by asiento and asiver. Only invoices with a dia match are kept,
            // and a row is reported when a difference exceeds 0.2 or the dates differ. Example:
            // importeiva 21.00 against a journal sum of 20.70 gives difcuota 0.30, which is
            // reported. An asiento whose dia rows span two dates forms two groups, so the invoice
            // can be listed twice.
            string query = " select f.numfactura as inumfactura,f.serie,f.fecha,dia.asiver as asiver,dia.asiento, dia.totivadiario as totivadiario,f.importeiva as totivafact,dia.basediario as basediario,f.baseimp as basefactura, " +
                            " abs(isnull(f.importeiva, 0) - isnull(dia.totivadiario, 0)) as difcuota, " +
                            " abs(isnull(f.baseimp, 0) - isnull(dia.basediario, 0)) as difbase, dia2.totirpfdiario as totirpdiario, f.importeirpf as totirpffact, abs(isnull(f.importeirpf, 0) - isnull(dia2.totirpfdiario, 0)) as difirpf," +
                            " dia.fecha as fechadir from contagastos f left join " +
                            " (select sum(isnull(importeeuro, 0)) as totivadiario,sum(isnull(baseimp, 0)) as basediario,asiento,asiver, " +
                            " fecha from " +
                            " [{0}diario] " +
                            " where (tipofact = 'C') " +
                            " group by asiento,asiver,fecha) dia " +
                            " on f.asiento = dia.asiento  " +
                            " left join  " +
                            " (select sum(isnull(importeeuro, 0)) as totirpfdiario, sum(isnull(baseimp, 0)) as basediario, asiento,asiver " +
                            "        from [{1}diario] " +
                            "        where ((cuentadebe like '475%') or (cuentahaber like '475%') or (cuentadebe like '473%') or (cuentahaber like '473%')) " +
                            "        group by asiento,asiver) dia2  " +
                            "        on f.asiento = dia2.asiento " +
                            "        where ejercicio = @ejercicio and dia.asiento is not null and ((abs(isnull(f.importeiva,0) - isnull(dia.totivadiario,0)) > 0.2) or (abs(isnull(f.baseimp,0) - isnull(dia.basediario,0)) > 0.2)  " +
                            "        or (abs(isnull(f.importeirpf,0) - isnull(dia2.totirpfdiario,0)) > 0.2) or (f.fecha<>dia.fecha)) " +
                            "        ";
            // {0} and {1} are both replaced by the ejercicio number, so an ejercicio of N reads
            // table [Ndiario] in both subqueries. The same number is also bound as @ejercicio to
            // filter contagastos.ejercicio.
            query = string.Format(query, ejercicio, ejercicio);
            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.Int32, "ejercicio", ejercicio)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
    }
}
