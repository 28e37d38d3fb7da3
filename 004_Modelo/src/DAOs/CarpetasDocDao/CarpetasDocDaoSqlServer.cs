/*
 * Manages document folders stored in carpetasDoc and the predefined folder trees stored in
 * ArbolCarpetasDocPredef, always against the database of the company chosen by instancia and
 * numEmpresa. Folders form a tree through idpadre. A case's root folder is marked with idmaster 1,
 * and a tree's root has no parent (idpadre NULL or 0). Lookups that could match several rows use
 * TOP 1 with ORDER BY idcarpeta or id, so the row with the lowest id always wins. Some methods
 * return mapped carpetasDoc objects through carpetasDoc.FromDataRow, and others return the raw
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos.Carpetas;

namespace Modelo.DAOs.CarpetasDocDao
{
    /// <summary>
    /// Document folders (table carpetasDoc). A case's folders carry its inumexp and iyear; the
    /// folders of a predefined tree carry the tree's id in idArbolPredef instead. The predefined
    /// trees themselves are rows of ArbolCarpetasDocPredef.
    /// </summary>
    public class CarpetasDocDaoSqlServer
    {
        /// <summary>
        /// Deletes every folder row of the case in one statement, the master folder included. Rows
        /// that only have idArbolPredef set are not matched unless they carry the same inumexp and
        /// iyear.
        /// </summary>
        public void EliminarCarpetasDoc(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = " DELETE FROM [carpetasDoc] WHERE inumexp = @inumexp AND iyear = @iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Inserts the folder and returns its new idcarpeta, which is also set on the object.
        /// </summary>
        public int CrearCarpeta(string instancia, int numEmpresa, carpetasDoc carpeta)
        {
            // The INSERT and the SCOPE_IDENTITY read share one batch, so the id returned is the
            // one from this insert.
            string consulta = " INSERT INTO [carpetasDoc] (nombre, inumexp, iyear, idpadre, tipo, permiso, idmaster, idArbolPredef) " +
                              " VALUES (@nombre, @inumexp, @iyear, @idpadre, @tipo, @permiso, @idmaster, @idArbolPredef) SET @idRetorno = SCOPE_IDENTITY()";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", carpeta.nombre));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", carpeta.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", carpeta.iyear));
            parametros.Add(new Parametro(DbType.Int32, "idpadre", carpeta.idpadre));
            parametros.Add(new Parametro(DbType.Int32, "tipo", carpeta.tipo));
            // permiso is sent as Int16, while the other numeric columns are sent as Int32.
            // ActualizarCarpeta uses the same types.
            parametros.Add(new Parametro(DbType.Int16, "permiso", carpeta.permiso));
            parametros.Add(new Parametro(DbType.Int32, "idmaster", carpeta.idmaster));
            parametros.Add(new Parametro(DbType.Int32, "idArbolPredef", carpeta.idArbolPredef));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, idRetorno);
            // Writing the id back to carpeta means a caller can use the object straight away, for
            // example as the idpadre of the next folder it creates.
            carpeta.idcarpeta = Convert.ToInt32(idRetorno.Value);
            return carpeta.idcarpeta;
        }

        /// <summary>
        /// The case's master folder (idmaster 1), or null when it has none yet.
        /// </summary>
        /// <summary>
        /// Carpetas del expediente (o del cliente, con iyear 0); sin incluirMaster se omite la carpeta raíz del expediente.
        /// </summary>
        public DataTable BuscarTodasCarpetasExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool incluirMaster, bool ordenarPorNombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Without incluirMaster, ISNULL(idmaster, 0) <> 1 drops only rows whose idmaster is 1.
            // Rows with NULL or any other idmaster are kept, because a plain idmaster <> 1 would
            // also drop the NULL rows. Ordering is by nombre or by creation id, depending on
            // ordenarPorNombre.
            string consulta = " SELECT * FROM [carpetasDoc] WHERE inumexp = @inumexp AND iyear = @iyear " +
                (incluirMaster ? "" : " AND ISNULL(idmaster, 0) <> 1 ") +
                (ordenarPorNombre ? " ORDER BY nombre " : " ORDER BY idcarpeta ");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns null when no folder has that id; otherwise the single row is mapped with
        /// carpetasDoc.FromDataRow.
        /// </summary>
        public carpetasDoc BuscarCarpeta(string instancia, int numEmpresa, int idcarpeta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM [carpetasDoc] WHERE idcarpeta = @idcarpeta ", parametros);
            return tabla.Rows.Count == 0 ? null : carpetasDoc.FromDataRow(tabla.Rows[0]);
        }

        /// <summary>
        /// Returns the case's root folder, the row with idmaster 1, or null when the case has none
        /// yet. If several such rows exist, ORDER BY idcarpeta makes the one created first win.
        /// </summary>
        public carpetasDoc BuscarCarpetaMasterExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT TOP 1 * FROM [carpetasDoc] WHERE inumexp = @inumexp AND iyear = @iyear AND idmaster = 1 ORDER BY idcarpeta ", parametros);
            return tabla.Rows.Count == 0 ? null : carpetasDoc.FromDataRow(tabla.Rows[0]);
        }

        /// <summary>
        /// The predefined tree of that origin and type, or null.
        /// </summary>
        public ArbolCarpetasDocPredef BuscarArbolCarpetasPredef(string instancia, int numEmpresa, ArbolCarpetasDocPredef.Origen origen, int tipo)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The Origen enum is stored as its integer value. The same cast is undone in the
            // mapping below, so both must keep the same numbering.
            parametros.Add(new Parametro(DbType.Int32, "origen", (int)origen));
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT TOP 1 id, origen, tipo FROM [ArbolCarpetasDocPredef] WHERE origen = @origen AND tipo = @tipo ORDER BY id ", parametros);
            if (tabla.Rows.Count == 0) return null;

            DataRow fila = tabla.Rows[0];
            ArbolCarpetasDocPredef arbol = new ArbolCarpetasDocPredef();
            arbol.id = Convert.ToInt32(fila["id"]);
            arbol.origen = (ArbolCarpetasDocPredef.Origen)Convert.ToInt32(fila["origen"]);
            arbol.tipo = Convert.ToInt32(fila["tipo"]);
            return arbol;
        }

        /// <summary>
        /// Every folder of the predefined tree, parents before their children where ids allow.
        /// </summary>
        public DataTable ObtenerCarpetasArbolPredef(string instancia, int numEmpresa, int idArbolPredef)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idArbolPredef", idArbolPredef));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM [carpetasDoc] WHERE idArbolPredef = @idArbolPredef ORDER BY idcarpeta ", parametros);
        }

        /// <summary>
        /// Removes the predefined tree of that origin and type together with its folders.
        /// </summary>
        public void EliminarArbolCarpetasDocPredef(string instancia, int numEmpresa, ArbolCarpetasDocPredef.Origen origen, int tipo)
        {
            // Both DELETEs run in one batch, and the folders are removed first on purpose. The
            // folder statement finds its trees through a subquery on ArbolCarpetasDocPredef, so if
            // the tree rows were deleted first that subquery would match nothing and the folders
            // would be left behind.
            string consulta = " DELETE FROM [carpetasDoc] WHERE idArbolPredef IN (SELECT id FROM [ArbolCarpetasDocPredef] WHERE origen = @origen AND tipo = @tipo); " +
                              " DELETE FROM [ArbolCarpetasDocPredef] WHERE origen = @origen AND tipo = @tipo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "origen", (int)origen));
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Subcarpetas directas de la carpeta, por nombre.
        /// </summary>
        public DataTable BuscarCarpetasHijas(string instancia, int numEmpresa, int idpadre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpadre", idpadre));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM [carpetasDoc] WHERE idpadre = @idpadre ORDER BY nombre ", parametros);
        }

        /// <summary>
        /// Id de la subcarpeta con ese nombre dentro de la carpeta; 0 si no existe.
        /// </summary>
        public int BuscarCarpeta(string instancia, int numEmpresa, int idpadre, string nombre)
        {
            // Looks for a child with that exact name under one parent. Because of TOP 1 ORDER BY
            // idcarpeta, the oldest match wins when names repeat.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpadre", idpadre));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT TOP 1 idcarpeta FROM [carpetasDoc] WHERE idpadre = @idpadre AND nombre = @nombre ORDER BY idcarpeta ", parametros);
            // A missing child gives 0 rather than null, so callers test for 0 before creating the
            // folder.
            return tabla.Rows.Count == 0 ? 0 : Convert.ToInt32(tabla.Rows[0]["idcarpeta"]);
        }

        /// <summary>
        /// La carpeta raíz (sin padre) del árbol predefinido, o null.
        /// </summary>
        public carpetasDoc BuscarCarpetaRaizDeArbolPredef(string instancia, int numEmpresa, int idArbolPredef)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idArbolPredef", idArbolPredef));
            // ISNULL(idpadre, 0) = 0 treats a NULL parent and a parent of 0 alike as the root. If
            // a tree has more than one such row, the lowest idcarpeta is returned.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT TOP 1 * FROM [carpetasDoc] WHERE idArbolPredef = @idArbolPredef AND ISNULL(idpadre, 0) = 0 ORDER BY idcarpeta ", parametros);
            return tabla.Rows.Count == 0 ? null : carpetasDoc.FromDataRow(tabla.Rows[0]);
        }

        /// <summary>
        /// Updates only nombre, idpadre, tipo and permiso. The owner fields (inumexp, iyear,
        /// idmaster, idArbolPredef) stay as they were, so a folder cannot move to another case or
        /// tree through this method. Changing idpadre moves the folder together with its whole
        /// subtree.
        /// </summary>
        public void ActualizarCarpeta(string instancia, int numEmpresa, carpetasDoc carpeta)
        {
            string consulta = " UPDATE [carpetasDoc] SET nombre = @nombre, idpadre = @idpadre, tipo = @tipo, permiso = @permiso WHERE idcarpeta = @idcarpeta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", carpeta.nombre));
            parametros.Add(new Parametro(DbType.Int32, "idpadre", carpeta.idpadre));
            parametros.Add(new Parametro(DbType.Int32, "tipo", carpeta.tipo));
            parametros.Add(new Parametro(DbType.Int16, "permiso", carpeta.permiso));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", carpeta.idcarpeta));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes only the row with that id. Its subfolders are not touched by this statement, so
        /// a caller removing a branch has to handle them itself.
        /// </summary>
        public void EliminarCarpeta(string instancia, int numEmpresa, int idcarpeta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM [carpetasDoc] WHERE idcarpeta = @idcarpeta ", parametros);
        }
    }
}
