/*
 * Reads predefined odontogram treatments from the predodont table and builds the parameter list
 * for odontogram history rows. The lookups by codigo, id and referencia share one SELECT that
 * computes importefinal from the client's odontology tariff. obtenerUltima returns the highest
 * orden for an indice. ObtenerDiccionarioPredefinidas maps the text of a chosen column to each
 * row's id. Every query opens on the company connection given by
 * ObtenerConfiguracion.getConexionEmpresa and runs through
 * FactoriaConexionSqlServer.ejecutarConsultaLectura, and no state is kept between calls.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;

namespace Modelo.DAOs.OdontogramasDao
{
    public partial class OdontogramasDaoSqlServer
    {

        #region Predefindas

        /// <summary>
        /// Returns every predodont row whose codigo matches, with importefinal holding either the
        /// client's tariff price or the row's own importe.
        /// </summary>
        public DataTable obtenerPredefinidasGraficas(string instancia, int numEmpresa, int codigo, int icodcli)
        {
            // importefinal uses the tariff price only if some config row has bvergesttarfodont = 1
            // and predodonttarifa holds a row for this predodont under the client's
            // idtarifaodonto. Otherwise it falls back to importe. For example, if client 5 has
            // idtarifaodonto 3 and predodonttarifa has (idpredodont 10, idtarifa 3, precio 40),
            // row 10 gets 40. A row with no such tariff entry keeps its importe.
            string consulta = "SELECT id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente, cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) " +
                               " then " +
                               "     case when exists " +
                               "     (select * from predodonttarifa  " +
                               "     where predodonttarifa.idpredodont = predodont.id   " +
                               "      and predodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) " +
                               "     ) then " +
                               "     (select precio from predodonttarifa where predodonttarifa.idpredodont = predodont.id and predodonttarifa.idtarifa in (select idtarifaodonto from clientes where icodcli = @cliente)" +
                               "     ) " +
                               "     else importe end  else importe end as importefinal," +
                               " fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste, " +
                               " codusu, info, AltaBloque, tipoOdontograma FROM predodont WHERE codigo = @codigo  ";

            // @cliente appears twice in the SQL, once in the EXISTS test and once in the price
            // subquery, but one named parameter serves both.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo.ToString()));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));

            // This is the only lookup here that passes a field list to ejecutarConsultaLectura,
            // naming just id. The other two calls use the overload without it.
            List<string> campos = new List<string>();
            campos.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, campos);
        }

        /// <summary>
        /// Same columns and tariff pricing as obtenerPredefinidasGraficas, but filtered on a single
        /// id instead of on codigo.
        /// </summary>
        public DataTable buscarPredefinida(string instancia, int numEmpresa, int id, int icodcli)
        {
            string consulta = "select id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente, cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) " +
                               " then " +
                               "     case when exists " +
                               "     (select * from predodonttarifa  " +
                               "     where predodonttarifa.idpredodont = predodont.id   " +
                               "      and predodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) " +
                               "     ) then " +
                               "     (select precio from predodonttarifa where predodonttarifa.idpredodont = predodont.id and predodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) " +
                               "     ) " +
                               "     else importe end  else importe end as importefinal," +
                               " fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste, " +
                               " codusu, info, AltaBloque, tipoOdontograma " +
                               "FROM predodont WHERE id = @id  ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Same columns and tariff pricing, filtered on referencia with LIKE.
        /// </summary>
        public DataTable buscarPredefinidaPorReferencia(string instancia, int numEmpresa, string referencia, int icodcli)
        {
            // Because the filter uses LIKE, any % or _ in referencia acts as a wildcard. A value
            // without wildcards behaves as an equality test under the column's collation.
            string consulta = "select id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente, cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) " +
                               " then " +
                               "     case when exists " +
                               "     (select * from predodonttarifa  " +
                               "     where predodonttarifa.idpredodont = predodont.id   " +
                               "      and predodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) " +
                               "     ) then " +
                               "     (select precio from predodonttarifa where predodonttarifa.idpredodont = predodont.id and predodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) " +
                               "     ) " +
                               "     else importe end  else importe end as importefinal," +
                               " fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste, " +
                               " codusu, info, AltaBloque, tipoOdontograma " +
                               "FROM predodont WHERE referencia like @referencia  ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "referencia", referencia));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns the largest orden stored for the given indice, or 0 when that indice has no
        /// rows.
        /// </summary>
        public int obtenerUltima(string instancia, int numEmpresa, int indice)
        {
            int resultado = 0;
            // An aggregate with no GROUP BY always yields exactly one row, and that row holds NULL
            // when nothing matches. For example, orden values 1, 2 and 5 give 5, and an empty
            // indice gives NULL, which stays 0 below.
            string consulta = "select max(orden) " +
                               "FROM predodont WHERE indice = @indice ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            DataTable dtResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (dtResultado.Rows.Count == 1)
            {
                // getNullableInt turns the NULL from an empty MAX into a null int?, so resultado
                // keeps its initial 0 in that case.
                int? nvalor = FactoriaConexionSqlServer.getNullableInt(dtResultado.Rows[0][0]);
                if (nvalor.HasValue)
                    resultado = nvalor.Value;
            }

            return resultado;
        }

        /// <summary>
        /// Builds a lookup from the text of column campo to the predodont id. When
        /// concatenarNombrePestaña is true, each key also carries the combovalores value joined on
        /// indice.
        /// </summary>
        public Dictionary<string, int> ObtenerDiccionarioPredefinidas(string instancia, int numEmpresa, string campo, bool concatenarNombrePestaña = false)
        {
            // campo is inserted as a bracketed identifier, and doubling every ']' keeps the whole
            // name inside one identifier. A null campo becomes an empty string here.
            string query = string.Format(@"SELECT p.id, [{0}] ", (campo ?? string.Empty).Replace("]", "]]"));

            if (concatenarNombrePestaña)
                query += @", c.valor AS pestaña ";

            query += @"FROM predodont p ";

            // instancia prefixes the database name, so an instancia of "X" reads
            // [XadvAboCom].dbo.combovalores. Because the join is a LEFT JOIN, rows without a
            // matching combovalores id are still returned, with a null pestaña.
            if (concatenarNombrePestaña)
                query += string.Format(@"LEFT JOIN [{0}advAboCom].dbo.combovalores c ON c.id = p.indice", (instancia ?? string.Empty).Replace("]", "]]"));

            DataTable dtResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);
            // Keys compare ordinal and case-insensitive, so "Empaste" and "EMPASTE" count as the
            // same key.
            Dictionary<string, int> diccionario = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            foreach (DataRow row in dtResult.Rows)
            {
                // Convert.ToString turns a DBNull cell into an empty string, so all rows with a
                // null campo share the key "".
                string clave = Convert.ToString(row[campo]);
                if (concatenarNombrePestaña)
                    clave = string.Format(@"{0} ({1})", clave, row.Field<string>("pestaña"));

                // On a duplicate key, the first row read wins and later rows are skipped. The
                // query has no ORDER BY, so which id survives among duplicates follows the order
                // the server returns.
                if (!diccionario.ContainsKey(clave))
                    diccionario.Add(clave, row.Field<int>("id"));
            }

            return diccionario;
        }

        #endregion



        #region Historial 

        /// <summary>
        /// Turns one segodont entity into a named parameter for each history column it carries.
        /// Each name must match a placeholder in the statement it is passed with, and a missing or
        /// misspelled name makes that statement fail to bind.
        /// </summary>
        private List<Parametro> crearParametrosHistorial(Entidades.segodont odont)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", odont.id));
            // An idOdontograma or idPeriodontograma of 0 or below is sent as NULL rather than as
            // the number. Other integer keys further down, such as idArticulo or idpredodont, are
            // passed through unchanged, so a 0 there is written as 0.
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", odont.idOdontograma <= 0 ? (int?)null : odont.idOdontograma));
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", odont.idPeriodontograma <= 0 ? (int?)null : odont.idPeriodontograma));
            parametros.Add(new Parametro(DbType.String, "referencia", odont.referencia));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAlta", odont.fechaAlta));
            parametros.Add(new Parametro(DbType.DateTime, "horaInicio", odont.horaInicio));
            parametros.Add(new Parametro(DbType.DateTime, "horaFinal", odont.horaFinal));
            parametros.Add(new Parametro(DbType.String, "concepto", odont.concepto));
            parametros.Add(new Parametro(DbType.String, "descripcion", odont.descripcion));
            parametros.Add(new Parametro(DbType.Int32, "diente", odont.diente));
            parametros.Add(new Parametro(DbType.Int32, "cara", odont.cara));
            parametros.Add(new Parametro(DbType.String, "notas", odont.notas));
            parametros.Add(new Parametro(DbType.String, "unidades", odont.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "precioUnidad", odont.precioUnidad));
            parametros.Add(new Parametro(DbType.Decimal, "importe", odont.importe));
            parametros.Add(new Parametro(DbType.Int32, "tipoHistorial", odont.tipoHistorial));
            parametros.Add(new Parametro(DbType.Int32, "tiempo", odont.tiempo));
            parametros.Add(new Parametro(DbType.Int32, "tiempoPrevisto", odont.tiempoPrevisto));
            parametros.Add(new Parametro(DbType.Boolean, "realizado", odont.realizado));
            parametros.Add(new Parametro(DbType.DateTime, "fechaRealizado", odont.fechaRealizado));

            // Client, update timestamp, line and user values taken straight from the entity.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", odont.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", odont.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", odont.linea));
            parametros.Add(new Parametro(DbType.Int32, "codusu", odont.codusu));

            parametros.Add(new Parametro(DbType.String, "color", odont.color));
            parametros.Add(new Parametro(DbType.String, "codGrafico", odont.codGrafico));
            parametros.Add(new Parametro(DbType.String, "info", odont.info));

            // The presu* values are written as a group of date, line, year, number and user. Each
            // is passed as it stands on the entity, with no defaulting.
            parametros.Add(new Parametro(DbType.DateTime, "presufecha", odont.presufecha));
            parametros.Add(new Parametro(DbType.Int32, "presulinea", odont.presulinea));
            parametros.Add(new Parametro(DbType.Int32, "presuyear", odont.presuyear));
            parametros.Add(new Parametro(DbType.Int32, "presunum", odont.presunum));
            parametros.Add(new Parametro(DbType.Int32, "presucodusu", odont.presucodusu));

            // The fact* values follow the same pattern: series, year, user, number, line and date,
            // passed without conversion.
            parametros.Add(new Parametro(DbType.String, "factserie", odont.factserie));
            parametros.Add(new Parametro(DbType.Int32, "factyear", odont.factyear));
            parametros.Add(new Parametro(DbType.Int32, "factusu", odont.factusu));
            parametros.Add(new Parametro(DbType.Int32, "factnum", odont.factnum));
            parametros.Add(new Parametro(DbType.Int32, "factlinea", odont.factlinea));
            parametros.Add(new Parametro(DbType.DateTime, "factfecha", odont.factfecha));

            parametros.Add(new Parametro(DbType.Int32, "idArticulo", odont.idArticulo));
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobro", odont.idlineprevcobro));

            // These cost and free-field amounts mirror the cost columns read from predodont above,
            // plus the three fcostetotal/fcostepor totals computed on the entity.
            parametros.Add(new Parametro(DbType.Decimal, "fcostemateriales", odont.fcostemateriales));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteamortizacion", odont.fcosteamortizacion));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteterceros", odont.fcosteterceros));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteotros", odont.fcosteotros));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre6", odont.fcampolibre6));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre7", odont.fcampolibre7));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre8", odont.fcampolibre8));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre9", odont.fcampolibre9));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre10", odont.fcampolibre10));
            parametros.Add(new Parametro(DbType.Decimal, "fcostetotalcoste", odont.fcostetotalcoste));
            parametros.Add(new Parametro(DbType.Decimal, "fcostetotalbeneficio", odont.fcostetotalbeneficio));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteporbeneficio", odont.fcosteporbeneficio));
            parametros.Add(new Parametro(DbType.String, "aplicarcoste", odont.aplicarcoste));
            parametros.Add(new Parametro(DbType.Decimal, "preciocoste", odont.preciocoste));


            parametros.Add(new Parametro(DbType.Int32, "idCobroMutua", odont.idCobroMutua));
            parametros.Add(new Parametro(DbType.String, "tipounidad", odont.tipounidad));
            parametros.Add(new Parametro(DbType.String, "recurso", odont.recurso));
            parametros.Add(new Parametro(DbType.Int32, "idActuPresupuesto", odont.idActuPresupuesto));
            parametros.Add(new Parametro(DbType.Decimal, "descuento", odont.descuento));
            parametros.Add(new Parametro(DbType.Decimal, "importeBase", odont.importeBase));

            // idpredodont and tipoOdontograma carry over the predefinida and odontogram type the
            // history row was created from.
            parametros.Add(new Parametro(DbType.Int32, "idpredodont", odont.idpredodont));
            parametros.Add(new Parametro(DbType.Int32, "idplantratamiento", odont.idplantratamiento));
            parametros.Add(new Parametro(DbType.String, "tipoOdontograma", odont.tipoOdontograma));

            parametros.Add(new Parametro(DbType.Decimal, "dctoGeneralPresupuesto", odont.dctoGeneralPresupuesto));

            // The parameter is named "orden" in lowercase while it reads the entity's Orden
            // property. The name, not the property, is what the statement's placeholder must
            // match.
            parametros.Add(new Parametro(DbType.Decimal, "orden", odont.Orden));
            return parametros;
        }

        #endregion
    }
}
