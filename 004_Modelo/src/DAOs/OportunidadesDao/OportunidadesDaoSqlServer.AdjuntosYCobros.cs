/*
 * Data access for sales opportunities against the company's SQL Server database, covering
 * attachment listings, the predefined concept catalogue in actuopor, discount recalculation on
 * oporcuentas, detection of linked invoices, payment records in oporcobros and third parties
 * linked in oporTerceros. Each operation builds a parameterized SQL statement, resolves the
 * company connection through ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), and
 * passes both to a FactoriaConexionSqlServer read, write or single-value helper. Attachment
 * queries are not written here: their SQL comes from the AdjuntosClientesDAO builder and can be
 * wrapped by the propiedadesAdjun member. Apart from that member, the methods share no state and
 * need no call order, except that buscarCobrosOportunidad reuses obtenerCobros and
 * anhadirTerceroOportunidad can check with existeOporTercero first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Modelo.Entidades;
using System.Data.SqlClient;
using System.Data;

using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.Logs;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.Clases;

namespace Modelo.DAOs.OportunidadesDao
{

    public partial class OportunidadesDaoSqlServer
    {

        #region ADJUNTOS

            /// <summary>
            /// Deletes attachment rows by the composite key of date, line and opportunity code. All
            /// three must match, so a single wrong value deletes nothing, and the affected-row
            /// count is not returned.
            /// </summary>
            public void borrarAdjuntoOportunidades(string instancia, int numEmpresa, DateTime fecha, int linea, int icodopor)
            {
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
                parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                // The parameters are referenced by name, so the order they were added to the list
                // does not matter to this statement.
                string consulta = "DELETE FROM oporadjun " +
                                    "WHERE linea = @linea AND icodopor = @icodopor AND fecha = @fecha";

                int borrados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }

            /// <summary>
            /// Overload that deletes one attachment row by its id column instead of the composite
            /// key; an id with no row simply affects nothing.
            /// </summary>
            public void borrarAdjuntoOportunidades(string instancia, int numEmpresa, int id)
            {
                 string consulta = "DELETE FROM oporadjun WHERE id = @id ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", id));

                int borrados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                
            }

            
            /// <summary>
            /// Returns the attachments of one opportunity as a DataTable, newest first.
            /// tienePropAdj adds the attachment-property wrapping, and estandarizarCampos is passed
            /// to both the SQL builder and that wrapping.
            /// </summary>
            public DataTable obtenerAdjuntosOportunidades(string instancia, int numEmpresa, int icodopor, bool tienePropAdj = false, bool estandarizarCampos = false)
            {
                #region Crear consulta
                // Only the opportunity-attachment source is included;
                // obtenerDocumentosYAdjuntosOportunidades below adds the opportunity-documents
                // source as well.
                List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incAdj = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>()
                {
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.OportunidadesAdjuntos,
                };

                // Renames builder columns for the result: opor_fechadcto is exposed as fecha and
                // opor_lineadcto as linea, while opor_linea becomes Linea2 so it does not clash
                // with that linea.
                var camposAlias = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos()
                {
                    opor_nombrecarta = "nombre",
                    opor_fechadcto = "fecha",
                    opor_linea = "Linea2",
                    opor_lineadcto = "linea",
                };
                // With filtrarPorOportunidad set, the generated SQL is expected to reference
                // @icodopor, which is why that is the only parameter supplied below.
                var filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos()
                {
                    
                    filtrarPorOportunidad = true,
                };
                string cmd = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(
                    incAdj, filtros, estandarizarCamposSQL: estandarizarCampos, aliasCamposConsulta: camposAlias);

                // The wrapped query is rebuilt from the previous text, so the wrapping has to
                // happen before ORDER BY is appended; otherwise the ORDER BY would end up inside
                // the wrapped query.
                if (tienePropAdj)
                    cmd = propiedadesAdjun.SQLBuildPropAdj(cmd, estandarizarCampos, "fechaoportunidad", "idAdjunto", "propiedadesAdjun", true);

                // Without wrapping, results are ordered by the fecha alias defined above; with
                // wrapping, they are ordered by fechadcto instead. In both cases the newest dates
                // come first.
                cmd += string.Format(" ORDER BY {0} DESC", tienePropAdj ? "fechadcto" : "fecha");
                #endregion

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

                // These column names are passed as the fourth argument of the read helper. They
                // include the Linea2 and fecha aliases produced by the alias mapping above.
                List<string> camposIgnorar = new List<string>() { "id", "icodcli", "icodopor", "fecha", "Linea2" };

                DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cmd, parametros, camposIgnorar);

                return datos;
            }
        #endregion

        #region DOCUMENTOS Y ADJUNTOS

        

        
            /// <summary>
            /// Same construction as obtenerAdjuntosOportunidades but over both documents and
            /// attachments. No ORDER BY is appended, so the row order is whatever SQL Server
            /// returns.
            /// </summary>
            public DataTable obtenerDocumentosYAdjuntosOportunidades(string instancia, int numEmpresa, int icodopor, bool tienePropAdj = false, bool estandarizarCampos = false)
            {
                #region Crear consulta
                // Two sources are listed, so the builder's single statement covers both, and the
                // shared alias mapping gives their rows the same column names.
                List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incAdj = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>()
                    {
                        ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.OportunidadesDocumentos,
                        ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.OportunidadesAdjuntos
                    };

                var camposAlias = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos()
                {
                    opor_nombrecarta = "nombre",
                    opor_fechadcto = "fecha",
                    opor_linea = "Linea2",
                    opor_lineadcto = "linea",
                };
                var filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos()
                {
                    
                    filtrarPorOportunidad = true,
                };
                string cmd = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incAdj, filtros, estandarizarCamposSQL: estandarizarCampos, aliasCamposConsulta: camposAlias);

                if (tienePropAdj)
                    cmd = propiedadesAdjun.SQLBuildPropAdj(cmd, estandarizarCampos, "fechaoportunidad", "idAdjunto", "propiedadesAdjun", true);
                #endregion

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

                // Uses the same column list as the attachments-only read, so both methods hand the
                // helper the same names.
                List<string> camposIgnorar = new List<string>() { "id", "icodcli", "icodopor", "fecha", "Linea2" };

                DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cmd, parametros, camposIgnorar);

                return datos;
            }
        #endregion

        #region CONCEPTOS PREDEFINIDOS
            /// <summary>
            /// Lists every actuopor concept for one campo, across all indice values, ordered by
            /// orden.
            /// </summary>
            public DataTable obtenerTodosLosConceptosPredefinidos(string instancia, int numEmpresa, int campo)
            {
                List<actuopor> concs = new List<actuopor>();
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "campo", campo));
            
                string consulta = "SELECT indice, campo, orden, Descripcion FROM actuopor " +
                                  " WHERE campo = @campo order by orden ";

                return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }

            /// <summary>
            /// Narrows the listing to a single campo and indice pair, still ordered by orden; a
            /// pair with no rows gives an empty table.
            /// </summary>
            public DataTable obtenerConceptosPredefinidos(string instancia, int numEmpresa, int indice, int campo)
            {
                List<actuopor> concs = new List<actuopor>();
                List<Parametro> parametros = new List<Parametro>();
                
                parametros.Add(new Parametro(DbType.Int32, "indice", indice));
                parametros.Add(new Parametro(DbType.Int32, "campo", campo));

                string consulta = "SELECT indice, campo, orden, Descripcion FROM actuopor " +
                                  " WHERE campo = @campo and indice = @indice order by orden ";


                return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }

            /// <summary>
            /// Moves the predefined concepts of the old group index onto the new tab id.
            /// </summary>
            public void migrarConceptosAPestaña(string instancia, int numEmpresa, int campo, int indiceAntiguo, int idPestanaNueva)
            {
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "indice", indiceAntiguo));
                parametros.Add(new Parametro(DbType.Int32, "campo", campo));
                parametros.Add(new Parametro(DbType.Int32, "idPestana", idPestanaNueva));

                // Every row of the old indice for this campo is moved, not just one. If
                // idPestanaNueva already has concepts for the campo, the moved rows join them with
                // their orden values unchanged, so equal orden numbers can coexist.
                string consulta = "UPDATE actuopor SET indice = @idPestana WHERE indice = @indice AND campo = @campo ";

                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }

            /// <summary>
            /// Inserts one concept row. The orden value is taken as given;
            /// obtenerOrdenSiguienteConceptosPredefinidos can supply the next free one.
            /// </summary>
            public void crearConceptosPredefinidos(string instancia, int numEmpresa, int indice, int orden, int campo, string descripcion)
            {

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "indice", indice));
                parametros.Add(new Parametro(DbType.Int32, "orden", orden));
                parametros.Add(new Parametro(DbType.Int32, "campo", campo));
                parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

                string consulta = "INSERT INTO ActuOpor (Indice, Orden, Campo, Descripcion) " +
                    "VALUES (@indice, @orden, @campo, @descripcion)";

                int insercion = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            }

            /// <summary>
            /// Matches on campo and indice only, so every concept under that pair receives the same
            /// orden and description. Returns the write helper's count of affected rows.
            /// </summary>
            public int actualizarConceptosPredefinidos(string instancia, int numEmpresa, int indice, int orden, int campo, string descripcion)
            {
                string consulta = "update ActuOpor " +
                                "set orden = @orden, descripcion = @descripcion " +
                                "where campo = @campo AND indice = @indice ";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "indice", indice));
                parametros.Add(new Parametro(DbType.Int32, "orden", orden));
                parametros.Add(new Parametro(DbType.Int32, "campo", campo));
                parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

                return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }
            /// <summary>
            /// Deletes only when indice, campo, orden and description all match, so the caller must
            /// pass the stored description exactly.
            /// </summary>
            public void eliminarConceptosPredefinidos(string instancia, int numEmpresa, int indice, int orden, int campo, string descripcion)
            {

                string consulta = "DELETE FROM ActuOpor" +
                                @" where campo = @campo AND indice = @indice AND orden = @orden AND descripcion = @descripcion ";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "indice", indice));
                parametros.Add(new Parametro(DbType.Int32, "campo", campo));
                parametros.Add(new Parametro(DbType.Int32, "orden", orden));
                parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

            /// <summary>
            /// Works out the orden for a new concept as the highest existing orden plus one. For
            /// example, stored orders 1, 2 and 7 give 8, and an indice with no rows gives 1.
            /// </summary>
            public int obtenerOrdenSiguienteConceptosPredefinidos(string instancia, int numEmpresa, int indice)
            {
                List<actuopor> concs = new List<actuopor>();
                List<Parametro> parametros = new List<Parametro>();

                parametros.Add(new Parametro(DbType.Int32, "indice", indice));

                // Filters on indice alone, so concepts of every campo under that indice count
                // toward the maximum.
                string consulta = "select max(orden) as morden from actuopor where indice=@indice";


                DataTable dtRes = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

                // MAX without GROUP BY returns one row even when nothing matches, and its value is
                // then NULL; that case is handled by the null check below.
                if (dtRes.Rows.Count > 0) 
                {
                  // getNullableInt is used only to detect NULL. The non-null value is then read
                  // again with a direct int cast before one is added.
                  return (FactoriaConexionSqlServer.getNullableInt(dtRes.Rows[0]["morden"]) != null) ? (int)dtRes.Rows[0]["morden"]+1 : 1;
                 
                }
                return 1;

            }
        #endregion

        #region OPORCUENTAS
            /// <summary>
            /// Applies one percentage discount to every oporcuentas line of the opportunity and
            /// recomputes the derived amounts from unidades and precio in the same statement.
            /// </summary>
            public void modificarDescuentosConceptosOportunidad(
                string instancia, int numEmpresa, int icodopor, decimal dcto)
            {

                // Worked example: with unidades 4, precio 25 and dcto 10, prevision becomes 100,
                // totaldctoeuro becomes 10 / 100 * 4 * 25 = 10, and importecierre becomes (1 -
                // 0.1) * 100 = 90. The parameter is sent as Decimal, so @dctolinea / 100 keeps its
                // fraction.
                string consulta = "UPDATE oporcuentas " +
                                    "SET dctolinea = @dctolinea, prevision = unidades * precio, totaldctoeuro = @dctolinea / 100 * unidades * precio, " +
                                    " importecierre = (1 - @dctolinea / 100) * unidades * precio " +
                                    " WHERE icodopor = @icodopor";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                parametros.Add(new Parametro(DbType.Decimal, "dctolinea", dcto));

                int actualizados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }

            #region Caso Concepto
                /// <returns>retorna true si tiene facturación, false si no tiene facturación</returns>
                public bool OpotunidadTieneConceptosFacturados(string instancia, int numEmpresa, oporcli oportunidad)
                {
                    string consulta;
                    List<Parametro> parametros;

                    // When facturado is 1, the method answers false straight away and no query is
                    // run.
                    if (oportunidad.facturado == 1)
                        return false;

                    // Counts invoices and proformas whose opportunity key, made of date, client
                    // and line, matches this opportunity, then sums the two counts. Because UNION
                    // merges equal rows, counts of 2 and 2 produce a single row of 2. The result
                    // only feeds a greater-than-zero test, so the answer is the same either way.
                    consulta = @"select Sum(iaso) as total from
							(select count(inumfactura) as iaso from facturas where dfechaOpor=@dfechaOpor and icodcliOpor=@icodcliOpor and lineaOpor=@lineaOpor 
							UNION
							select count(inumfactura) as iaso from proforma where dfechaOpor=@dfechaOpor and icodcliOpor=@icodcliOpor and lineaOpor=@lineaOpor)
							as tabla";
                           
                    parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodcliOpor", oportunidad.icodcli));
                    parametros.Add(new Parametro(DbType.DateTime, "dfechaOpor", oportunidad.dfecha));

                    parametros.Add(new Parametro(DbType.Int32, "lineaOpor", oportunidad.linea));
                    // The scalar result is cast to int and compared with zero, so any matching
                    // invoice or proforma gives true.
                    return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros) > 0;
                }
            #endregion
        #endregion

        #region oporcobros

            private List<Parametro> crearParametrosCobros(oporcobros cobro)
            {

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", cobro.id));
                parametros.Add(new Parametro(DbType.Int32, "icodopor", cobro.icodopor));
                parametros.Add(new Parametro(DbType.Int32, "icodcliopor", cobro.icodcliopor));
                parametros.Add(new Parametro(DbType.DateTime, "dfechaopor", cobro.dfechaopor));
                parametros.Add(new Parametro(DbType.Int32, "lineaopor", cobro.lineaopor));
                parametros.Add(new Parametro(DbType.DateTime, "dfecha", cobro.dfecha));
                parametros.Add(new Parametro(DbType.Double, "importe", cobro.importe));
                parametros.Add(new Parametro(DbType.Int16, "aceptada", cobro.aceptada));

                return parametros;
            }



            /// <summary>
            /// Inserts a payment from the oporcobros object. The id column is not in the column
            /// list, so its value comes from the table rather than from cobro.id.
            /// </summary>
            public void crearCobro(string instancia, int numEmpresa, oporcobros cobro)
            {
                string consulta = "INSERT INTO oporcobros " +
                                "(icodopor, icodcliopor, dfechaopor, lineaopor, dfecha, importe, aceptada) " +
                                "VALUES" +
                                "(@icodopor, @icodcliopor, @dfechaopor, @lineaopor, @dfecha, @importe, @aceptada)";
                int insertados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosCobros(cobro));
            }


            /// <summary>
            /// Updates only the payment's date, amount and accepted flag, located by id. The
            /// opportunity key fields of the object are sent but ignored here, so this method
            /// cannot move a payment to another opportunity.
            /// </summary>
            public void actualizarCobro(string instancia, int numEmpresa, oporcobros cobro)
            {
                string consulta = "UPDATE oporcobros SET " +
                                "dfecha = @dfecha, importe = @importe, aceptada = @aceptada " +
                                "WHERE id= @id";
                int actualizados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosCobros(cobro));
            }

            /// <summary>
            /// Deletes one payment by id. An id with no row deletes nothing.
            /// </summary>
            public void eliminarCobro(string instancia, int numEmpresa, int id)
            {
                string consulta = "DELETE FROM oporcobros " +
                                "WHERE id= @id";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", id));
                int borrados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }
            /// <summary>
            /// Deletes every payment of the opportunity, matched through icodopor.
            /// </summary>
            public void eliminarCobrosOportunidad(string instancia, int numEmpresa, int icodopor)
            {
                string consulta = "DELETE FROM oporcobros " +
                                "WHERE icodopor= @icodopor";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                int borrados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            }

            /// <summary>
            /// Typed version of obtenerCobros: each row is mapped with oporcobros.FromDataRow, and
            /// an opportunity with no payments gives an empty list.
            /// </summary>
            public List<oporcobros> buscarCobrosOportunidad(string instancia, int numEmpresa, int icodopor)
            {
                DataTable dtRes = obtenerCobros(instancia, numEmpresa, icodopor);

                List<oporcobros> lstCobros = new List<oporcobros>();
                foreach (DataRow dr in dtRes.Rows)
                {
                    lstCobros.Add(oporcobros.FromDataRow(dr));
                }

                return lstCobros;
            }

            /// <summary>
            /// Reads all payment columns for one opportunity. The column list is the one
            /// buscarCobrosOportunidad maps into objects, so a change here has to stay in step with
            /// that mapping.
            /// </summary>
            public DataTable obtenerCobros(string instancia, int numEmpresa, int icodopor)
            {
                string consulta = "SELECT id, icodopor, icodcliopor, dfechaopor, lineaopor, dfecha, importe, aceptada" +
                                " FROM oporcobros " +
                                " WHERE icodopor= @icodopor";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

                DataTable dtRes = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                return dtRes;
            }
            /// <summary>
            /// Same column list as obtenerCobros, but for a single payment by id. It returns a
            /// DataTable with zero or one row rather than an object.
            /// </summary>
            public DataTable buscarCobro(string instancia, int numEmpresa, int id)
            {
                string consulta = "SELECT id, icodopor, icodcliopor, dfechaopor, lineaopor, dfecha, importe, aceptada" +
                                " FROM oporcobros " +
                                " WHERE id= @id";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", id));

                DataTable dtRes = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                return dtRes;
            }

            public bool EsOportunidadConOporcobros(string instancia, int numEmpresa, int icodopor)
            {
                // COUNT without GROUP BY always yields one row, so the Rows[0] read below has a
                // row to read even when the opportunity has no payments.
                string consulta = " SELECT count(id) as numreg from oporcobros where icodopor= @icodopor   ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

                DataTable dtRes = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                // Convert.ToInt32 turns the count column into an int before the comparison; any
                // count above zero means the opportunity has payments.
                if (Convert.ToInt32(dtRes.Rows[0]["numreg"]) > 0)
                {
                    return true;
                }

                return false;
            }



        #endregion

        #region OporTerceros
                public DataTable obtenerTercerosOportunidades(string instancia, int numEmpresa, int icodopor)
                {
                    
                    // The LEFT JOIN keeps third-party links whose icodtercero matches no client;
                    // for those rows the client columns such as NOMTERCERO come back NULL. The
                    // OT.* columns include the id that eliminarTerceroOportunidad expects.
                    string consulta = "select OT.*,C.snombrecli as NOMTERCERO,C.stelefonocli as TELTERCERO,C.sfaxcli as FAXTERCERO,C.snifcli as NIFTERCERO,C.email,C.smovilcli as MOVILTERCERO,C.sdomiciliocli as DOMICILIO from oporTerceros OT left join clientes c on OT.icodtercero=c.icodcli where OT.icodopor = @icodopor ";
                    
                    List<Parametro> parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

                    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                }

        #endregion
            #region OporTerceros
                /// <summary>
                /// Checks whether a link already exists by running SELECT 1 and testing for any
                /// returned row.
                /// </summary>
                public bool existeOporTercero(string instancia, int numEmpresa, int icodopor, int icodtercero)
                {
                    string consulta = "SELECT 1 FROM oporTerceros OT WHERE OT.icodopor = @icodopor AND OT.icodtercero = @icodtercero";

                    List<Parametro> parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                    parametros.Add(new Parametro(DbType.Int32, "icodtercero", icodtercero));
                    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros).Rows.Count > 0;
                }

                public void anhadirTerceroOportunidad(string instancia, int numEmpresa, int icodopor, int icodtercero, bool chkDuplicados = true)
                {
                    // With chkDuplicados true, an existing link is logged and the method returns
                    // without inserting. Passing false skips the read and inserts directly, so the
                    // same pair can end up stored twice.
                    if(chkDuplicados && existeOporTercero(instancia, numEmpresa, icodopor, icodtercero))
                    {
                        LogManager.RecordMessage ( "La relacion de la oportunidad de código " + icodopor + " con el tercero de código " + icodtercero + " ya existe" ) ;
                        return;
                    }
                    
                    // Only the two codes are inserted, so the id used by
                    // eliminarTerceroOportunidad is not supplied here.
                    string consulta = "insert into oporTerceros (icodopor, icodtercero) values (@icodopor, @icodtercero) ";

                    List<Parametro> parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                    parametros.Add(new Parametro(DbType.Int32, "icodtercero", icodtercero));

                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                }

                /// <summary>
                /// Removes one link by its id, leaving the opportunity's other third parties in
                /// place.
                /// </summary>
                public void eliminarTerceroOportunidad(string instancia, int numEmpresa, int id)
                {
                    string consulta = "delete from oporTerceros where id = @id ";
    
                    List<Parametro> parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "id", id));

                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                }

                /// <summary>
                /// Removes every third-party link of the opportunity in one statement; an
                /// opportunity with no links affects nothing.
                /// </summary>
                public void eliminarTodosTercerosOportunidad(string instancia, int numEmpresa, int icodopor)
                {
                    string consulta = "delete from oporTerceros where icodopor = @icodopor";
    
                    List<Parametro> parametros = new List<Parametro>();
                    parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                }


        #endregion

    }
}
