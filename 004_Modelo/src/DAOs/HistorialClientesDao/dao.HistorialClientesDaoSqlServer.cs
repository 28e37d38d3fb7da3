/*
 * Reads and updates client activity records, each identified by client code, activity date and
 * line number, plus the mails, documents, attachments, links, billing marks and attendance rows
 * tied to them. Every method builds a fixed SQL string and a list of typed parameters, picks a
 * connection and passes both to FactoriaConexionSqlServer for a read or a write. Mail and internal
 * messages are read through the instance's common-table connection, while everything else goes to
 * the per-company connection chosen by instancia and numEmpresa. The methods share no state, so
 * they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Modelo.DAOs.Factorias;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {
        public bool tieneSegclider(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Counts segclider rows for this activity that already carry follow-on data: a mutua
            // control id greater than zero (a null id counts as zero), or at least one linked row
            // in lineprevsegclider, cuenclisegclider or movstock.
            const string SELECT = @"select count(segclider.id) as numconceptos
				from segclider
				where segclider.icodcli = @icodcli and segclider.dfechaact = @dfechaact and segclider.linea = @linea and (
					(isnull(segclider.idcontrolmutua,0) > 0)
					or ((select count(lineprevsegclider.id) from lineprevsegclider where lineprevsegclider.idsegclider = segclider.id) > 0)
					or ((select count(cuenclisegclider.id) from cuenclisegclider where cuenclisegclider.idsegclider = segclider.id) > 0)
					or ((select count(movstock.idsegclider) from movstock where movstock.idsegclider = segclider.id) > 0)
				)";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
            // COUNT without GROUP BY always yields exactly one row, so Rows[0] exists even when
            // nothing matches; the result is true only when the count is at least 1.
            return (Convert.ToInt32(result.Rows[0]["numconceptos"]) > 0);
        }

        public bool tieneSegcliAsociadoCuencli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // The inner join succeeds only when the activity's facturado and fechacuentas point at
            // an existing cuencli row (cuencli.linea and cuencli.dfecha), so a true result means
            // its billing reference resolves to a real account line.
            const string SELECT = @"select count(segcli.icodcli) as numreg from segcli  inner join cuencli on cuencli.icodcli=segcli.icodcli 
                                        and cuencli.linea=segcli.facturado and cuencli.dfecha=segcli.fechacuentas 
                                        where segcli.icodcli = @icodcli and segcli.linea = @linea and segcli.dfechaact = @dfechaact";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
            return (Convert.ToInt32(result.Rows[0]["numreg"]) > 0);
        }

        public bool EsSegcliRelCuencli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Checks the segcli_cuencli link table; the parameter names carry the "seg" suffix
            // because the query refers to them as @icodcliseg, @dfechaactseg and @lineaseg, and
            // the names must match.
            const string SELECT = @" select count(id) as numreg  from segcli_cuencli " +
                                      " where icodcli_segcli = @icodcliseg and dfechaact_segcli = @dfechaactseg and linea_segcli = @lineaseg";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcliseg", icodcli));
            p.Add(new Parametro(DbType.DateTime, "dfechaactseg", dfechaact));
            p.Add(new Parametro(DbType.Int32, "lineaseg", linea));

            DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
            return (Convert.ToInt32(result.Rows[0]["numreg"]) > 0);
        }

        public DataTable obtenerIdsCorreos(string instancia, int numEmpresa, int icodcli)
        {
            // Joins two mail sources with UNION, which drops duplicate rows: associated mail rows
            // get tipo 0 and emailer rows get tipo 1, with columns aliased to dfechaact, linea and
            // icodcli so both halves line up. Only the emailer half excludes rows whose fechaseg
            // is null.
            const string SELECT =
                                "(SELECT M.id as id, 0 as tipo, A.fechaseg as dfechaact, A.lineaseg as linea, A.dcto as icodcli "
                                + "FROM mail M JOIN mailasociacion A ON M.id = A.idmail "
                                + "WHERE A.origen = 5 AND A.usuario = @usuario AND A.dcto = @dcto ) "
                                + "UNION (SELECT id as id, 1 as tipo, fechaseg as dfechaact, lineaseg as linea, dcto as icodcli "
                                + "FROM mailemailer WHERE origen = 5 AND usuario = @usuario AND dcto = @dcto  AND fechaseg IS NOT NULL) ";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));
            // The usuario column is matched against numEmpresa, not against a user id.
            p.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));

            //El correo está siempre en el instancia: comun.
            //Info en Configuracion.ObtenerConfiguracion.getConexionTablaComun
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT, p);
        }

        public DataTable ObtenerIdsMensajesInternos(string instancia, int numEmpresa, int icodcli)
        {
            // Same shape as the tipo 0 half of obtenerIdsCorreos, restricted further by the mail's
            // own origen column and without the emailer source.
            const string FORMATO_SELECT = @"SELECT M.id as id, 0 as tipo, A.fechaseg as dfechaact, A.lineaseg as linea, A.dcto as icodcli
				FROM mail M
				JOIN mailasociacion A ON M.id = A.idmail
				WHERE A.origen = 5 AND A.usuario = @usuario AND A.dcto = @dcto AND M.origen = {0}";

            // The placeholder is filled with the constant 100 before execution, so the final SQL
            // contains a literal number and no caller input.
            string SELECT = string.Format(FORMATO_SELECT, 100);

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));
            p.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));

            //El mensaje está siempre en el instancia: comun.
            //Info en Configuracion.ObtenerConfiguracion.getConexionTablaComun
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT, p);
        }

        public DataTable obtenerIdsGoogleDocs(string instancia, int numEmpresa, int icodcli)
        {
            // Returns only id, dfechaact and linea, filtered by dcto and origen 5, and uses the
            // company connection, unlike the mail queries.
            string SELECT = "SELECT id as id, dfechaact, linea FROM googledocs "
                            + "WHERE origen = 5 "
                            + "AND dcto = @dcto ";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public DataTable obtenerIdsSkydriveDocs(string instancia, int numEmpresa, int icodcli)
        {
            // Same query and column set as obtenerIdsGoogleDocs, run against skydrivedocs.
            string SELECT = "SELECT id as id, dfechaact, linea FROM skydrivedocs "
                            + "WHERE origen = 5 "
                            + "AND dcto = @dcto ";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public DataTable obtenerIdsDocumentos(string instancia, int numEmpresa, int icodcli)
        {
            // UNION ALL keeps duplicates from both tables. clidcto supplies lineadcto as id, while
            // docs supplies icodcli itself as id, and docs rows with a null linea are left out
            // because they cannot be tied to an activity line.
            const string SELECT = "SELECT lineadcto as id, fechaactuacion as dfechaact, linea, icodcli FROM clidcto WHERE icodcli = @dcto " +
                                        " union all  select icodcli as id, fecha as dfechaact, linea, icodcli from docs " +
                                        " where icodcli = @dcto and linea is not null";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public DataTable obtenerIdsAdjuntos(string instancia, int numEmpresa, int icodcli)
        {
            // Renames cliimage columns (linea to id, lineaactu to linea) so callers get the same
            // id, dfechaact, linea, icodcli columns as the other obtenerIds methods.
            const string SELECT = "SELECT linea as id, dfechaactuacion as dfechaact, lineaactu as linea, icodcli FROM cliimage WHERE icodcli = @dcto ";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public DataTable obtenerIdsLinks(string instancia, int numEmpresa, int icodcli)
        {
            // Same renaming for clilink: linealink becomes id and lineaactuacion becomes linea.
            const string SELECT = "SELECT linealink as id, dfechaactuacion as dfechaact, lineaactuacion as linea, icodcli FROM clilink WHERE icodcli = @dcto ";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public DataTable obtenerCorreosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Lists the mails for one activity from both sources. adjuntos counts attachments
            // whose oculto is 0 or null, and emailer is 0 or 1 to show the source. The emailer
            // half fills marca with 0 and origen with null so its columns match the first half for
            // the UNION.
            const string SELECT = "(SELECT "
                                    + "(select count(id) from adjuntos where adjuntos.id = M2.id and (oculto = 0 OR oculto IS NULL)) as adjuntos, M2.id as id, 0 as emailer, M2.leido, "
                                    + "M2.remitente,M2.tipo,M2.prioridad,M2.destinatario,M2.asunto,M2.fechadescarga as fecha,M2.marca, M2.origen "
                                    + "FROM mailasociacion M1 JOIN mail M2 ON M1.idmail = M2.id "
                                    + "WHERE M1.origen = 5 AND M1.usuario = @usuario AND M1.dcto = @dcto AND M1.fechaseg = @fechaseg AND M1.lineaseg = @lineaseg) "
                                    + "UNION ("
                                    + "SELECT (select count(id) from adjuntosemailer where adjuntosemailer.id = mailemailer.id and (oculto = 0 OR oculto IS NULL)) as adjuntos, id as id, 1 as emailer, leido, "
                                    + "remitente,tipo,prioridad,destinatario,asunto,fechadescarga as fecha,0 as marca, null as origen "
                                    + "FROM mailemailer "
                                    + "WHERE origen = 5 AND usuario = @usuario AND dcto = @dcto AND fechaseg = @fechaseg AND lineaseg = @lineaseg) ";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "dcto", icodcli));
            p.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            p.Add(new Parametro(DbType.DateTime, "fechaseg", dfechaact));
            p.Add(new Parametro(DbType.Int32, "lineaseg", linea));

            //El correo está siempre en el instancia: comun.
            //Info en Configuracion.ObtenerConfiguracion.getConexionTablaComun
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT, p);
        }

        /// <summary>
        /// Looks up the activity through buscar and treats only publicar equal to 1 as visible; any
        /// other value returns false.
        /// </summary>
        public bool visibleWeb(string instancia, int numEmpresa, int icodcli, DateTime fechaActuacion, int linea)
        {
            segcli s = buscar(instancia, numEmpresa, icodcli, fechaActuacion, linea, true);
            return (s.publicar == 1 ? true : false);
        }

        public void descartarAviso(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int lineaact)
        {
            // Clears both alarmaven and indexalven for a single activity key; if no row matches,
            // nothing changes and no error is raised here.
            const string SELECT = "UPDATE segcli SET alarmaven = 0,indexalven = 0 WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", lineaact));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        /// <summary>
        /// Generic over a DataTable subtype so callers can receive a typed table; T needs a
        /// parameterless constructor to meet the constraint of the typed read call.
        /// </summary>
        internal T obtenerPictogramas<T>(string instancia, int numEmpresa, int icodcli) where T : DataTable, new()
        {
            T lo;
            lo = null;

            // Rows come ordered by date and then line, so callers get the activities in
            // chronological order.
            const string SELECT = "SELECT dfechanotificacion, icodcli, dfechaact, linea, sactuacion, notas, tipoactu, subusu, horainiact, horafinact FROM segcli "
                                + "WHERE icodcli = @icodcli AND tipo LIKE @tipo "
                                + " ORDER BY dfechaact, linea";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // LIKE is given a value with no wildcard characters, so it matches tipo against the
            // literal text Pictograma.
            p.Add(new Parametro(DbType.String, "tipo", "Pictograma"));

            try
            {
                lo = FactoriaConexionSqlServer.ejecutarConsultaLectura<T>(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p, null);
            }
            catch (Exception e) { LogManager.RecordError(e.ToString()); }


            return lo;
        }



        public void marcarActuacionClienteRecordada(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Sets acturecordada to 1 for one activity key; calling it again on the same activity
            // leaves the same value.
            const string SELECT = "UPDATE segcli SET acturecordada = 1 WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }


        public System.Data.DataTable obtenerListaActuacionesPendientesFacturar(string instancia, int numEmpresa, int icodcli)
        {
            // Selects billable activities still pending: facturable non-zero (null counts as
            // zero), facturado -1 or null, and no mutua control or prevcobros id. Selec is a
            // constant 1 column, and the LEFT JOIN keeps activities with no matching subusu,
            // leaving susuario null.
            string sel = " select 1 as Selec,icodcli,dfechaact,linea,sactuacion,tiempo,subusu,precio,unidad,importe, "
                 + " fechacuentas,facturado,numfactura,subusufact,yearfact,serie,origenfact, "
                 + " subusu.nombre as susuario, acturealizada "
                 + " from segcli "
                 + " LEFT JOIN subusu ON segcli.subusu = subusu.icodsubusu "
                 + " where isnull(facturable,0)<>0 and (facturado=-1 or facturado is null) "
                 + " and ISNULL(idcontrolmutua,0)=0 and ISNULL(idprevcobros,0)=0 "
                 + " and icodcli=@icodcli";

            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                   ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sel, p);
        }

        /// <summary>
        /// Both branches clear the invoice reference fields. Only when conceptoEliminado is true
        /// are facturado set back to '-1' and fechacuentas cleared, which makes the activity match
        /// the pending filter of obtenerListaActuacionesPendientesFacturar again.
        /// </summary>
        public void quitarMarcaFacturado(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool conceptoEliminado)
        {
            string SELECT;
            if (conceptoEliminado)
            {
                SELECT = " update segcli set origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null, "
                + " facturado='-1',fechacuentas=null "
                + " where icodcli=@icodcli and dfechaact=@dfechaact and linea=@linea";
            }
            else
            {
                SELECT = " update segcli set origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null "
                + " where icodcli=@icodcli and dfechaact=@dfechaact and linea=@linea ";
            }
            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public void actualizarSeguimientoDeProformaAOtro(string instancia, int numEmpresa, proforma proforma, IFactura factura)
        {
            // serie stays empty and agregarcampo stays blank unless the target is a facturas, so
            // only real invoices write the serie column; the @serie parameter is still added
            // either way.
            string serie = "";
            string agregarcampo = "";
            string SELECT = "";
            string WHERE = "";
            string origenFact = "";
            string origenFactOld = "";
            if (factura is facturas)
            {
                serie = ((facturas)factura).serie;
                agregarcampo = " ,serie=@serie ";
                origenFact = "O";
            }
            else
            {
                // When the target is not a facturas it is cast to proforma, so any other IFactura
                // type would fail here. tipoprof 3 gives origen "A" and any other value gives "E".
                if (((proforma)factura).tipoprof == 3)
                {
                    origenFact = "A";
                }
                else
                {
                    origenFact = "E";
                }
            }
            // The origin code currently stored on the rows comes from the source proforma's
            // tipoprof, turned into a ClaseCuenta and passed to
            // ServicioFacturacion.obtenerOrigenFact; it forms part of the match below.
            origenFactOld = ServicioFacturacion.obtenerOrigenFact((ClaseCuenta)proforma.tipoprof);
            List<Parametro> p = new List<Parametro>();
            p.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
            p.Add(new Parametro(DbType.Int32, "numfactura", factura.inumfactura));
            p.Add(new Parametro(DbType.Int32, "subusufact", factura.codsubusu));
            p.Add(new Parametro(DbType.Int32, "oldyearfact", proforma.yearfact));
            p.Add(new Parametro(DbType.Int32, "oldnumfactura", proforma.inumfactura));
            p.Add(new Parametro(DbType.Int32, "oldsubusufact", proforma.codsubusu));
            p.Add(new Parametro(DbType.String, "serie", serie));
            p.Add(new Parametro(DbType.String, "origenfact", origenFact));
            p.Add(new Parametro(DbType.String, "origenfactold", origenFactOld));

            // Despite the names, SELECT holds the UPDATE target and WHERE holds both the SET
            // clause and the WHERE clause, so the same text can be reused for a second table.
            SELECT = "UPDATE segcli ";
            // Moves every row still pointing at the old proforma (old origin, number, year and
            // subusu) to the new document's origin, number, year and subusu. A row missing any of
            // the four old values is left alone.
            WHERE = " SET origenfact=@origenfact, numfactura=@numfactura,yearfact=@yearfact,subusufact=@subusufact " + agregarcampo
                + "WHERE origenfact=@origenfactold AND numfactura=@oldnumfactura AND yearfact=@oldyearfact AND subusufact=@oldsubusufact ";
            string SELECTWHERE = SELECT + WHERE;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECTWHERE, p);
            // The same SET and WHERE, with the same parameter list, are run again against segexp,
            // so both tables end up with the same reference. The two updates are separate calls.
            SELECT = "UPDATE segexp ";

            SELECTWHERE = SELECT + WHERE;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECTWHERE, p);
        }

        

        public void crearControlAsistencia(string instancia, int numEmpresa,
                     int inumexp, int iyear, int? linea, string campo, DateTime dfechaact, int icodcli, string estado)
        {
            // Inserts one attendance row. A null linea or campo is passed through as a parameter
            // value and stored as null.
            string SELECT = "insert into ControlAsistencia (inumexp, iyear, dfechaact, linea, icodcli, estado, campo) values (@inumexp, @iyear, @dfechaact, @linea, @icodcli, @estado, @campo)";
            List<Parametro> p = new List<Parametro>();

            p.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            p.Add(new Parametro(DbType.Int32, "iyear", iyear));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.String, "estado", estado));
            p.Add(new Parametro(DbType.String, "campo", campo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public void actualizarControlAsistencia(string instancia, int numEmpresa,
                     int inumexp, int iyear, int? linea, string campo, DateTime dfechaact, int icodcli, string estado)
        {
            // Only estado changes. linea and campo are matched in a null-aware way, because plain
            // equality never matches NULL in SQL: a null argument matches only rows whose column
            // is also null.
            string SELECT = @"update ControlAsistencia set estado = @estado
										where inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND (linea = @linea OR (@linea IS NULL AND linea IS NULL)) 
										AND icodcli = @icodcli AND  (campo = @campo OR (@campo IS NULL AND campo IS NULL))  ";
            List<Parametro> p = new List<Parametro>();

            p.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            p.Add(new Parametro(DbType.Int32, "iyear", iyear));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.String, "estado", estado));
            p.Add(new Parametro(DbType.String, "campo", campo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }

        public void borrarControlAsistencia(string instancia, int numEmpresa,
                      int inumexp, int iyear, int? linea, string campo, DateTime dfechaact, int icodcli)
        {
            // Uses the same null-aware key as actualizarControlAsistencia and needs no estado, so
            // every row with that key is deleted.
            string SELECT = @"delete from ControlAsistencia 
										where inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND (linea = @linea OR (@linea IS NULL AND linea IS NULL)) 
										AND icodcli = @icodcli AND (campo = @campo OR (@campo IS NULL AND campo IS NULL))  ";

            List<Parametro> p = new List<Parametro>();

            p.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            p.Add(new Parametro(DbType.Int32, "iyear", iyear));
            p.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            p.Add(new Parametro(DbType.Int32, "linea", linea));
            p.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            p.Add(new Parametro(DbType.String, "campo", campo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SELECT, p);
        }
    }
}
