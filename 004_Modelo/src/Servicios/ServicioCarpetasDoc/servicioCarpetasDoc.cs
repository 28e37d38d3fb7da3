using Modelo.DAOs.CarpetasDocDao;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos.Carpetas;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioCarpetasDoc
{
    /// <summary>
    /// Servicio de carpetas de documentos.
    /// </summary>
    public class servicioCarpetasDoc
    {
        CarpetasDocDaoSqlServer CarpetasDocDao = FactoriaDAOs.CarpetasDocDAO;

        public DataTable buscarTodasCarpetasdocExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool incluirMaster = false, bool ordenarPorNombre = false)
        {
            try
            {
                return CarpetasDocDao.BuscarTodasCarpetasExpediente(instancia, numEmpresa, inumexp, iyear, incluirMaster, ordenarPorNombre);
            }
            catch (Exception ex)
            {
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
                if (arbol == null) return;

                DataTable tabla = CarpetasDocDao.ObtenerCarpetasArbolPredef(instancia, numEmpresa, arbol.id);
                List<carpetasDoc> carpetas = new List<carpetasDoc>();
                foreach (DataRow fila in tabla.Rows)
                    carpetas.Add(carpetasDoc.FromDataRow(fila));

                carpetasDoc raizPredef = carpetas.Find(c => c.idpadre == null || c.idpadre == 0);
                if (raizPredef == null) return;

                carpetasDoc raiz = CarpetasDocDao.BuscarCarpetaMasterExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
                if (raiz == null)
                {
                    raiz = copiaParaExpediente(raizPredef, expediente, raizPredef.idpadre);
                    CarpetasDocDao.CrearCarpeta(instancia, numEmpresa, raiz);
                }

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
            foreach (carpetasDoc hijo in carpetas.FindAll(c => c.idpadre == idPadrePredef))
            {
                carpetasDoc copia = copiaParaExpediente(hijo, expediente, idPadreNuevo);
                CarpetasDocDao.CrearCarpeta(instancia, numEmpresa, copia);
                copiarHijos(instancia, numEmpresa, carpetas, hijo.idcarpeta, copia.idcarpeta, expediente);
            }
        }

        static carpetasDoc copiaParaExpediente(carpetasDoc origen, expedien expediente, int? idpadre)
        {
            carpetasDoc copia = origen.Clonar();
            copia.inumexp = expediente.inumexp;
            copia.iyear = expediente.iyear;
            copia.idpadre = idpadre;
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
    }
}
