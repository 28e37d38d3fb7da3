/*
 * Reads and writes the mail folder tree and the messages filed in each folder, against the
 * common-table connection of the given instance. Every method builds a Parametro list and SQL text
 * and passes both to FactoriaConexionSqlServer. A folder position is the operator, Node,
 * ChildIndex and an optional SubChild path. parametrosCarpeta builds that shared set, so that
 * lookup, listing and deletion filter the same way. obtenerSiguienteCarpeta picks a free index
 * from what buscarCarpetas returns, and both message queries take their origen ranges from
 * condicionOrigenCarpeta.
 */
namespace Modelo.DAOs.CorreoDao
{
    using Configuracion;
    using DAOs.Factorias;
    using Entidades.Generic;
    using Entidades.Generic.Comun;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Management.Instrumentation;

    /// <summary>
    /// Carpetas del árbol de correo (tabla treeview: Node, ChildIndex y SubChild, con SubChild la
    /// ruta "a.b.c" bajo ChildIndex) y mensajes de una carpeta (mail: Node es el ChildIndex de la
    /// carpeta; origen 0 no asociados, de 1 a 99 asociados, 100 internos y -2 eliminados).
    /// </summary>
    public partial class CorreoDaoSqlServer
    {
        #region Carpetas

        /// <summary>
        /// Returns every folder of the operator, sorted by Node, ChildIndex and SubChild; an
        /// operator with no folders gets an empty list.
        /// </summary>
        public List<treeview> obtenerCarpetasCorreo(string instancia, int codOperador)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM treeview WHERE iCodOpe = @iCodOpe ORDER BY Node, ChildIndex, SubChild", parametros);
            return tabla.Rows.Cast<DataRow>().Select(parsearFilaCarpeta).ToList();
        }

        public int crearCarpeta(string instancia, treeview carpeta)
        {
            // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the identity
            // generated by this INSERT.
            string sql = "INSERT INTO treeview (Node, ChildIndex, SubChild, Caption, iCodOpe) VALUES (@Node, @ChildIndex, @SubChild, @Caption, @iCodOpe) " +
                "SET @idRetorno = SCOPE_IDENTITY() ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Node", carpeta.Node));
            parametros.Add(new Parametro(DbType.Int32, "ChildIndex", carpeta.ChildIndex));
            parametros.Add(new Parametro(DbType.String, "SubChild", carpeta.SubChild));
            parametros.Add(new Parametro(DbType.String, "Caption", carpeta.Caption));
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", carpeta.iCodOpe));
            // The output parameter is built as a SqlParameter outside the Parametro list because
            // its Value has to be read back after ejecutarConsultaEscritura returns.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, par);
            // The new id is written into the caller's carpeta object as well as returned.
            carpeta.id = Convert.ToInt32(par.Value);
            return carpeta.id;
        }

        public treeview buscarCarpeta(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM treeview WHERE id = @id", parametros);
            // Unlike the positional overload, a missing row throws InstanceNotFoundException
            // instead of returning null.
            if (tabla.Rows.Count < 1) throw new InstanceNotFoundException(id.ToString() + " treeview");
            return parsearFilaCarpeta(tabla.Rows[0]);
        }

        /// <summary>
        /// La carpeta de esa posición, o null si no existe.
        /// </summary>
        public treeview buscarCarpeta(string instancia, int node, int childIndex, string subChild, int codOperador)
        {
            // When subChild is null, parametrosCarpeta leaves out @SubChild, and the SQL below
            // then does not reference it.
            List<Parametro> parametros = parametrosCarpeta(node, childIndex, subChild, codOperador);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "SELECT * FROM treeview WHERE iCodOpe = @iCodOpe AND Node = @Node AND ChildIndex = @ChildIndex AND " +
                (subChild == null ? "ISNULL(SubChild, '') = ''" : "SubChild = @SubChild"), parametros);
            // If several rows match, only the first is returned.
            return tabla.Rows.Count > 0 ? parsearFilaCarpeta(tabla.Rows[0]) : null;
        }

        /// <summary>
        /// Subcarpetas directas de la carpeta; childIndex -2 es la raíz del nodo.
        /// </summary>
        public DataTable buscarCarpetas(string instancia, int node, int childIndex, string subChild, int codOperador)
        {
            List<Parametro> parametros = parametrosCarpeta(node, childIndex, subChild, codOperador);
            string sql = "SELECT * FROM treeview WHERE iCodOpe = @iCodOpe AND Node = @Node AND ";
            // With childIndex -2, any ChildIndex matches and only rows with no SubChild are kept,
            // so @ChildIndex is sent but not used.
            if (childIndex == -2)
                sql += "ISNULL(SubChild, '') = ''";
            else if (subChild == null)
                sql += "ChildIndex = @ChildIndex AND ISNULL(SubChild, '') <> '' AND SubChild NOT LIKE '%.%'";
            else
                sql += "ChildIndex = @ChildIndex AND SubChild LIKE @SubChild + '.%' AND SubChild NOT LIKE @SubChild + '.%.%'";
            // SubChild sorts as text, so "10" comes before "2"; for that reason
            // obtenerSiguienteCarpeta takes the maximum over all rows rather than reading the last
            // one.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql + " ORDER BY ChildIndex, SubChild", parametros);
        }

        public treeview parsearFilaCarpeta(DataRow fila)
        {
            // Every lookup method maps its rows through this one conversion.
            return GenericEntityHelper.FromDataRow<treeview>(fila);
        }

        /// <summary>
        /// Primera posición libre para una subcarpeta nueva: el mayor índice de las subcarpetas
        /// directas más uno (0 si no hay).
        /// </summary>
        public int obtenerSiguienteCarpeta(string instancia, int node, int childIndex, string subChild, int codOperador)
        {
            // Example: subfolders "3.0", "3.1" and "3.4" under "3" give indices 0, 1 and 4, so the
            // result is 5; gaps are not reused.
            DataTable hijas = buscarCarpetas(instancia, node, childIndex, subChild, codOperador);
            int siguiente = 0;
            foreach (DataRow fila in hijas.Rows)
            {
                int indice;
                // At root level the index is the ChildIndex column; below it, the index is the
                // last segment of the SubChild path.
                if (childIndex == -2)
                    indice = Convert.ToInt32(fila["ChildIndex"]);
                else
                {
                    string ruta = fila["SubChild"].ToString();
                    // For a path without a dot, LastIndexOf returns -1, so the whole string is
                    // parsed. A segment that does not parse leaves indice at 0, which still pushes
                    // siguiente to at least 1.
                    int.TryParse(ruta.Substring(ruta.LastIndexOf('.') + 1), out indice);
                }
                siguiente = Math.Max(siguiente, indice + 1);
            }
            return siguiente;
        }

        /// <summary>
        /// Only Caption changes, so the folder keeps its Node, ChildIndex and SubChild position,
        /// and the messages filed under it stay put.
        /// </summary>
        public void renombrarCarpeta(string instancia, int id, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "Caption", nombre));
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "UPDATE treeview SET Caption = @Caption WHERE id = @id", parametros);
            // Zero affected rows means no folder has that id.
            if (filas < 1) throw new InstanceNotFoundException(id.ToString() + " treeview");
        }

        /// <summary>
        /// Borra la carpeta y todas las que cuelgan de ella.
        /// </summary>
        public void borrarCarpetaMasHijos(string instancia, int node, int childIndex, string subChild, int codOperador)
        {
            // With a null subChild no SubChild condition is added, so every row under that Node
            // and ChildIndex is deleted. With "3.1", the rows "3.1" and "3.1.x" are removed but
            // "3.10" is not, because the pattern requires the dot. Only treeview rows are deleted;
            // mail rows are left as they are.
            List<Parametro> parametros = parametrosCarpeta(node, childIndex, subChild, codOperador);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "DELETE treeview WHERE iCodOpe = @iCodOpe AND Node = @Node AND ChildIndex = @ChildIndex" +
                (subChild == null ? "" : " AND (SubChild = @SubChild OR SubChild LIKE @SubChild + '.%')"), parametros);
        }

        /// <summary>
        /// The parameter names must match the @ names used by buscarCarpeta, buscarCarpetas and
        /// borrarCarpetaMasHijos.
        /// </summary>
        private static List<Parametro> parametrosCarpeta(int node, int childIndex, string subChild, int codOperador)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            parametros.Add(new Parametro(DbType.Int32, "Node", node));
            parametros.Add(new Parametro(DbType.Int32, "ChildIndex", childIndex));
            if (subChild != null)
                parametros.Add(new Parametro(DbType.String, "SubChild", subChild));
            return parametros;
        }

        #endregion

        #region Mensajes de una carpeta

        private static string condicionOrigenCarpeta(bool recibidos, bool esInterno)
        {
            // esInterno takes precedence over recibidos. In the non-received branch, a NULL origen
            // counts as 0. None of the three branches matches origen -2.
            if (esInterno)
                return " AND mail.origen = 100";
            return recibidos ? " AND mail.origen >= 1 AND mail.origen < 100" : " AND ISNULL(mail.origen, 0) = 0";
        }

        /// <summary>
        /// True si la carpeta o alguna de sus subcarpetas tiene mensajes.
        /// </summary>
        public bool carpetaContieneAlgunMensaje(string instancia, int childIndex, bool recibidos, string subChild, int codOperador)
        {
            // Node receives childIndex because mail.Node holds the folder's ChildIndex. esInterno
            // is always passed as false here, so messages with origen 100 are never counted.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "operador", codOperador));
            parametros.Add(new Parametro(DbType.Int32, "Node", childIndex));
            if (subChild != null)
                parametros.Add(new Parametro(DbType.String, "SubChild", subChild));
            // This is a subtree match: a null subChild adds no SubChild filter, so messages at any
            // depth under the Node count.
            string sql = "SELECT COUNT(*) FROM mail WHERE mail.operador = @operador AND mail.Node = @Node" + condicionOrigenCarpeta(recibidos, false) +
                (subChild == null ? "" : " AND (mail.SubChild = @SubChild OR mail.SubChild LIKE @SubChild + '.%')");
            object numero = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // The COUNT(*) scalar is converted and compared with zero.
            return Convert.ToInt32(numero) > 0;
        }

        /// <summary>
        /// Mensajes del operador en la carpeta (con verTodos, en todas), sin los eliminados salvo con
        /// ignorarEliminados. codigo (e iyear), icodopor e idMax, cuando se dan, limitan a los
        /// asociados a esa ficha de la empresa, a esa oportunidad y a los de id mayor que idMax;
        /// soloNoLeidos, a los no leídos.
        /// </summary>
        public DataTable obtenerMensajes(string instancia, int childIndex, bool recibidos, string subChild, int codOperador, string rutaCarpeta, bool verTodos,
            bool ignorarEliminados, int codigo, int iyear, bool esInterno, int? idMax, int icodopor, int numEmpresa, bool soloNoLeidos = false)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "operador", codOperador));
            // The column list starts from consultaObtenerMensaje and adds ruta, plus interno,
            // which is 1 when origen is 100 and 0 otherwise.
            string sql = consultaObtenerMensaje + ", mail.rutamail as ruta, case mail.origen when 100 then 1 else 0 end as interno FROM mail WHERE mail.operador = @operador";

            // With verTodos, the Node, SubChild and origen filters are all skipped.
            if (!verTodos)
            {
                // Unlike carpetaContieneAlgunMensaje, this matches the folder itself only: a null
                // subChild means rows with no SubChild, not the whole subtree.
                sql += " AND mail.Node = @Node" + condicionOrigenCarpeta(recibidos, esInterno) +
                    (subChild == null ? " AND ISNULL(mail.SubChild, '') = ''" : " AND mail.SubChild = @SubChild");
                parametros.Add(new Parametro(DbType.Int32, "Node", childIndex));
                if (subChild != null)
                    parametros.Add(new Parametro(DbType.String, "SubChild", subChild));
            }
            // The folder-mode origen condition already excludes -2, so this filter only changes
            // results when verTodos is set.
            if (!ignorarEliminados)
                sql += " AND ISNULL(mail.origen, 0) <> -2";
            if (soloNoLeidos)
                sql += " AND ISNULL(mail.leido, 0) = 0";
            // -1 means no filter for codigo, iyear and icodopor. iyear is only checked when codigo
            // is given, and numEmpresa is then matched against mail.usuario.
            if (codigo != -1)
            {
                sql += " AND mail.dcto = @dcto AND mail.usuario = @usuario";
                parametros.Add(new Parametro(DbType.Int32, "dcto", codigo));
                parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
                if (iyear != -1)
                {
                    sql += " AND mail.ano = @ano";
                    parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
                }
            }
            if (icodopor != -1)
            {
                sql += " AND mail.icodopor = @icodopor";
                parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            }
            // Restricts the result to ids strictly greater than idMax; null adds no condition.
            if (idMax.HasValue)
            {
                sql += " AND mail.id > @idMax";
                parametros.Add(new Parametro(DbType.Int32, "idMax", idMax.Value));
            }
            // Most recently downloaded messages come first.
            sql += " ORDER BY mail.fechadescarga DESC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        #endregion

        /// <summary>
        /// Quita la firma (línea de firma del operador) de sus cuentas: con nuevo, como firma de los
        /// mensajes nuevos; si no, como firma de las respuestas y reenvíos.
        /// </summary>
        public void borrarReferenciasFirmaMensajes(string instancia, int codOperador, int linea, bool nuevo)
        {
            // campo is always one of two fixed column names, never caller input.
            string campo = nuevo ? "iLineaFirmaNuevo" : "iLineaFirmaReRv";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", codOperador));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // Only that operator's accounts whose chosen field equals linea are set to NULL; the
            // other firma field is left unchanged.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia),
                "UPDATE cuencorreo SET " + campo + " = NULL WHERE iCodOpe = @iCodOpe AND " + campo + " = @linea", parametros);
        }
    }
}
