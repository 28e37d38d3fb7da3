/*
 * Builds SQL Server queries that list a client's attachments, forms and links, runs them, and
 * writes the client's rows in cliprallink. Most listing methods put the wanted sources in a list
 * and pass it, with filters, to obtenerConsultaSQLAdjuntos. They may then wrap the result with the
 * propiedadesAdjun builders, append access filters and ordering, and run it on the company
 * connection chosen by instancia and numEmpresa with an @icodcli parameter. The mobile, forms-only
 * and links queries are written by hand. crearLink reads the highest line for the client and date
 * in one call and inserts the next line in a second call, so the read must come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.Configuracion;

namespace Modelo.DAOs.AdjuntosClientesDao
{
    public partial class AdjuntosClientesDaoSqlServer
    {
        /// <summary>
        /// Builds the query in layers. The sources and filters come first, then the nombreReal
        /// wrapper, then the properties layer, then the client-access filter, and the ORDER BY goes
        /// last. Each layer appends to or wraps the text of the one before, so this order has to be
        /// kept.
        /// </summary>
        public DataTable obtenerAdjuntosClientes(string instancia, int numEmpresa, int codCliente, bool docsmn,
            bool tienePropAdj, bool modoAccesoCliente = false, Operador operador = null)
        {
            // Eight sources are included unconditionally, and docsmn adds a ninth one, DocsMN.
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incluyeAdjuntos = new
                List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>
                {
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosCliente,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialClienteDocumentos,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosOblicaciones,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosOportunidades,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosSocial,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosVencimientos,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosPoderes
                };
            if (docsmn)
                incluyeAdjuntos.Add(ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.DocsMN);
            string filtroOperador = FactoriaDAOs.OperadorDAO.FiltroComaUsuariosHistorial(instancia, numEmpresa,
                operador);
            // Because ?? binds tighter than ?:, the test is (operador?.VerDocumentosFactura ??
            // true). A null operator, or one allowed to see invoice documents, gets an empty
            // filter. Otherwise rows whose origen is 6 are dropped, and a null origen counts as 0
            // so those rows stay. The {0} is left unformatted in this text.
            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos()
            {
                filtrarPorActuacion = false,
                filtrarPorExp = false,
                filtroUsuariosHistoOpe = filtroOperador,
                filtroAdjuntosClientes = operador?.VerDocumentosFactura ?? true ? "" : " AND COALESCE({0}.origen, 0) <> 6 "
            };
            string consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incluyeAdjuntos, filtros,
                false, true);
            // Wrapping here, before the properties layer, means the nombreReal column and the
            // adjuntos alias are already in the text that the properties builders receive.
            consulta = ConNombreReal(consulta);

            string orden;
            if (tienePropAdj)
            {
                // SQLBuildPropAdj receives fechadcto, idAdjunto, the alias propiedadesAdjun and
                // @icodcli. The client-access WHERE added below refers to that same alias.
                consulta = propiedadesAdjun.SQLBuildPropAdj(consulta, true, "fechadcto", "idAdjunto",
                    "propiedadesAdjun", true, "@icodcli");

                // With properties, rows sort newest first by fechaHora, and idTablaOrigen, linea
                // and lineadcto break ties, all descending.
                orden = " ORDER BY fechaHora DESC, idTablaOrigen DESC, linea Desc, lineadcto DESC ";
            }
            else
            {
                // Without properties the select only gains a publicarweb column, null creator
                // columns and a seleccionado bit set to 0.
                consulta = propiedadesAdjun.SQLBuildPropAdjSelect(consulta,
                    $" {propiedadesAdjun.BuildPublicarWeb(null)}, null creadoporcodsubusu" +
                    $", null creadoporicodcli, convert(bit,0) seleccionado ");

                // The order here is built from the date column fechadcto and the line columns
                // linea and lineadcto.
                orden = DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(true, "fechadcto",
                    "linea", "lineadcto");
            }

            // Client access keeps the attachments created by this client or published on the web.
            // A null creator becomes -1, so it can match only when @icodcli is -1. With properties
            // already joined, a WHERE is appended. Without them, an INNER JOIN on attachment id
            // and table does the filtering, so attachments with no propiedadesAdjun row drop out.
            // Both forms land before the ORDER BY that is appended next.
            if (modoAccesoCliente)
                if (tienePropAdj)
                    consulta += " WHERE ISNULL(propiedadesAdjun.creadoporicodcli,-1) = @icodcli " +
                                "OR propiedadesAdjun.publicarweb = 1 ";
                else
                    consulta += " INNER JOIN propiedadesAdjun ON adjuntos.idAdjunto = propiedadesAdjun.idAdjunOrigen " +
                                "and adjuntos.idTabla = propiedadesAdjun.idTablaOrigen " +
                                "AND (ISNULL(propiedadesAdjun.creadoporicodcli,-1) = @icodcli " +
                                "OR propiedadesAdjun.publicarweb = 1) ";

            consulta += orden;

            // @icodcli is sent on every call, whether or not the built text refers to it.
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", codCliente)
            };

            // Runs as a read on the connection for the company picked by instancia and numEmpresa
            // and returns the rows as a DataTable.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public DataTable obtenerAdjuntosModoAccesoCliente(string instancia, int numEmpresa, string consulta,
            int icodcli)
        {
            consulta = propiedadesAdjun.SQLBuildPropAdj(consulta, true, "fechadcto", "idAdjunto", "propiedadesAdjun"
                , false, "@icodcli");

            // Rows are ordered by fechaHora alone, newest first, so rows with equal times have no
            // set order among them.
            consulta += " ORDER BY fechaHora DESC";

            // Fixed label texts go in as the parameters @nomCue, @nomPrev to @nomPrev3,
            // @nomFactura and @nomProforma. The caller's query can then compare against these
            // names without embedding the strings.
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.String, "nomCue", "Adjunto Cuentas"),
                new Parametro(DbType.String, "nomPrev", "Adjunto Previas"),
                new Parametro(DbType.String, "nomPrev1", "Adjunto Previas1"),
                new Parametro(DbType.String, "nomPrev2", "Adjunto Previas2"),
                new Parametro(DbType.String, "nomPrev3", "Adjunto Previas3"),
                new Parametro(DbType.String, "nomFactura", "Adjunto Factura"),
                new Parametro(DbType.String, "nomProforma", "Adjunto Proforma"),
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Lists a client's attachments from five sources. The result's column names follow
        /// estandarizarCampos, and properties columns are added when tienePropAdj is set.
        /// </summary>
        public DataTable obtenerAdjuntosEmergentesClientes(string instancia, int numEmpresa, int codCliente, bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incluyeAdjuntos = new
                List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>
                {
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosCliente,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialClienteDocumentos,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosOportunidades,
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosOblicaciones
                };

            // Renames columns of the history document, opportunity and obligation sources. For
            // example, opportunity lineadcto becomes Linea2 and fechadcto becomes fecha, which
            // matches the fecha, Linea2 and lineaactu names listed further down for the
            // non-standard case.
            AliasCamposConsultaAdjuntos camposAlias = new AliasCamposConsultaAdjuntos()
            {
                cliimagedcto_lineaactu = "lineaactu",
                cliimagedcto_fechaactuacion = "dfechaactuacion",
                opor_linea = "lineactu",
                opor_lineadcto = "Linea2",
                opor_fechaactuacion = "dfechaactuacion",
                opor_fechadcto = "fecha",
                opor_nombrecarta = "nombre",
                clioblig_linea = "lineactu",
                clioblig_lineadcto = "Linea2",
                clioblig_fechaactuacion = "dfechaactuacion",
                clioblig_fechadcto = "fecha",
                clioblig_nombrecarta = "nombre"
            };

            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos()
            {
                filtrarPorActuacion = false
            };

            // The trailing arguments are null, false, false and the alias map, while
            // estandarizarCampos decides which column naming the builder uses.
            string consulta = this.obtenerConsultaSQLAdjuntos(incluyeAdjuntos, filtros, false, estandarizarCampos, 
                null, false, false, camposAlias);

            // Without properties, the plain select wrapper is applied with null as its extra
            // column text, so no extra columns are added.
            if (tienePropAdj)
                consulta = propiedadesAdjun.SQLBuildPropAdj(consulta, true, "fechadcto", "idAdjunto",
                    "propiedadesAdjun", true, "@icodcli");
            else
                consulta = propiedadesAdjun.SQLBuildPropAdjSelect(consulta, null);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codCliente));

            // The names in this list follow the chosen naming. They are fechadcto, lineadcto and
            // linea when standardised, and fecha, Linea2 and lineaactu otherwise, placed between
            // icodcli and the fixed id, icodopor and origen.
            List<string> ordenarCampos = new List<string>
            {
                "icodcli"
            };
            
            if (estandarizarCampos)
            {
                ordenarCampos.Add("fechadcto");
                ordenarCampos.Add("lineadcto");
                ordenarCampos.Add("linea");
            }
            else
            {
                ordenarCampos.Add("fecha");
                ordenarCampos.Add("Linea2");
                ordenarCampos.Add("lineaactu");
            }
            
            ordenarCampos.Add("id");
            ordenarCampos.Add("icodopor");
            ordenarCampos.Add("origen");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), consulta, parametros, ordenarCampos);
        }

        /// <summary>
        /// The attachments query with nombreReal, the name the document lists show: the file name in nombrecarta
        /// without its folder or extension, as PropiedadesAdjunDaoSqlServer.GetNombreReal builds it.
        /// </summary>
        internal static string ConNombreReal(string consulta)
        {
            return "SELECT" + PropiedadesAdjunDao.PropiedadesAdjunDaoSqlServer.GetNombreReal("adjuntos.nombrecarta") + ", adjuntos.* FROM (" + consulta + ") as adjuntos";
        }

        public DataTable obtenerAdjuntosClientesMovil(string instancia, int numEmpresa, int codCliente)
        {
            // Only the first three branches take tipoRuta from PropiedadesAdjun, through a left
            // join matched on idTablaOrigen 5, 6 and 7, so a missing row gives null; the other
            // three branches give 0. The first branch gets its origin label from
            // OrigenesAdjuntos.BuildSQLOrigen, and the rest use fixed text. The final ORDER BY
            // fecha desc sorts the whole union, and the tabs and line breaks only lay out the
            // text.
            string consulta = "(select C.fecha as fecha, C.linea as Linea2, idOrigen = '1', C.descripcion as titulo, " +
                              "C.imagen as nombre, P.tipoRuta, " +
                              $"{OrigenesAdjuntos.BuildSQLOrigen("C")} " +
                              $"from cliadjun C \r\n\t\t\t\t\t\t" +
                              "left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 5\r\n" +
                              "\t\t\t\t\t   where C.icodcli = @icodcli) " +
                              "union all (select c.fecha as fecha, c.linea as Linea2, idOrigen = '2', c.descripcion as titulo, " +
                              "c.imagen as nombre, P.tipoRuta, 'Adj. Historial' as origen " +
                              $"from cliimage c left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.dfechaactuacion and s.linea=c.lineaactu " +
                              $"\r\n\t\t\t\t\t\t" +
                              "left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 6\r\n" +
                              "\t\t\t\t\t\twhere c.icodcli=@icodcli) " +
                              "union all (select c.fechadcto as fecha, c.lineadcto as Linea2, idOrigen = '3', c.titulo as titulo, " +
                              "c.nombrecarta as nombre, P.tipoRuta, 'Doc. Historial' as origen " +
                              $"from clidcto c left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.fechaactuacion and s.linea=c.linea \r\n" +
                              "\t\t\t\t\t\t" +
                              "left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 7\r\n" +
                              "\t\t\t\t\t\t" +
                              $"where c.icodcli=@icodcli) " +
                              "union all (select fecha as fecha, linea as Linea2, idOrigen = '4', " +
                              "descripcion as titulo, imagen as nombre, 0 as tipoRuta, 'Adj. Oportunidad' as origen " +
                              "from oporadjun where icodcli=@icodcli ) " +
                              "union all (select fechadcto as fecha, linea as Linea2, idOrigen = '5', " +
                              "titulo as titulo, nombrecarta as nombre, 0 as tipoRuta, 'Doc. Oportunidad' as origen " +
                              "from opordcto where icodcli=@icodcli) " +
                              "union all (select fecha, linea as Linea2, idOrigen = '6'," +
                              "titulo, ruta as nombre, 0 as tipoRuta, 'Doc. MN' as origen from docs " +
                              "where icodcli = @icodcli) " +
                              "order by fecha desc";

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", codCliente)
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Lists only the client attachments whose origen is 10. The {0} in the filter stays
        /// unformatted here, as in the other filters.
        /// </summary>
        public DataTable obtenerFormulariosClientes(string instancia, int numEmpresa, int codCliente,
            bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incluyeAdjuntos = new
                List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>
                {
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosCliente
                };

            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos()
            {
                filtroAdjuntosClientes = " AND {0}.origen=10 "
            };

            // Only four arguments are given here, so the builder's remaining parameters take their
            // defaults.
            string consulta = this.obtenerConsultaSQLAdjuntos(incluyeAdjuntos, filtros, false, estandarizarCampos);

            if (tienePropAdj)
            {
                consulta = propiedadesAdjun.SQLBuildPropAdj(consulta, true, "fechadcto", "idAdjunto",
                    "propiedadesAdjun", true, "@icodcli");

                // With properties the date column is fechadcto; without them it is fecha, or
                // fechadcto when the names are standardised, and it sorts ascending here.
                consulta += " ORDER BY fechadcto DESC";
            }
            else
                consulta += estandarizarCampos ? " ORDER BY fechadcto " : " ORDER BY fecha ";

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", codCliente)
            };

            // The date and line names added below follow the query's naming: fechadcto and
            // lineadcto when standardised, fecha and Linea2 otherwise.
            List<string> ordenarCampos = new List<string>
            {
                "id",
                "icodcli",
                "icodopor"
            };

            if (estandarizarCampos)
            {
                ordenarCampos.Add("fechadcto");
                ordenarCampos.Add("lineadcto");
            }
            else
            {
                ordenarCampos.Add("fecha");
                ordenarCampos.Add("Linea2");
            }

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, ordenarCampos);
        }
        /// <summary>
        /// Reads cliadjun directly instead of going through the query builder. Every row is
        /// labelled 'Formulario', and fechaactuacion, linea, sactuacion, icodopor and id are filled
        /// with typed null or zero values. Newest dates come first.
        /// </summary>
        public DataTable obtenerSoloAdjuntosCliente(string instancia, int numEmpresa, int codCliente)
        {
            var consulta = "(select icodcli,cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, fecha, linea as Linea2, "+
             " descripcion as titulo, "+
             "imagen as nombre,fechaftp,subidoftp, "+
             "'Formulario' as origen, "+
             "cast(null as varchar) as sactuacion, "+
             "titulo2, titulo3, titulo4, ubicacion, principal,"+
             "cast(0 as integer) as icodopor, "+
             " cast(0 as integer) as id,"+
             "tipodocumento,fase   from cliadjun where icodcli=@icodcli"+

             ") order by fecha desc";
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", codCliente)
            };
            // Lists the columns this query returns, under the same names it gives them.
            List<string> ordenarCampos = new List<string>
            {
                "id",
                "icodcli",
                "icodopor",
                "fecha",
                "Linea2"
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa),
                consulta, parametros, ordenarCampos);
        }
        public DataTable obtenerLinks(string instancia, int numEmpresa, int codCliente)
        {
            // tipoLink comes from beslinkcarpeta. A value of 1 gives 'Link carpeta', 0 gives 'Link
            // archivo', and anything else, including null, gives 'Link web'.
            var consulta = @"select l.icodcli, '01/01/1900' as fechaactuacion, cast(0 as integer) as linea,
             l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo,
             l.nombrelink as nombrelink, 'Link' as origen,cast(null as varchar) as sactuacion,tipodocumento,l.fase 
,(case l.beslinkcarpeta when 1 then 'Link carpeta' when 0 then 'Link archivo' else 'Link web' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre,l.idPadre
             from clipralLink L
       
             where l.icodcli=@icodcli

             union 
             select l.icodcli, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea,
             l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo,
             l.nombrelink as nombrelink, 'Link del Historial' as origen,s.sactuacion,tipodocumento,l.fase 
,(case l.beslinkcarpeta when 1 then 'Link carpeta' when 0 then 'Link archivo' else 'Link web' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre,l.idPadre
             from cliLink L
             left join segcli s on l.icodcli=s.icodcli and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion
             where l.icodcli=@icodcli ";

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", codCliente)
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Deletes the single cliprallink row matched by client, link date and link line.
        /// </summary>
        public void borrarLink(string instancia, int numEmpresa,int icodcli,int linea,DateTime fecha)
        {
            string consulta = "DELETE cliprallink " +
                            "WHERE icodcli = @icodcli " +
                            "AND fechaLink = @fechaLink " +
                            "AND lineaLink = @lineaLink" ;

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "fechaLink", fecha),
                new Parametro(DbType.Int32, "lineaLink", linea)
            };
            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Zero affected rows means no link had that key. This is reported as
            // InstanceNotFoundException, with the client code followed by the table name as its
            // message.
            if (numFilas == 0)
                throw new InstanceNotFoundException(icodcli.ToString() + " cliprallink");
        }
        /// <summary>
        /// Se encarga de crear un nuevo link del cliente en la tabla cliprallink
        /// </summary>
        public void crearLink(string instancia, int numEmpresa, cliprallink clilink)
        {
            //Obtiene mayor línea la cual se usa para poder insertar uno nuevo con su línea aumentada
            string consultaMayorLinea = "SELECT MAX(lineaLink) FROM cliprallink WHERE icodcli=@icodcli " +
                " AND fechaLink=@fechaLink";

            var parametrosMaxLinea = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", clilink.icodcli),
                new Parametro(DbType.DateTime, "fechaLink", clilink.fechaLink)
            };

            // Reads the highest lineaLink for this client and date, and SQL MAX over no rows
            // yields NULL.
            object maxLinea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaMayorLinea, parametrosMaxLinea);

            int lineaLink = FactoriaConexionSqlServer.getNullableInt(maxLinea) + 1 ?? 0;

            // The new row's key is the client, the link date and the line computed above, and the
            // line read must run before this insert.
            string consulta = "INSERT INTO cliprallink(icodcli, fechaLink, lineaLink, nombreLink, titulo, fase, tipodocumento, "+
                $"idPadre, nombreCarpetaFic, beslinkcarpeta, sincronizar, idraizpadre)"+
                $"VALUES(@icodcli, @fechaLink, @lineaLink, @nombreLink, @titulo, @fase, @tipodocumento, "+
                $"@idPadre, @nombreCarpetaFic, @beslinkcarpeta, @sincronizar, @idraizpadre)";

            // beslinkcarpeta and sincronizar are sent as Int16, idraizpadre as Int32, and idPadre
            // as text.
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", clilink.icodcli),
                new Parametro(DbType.DateTime, "fechaLink", clilink.fechaLink),
                new Parametro(DbType.Int32, "lineaLink",lineaLink),
                new Parametro(DbType.String, "nombreLink",clilink.nombreLink),
                new Parametro(DbType.String, "titulo",clilink.titulo),
                new Parametro(DbType.String, "fase",clilink.fase),
                new Parametro(DbType.String, "tipodocumento",clilink.tipodocumento),
                new Parametro(DbType.String, "idPadre",clilink.idPadre),
                new Parametro(DbType.String, "nombreCarpetaFic",clilink.nombreCarpetaFic),
                new Parametro(DbType.Int16, "beslinkcarpeta",clilink.beslinkcarpeta),
                new Parametro(DbType.Int16, "sincronizar",clilink.sincronizar),
                new Parametro(DbType.Int32, "idraizpadre",clilink.idraizpadre)
            };

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Updates the name, title and sync flag of one cliprallink row, matched by client, date
        /// and line. The client code is read from the inumexp field of the expprallink passed in.
        /// </summary>
        public void actualizarLink(string instancia, int numEmpresa, expprallink explink)
        {
            // The new title travels under the parameter @tituloLink, and the remaining names match
            // their columns.
            string consulta = "UPDATE cliprallink SET nombreLink = @nombreLink , titulo = @tituloLink, sincronizar = @sincronizar " +
                              "WHERE icodcli = @icodcli " +
                              "AND fechaLink = @fechaLink " +
                              "AND lineaLink = @lineaLink";

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", explink.inumexp),
                new Parametro(DbType.DateTime, "fechaLink", explink.fechaLink),
                new Parametro(DbType.Int32, "lineaLink", explink.lineaLink),
                new Parametro(DbType.String, "nombreLink", explink.nombreLink),
                new Parametro(DbType.String, "tituloLink", explink.titulo),
                new Parametro(DbType.Int16, "sincronizar", explink.sincronizar)
            };

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Reads one link by the three columns the query matches on and returns its title, name,
        /// document type and phase.
        /// </summary>
        public DataTable obtenerLink(string instancia, int numEmpresa, int icodcli, DateTime fechalink,
            int linealink)
        {
            var consulta =
             "select icodcli,fechalink, linealink, titulo, nombrelink, tipodocumento,fase from cliprallink " +
             " where icodcli=@icodcli and fechalink=@fechalink and linealink=@linealink ";

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "fechalink", fechalink),
                new Parametro(DbType.Int32, "linealink", linealink)
            };

            // These are the same three columns the WHERE clause matches on.
            List<string> ordenarCampos = new List<string>
            {
                "icodcli",
                "fechalink",
                "linealink"
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, ordenarCampos);
        }

        /// <summary>
        /// Lists the client attachments uploaded by the client, selected with subidocli = 1. The
        /// properties layer is added only when tienePropAdj is set. No ORDER BY is appended, so the
        /// server decides the row order.
        /// </summary>
        public DataTable obtenerAdjuntosClienteSubidosCliente(string instancia, int numEmpresa, int icodcli,
            bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incluyeAdjuntos = new
                List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>
                {
                    ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosCliente
                };

            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos()
            {
                filtroSubidoPorCliente = "AND subidocli = 1"
            };

            // estandarizarCampos is passed through, so it decides the column names of the result.
            string consulta = this.obtenerConsultaSQLAdjuntos(incluyeAdjuntos, filtros, false, estandarizarCampos);

            if (tienePropAdj)
                consulta = propiedadesAdjun.SQLBuildPropAdj(consulta, true, "fechadcto", "idAdjunto",
                    "propiedadesAdjun", true, "@icodcli");

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli)
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
