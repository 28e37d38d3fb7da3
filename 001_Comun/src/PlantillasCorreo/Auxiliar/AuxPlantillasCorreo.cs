/*
 * Builds and edits the template folder tree for mail templates, opens the template picker dialog,
 * and assembles the entity keys used to fill template fields. crearNodos loads the stored groups
 * into a tree whose top-level nodes already exist. It then finds or creates a requested folder,
 * possibly migrating templates and rebuilding once, and can trim the tree so only that folder
 * stays. New folders go through anhadirNodo, which both adds the tree node and persists the group.
 * The selection helpers show frmPlantillasCorreo modally and return the chosen template or its id.
 * The key helpers fill a dictionary from a table of key values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar.EnvioDatos;
using Controles.IxraLix;
using Modelo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Gestor;

namespace Comun.PlantillasCorreo.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Auxiliar para las plantillas de correo
    /// </summary>
    public static class AuxPlantillasCorreo
    {
        #region VARIABLES GLOBALES
        /// <summary>
        /// Reserved folder names; only the emailer one is used here, where it is passed to the
        /// service when loading groups.
        /// </summary>
        public const string NOMBRE_CARPETA_RECIENTES = "-1";
        public const string NOMBRE_CARPETA_FAVORITOS = "-2";
        public const string NOMBRE_CARPETA_EMAILER = "-3";
        #endregion

        #region LOGICA DE BUSQUEDA DE PLANTILLAS
        /// <summary>
        /// Returns the folder node named by nombreSubNodoAMostrar (found or created), or null when
        /// no folder is requested or none is found; the tree must already hold its top-level nodes,
        /// because groups are only attached beneath existing ones.
        /// </summary>
        public static TreeNode crearNodos(string instancia, bool emailer, ref MNTreeView treeGrupos, bool mostrarSoloCarpetaSubNodo, String nombreSubNodoAMostrar, bool bcrearCarpeta = true)
        {
            TreeNode nodoDestino = null;
            // Paired with EndUpdate in the finally block, so drawing resumes even if a service
            // call throws or the migration branch returns early.
            treeGrupos.BeginUpdate();

            try
            {

                // Obtenemos los grupos de plantillas
                List<mailarbolplantillas> gruposPlantillas = ServicioCorreo.obtenerGruposPlantillasCorreo(instancia, emailer, NOMBRE_CARPETA_EMAILER);

                // Contruimos el arbol
                if (gruposPlantillas != null)
                {
                    foreach (mailarbolplantillas grupo in gruposPlantillas)
                    {
                        // A group's ruta is its dotted node key. For example, "0.3.5" splits into
                        // ["0","3","5"], and "0" must be a top-level node key.
                        string[] tokens = grupo.ruta.Split('.');
                        string nodo = tokens[0];

                        // Comprobamos si el nodo IS existe
                        if (!treeGrupos.Nodes.ContainsKey(nodo))
                        {
                            // No hacemos nada, se puede clonar el nodo actual
                        }
                        else
                        {
                            TreeNode tnodo = treeGrupos.Nodes[nodo];
                            nodo = nodo + ".";
                            // Walks the middle tokens as deep as existing nodes allow; a parent
                            // group only nests its children if it was added earlier in this loop.
                            // For "0.3.5", once "0.3" is found, the prefix becomes "0.3.".
                            for (int i = 1; i < tokens.Length - 1; ++i)
                            {
                                // When a middle level is missing, the prefix is not extended. The
                                // group is then attached to the deepest ancestor found, with a key
                                // built from that prefix plus the last token.
                                if (!tnodo.Nodes.ContainsKey(nodo + tokens[i]))
                                {
                                    // No hacemos nada, se puede clonar el nodo actual
                                }
                                else
                                {
                                    tnodo = tnodo.Nodes[nodo + tokens[i]];
                                    nodo = nodo + tokens[i] + ".";
                                }
                            }

                            // For "0.3.5" this adds key "0.3.5" under node "0.3". The node's Tag
                            // holds the group id, and the display text is the group name.
                            TreeNode ngrupo = tnodo.Nodes.Add(nodo + tokens[tokens.Length - 1], grupo.nombre);
                            ngrupo.Tag = grupo.id;
                        }

                    }
                }

                // Si hay que mostrar solo un carpeta concreta
                if (!string.IsNullOrWhiteSpace(nombreSubNodoAMostrar))
                {
                    // Folder lookup and creation only work beneath the top-level node whose key is
                    // "0"; without it, nodoDestino stays null.
                    var ementaPlantilla = treeGrupos.Nodes.Cast<TreeNode>().Where(x => x.Name == "0").FirstOrDefault();

                    if (ementaPlantilla != null)
                    {
                        // El nombre de la carpeta es de tipo "nodo#subnodo"
                        if (nombreSubNodoAMostrar.Contains("#"))
                        {
                            // For "A#B", parent "A" and child "B" are matched by display text, not
                            // key, and each is created if absent. Text after a second '#' is
                            // ignored.
                            var trozos = nombreSubNodoAMostrar.Split('#');
                            var nombrePadre = trozos[0];
                            var padre = ementaPlantilla.Nodes.Cast<TreeNode>().Where(x => x.Text == nombrePadre).FirstOrDefault();
                            if (padre == null)
                                padre = anhadirNodo(instancia, emailer, ementaPlantilla, nombrePadre);

                            nodoDestino = padre.Nodes.Cast<TreeNode>().Where(x => x.Text == trozos[1]).FirstOrDefault();
                            if (nodoDestino == null)
                            {
                                // Only a newly created child triggers the migration below, so the
                                // recursive rebuild finds the child already present and does not
                                // migrate again.
                                nodoDestino = anhadirNodo(instancia, emailer, padre, trozos[1]);

                                // Hay que migrar un modulo nuevo
                                if (nombreSubNodoAMostrar == "MN Accept#Adjuntos")
                                {
                                    // Migrates templates into the folder just created, using the
                                    // parent and new folder node keys.
                                    ServicioCorreo.migrarPlantillasMailAccept(instancia, padre.Name, nodoDestino.Name);

                                    // Eliminamos los nodos secundarios en memoria y recargamos
                                    ementaPlantilla.Nodes.Clear();
                                    // Child nodes are cleared first so the rebuild does not add
                                    // groups twice under existing nodes. Its result is returned
                                    // directly, and the finally block still ends this level's
                                    // update.
                                    var repetido = crearNodos(instancia, emailer, ref treeGrupos, mostrarSoloCarpetaSubNodo, nombreSubNodoAMostrar, true);
                                    return repetido;
                                }
                            }
                        }
                        else
                        {
                            // Without '#', a missing single-level folder is only looked up or
                            // created when bcrearCarpeta is true; otherwise nodoDestino stays
                            // null.
                            if (bcrearCarpeta)
                            {
                                nodoDestino = ementaPlantilla.Nodes.Cast<TreeNode>().Where(x => x.Text == nombreSubNodoAMostrar).FirstOrDefault();
                                if (nodoDestino == null)
                                    nodoDestino = anhadirNodo(instancia, emailer, ementaPlantilla, nombreSubNodoAMostrar);
                            }
                        }
                    }
                }

                // Runs after any folder creation, so the folder it keeps already exists when it
                // was created above.
                mostrarCarpetasSubNodo(instancia, emailer, ref treeGrupos, mostrarSoloCarpetaSubNodo, nombreSubNodoAMostrar);
            }
            finally
            {
                treeGrupos.EndUpdate();
            }

            return nodoDestino;
        }

        /// <summary>
        /// Asks the service for the next group number under the parent's key, adds the node with
        /// key parent.Name + "." + number (for example "0.7"), and stores a new group with that key
        /// as its ruta. The value returned by crearGrupoPlantillas becomes the node's Tag.
        /// </summary>
        public static TreeNode anhadirNodo(string instancia, bool emailer, TreeNode nodoPadre, string nombreNuevoNodo)
        {
            int ngrupo = ServicioCorreo.obtenerSiguienteGrupoPlantillas(instancia, nodoPadre.Name, emailer);
            TreeNode nuevoNodo = nodoPadre.Nodes.Add(nodoPadre.Name + "." + ngrupo, nombreNuevoNodo);
            mailarbolplantillas grupo = new mailarbolplantillas();
            grupo.ruta = nuevoNodo.Name;
            grupo.nombre = nuevoNodo.Text;
            nuevoNodo.Tag = ServicioCorreo.crearGrupoPlantillas(instancia, grupo, emailer);

            return nuevoNodo;
        }

        /// <summary>
        /// Does nothing unless mostrarSoloCarpetaSubNodo is set. Otherwise it replaces the first
        /// top-level node with the folder named nombreSubNodoAMostrar, creating that folder if
        /// needed.
        /// </summary>
        private static void mostrarCarpetasSubNodo(string instancia, bool emailer, ref MNTreeView treeGrupos, bool mostrarSoloCarpetaSubNodo, String nombreSubNodoAMostrar)
        {
            if (!mostrarSoloCarpetaSubNodo)
                return;

            TreeNode raiz = treeGrupos.Nodes[0];
            TreeNode nodoGrupoAMostrar = null;
            // Iterates backwards so RemoveAt does not shift the indexes still to be visited.
            // Non-matching children are removed, and the first match met, which has the highest
            // index, is kept as the node to show.
            for (int i = raiz.Nodes.Count - 1; i >= 0; i--)
            {
                if (raiz.Nodes[i].Text != nombreSubNodoAMostrar)
                    raiz.Nodes.RemoveAt(i);
                else if (nodoGrupoAMostrar == null)
                    nodoGrupoAMostrar = raiz.Nodes[i];
            }

            if (nodoGrupoAMostrar == null)
            {
                nodoGrupoAMostrar = anhadirNodo(instancia, emailer, raiz, nombreSubNodoAMostrar);
            }

            // The chosen node must be detached from raiz before it is added at the top level,
            // because a TreeNode can belong to only one collection at a time.
            raiz.Nodes.Clear();
            treeGrupos.Nodes.Add(nodoGrupoAMostrar);
            // Removing the old root leaves the chosen folder as a top-level node in its place.
            raiz.Remove();
        }

        /// <summary>
        /// Looks a group up by its dotted ruta and returns its name, or an empty string when the
        /// service returns null.
        /// </summary>
        public static String ObtenerNombreGrupo(string instancia, string grupo, bool emailer)
        {
            mailarbolplantillas g = ServicioCorreo.obtenerGrupoPlantillasCorreoPorRuta(instancia, grupo, emailer);
            return (g != null) ? g.nombre : string.Empty;
        }
        #endregion

        #region LOGICA PLANTILLAS CORREOS.
        /// <summary>
        /// Convierte todos los campos que hemos puesto de forma manual a formato Mandrill
        /// </summary>
        /// <param name="texto">Texto a transformar</param>
        /// <returns></returns>
        public static string ConvertirCamposAFormatoMandrill(string texto)
        {
            // Valor is the placeholder text that a custom field for the client email, name and
            // code produces in a template. Each placeholder is swapped for the matching *|field|*
            // merge tag.
            string emailClientes = new CampoPersonalizadoPlantilla(EntidadPlantilla.CLIENTES, "clientes", "email").Valor;
            string nombreClientes = new CampoPersonalizadoPlantilla(EntidadPlantilla.CLIENTES, "clientes", "snombrecli").Valor;
            string codCliClientes = new CampoPersonalizadoPlantilla(EntidadPlantilla.CLIENTES, "clientes", "icodcli").Valor;

            texto = texto.Replace(emailClientes, "*|email|*");
            texto = texto.Replace(nombreClientes, "*|snombrecli|*");
            texto = texto.Replace(codCliClientes, "*|icodcli|*");

            return texto;
        }
        #endregion

        /// <summary>
        /// Selecciona el identificador de la plantilla de correo
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="operador">Operador</param>
        /// <param name="subnodoPlantillas">Subnodo de plantillas a mostrar</param>
        /// <param name="configuracion">Configuración del sistema</param>
        /// <returns></returns>
        public static int SeleccionarIdPlantilla(string instancia, int numEmpresa, Operador operador, String subnodoPlantillas, config configuracion, bool emailer = false, bool seleccionarNodo = false,
            ModulosControl? modulo = null,
            bool bcrearCarpeta = true, bool esNodoGlobal = false)
        {
            // Stays -1 when the dialog is closed with anything other than OK.
            int idPlantilla = -1;

            // When esNodoGlobal is true, null is passed instead of subnodoPlantillas.
            using (frmPlantillasCorreo frmSeleccionarPlantilla = new frmPlantillasCorreo(instancia, numEmpresa, operador, esNodoGlobal ? null : subnodoPlantillas, configuracion, emailer, seleccionarNodo, modulo, bcrearCarpeta))
            {
                frmSeleccionarPlantilla.Seleccionar = true;
                frmSeleccionarPlantilla.WindowState = FormWindowState.Normal;
                frmSeleccionarPlantilla.StartPosition = FormStartPosition.CenterScreen;
                if (frmSeleccionarPlantilla.ShowDialog() == DialogResult.OK)
                    idPlantilla = frmSeleccionarPlantilla.Plantilla.Id;
            }

            return idPlantilla;
        }

        /// <summary>
        /// Selecciona la plantilla de correo
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="operador">Operador</param>
        /// <param name="subnodoPlantillas">Subnodo de plantillas a mostrar</param>
        /// <param name="configuracion">Configuración del sistema</param>
        /// <param name="item">Item del correo, en caso de los correos particularizados para los clientes</param>
        public static frmPlantillasCorreo.plantillaSeleccionada SeleccionarPlantilla(IWin32Window owner, string instancia, int numempresa, Operador operador, String nombreSubnodoPlantillas, config configuracion, IEnvioDatosItem item, bool emailer, bool seleccionarNodo = false)
        {
            // Returns null when the dialog is not accepted or the content check fails. With no
            // item, the check is skipped and the chosen template is returned.
            using (frmPlantillasCorreo frmSeleccionarPlantilla = new frmPlantillasCorreo(instancia, numempresa, operador, nombreSubnodoPlantillas, configuracion, emailer, seleccionarNodo))
            {
                frmSeleccionarPlantilla.Seleccionar = true;

                if (frmSeleccionarPlantilla.ShowDialog(owner) == DialogResult.OK)
                {
                    if (item == null || ComprobacionPlantillaCorrecta(owner, instancia, numempresa, frmSeleccionarPlantilla.Contenido, item))
                        return frmSeleccionarPlantilla.Plantilla;
                }
            }

            return null;
        }

        /// <summary>
        /// Comprobamos que la plantilla se pueda generar
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numempresa">Número de empresa</param>
        /// <param name="textoPlantilla">Texto de la plantilla</param>
        /// <param name="item">Item con los datos</param>
        /// <returns></returns>
        public static bool ComprobacionPlantillaCorrecta(IWin32Window owner, string instancia, int numempresa, string textoPlantilla, IEnvioDatosItem item)
        {
            // ObtenerCamposPlantilla is applied to the template text, and the data check below
            // only runs when it finds at least one field.
            bool contienePlantiilla = ObtenerCamposPlantilla(textoPlantilla).Count > 0;

            if (contienePlantiilla)
            {
                // Comprobamos si es posible generar un correo con esta plantilla
                var plantillasSinDatos = ComprobarDatosPlantilla(instancia, numempresa, textoPlantilla, item);
            }

            return true;

        }

        /// <summary>
        /// Comprueba los datos de la plantilla y devuelve una lista con los datos que falta identificar
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numempresa"></param>
        /// <param name="textoPlantilla"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private static string[] ComprobarDatosPlantilla(string instancia, int numempresa, string textoPlantilla, IEnvioDatosItem item)
        {
            // Si no hay item (por ejemplo cuando desde el editor seleccionamos una plantilla)
            if (item == null)
                return new string[] { "Ficha del cliente" };

            // Gathers the item's entity objects, which are used to fill the template. The list is
            // passed by ref so ReemplazarCamposPlantilla can add to it, and the array returned is
            // built from what it collects.
            Dictionary<EntidadPlantilla, object> entidades = item.ObtenerObjetosItem(instancia);
            List<String> npsd = new List<string>();

            // Reemplazamos los campos
            ReemplazarCamposPlantilla(instancia, numempresa, textoPlantilla,
                    entidades, ref npsd);

            return npsd.ToArray();
        }

        /// <summary>
        /// Fills entidades from the key values in llaves. Dictionary.Add throws if an entity is
        /// already present, so client and module entries assume entidades does not hold them yet.
        /// Values read with an (int) or (DateTime) cast must be boxed as exactly that type.
        /// </summary>
        public static void AnhadirEntidadesPlantilla(Dictionary<EntidadPlantilla, Key> entidades, ModulosControl modulo, Dictionary<String, object> llaves)
        {
            // Clientes
            int icodcli = llaves.ContainsKey("icodcli") ? (int)llaves["icodcli"] : -1;
            // A client code of 0 or less, or none at all (-1), adds no recipient or client keys.
            if (icodcli > 0)
            {
                entidades.Add(EntidadPlantilla.DESTINATARIO, new Modelo.Entidades.KeyManager.Key<clientes>((int)llaves["icodcli"]).ConvertToKey());
                AnhadirKeyClientes(entidades, icodcli);
            }

            // Expediente
            if (llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear"))
            {
                int inumex = -1;
                int iyear = -1;

                // File number and year are parsed from their text form, so stored strings or
                // numbers both work. If either fails to parse, no file keys are added.
                if (Int32.TryParse(llaves["inumexp"]?.ToString(), out inumex) &&
                    Int32.TryParse(llaves["iyear"]?.ToString(), out iyear))
                {
                    // Uses the application's current instance and company, not values from llaves,
                    // and passes the client code only when one was found above.
                    var expedienteKeys = KeysPlantillasCorreo.CrearKeysExpedienteCorreo(
                        Comun.AppContext.AppContext.instancia,
                        Comun.AppContext.AppContext.numEmpresa,
                        icodcli > 0 ? icodcli : (int?)null,
                        inumex,
                        iyear);

                    foreach (EntidadPlantilla llave in expedienteKeys.Keys)
                    {
                        // Merges only the entities not already present, which keeps Add from
                        // throwing on keys set by the client block.
                        if (!entidades.ContainsKey(llave))
                            entidades.Add(llave, expedienteKeys[llave]);
                    }
                }
            }

            // Module-specific keys are only added for invoice and collection-forecast modules. Any
            // other module adds nothing more.
            switch (modulo)
            {
                case ModulosControl.FACTURAS_CLIENTES:
                case ModulosControl.FACTURAS_CLIENTE_RAPIDA:
                    // Facturas
                    if (llaves.ContainsKey("inumfactura") && llaves.ContainsKey("yearfact") && llaves.ContainsKey("codsubusu") && llaves.ContainsKey("serie"))
                        entidades.Add(EntidadPlantilla.FACTURA, new Modelo.Entidades.KeyManager.Key<facturas>(llaves["inumfactura"], llaves["yearfact"], llaves["codsubusu"], llaves["serie"]).ConvertToKey());
                    // An invoice key is only added when all four parts are present.
                    break;
                case ModulosControl.PREVISION_DE_COBROS:
                    // Previsión de cobros
                    if (llaves.ContainsKey("id"))
                    {
                        // The same forecast id is used as the key for both the forecast entity and
                        // its VERIFACTU entity.
                        entidades.Add(EntidadPlantilla.PREVISION_DE_COBROS, new Modelo.Entidades.KeyManager.Key<prevcobros>((int)llaves["id"]).ConvertToKey());
                        entidades.Add(EntidadPlantilla.VERIFACTU_PREVISION, new Modelo.Entidades.KeyManager.Key<prevcobros>((int)llaves["id"]).ConvertToKey());
                    }

                    // The follow-up key needs client, date and line together, and is built in the
                    // order client, date, line.
                    if (llaves.ContainsKey("icodcliAct") && llaves.ContainsKey("lineaAct") && llaves.ContainsKey("dfechaAct"))
                        entidades.Add(EntidadPlantilla.SEGUIMIENTO, new Modelo.Entidades.KeyManager.Key<segcli>((int)llaves["icodcliAct"], (DateTime)llaves["dfechaAct"], (int)llaves["lineaAct"]).ConvertToKey());

                    // Oportunidad
                    if (llaves.ContainsKey("icodopor"))
                        entidades.Add(EntidadPlantilla.OPORTUNIDAD, new Modelo.Entidades.KeyManager.Key<oporcli>((int)llaves["icodopor"]).ConvertToKey());
                    break;
            }
        }

        /// <summary>
        /// Adds the three client-based entities, all keyed by the same client code.
        /// </summary>
        public static void AnhadirKeyClientes(Dictionary<EntidadPlantilla, Key> data, int icodcli)
        {
            data.Add(EntidadPlantilla.CLIENTES, new Modelo.Entidades.KeyManager.Key<clientes>(icodcli).ConvertToKey());
            data.Add(EntidadPlantilla.VALORES_PERFIL, new Modelo.Entidades.KeyManager.Key<cliValoresPerfil>(icodcli).ConvertToKey());
            data.Add(EntidadPlantilla.CLIENTES_RESUMEN, new Modelo.Entidades.KeyManager.Key<clientesresumen>(icodcli).ConvertToKey());
        }

        public static void AnhadirKeyClientes(Dictionary<EntidadPlantilla, Key> data, DataRow fila)
        {
            // Rows without an icodcli column or with a database null in it add nothing, which
            // avoids an invalid cast.
            if(fila.Table.Columns.Contains("icodcli") && fila["icodcli"] != DBNull.Value)
                AnhadirKeyClientes(data, (int)fila["icodcli"]);
        }
    }
}
