/*
 * Reads and writes filter definitions and the group and database links around them, plus one
 * column-insert helper, against the common-table connection picked by the instancia argument.
 * Every read runs SQL through FactoriaConexionSqlServer.ejecutarConsultaLectura into a DataTable
 * and turns each row into a filtro with crearInstanciaFiltro. That method expects the same column
 * set from every query, so each select lists those columns, computed or not. The write methods
 * return the affected-row count from ejecutarConsultaEscritura. The exception is borrarFiltro,
 * which turns a count of zero into an exception. No state is kept between calls; each method opens
 * its own query.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

#endregion

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer : IGestorConsultasDao
    {
        #region implementation of IGestorConsultasDao

        /// <summary>
        /// Deletes only the filtro row; rows in grupofiltro or basedatosfiltro that point to this
        /// id are not touched here.
        /// </summary>
        public void borrarFiltro(string instancia, int id)
        {
            var sql = @"delete from filtro where idfiltro = @idfiltro";

            var param = new List<Parametro> { new Parametro(DbType.Int32, "idfiltro", id) };
            var res = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            // Zero affected rows means no filter had that id, e.g. id 7 raises
            // InstanceNotFoundException with message "idfiltro7".
            if (res == 0)
                throw new InstanceNotFoundException("idfiltro" + id);
        }


        /// <summary>
        /// Returns the raw DataTable, ordered by orden, with an extra ImagenBoton column built from
        /// each row's imagen path; callers that need the image rather than a filtro object use
        /// this.
        /// </summary>
        public DataTable obtenerFiltros(string instancia, int idTipoGestor)
        {
            // The constant 1 as ver makes every row visible; only the per-user queries further
            // down compute ver from configuration.
            string sql =
                @"select  idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, grupo, descripcion, tipoFiltro, subTipo, campo, winform, orden, 1 as ver, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from filtro where idtipogestor = @idtipogestor order by orden ";
            var param = new List<Parametro> { new Parametro(DbType.Int32, "idtipogestor", idTipoGestor) };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            // Must run once per table, since adding ImagenBoton a second time to the same
            // DataTable would fail on the duplicate column name.
            adicionarColumnaImagen(dt);
            return dt;
        }

        /// <summary>
        /// Adds an Image-typed column and fills it by loading the file named in imagen for each
        /// row. Any failure, such as a missing file or an empty path, is swallowed, so that row
        /// keeps DBNull in ImagenBoton.
        /// </summary>
        private void adicionarColumnaImagen(DataTable datos)
        {
            datos.Columns.Add("ImagenBoton", typeof(Image));
            foreach (DataRow row in datos.Rows)
                try
                {
                    row["ImagenBoton"] = Image.FromFile(row["imagen"].ToString());
                }
                catch
                {
                }
        }

        /// <summary>
        /// Reuses obtenerFiltros, so the same where clause and order apply. The ImagenBoton column
        /// it adds is ignored because crearInstanciaFiltro never reads it.
        /// </summary>
        public List<filtro> obtenerListaFiltros(string instancia, int idTipoGestor)
        {
            var ret = new List<filtro>();
            var dt = obtenerFiltros(instancia, idTipoGestor);
            foreach (DataRow row in dt.Rows)
                ret.Add(crearInstanciaFiltro(row));
            return ret;
        }

        /// <summary>
        /// Returns the filters linked to a group through grupofiltro, ordered by orden. idfiltro
        /// and idtipogestor are qualified because the join brings a second idfiltro column.
        /// </summary>
        public List<filtro> obtenerFiltrosPorGrupo(string instancia, int idgrupo)
        {
            var ret = new List<filtro>();
            var sql =
                @"select  filtro.idfiltro, filtro.idtipogestor, nombre, imagen, texto, consultaSql, descripcion, tipoFiltro, subTipo, campo, winform, orden, 1 as ver, grupo, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from grupofiltro inner join filtro on filtro.idfiltro = grupofiltro.idfiltro where idgrupo = @idgrupo order by orden ";
            var param = new List<Parametro> { new Parametro(DbType.Int32, "idgrupo", idgrupo) };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            adicionarColumnaImagen(dt);
            foreach (DataRow row in dt.Rows)
                ret.Add(crearInstanciaFiltro(row));
            return ret;
        }

        /// <summary>
        /// Same as the group lookup above but also restricts tipoFiltro to the given value. For
        /// example, idgrupo 3 with tipo 0 returns only type-0 filters linked to group 3.
        /// </summary>
        public List<filtro> obtenerFiltrosPorGrupo(string instancia, int idgrupo, int tipo)
        {
            var ret = new List<filtro>();
            var sql =
                @"select  filtro.idfiltro, filtro.idtipogestor, nombre, imagen, texto, consultaSql, descripcion,  tipoFiltro, subTipo, campo, winform, orden, 1 as ver, grupo, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from grupofiltro inner join filtro on filtro.idfiltro = grupofiltro.idfiltro where idgrupo = @idgrupo and tipoFiltro = @tipo order by orden ";
            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idgrupo", idgrupo),
                new Parametro(DbType.Int32, "tipo", tipo)
            };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            adicionarColumnaImagen(dt);
            foreach (DataRow row in dt.Rows)
                ret.Add(crearInstanciaFiltro(row));
            return ret;
        }

        /// <summary>
        /// Returns filters linked to one database id through the basedatosfiltro join, ordered by
        /// orden.
        /// </summary>
        public List<filtro> obtenerFiltrosPorBD(string instancia, int basedatosId)
        {
            var ret = new List<filtro>();
            var sql =
                @"select  filtro.idfiltro, filtro.idtipogestor, nombre, imagen, texto, consultaSql, descripcion,  tipoFiltro, subTipo, campo, winform, orden, 1 as ver, grupo, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from basedatosfiltro inner join filtro on filtro.idfiltro = basedatosfiltro.idfiltro where idbasedatos = @basedatosId order by orden ";

            var param = new List<Parametro> { new Parametro(DbType.Int32, "basedatosId", basedatosId) };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            adicionarColumnaImagen(dt);
            foreach (DataRow row in dt.Rows)
                ret.Add(crearInstanciaFiltro(row));
            return ret;
        }

        /// <summary>
        /// The basedatos text is placed right after where, so the caller supplies the whole
        /// condition on the joined tables, with no parameters bound. distinct collapses duplicate
        /// rows when one filter is linked to several databases that match the condition.
        /// </summary>
        public List<filtro> obtenerFiltrosPorBD(string instancia, string basedatos)
        {
            var ret = new List<filtro>();
            var sql =
                @"select distinct filtro.idfiltro, filtro.idtipogestor, nombre, imagen, texto, consultaSql, descripcion,  tipoFiltro, subTipo, campo, winform, orden, 1 as ver, grupo, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from basedatosfiltro inner join filtro on filtro.idfiltro = basedatosfiltro.idfiltro where " +
                basedatos + " order by orden ";

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
            adicionarColumnaImagen(dt);
            foreach (DataRow row in dt.Rows)
                ret.Add(crearInstanciaFiltro(row));
            return ret;
        }

        /// <summary>
        /// Looks up one filter by primary key and returns null, rather than throwing, when it is
        /// absent; no image column is added on this path.
        /// </summary>
        public filtro buscarFiltro(string instancia, int id)
        {

            var sql =
                @"select  idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, grupo, descripcion,  tipoFiltro, subTipo, campo, winform, orden, 1 as ver, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from filtro where idfiltro = @idfiltro";

            var param = new List<Parametro> { new Parametro(DbType.Int32, "idfiltro", id) };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            if (dt.Rows.Count > 0)
            {
                return crearInstanciaFiltro(dt.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Matches nombre with LIKE, so % or _ in the argument act as wildcards. When several rows
        /// match, the first row of an unordered result is returned; null is returned when none
        /// match.
        /// </summary>
        public filtro buscarFiltro(string instancia, int idtipogestor, string nombre)
        {

            var sql =
                @"select  idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, grupo, descripcion,  tipoFiltro, subTipo, campo, winform, orden, 1 as ver, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from filtro where idtipogestor = @idtipogestor and nombre like @nombre";

            var param = new List<Parametro>
            {
                new Parametro(DbType.String, "nombre", nombre),
                new Parametro(DbType.Int32, "idtipogestor", idtipogestor)
            };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            if (dt.Rows.Count > 0)
            {
                return crearInstanciaFiltro(dt.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Same lookup pattern as the name search, but on campo: LIKE matching, first row of an
        /// unordered result, null when nothing matches.
        /// </summary>
        public filtro buscarFiltroPorCampo(string instancia, int idTipoGestor, string campo)
        {
            var sql =
                @"select  idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, grupo, descripcion,  tipoFiltro, subTipo, campo, winform, orden, 1 as ver, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from filtro where idtipogestor = @idtipogestor and campo like @campo";

            var param = new List<Parametro>
            {
                new Parametro(DbType.String, "campo", campo),
                new Parametro(DbType.Int32, "idtipogestor", idTipoGestor)
            };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            if (dt.Rows.Count > 0)
            {
                return crearInstanciaFiltro(dt.Rows[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Shared row-to-object mapping for every read in this class; every query must expose these
        /// column names, including ver. Columns read with a direct cast (idfiltro, idtipogestor,
        /// nombre, texto, tipoFiltro, subTipo, campo, ver) must not be DBNull, since casting DBNull
        /// to int or string throws. The others go through the getNullable helpers. visible is true
        /// only when ver equals 1. nivelFiltro is converted to Int16 before the enum cast.
        /// </summary>
        private filtro crearInstanciaFiltro(DataRow row)
        {
            return new filtro
            {
                idfiltro = (int)row["idfiltro"],
                idtipogestor = (int)row["idtipogestor"],
                nombre = (string)row["nombre"],
                imagen = FactoriaConexionSqlServer.getNullableString(row["imagen"]),
                texto = (string)row["texto"],
                consultaSql = FactoriaConexionSqlServer.getNullableString(row["consultaSql"]),
                tipoFiltro = (int)row["tipoFiltro"],
                subTipo = (int)row["subTipo"],
                campo = (string)row["campo"],
                winform = FactoriaConexionSqlServer.getNullableString(row["winform"]),
                orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]),
                visible = (int)row["ver"] == 1,
                grupo = FactoriaConexionSqlServer.getNullableString(row["grupo"]),
                descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]),
                campoVisualizacion = FactoriaConexionSqlServer.getNullableString(row["campoVisualizacion"]),
                usarEtiquetasIni = FactoriaConexionSqlServer.getNullableInt(row["usarEtiquetasIni"]),
                nivelFiltro = (NivelFiltro)Convert.ToInt16(row["nivelFiltro"]),
                otroscampos = FactoriaConexionSqlServer.getNullableString(row["otroscampos"]),
                valorDefecto = FactoriaConexionSqlServer.getNullableString(row["valorDefecto"])
            };
        }

        /// <summary>
        /// Returns the filter with the highest idfiltro below 100000; ids at or above that value
        /// are never picked. Unlike buscarFiltro it throws InstanceNotFoundException when no row
        /// qualifies instead of returning null.
        /// </summary>
        public filtro buscarUltimoFiltro(string instancia)
        {
            var sql =
                @"select  idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, grupo, descripcion, tipoFiltro, subTipo, campo, winform, orden, 1 as ver, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from filtro where idfiltro = ( select max(idfiltro) from filtro  where idfiltro  < 100000)";

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
            if (dt.Rows.Count > 0)
            {
                return crearInstanciaFiltro(dt.Rows[0]);
            }
            else
                throw new InstanceNotFoundException();
        }

        /// <summary>
        /// Links a filter to a group and returns the inserted row count. No existence check is made
        /// first, so whether a repeated pair is rejected depends on the table's constraints.
        /// </summary>
        public int crearAsociacionConGrupo(string instancia, int idfiltro, int idgrupo)
        {
            var sql = @"insert into grupofiltro (idgrupo, idfiltro)   values(@idgrupo, @idfiltro)";

            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idgrupo", idgrupo),
                new Parametro(DbType.Int32, "idfiltro", idfiltro)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
        }

        /// <summary>
        /// Removes every filter link of the group at once and returns how many links were deleted;
        /// zero is returned, not thrown, when the group had none.
        /// </summary>
        public int borrarAsociacionConGrupo(string instancia, int idgrupo)
        {
            var sql = @"delete from grupofiltro  where idgrupo = @idgrupo";

            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idgrupo", idgrupo)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
        }

        /// <summary>
        /// Removes a single group–filter link. A count of 0 means the pair did not exist, and the
        /// caller decides what that means.
        /// </summary>
        public int borrarAsociacionConGrupo(string instancia, int idgrupo, int idfiltro)
        {
            var sql = @"delete from grupofiltro  where idgrupo = @idgrupo AND idfiltro = @idfiltro";

            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idgrupo", idgrupo), new Parametro(DbType.Int32, "idfiltro", idfiltro)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
        }

        /// <summary>
        /// Parameters are listed in a different order from the insert's column list; they are bound
        /// by name, so the order here has no effect.
        /// </summary>
        public int crearAsociacionConBD(string instancia, int idfiltro, int idbasedatos)
        {
            var sql = @"insert into basedatosfiltro (idbasedatos, idfiltro)   values(@idbasedatos, @idfiltro)";

            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idfiltro", idfiltro),
                new Parametro(DbType.Int32, "idbasedatos", idbasedatos)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
        }

        /// <summary>
        /// Deletes one filter–database link and returns the affected count, which is 0 when the
        /// pair is absent.
        /// </summary>
        public int borrarAsociacionConBD(string instancia, int idfiltro, int idbasedatos)
        {
            var sql = @"delete from basedatosfiltro  where idfiltro = @idfiltro and idbasedatos = @idbasedatos";

            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idfiltro", idfiltro), new Parametro(DbType.Int32, "idbasedatos", idbasedatos)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
        }

        /// <summary>
        /// Returns filters of tipoFiltro 2 for a gestor type with the user's own settings applied
        /// through a left join on filtroconfig for codusu. orden comes from the user's row when
        /// present, else from filtro. ver falls back from verfiltro to verFiltroDefecto and then to
        /// 1. So a user with no config row sees every filter whose default is null or 1. No image
        /// column is added here.
        /// </summary>
        public List<filtro> obtenerListaFechas(string instancia, int idtipogestor, int codusu)
        {
            var ret = new List<filtro>();
            // The alias as orden lets order by sort on the per-user order, and makes the mapped
            // filtro carry it.
            var sql =
                @"select  filtro.idfiltro, filtro.idtipogestor, nombre, imagen, texto, consultaSql, descripcion, tipoFiltro, subTipo, campo, winform, isnull(filtroconfig.orden, filtro.orden) as orden, isnull(verfiltro, ISNULL(filtro.verFiltroDefecto, 1)) as ver, grupo, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, valorDefecto from filtro left outer join filtroconfig on filtroconfig.idfiltro = filtro.idfiltro and Codusu = @codusu where idtipogestor = @idtipogestor and tipoFiltro = 2  order by orden ";

            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idtipogestor", idtipogestor), new Parametro(DbType.Int32, "codusu", codusu)
            };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            foreach (DataRow row in dt.Rows)
                ret.Add(crearInstanciaFiltro(row));
            return ret;
        }




        /// <summary>
        /// Builds the type-0 filters of a group for one query and one user, merged with any saved
        /// state in filtrosalvado. A saved row applies when its nombrefiltro equals the filter name
        /// and idconsulta matches. Its idgrupo must be null or equal idGrupo. A filter appears when
        /// the user has not hidden it (verfiltro null or 1) or when a saved entry exists for this
        /// query. So a hidden filter still shows if it was saved for the query.
        /// </summary>
        public List<filtro> obtenerListaFiltrosPorConsulta(string instancia, int idtipogestor, int idConsulta, int idGrupo, int codusu)
        {
            var ret = new List<filtro>();
            // activado is 0 when nothing is saved or the saved row is modified with empty datos,
            // otherwise 1. consultaSql is replaced by the saved datos, or '' when datos is null.
            // The filter's own consultaSql is kept only when subTipo is 0 and the saved data is
            // null or modified-empty. For example, with subTipo 0 and no saved row, activado is 0
            // and the definition's consultaSql is used.
            var sql = "select  filtro.idfiltro, filtro.idtipogestor, nombre, imagen, texto, descripcion, " +
                "tipoFiltro, subTipo, campo, winform, isnull(filtroconfig.orden, filtro.orden) as orden, isnull(verfiltro, ISNULL(verFiltroDefecto, 1)) as ver, "+
                "grupo, campoVisualizacion, usarEtiquetasIni, nivelFiltro, otroscampos, "+
                "case when filtrosalvado.nombrefiltro is null  or (filtrosalvado.modificado = 1 and filtrosalvado.datos like '') " +
                "then 0 else 1 end as activado , case when subTipo = 0 and (filtrosalvado.datos is null or (filtrosalvado.modificado = 1 and filtrosalvado.datos like '')) " +
                "then consultaSql else isnull(filtrosalvado.datos, '') end as consultaSql, "+
                "filtrosalvado.incluirvacios, filtrosalvado.modificado, negacion, filtro.valorDefecto from grupofiltro "+
                "inner join filtro on filtro.idfiltro = grupofiltro.idfiltro "+
                "left outer join filtroconfig on filtroconfig.idfiltro = filtro.idfiltro and Codusu = @codusu "+
                "left outer join filtrosalvado on filtro.nombre = filtrosalvado.nombrefiltro and idconsulta = @idConsulta and (filtrosalvado.idgrupo is null or filtrosalvado.idgrupo = @idGrupo) " +
                "where idtipogestor = @idtipogestor and grupofiltro.idgrupo = @idGrupo and tipoFiltro = 0 and (isnull(verfiltro, 1) = 1 or filtrosalvado.idconsulta = @idConsulta) "+ 
                "order by orden ";
            var param = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idtipogestor", idtipogestor),
                new Parametro(DbType.Int32, "idConsulta", idConsulta),
                new Parametro(DbType.Int32, "idgrupo", idGrupo),
                new Parametro(DbType.Int32, "codusu", codusu)
            };
            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            foreach (DataRow row in dt.Rows)
            {
                // crearInstanciaFiltro reads consultaSql from the aliased column, so the merged
                // value, not the stored definition, ends up in the object.
                var nueva = crearInstanciaFiltro(row);
                // A null from the left join counts as not active, and likewise for modificado
                // below, because null never equals 1.
                nueva.activado = FactoriaConexionSqlServer.getNullableInt(row["activado"]) == 1;
                // With no saved row, incluirVacios defaults to 0.
                nueva.incluirVacios = FactoriaConexionSqlServer.getNullableInt(row["incluirVacios"]) ?? 0;
                nueva.modificado = FactoriaConexionSqlServer.getNullableInt(row["modificado"]) == 1;
                nueva.negacion = FactoriaConexionSqlServer.getNullableBool(row["negacion"]);
                ret.Add(nueva);
            }
            return ret;
        }

        /// <summary>
        /// Maps every gestorcolumna property to a named parameter for the insert in crearColumna.
        /// idcolumna is always bound but only used when the base-id path is off. tabla and the
        /// other extra names are bound by name, so their order has no effect.
        /// </summary>
        private List<Parametro> crearParametrosColumna(gestorcolumna columna)
        {
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idcolumna", columna.idcolumna),
                new Parametro(DbType.Int32, "idgrupo", columna.idgrupo),
                new Parametro(DbType.String, "nombre", columna.nombre),
                new Parametro(DbType.String, "tabla", columna.tabla),
                new Parametro(DbType.String, "texto", columna.texto),
                new Parametro(DbType.String, "campo", columna.campo),
                new Parametro(DbType.Int32, "tipo", columna.tipo),
                new Parametro(DbType.Int32, "orden", columna.orden),
                new Parametro(DbType.String, "imagenes", columna.imagenes),
                new Parametro(DbType.Int32, "usarEtiquetasIni", columna.usarEtiquetasIni),
                new Parametro(DbType.Int32, "desglosable", columna.desglosable),
                new Parametro(DbType.Int32, "actualizable", columna.actualizable),
                new Parametro(DbType.String, "campoVisualizacion", columna.campoVisualizacion),
                new Parametro(DbType.Int32, "anchoPropio", columna.anchoPropio),
                new Parametro(DbType.String, "tablaorigen", columna.tablaorigen),
                new Parametro(DbType.String, "parteSql", columna.parteSql),
                new Parametro(DbType.Int32, "parteSqlIdgestorbasedatos", columna.parteSqlIdgestorbasedatos),
                new Parametro(DbType.String, "parteSqlResto", columna.parteSqlResto),
                new Parametro(DbType.Int32, "verColumnaDefecto", columna.verColumnaDefecto)
            };
            return parametros;
        }

        public int crearColumna(string instancia, gestorcolumna columna, bool usarIdColumnaBase = true)
        {
            string sql = @"SET IDENTITY_INSERT gestorcolumna On
								insert into gestorcolumna (idcolumna,idgrupo, nombre, texto, campo, tipo, orden, imagenes, usarEtiquetasIni, tabla, desglosable, 
								actualizable, campoVisualizacion, anchoPropio, tablaorigen, parteSql, parteSqlIdgestorbasedatos, parteSqlResto, verColumnaDefecto) 
								values(@idbasecolumna, @idgrupo, @nombre, @texto, @campo, @tipo, @orden, @imagenes, @usarEtiquetasIni, @tabla, @desglosable, 
								@actualizable, @campoVisualizacion, @anchoPropio, @tablaorigen, @parteSql, @parteSqlIdgestorbasedatos, @parteSqlResto, @verColumnaDefecto)
								SET IDENTITY_INSERT gestorcolumna Off";
            // The cap at 100000 means ids at or above that value never drive the next base id.
            string sqlBaseId = @"DECLARE @idbasecolumna INT 
							    SET @idbasecolumna = (select max(idcolumna) + 1 as id from gestorcolumna where idcolumna < 100000) ";
            if (usarIdColumnaBase)
                sql = string.Format(@"{0}
								{1}", sqlBaseId, sql);
            else
                sql = sql.Replace("@idbasecolumna", "@idcolumna");
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosColumna(columna));
        }

        #endregion
    }
}
