/*
 * Turns a flat DataTable of tasks into a grouped tree for display. cargarArbol walks every row
 * and, for each grouping column in order, hands the row's key and formatted text to an
 * ArbolGrupoTareas. agruparDatos then adds four grouping columns, reparents each task row and
 * appends one extra row per tree node. The table must already have id, idPadre, orden, descripcion
 * and realizada columns. The public agruparDatos(datos, agrupaciones) runs both steps in sequence,
 * while the tree overload can be called on its own with a tree built earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Auxiliar;
using Modelo.Servicios;
using System.Data.SQLite;
using Modelo.Servicios.ServicioGestorConsultas;
using System.Windows.Forms;
using System.Data.OleDb;
using Modelo.Factorias;
using System.Transactions;

namespace Modelo.Gestor
{
    public class GestorTareas
    {
        public static void agruparDatos(DataTable datos, List<gestortareacolumna> agrupaciones)
        {
            ArbolGrupoTareas arbol =cargarArbol(datos, agrupaciones);
            agruparDatos(datos, arbol);
        }

        public static ArbolGrupoTareas cargarArbol(DataTable datos, List<gestortareacolumna> agrupaciones)
        {
            ArbolGrupoTareas arbol = new ArbolGrupoTareas();
            if (agrupaciones.Count != 0)
            {
                foreach (DataRow fila in datos.Rows)
                {
                    int id = (int)fila["id"];

                    List<string> lstIds = new List<string>();
                    List<string> lstValores = new List<string>();
                    foreach (gestortareacolumna ag in agrupaciones)
                    {
                        string valor = Metadatos.formatearValor(fila[ag.campoTexto],ag.formato);
                        string id_valor = "";
                        // A composite key such as "a|b" is read from each named column and
                        // rejoined with '|', so one grouping level can be keyed on several
                        // columns. A '|' at index 0 does not count as composite, and the whole
                        // text is then used as one column name.
                        if (ag.campoClave.IndexOf('|') > 0)
                        {
                            string[] partes = ag.campoClave.Split('|');
                            foreach (string parte in partes)
                            {
                                id_valor += (id_valor != "" ? "|" : "") + fila[parte].ToString();    
                            }
                            
                        }
                        else
                        {
                            object valorCampoClave = fila[ag.campoClave];
                            // Null or DBNull key values become an empty string key.
                            id_valor = (valorCampoClave is DBNull || valorCampoClave == null) ? "" : valorCampoClave.ToString();
                        }
                        lstIds.Add(id_valor);
                        lstValores.Add(valor);
                    }
                    // Both lists run parallel to agrupaciones: index i holds the key and display
                    // text for grouping level i.
                    arbol.crearNodo(id, agrupaciones, lstIds, lstValores);
                }
            }
            arbol.ordenarNodos();
            return arbol;
        }

        public static void agruparDatos(DataTable datos, ArbolGrupoTareas arbol)
        {
            if (datos == null) return;
            // An existing idGrupo column marks a table that is already grouped, so a second call
            // leaves it unchanged instead of failing on duplicate column names.
            if (datos.Columns.Contains("idGrupo")) return;
            datos.Columns.Add("idGrupo", typeof(int));
            datos.Columns.Add("idPadreAgrupado", typeof(int));
            datos.Columns.Add("campoAgrupacion", typeof(string));
            datos.Columns.Add("valorAgrupacion", typeof(string));
            foreach (DataRow fila in datos.Rows)
            {
                int id = (int)fila["id"];
                int? padre = FactoriaConexionSqlServer.getNullableInt(fila["idPadre"]);
                int numero = arbol.obtenerGrupo(id);
                if (padre != null)
                {
                    int numeroPadre = arbol.obtenerGrupo(padre.Value);
                    // A task whose parent lands in the same group keeps that parent, so subtask
                    // nesting survives inside a group. Otherwise the task hangs directly under its
                    // group node: with the parent in group 7 and the child in group 9, the child
                    // gets idPadreAgrupado 9.
                    if (numero == numeroPadre)
                    {
                        fila["idPadreAgrupado"] = padre;
                        continue;
                    }
                }
                fila["idPadreAgrupado"] = numero;
            }
            // Group rows are added only after the loop, because adding rows while enumerating
            // datos.Rows is not allowed.
            incluirAgrupacion(datos, arbol.Raiz);
        }

        private static void incluirAgrupacion(DataTable datos, NodoGrupoTareas nodo)
        {
            // Children are visited by Orden, and each node's row is added before the rows of its
            // descendants, giving a pre-order listing. Top-level nodes point at the root's Id.
            List<NodoGrupoTareas> listaNodosOrdenados = nodo.Nodos.OrderBy(n => n.Orden).ToList();
            foreach (NodoGrupoTareas hijo in listaNodosOrdenados)
            {
                DataRow fila = datos.NewRow();
                fila["idPadreAgrupado"] = nodo.Id;
                fila["idGrupo"] = hijo.Id;
                // Group rows reuse the node Id as their id, so task rows can reach them through
                // idPadreAgrupado.
                fila["id"] = hijo.Id;
                fila["campoAgrupacion"] = hijo.Campo.campoClave;
                fila["valorAgrupacion"] = hijo.Valor;
                fila["orden"] = hijo.Orden;
                string texto = hijo.Texto;
                // A node with no text shows its field label instead, e.g. label Cliente gives
                // "<<Cliente Vacío>>".
                if (string.IsNullOrEmpty(texto)) texto = string.Format("<<{0} Vacío>>",hijo.Campo.campoEtiqueta);
                fila["descripcion"] = texto;
                fila["realizada"] = 0;
                datos.Rows.Add(fila);

                incluirAgrupacion(datos, hijo);
            }
        }

    }



}
