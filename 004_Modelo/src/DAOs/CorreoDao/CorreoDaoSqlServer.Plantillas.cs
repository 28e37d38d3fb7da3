/*
 * Reads and writes mail templates, their folder tree, template images and attachments, and message
 * attachments in SQL Server. Every method builds parameterized SQL and runs it through
 * FactoriaConexionSqlServer on the connection returned by getConexionTablaComun for the given
 * instancia. Most methods take an emailer flag that switches between a standard table and its
 * emailer counterpart with the same columns. Folders are mailarbolplantillas rows whose ruta holds
 * a dot-separated path, so a folder's descendants are matched with ruta + ".%". Creating a folder
 * by name first finds the greatest existing path with compararRutas, then inserts through the
 * overload that returns the new identity.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Data;
using System.Management.Instrumentation;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Modelo.DAOs.CorreoDao
{
    public partial class CorreoDaoSqlServer
    {
        #region Plantillas de correos
        /// <summary>
        /// Overwrites every editable column of the template row with the given id, in the table
        /// chosen by emailer. The write call's result is treated as the affected-row count.
        /// </summary>
        public void actualizarPlantilla(string instancia, mailplantillas plantilla, bool emailer)
        {
            string tabla = emailer ? "mailplantillasemailer" : "mailplantillas";
            string update = "UPDATE " + tabla + " SET nombre = @nombre, ubicacion = @ubicacion, operador = @operador, grupo = @grupo, asunto = @asunto, texto = @texto, favorito = @favorito WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", plantilla.id));
            parametros.Add(new Parametro(DbType.String, "nombre", plantilla.nombre));
            parametros.Add(new Parametro(DbType.String, "ubicacion", plantilla.ubicacion));
            parametros.Add(new Parametro(DbType.Int32, "operador", plantilla.operador));
            parametros.Add(new Parametro(DbType.String, "grupo", plantilla.grupo));
            parametros.Add(new Parametro(DbType.String, "asunto", plantilla.asunto));
            parametros.Add(new Parametro(DbType.String, "texto", plantilla.texto));
            parametros.Add(new Parametro(DbType.Boolean, "favorito", plantilla.favorito));

      int registros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), update, parametros);
            // No row matched the id, so the caller gets InstanceNotFoundException instead of a
            // silent no-op.
            if (registros == 0)
                throw new InstanceNotFoundException(plantilla.id + " mailplantillas");
        }

        /// <summary>
        /// Shared mapper from a folder row to mailarbolplantillas; the row must carry id, ruta and
        /// nombre columns, and a null id makes Convert.ToInt32 return 0.
        /// </summary>
        private mailarbolplantillas parsearFilaGrupoPlantillas(DataRow fila)
        {
            mailarbolplantillas grupoPlantillas = new mailarbolplantillas();
            grupoPlantillas.id = Convert.ToInt32(fila["id"]);
            grupoPlantillas.ruta = fila["ruta"].ToString();
            grupoPlantillas.nombre = fila["nombre"].ToString();
            return grupoPlantillas;
        }

        /// <summary>
        /// Adds one image path row for a template to ImagenPlantillas or its emailer table; the
        /// affected-row count is not checked.
        /// </summary>
        public void crearAdjuntoPlantilla(string instancia, int idPlantilla, string ruta, bool emailer)
        {
            string tabla = emailer ? "ImagenPlantillasEmailer" : "ImagenPlantillas";
            string cadSql = "INSERT INTO " + tabla + " (idPlantilla, ruta) VALUES (@idPlantilla, @ruta)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ruta", ruta));
            parametros.Add(new Parametro(DbType.Int32, "idPlantilla", idPlantilla));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }

        /// <summary>
        /// Returns the raw DataTable of image rows (id, idPlantilla, ruta) for one template; it is
        /// empty when the template has none.
        /// </summary>
        public DataTable obtenerAdjuntosPlantilla(string instancia, int idPlantilla, bool emailer)
        {
            string tabla = emailer ? "ImagenPlantillasEmailer" : "ImagenPlantillas";
            string consultaSQL = "SELECT id, idPlantilla, ruta FROM " + tabla + " WHERE idPlantilla = @idPlantilla";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPlantilla", idPlantilla));
            DataTable dtImagenes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSQL, parametros);
            return dtImagenes;
        }

        /// <summary>
        /// Removes every image row of the template at once; deleting nothing raises no error.
        /// </summary>
        public void borrarAdjuntosPlantilla(string instancia, int idPlantilla, bool emailer)
        {
            string tabla = emailer ? "ImagenPlantillasEmailer" : "ImagenPlantillas";
            string cadSql = "DELETE " + tabla + " WHERE idPlantilla = @idPlantilla";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPlantilla", idPlantilla));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }
        #endregion

        #region Carpetas de plantillas
        /// <summary>
        /// Lists all folders of one tree ordered by id. Only for the emailer tree with a non-empty
        /// rutaCarpetaEmailer is the returned ruta rewritten; the stored rows are left unchanged.
        /// </summary>
        public List<mailarbolplantillas> obtenerGruposPlantillasCorreo(string instancia, bool emailer, string rutaCarpetaEmailer = "")
        {
            List<mailarbolplantillas> resultados = new List<mailarbolplantillas>();
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            List<Parametro> parametros = null;
            string cadSql = "SELECT id, ";
            if ((!emailer) || (string.IsNullOrEmpty(rutaCarpetaEmailer)))
                cadSql += "ruta";
            else
            {
                // SUBSTRING from position 2 drops the first character of the stored path and puts
                // the prefix in its place. Example: prefix "5" and stored "1.3" give "5" + ".3" =
                // "5.3".
                cadSql += " @rutaCarpetaEmailer + SUBSTRING(ruta,2, LEN(ruta) ) as ruta";
                parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.String, "rutaCarpetaEmailer", rutaCarpetaEmailer));
            }
            cadSql += ", nombre FROM " + tabla + " ORDER BY id ASC";
            // parametros stays null when no prefix is used, because the query then has no
            // parameters.
            DataTable respuesta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql,parametros,null);

            if (respuesta.Rows.Count > 0)
            {
                foreach (DataRow fila in respuesta.Rows)
                {
                    resultados.Add(this.parsearFilaGrupoPlantillas(fila));
                }
            }
            return resultados;
        }

        /// <summary>
        /// Returns the first folder whose ruta matches through LIKE, or null when none does. Unlike
        /// buscarGrupoPlantillas by ruta, several matches do not raise an error.
        /// </summary>
        public mailarbolplantillas obtenerGrupoPlantillasCorreoPorRuta(string instancia, string ruta, bool emailer)
        {
            mailarbolplantillas grupo = null;
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string cadSql = "SELECT id, ruta, nombre FROM " + tabla + " WHERE ruta LIKE @ruta";
            List<Parametro> listaParams = new List<Parametro>();
            listaParams.Add(new Parametro(DbType.String, "ruta", ruta));
            DataTable respuesta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, listaParams, null);
            if (respuesta.Rows.Count>0)
            {
                grupo = this.parsearFilaGrupoPlantillas(respuesta.Rows[0]);
            }
            return grupo;
        }
        /// <summary>
        /// Computes the next free child number under ruta by taking the largest last segment among
        /// all descendants and adding 1. Example: ruta "1" with rows "1.2" and "1.5.7" yields last
        /// segments 2 and 7, so the result is 8. With no descendants the result is 1.
        /// </summary>
        public int obtenerSiguienteGrupoPlantillas(string instancia, string ruta, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string consultaRutas = "select ruta FROM " + tabla + " where ruta is not null and ruta like @patron";

            List<Parametro> parametros = new List<Parametro>();
            // The ".%" pattern matches every depth below ruta, not only direct children, and not
            // ruta itself.
            parametros.Add(new Parametro(DbType.String, "patron", ruta + ".%"));
            DataTable subRutas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaRutas,parametros,null);

            int siguiente = 1;
            int subruta2;
            string rutaCompleta;
            int lastIndexPunto;
            foreach (DataRow subrutaReg in subRutas.Rows)
            {
                rutaCompleta = subrutaReg[0].ToString();
                lastIndexPunto = rutaCompleta.LastIndexOf(".");
                if (lastIndexPunto == -1)
                    subruta2 = Convert.ToInt32(rutaCompleta);
                else
                    subruta2 = Convert.ToInt32(rutaCompleta.Substring(lastIndexPunto+1));

                if (subruta2 >= siguiente)
                    siguiente = subruta2 + 1;
            }
            return siguiente;
        }
        public int crearGrupoPlantillas(string instancia, mailarbolplantillas grupoPlantillas, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string cadSql = "INSERT INTO "+tabla+" "
              + "(ruta, nombre) VALUES "
              + "(@ruta, @nombre) SET @id = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ruta", grupoPlantillas.ruta));
            parametros.Add(new Parametro(DbType.String, "nombre", grupoPlantillas.nombre));

            // The output parameter is passed separately from the Parametro list; its Value is read
            // back only after the write call has run.
            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@id";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros, param);
            return Convert.ToInt32(param.Value);
        }
        /// <summary>
        /// Moves templates from one folder path to another in the non-emailer table only. Only
        /// exact grupo matches move, so templates in subfolders keep their paths. Returns the
        /// affected-row count.
        /// </summary>
        public int migrarPlantillasGrupo(string instancia, string rutaOrigen, string rutaDestino)
        {
            string cadSql = "UPDATE mailplantillas SET grupo = @destino WHERE grupo = @origen";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "destino", rutaDestino));
            parametros.Add(new Parametro(DbType.String, "origen", rutaOrigen));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }
        /// <summary>
        /// Looks a folder up by name in the non-emailer tree: no match gives null, one match gives
        /// the folder, and more than one throws, since the name is then ambiguous.
        /// </summary>
        public mailarbolplantillas buscarGrupoPlantilla(string instancia, string nombre)
        {
            string cadSql = "SELECT * FROM mailarbolplantillas WHERE nombre = @nombre";
            List<Parametro> parametros = new List<Parametro>() { new Parametro(DbType.String, "nombre", nombre) };
            DataTable res = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            if (res.Rows.Count == 0)
                return null;
            else if (res.Rows.Count == 1)
                return parsearFilaGrupoPlantillas(res.Rows[0]);
            else
                throw new Exception("Error al recuperar grupo de plantillas de correo. Nombre de grupo duplicado");
        }

        /// <summary>
        /// Derives the next path from the greatest ruta in the non-emailer tree, comparing segments
        /// as numbers. Example: a greatest path of "2.9.3" gives "2" plus the second segment 9, which
        /// yields "2.10". A path with no "." yields its first child ".1". Returns null
        /// when there is no path, the path ends in ".", or the second segment is not an integer.
        /// </summary>
        public mailarbolplantillas crearGrupoPlantillas(string instancia, string nombre)
        {
            // Paths are compared segment by segment as numbers, so "2.10" sorts above "2.9".
            string cadSql = "SELECT ruta FROM mailarbolplantillas WHERE ruta IS NOT NULL";
            DataTable rutas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql);
            string ruta = null;
            // The first row seeds ruta and later rows replace it only when compararRutas ranks
            // them higher; an empty table leaves ruta null, so the method returns null.
            foreach (DataRow filaRuta in rutas.Rows)
                if (ruta == null || compararRutas(filaRuta[0].ToString(), ruta) > 0)
                    ruta = filaRuta[0].ToString();
            if (string.IsNullOrWhiteSpace(ruta) || ruta.EndsWith("."))
                return null;
            else
            {
                int ultimoNodo = -1;
                string nuevaRuta = "";
                mailarbolplantillas nuevoGrupo = null;

                // When ruta has no ".", it is taken as the parent and the first child gets 1.
                string ultimoNodoStr = ruta.IndexOf(".") == -1 ? "0" : ruta.Substring(ruta.IndexOf(".") + 1);
                // Only the second segment is kept, so anything deeper is ignored. Example: "9.3"
                // becomes "9".
                if (ultimoNodoStr.IndexOf(".") != -1)
                    ultimoNodoStr = ultimoNodoStr.Substring(0, ultimoNodoStr.IndexOf("."));

                if (int.TryParse(ultimoNodoStr, out ultimoNodo))
                {
                    // The new path keeps only the first segment of ruta. Example: greatest ruta
                    // "4" gives "0" as the second segment and the new path "4.1".
                    nuevaRuta = string.Format("{0}.{1}", ruta.IndexOf(".") == -1 ? ruta : ruta.Substring(0, ruta.IndexOf(".")), ultimoNodo + 1);
                    nuevoGrupo = new mailarbolplantillas()
                    {
                        nombre = nombre,
                        ruta = nuevaRuta
                    };
                    // The new group is always created in the non-emailer tree, the same tree that
                    // the query read from.
                    nuevoGrupo.id = crearGrupoPlantillas(instancia, nuevoGrupo, false);
                }
                return nuevoGrupo;
            }
        }
        /// <summary>
        /// Orders two dot paths segment by segment. Returns a negative, zero or positive value like
        /// CompareTo.
        /// </summary>
        private static int compararRutas(string a, string b)
        {
            string[] sa = a.Split('.');
            string[] sb = b.Split('.');
            for (int i = 0; i < Math.Min(sa.Length, sb.Length); i++)
            {
                long na, nb;
                // Segments are compared as numbers only when both parse as long; otherwise an
                // ordinal string compare decides. Example: "10" vs "9" gives positive, "a" vs "9"
                // compares the characters.
                int c = (long.TryParse(sa[i], out na) && long.TryParse(sb[i], out nb)) ? na.CompareTo(nb) : string.CompareOrdinal(sa[i], sb[i]);
                if (c != 0)
                    return c;
            }
            // When every shared segment is equal, the shorter path ranks lower. Example: "2.9" <
            // "2.9.3".
            return sa.Length.CompareTo(sb.Length);
        }
        /// <summary>
        /// Fetches a folder by id and throws InstanceNotFoundException unless exactly one row comes
        /// back.
        /// </summary>
        public mailarbolplantillas buscarGrupoPlantillas(string instancia, int id, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string consulta = "SELECT id, ruta, nombre FROM " + tabla + " WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable grupoPlantillas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (grupoPlantillas.Rows.Count == 1)
            {
                return this.parsearFilaGrupoPlantillas(grupoPlantillas.Rows[0]);
            }
            else
                throw new InstanceNotFoundException(id + " mailarbolplantillas");
        }
        /// <summary>
        /// Fetches a folder by ruta through LIKE and requires exactly one match. Zero matches and
        /// several matches both throw InstanceNotFoundException.
        /// </summary>
        public mailarbolplantillas buscarGrupoPlantillas(string instancia, string ruta, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string consulta = "SELECT id, ruta, nombre FROM " + tabla + " WHERE ruta IS NOT NULL AND ruta LIKE @ruta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ruta", ruta));
            DataTable grupoPlantillas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (grupoPlantillas.Rows.Count == 1)
            {
                return this.parsearFilaGrupoPlantillas(grupoPlantillas.Rows[0]);
            }
            else
                throw new InstanceNotFoundException(ruta + " mailarbolplantillas");
        }
        /// <summary>
        /// Changes only the name; the path, and so the folder's position in the tree, stays as it
        /// is. Zero affected rows throws.
        /// </summary>
        public void renombrarGrupoPlantillas(string instancia, int id, string nombre, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string update = "UPDATE " + tabla + " SET nombre = @nombre WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));

            int registros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), update, parametros);
            if (registros == 0)
                throw new InstanceNotFoundException(id + " mailarbolplantillas");
        }
        /// <summary>
        /// Deletes one folder row by id only; subfolders and the templates pointing at its path are
        /// not touched. Zero affected rows throws.
        /// </summary>
        public void eliminarGrupoPlantillas(string instancia, int id, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string delete = "DELETE " + tabla + " WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int registros = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), delete, parametros);
            if (registros == 0)
                throw new InstanceNotFoundException(id + " mailarbolplantillas");
        }
        /// <summary>
        /// Unlike eliminarGrupoPlantillas, this delete raises no error when nothing matches.
        /// </summary>
        public void borrarGrupoPlantillasMasHijos(string instancia, string ruta, bool emailer)
        {
            string tabla = emailer ? "mailarbolplantillasemailer" : "mailarbolplantillas";
            string delete = "DELETE " + tabla + " WHERE ruta IS NOT NULL AND (ruta = @ruta OR ruta LIKE @patron)";
            List<Parametro> parametros = new List<Parametro>();
            // The group itself and every path below it, separated by ".". Example: ruta "1.1"
            // deletes "1.1" and "1.1.3", but not "1.10".
            parametros.Add(new Parametro(DbType.String, "ruta", ruta));
            parametros.Add(new Parametro(DbType.String, "patron", ruta + ".%"));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), delete, parametros);
        }
        public bool grupoPlantillasContieneAlgunMensaje(string instancia, string grupo, bool emailer)
        {
            string tabla = emailer ? "mailplantillasemailer" : "mailplantillas";
            string cadSql = "SELECT count(id) FROM " + tabla + " WHERE (grupo = @grupo OR grupo LIKE @patron)";
            List<Parametro> parametros = new List<Parametro>();
            // The group itself and every path below it, as in the folder delete. A group "1.1"
            // does not count messages stored under "1.10".
            parametros.Add(new Parametro(DbType.String, "grupo", grupo));
            parametros.Add(new Parametro(DbType.String, "patron", grupo + ".%"));
            DataTable respuesta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
            // count always returns one row, so Rows[0] exists; any template in the folder or below
            // it makes the result true.
            return (Convert.ToInt32(respuesta.Rows[0][0]) > 0);
        }
        #endregion
        #region Mensajes
        /// <summary>
        /// Appends an attachment to the message identified by adjunto.Id and returns the line
        /// number it was given. The passed object is also updated with that line.
        /// </summary>
        public int crearAdjunto(string instancia, adjuntos adjunto)
        {

            string consultaMaxLinea = "SELECT max(linea) FROM adjuntos WHERE Id = @Id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", adjunto.Id));
            object res = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaMaxLinea, parametros);

            int linea = (res is DBNull ? 0 : (int)res) + 1;
            adjunto.Linea = linea;

            // The query variable is reused for the INSERT, and a fresh parameter list replaces the
            // one used by the max query.
            consultaMaxLinea = "INSERT INTO adjuntos(Id, Linea, Descripcion, Archivo, ContentID, oculto)" +
                "VALUES (@Id, @Linea, @Descripcion, @Archivo, @ContentID, @oculto)";
            parametros.Clear();
            parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", adjunto.Id));
            parametros.Add(new Parametro(DbType.Int32, "Linea", adjunto.Linea));
            parametros.Add(new Parametro(DbType.String, "Descripcion", adjunto.Descripcion));
            parametros.Add(new Parametro(DbType.String, "Archivo", adjunto.Archivo));
            parametros.Add(new Parametro(DbType.String, "ContentID", adjunto.ContentID));
            parametros.Add(new Parametro(DbType.Boolean, "oculto", adjunto.oculto));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaMaxLinea, parametros);
            return adjunto.Linea;
        }
        /// <summary>
        /// Loads one attachment by message id and line. Id and Linea come from the arguments, not
        /// from the row. No row raises InstanceNotFoundException.
        /// </summary>
        public adjuntos buscarAdjuntoMensaje(string instancia, int id, int linea)
        {
            string consultaAdjuntos = "SELECT Id, Linea, Descripcion, Archivo, ContentID, oculto FROM adjuntos WHERE Id = @Id AND Linea = @Linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", id));
            parametros.Add(new Parametro(DbType.Int32, "Linea", linea));
            DataTable res = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaAdjuntos, parametros);
            if (res.Rows.Count > 0)
            {
                DataRow fila = res.Rows[0];
                adjuntos adjunto = new adjuntos();
                adjunto.Id = id;
                adjunto.Linea = linea;
                // string.Concat turns a DBNull column into an empty string instead of throwing.
                adjunto.Archivo = string.Concat(fila["Archivo"]);
                adjunto.Descripcion = string.Concat(fila["Descripcion"]);
                adjunto.ContentID = string.Concat(fila["ContentID"]);
                adjunto.oculto = Convert.ToBoolean((fila["oculto"]));
                return adjunto;
            }
            else
                throw new InstanceNotFoundException(id + " " + linea + " adjuntos");
        }
        /// <summary>
        /// Deletes one attachment line; other lines keep their numbers, so later line numbers can
        /// have gaps. No deleted row raises a plain Exception rather than
        /// InstanceNotFoundException.
        /// </summary>
        public void borrarAdjuntoMensaje(string instancia, int id, int linea)
        {
            string consultaBorrado = "DELETE adjuntos WHERE Id = @Id AND Linea = @Linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", id));
            parametros.Add(new Parametro(DbType.Int32, "Linea", linea));
            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaBorrado, parametros);
            if (registrosAfectados < 1)
                throw new Exception("Adjunto no encontrado");
        }

        /// <summary>
        /// Inspects the schema metadata to tell whether adjuntos.archivo is nvarchar. A missing
        /// column or any other type, such as varchar, gives false.
        /// </summary>
        public bool adjuntosAdmitenNvarchar(string instancia)
        {
            string consulta = "SELECT data_type, character_maximum_length FROM information_schema.columns WHERE table_name = 'adjuntos' and COLUMN_NAME = 'archivo' ";
            DataTable respuesta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            // Only the first metadata row is checked, and the type name is compared without regard
            // to case.
            return ((respuesta.Rows.Count > 0) && (respuesta.Rows[0]["data_type"].ToString().Equals("nvarchar", StringComparison.CurrentCultureIgnoreCase)));
        }
        #endregion

        #region Adjuntos plantillas
        /// <summary>
        /// Returns the attachment rows (id, descripcion, archivo) linked to one template through
        /// idmailplantilla; these are separate from the template images stored by
        /// crearAdjuntoPlantilla.
        /// </summary>
        public DataTable obtenerAdjuntosPlantillas(string instancia, int idMailplantilla, bool emailer)
        {
            string tabla = emailer ? "mailplantillasemaileradjuntos" : "mailplantillasadjuntos";
            string cadSql = string.Format("select id, descripcion, archivo from {0} where idmailplantilla=@id", tabla);
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idMailplantilla));

            DataTable res = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros, null);
            return res;
        }
        /// <summary>
        /// The id is that of the attachment row itself, not of the template, so one call removes at
        /// most one attachment. The affected-row count is not checked.
        /// </summary>
        public void eliminarAdjuntosPlantillas(string instancia, int id, bool emailer)
        {
            string tabla = emailer ? "mailplantillasemaileradjuntos" : "mailplantillasadjuntos";
            string cadSql = string.Format("delete from {0} where id=@id", tabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros);
        }
        /// <summary>
        /// Inserts a template attachment and returns its new identity through the output parameter
        /// set by SCOPE_IDENTITY in the same batch.
        /// </summary>
        public int crearAdjuntosPlantilla(string instancia, int idPlantilla, string archivo, bool emailer)
        {
            string tabla = emailer ? "mailplantillasemaileradjuntos" : "mailplantillasadjuntos";
            string cadSql = string.Format("insert into {0} (idmailplantilla, descripcion, archivo) values (@idmailplantilla, @descripcion, @archivo) SET @idretorno = SCOPE_IDENTITY()", tabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idmailplantilla", idPlantilla));
            // The description is filled with the same value as the file, since no separate
            // description is taken.
            parametros.Add(new Parametro(DbType.String, "descripcion", archivo));
            parametros.Add(new Parametro(DbType.String, "archivo", archivo));
            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "idretorno";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, parametros, param);
            return Convert.ToInt32(param.Value);
        }

        #endregion
    }
}
