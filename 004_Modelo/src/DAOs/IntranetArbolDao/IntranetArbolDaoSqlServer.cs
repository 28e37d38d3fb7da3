/*
 * Reads and writes the intranetarbol tree, whose rows point to their parent through idPadre, and
 * the intranetarbolNivelesDocs links that tie level rows to document rows. Every method resolves
 * its connection with ObtenerConfiguracion.getConexionTablaComun(instancia) and runs SQL through
 * FactoriaConexionSqlServer, reading into a DataTable or writing with a parameter list.
 * List-returning reads build on the DataTable methods and map each row with
 * parsearFilaGrupoIntranet. Inserts and full updates share crearParametrosGrupoIntranet. The class
 * keeps no state between calls, so calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;


namespace Modelo.DAOs.IntranetArbolDao
{
    public class IntranetArbolDaoSqlServer
    {
        /// <summary>
        /// Shortcut for the overload below with id_nivel 0, which always takes the plain filtered
        /// query rather than the level-based one.
        /// </summary>
        public List<intranetarbol> obtenerGruposIntranet(string instancia, int? idGrupo, intranetarbol.Tipos t)
        {
            return obtenerGruposIntranet(instancia, idGrupo, t, 0);
        }

        /// <summary>
        /// Picks one of two queries: a positive id_nivel uses the ancestor-walking client query,
        /// which filters by level and type only; otherwise the plain query runs with idGrupo and no
        /// level filter.
        /// </summary>
        public List<intranetarbol> obtenerGruposIntranet(string instancia, int? idGrupo, intranetarbol.Tipos t, int id_nivel)
        {
            List<intranetarbol> lista = new List<intranetarbol>();
            DataTable tabla;
            if (id_nivel > 0)
            {
                tabla = obtenerGruposIntranetDatatableCliente(instancia, t, id_nivel);
            }
            else
                tabla = obtenerGruposIntranetDatatable(instancia, idGrupo, t, 0);

            //no hay
            if (tabla.Rows.Count <= 0)
                return lista;

            foreach (DataRow fila in tabla.Rows)
            {
                lista.Add(parsearFilaGrupoIntranet(fila));
            }
            return lista;
        }

        public DataTable obtenerGruposIntranetDatatable(string instancia, int? idGrupo, intranetarbol.Tipos t, int idNivel)
        {
            string consulta = @"SELECT id, idPadre, ruta, nombre, html, publico, operador, tipo, nivelseguridad FROM intranetarbol ";
            List<Parametro> param = new List<Parametro>();
            string filter = " WHERE ";
            consulta += " ";

            switch (t)
            {
                case intranetarbol.Tipos.CualquieraEmpresa:
                    consulta += filter + " tipo IN (0, 1) "; //tipos empresa
                    filter = " AND ";
                    break;
                case intranetarbol.Tipos.CualquieraCliente:
                    consulta += filter + " tipo IN (2, 3) "; //tipos cliente
                    filter = " AND ";
                    break;
                case intranetarbol.Tipos.CualquierFicha:
                    consulta += filter + " tipo IN (4, 5) "; //tipos ficha
                    filter = " AND ";
                    break;
                case intranetarbol.Tipos.Todos:
                    break;
                // Any other value is a single concrete type, bound as a smallint parameter from
                // the enum's numeric value.
                default:
                    consulta += filter + " tipo = @tipo ";
                    param.Add(new Parametro(System.Data.DbType.Int16, "tipo", (short)t));
                    filter = " AND ";
                    break;
            }

            // Keeps only rows listed as documents of the given level in intranetarbolNivelesDocs.
            if (idNivel > 0)
            {
                consulta += filter + " id in (select idDocumento from intranetarbolNivelesDocs where idNivel = @idNivel) ";
                param.Add(new Parametro { nombre = "idNivel", valor = idNivel});
                filter = " AND ";
            }
            
            // A null idGrupo drops the parent filter entirely, so rows at every depth match; it
            // does not select root rows.
            if (idGrupo.HasValue)
            {
                consulta += filter + " idPadre = @idPadre ";
                param.Add(new Parametro(System.Data.DbType.Int32, "idPadre", idGrupo));
            }
            consulta += " ORDER BY nombre";

            DataTable t2 = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
            return t2;
        }

        /// <summary>
        /// The recursive CTE starts from the rows linked to the level and repeatedly adds each
        /// row's parent, so the result holds the linked rows plus all their ancestors. Shared
        /// ancestors appear once per path, which is why the final SELECT uses DISTINCT. html is
        /// cast to varchar(max), a type DISTINCT can compare. Only rows whose tipo equals t are
        /// returned.
        /// </summary>
        public DataTable obtenerGruposIntranetDatatableCliente(string instancia, intranetarbol.Tipos t, int id_nivel)
        {
            string consulta = @"WITH ArbolClientes (id, idPadre, ruta, nombre, html, publico, operador, tipo, nivelseguridad) AS (
											    SELECT i.*
											    FROM intranetarbol AS i
											    WHERE id in (select idDocumento from intranetarbolNivelesDocs where idNivel = @idNivel)
											    UNION ALL
											    SELECT i.*
											    FROM intranetarbol AS i
											    INNER JOIN ArbolClientes AS d
												    ON i.id = d.idPadre
											    ) 
SELECT distinct id, idPadre, ruta, nombre, cast(html as varchar(max)) as html, publico, operador, tipo, nivelseguridad FROM ArbolClientes WHERE tipo = @tipo ORDER BY nombre";
            List<Parametro> param = new List<Parametro>();
            // Both parameters go in as Int32; tipo is the enum's numeric value.
            param.Add(new Parametro { nombre = "idNivel", tipo = System.Data.DbType.Int32, valor = id_nivel });
            param.Add(new Parametro { nombre = "tipo", tipo = System.Data.DbType.Int32, valor = (int)t });
            DataTable t2 = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
            return t2;
        }

        /// <summary>
        /// Returns the row with the given id, or null when there is none; only the first row is
        /// read.
        /// </summary>
        public intranetarbol buscarGrupoIntranet(string instancia, int id)
        {
            string consulta = @"SELECT id, idPadre, ruta, nombre, html, publico, operador, tipo, nivelseguridad FROM intranetarbol WHERE id = @id ORDER BY id ASC";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            DataTable t = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);

            intranetarbol grupo = null;
            if (t.Rows.Count > 0)
            {
                grupo = parsearFilaGrupoIntranet(t.Rows[0]);
            }
            return grupo;
        }

        /// <summary>
        /// Maps every column of the entity to a parameter, including id, which only the UPDATE
        /// uses. A null or empty operador is written as null, so an empty operador read back by
        /// parsearFilaGrupoIntranet as an empty string is stored again as null.
        /// </summary>
        private List<Parametro> crearParametrosGrupoIntranet(Entidades.intranetarbol grupo)
        {
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", grupo.id));
            param.Add(new Parametro(System.Data.DbType.String, "nombre", grupo.nombre));
            param.Add(new Parametro(System.Data.DbType.String, "ruta", grupo.ruta));
            param.Add(new Parametro(System.Data.DbType.Int32, "idPadre", grupo.idPadre));
            param.Add(new Parametro(System.Data.DbType.String, "html", grupo.html));
            param.Add(new Parametro(System.Data.DbType.Boolean, "publico", grupo.publico));
            if (!string.IsNullOrEmpty(grupo.operador))
                param.Add(new Parametro(System.Data.DbType.String, "operador", grupo.operador));
            else
                param.Add(new Parametro(System.Data.DbType.String, "operador", null));

            param.Add(new Parametro(System.Data.DbType.Int16, "tipo", (short)grupo.tipo));
            param.Add(new Parametro(System.Data.DbType.Int16, "nivelseguridad", grupo.nivelseguridad));
            return param;
        }

        /// <summary>
        /// Nullable columns idPadre and nivelseguridad go through the factory helpers. The text
        /// columns use ToString, so a database null becomes an empty string. The tipo column is
        /// read as a short and cast to the enum.
        /// </summary>
        internal intranetarbol parsearFilaGrupoIntranet(DataRow fila)
        {
            intranetarbol grupo = new intranetarbol();
            grupo.id = Convert.ToInt32(fila["id"]);
            grupo.idPadre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idPadre"]);
            grupo.ruta = fila["ruta"].ToString();
            grupo.nombre = fila["nombre"].ToString();
            grupo.html = fila["html"].ToString();
            grupo.publico = Convert.ToBoolean(fila["publico"]);
            grupo.operador = fila["operador"].ToString();
            grupo.tipo = (intranetarbol.Tipos)Convert.ToInt16(fila["tipo"]);
            grupo.nivelseguridad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["nivelseguridad"]);
            return grupo;
        }

        public int crearGrupoIntranet(string instancia, Entidades.intranetarbol grupo)
        {
            string consulta = "INSERT INTO intranetarbol (nombre, ruta, idPadre,html, publico, operador, tipo, nivelseguridad) VALUES (@nombre, @ruta, @idPadre, @html, @publico, @operador, @tipo, @nivelseguridad) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> param = crearParametrosGrupoIntranet(grupo);

            SqlParameter ret = new SqlParameter();
            ret.DbType = System.Data.DbType.Int32;
            ret.ParameterName = "@idRetorno";
            ret.Value = 0;
            ret.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, ret);

            return Convert.ToInt32(ret.Value);
        }

        /// <summary>
        /// Returns the value reported by ejecutarConsultaEscritura; child rows and level links of
        /// the group are not touched here.
        /// </summary>
        public int borrarGrupoIntranet(string instancia, int idgrupo)
        {
            string consulta = "DELETE FROM intranetarbol WHERE id = @id ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", idgrupo));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
        }

        /// <summary>
        /// Overwrites every column, including idPadre and tipo, of the row whose id matches
        /// grupo.id.
        /// </summary>
        public void actualizarGrupoIntranet(string instancia, Entidades.intranetarbol grupo)
        {
            string consulta = "UPDATE intranetarbol SET nombre = @nombre, ruta = @ruta, idPadre = @idPadre, html = @html, publico = @publico, operador = @operador, tipo = @tipo, nivelseguridad = @nivelseguridad WHERE id = @id";
            List<Parametro> param = crearParametrosGrupoIntranet(grupo);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
        }

        public void renombrarGrupoIntranet(string instancia, int id, string nuevoNombre)
        {
            string consulta = "UPDATE intranetarbol SET nombre = @nombre WHERE id = @id";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            param.Add(new Parametro(System.Data.DbType.String, "nombre", nuevoNombre));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
        }
        /// <summary>
        /// Changes parent and type in one statement, so a moved node can take the type of its new
        /// branch; a null nuevoPadre makes it a root.
        /// </summary>
        public void moverGrupoIntranet(string instancia, int id, int? nuevoPadre, intranetarbol.Tipos tipo)
        {
            string consulta = @"UPDATE intranetarbol SET idPadre = @idPadre, tipo = @tipo WHERE id = @id";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            param.Add(new Parametro(System.Data.DbType.Int32, "idPadre", nuevoPadre));
            param.Add(new Parametro(System.Data.DbType.Int32, "tipo", tipo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
        }

        /// <summary>
        /// A null nivelseguridad clears the column.
        /// </summary>
        public void asignarNivelSeguridadGrupoIntranet(string instancia, int id, short? nivelseguridad)
        {
            string consulta = "UPDATE intranetarbol SET nivelseguridad = @nivelseguridad WHERE id = @id";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            param.Add(new Parametro(System.Data.DbType.Int32, "nivelseguridad", nivelseguridad));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
        }
        /// <summary>
        /// Returns the tipo 4 rows linked as levels of the given document, with every column of
        /// intranetarbol.
        /// </summary>
        public DataTable obtenerNivelesFichasDocumento(string instancia, int idDocumento)
        {
            string consulta = "select i.* from intranetarbol i join intranetarbolNivelesDocs n on i.tipo = 4 and i.id = n.idNivel where n.idDocumento=@idDocumento";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "idDocumento", idDocumento));
            DataTable t = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
            return t;
        }
        /// <summary>
        /// The recursive CTE starts at public rows with nivel 0 and walks down to children, adding
        /// one to nivel at each step. Children whose idPadre is null or at most 1 are not followed.
        /// Documents of the reached nodes are then joined and kept only when the node is linked to
        /// the requested level and has tipo 3 or 5. The constant columns give the result the same
        /// shape as other document listings. string.Format puts the text from
        /// propiedadesAdjun.BuildPublicarWeb(null) in place of {0}.
        /// </summary>
        public DataTable obtenerDocumentosClientePorNivel(string instancia, int idNivel)
        {
            //los documentos del arbol de la carpeta:
            string consulta = string.Format(
                @"WITH ArbolClientes (id, idPadre, nombre, html, publico, tipo, nivel) AS 
							(	
								select id, idPadre, nombre, html, publico, tipo, 0 as nivel
								from intranetarbol	
								where publico = 1 
	
								UNION all 

								select ia.id, ia.idPadre, ia.nombre, ia.html, ia.publico, ia.tipo, a.nivel + 1 nivel
								from intranetarbol ia
								inner join ArbolClientes a on ia.idPadre = a.id	
								where isnull(ia.idPadre,0) > 1	
							) 
							SELECT DISTINCT CONVERT(datetime, null) fechaactuacion, -1 linea, CONVERT(datetime, null) fechadcto, -1 lineadcto, iad.nombredocumento titulo, iad.rutadocumento nombrecarta
							, CONVERT(datetime, null) fechaftp, 'Doc. Interna' origen, '' sactuacion, '' titulo2, '' titulo3, '' titulo4, '' ubicación, convert(int,null) principal, iad.id
							, '' tipodocumento, '' campo1, '' campo2, '' campo3, '' campo4, 0 as clasificacion, 'intranetarboldocumento' tabla
							, iad.id idadjunto, convert(smallint,-1) idTabla, convert(int,-1) idcarpeta, 11 nombrecarpeta, CONVERT(datetime, null) fechahora, convert(int,-1) idAdjun, iad.id idAdjunOrigen, convert(int,-1) idtablaOrigen
							, convert(bit,0) seleccionado, convert(int,null) color, '' enlace, {0}, convert(int,null) creadoporsubusu, convert(int,null) creadoporicodcli
							FROM intranetarboldocumento iad 
							inner join ArbolClientes on iad.idintranetarbol = ArbolClientes.id
							left join intranetarbolNivelesDocs ind on ArbolClientes.id = ind.idDocumento 
							where ind.idNivel = @idNivel and ArbolClientes.tipo in(3,5)", Modelo.Entidades.propiedadesAdjun.BuildPublicarWeb(null));
            
            List <Parametro> param = new List<Parametro>();
            param.Add(new Parametro { nombre = "idNivel", tipo = System.Data.DbType.Int32, valor = idNivel });
            DataTable t = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);

            return t;
        }

        /// <summary>
        /// Field&lt;int&gt; throws on a database null, so the row must have all three columns
        /// filled.
        /// </summary>
        internal intranetarbolNivelesDocs DataRowANivelDoc(DataRow fila)
        {
            intranetarbolNivelesDocs nuevo = new intranetarbolNivelesDocs
            {
                id = fila.Field<int>("id"),
                idNivel = fila.Field<int>("idNivel"),
                idDocumento = fila.Field<int>("idDocumento")
            };
            return nuevo;
        }

        internal void crearNivelFicha(string instancia, intranetarbolNivelesDocs ent)
        {
            string consulta = @"insert into intranetarbolNivelesDocs (idNivel, idDocumento) values (@idNivel, @idDocumento) SET @retorno = SCOPE_IDENTITY()";
            SqlParameter ret = new SqlParameter();
            ret.DbType = System.Data.DbType.Int32;
            ret.ParameterName = "@retorno";
            ret.Value = 0;
            ret.Direction = ParameterDirection.Output;

            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "idNivel", ent.idNivel));
            param.Add(new Parametro(System.Data.DbType.Int32, "idDocumento", ent.idDocumento));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, ret);
            ent.id = Convert.ToInt32(ret.Value);
        }

        /// <summary>
        /// Deletes by the link's own id, so ent.id must be set, for example by crearNivelFicha or
        /// DataRowANivelDoc.
        /// </summary>
        internal void borrarNivelFicha(string instancia, intranetarbolNivelesDocs ent)
        {
            string consulta = @"delete from intranetarbolNivelesDocs where id = @id";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(System.Data.DbType.Int32, "id", ent.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, param, null);
        }

        /// <summary>
        /// Maps the root access levels to entities; an empty table gives an empty list.
        /// </summary>
        internal List<intranetarbol> ObtenerNivelesAccesoClientes(string instancia)
        {
            List<intranetarbol> ListaNiveles = new List<intranetarbol>();
            DataTable tabla = ObtenerNivelesAccesoClientesDatatable(instancia);
            if (tabla.Rows.Count > 0)
            {
                ListaNiveles.AddRange((from DataRow fila in tabla.Rows select parsearFilaGrupoIntranet(fila)));
            }
            return ListaNiveles;
        }

        /// <summary>
        /// Access levels are tipo 4 rows with no parent; the query takes no parameters.
        /// </summary>
        internal DataTable ObtenerNivelesAccesoClientesDatatable(string instancia)
        {
            string consulta = @"select id, idPadre, ruta, nombre, html, publico, operador, tipo, nivelseguridad from intranetarbol where tipo = 4 and idPadre is null";
            DataTable tblDatos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, null, null);
            return tblDatos;
        }

        /// <summary>
        /// Delegates the whole query on intranetarbolNivelesDocs to the factory's generic filter
        /// method.
        /// </summary>
        internal DataTable obtenerNivelFichaFiltro(string instancia, SqlFilter filtro)
        {
            return FactoriaConexionSqlServer.obtenerTablaFiltro(instancia, "intranetarbolNivelesDocs", filtro);
        }
    }
}
