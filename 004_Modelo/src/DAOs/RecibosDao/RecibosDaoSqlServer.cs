/*
 * Reads and writes receipt rows in the recibos table of a company database, picked per call by
 * instancia and numEmpresa through ObtenerConfiguracion.getConexionEmpresa. Each public method
 * builds a parameterized SQL text and a list of Parametro, then passes both to
 * FactoriaConexionSqlServer's write or read call. crearParametrosRecibos and getRecibosFromDataRow
 * are the shared entity-to-column mappings used by the insert and update paths and by the lookups.
 * The two public number builders compose a prefix and hand it to obtenerNumRecibo, which scans
 * both recibos and linereme for that prefix and returns the lowest free positive suffix.
 * existeRecibo checks those same two tables for a number already taken by another prevision.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Conversores;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.RecibosDao
{
    /// <summary>
    /// Data access for the recibos table; it keeps no state, so every call opens its work from the
    /// instancia and numEmpresa arguments alone.
    /// </summary>
    public class RecibosDaoSqlServer
    {

        private List<Parametro> crearParametrosRecibos(Modelo.Entidades.recibos recibos)
        {
      List<Parametro> parametros = new List<Parametro>();
      parametros.Add(new Parametro(DbType.String, "nrecibo", recibos.nrecibo));
      parametros.Add(new Parametro(DbType.Int32, "yearfact", recibos.yearfact));
      parametros.Add(new Parametro(DbType.DateTime, "flibramiento", recibos.flibramiento));
      parametros.Add(new Parametro(DbType.DateTime, "fvencimiento", recibos.fvencimiento));
      parametros.Add(new Parametro(DbType.String, "nombre", recibos.nombre));
      parametros.Add(new Parametro(DbType.String, "nif", recibos.nif));
      // domicilio is the only value passed through Cadenas.truncar, with a limit of 70, before it
      // is bound.
      parametros.Add(new Parametro(DbType.String, "domicilio", Cadenas.truncar(recibos.domicilio,70)));
      parametros.Add(new Parametro(DbType.String, "poblacion", recibos.poblacion));
      parametros.Add(new Parametro(DbType.String, "codpostal", recibos.codpostal));
      parametros.Add(new Parametro(DbType.String, "cuentabanco", recibos.cuentabanco));
      parametros.Add(new Parametro(DbType.Decimal, "importe", recibos.importe));
      parametros.Add(new Parametro(DbType.Int32, "numfactura", recibos.numfactura));
      parametros.Add(new Parametro(DbType.String, "concepto", recibos.concepto));
      parametros.Add(new Parametro(DbType.Int16, "remesar", recibos.remesar));
      parametros.Add(new Parametro(DbType.Int32, "codsubusu", recibos.codsubusu));
      parametros.Add(new Parametro(DbType.Int32, "icodcli", recibos.icodcli));
      parametros.Add(new Parametro(DbType.String, "tipologia1", recibos.tipologia1));
      parametros.Add(new Parametro(DbType.String, "tipologia2", recibos.tipologia2));
      parametros.Add(new Parametro(DbType.String, "tipologia3", recibos.tipologia3));
      parametros.Add(new Parametro(DbType.String, "serie", recibos.serie));
      parametros.Add(new Parametro(DbType.Int32, "idprevcobros", recibos.idprevcobros));
      parametros.Add(new Parametro(DbType.Int16, "bproformarel", recibos.bproformarel));
      parametros.Add(new Parametro(DbType.Int32, "inumproformarel", recibos.inumproformarel));
      parametros.Add(new Parametro(DbType.Int32, "yearproformarel", recibos.yearproformarel));
      parametros.Add(new Parametro(DbType.Int32, "codsubusuproformarel", recibos.codsubusuproformarel));
      parametros.Add(new Parametro(DbType.Int32, "tipoproformarel", recibos.tipoproformarel));
      parametros.Add(new Parametro(DbType.String, "IBAN", recibos.IBAN));
      parametros.Add(new Parametro(DbType.String, "BicSwift", recibos.BicSwift));
      parametros.Add(new Parametro(DbType.DateTime, "fmandato", recibos.fmandato));
      parametros.Add(new Parametro(DbType.String, "nmandato", recibos.nmandato));
      parametros.Add(new Parametro(DbType.String, "tadeudo", recibos.tadeudo));
      parametros.Add(new Parametro(DbType.Int32, "idcentros", recibos.idcentros));
      return parametros;
    }

        /// <summary>
        /// Inserts one row built from the entity. The count returned by the write call is not
        /// checked, so any failure surfaces only as an exception from the factory.
        /// </summary>
        public void crearRecibos(string instancia,int numEmpresa, Modelo.Entidades.recibos recibos)
        {
            string consulta = @" INSERT INTO [recibos] " +
" ( " +
"     nrecibo, " +
"     yearfact, " +
"     flibramiento, " +
"     fvencimiento, " +
"     nombre, " +
"     nif, " +
"     domicilio, " +
"     poblacion, " +
"     codpostal, " +
"     cuentabanco, " +
"     importe, " +
"     numfactura, " +
"     concepto, " +
"     remesar, " +
"     codsubusu, " +
"     icodcli, " +
"     tipologia1, " +
"     tipologia2, " +
"     tipologia3, " +
"     serie, " +
"     idprevcobros, " +
"     bproformarel, " +
"     inumproformarel, " +
"     yearproformarel, " +
"     codsubusuproformarel, " +
"     tipoproformarel, " +
"     IBAN, " +
"     BicSwift, " +
"     fmandato, " +
"     nmandato, " +
"     tadeudo, " +
"     idcentros " +
" ) " +
" VALUES " +
" ( " +
"     @nrecibo, " +
"     @yearfact, " +
"     @flibramiento, " +
"     @fvencimiento, " +
"     @nombre, " +
"     @nif, " +
"     @domicilio, " +
"     @poblacion, " +
"     @codpostal, " +
"     @cuentabanco, " +
"     @importe, " +
"     @numfactura, " +
"     @concepto, " +
"     @remesar, " +
"     @codsubusu, " +
"     @icodcli, " +
"     @tipologia1, " +
"     @tipologia2, " +
"     @tipologia3, " +
"     @serie, " +
"     @idprevcobros, " +
"     @bproformarel, " +
"     @inumproformarel, " +
"     @yearproformarel, " +
"     @codsubusuproformarel, " +
"     @tipoproformarel, " +
"     @IBAN, " +
"     @BicSwift, " +
"     @fmandato, " +
"     @nmandato, " +
"     @tadeudo, " +
"     @idcentros " +
" ) ";

            // The connection is resolved on each call, so the same DAO instance can serve several
            // companies.
            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa),consulta, crearParametrosRecibos(recibos));
        }

        /// <summary>
        /// Rewrites the invoice link (numfactura, nrecibo, yearfact, codsubusu, serie) of the
        /// receipt found through its prevision id rather than its own number. If several rows share
        /// that idprevcobros, all of them are updated.
        /// </summary>
        public void asociaFacturaARecibo(string instancia, int numEmpresa,string nrecibo, int idprevcobros,int inumfactura,int yearfact,int codsubusu,string serie)
        {
            string consulta = @" UPDATE [recibos] SET " +
"     numfactura = @numfactura, " +
"     nrecibo = @nrecibo, " +
"     yearfact = @yearfact, " +
"     codsubusu = @codsubusu, " +
"     serie = @serie " +
" WHERE " +
"     idprevcobros = @idprevcobros";

      // Parameter order does not matter here; they are matched by name to the @ placeholders.
      List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nrecibo", nrecibo));
      parametros.Add(new Parametro(DbType.String, "serie", serie));
      parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
      parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
      parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
      parametros.Add(new Parametro(DbType.Int32, "numfactura", inumfactura));

      int numFilasModificadas = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
          ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

      // A count of zero is taken as no receipt for that prevision, so the caller gets an exception
      // instead of a silent no-op.
      if (numFilasModificadas == 0)
        throw new Exception("No se ha encontrado el recibo asociado");
    }

    /// <summary>
    /// The row is located by the entity's current nrecibo and yearfact, while the optional nRecibo
    /// and yearfact arguments are the new values written. For example, recibos.nrecibo "24/7/1"
    /// with nRecibo "24/7/2" renames that row to "24/7/2"; leaving both arguments out keeps the key
    /// unchanged.
    /// </summary>
    public void actualizarRecibos(string instancia,int numEmpresa, Modelo.Entidades.recibos recibos, string nRecibo = null, int? yearfact = null)
        {
            string consulta = @" UPDATE [recibos] SET " +
"     nrecibo = @nuevoNRecibo, " +
"     flibramiento = @flibramiento, " +
"     fvencimiento = @fvencimiento, " +
"     nombre = @nombre, " +
"     nif = @nif, " +
"     domicilio = @domicilio, " +
"     poblacion = @poblacion, " +
"     codpostal = @codpostal, " +
"     cuentabanco = @cuentabanco, " +
"     importe = @importe, " +
"     numfactura = @numfactura, " +
"     concepto = @concepto, " +
"     remesar = @remesar, " +
"     codsubusu = @codsubusu, " +
"     icodcli = @icodcli, " +
"     tipologia1 = @tipologia1, " +
"     tipologia2 = @tipologia2, " +
"     tipologia3 = @tipologia3, " +
"     serie = @serie, " +
"     idprevcobros = @idprevcobros, " +
"     bproformarel = @bproformarel, " +
"     inumproformarel = @inumproformarel, " +
"     yearproformarel = @yearproformarel, " +
"     codsubusuproformarel = @codsubusuproformarel, " +
"     tipoproformarel = @tipoproformarel, " +
"     IBAN = @IBAN, " +
"     BicSwift = @BicSwift, " +
"     fmandato = @fmandato, " +
"     nmandato = @nmandato, " +
"     tadeudo = @tadeudo, " +
"     idcentros = @idcentros, " +
"     yearfact = @nuevoyearfact " +
" WHERE " +
"     nrecibo = @nrecibo AND " +
"     yearfact = @yearfact ";

            List<Parametro> parametros = crearParametrosRecibos(recibos);
            // An empty string is treated like null here, so a receipt number cannot be blanked
            // through this parameter.
            if (String.IsNullOrEmpty(nRecibo)) nRecibo = recibos.nrecibo;
            if (yearfact == null) yearfact = recibos.yearfact;

            // These two extra names are separate from nrecibo and yearfact in the list, which keep
            // selecting the existing row.
            parametros.Add(new Parametro(DbType.String, "nuevoNRecibo", nRecibo));
            parametros.Add(new Parametro(DbType.String, "nuevoyearfact", yearfact));

            //Si no encuentra un recibo no devuelve nada.
            //Por ese motivo, no interesa devolver una excepción.
            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes by the composite key nrecibo plus yearfact. Deleting a receipt that does not
        /// exist is not reported.
        /// </summary>
        public void eliminarRecibos(string instancia,int numEmpresa, string nrecibo, int yearfact)
        {
            string consulta = @" DELETE [recibos] " +
" WHERE " +
"     nrecibo = @nrecibo AND " +
"     yearfact = @yearfact ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nrecibo", nrecibo));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));

            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// Builds an entity from a row that must contain every listed column, as the SELECT *
        /// queries provide. nrecibo, yearfact and codsubusu go through Convert, so a NULL in
        /// yearfact or codsubusu throws; every other column goes through the factory's nullable
        /// helpers.
        /// </summary>
        private Modelo.Entidades.recibos getRecibosFromDataRow(DataRow fila)
        {
            Modelo.Entidades.recibos recibos = new Modelo.Entidades.recibos();

            recibos.nrecibo = Convert.ToString(fila["nrecibo"]);
            recibos.yearfact = Convert.ToInt32(fila["yearfact"]);
            recibos.flibramiento = Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["flibramiento"]);
            recibos.fvencimiento = Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fvencimiento"]);
            recibos.nombre = Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            recibos.nif = Factorias.FactoriaConexionSqlServer.getNullableString(fila["nif"]);
            recibos.domicilio = Factorias.FactoriaConexionSqlServer.getNullableString(fila["domicilio"]);
            recibos.poblacion = Factorias.FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            recibos.codpostal = Factorias.FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            recibos.cuentabanco = Factorias.FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
            recibos.importe = Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
            recibos.numfactura = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["numfactura"]);
            recibos.concepto = Factorias.FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            recibos.remesar = Factorias.FactoriaConexionSqlServer.getNullableShort(fila["remesar"]);
            recibos.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            recibos.icodcli = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            recibos.tipologia1 = Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipologia1"]);
            recibos.tipologia2 = Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipologia2"]);
            recibos.tipologia3 = Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipologia3"]);
            recibos.serie = Factorias.FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            recibos.idprevcobros = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idprevcobros"]);
            recibos.bproformarel = Factorias.FactoriaConexionSqlServer.getNullableShort(fila["bproformarel"]);
            recibos.inumproformarel = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["inumproformarel"]);
            recibos.yearproformarel = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["yearproformarel"]);
            recibos.codsubusuproformarel = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["codsubusuproformarel"]);
            recibos.tipoproformarel = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tipoproformarel"]);
            recibos.IBAN = Factorias.FactoriaConexionSqlServer.getNullableString(fila["IBAN"]);
            recibos.BicSwift = Factorias.FactoriaConexionSqlServer.getNullableString(fila["BicSwift"]);
            recibos.fmandato = Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fmandato"]);
            recibos.nmandato = Factorias.FactoriaConexionSqlServer.getNullableString(fila["nmandato"]);
            recibos.tadeudo = Factorias.FactoriaConexionSqlServer.getNullableString(fila["tadeudo"]);
            recibos.idcentros = Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idcentros"]);
            return recibos;
        }

        /// <summary>
        /// Returns the receipt with that number and year, or null when none exists.
        /// </summary>
        public Modelo.Entidades.recibos buscarRecibos(string instancia, int numEmpresa, string nrecibo, int yearfact)
        {
            string consulta = @" SELECT * FROM [recibos] " +
" WHERE " +
"     nrecibo = @nrecibo AND " +
"     yearfact = @yearfact ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nrecibo", nrecibo));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));

            DataTable tabla = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

            // Only the first row is mapped; the key pair is expected to identify at most one
            // receipt.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];

                return getRecibosFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Finds the receipt attached to a prevision. If several rows share the idprevcobros, the
        /// query sets no order, so which one comes back is not fixed.
        /// </summary>
        public Modelo.Entidades.recibos buscarRecibosDesdePrevision(string instancia, int numEmpresa, int idprevision)
        {
            string consulta = @" SELECT * FROM [recibos] " +
" WHERE " +
"     idprevcobros = @idprevcobros ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevision));

            DataTable tabla = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];

                return getRecibosFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns true when the number is already used by a different prevision, in either recibos
        /// or linereme. Rows of the same idprevcobros are excluded so a receipt does not clash with
        /// itself; rows whose idprevcobros is NULL also fail the &lt;&gt; test under SQL NULL rules
        /// and are not counted.
        /// </summary>
        public bool existeRecibo(string instancia, int numEmpresa, string numRecibo, int idPrevCobros)
        {
            string consulta = @" SELECT nrecibo " +
" FROM [recibos] " +
" WHERE " +
"     nrecibo = @numRecibo AND idprevcobros <> @idPrevCobros " +
" UNION " +
" SELECT nrecibo " +
" FROM [linereme] " +
" WHERE " +
"     nrecibo = @numRecibo AND idprevcobros <> @idPrevCobros ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "numRecibo", numRecibo));
            parametros.Add(new Parametro(DbType.Int32, "idPrevCobros",idPrevCobros));

            DataTable tabla = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

            return tabla.Rows.Count > 0;
        }

        /// <summary>
        /// Removes every receipt row tied to that prevision id, not just one.
        /// </summary>
        public void eliminarReciboDePrevision(string instancia, int numEmpresa, int idprevision)
        {
            string consulta = @" DELETE [recibos] " +
" WHERE " +
"     idprevcobros = @idprevcobros ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevision));

            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Obtiene el siguiente numeroRecibo de la serie 'YY/CODCLI/X' donde X es el siguiente número disponible
        /// </summary>
        public string obtenerNumReciboNoEnlazadoAFactura(string instancia, int numEmpresa, DateTime fLibramiento, string codigoCliente)
        {
            try
            {
                // Prefix is the two-digit year of fLibramiento, the trimmed client code and a
                // slash. For 2024-03-05 and " 123 " it is "24/123/"; a null or empty code gives
                // "24//".
                string patronNumRec = fLibramiento.ToString("yy") + "/" + (String.IsNullOrEmpty(codigoCliente) ? String.Empty : codigoCliente.Trim()) + "/";
                return obtenerNumRecibo(instancia, numEmpresa, patronNumRec);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Obtiene el siguiente numeroRecibo de la serie 'YY/SERIE/NUMFACT/X' donde X es el siguiente número disponible. La serie solo se incluye si es oficial
        /// </summary>
        public string obtenerNumReciboEnlazadoAFactura(string instancia, int numEmpresa, int yearfact, int numfact, string serie, bool esoficial = true)
        {
            try
            {
                string sserie = "";
                // The serie segment appears only when esoficial is true and serie is not empty; it
                // is trimmed and followed by a slash.
                if (esoficial) sserie = String.IsNullOrEmpty(serie) ? String.Empty : serie.Trim() + "/"; ;
                // Takes the last two digits of the year, with Math.Max keeping the start index at
                // zero for short years. For yearfact 2024, numfact 15 and serie "A " the prefix is
                // "24/A/15/"; for yearfact 5 it starts with "5/".
                string nrecibopattern = yearfact.ToString().Substring(Math.Max(0, yearfact.ToString().Length - 2)) + "/" + sserie + numfact.ToString() + "/";
                return obtenerNumRecibo(instancia, numEmpresa, nrecibopattern);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns patron followed by the lowest positive integer not yet used as a suffix after
        /// that prefix, across both recibos and linereme.
        /// </summary>
        private string obtenerNumRecibo(string instancia, int numEmpresa, string patron)
        {
            // REPLACE strips the prefix so only the suffix remains; LIKE with a trailing % selects
            // numbers starting with the prefix. UNION removes duplicate suffixes found in both
            // tables.
            string consulta = @" SELECT REPLACE(nrecibo, @nrecibopattern, '') as numrec " +
" FROM [recibos] " +
" WHERE " +
"     nrecibo LIKE @filter " +
" UNION " +
" SELECT REPLACE(nrecibo, @nrecibopattern, '') as numrec " +
" FROM [linereme] " +
" WHERE " +
"     nrecibo LIKE @filter";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nrecibopattern", patron));
            parametros.Add(new Parametro(DbType.String, "filter", patron + "%"));

            DataTable tabla = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            
            int numrec = 0;
            // Keeps only suffixes that parse as positive integers. With prefix "24/123/", a row
            // "24/123/3" yields 3, while "24/123/0" or "24/123/3/B" is dropped.
            List<int> numerosrec = (from DataRow r in tabla.Rows
                                    where int.TryParse(r.Field<string>("numrec"), out numrec) && numrec > 0
                                    select Convert.ToInt32(r.Field<string>("numrec"))).ToList();

            // With no usable suffix the result stays 1, so the first receipt of a prefix ends in
            // 1.
            int numSiguiente = 1;
            if (numerosrec.Count() > 0)
            {
                // Builds 1..max and removes the used numbers, leaving the gaps. Used {1,2,4} gives
                // Range(1,4) = 1,2,3,4 and gaps {3}.
                IEnumerable<int> rangoCompleto = Enumerable.Range(numSiguiente, numerosrec.Max());
                IEnumerable<int> yaUsados = rangoCompleto.Except(numerosrec);

                if (yaUsados.Count() == 0)
                {
                    // No gaps means the range is full, as with used {1,2,3}, so the next number is
                    // 4.
                    numSiguiente = numerosrec.Max() + 1;
                }
                else
                {
                    // The smallest gap is reused first: with used {1,2,4} the result is 3.
                    numSiguiente = yaUsados.Min();
                }
            }

            // For prefix "24/123/" and next number 3 this returns "24/123/3".
            return patron + numSiguiente.ToString();
        }

        /// <summary>
        /// Returns the receipts whose remesar flag matches the argument. When none match it returns
        /// null, not an empty list, so callers must check for null before iterating.
        /// </summary>
        public List<Modelo.Entidades.recibos> obtenerRecibosSegunMarcaDeRemesar(string instancia, int numEmpresa, bool remesar)
        {
            // The bool is stored as a short flag, 1 for true and 0 for false.
            short marcarRemesa = remesar ? Convert.ToInt16(1) : Convert.ToInt16(0);

            string consulta = @" SELECT * FROM [recibos] " +
" WHERE " +
"     remesar = @remesar";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int16, "remesar", marcarRemesa));

            DataTable tabla = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

            if (tabla.Rows.Count > 0)
            {
                List<Modelo.Entidades.recibos> recibos = new List<Modelo.Entidades.recibos>();

                foreach (DataRow fila in tabla.Rows)
                    recibos.Add(getRecibosFromDataRow(fila));

                return recibos;
            }
            else
                return null;

        }

        /// <summary>
        /// True when at least one receipt belongs to a prevision row whose idbonos equals idBono,
        /// found through the prevcobros subquery.
        /// </summary>
        public bool tieneRecibos(string instancia, int numEmpresa, int idBono)
        {
            string consulta = "select count(*) as numrecibos from recibos where idprevcobros in (select id from prevcobros where idbonos=@idBonos)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idBonos", idBono));

            DataTable tabla = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

            // COUNT(*) always yields one row, even with no matches, so Rows[0] is present.
            return Convert.ToInt32(tabla.Rows[0]["numrecibos"]) > 0;
        }
    }
}
