/*
 * Reads, deletes and updates link records in SQL Server for four areas: case files (expedientes),
 * clients, and the historical links of each. The historical links add an action date and an action
 * line to their key. Links form a tree: idPadre points to the direct parent folder, and
 * idraizPadre points to the root of the tree. The delete-by-parent methods follow the first of
 * these, and the sincronizar updates follow the second. Each method builds a parameterised SQL
 * string and a list of Parametro values, resolves the connection for instancia and numEmpresa
 * through ObtenerConfiguracion.getConexionEmpresa, and passes both to FactoriaConexionSqlServer
 * for one read or write. The class holds no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Modelo.DAOs.LinksDao
{
    /// <summary>
    /// Works on four tables: exppralLink for case files, cliprallink for clients, expLink for
    /// historical case-file links and clilink for historical client links. The methods for each
    /// table follow the same pattern, so comparing a method with its counterparts shows which key
    /// columns each table adds.
    /// </summary>
    public class LinksDaoSqlServer
    {
        /***********************************  EXPEDIENTES **************************************************/
        public DataTable obtenerLinksCarpetaExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Returns, in one table, the folder links stored directly on the case file
            // (exppralLink) and the folder links attached to its history entries (expLink). The
            // first branch fills fechaactuacion with a null datetime, linea with 0 and sactuacion
            // with a null varchar, so both UNION branches line up column by column. A column added
            // to one branch must go in the same position in the other. Both branches filter
            // beslinkcarpeta=1, so tipoLink is always 'Link Carpeta'. UNION rather than UNION ALL
            // removes rows that are identical in every selected column.
            string sqlquery = "select l.inumexp,l.iyear, cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link' as origen," +
                    "cast(null as varchar) as sactuacion,tipodocumento,l.fase ,(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else '' end) as tipoLink," +
                    " l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre from exppralLink L where l.inumexp=@inumexp and l.iyear=@iyear and l.beslinkcarpeta=1 union" +
                    " select l.inumexp,l.iyear, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,s.sactuacion,tipodocumento,l.fase ,(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else '' end) as tipoLink," +
                    " l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre  from expLink L left join segexp s on l.inumexp=s.inumexp and l.iyear=s.iyear and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion where l.inumexp=@inumexp and l.iyear=@iyear and l.beslinkcarpeta=1";

            // Each Parametro name is the matching SQL placeholder without its '@'. Here that means
            // inumexp for @inumexp and iyear for @iyear.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            // The LEFT JOIN to segexp matches on case number, year, action date and line. It fills
            // sactuacion when a matching history entry exists and leaves it null otherwise, so a
            // history link is still returned when its entry is missing.
            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // Returns null instead of an empty table when nothing matches, so callers must check
            // for null before reading rows.
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Returns only the folder links stored directly on the case file. The columns match the
        /// first branch of obtenerLinksCarpetaExpedientes, including the null fechaactuacion, the
        /// zero linea and the null sactuacion. The CASE falls back to 'Link Web' here, but because
        /// of the beslinkcarpeta=1 filter every row still reads 'Link Carpeta'.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloExp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sqlquery = "select l.inumexp,l.iyear, cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link' as origen," +
                    "cast(null as varchar) as sactuacion,tipodocumento,l.fase, (case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink," +
                    " l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre from exppralLink L where l.inumexp=@inumexp and l.iyear=@iyear and l.beslinkcarpeta=1 ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Deletes the case-file links whose idPadre is in idPadreAborrar. When borrarCarpetaPadre
        /// is true it also deletes the link whose id equals id. Only rows with the given inumexp
        /// and iyear are affected. Only direct children listed through idPadre are removed, not
        /// deeper levels. The list needs at least one entry, because the IN list is built only from
        /// it.
        /// </summary>
        public void borrarLinksExpPorIdPadre(string instancia, int numEmpresa, int inumexp, int iyear, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre)
        {
            List<Parametro> parametros = new List<Parametro>();

            // Creates one named placeholder per parent id, so the values are sent as parameters
            // instead of being written into the SQL text. For idPadreAborrar = ["5","9"] this
            // produces @idPadre0 and @idPadre1 with values "5" and "9". Both are declared
            // DbType.Int32 even though the list holds strings.
            List<string> nombresIds = new List<string>();
            for (int i = 0; i < idPadreAborrar.Count; i++)
            {
                nombresIds.Add("@idPadre" + i);
                parametros.Add(new Parametro(DbType.Int32, "idPadre" + i, idPadreAborrar[i]));
            }
            // Joins the placeholder names with commas. In the example ids becomes
            // "@idPadre0,@idPadre1" and is inserted into the IN clause below.
            string ids = string.Join(",", nombresIds.ToArray());
            string query = "delete from exppralLink where inumexp=@inumexp and iyear=@iyear ";
            // With borrarCarpetaPadre, the OR adds the parent folder row itself (id=@id) to the
            // children being deleted. Without it, the id argument is not used and no @id parameter
            // is added.
            if (borrarCarpetaPadre)
            {
                query += " and ((idPadre in (" + ids + ")) or (id=@id))";
                parametros.Add(new Parametro(DbType.Int32, "id", id));
            }
            else
                query += " and (idPadre in (" + ids + "))";
            // inumexp and iyear are added after the branch because both versions of the WHERE
            // clause need them.
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Deletes a single exppralLink row. The row must match the given case number and year as
        /// well as the id, so an id that belongs to another case file deletes nothing.
        /// </summary>
        public void borrarLinksExpPorId(string instancia, int numEmpresa, int inumexp, int iyear, int id)
        {
            string sqlquery = "delete from exppralLink where inumexp=@inumexp and iyear=@iyear and id=@id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros);
        }

        /// <summary>
        /// Returns the case file's top-level folder links that are marked for synchronisation:
        /// beslinkcarpeta=1, idPadre null and sincronizar=1. Child links are not included; they sit
        /// under these rows through idPadre.
        /// </summary>
        public DataTable obtenerLinksSincronizarExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sqlquery = "select id,idPadre,nombreLink,inumexp,iyear,fechalink,titulo,fase,tipodocumento from expprallink where inumexp=@inumexp and iyear=@iyear and beslinkcarpeta=1 and idPadre is null " +
                              "and sincronizar=1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Finds a case-file link with exactly this nombrelink and an id of idInicio or higher, and
        /// returns its id. It returns -1 when no such link exists. The query has no ORDER BY, so
        /// when several rows match, the id of the first row the server returns is used.
        /// </summary>
        public int obtenerPadreLinkExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int idInicio, string snombrelink)
        {
            string sqlquery = "select id from exppralLink where inumexp=@inumexp and iyear=@iyear and nombrelink=@nombrelink and id>=@id";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "id", idInicio));
            parametros.Add(new Parametro(DbType.String, "nombrelink", snombrelink));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // The unboxing cast expects the id column to come back as a 32-bit integer. Any other
            // stored type throws InvalidCastException here.
            if (dataTable.Rows.Count > 0)
                return (int)dataTable.Rows[0]["id"];
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Sets sincronizar for a whole link tree at once: the root row plus every row whose
        /// idraizpadre points to that root.
        /// </summary>
        public void actualizarCampoSincronizarExp(string instancia, int numEmpresa, expprallink link)
        {
            string consulta = "UPDATE expprallink SET sincronizar = @sincronizar WHERE inumexp = @inumexp AND iyear = @iyear and ((idraizpadre= @idraizpadre) or (id = @id))  ";
            // A link with idraizpadre set belongs to that root's tree. A link without one is
            // treated as the root itself. Example: link 12 with idraizpadre 3 updates row 3 and
            // every row with idraizpadre=3, including row 12. Link 12 with a null idraizpadre
            // updates row 12 and every row with idraizpadre=12.
            int? idraizpadre;
            if (link.idraizpadre != null)
                idraizpadre = link.idraizpadre;
            else
                idraizpadre = link.id;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", link.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", link.iyear));
            // sincronizar is sent as DbType.Int16. The same applies to every write in this class
            // that sets that column.
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            // The root id is bound to both @idraizpadre and @id, so the id column is compared with
            // the root, not with link.id. Only inumexp and iyear limit the update beyond that.
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", idraizpadre));
            parametros.Add(new Parametro(DbType.Int32, "id", idraizpadre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Loads one case-file link by id and maps the whole row (select *) through
        /// expprallink.FromDataRow. Returns null when the id does not exist. The filter uses the id
        /// alone, with no check on the case file.
        /// </summary>
        public expprallink buscarLinkExpPorId(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            string consulta = "select * from exppralLink where id = @id ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                DataRow row = tabla.Rows[0];
                expprallink link = expprallink.FromDataRow(row);
                return link;
            }

            return null;
        }

        public void actualizarLinkExp(string instancia, int numEmpresa, expprallink link)
        {
            string consulta = "UPDATE expprallink SET sincronizar = @sincronizar, titulo = @tituloLink, nombreLink = @nombreLink WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", link.id));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.String, "tituloLink", link.titulo));
            parametros.Add(new Parametro(DbType.String, "nombreLink", link.nombreLink));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }



        /***********************************  CLIENTES **************************************************/
        public DataTable obtenerLinksCarpetaClientes(string instancia, int numEmpresa, int icodcli)
        {
            // Client version of obtenerLinksCarpetaExpedientes, keyed by icodcli alone. It returns
            // folder links stored on the client (cliprallink) together with folder links from the
            // client's history (cliLink). The LEFT JOIN to segcli matches on client, action date
            // and line, and leaves sactuacion null when no entry matches. The columns of the two
            // UNION branches must stay aligned by position, and tipoLink always reads 'Link
            // Carpeta' because of the filter.
            string sqlquery = "select l.icodcli, cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link' as origen," +
                    "cast(null as varchar) as sactuacion,tipodocumento,l.fase ,(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else '' end) as tipoLink," +
                    " l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre  from cliprallink L where l.icodcli=@icodcli and l.beslinkcarpeta=1 union" +
                    " select l.icodcli, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen," +
                    "s.sactuacion,tipodocumento,l.fase ,(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else '' end) as tipoLink," +
                    " l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre  from cliLink L left join segcli s on l.icodcli=s.icodcli and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion where l.icodcli=@icodcli and l.beslinkcarpeta=1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));


            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // Returns null, not an empty table, when the client has no folder links.
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Returns only the folder links stored directly on the client, with the same columns and
        /// constant fillers as the first branch of obtenerLinksCarpetaClientes.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloCli(string instancia, int numEmpresa, int icodcli)
        {
            string sqlquery = "select l.icodcli, cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link' as origen," +
                    "cast(null as varchar) as sactuacion,tipodocumento,l.fase, (case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink," +
                    " l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre from cliprallink L where l.icodcli=@icodcli and l.beslinkcarpeta=1 ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));


            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        public void borrarLinksCliPorIdPadre(string instancia, int numEmpresa, int icodcli, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre)
        {
            List<Parametro> parametros = new List<Parametro>();

            List<string> nombresIds = new List<string>();
            for (int i = 0; i < idPadreAborrar.Count; i++)
            {
                nombresIds.Add("@idPadre" + i);
                parametros.Add(new Parametro(DbType.Int32, "idPadre" + i, idPadreAborrar[i]));
            }
            // With three ids this gives "@idPadre0,@idPadre1,@idPadre2". The placeholder count
            // always equals idPadreAborrar.Count.
            string ids = string.Join(",", nombresIds.ToArray());
            string query = "delete from cliprallink where icodcli=@icodcli ";
            if (borrarCarpetaPadre)
            {
                query += " and ((idPadre in (" + ids + ")) or (id=@id))";
                parametros.Add(new Parametro(DbType.Int32, "id", id));
            }
            else
                query += " and (idPadre in (" + ids + "))";
            // icodcli is the only scope key for client links, so it is added in both branches.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Deletes one cliprallink row. The icodcli condition stops an id belonging to another
        /// client from matching.
        /// </summary>
        public void borrarLinksCliPorId(string instancia, int numEmpresa, int icodcli, int id)
        {
            string sqlquery = "delete from cliprallink where icodcli=@icodcli and id=@id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros);
        }

        /// <summary>
        /// Returns the client's top-level folder links marked for synchronisation (idPadre null,
        /// sincronizar=1). Each returned row is the root of a folder tree whose children point to
        /// it through idPadre.
        /// </summary>
        public DataTable obtenerLinksSincronizarClientes(string instancia, int numEmpresa, int icodcli)
        {
            string sqlquery = "select id,idPadre,nombreLink,icodcli,fechalink,titulo,fase,tipodocumento from cliprallink where icodcli=@icodcli and beslinkcarpeta=1 and idPadre is null " +
                              "and sincronizar=1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Returns the id of a client link with this exact nombrelink and an id of idInicio or
        /// higher, or -1 when there is none. With several matches, the first row returned is used,
        /// since the query sets no order.
        /// </summary>
        public int obtenerPadreLinkClientes(string instancia, int numEmpresa, int icodcli, int idInicio, string snombrelink)
        {
            string sqlquery = "select id from cliprallink where icodcli=@icodcli and nombrelink=@nombrelink and id>=@id";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "id", idInicio));
            parametros.Add(new Parametro(DbType.String, "nombrelink", snombrelink));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // The cast to int requires an integer id column, as in the case-file version.
            if (dataTable.Rows.Count > 0)
                return (int)dataTable.Rows[0]["id"];
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Applies the same root rule as actualizarCampoSincronizarExp on cliprallink, limited to
        /// link.icodcli. A null idraizpadre makes link.id the root, and the root id is bound to
        /// both placeholders.
        /// </summary>
        public void actualizarCampoSincronizarCli(string instancia, int numEmpresa, cliprallink link)
        {
            string consulta = "UPDATE cliprallink SET sincronizar = @sincronizar WHERE icodcli=@icodcli AND((idraizpadre= @idraizpadre) or (id = @id))  ";
            int? idraizpadre;
            if (link.idraizpadre != null)
                idraizpadre = link.idraizpadre;
            else
                idraizpadre = link.id;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", link.icodcli));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", idraizpadre));
            parametros.Add(new Parametro(DbType.Int32, "id", idraizpadre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Loads one client link by id and maps it through cliprallink.FromDataRow. Returns null
        /// when the id is absent. There is no icodcli check.
        /// </summary>
        public cliprallink buscarLinkCliPorId(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            string consulta = "select * from cliprallink where id = @id ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                DataRow row = tabla.Rows[0];
                cliprallink link = cliprallink.FromDataRow(row);
                return link;
            }

            return null;
        }

        /// <summary>
        /// Updates sincronizar, titulo and nombreLink of one client link by id alone. Other links
        /// in the same tree are not touched.
        /// </summary>
        public void actualizarLinkCli(string instancia, int numEmpresa, cliprallink link)
        {
            string consulta = "UPDATE cliprallink SET sincronizar = @sincronizar, titulo = @tituloLink, nombreLink = @nombreLink WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", link.id));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.String, "tituloLink", link.titulo));
            parametros.Add(new Parametro(DbType.String, "nombreLink", link.nombreLink));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /***********************************  EXPEDIENTES HISTORICOS **************************************************/
        public expLink buscarLinkExpHisPorId(string instancia, int numEmpresa, int id)
        {
            // Loads one historical case-file link from expLink by id alone and maps it through
            // expLink.FromDataRow. Returns null when the id does not exist.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            string consulta = "select * from expLink where id = @id ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                DataRow row = tabla.Rows[0];
                expLink link = expLink.FromDataRow(row);
                return link;
            }

            return null;
        }

        /// <summary>
        /// Writes sincronizar, titulo and nombreLink to one explink row matched by id alone. Unlike
        /// actualizarCampoSincronizarExpHis, this does not propagate sincronizar through the tree.
        /// </summary>
        public void actualizarLinkExpHis(string instancia, int numEmpresa, expLink link)
        {
            string consulta = "UPDATE explink SET sincronizar = @sincronizar, titulo = @tituloLink, nombreLink = @nombreLink WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", link.id));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.String, "tituloLink", link.titulo));
            parametros.Add(new Parametro(DbType.String, "nombreLink", link.nombreLink));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Sets sincronizar for a historical link tree using the same root rule as the case-file
        /// version. The WHERE clause limits the update by inumexp and iyear but not by action date
        /// or line. Rows under other history entries of the same case file that share the root are
        /// updated as well.
        /// </summary>
        public void actualizarCampoSincronizarExpHis(string instancia, int numEmpresa, expLink link)
        {
            string consulta = "UPDATE explink SET sincronizar = @sincronizar WHERE inumexp=@inumexp and iyear=@iyear and ((idraizpadre= @idraizpadre) or (id = @id))  ";
            // Example: a link with id 40 and a null idraizpadre uses 40 as the root, so row 40 and
            // every row with idraizpadre=40 receive the new sincronizar value.
            int? idraizpadre;
            if (link.idraizpadre != null)
                idraizpadre = link.idraizpadre;
            else
                idraizpadre = link.id;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", link.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", link.iyear));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", idraizpadre));
            parametros.Add(new Parametro(DbType.Int32, "id", idraizpadre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns every link of one history entry, identified by case number, year, action date
        /// and line. There is no beslinkcarpeta filter, so file links ('Link Archivo') are included
        /// too. Any value other than 0 or 1, null included, reads 'Link Web'. The date is compared
        /// with =, so it must match the stored value down to its time part.
        /// </summary>
        public DataTable obtenerLinksExpHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            string sqlquery = "select inumexp,iyear, dfechaactuacion as fechaactuacion, lineaactuacion as linea, fechalink, linealink, titulo, nombrelink, tipodocumento, fase, (case beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink," +
                    "'Link del Historial' as origen, beslinkcarpeta,id,nombrecarpetafic,sincronizar,idraizPadre,idPadre  from expLink where inumexp=@inumexp and iyear=@iyear and dfechaactuacion=@dfechaact and lineaactuacion=@linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Deletes a historical link by id alone, with no case-file or action check.
        /// </summary>
        public void borrarLinksExpHisPorId(string instancia, int numEmpresa, int id)
        {
            string sqlquery = "delete from explink where id=@id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros);
        }

        /// <summary>
        /// Returns only the folder links of one history entry. Unlike
        /// obtenerLinksCarpetaExpedientes, the result has no sactuacion column, so code that reads
        /// both results cannot expect the same columns.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloExpHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            string sqlquery = "select l.inumexp,l.iyear, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,tipodocumento,l.fase ," +
                "(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre from explink L " +
                    "where l.inumexp=@inumexp and l.iyear=@iyear and l.dfechaactuacion=@dfechaactuacion and l.lineaactuacion=@lineaactuacion and l.beslinkcarpeta=1 ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            // Returns null when the history entry has no folder links.
            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Historical version of the delete-by-parent. It is limited to one case number, year,
        /// action date and line, so children with the same idPadre under another history entry are
        /// kept. idPadreAborrar must hold at least one id, because it is the only source of the IN
        /// list.
        /// </summary>
        public void borrarLinksExpHisPorIdPadre(string instancia, int numEmpresa, int inumexp, int iyear, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre,DateTime dfecha, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();

            List<string> nombresIds = new List<string>();
            for (int i = 0; i < idPadreAborrar.Count; i++)
            {
                nombresIds.Add("@idPadre" + i);
                parametros.Add(new Parametro(DbType.Int32, "idPadre" + i, idPadreAborrar[i]));
            }
            string ids = string.Join(",", nombresIds.ToArray());
            // The base WHERE clause already uses @dfechaactuacion and @lineaactuacion. Their
            // parameters are added at the end, whichever branch is taken.
            string query = "delete from explink where inumexp=@inumexp and iyear=@iyear and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion ";
            if (borrarCarpetaPadre)
            {
                query += " and ((idPadre in (" + ids + ")) or (id=@id))";
                parametros.Add(new Parametro(DbType.Int32, "id", id));
            }
            else
                query += " and (idPadre in (" + ids + "))";
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns the top-level folder links marked for synchronisation for one history entry. It
        /// also returns dfechaactuacion and lineaactuacion, so a caller can pass them back to
        /// obtenerPadreLinkExpedienteHis or borrarLinksExpHisPorIdPadre.
        /// </summary>
        public DataTable obtenerLinksSincronizarExpedienteHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            string sqlquery = "select id,idPadre,nombreLink,inumexp,iyear,fechalink,titulo,fase,tipodocumento,dfechaactuacion,lineaactuacion from explink where inumexp=@inumexp and iyear=@iyear and beslinkcarpeta=1 and idPadre is null " +
                              "and sincronizar=1  and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Within one history entry, returns the id of a link named snombrelink with an id of
        /// idInicio or higher, or -1 when none exists. The date has to match exactly, as in the
        /// other historical queries.
        /// </summary>
        public int obtenerPadreLinkExpedienteHis(string instancia, int numEmpresa, int inumexp, int iyear,int idInicio,string snombrelink, DateTime dfecha, int linea)
        {
            string sqlquery = "select id from explink where inumexp=@inumexp and iyear=@iyear and nombrelink=@nombrelink and id>=@id  and dfechaactuacion = @dfechaactuacion and lineaactuacion = @lineaactuacion ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "id", idInicio));
            parametros.Add(new Parametro(DbType.String, "nombrelink", snombrelink));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // Reads the id of the first returned row with an int cast, which requires an integer
            // column.
            if (dataTable.Rows.Count > 0)
                return (int)dataTable.Rows[0]["id"];
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Uses the same filter and columns as obtenerLinksCarpetaSoloExpHis. The only difference
        /// is the CASE fallback ('' instead of 'Link Web'), which never shows because
        /// beslinkcarpeta=1 is required.
        /// </summary>
        public DataTable obtenerLinksCarpetaExpHis(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            string sqlquery = "select l.inumexp,l.iyear, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,tipodocumento,l.fase ," +
                "(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else '' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre  from expLink L " +
                    "where l.inumexp=@inumexp and l.iyear=@iyear and l.beslinkcarpeta=1 and l.dfechaactuacion=@dfechaactuacion and l.lineaactuacion=@lineaactuacion";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // Returns null when nothing matches.
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /***********************************  CLIENTES HISTORICOS **************************************************/
        public clilink buscarLinkCliHisPorId(string instancia, int numEmpresa, int id)
        {
            // Loads one historical client link from clilink by id alone and maps it through
            // clilink.FromDataRow. Returns null when no row has that id.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            string consulta = "select * from clilink where id = @id ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                DataRow row = tabla.Rows[0];
                clilink link = clilink.FromDataRow(row);
                return link;
            }

            return null;
        }

        /// <summary>
        /// Writes sincronizar, titulo and nombreLink to one clilink row by id. The rest of the tree
        /// is left as it is.
        /// </summary>
        public void actualizarLinkCliHis(string instancia, int numEmpresa, clilink link)
        {
            string consulta = "UPDATE clilink SET sincronizar = @sincronizar, titulo = @tituloLink, nombreLink = @nombreLink WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", link.id));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.String, "tituloLink", link.titulo));
            parametros.Add(new Parametro(DbType.String, "nombreLink", link.nombreLink));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Sets sincronizar on a historical client link tree: the root row plus every row with that
        /// idraizpadre, limited by icodcli only. Rows under other history entries of the same
        /// client that share the root are also updated.
        /// </summary>
        public void actualizarCampoSincronizarCliHis(string instancia, int numEmpresa, clilink link)
        {
            string consulta = "UPDATE clilink SET sincronizar = @sincronizar WHERE icodcli=@icodcli AND ((idraizpadre= @idraizpadre) or (id = @id))  ";
            // Example: a link with idraizpadre 7 updates row 7 and every row with idraizpadre=7.
            // If idraizpadre is null, link.id is used as the root instead.
            int? idraizpadre;
            if (link.idraizpadre != null)
                idraizpadre = link.idraizpadre;
            else
                idraizpadre = link.id;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", link.icodcli));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", link.sincronizar));
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", idraizpadre));
            parametros.Add(new Parametro(DbType.Int32, "id", idraizpadre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns every link of one client history entry, of every kind, because beslinkcarpeta is
        /// not filtered. tipoLink reads 'Link Web' for any value other than 0 or 1. The DateTime
        /// parameter must equal the stored action date exactly.
        /// </summary>
        public DataTable obtenerLinksCliHis(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            string sqlquery = "select icodcli, dfechaactuacion as fechaactuacion, lineaactuacion as linea, fechalink, linealink, titulo, nombrelink, tipodocumento, fase, (case beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink," +
                    "'Link del Historial' as origen, beslinkcarpeta,id,nombrecarpetafic,sincronizar,idraizPadre,idPadre  from clilink where icodcli=@icodcli and dfechaactuacion=@dfechaact and lineaactuacion=@linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Deletes one clilink row by id alone, without checking the client or the action.
        /// </summary>
        public void borrarLinksCliHisPorId(string instancia, int numEmpresa, int id)
        {
            string sqlquery = "delete from clilink where id=@id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros);
        }

        /// <summary>
        /// Returns the folder links of one client history entry, without the sactuacion column that
        /// obtenerLinksCarpetaClientes returns.
        /// </summary>
        public DataTable obtenerLinksCarpetaSoloCliHis(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            string sqlquery = "select l.icodcli, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,tipodocumento,l.fase ," +
                "(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else 'Link Web' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre from clilink L " +
                    "where l.icodcli=@icodcli and l.dfechaactuacion=@dfechaactuacion and l.lineaactuacion=@lineaactuacion and l.beslinkcarpeta=1 ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Historical client version of the delete-by-parent, limited to icodcli, action date and
        /// line. With borrarCarpetaPadre the parent folder row is deleted together with its direct
        /// children. idPadreAborrar must not be empty.
        /// </summary>
        public void borrarLinksCliHisPorIdPadre(string instancia, int numEmpresa, int icodcli, List<string> idPadreAborrar, int id, bool borrarCarpetaPadre,DateTime dfecha, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();

            List<string> nombresIds = new List<string>();
            for (int i = 0; i < idPadreAborrar.Count; i++)
            {
                nombresIds.Add("@idPadre" + i);
                parametros.Add(new Parametro(DbType.Int32, "idPadre" + i, idPadreAborrar[i]));
            }
            // For two ids this yields "@idPadre0,@idPadre1". Each id is bound as a separate Int32
            // parameter.
            string ids = string.Join(",", nombresIds.ToArray());
            string query = "delete from clilink where icodcli=@icodcli and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion ";
            if (borrarCarpetaPadre)
            {
                query += " and ((idPadre in (" + ids + ")) or (id=@id))";
                parametros.Add(new Parametro(DbType.Int32, "id", id));
            }
            else
                query += " and (idPadre in (" + ids + "))";
            // The three scope parameters are added after the branch because the base WHERE clause
            // always refers to them.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns the top-level folder links marked for synchronisation (idPadre null,
        /// sincronizar=1) for one client history entry, together with the action date and line that
        /// identify that entry.
        /// </summary>
        public DataTable obtenerLinksSincronizarClientesHis(string instancia, int numEmpresa, int icodcli,DateTime dfecha, int linea)
        {
            string sqlquery = "select id,idPadre,nombreLink,icodcli,fechalink,titulo,fase,tipodocumento,dfechaactuacion,lineaactuacion from clilink where icodcli=@icodcli and beslinkcarpeta=1 and idPadre is null " +
                              "and sincronizar=1  and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

        /// <summary>
        /// Within one client history entry, returns the id of a link named snombrelink with an id
        /// of idInicio or higher, or -1 when none matches. The first returned row wins, since the
        /// query sets no order.
        /// </summary>
        public int obtenerPadreLinkClientesHis(string instancia, int numEmpresa, int icodcli, int idInicio, string snombrelink,DateTime dfecha,int linea)
        {
            string sqlquery = "select id from clilink where icodcli=@icodcli and nombrelink=@nombrelink and id>=@id  and dfechaactuacion = @dfechaactuacion and lineaactuacion = @lineaactuacion ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "id", idInicio));
            parametros.Add(new Parametro(DbType.String, "nombrelink", snombrelink));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            if (dataTable.Rows.Count > 0)
                return (int)dataTable.Rows[0]["id"];
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Uses the same filter and columns as obtenerLinksCarpetaSoloCliHis. Only the unused CASE
        /// fallback differs, because beslinkcarpeta=1 is required.
        /// </summary>
        public DataTable obtenerLinksCarpetaCliHis(string instancia, int numEmpresa, int icodcli,DateTime dfecha, int linea)
        {
            string sqlquery = "select l.icodcli, l.dfechaactuacion as fechaactuacion, l.lineaactuacion as linea, l.fechalink as fechalink, l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,tipodocumento,l.fase ," +
                "(case l.beslinkcarpeta when 1 then 'Link Carpeta' when 0 then 'Link Archivo' else '' end) as tipoLink, l.beslinkcarpeta,l.id,l.nombrecarpetafic,l.sincronizar,l.idraizPadre, l.idpadre  from cliLink L "+
                    "where l.icodcli=@icodcli and l.beslinkcarpeta=1 and l.dfechaactuacion=@dfechaactuacion and l.lineaactuacion=@lineaactuacion";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", dfecha));

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlquery, parametros, null);
            // Returns null, not an empty table, when the client history entry has no folder links.
            if (dataTable.Rows.Count > 0) return dataTable; else return null;
        }

    }
}
