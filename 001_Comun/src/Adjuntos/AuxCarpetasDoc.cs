/*
 * Fills WinForms TreeViews with document folders and creates folders on demand. Trees are built
 * either from a service-built node hierarchy or from folder rows. Those rows are read level by
 * level from the database or filtered out of a DataTable by idpadre, and each node's expand state
 * is then taken from the registry. Each node carries its entity in Tag, which CrearNodoCarpeta
 * later casts back to carpetasDoc. Folders with idmaster 1 may get an unsaved Sin_especificar
 * child appended last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCarpetasDoc;

namespace Comun.Adjuntos
{
    public static class AuxCarpetasDoc
    {
        private static servicioCarpetasDoc SvcCarpetasDoc => Modelo.Factorias.Servicios.servicioCarpetasDoc;

        /// <summary>
        /// Looks up the predefined tree for origen and tipo, then shows its root folder and
        /// descendants in treeView, replacing its content.
        /// </summary>
        public static void CargarArbolPredef(string instancia, int numEmpresa, Modelo.Entidades.Adjuntos.Carpetas.ArbolCarpetasDocPredef.Origen origen, int tipo, TreeView treeView)
        {
            Modelo.Entidades.Adjuntos.Carpetas.ArbolCarpetasDocPredef arbolPredef
                = Modelo.Factorias.Servicios.servicioCarpetasDoc.BuscarArbolCarpetasPredef(instancia, numEmpresa, origen, tipo);

            CargarArbolPredefEnTreeView(instancia, numEmpresa, arbolPredef.id, treeView);
        }

        /// <summary>
        /// Rebuilds arbol from the service's node list inside BeginUpdate/EndUpdate so the control
        /// repaints once.
        /// </summary>
        public static void CargarArbol(string instancia, int numEmpresa, int inumexp, int iyear, TreeView arbol, bool esseleccion = false, bool excepciones = false)
        {
            arbol.BeginUpdate();

            arbol.Nodes.Clear();

            TreeNode nodoCarpetasAdjuntos          = null;
            List<servicioCarpetasDoc.NodoCarpetaDoc> fullTreeItems = SvcCarpetasDoc.ObtenerArbolCarpetas(instancia, numEmpresa, inumexp, iyear, esseleccion, excepciones);

            foreach (var item in fullTreeItems)
            {
                TreeNode treeNode = new TreeNode(FactoriaConexionSqlServer.getNullableString(item.Nombre));
                treeNode.Name     = treeNode.Text;
                var carpetaDoc    = item.Entidad as carpetasDoc;

                treeNode.Tag      = item.Entidad;
                arbol.Nodes.Add(treeNode);

                CargarNodosHijos(instancia, numEmpresa, item, treeNode);
                // If several roots are master folders, the last one is kept.
                if ((carpetaDoc != null) && carpetaDoc.idmaster == 1)
                {
                    nodoCarpetasAdjuntos = treeNode;
                }
                if (item.Expandir)
                  treeNode.Expand();
                else
                  treeNode.Collapse();
            }

            // Selects the first child of that master folder, if it has one.
            if (nodoCarpetasAdjuntos != null && nodoCarpetasAdjuntos.Nodes.Count > 0)
            {
                arbol.SelectedNode = nodoCarpetasAdjuntos.Nodes[0];
            }

            arbol.EndUpdate();
        }

        /// <summary>
        /// Copies the NodoCarpetaDoc hierarchy depth-first under padre, expanding or collapsing
        /// each node by its Expandir flag.
        /// </summary>
        public static void CargarNodosHijos(string instancia, int numEmpresa, servicioCarpetasDoc.NodoCarpetaDoc nodo, TreeNode padre)
        {
            foreach (var item in nodo.Hijos)
            {
                var child    = new TreeNode(item.Nombre);
                child.Name   = child.Text;
                child.Tag    = item.Entidad;
                padre.Nodes.Add(child);

                CargarNodosHijos(instancia, numEmpresa, item, child);
                if (item.Expandir)
                    child.Expand();
                else
                    child.Collapse();
            }
        }

        // Paso de carga de nodos desde la BD al TreeView
        public static void CargarNodosHijos(string instancia, int numEmpresa, int idpadre, TreeNode padre, DataTable tabla = null, bool buscarHijosEnBD = false)
        {
            // With buscarHijosEnBD each level is its own database query and tabla is ignored.
            // Otherwise tabla must be non-null and hold the whole tree, filtered per level with
            // Select. A null result from the service leaves padre without children.
            IEnumerable<DataRow> rows;

            if (buscarHijosEnBD)
                rows = SvcCarpetasDoc.buscarCarpetasdocHijos(instancia, numEmpresa, idpadre)?.AsEnumerable();
            else
                rows = tabla.Select($"idpadre = {idpadre}");

            if (rows == null)
                return;

            foreach (DataRow row in rows)
            {
                var item = carpetasDoc.FromDataRow(row);
                var nodo = new TreeNode(item.nombre);
                nodo.Tag = item;

                padre.Nodes.Add(nodo);
                // Children are loaded first because CargarClavesRegistroNodo decides by the node's
                // child count.
                CargarNodosHijos(instancia, numEmpresa, item.idcarpeta, nodo, tabla, buscarHijosEnBD);
                CargarClavesRegistroNodo(nodo, item);
            }
        }

        /// <summary>
        /// Pre-order depth-first search by displayed text, checking the node before its children
        /// from left to right. It returns the first match, or null if none.
        /// </summary>
        public static TreeNode BuscarNodo(string instancia, int numEmpresa, TreeNode raiz, string nombre)
        {
            if (raiz.Text == nombre)
                return raiz;

            if (raiz.Nodes.Count == 0)
                return null;

            bool find = true;
            TreeNode nodo = null;
            for (int i = 0; i < raiz.Nodes.Count && find; i++)
            {
                var node = raiz.Nodes[i];
                nodo = BuscarNodo(instancia, numEmpresa, node, nombre);
                if (nodo?.Text == nombre)
                    find = false;
            }

            if (find)
                return null;
            else
                return nodo;
        }

        /// <summary>
        /// Saves a new folder under the carpetasDoc in padre.Tag and adds its node. Under an
        /// idmaster 1 folder the last child is removed, the new node added and a fresh
        /// Sin_especificar node appended, so a placeholder stays last.
        /// </summary>
        public static TreeNode CrearNodoCarpeta(string instancia, int numEmpresa, TreeNode padre, string nombre = null, int? inumexp = null, int? iyear = null, int? idArbolPredef = null)
        {
            var d = (carpetasDoc)padre.Tag;
            var n = SvcCarpetasDoc.CrearCarpeta(instancia, numEmpresa, d.idcarpeta, nombre, inumexp, iyear, idArbolPredef);
            var nuevoNodo    = new TreeNode(n.nombre);
            nuevoNodo.Name   = nuevoNodo.Text;
            nuevoNodo.Tag    = n;

            if (d.idmaster == 1)
            {
                padre.Nodes.Remove(padre.LastNode);
                padre.Nodes.Add(nuevoNodo);
                padre.Nodes.Add(CrearNodoCarpetaSinEspecificar(d.idcarpeta, inumexp, iyear));
            }
            else
                padre.Nodes.Add(nuevoNodo);

            return nuevoNodo;
        }

        /// <summary>
        /// Loads the children straight from the database. The final ExpandAll opens every node,
        /// overriding the registry state set while loading.
        /// </summary>
        public static void InsertarCarpetasEnTreeView(string instancia, int numEmpresa, carpetasDoc carpetaRaiz, TreeView arbol)
        {
            arbol.BeginUpdate();
            arbol.Nodes.Clear();

            var raiz = new TreeNode(carpetaRaiz.nombre) { Tag = carpetaRaiz };
            arbol.Nodes.Add(raiz);

            CargarNodosHijos(instancia, numEmpresa, carpetaRaiz.idcarpeta, raiz, null, true);

            if ((carpetaRaiz.idmaster == 1) && (carpetaRaiz.idArbolPredef != null))
            {
                raiz.Nodes.Add(CrearNodoCarpetaSinEspecificar(
                    carpetaRaiz.idcarpeta, 
                    null, 
                    null, 
                    new int?(carpetaRaiz.idArbolPredef.Value)));
            }

            arbol.SelectedNode = raiz;
            arbol.ExpandAll();

            arbol.EndUpdate();
        }

        /// <summary>
        /// A node with children expands unless its registry value is non-empty and not "1"; leaves
        /// always collapse. The value is named by idcarpeta under a key ending in inumexp_iyear,
        /// e.g. 7 and 5 give Tree\7_5.
        /// </summary>
        private static void CargarClavesRegistroNodo(TreeNode nodo, carpetasDoc carpeta)
        {
            if (nodo.Nodes.Count > 0)
            {
                var pathReg  = $@"Comun\pnlPestañaDocumentacion\Tree" + string.Format(@"\{0}_{1}", carpeta.inumexp, carpeta.iyear);
                var expandir = Modelo.Configuracion.Registro.leerClave(pathReg, carpeta.idcarpeta.ToString());

                if (!String.IsNullOrEmpty(expandir))
                {
                    if (expandir == "1")
                      nodo.Expand();
                    else
                      nodo.Collapse();
                }
                else
                {
                    nodo.Expand();
                }
            }
            else
            {
                nodo.Collapse();
            }
        }

        /// <summary>
        /// Builds an unsaved carpetasDoc with idmaster 2 and no assigned idcarpeta. The optional
        /// values are copied only when given.
        /// </summary>
        private static TreeNode CrearNodoCarpetaSinEspecificar(int idpadre, int? inumexp = null, int? iyear = null, int? idArbolPredef = null)
        {
            var nuevacarpeta = new carpetasDoc();
            nuevacarpeta.nombre = servicioCarpetasDoc.TipoCarpeta.Sin_especificar.ToDescription();
            nuevacarpeta.idmaster = 2;
            nuevacarpeta.idpadre = idpadre;
            if (inumexp != null)
              nuevacarpeta.inumexp = inumexp;
            if (iyear != null)
              nuevacarpeta.iyear = iyear;
            if (idArbolPredef != null)
                nuevacarpeta.idArbolPredef = idArbolPredef;

            var nodo = new TreeNode(nuevacarpeta.nombre);
            nodo.Tag = nuevacarpeta;

            return nodo;
        }        

        private static void CargarArbolPredefEnTreeView(string instancia, int numEmpresa, int idArbolPredef, TreeView treeView)
        {
            carpetasDoc raíz = SvcCarpetasDoc.BuscarCarpetaRaizDeArbolPredef(instancia, numEmpresa, idArbolPredef);

            InsertarCarpetasEnTreeView(instancia, numEmpresa, raíz, treeView);
        }

        /// <summary>
        /// Returns the id of the folder named nombre under idpadre from carpetas, matching name and
        /// parent exactly. If absent, it is created through the service and appended to carpetas,
        /// so later calls reuse it. A blank nombre returns idpadre, so empty segments have no
        /// effect.
        /// </summary>
        private static int ObtenerIDCarpeta(string instancia, int numEmpresa, int codigo, int anho, DataTable carpetas, int idpadre, string nombre)
        {
            if (String.IsNullOrWhiteSpace(nombre))
                return idpadre;

            var row = carpetas.AsEnumerable().Where(x => (string)x["nombre"] == nombre && (int)x["idpadre"] == idpadre).FirstOrDefault();

            if (row == null)
            {
                var c = Modelo.Factorias.Servicios.servicioCarpetasDoc.CrearCarpeta(instancia, numEmpresa, idpadre, nombre, codigo, anho);
                row = carpetas.NewRow();
                row["idcarpeta"] = c.idcarpeta;
                row["nombre"]    = c.nombre;
                row["idpadre"]   = c.idpadre;
                carpetas.Rows.Add(row);
            }

            return (int)row["idcarpeta"];
        }

        public static int? ObtenerIDCarpeta(string instancia, int numEmpresa, int codigo, int anho, DataTable carpetas, string pathRelativo)
        {
            int idPadreInicial = ObtenerIDCarpeta(instancia, numEmpresa, codigo, anho, carpetas, 0, "Todos");
            int idpadre = idPadreInicial;
            var nombreCarpetas = pathRelativo.Split('\\');
            for (int i = 0; i < nombreCarpetas.Length; i++)
                idpadre = ObtenerIDCarpeta(instancia, numEmpresa, codigo, anho, carpetas, idpadre, nombreCarpetas[i]);

            if (idpadre == idPadreInicial)
                return null;

            return idpadre;
        }
    }
}
