/*
 * Reads and writes the dental-chart pricing and history tables over SQL Server: rates
 * (tarifasodontograma), per-template rate prices (predodonttarifa), template concept lines
 * (predodontconcepto), chart concept lines (segodontconcepto) and the per-chart piece history
 * (odonthist). Each public method builds a parameterized SQL string and a list of typed Parametro
 * values, then hands both to FactoriaConexionSqlServer. The connection is resolved again on every
 * call from ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), so every operation
 * targets the database of that instance and company. The methods here read no fields and keep no
 * state between calls, so they can be called in any order. Reads return the DataTable produced by
 * ejecutarConsultaLectura; writes return nothing, except crearConcepto, which returns the new
 * identity.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Modelo.DAOs.OdontogramasDao
{
    public partial class OdontogramasDaoSqlServer
    {
        #region Tarifas Predefinidas

        /// <summary>
        /// Changes only the price of an existing template/rate pair; if no row has that idpredodont
        /// and idtarifa, the UPDATE affects zero rows and nothing is inserted.
        /// </summary>
        public void actualizarTarifaPredefinida(string instancia, int numEmpresa, predodonttarifa tarifa)
        {
            // Both keys are in the WHERE clause, so the row is found by the pair; the parameter
            // list from crearParametrosTarifaPredefinida must supply @precio, @idpredodont and
            // @idtarifa under these names.
            string sql = "UPDATE predodonttarifa SET precio = @precio WHERE idpredodont = @idpredodont and idtarifa = @idtarifa";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaPredefinida(tarifa));
        }

        /// <summary>
        /// Lists every rate price stored for one template, together with the rate's description, in
        /// a single table.
        /// </summary>
        public DataTable obtenerTarifaPredefinida(string instancia, int numEmpresa, int idpredodont)
        {
            // The INNER JOIN drops any predodonttarifa row whose idtarifa has no matching
            // tarifasodontograma.id, so prices of a deleted rate stop appearing here; rows come
            // back sorted alphabetically by rate description.
            string sql = "SELECT idpredodont, idtarifa, precio, sdescripcion FROM predodonttarifa INNER JOIN tarifasodontograma ON tarifasodontograma.id = predodonttarifa.idtarifa WHERE idpredodont = @idpredodont ORDER BY sdescripcion ";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idpredodont", idpredodont));


            // With no prices for the template, the result is an empty table rather than null as
            // far as this method is concerned; it returns whatever the factory produces.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }

        /// <summary>
        /// Looks up the price row for one exact template/rate pair without joining the rate table,
        /// so it still finds rows whose rate no longer exists.
        /// </summary>
        public DataTable buscarTarifaPredefinida(string instancia, int numEmpresa, int idpredodont, int idtarifa)
        {
            // A caller can treat a table with no rows as "pair not stored yet"; nothing here
            // limits the result to one row, so duplicates in the table would all be returned.
            string sql = "select idpredodont, idtarifa, precio FROM predodonttarifa WHERE idpredodont = @idpredodont and idtarifa = @idtarifa ";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idpredodont", idpredodont));
            listaParametros.Add(new Parametro(DbType.Int32, "idtarifa", idtarifa));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }
        #endregion

        #region Tarifas

        /// <summary>
        /// Returns every rate in tarifasodontograma with no filter and no ORDER BY, so the row
        /// order is whatever the server returns.
        /// </summary>
        public DataTable obtenerTarifas(string instancia, int numEmpresa)
        {
            // No parameters are needed, which is why the factory is called here without a
            // parameter list.
            string sql = "SELECT id, numtarifa, sdescripcion FROM tarifasodontograma ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            return dt;
        }

        /// <summary>
        /// Fetches the rate with the given id; the table has zero or one row if id is the table's
        /// unique key.
        /// </summary>
        public DataTable buscarTarifa(string instancia, int numEmpresa, int id)
        {
            string sql = "SELECT id, numtarifa, sdescripcion FROM tarifasodontograma WHERE id = @id";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }


        /// <summary>
        /// Deletes only the rate row; price rows in predodonttarifa that point to it are not
        /// touched here and drop out of obtenerTarifaPredefinida because of its INNER JOIN.
        /// </summary>
        public void borrarTarifa(string instancia, int numEmpresa, int id)
        {
            // T-SQL accepts DELETE followed directly by the table name, without FROM; the same
            // form is used by every delete in this file.
            string sql = "DELETE tarifasodontograma WHERE id = @id ";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Inserts a new rate; no id is supplied, so the id column gets its value from the
        /// database, and the new id is not returned to the caller.
        /// </summary>
        public void crearTarifa(string instancia, int numEmpresa, int numtarifa, string sdescripcion)
        {
            string sql = @"INSERT INTO tarifasodontograma (numtarifa, sdescripcion)
                                VALUES (@numtarifa, @sdescripcion)";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "numtarifa", numtarifa));
            listaParametros.Add(new Parametro(DbType.String, "sdescripcion", sdescripcion));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Rewrites both the number and the description of the rate with the given id; an id that
        /// matches no row leaves the table unchanged.
        /// </summary>
        public void actualizarTarifa(string instancia, int numEmpresa, int id, int numtarifa, string sdescripcion)
        {
            string sql = @"UPDATE tarifasodontograma 
                                SET numtarifa = @numtarifa, sdescripcion = @sdescripcion
                                WHERE id = @id";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "numtarifa", numtarifa));
            listaParametros.Add(new Parametro(DbType.String, "sdescripcion", sdescripcion));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }




        #endregion

        #region Piezas Hist

        private List<Parametro> crearParametrosPiezaHist(odonthist hist)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            // The names here must match the @-names in the INSERT text (without the @ prefix) for
            // the factory to bind them.
            listaParametros.Add(new Parametro(DbType.Int32, "id", hist.id));
            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", hist.idOdontograma));
            listaParametros.Add(new Parametro(DbType.Int32, "pieza", hist.pieza));
            listaParametros.Add(new Parametro(DbType.Int32, "movX", hist.movX));
            listaParametros.Add(new Parametro(DbType.Int32, "movY", hist.movY));
            listaParametros.Add(new Parametro(DbType.Int32, "angulo", hist.angulo));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", hist.fecha));
            listaParametros.Add(new Parametro(DbType.Boolean, "activo", hist.activo));

            return listaParametros;
        }

        /// <summary>
        /// Adds one history entry for a piece of a chart: its movement (movX, movY), angle, date
        /// and active flag, all taken from the odonthist object.
        /// </summary>
        public void crearPiezaHist(string instancia, int numEmpresa, odonthist hist)
        {
            // The column list omits id, so each call creates a new row even if hist.id already
            // holds a value.
            string sql = @"INSERT INTO odonthist(idOdontograma, pieza, movX, movY, angulo, fecha, activo) VALUES (@idOdontograma, @pieza, @movX, @movY, @angulo, @fecha, @activo) ";


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPiezaHist(hist));
        }

        /// <summary>
        /// Removes the whole history of one chart, active and inactive rows alike.
        /// </summary>
        public void limpiarPiezaHist(string instancia, int numEmpresa, int idOdontograma)
        {
            // Scoped by idOdontograma, so entries of other charts are not affected.
            string sql = "DELETE odonthist WHERE idOdontograma = @idOdontograma";


            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Removes a single history entry by its id, whatever its activo value.
        /// </summary>
        public void borrarPiezaHist(string instancia, int numEmpresa, int id)
        {
            string sql = "DELETE odonthist WHERE id = @id";


            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Removes only the inactive entries of one chart (activo = 0), leaving the active ones
        /// that buscarPiezaHist and obtenerPiezaHist read.
        /// </summary>
        public void borrarPiezaHistInactivas(string instancia, int numEmpresa, int idOdontograma)
        {
            string sql = "DELETE odonthist WHERE idOdontograma = @idOdontograma and activo = 0 ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Flips one entry between active and inactive; this is how an entry moves between the set
        /// read by buscarPiezaHist/obtenerPiezaHist and the set read by buscarPiezaHistInactiva.
        /// </summary>
        public void actualizarPiezaHist(string instancia, int numEmpresa, int id, bool activo)
        {
            string sql = "UPDATE odonthist SET activo = @activo WHERE id = @id";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Boolean, "activo", activo));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Returns at most one row: the latest active entry of the chart by fecha.
        /// </summary>
        public DataTable buscarPiezaHist(string instancia, int numEmpresa, int idOdontograma)
        {
            // TOP(1) with ORDER BY fecha DESC picks the newest date; for entries dated 10:00 and
            // 10:05 the 10:05 one is returned, and if two share the newest date the server decides
            // which one comes back. The activo column is not selected.
            string sql = "select TOP(1) id, idOdontograma, pieza, movX, movY, angulo, fecha FROM odonthist WHERE idOdontograma = @idOdontograma and activo = 1 ORDER BY fecha DESC ";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }

        /// <summary>
        /// Same as the overload above but limited to one piece, so it returns the latest active
        /// entry for that piece only.
        /// </summary>
        public DataTable buscarPiezaHist(string instancia, int numEmpresa, int idOdontograma, int pieza)
        {
            // The extra pieza = @pieza filter is the only difference from the chart-wide query; an
            // empty table means that piece has no active entry.
            string sql = "select TOP(1) id, idOdontograma, pieza, movX, movY, angulo, fecha FROM odonthist WHERE idOdontograma = @idOdontograma and pieza = @pieza and activo = 1 ORDER BY fecha DESC ";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));
            listaParametros.Add(new Parametro(DbType.Int32, "pieza", pieza));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }

        /// <summary>
        /// Returns the oldest inactive entry of the chart, the opposite end of the order used by
        /// buscarPiezaHist.
        /// </summary>
        public DataTable buscarPiezaHistInactiva(string instancia, int numEmpresa, int idOdontograma)
        {
            // ORDER BY fecha ASC with TOP(1) picks the earliest date; among entries dated 09:00
            // and 09:30 the 09:00 one is returned.
            string sql = "select TOP(1) id, idOdontograma, pieza, movX, movY, angulo, fecha FROM odonthist WHERE idOdontograma = @idOdontograma and activo = 0 ORDER BY fecha ASC";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }

        /// <summary>
        /// Returns the newest active entries of the chart, capped at 15 rows and sorted newest
        /// first.
        /// </summary>
        public DataTable obtenerPiezaHist(string instancia, int numEmpresa, int idOdontograma)
        {
            // With 20 active entries only the 15 latest by fecha are returned; older active rows
            // stay in the table but are not read here.
            string sql = "select TOP(15) id, idOdontograma, pieza, movX, movY, angulo, fecha FROM odonthist WHERE idOdontograma = @idOdontograma and activo = 1 ORDER BY fecha DESC ";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }
        #endregion

        #region Conceptos Predefinidos

        /// <summary>
        /// Builds the parameter set shared by the insert and the update of template concepts; the
        /// INSERT uses every entry except idconcepto, and the UPDATE uses idconcepto only in its
        /// WHERE clause and never uses idpredodont.
        /// </summary>
        private List<Parametro> crearParametrosConceptoPredefinido(predodontconcepto concepto)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            // Money fields (precio, precioUnidad, descuento, importe) are sent as DbType.Decimal,
            // while unidades goes as Int32, so fractional units cannot be stored through this
            // path.
            listaParametros.Add(new Parametro(DbType.Int32, "idconcepto", concepto.idconcepto));
            listaParametros.Add(new Parametro(DbType.Int32, "idpredodont", concepto.idpredodont));
            listaParametros.Add(new Parametro(DbType.String, "descripcion", concepto.descripcion));
            listaParametros.Add(new Parametro(DbType.Decimal, "precio", concepto.precio));
            listaParametros.Add(new Parametro(DbType.Int32, "codusu", concepto.codusu));
            listaParametros.Add(new Parametro(DbType.String, "concepto", concepto.concepto));
            listaParametros.Add(new Parametro(DbType.Int32, "unidades", concepto.unidades));
            listaParametros.Add(new Parametro(DbType.String, "tipounidad", concepto.tipounidad));
            listaParametros.Add(new Parametro(DbType.Decimal, "precioUnidad", concepto.precioUnidad));
            listaParametros.Add(new Parametro(DbType.Decimal, "descuento", concepto.descuento));
            listaParametros.Add(new Parametro(DbType.Decimal, "importe", concepto.importe));
            listaParametros.Add(new Parametro(DbType.Int32, "idarticulo", concepto.idarticulo));
            listaParametros.Add(new Parametro(DbType.String, "notas", concepto.notas));

            return listaParametros;
        }

        /// <summary>
        /// Inserts one concept line under the template concepto.idpredodont; the new idconcepto is
        /// generated by the database and not returned.
        /// </summary>
        public void crearConceptoPredefinido(string instancia, int numEmpresa, predodontconcepto concepto)
        {
            // The stored importe is the value already on the object; nothing here computes it from
            // unidades, precioUnidad or descuento.
            string sql = @"INSERT INTO predodontconcepto(idpredodont, descripcion, precio, tipounidad,
                                codusu, concepto, unidades, precioUnidad, descuento, idarticulo, notas, importe) 
                                VALUES (@idpredodont, @descripcion, @precio, @tipounidad,
                                @codusu, @concepto, @unidades, @precioUnidad, @descuento, @idarticulo, @notas, @importe) ";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosConceptoPredefinido(concepto));
        }

        /// <summary>
        /// Deletes one template concept line by its idconcepto.
        /// </summary>
        public void borrarConceptoPredefinido(string instancia, int numEmpresa, int idconcepto)
        {
            string sql = "DELETE predodontconcepto WHERE idconcepto = @idconcepto ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idconcepto", idconcepto));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Overwrites every editable column of the concept with concepto.idconcepto from the
        /// object's values.
        /// </summary>
        public void actualizarConceptoPredefinido(string instancia, int numEmpresa, predodontconcepto concepto)
        {
            // idpredodont is not in the SET list, so an update never moves a concept line to a
            // different template.
            string sql = @"UPDATE predodontconcepto SET descripcion = @descripcion, precio = @precio,
                                codusu = @codusu, concepto = @concepto, unidades = @unidades, precioUnidad = @precioUnidad, 
                                descuento = @descuento, idarticulo = @idarticulo, notas = @notas, tipounidad = @tipounidad, 
                                importe = @importe
                                WHERE idconcepto = @idconcepto";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosConceptoPredefinido(concepto));
        }

        /// <summary>
        /// Returns all concept lines of one template, sorted by descripcion.
        /// </summary>
        public DataTable obtenerConceptosPredefinidos(string instancia, int numEmpresa, int idpredodont)
        {
            // Selects the same columns as buscarConceptoPredefinido, so callers can read rows from
            // either method the same way.
            string sql = @"SELECT idconcepto, idpredodont, precio, descripcion, tipounidad,
                                codusu, concepto, unidades, precioUnidad, descuento, idarticulo, notas, importe
                                FROM predodontconcepto 
                                WHERE idpredodont = @idpredodont 
                                ORDER BY descripcion ";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idpredodont", idpredodont));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }

        /// <summary>
        /// Fetches a single template concept line by idconcepto; an unknown id yields a table with
        /// no rows.
        /// </summary>
        public DataTable buscarConceptoPredefinido(string instancia, int numEmpresa, int idconcepto)
        {
            string sql = @"SELECT idconcepto, idpredodont, precio, descripcion, tipounidad,
                               codusu, concepto, unidades, precioUnidad, descuento, idarticulo, notas, importe
                               FROM predodontconcepto 
                               WHERE idconcepto = @idconcepto ";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idconcepto", idconcepto));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);

            return dt;
        }

        #endregion

        #region Conceptos

        /// <summary>
        /// Builds the parameter set shared by crearConcepto and actualizarConcepto for chart
        /// concept lines; besides the template fields it carries the presu* fields (fecha, linea,
        /// year, num, codusu).
        /// </summary>
        private List<Parametro> crearParametrosConcepto(segodontconcepto concepto)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idconcepto", concepto.idconcepto));
            listaParametros.Add(new Parametro(DbType.Int32, "idsegodont", concepto.idsegodont));
            listaParametros.Add(new Parametro(DbType.String, "descripcion", concepto.descripcion));
            listaParametros.Add(new Parametro(DbType.Decimal, "precio", concepto.precio));
            // presufecha is the only DateTime here; the presu* values are stored exactly as they
            // are on the object.
            listaParametros.Add(new Parametro(DbType.DateTime, "presufecha", concepto.presufecha));
            listaParametros.Add(new Parametro(DbType.Int32, "presulinea", concepto.presulinea));
            listaParametros.Add(new Parametro(DbType.Int32, "presuyear", concepto.presuyear));
            listaParametros.Add(new Parametro(DbType.Int32, "presunum", concepto.presunum));
            listaParametros.Add(new Parametro(DbType.Int32, "presucodusu", concepto.presucodusu));
            listaParametros.Add(new Parametro(DbType.Int32, "codusu", concepto.codusu));
            listaParametros.Add(new Parametro(DbType.String, "concepto", concepto.concepto));
            listaParametros.Add(new Parametro(DbType.Int32, "unidades", concepto.unidades));
            listaParametros.Add(new Parametro(DbType.String, "tipounidad", concepto.tipounidad));
            listaParametros.Add(new Parametro(DbType.Decimal, "precioUnidad", concepto.precioUnidad));
            listaParametros.Add(new Parametro(DbType.Decimal, "descuento", concepto.descuento));
            listaParametros.Add(new Parametro(DbType.Int32, "idarticulo", concepto.idarticulo));
            listaParametros.Add(new Parametro(DbType.String, "notas", concepto.notas));
            listaParametros.Add(new Parametro(DbType.Decimal, "importe", concepto.importe));

            return listaParametros;
        }

        /// <summary>
        /// Inserts one concept line under concepto.idsegodont and returns the idconcepto the
        /// database generated for it.
        /// </summary>
        public int crearConcepto(string instancia, int numEmpresa, segodontconcepto concepto)
        {
            // SCOPE_IDENTITY() returns the identity created by this INSERT in the same batch and
            // scope, and SET @retorno copies it into the output parameter in the same round trip.
            string sql = @"INSERT INTO segodontconcepto(idsegodont, descripcion, precio, tipounidad,
                               presufecha, presulinea, presuyear, presunum, presucodusu, 
                                codusu, concepto, unidades, precioUnidad, descuento, idarticulo, notas, importe ) 
                               VALUES (@idsegodont, @descripcion, @precio, @tipounidad,
                               @presufecha, @presulinea, @presuyear, @presunum, @presucodusu, 
                                @codusu, @concepto, @unidades, @precioUnidad, @descuento, @idarticulo, @notas, @importe) 
                               SET @retorno = SCOPE_IDENTITY()";

            //Creamos el parámetro de salida
            SqlParameter parametroSalida = new SqlParameter();
            // The output parameter is built as a raw SqlParameter, separate from the Parametro
            // list, because it must carry ParameterDirection.Output.
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@retorno";
            parametroSalida.Value = 0;
            // The 0 set above is only the starting value; after the command runs, Value holds what
            // the server wrote to @retorno.
            parametroSalida.Direction = ParameterDirection.Output;
            

            // The output parameter is passed to the factory on its own so that it is attached to
            // the same command as the INSERT.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosConcepto(concepto), parametroSalida);
            
            // Value is read only after the write call has returned, which is when the server's
            // identity is available; Convert.ToInt32 turns the returned numeric value into the int
            // the caller receives.
            return Convert.ToInt32(parametroSalida.Value);
        }

        /// <summary>
        /// Deletes one chart concept line by its idconcepto.
        /// </summary>
        public void borrarConcepto(string instancia, int numEmpresa, int idconcepto)
        {
            string sql = "DELETE segodontconcepto WHERE idconcepto = @idconcepto ";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idconcepto", idconcepto));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Deletes every concept line that belongs to the chart entry idsegodont, not a single
        /// line.
        /// </summary>
        public void borrarConceptos(string instancia, int numEmpresa, int idsegodont)
        {
            string sql = "DELETE segodontconcepto WHERE idsegodont = @idsegodont ";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }


        /// <summary>
        /// Runs the same statement as borrarConceptos: all segodontconcepto rows with the given
        /// idsegodont are removed.
        /// </summary>
        public void borrarConceptosTratamiento(string instancia, int numEmpresa, int idsegodont)
        {
            string sql = "DELETE segodontconcepto WHERE idsegodont = @idsegodont ";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParametros);
        }

        /// <summary>
        /// Overwrites every editable column, including the presu* fields, of the chart concept with
        /// concepto.idconcepto.
        /// </summary>
        public void actualizarConcepto(string instancia, int numEmpresa, segodontconcepto concepto)
        {
            // idsegodont is not updated, so a concept line stays attached to the chart entry it
            // was created under; the idsegodont parameter built by crearParametrosConcepto is not
            // used by this statement.
            string sql = @"UPDATE segodontconcepto SET descripcion = @descripcion, precio = @precio,
                                presufecha = @presufecha, presulinea = @presulinea, presuyear = @presuyear, 
                                presunum = @presunum, presucodusu = @presucodusu,
                                codusu = @codusu, concepto = @concepto, unidades = @unidades, precioUnidad = @precioUnidad, 
                                descuento = @descuento, idarticulo = @idarticulo, notas = @notas,  tipounidad = @tipounidad,
                                importe = @importe
                                WHERE idconcepto = @idconcepto";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosConcepto(concepto));
        }
        #endregion
    }
}
