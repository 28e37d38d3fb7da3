/*
 * Reads and writes LexNET attachment rows, the attachments and documents of expedientes and their
 * actuaciones, and looks up expedientes by case number, NIG or issuing court, all over the company
 * connection chosen by propiedades.instancia and propiedades.numEmpresa. Most methods build an SQL
 * text and a list of Parametro, then pass both to the read or write helper of
 * FactoriaConexionSqlServer, sometimes with a list of column names as columnasNoRepetidas.
 * buscarAdjuntos builds on obtenerAdjuntos to turn rows into LexnetAdjunto objects. The three
 * expediente searches by number share getFiltroNumAutos and the CONSULTA_EXPEDIENTES_AUTOASOCIAR
 * base query. crearActuacion chains a read of the highest line, an insert into segexp that reuses
 * the read's parameters, and an optional agenda event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using NCalc;
using Modelo.Conversores;
using LumiSoft.Net.IMAP.Client;
using ICSharpCode.SharpZipLib.Zip;
using Modelo.Lexnet.AccesoServicios;
using System.Data.Common;
using Modelo.Lexnet.Entidades;
using Modelo.Entidades;

namespace Modelo.Lexnet.Servicios
{
    public partial class ServicioDatos
    {
        /// <summary>
        /// Crea un adjunto en la tabla del proyecto.
        /// </summary>
        public void crearAdjuntoLexnet(PropiedadesLexnet propiedades, LexnetAdjunto adjunto)
        {
            // All eight columns come straight from the entity. The row count returned by the write
            // helper is discarded, so nothing tells the caller how many rows were inserted.
            string consulta = "INSERT INTO LexnetAdjuntos (idAdjunto, idLexnet, nombreAdjunto, esPrincipal, ruta, descripcion, tipo, subtipo) VALUES "
                + "(@idAdjunto, @idLexnet, @nombreAdjunto, @esPrincipal, @ruta, @descripcion, @tipo, @subtipo)";
            // Each Parametro name matches a placeholder without its @ prefix, and the DbType sets
            // how the value is sent. esPrincipal goes as Int16, matching the short that
            // buscarAdjuntos reads back.
            List<Parametro> parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idAdjunto", adjunto.idAdjunto),
                new Parametro(DbType.Int64, "idLexnet", adjunto.idLexnet),
                new Parametro(DbType.String, "nombreAdjunto", adjunto.nombreAdjunto),
                new Parametro(DbType.Int16, "esPrincipal", adjunto.esPrincipal),
                new Parametro(DbType.String, "ruta", adjunto.ruta),
                new Parametro(DbType.String, "descripcion", adjunto.descripcion),
                new Parametro(DbType.String, "tipo", adjunto.tipo),
                new Parametro(DbType.String, "subtipo", adjunto.subtipo)
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Borra un adjunto de la tabla del proyecto.
        /// </summary>
        public void borrarAdjuntoLexnet(PropiedadesLexnet propiedades, int idAdjunto, long idMensaje)
        {
            // The row is picked by both the attachment id and the message id, so an attachment
            // with the same idAdjunto under another message is left alone.
            string consulta = "DELETE LexnetAdjuntos WHERE idAdjunto = @idAdjunto AND idLexnet = @idLexnet";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idAdjunto", idAdjunto));
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));
            int filasBorradas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
            // Exactly one deleted row counts as success. Zero rows, when no such attachment
            // exists, and more than one row both raise AccesoServiciosException with both ids in
            // the message, and in both cases the DELETE has already run.
            if (filasBorradas != 1)
                throw new AccesoServiciosException("Error al borrar el adjunto de lexnet " + idAdjunto + " " + idMensaje);
        }
        /// <summary>
        /// Devuelve los adjuntos de un mensaje casteados a su entidad en vez de en tabla.
        /// </summary>
        public List<LexnetAdjunto> buscarAdjuntos(PropiedadesLexnet propiedades, long idMensaje)
        {
            List<LexnetAdjunto> adjuntos = new List<LexnetAdjunto>();
            // Filtering and the column list live in obtenerAdjuntos. A message with no attachments
            // gives an empty list, not null.
            DataTable resultados = this.obtenerAdjuntos(propiedades, idMensaje);
            foreach (DataRow fila in resultados.Rows)
            {
                LexnetAdjunto adjunto = new LexnetAdjunto();
                // The two ids go through Convert, which throws on a DBNull value. The remaining
                // columns use the getNullable helpers and so accept nulls.
                adjunto.idAdjunto = Convert.ToInt32(fila["idAdjunto"]);
                adjunto.idLexnet = Convert.ToInt64(fila["idLexnet"]);
                adjunto.nombreAdjunto = FactoriaConexionSqlServer.getNullableString(fila["nombreAdjunto"]);
                adjunto.esPrincipal = FactoriaConexionSqlServer.getNullableShort(fila["esPrincipal"]);
                adjunto.ruta = FactoriaConexionSqlServer.getNullableString(fila["ruta"]);
                adjunto.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
                adjunto.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
                adjunto.subtipo = FactoriaConexionSqlServer.getNullableString(fila["subtipo"]);
                adjuntos.Add(adjunto);
            }
            return adjuntos;
        }
        /// <summary>
        /// Obtiene los registros de la tabla LexnetAdjuntos para un mensaje de LexNET
        /// </summary>
        public DataTable obtenerAdjuntos(PropiedadesLexnet propiedades, long idMensaje)
        {
            // Returns every attachment of one message in no defined order, since the SELECT has no
            // ORDER BY.
            string consulta = "SELECT idAdjunto, idLexnet, nombreAdjunto, esPrincipal, ruta, descripcion, tipo, subtipo FROM LexnetAdjuntos WHERE idLexnet = @idMensaje";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idMensaje", idMensaje));
            // The columns passed as columnasNoRepetidas are the same idAdjunto and idLexnet pair
            // that borrarAdjuntoLexnet matches on.
            List<string> columnasNoRepetidas = new List<string>();
            columnasNoRepetidas.Add("idAdjunto");
            columnasNoRepetidas.Add("idLexnet");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, columnasNoRepetidas);
        }
        /// <summary>
        /// Obtiene los adjuntos asociados al expediente que se pasa por parámetros tanto de expimage como de expedcto.
        /// </summary>
        public DataTable obtenerAdjuntosExpedientes(PropiedadesLexnet propiedades, int codExpediente, int ano)
        {
            // Recuperamos todos los adjuntos (de la tabla de Adjuntos y de la tabla de Adjuntos de Historial) y todos los documentos del expediente (de la tabla de Documentos y de la tabla de Adjuntos de Historial)
            string consulta = @"
                (select inumexp,iyear,CAST('1900-01-01 00:00:00.000' AS datetime) as fechaactuacion, cast(0 as integer) as linea, fecha as fechadcto, linea as lineadcto, descripcion as titulo, imagen as nombrecarta,fechaftp,subidoftp,'Adjunto' as origen, cast(null as varchar) as sactuacion, titulo2, titulo3, titulo4, ubicacion from expadjun where inumexp=@inumexp and iyear=@iyear) union all
                (select e.inumexp, e.iyear, e.dfechaactuacion as fechaactuacion, e.lineaactu as linea, e.fecha as fechadcto, e.linea as lineadcto,  e.descripcion as titulo, e.imagen as nombrecarta,fechaftp,subidoftp,'Adjunto del Historial' as origen,s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4,  ubicacion from expimage e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and s.dfechaact=e.dfechaactuacion and s.linea=e.lineaactu where e.inumexp=@inumexp and e.iyear=@iyear) union all
                (select e.inumexp, e.iyear, e.fechaactuacion, e.linea, e.fechadcto, e.lineadcto, e.titulo, e.nombrecarta, fechaftp, subidoftp, 'Documento del Historial' as origen, s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion from expedcto e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and  s.dfechaact=e.fechaactuacion and s.linea=e.linea where e.inumexp=@inumexp and e.iyear=@iyear) order by fechadcto desc";
            // Each UNION ALL branch returns the same sixteen columns in the same order, and
            // constant casts fill whatever a source table lacks. Rows from expadjun get a fixed
            // 1900 actuación date, linea 0 and no sactuacion. Rows from expimage and expedcto take
            // sactuacion from a LEFT JOIN on segexp and get null titulo2 to titulo4, and expedcto
            // rows also get a null ubicacion. UNION ALL keeps duplicates, and the whole result is
            // sorted newest fechadcto first.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", ano));
            // origen is among the seven columns handed over as columnasNoRepetidas. It is the only
            // column that tells the three source tables apart when the number, year, dates and
            // lines coincide.
            List<string> columnasNoRepetidas = new List<string>();
            columnasNoRepetidas.Add("inumexp");
            columnasNoRepetidas.Add("fechadcto");
            columnasNoRepetidas.Add("lineadcto");
            columnasNoRepetidas.Add("fechaactuacion");
            columnasNoRepetidas.Add("linea");
            columnasNoRepetidas.Add("iyear");
            columnasNoRepetidas.Add("origen");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, columnasNoRepetidas);
        }
        /// <summary>
        /// Obtiene los adjuntos y documentos asociados a una actuacion
        /// </summary>
        public DataTable obtenerAdjuntosYDocumentosActuacion(PropiedadesLexnet propiedades, int codExpediente, int iyear, DateTime fecha, int linea)
        {
            string consulta = @"
                (select e.inumexp, e.iyear, e.dfechaactuacion as fechaactuacion, e.lineaactu as linea, e.fecha as fechadcto, e.linea as lineadcto,  e.descripcion as titulo, e.imagen as nombrecarta,fechaftp,subidoftp,'Adjunto' as origen,s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4,  ubicacion from expimage e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and s.dfechaact=e.dfechaactuacion and s.linea=e.lineaactu where e.inumexp=@inumexp and e.iyear=@iyear and dfechaactuacion = @fechaactuacion and lineaactu = @linea) union all
                (select e.inumexp, e.iyear, e.fechaactuacion, e.linea, e.fechadcto, e.lineadcto, e.titulo, e.nombrecarta, fechaftp, subidoftp, 'Documento' as origen, s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion from expedcto e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and  s.dfechaact=e.fechaactuacion and s.linea=e.linea where e.inumexp=@inumexp and e.iyear=@iyear and fechaactuacion = @fechaactuacion and s.linea = @linea) order by fechadcto desc";
            // Both branches select the rows of a single actuación, given by expediente number,
            // year, actuación date and line. Their labels are 'Adjunto' and 'Documento', not the
            // historial labels of obtenerAdjuntosExpedientes. The expimage branch filters on its
            // own lineaactu, while the expedcto branch filters on s.linea from the joined segexp,
            // so a document appears only when a matching segexp row exists.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // The date is compared for equality with dfechaactuacion and fechaactuacion, so its
            // time part must match the stored value exactly.
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Crea un filtro para numasunto dependiendo de si se ignora o no la última letra del número de autos
        /// </summary>
        private string getFiltroNumAutos(string campo, string numAutos, List<Parametro> parametros, bool ignorarUltimaLetra = true, bool addParams = true)
        {
            // A null list is replaced by a local one whose parameters never reach the caller.
            // Callers therefore pass the same list they will execute the query with.
            if (parametros == null)
                parametros = new List<Parametro>();
            // The parameter names are fixed. A second call on the same list must pass addParams
            // false and reuse @numautos1 and @numautos2 from the first call instead of adding them
            // twice.
            string filtro = $"{campo} = @numautos1 ";
            if(addParams)
                parametros.Add(new Parametro(DbType.String, "numautos1", numAutos));
            if (ignorarUltimaLetra)
            {
                // The LIKE pattern is the number followed by the SQL Server class [A-Za-z], which
                // matches exactly one trailing letter. For 123, the equality matches 123 and LIKE
                // matches 123A, but neither matches 123AB.
                filtro += $"OR {campo} LIKE @numautos2";
                if (addParams)
                    parametros.Add(new Parametro(DbType.String, "numautos2", $"{numAutos}[A-Za-z]"));
            }
            // The parentheses let callers join the filter with OR or AND without its inner OR
            // changing precedence.
            return $" ({filtro}) ";
        }
        public DataTable buscarExpedientesPorNumAutos(PropiedadesLexnet propiedades, string numAutos, bool ignorarUltimaLetra = true)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The first call fills parametros, and the second reuses them with addParams false.
            // This only works because both calls receive the same ignorarUltimaLetra, so the
            // second LIKE never names an unbound @numautos2. A row qualifies when either
            // xj.numasunto or e.snumasunto matches. Both aliases, and the absence of a WHERE in
            // CONSULTA_EXPEDIENTES_AUTOASOCIAR, are what this appended WHERE relies on.
            string consulta = CONSULTA_EXPEDIENTES_AUTOASOCIAR +
                $" WHERE {getFiltroNumAutos("xj.numasunto", numAutos, parametros, ignorarUltimaLetra)} OR {getFiltroNumAutos("e.snumasunto", numAutos, parametros, ignorarUltimaLetra, false)}";
            List<string> columnasNoRepetidas = new List<string>();
            columnasNoRepetidas.Add("inumexp");
            columnasNoRepetidas.Add("codjuzga");
            columnasNoRepetidas.Add("iyear");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, columnasNoRepetidas);
        }
        public DataTable buscarExpedientesPorNIG(PropiedadesLexnet propiedades, string nig)
        {
            // Exact equality on e.nig with no wildcard. Unlike the number searches, no
            // columnasNoRepetidas list is passed.
            string consulta = CONSULTA_EXPEDIENTES_AUTOASOCIAR + " WHERE e.nig = @nig";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nig", nig));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
        }
        public DataTable buscarExpedientesPorJuzgadoLexnet(PropiedadesLexnet propiedades, string numasunto, string sujetoDN = null, bool ignorarUltimaLetra = true)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Only the xj.numasunto filter applies here. Rows must also have a non-null ls.dn and
            // an ls.tipoSujeto equal to TipoSujetoLexnet.ORGANO, whose Int16 value is written into
            // the SQL text rather than bound as a parameter.
            string consulta = CONSULTA_EXPEDIENTES_AUTOASOCIAR + $" WHERE {getFiltroNumAutos("xj.numasunto", numasunto, parametros, ignorarUltimaLetra)} AND ls.dn is not null AND ls.tipoSujeto = {(Int16)TipoSujetoLexnet.ORGANO}";
            // A null or empty sujetoDN leaves the DN unrestricted. Otherwise only rows whose ls.dn
            // equals it remain.
            if (!string.IsNullOrEmpty(sujetoDN))
            {
                consulta += " AND ls.dn = @dnOrigen";
                parametros.Add(new Parametro(DbType.String, "dnOrigen", sujetoDN));
            }
            List<string> columnasNoRepetidas = new List<string>();
            columnasNoRepetidas.Add("inumexp");
            columnasNoRepetidas.Add("codjuzga");
            columnasNoRepetidas.Add("iyear");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, columnasNoRepetidas);
        }
        /// <summary>
        /// Busca los expedientes cuyo campo snumautos contenga los autos que se le pasa por parámetros
        /// </summary>
        public DataTable buscarExpedientes(PropiedadesLexnet propiedades, string numAutos, bool exacto)
        {
            // The pattern is tried against expedien.snumasunto and against numasunto of any
            // expjuzga row with the same inumexp and iyear. The LEFT JOINs keep expedientes that
            // lack a client, contrary, court, lawyer or procurador, with nulls in those columns.
            // Results are sorted newest year and expediente first.
            string consulta = "SELECT inumexp, iyear, expediente, descripcion, snumasunto, snombrecli as scliente, snombreclicon as scontrario, NIG, " +
                "juzgado.juzgado, snombreabo AS abogadopropio, snombrepro AS procuradorpropio " +
                "FROM expedien " +
                "LEFT JOIN clientes ON expedien.codcliente = clientes.icodcli " +
                "LEFT JOIN cliecont ON expedien.codcontrario = cliecont.icodclicon " +
                "LEFT JOIN juzgado ON expedien.codjuzga = juzgado.codjuzga " +
                "LEFT JOIN abogados ON expedien.codpropro = abogados.icodabo " +
                "LEFT JOIN procurad ON expedien.codabopro = procurad.icodpro " +
                "Where expedien.snumasunto like @patron OR exists (select * from expjuzga where expedien.inumexp = expjuzga.numexp and expedien.iyear = expjuzga.iyear and expjuzga.numasunto like @patron )" +
                "ORDER BY iyear desc, expediente desc";

            List<string> columnasNoRepetidas = new List<string>();
            columnasNoRepetidas.Add("inumexp");
            columnasNoRepetidas.Add("iyear");

            // Exact mode still goes through LIKE, using the input itself as the pattern. Otherwise
            // the input is wrapped in % for a substring match, so 12/20 also finds 112/2021.
            string patronBusqueda = numAutos;
            if (!exacto)
                patronBusqueda = "%" + numAutos + "%";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "patron", patronBusqueda));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, columnasNoRepetidas);
        }
        /// <summary>
        /// Devuelve la tabla de actuaciones de un expediente
        /// </summary>
        public DataTable obtenerActuacionesExpediente(PropiedadesLexnet propiedades, int codExpediente, int iyear)
        {
            // notas is reduced to a flag: 1 when any of notas to notas6 is neither null nor empty,
            // otherwise 0, so the note text is not returned. The sub-user name comes through a
            // LEFT JOIN, so an actuación without a matching sub-user still appears with a null
            // usuario. Rows are sorted newest dfechaact first.
            string consulta = @"select inumexp as codigo, iyear, 
                                        dfechaact, dfechanotificacion, 
                                        linea, sactuacion, fecharealizacion,
                                        tiempo, precio, horainiact, horafinact,
                                        tipoactu, tipo, dfechaavi, preciocoste,
                                        acturealizada, 
                                        CASE WHEN (notas IS NOT NULL AND notas NOT LIKE '') OR (notas2 IS NOT NULL AND notas2 NOT LIKE '') OR (notas3 IS NOT NULL AND notas3 NOT LIKE '') OR (notas4 IS NOT NULL AND notas4 NOT LIKE '') OR (notas5 IS NOT NULL AND notas5 NOT LIKE '') OR (notas6 IS NOT NULL AND notas6 NOT LIKE '') THEN 1 ELSE 0 END as notas,
                                        alertas,facturable,agenda,publicar,numfactura,yearfact, subusu.nombre as usuario,
                                        tipoplantrabajo, estado, estado2, estado3, estado4, estado5, estado6, estado7, estado8, estado9,
                                        estado10, estado11, estado12
                                from segexp left join subusu on segexp.subusu = subusu.icodsubusu
                                where inumexp = @inumexp AND iyear = @iyear order by segexp.dfechaact desc";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            List<string> columnasNoRepetidas = new List<string>();
            columnasNoRepetidas.Add("dfechaact");
            columnasNoRepetidas.Add("iyear");
            columnasNoRepetidas.Add("codigo");
            columnasNoRepetidas.Add("linea");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, columnasNoRepetidas);
        }
        /// <summary>
        /// Crea una nueva actuacion en la base de datos
        /// </summary>
        public int crearActuacion(PropiedadesLexnet propiedades, int inumexp, int iyear, string descripcion, DateTime dfechaact, DateTime horaActuacion, DateTime dfechanotificacion, bool agenda, bool diashabiles)
        {
            int linea;
            // Obtenemos el máximo código + 1 para asociárselo como línea a la actuación
            string consulta = "SELECT MAX(linea) as 'maxcodigo' FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Only the date part is bound, so the time of dfechaact never reaches segexp. The
            // INSERT below uses this same @dfechaact value.
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact.Date));
            DataTable maxCodigo = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
            linea = (maxCodigo.Rows[0]["maxcodigo"] is DBNull ? 0 : (Int32)maxCodigo.Rows[0]["maxcodigo"]) + 1;
            // Creamos la actuacion en la tabla de segexp
            consulta = "INSERT into segexp (inumexp, iyear, dfechaact, linea, sactuacion, agenda, tipoactu, subusu," +
                "acturealizada, alertas, facturable, publicar, horainiact, horafinact, indexalven, tiempo, dfechanotificacion, backcolor, tipo, fecharealizacion, thoraven, thorafinven," +
                "alarmaavi, indexalavi, thorarec, thorafinrec, alarmarec, indexalrec, thorase, thorafinse, alarmase, indexalse, facturado, realizada, conactuenlace," +
                "modifactu, actuenaltas, concodopeemail, codopeemailenaltas, codopeemail, autoimportecuentas, diasnotificacion, fraccion, diashabiles, diasHabilPlazoVen ) " +
                "VALUES (@inumexp, @iyear, @dfechaact, @linea, @sactuacion, @agenda, 'Actuación', @subusu," +
                        "@realizada, 0, 0, 0, @thoraact, @thoraact, -1, 0, @dfechanotificacion, @backcolor, @tipo, @fecharealizacion, @fecha1, @fecha2, 0, -1," +
                        "@fecha1, @fecha2, 0, -1, @fecha1, @fecha2, 0, -1, -1, 0, 0, 0, 0, 0, 0, -1, 0, 0, 0, @diashabiles, @diashabiles) ";
            // The INSERT reuses the list from the SELECT, so @inumexp, @iyear and @dfechaact are
            // already present and only new placeholders are added. A fresh list would leave those
            // three unbound.
            parametros.Add(new Parametro(DbType.DateTime, "dfechanotificacion", dfechanotificacion.Date));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "sactuacion", descripcion));
            // horainiact and horafinact both receive horaActuacion, so the stored actuación has no
            // duration.
            parametros.Add(new Parametro(DbType.DateTime, "thoraact", horaActuacion));
            // @fecha1 and @fecha2 fill the thoraven/thorafinven, thorarec/thorafinrec and
            // thorase/thorafinse pairs. The INSERT pairs its 45 columns with its values by
            // position, so any added column needs its value at the same place.
            parametros.Add(new Parametro(DbType.DateTime, "fecha1", Convert.ToDateTime("1900-01-01 08:00:00.000")));
            parametros.Add(new Parametro(DbType.DateTime, "fecha2", Convert.ToDateTime("1900-01-01 08:15:00.000")));
            parametros.Add(new Parametro(DbType.Int32, "agenda", agenda ? 1 : 0));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            // The single diashabiles flag is bound to both diashabiles and diasHabilPlazoVen.
            parametros.Add(new Parametro(DbType.Int32, "diashabiles", diashabiles ? 1 : 0));
            parametros.Add(new Parametro(DbType.Int32, "backcolor", propiedades.ColorActuacion));
            parametros.Add(new Parametro(DbType.String, "tipo", propiedades.TipoActuacion.truncar(20)));
            // RealizarActuacion goes to acturealizada. When it is set, fecharealizacion gets
            // today's date without time; otherwise it is null. The separate realizada column is
            // written as a literal 0.
            parametros.Add(new Parametro(DbType.Boolean, "realizada", propiedades.RealizarActuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fecharealizacion", (propiedades.RealizarActuacion ? (DateTime?)DateTime.Now.Date : null)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
            // Creamos las alertas de agenda si es necesario
            DateTime hora = Convert.ToDateTime(dfechaact.ToShortDateString() + " " + horaActuacion.ToString("HH:mm:ss"));
            // The end equals the start, so the event has zero length.
            DateTime horaFin = hora;
            // The event is created only after the INSERT and receives the new linea, which ties it
            // to the segexp row just written. Without agenda, no event is created.
            if (agenda) 
                Factorias.Servicios.ServicioAgenda.crearEventos(propiedades.instancia, propiedades.numEmpresa, inumexp, iyear, dfechaact, linea, 1, descripcion, hora, horaFin, DateTime.Now, null, "AC", propiedades.subusu);
            // Returns the line computed above, which together with inumexp, iyear and the day is
            // the combination the MAX was taken over.
            return linea;
        }
    }
}
