/*
 * Reads attachment records for a company from SQL Server, for clients, their history entries,
 * odontogramas and expedientes, and moves attachment links from a proforma to the invoice made
 * from it. Every method builds SQL text, adds any named Parametro values, and runs the statement
 * through FactoriaConexionSqlServer on the connection that ObtenerConfiguracion resolves from the
 * instance and company number. Two readers get their core query from obtenerConsultaSQLAdjuntos
 * and wrap it; the others write UNION ALL queries inline and tag each row with its source table.
 * Most queries left-join PropiedadesAdjun on the attachment id and an idTablaOrigen code from
 * Adjunto.origenAdjuntos, so tipoRuta is null when no property row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Servicios;
using ServicioAdjuntos = Modelo.Servicios.ServicioAdjuntos;
using Modelo.Entidades;
using Modelo.Configuracion;
using Microsoft.VisualBasic;
using System.Net.Http;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.AdjuntosClientesDao
{
    public partial class AdjuntosClientesDaoSqlServer
    {

        /// <summary>
        /// Returns the published attachments of one client, of its history and of the expedientes
        /// linked to it. The role must be Paciente, Alumno, Cliente or Colaborador. Any other role
        /// throws before any SQL is built. tienePropAdj chooses which propiedadesAdjun builder
        /// wraps the base query.
        /// </summary>
        public DataTable obtenerAdjuntosClienteHistorialYExpedientes(string instancia, int numEmpresa, int icodcli, Servicios.ServicioComun.LoginResult.tipoRol rol, bool tienePropAdj = false, 
            bool estandarizarCampos = false) {
            // The role selects the relation table that links expedientes to the client. It is
            // passed on as filtroTablaRelExpCli.
            string filtroTablaRelExpCli;
            switch (rol) {
                case Servicios.ServicioComun.LoginResult.tipoRol.Paciente:
                    filtroTablaRelExpCli = "exppacientes";
                    break;
                case Servicios.ServicioComun.LoginResult.tipoRol.Alumno:
                    filtroTablaRelExpCli = "expalumnos";
                    break;
                case Servicios.ServicioComun.LoginResult.tipoRol.Cliente:
                    filtroTablaRelExpCli = "exclipro";
                    break;
                case Servicios.ServicioComun.LoginResult.tipoRol.Colaborador:
                    filtroTablaRelExpCli = "expcolab";
                    break;
                default:
                    // A plain Exception is thrown, so callers can only catch it generically.
                    throw new Exception("Esta consulta no se aplica al Rol del usuario conectado");
            }

            // Requests client attachments plus both the attachment and the document rows of client
            // history and of expediente history.
            var valores = new List<IncluyeAdjuntosEnConsulta>() { IncluyeAdjuntosEnConsulta.AdjuntosCliente, IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos,
                IncluyeAdjuntosEnConsulta.HistorialClienteDocumentos, IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos, IncluyeAdjuntosEnConsulta.HistorialExpedienteDocumentos};

            // The publicar filters are format strings with {0}/{1} in alias position. The
            // expediente filter requires publicar = 1 on two tables, the client filter on one.
            FiltrosConsultaAdjuntos filter = new FiltrosConsultaAdjuntos()
            {
                filtroTablaRelExpCli = filtroTablaRelExpCli,
                filtroExpPublicado = " AND {0}.publicar = 1 AND {1}.publicar = 1",
                filtroCliPublicado = " AND {0}.publicar = 1",
                filtrarPorActuacion = false,
                filtrarPorExp = false
            };

            // estandarizarCampos is passed through unchanged to the query builder.
            var sql = this.obtenerConsultaSQLAdjuntos(valores, filter, estandarizarCampos: estandarizarCampos);
            // Both branches leave @icodcli in the SQL. SQLBuildPropAdj is also given that name
            // explicitly, so the single parameter added below serves either branch.
            if (tienePropAdj)
                sql = Entidades.propiedadesAdjun.SQLBuildPropAdj(sql, true, "fechadcto", "idAdjunto", "propiedadesAdjun", false, "@icodcli");
            else sql = Entidades.propiedadesAdjun.SQLBuildPropAdjSelect(sql);

            List<Parametro> parametros = new List<Parametro>();
            // icodcli is the only parameter, so every placeholder in the built query must be
            // @icodcli.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Lists every attachment of the company with a derived base file name and its
        /// PropiedadesAdjun columns. The result can be narrowed by the raw SQL conditions in
        /// filtroGlobal.
        /// </summary>
        public DataTable obtenerTodosLosAdjuntos(string instancia, int numEmpresa, string[] filtroGlobal)
        {
            
            var valores = new List<IncluyeAdjuntosEnConsulta>() { IncluyeAdjuntosEnConsulta.Todo };

            // All narrowing flags are false and filtroTablaRelExpCli is empty. No per-client,
            // expediente, actuación, file-type or article restriction is requested.
            FiltrosConsultaAdjuntos filter = new FiltrosConsultaAdjuntos()
            {
                filtroTablaRelExpCli = "",
                filtroExpPublicado = " AND {0}.publicar = 1 AND {1}.publicar = 1",
                filtroCliPublicado = " AND {0}.publicar = 1",
                filtrarPorActuacion = false,
                filtrarPorExp = false,
                filtrarDocPorCliente = false,
                filtrarPorTipoFicheroPerso = false,
                filtrarPorArticulo = false
            };

            // The wrapper below reads adjuntos.nombrecarta, fechadcto, idAdjunto and idTabla from
            // this subquery, so it is built with standardized field names.
            var sql = this.obtenerConsultaSQLAdjuntos(valores, filter, estandarizarCampos: true);


            // fechaHora falls back to the attachment's fechadcto when the property row is missing
            // or its fechaHora is null. The publication column text comes from BuildPublicarWeb.
            var selectPropiedades = string.Format(@", isnull (propiedadesAdjun.fechaHora ,adjuntos.fechadcto) as fechaHora,
								propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
								propiedadesAdjun.color,propiedadesAdjun.enlace,{0}, propiedadesAdjun.creadoporcodsubusu, propiedadesAdjun.creadoporicodcli,
								propiedadesAdjun.tipoRuta ", Entidades.propiedadesAdjun.BuildPublicarWeb("propiedadesAdjun"));

            // The join matches both the id and the source table, so an attachment never picks up
            // properties of a same-numbered row from another table.
            var joinQuery = " LEFT JOIN propiedadesAdjun ON adjuntos.idAdjunto = propiedadesAdjun.idAdjunOrigen and adjuntos.idTabla = propiedadesAdjun.idTablaOrigen";

            // nombreReal keeps the text after the last backslash and then drops everything from
            // the last dot. For example, 'C:\docs\informe.final.pdf' gives 'informe.final.pdf',
            // whose reverse has its first dot at 4, so SUBSTRING from 5 and a second REVERSE yield
            // 'informe.final'. A name with no backslash gives '' because RIGHT takes 0 characters.
            // A name with no dot keeps its full length, up to 999 characters.
            sql = string.Format(@"SELECT adjList.* FROM ( 
					SELECT REVERSE(SUBSTRING(REVERSE(CASE WHEN adjuntos.nombrecarta IS NOT NULL OR adjuntos.nombrecarta <> '' THEN (RIGHT(adjuntos.nombrecarta, CASE WHEN CHARINDEX('\', REVERSE(adjuntos.nombrecarta)) > 0 THEN CHARINDEX('\', REVERSE(adjuntos.nombrecarta)) - 1 ELSE 0 END )) ELSE '' END ),  CHARINDEX('.', REVERSE(CASE WHEN adjuntos.nombrecarta IS NOT NULL OR adjuntos.nombrecarta <> '' THEN (RIGHT(adjuntos.nombrecarta, CASE WHEN CHARINDEX('\', REVERSE(adjuntos.nombrecarta)) > 0 THEN CHARINDEX('\', REVERSE(adjuntos.nombrecarta)) - 1 ELSE 0 END )) ELSE '' END )) + 1, 999)) as [nombreReal]  
					, adjuntos.* 
					{0} 
					from ({1}) as adjuntos 
					{2}) as adjList", selectPropiedades, sql, joinQuery);

            // The conditions are joined with AND into a WHERE on the outer adjList alias, so they
            // must use adjList column names such as nombreReal or fechaHora. An empty array adds
            // no WHERE; a null array throws on Length.
            if (filtroGlobal.Length > 0)
                sql += " WHERE " + string.Join(" AND ", filtroGlobal);
            
            // These parameters carry fixed labels under the names nomCue, nomPrev to nomPrev3,
            // nomFactura and nomProforma. None depends on the arguments, so every call sends the
            // same set.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.String, "nomCue", "Adjunto Cuentas"));
            parametros.Add(new Parametro(DbType.String, "nomPrev", "Adjunto Previas"));
            parametros.Add(new Parametro(DbType.String, "nomPrev1", "Adjunto Previas1"));
            parametros.Add(new Parametro(DbType.String, "nomPrev2", "Adjunto Previas2"));
            parametros.Add(new Parametro(DbType.String, "nomPrev3", "Adjunto Previas3"));
            parametros.Add(new Parametro(DbType.String, "nomFactura", "Adjunto Factura"));
            parametros.Add(new Parametro(DbType.String, "nomProforma", "Adjunto Proforma"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        
        /// <summary>
        /// Returns all attachments of one client, with the client's name, newest fechadcto first.
        /// They come from three sources joined by UNION ALL: cliadjun, cliimage (history
        /// attachments) and clidcto (history documents). History rows look up sactuacion in segcli
        /// by client, date and line.
        /// </summary>
        public DataTable obtenerAdjuntosClientesAndHistorial(string instancia, int numEmpresa, int codCliente)
        {
            
            // Each UNION ALL branch must produce the same number of columns in the same order, so
            // missing values are filled with typed casts. The result takes its column names from
            // the first branch. {0} is the origin column from BuildSQLOrigen; {1}, {3} and {5} are
            // the idTablaOrigen codes; {2} and {4} are literal origin labels.
            var sql = String.Format (@"select snombrecli, T.* from 
					((select C.icodcli,cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, C.fecha as fechadcto, C.linea as lineadcto,  C.descripcion as titulo,
					C.imagen as nombrecarta,C.fechaftp,C.subidoftp, {0},
					cast(null as varchar) as sactuacion, C.titulo2, C.titulo3, C.titulo4, C.ubicacion, C.principal,cast(0 as integer) as icodopor,  cast(0 as integer) as id,C.tipodocumento,C.fase,
					C.campo1, C.campo2, C.campo3, C.campo4, C.clasificacion, 'cliadjun' as tabla, P.tipoRuta
					from cliadjun C
					left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
					where icodcli=@icodcli)

					union all

					(select c.icodcli, c.dfechaactuacion as fechaactuacion, c.lineaactu as linea, c.fecha as fechadcto, c.linea as lineadcto,  c.descripcion as titulo, 
					c.imagen as nombrecarta,c.fechaftp,c.subidoftp,'{2}' as origen,s.sactuacion, c.titulo2, c.titulo3, 
					c.titulo4, ubicacion, c.principal,  cast(0 as integer) as icodopor, cast(0 as integer) as id, c.tipodocumento,c.fase,
					c.campo1, c.campo2, c.campo3, c.campo4, c.clasificacion, 'cliimage' as tabla, P.tipoRuta
					from cliimage c 
					left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {3}
					left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.dfechaactuacion and s.linea=c.lineaactu  
					where c.icodcli=@icodcli)

					union all

					(select c.icodcli, c.fechaactuacion, c.linea, c.fechadcto, c.lineadcto,  c.titulo, c.nombrecarta, c.fechaftp, c.subidoftp, '{4}' as origen, 
					s.sactuacion, c.titulo2, c.titulo3, 
					c.titulo4, cast(null as varchar) as ubicacion, 
					cast(0 as integer) as principal,  cast(0 as integer) as icodopor,cast(0 as integer) as id,c.tipodocumento, c.fase,
					c.campo1, c.campo2, c.campo3, c.campo4, c.clasificacion, 'clidcto' as tabla, P.tipoRuta
					from clidcto c 
					left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {5}
					left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.fechaactuacion and s.linea=c.linea  
					where c.icodcli=@icodcli)) T
					inner join clientes on T.icodcli = clientes.icodcli

					order by fechadcto desc",
            OrigenesAdjuntos.BuildSQLOrigen("C"), ((short)Adjunto.origenAdjuntos.AdjuntoCliente), "Adjunto del Historial", ((short)Adjunto.origenAdjuntos.AdjuntoHistorialCliente),
                "Documento del Historial", ((short)Adjunto.origenAdjuntos.DocumentoHistorialCliente));

            // One @icodcli parameter serves the WHERE of all three branches.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "icodcli", codCliente));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the history images linked to an odontograma through cliimage.idsegodont, newest
        /// first. The inner join to segodont drops images without a matching segodont row. Rows
        /// carry idsegodont and the history origin label.
        /// </summary>
        public DataTable obtenerAdjuntosOdontograma(string instancia, int numEmpresa, int idOdontograma)
        {
            
            var sql = String.Format(@"select c.icodcli, c.dfechaactuacion as fechaactuacion, c.lineaactu as linea, c.fecha as fechadcto, c.linea as lineadcto,  c.descripcion as titulo, 
						c.imagen as nombrecarta,c.fechaftp,c.subidoftp,'{0}' as origen,s.sactuacion, c.titulo2, c.titulo3, 
						c.titulo4, c.ubicacion, c.principal,  cast(0 as integer) as icodopor, cast(0 as integer) as id, tipodocumento,c.fase,
						c.campo1, c.campo2, c.campo3, c.campo4, c.clasificacion, 'cliimage' as tabla, c.idsegodont, P.tipoRuta  
						from cliimage c 
						left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.dfechaactuacion and s.linea=c.lineaactu  
						left join PropiedadesAdjun P on P.idadjunOrigen = c.idAdjun and P.idTablaOrigen = {1}
						inner join segodont on segodont.id = c.idsegodont
						where segodont.idOdontograma = @idOdontograma
						order by fechadcto desc"
           , "Adjunto del Historial", ((short)Adjunto.origenAdjuntos.AdjuntoHistorialCliente));

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

        }

        /// <summary>
        /// Repoints attachments of a proforma to the invoice created from it. The same SET/WHERE
        /// text runs first on expadjun, then on cliadjun. It rewrites origen and the invoice key
        /// columns of every row that still carries the proforma's origin and key.
        /// </summary>
        public void actualizarAdjuntoDeProformaAOtro(string instancia, int numEmpresa, proforma proforma, IFactura factura)
        {
            string serie = "", updateFactura = "", sqlUpdate = "";
            // The old origin code is derived from tipoprof with a jump after 3. tipoprof 3 gives 3
            // + 6 = 9, while tipoprof 4 gives 4 + 7 = 11, so no tipoprof maps to 10.
            int origenAdjuntoEntrada = (int)Adjunto.origenAdjuntos.AdjuntoFactura, tipoProformaposicion = (int)proforma.tipoprof, origenAdjuntoOrigen = tipoProformaposicion + (tipoProformaposicion > 3 ? 7 : 6);
            
            // Only a facturas instance supplies a serie and adds serieor to the SET. For other
            // IFactura types updateFactura stays empty, and @serie is still sent as an empty
            // string.
            if (factura is facturas)
            {
                serie = ((facturas)factura).serie;
                updateFactura = " ,serieor=@serie ";
            }
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "numfactura", factura.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", factura.codsubusu));
            // The old* parameters come from the proforma and identify the rows to move; the new
            // ones come from the invoice.
            parametros.Add(new Parametro(DbType.Int32, "oldyearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "oldnumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "oldsubusufact", proforma.codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "origenfact", origenAdjuntoEntrada));
            parametros.Add(new Parametro(DbType.Int32, "origenfactold", origenAdjuntoOrigen));

            sqlUpdate = "UPDATE expadjun ";
            // Rows are matched on the old origin and the proforma's number, year and sub-user.
            // Once moved, they carry @origenfact, so a repeat call finds nothing more whenever the
            // two origin codes differ.
            var sqlMiddle = " SET origen=@origenfact, numfacturaor=@numfactura,yearfactor=@yearfact,codsubusuor=@subusufact " + updateFactura + "WHERE origen=@origenfactold AND numfacturaor=@oldnumfactura AND yearfactor=@oldyearfact AND codsubusuor=@oldsubusufact ";

            var sql = sqlUpdate + sqlMiddle;
            // Two separate write calls share one parameter list. cliadjun is updated only after
            // the expadjun statement returns.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            sqlUpdate = "UPDATE cliadjun ";
            sql = sqlUpdate + sqlMiddle;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns every image-type attachment in the company from six UNION ALL branches, newest
        /// first. The branches are client attachments, history images and history documents, and
        /// expediente attachments, images and documents. codigo holds icodcli for client rows and
        /// inumexp for expediente rows, with iyear null for clients. The extension list is fixed in
        /// the SQL text.
        /// </summary>
        public DataTable obtenerImagenes(string instancia, int numEmpresa)
        {
            
            // Odd format indexes are idTablaOrigen codes and even ones from {2} are origin labels;
            // {0} is the BuildSQLOrigen column. The inner joins to clientes and expedien drop rows
            // whose owner record is missing. nombreficha is the client name or the expediente
            // description.
            var sql = String.Format("select * from (	   "
                + @"	(select clientes.snombrecli as nombreficha, C.icodcli as codigo, null as iyear, cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, C.fecha as fechadcto, C.linea as lineadcto,  C.descripcion as titulo,
					C.imagen as nombrecarta,C.fechaftp,C.subidoftp, {0},
					cast(null as varchar) as sactuacion, C.titulo2, C.titulo3, C.titulo4, C.ubicacion,C.tipodocumento, C.fase,
					C.campo1, C.campo2, C.campo3, C.campo4, C.clasificacion, 'cliadjun' as tabla, P.tipoRuta
					from cliadjun C
					left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
					inner join clientes on C.icodcli = clientes.icodcli
					)

					union all

					(select clientes.snombrecli as nombreficha, c.icodcli as codigo, null as iyear, c.dfechaactuacion as fechaactuacion, c.lineaactu as linea, c.fecha as fechadcto, c.linea as lineadcto,  c.descripcion as titulo, 
					c.imagen as nombrecarta,C.fechaftp,C.subidoftp,'{2}' as origen,s.sactuacion, c.titulo2, c.titulo3, 
					c.titulo4, C.ubicacion, C.tipodocumento, c.fase,
					c.campo1, c.campo2, c.campo3, c.campo4, c.clasificacion, 'cliimage' as tabla, P.tipoRuta  
					from cliimage c 
					left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {3}
					left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.dfechaactuacion and s.linea=c.lineaactu
					inner join clientes on c.icodcli = clientes.icodcli)

					union all

					(select clientes.snombrecli as nombreficha, c.icodcli as codigo, null as iyear, c.fechaactuacion, c.linea, c.fechadcto, c.lineadcto,  c.titulo, c.nombrecarta, C.fechaftp, C.subidoftp, '{4}' as origen, 
					s.sactuacion, c.titulo2, c.titulo3, c.titulo4, cast(null as varchar) as ubicacion, 
					c.tipodocumento, c.fase, c.campo1, c.campo2, c.campo3, c.campo4, c.clasificacion, 'clidcto' as tabla, P.tipoRuta    
					from clidcto c 
					left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {5}
					left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.fechaactuacion and s.linea=c.linea
					inner join clientes on c.icodcli = clientes.icodcli)
					
					union all

					(select expedien.descripcion as nombreficha, e.inumexp as codigo, e.iyear, cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, e.fecha as fechadcto, e.linea as lineadcto, 
					e.descripcion as titulo, e.imagen as nombrecarta,e.fechaftp,e.subidoftp,'{6}' as origen, cast(null as varchar) as sactuacion, e.titulo2, e.titulo3, e.titulo4, e.ubicacion,
					e.tipodocumento, e.fase, e.campo1, e.campo2, e.campo3, e.campo4, e.clasificacion, 'expadjun' as tabla, P.tipoRuta
					from expadjun e
					left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {7}
					inner join expedien on e.inumexp = expedien.inumexp and e.iyear = expedien.iyear) 

					union all 

					(select expedien.descripcion as nombreficha, e.inumexp as codigo, e.iyear, e.dfechaactuacion as fechaactuacion, e.lineaactu as linea, e.fecha as fechadcto, e.linea as lineadcto,  
					e.descripcion as titulo, e.imagen as nombrecarta,e.fechaftp,e.subidoftp,'{8}' as origen,s.sactuacion, e.titulo2, 
					e.titulo3, e.titulo4,  e.ubicacion,
					e.tipodocumento, e.fase, e.campo1, e.campo2, e.campo3, e.campo4, e.clasificacion, 'expimage' as tabla, P.tipoRuta 
					from expimage e 
					left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {9}
					left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and s.dfechaact=e.dfechaactuacion and s.linea=e.lineaactu
					inner join expedien on e.inumexp = expedien.inumexp and e.iyear = expedien.iyear) 

					union all

					(select expedien.descripcion as nombreficha, e.inumexp as codigo, e.iyear, e.fechaactuacion, e.linea, e.fechadcto, e.lineadcto, 
					e.titulo, e.nombrecarta, e.fechaftp, e.subidoftp, '{10}' as origen, s.sactuacion, e.titulo2, e.titulo3, e.titulo4, cast(null as varchar) as ubicacion,
					e.tipodocumento, e.fase, e.campo1, e.campo2, e.campo3, e.campo4, e.clasificacion, 'expedcto' as tabla, P.tipoRuta
					from expedcto e 
					left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {11}
					left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and  s.dfechaact=e.fechaactuacion and s.linea=e.linea
					inner join expedien on e.inumexp = expedien.inumexp and e.iyear = expedien.iyear) ) T
					where nombrecarta like '%.jpg' OR nombrecarta like '%.jpe' OR nombrecarta like '%.jfif' OR nombrecarta like '%.jpeg'
					 OR nombrecarta like '%.png' OR nombrecarta like '%.gif' OR nombrecarta like '%.ico' OR nombrecarta like '%.bmp'
					 OR nombrecarta like '%.dib' OR nombrecarta like '%.tif' OR nombrecarta like '%.tiff' OR nombrecarta like '%.exif'
					 OR nombrecarta like '%.wmf' OR nombrecarta like '%.emf'

					order by fechadcto desc",
           OrigenesAdjuntos.BuildSQLOrigen("C"), ((short)Adjunto.origenAdjuntos.AdjuntoCliente), "Adjunto del Historial", ((short)Adjunto.origenAdjuntos.AdjuntoHistorialCliente),
               "Documento del Historial", ((short)Adjunto.origenAdjuntos.DocumentoHistorialCliente), "Adjunto", ((short)Adjunto.origenAdjuntos.AdjuntoExpediente),
               "Adjunto del Historial", ((short)Adjunto.origenAdjuntos.AdjuntoHistorialExpediente), "Documento del Historial",
               ((short)Adjunto.origenAdjuntos.DocumentoHistorialExpediente));

            // The query has no placeholders, so no parameter list is passed.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Returns one row per client that has a principal cliadjun entry with a non-empty imagen.
        /// Several principal rows collapse through MIN, which keeps the alphabetically smallest
        /// name. The two MIN aggregates are computed independently of each other.
        /// </summary>
        public DataTable obtenerAdjuntosPrincipalesCliente(string instancia, int numEmpresa)
        {
            
            var sql = String.Format(@"SELECT C.icodcli,MIN(C.imagen) as imagen, MIN(P.tipoRuta) as tipoRuta
							   FROM cliadjun C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
							   WHERE C.principal = 1 AND ISNULL(C.Imagen,'') <> ''
							   GROUP BY C.icodcli", ((short)Adjunto.origenAdjuntos.AdjuntoCliente));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Returns the name and tipoRuta of a client's principal image, or null when no principal
        /// row ends in one of the image formats. The query has no ORDER BY, so with several matches
        /// the first row returned by the server is used.
        /// </summary>
        public  Tuple<string,propiedadesAdjun.ETipoRuta> obtenerAdjuntoImagenPrincipalCliente(string instancia, int numEmpresa, int icodcli)
        {
            List<Parametro> parametros;
            DataTable datos;
            
            // The text ends in "AND (" so the loop can append suffix conditions joined by OR.
            var sql = String.Format(@"SELECT C.imagen,P.tipoRuta
							   FROM cliadjun C
							   left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
							   WHERE C.principal = 1 AND ISNULL(C.Imagen,'') <> '' AND C.icodcli=@icodcli AND (", ((short)Adjunto.origenAdjuntos.AdjuntoCliente));
          
            foreach (var formato in ServicioAdjuntos.ServicioAdjuntos.FORMATOS_IMAGENES)
            {
                // With formats "a" and "b" the loop appends " C.imagen like '%a' OR C.imagen like
                // '%b' OR". The trim and the closing parenthesis below turn this into a complete
                // OR group.
                sql += " C.imagen like '%" + formato + "' OR";
            }

            // Removes the trailing " OR" (3 characters). This relies on FORMATOS_IMAGENES having
            // at least one entry.
            sql = sql.Substring(0, sql.Length - 3);

            sql += ")";
            parametros = new List<Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (datos.Rows.Count > 0)
            {
                string nombreImagen = datos.Rows[0].Field<string>(0);
                // tipoRuta comes from the left join and may be null. Its conversion is left to
                // tipoRutaFromDataRow.
                propiedadesAdjun.ETipoRuta tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(datos.Rows[0]);
                return new Tuple<string,Entidades.propiedadesAdjun.ETipoRuta>(nombreImagen, tipoRuta);
            }
            else return null;
        }

        /// <summary>
        /// Returns all of a client's cliadjun entries whose imagen ends in an image format,
        /// principal or not. Rows carry renamed columns and a fixed 'CliAdjun.' origin.
        /// </summary>
        public DataTable obtenerAdjuntosImagnesCliente(string instancia, int numEmpresa, int icodcli)
        {
            List<Parametro> parametros;
            DataTable datos;
            
            var sql = String.Format(@"SELECT C.icodcli, C.fecha, C.linea as Linea2, C.descripcion as titulo, C.imagen as nombre, 'CliAdjun.' as origen, C.idAdjun as idadjunto,
								P.tipoRuta
							   FROM cliadjun C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
							   WHERE ISNULL(C.Imagen,'') <> '' AND C.icodcli=@icodcli AND (", ((short)Adjunto.origenAdjuntos.AdjuntoCliente));
            
            // Builds the same suffix OR group as obtenerAdjuntoImagenPrincipalCliente, with the
            // same trailing-" OR" trim.
            foreach (var formato in ServicioAdjuntos.ServicioAdjuntos.FORMATOS_IMAGENES)
            {
                sql += " C.imagen like '%" + formato + "' OR";
            }

            sql = sql.Substring(0, sql.Length - 3);

            sql += ")";
            parametros = new List<Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return datos;
        }
    }
}
