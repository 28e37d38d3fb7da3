using Modelo.DAOs.CarpetasDocDao;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos.Carpetas;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Modelo.Servicios.ServicioCarpetasDoc
{
    /// <summary>
    /// Servicio de carpetas de documentos.
    /// </summary>
    public class servicioCarpetasDoc
    {
        /// <summary>
        /// The DAO is taken from the factory when the service is created and is used by every
        /// method.
        /// </summary>
        CarpetasDocDaoSqlServer CarpetasDocDao = FactoriaDAOs.CarpetasDocDAO;

        public DataTable buscarTodasCarpetasdocExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool incluirMaster = false, bool ordenarPorNombre = false)
        {
            try
            {
                // incluirMaster and ordenarPorNombre are passed straight to the DAO; both default
                // to false.
                return CarpetasDocDao.BuscarTodasCarpetasExpediente(instancia, numEmpresa, inumexp, iyear, incluirMaster, ordenarPorNombre);
            }
            catch (Exception ex)
            {
                // Logs with the instance and an empty last argument, then throws a new exception
                // that does not carry the original one.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar las carpetas de documentos");
            }
        }

        public carpetasDoc buscarCarpetasdoc(string instancia, int numEmpresa, int idcarpeta)
        {
            try
            {
                return CarpetasDocDao.BuscarCarpeta(instancia, numEmpresa, idcarpeta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar la carpeta de documentos");
            }
        }

        /// <summary>
        /// Removes the folders of a whole case, selected by case number and year; the overload
        /// below removes a single folder by id.
        /// </summary>
        public void EliminarCarpetasDoc(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                CarpetasDocDao.EliminarCarpetasDoc(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar las carpetas de documentos");
            }
        }

        /// <summary>
        /// Copies the predefined case folder tree onto a new case: the tree of the case's type when
        /// porTipoExpediente is set, otherwise the one for every type. The predefined root matches
        /// the case's master folder (created when the case has none); its subfolders are copied
        /// beneath it with their names, kinds and permissions. Nothing is done when there is no
        /// such tree.
        /// </summary>
        public void CopiarArbolPredefinidoAExpediente(string instancia, int numEmpresa, expedien expediente, bool porTipoExpediente)
        {
            try
            {
                int tipo = porTipoExpediente && expediente.itipoexp.HasValue ? expediente.itipoexp.Value : ArbolCarpetasDocPredef.TODOS_LOS_TIPOS;
                ArbolCarpetasDocPredef arbol = CarpetasDocDao.BuscarArbolCarpetasPredef(instancia, numEmpresa, ArbolCarpetasDocPredef.Origen.Expediente, tipo);
                // If there is no template for that origin and type, nothing is copied, not even a
                // master folder.
                if (arbol == null) return;

                // All template folders are loaded into memory once, so the recursive copy searches
                // this list instead of querying the database at each level.
                DataTable tabla = CarpetasDocDao.ObtenerCarpetasArbolPredef(instancia, numEmpresa, arbol.id);
                List<carpetasDoc> carpetas = new List<carpetasDoc>();
                foreach (DataRow fila in tabla.Rows)
                    carpetas.Add(carpetasDoc.FromDataRow(fila));

                // The template root is the first folder with a null or 0 parent; if there are
                // several, only the first is followed.
                carpetasDoc raizPredef = carpetas.Find(c => c.idpadre == null || c.idpadre == 0);
                // A template without a root copies nothing.
                if (raizPredef == null) return;

                // An existing master folder is reused and the template children are added under it
                // next to any folders already there. Nothing checks for earlier copies, so running
                // this twice adds the children twice.
                carpetasDoc raiz = CarpetasDocDao.BuscarCarpetaMasterExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
                if (raiz == null)
                {
                    // The new master keeps the template root's parent value (null or 0), so it
                    // stays a root.
                    raiz = copiaParaExpediente(raizPredef, expediente, raizPredef.idpadre);
                    CarpetasDocDao.CrearCarpeta(instancia, numEmpresa, raiz);
                }

                // raiz.idcarpeta becomes the new parent, so after CrearCarpeta the created
                // folder's id must be set on the object.
                copiarHijos(instancia, numEmpresa, carpetas, raizPredef.idcarpeta, raiz.idcarpeta, expediente);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al copiar el árbol de carpetas predefinido al expediente");
            }
        }

        void copiarHijos(string instancia, int numEmpresa, List<carpetasDoc> carpetas, int idPadrePredef, int idPadreNuevo, expedien expediente)
        {
            // Children are matched by their template parent id. Each copy is created before the
            // recursion so that its id can be the parent of the next level. The recursion is as
            // deep as the template tree and assumes idpadre has no cycles.
            foreach (carpetasDoc hijo in carpetas.FindAll(c => c.idpadre == idPadrePredef))
            {
                carpetasDoc copia = copiaParaExpediente(hijo, expediente, idPadreNuevo);
                CarpetasDocDao.CrearCarpeta(instancia, numEmpresa, copia);
                copiarHijos(instancia, numEmpresa, carpetas, hijo.idcarpeta, copia.idcarpeta, expediente);
            }
        }

        static carpetasDoc copiaParaExpediente(carpetasDoc origen, expedien expediente, int? idpadre)
        {
            // The clone keeps the template folder's other fields; only the case keys, the parent
            // and the template link are replaced below.
            carpetasDoc copia = origen.Clonar();
            copia.inumexp = expediente.inumexp;
            copia.iyear = expediente.iyear;
            copia.idpadre = idpadre;
            // Clearing idArbolPredef stops the copy from pointing to the template tree.
            copia.idArbolPredef = null;
            return copia;
        }

        /// <summary>
        /// Removes the predefined folder tree of that origin and type (a case type when origen is
        /// Expediente), folders included.
        /// </summary>
        public void EliminarArbolCarpetasDocPredef(string instancia, int numEmpresa, ArbolCarpetasDocPredef.Origen origen, int tipo)
        {
            try
            {
                CarpetasDocDao.EliminarArbolCarpetasDocPredef(instancia, numEmpresa, origen, tipo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar el árbol de carpetas predefinido");
            }
        }

        /// <summary>
        /// Carpetas especiales según su idmaster: Master es la carpeta raíz de la ficha ("Todos") y Sistema la de los
        /// documentos sin carpeta.
        /// </summary>
        public enum TipoCarpeta
        {
            [Description("Todos")]
            Master = 1,
            [Description("Sin especificar")]
            Sistema = 2,
            /// <summary>
            /// Shares the description "Sin especificar" with Sistema; ObtenerArbolCarpetas takes
            /// its label from this member while tagging the node as Sistema.
            /// </summary>
            [Description("Sin especificar")]
            Sin_especificar = 3,
            [Description("Excepciones")]
            MastersExpte = 4
        }

        /// <summary>
        /// Nodo del árbol de carpetas de una ficha: la carpeta (Entidad), su nombre y sus subcarpetas.
        /// </summary>
        public class NodoCarpetaDoc
        {
            public string Nombre { get; set; }
            /// <summary>
            /// Holds the carpetasDoc behind the node, typed as object.
            /// </summary>
            public object Entidad { get; set; }
            /// <summary>
            /// crearNodo sets this to true for every stored folder; the synthetic unfiled node
            /// keeps the default false.
            /// </summary>
            public bool Expandir { get; set; }
            /// <summary>
            /// Get-only and created with the node, so it is never null and children are added to it
            /// in place.
            /// </summary>
            public List<NodoCarpetaDoc> Hijos { get; } = new List<NodoCarpetaDoc>();
        }

        /// <summary>
        /// Árbol de carpetas de la ficha: las carpetas raíz con sus subcarpetas; la carpeta Master lleva al final el nodo
        /// (no guardado) de los documentos sin carpeta.
        /// </summary>
        public List<NodoCarpetaDoc> ObtenerArbolCarpetas(string instancia, int numEmpresa, int inumexp, int iyear, bool esseleccion = false, bool excepciones = false)
        {
            // Always includes the master folder and sorts by name, regardless of that method's
            // defaults.
            DataTable tabla = buscarTodasCarpetasdocExpediente(instancia, numEmpresa, inumexp, iyear, true, true);
            List<carpetasDoc> carpetas = new List<carpetasDoc>();
            foreach (DataRow fila in tabla.Rows)
                carpetas.Add(carpetasDoc.FromDataRow(fila));

            List<NodoCarpetaDoc> raices = new List<NodoCarpetaDoc>();
            // Roots are the folders whose idpadre is null or 0.
            foreach (carpetasDoc raiz in carpetas.FindAll(c => (c.idpadre ?? 0) == 0))
            {
                NodoCarpetaDoc nodo = crearNodo(raiz, carpetas);
                // Only the master root gets the synthetic node; other roots are returned as they
                // are.
                if (raiz.idmaster == (int)TipoCarpeta.Master)
                {
                    // The unfiled entry exists only in memory and has no id. It is added after the
                    // real children, so it always comes last.
                    carpetasDoc sinCarpeta = new carpetasDoc();
                    sinCarpeta.nombre = TipoCarpeta.Sin_especificar.ToDescription();
                    sinCarpeta.idmaster = (int)TipoCarpeta.Sistema;
                    sinCarpeta.idpadre = raiz.idcarpeta;
                    sinCarpeta.inumexp = inumexp;
                    sinCarpeta.iyear = iyear;
                    nodo.Hijos.Add(new NodoCarpetaDoc { Nombre = sinCarpeta.nombre, Entidad = sinCarpeta });
                }
                raices.Add(nodo);
            }
            return raices;
        }

        static NodoCarpetaDoc crearNodo(carpetasDoc carpeta, List<carpetasDoc> carpetas)
        {
            // Builds a node and its whole subtree by scanning the flat list once per parent.
            // Children keep the list order, which is by name when called from
            // ObtenerArbolCarpetas. The cost grows with the square of the folder count, and the
            // recursion assumes idpadre has no cycles.
            NodoCarpetaDoc nodo = new NodoCarpetaDoc { Nombre = carpeta.nombre, Entidad = carpeta, Expandir = true };
            foreach (carpetasDoc hijo in carpetas.FindAll(c => c.idpadre == carpeta.idcarpeta))
                nodo.Hijos.Add(crearNodo(hijo, carpetas));
            return nodo;
        }

        public DataTable buscarCarpetasdocHijos(string instancia, int numEmpresa, int idpadre)
        {
            try
            {
                return CarpetasDocDao.BuscarCarpetasHijas(instancia, numEmpresa, idpadre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar las subcarpetas de documentos");
            }
        }

        /// <summary>
        /// Crea la subcarpeta con ese nombre (de la ficha o del árbol predefinido) y la devuelve con su id; con idpadre 0
        /// es la carpeta Master ("Todos") de la ficha, su única raíz, de la que cuelgan las demás.
        /// </summary>
        public carpetasDoc CrearCarpeta(string instancia, int numEmpresa, int idpadre, string nombre, int? inumexp, int? iyear, int? idArbolPredef = null)
        {
            try
            {
                carpetasDoc carpeta = new carpetasDoc();
                carpeta.nombre = nombre;
                carpeta.idpadre = idpadre;
                carpeta.inumexp = inumexp;
                carpeta.iyear = iyear;
                carpeta.idArbolPredef = idArbolPredef;
                // A parent of 0 marks the folder as the master; any other parent leaves idmaster
                // at its default.
                if (idpadre == 0) carpeta.idmaster = (int)TipoCarpeta.Master;
                CarpetasDocDao.CrearCarpeta(instancia, numEmpresa, carpeta);
                // The same object handed to the DAO is returned, with whatever the create call set
                // on it.
                return carpeta;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear la carpeta de documentos");
            }
        }

        /// <summary>
        /// Id de la subcarpeta con ese nombre dentro de la carpeta idpadre; 0 si no existe.
        /// </summary>
        public int BuscarCarpeta(string instancia, int numEmpresa, int idpadre, string nombre)
        {
            try
            {
                return CarpetasDocDao.BuscarCarpeta(instancia, numEmpresa, idpadre, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar la carpeta de documentos");
            }
        }

        public ArbolCarpetasDocPredef BuscarArbolCarpetasPredef(string instancia, int numEmpresa, ArbolCarpetasDocPredef.Origen origen, int tipo)
        {
            try
            {
                return CarpetasDocDao.BuscarArbolCarpetasPredef(instancia, numEmpresa, origen, tipo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el árbol de carpetas predefinido");
            }
        }

        public carpetasDoc BuscarCarpetaRaizDeArbolPredef(string instancia, int numEmpresa, int idArbolPredef)
        {
            try
            {
                return CarpetasDocDao.BuscarCarpetaRaizDeArbolPredef(instancia, numEmpresa, idArbolPredef);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar la carpeta raíz del árbol predefinido");
            }
        }

        public void ActualizarCarpetasDoc(string instancia, int numEmpresa, carpetasDoc carpeta)
        {
            try
            {
                CarpetasDocDao.ActualizarCarpeta(instancia, numEmpresa, carpeta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar la carpeta de documentos");
            }
        }

        public void EliminarCarpetasDoc(string instancia, int numEmpresa, int idcarpeta)
        {
            try
            {
                CarpetasDocDao.EliminarCarpeta(instancia, numEmpresa, idcarpeta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar la carpeta de documentos");
            }
        }

        /// <summary>
        /// Elimina, en profundidad, las subcarpetas de la carpeta (la carpeta no).
        /// </summary>
        public void eliminarCarpetasDocHijo(string instancia, int numEmpresa, int idcarpeta)
        {
            // Post-order: a child's descendants are removed before the child itself, so no folder
            // is deleted while it still has children. The folder passed in is kept.
            foreach (DataRow fila in buscarCarpetasdocHijos(instancia, numEmpresa, idcarpeta).Rows)
            {
                // The idcarpeta column of each row must convert to int.
                int idHijo = Convert.ToInt32(fila["idcarpeta"]);
                eliminarCarpetasDocHijo(instancia, numEmpresa, idHijo);
                // Errors from either call arrive already wrapped with those methods' generic
                // messages. The first failure stops the walk, and deletions already made stay in
                // place.
                EliminarCarpetasDoc(instancia, numEmpresa, idHijo);
            }
        }

        /// <summary>
        /// Id de la carpeta raíz ("Todos") de la ficha, o null si aún no tiene.
        /// </summary>
        public int? devolverCarpetaTodos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // The null-conditional operator turns a missing master folder into null.
                return CarpetasDocDao.BuscarCarpetaMasterExpediente(instancia, numEmpresa, inumexp, iyear)?.idcarpeta;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar la carpeta raíz de la ficha");
            }
        }

        /// <summary>
        /// Ruta de la carpeta relativa a la carpeta raíz de la ficha: los nombres de las carpetas separados por '\'.
        /// </summary>
        public string calcularRutaRelativa(string instancia, int numEmpresa, int idcarpeta)
        {
            string ruta = "";
            carpetasDoc carpeta = buscarCarpetasdoc(instancia, numEmpresa, idcarpeta);
            // Walks up with one query per level and stops at the master folder, at a root (idpadre
            // null or 0), or when a lookup gives null; the folder it stops at is never added to
            // the path.
            while (carpeta != null && carpeta.idmaster != (int)TipoCarpeta.Master && (carpeta.idpadre ?? 0) != 0)
            {
                ruta = ruta.Length == 0 ? carpeta.nombre : carpeta.nombre + "\\" + ruta;
                carpeta = buscarCarpetasdoc(instancia, numEmpresa, carpeta.idpadre.Value);
            }
            // Starting at the master folder itself gives an empty string.
            return ruta;
        }
    }
}
