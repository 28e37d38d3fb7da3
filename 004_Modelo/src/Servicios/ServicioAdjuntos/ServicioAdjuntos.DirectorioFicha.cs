/*
 * Queries that tie a ficha to its own folder of attachments and to the files stored there; a ficha
 * is either a client or an expediente with its year. Each check goes through the attachments DAO
 * from FactoriaDAOs. Failures are logged in full and rethrown as an exception with a short Spanish
 * message. The sibling-directory checks and the count-or-unlink call let a caller decide whether a
 * ficha's folder can be changed or released without affecting other fichas or leaving attachments
 * linked to it.
 */
using System;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Directorio propio de la ficha, o null si no tiene.
        /// </summary>
        public DirectorioFicha ComprobarDirectorioFicha(string instancia, int numEmpresa, MNGraphContext graphContext, string rutaBase, DirectorioFicha.ETipoFicha tipo, int codigo, int? año, bool esFactura)
        {
            // Only the ficha's type, code and year take part in the lookup.
            return buscarDirectorioficha(instancia, numEmpresa, tipo, codigo, año);
        }

        /// <summary>
        /// El adjunto lleva identificador de versión, así que admite el historial de versiones.
        /// </summary>
        public bool esCompatibleVersionado(string instancia, int numEmpresa, Entidades.IAdjunto adjunto)
        {
            // A null adjunto gives false, the same result as an attachment without a guidVersion.
            return adjunto?.guidVersion != null;
        }

        public bool ExisteCliadjun(string instancia, int numEmpresa, int icodcli, string ruta)
        {
            try
            {
                // Passing a null year tells the shared DAO call that the code belongs to a client
                // rather than an expediente.
                return FactoriaDAOs.Adjuntos.existeAdjuntoFicha(instancia, numEmpresa, icodcli, null, ruta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el adjunto del cliente");
            }
        }

        public bool ExisteExpadjun(string instancia, int numEmpresa, int inumexp, int iyear, string ruta)
        {
            try
            {
                return FactoriaDAOs.Adjuntos.existeAdjuntoFicha(instancia, numEmpresa, inumexp, iyear, ruta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el adjunto del expediente");
            }
        }

        /// <summary>
        /// Hay otra ficha cuyo directorio está dentro del indicado.
        /// </summary>
        public bool existeDirectorioFichaHijo(string instancia, int numEmpresa, string directorio, DirectorioFicha.ETipoFicha tipo, int codigo, int? año)
        {
            try
            {
                // The true flag makes the count cover directories below the given one, while
                // existeMismoDirectorioOtraFicha passes false for an exact match. The ficha given
                // by tipo, codigo and año is left out of the count.
                return FactoriaDAOs.Adjuntos.contarDirectoriosOtrasFichas(instancia, numEmpresa, directorio, true, tipo, codigo, año) > 0;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DirectorioFicha");
            }
        }

        /// <summary>
        /// Hay otra ficha con el mismo directorio.
        /// </summary>
        public bool existeMismoDirectorioOtraFicha(string instancia, int numEmpresa, string directorio, DirectorioFicha.ETipoFicha tipo, int codigo, int? año)
        {
            try
            {
                return FactoriaDAOs.Adjuntos.contarDirectoriosOtrasFichas(instancia, numEmpresa, directorio, false, tipo, codigo, año) > 0;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DirectorioFicha");
            }
        }

        /// <summary>
        /// Número de adjuntos de la ficha guardados en el directorio.
        /// </summary>
        public int numAdjuntosEnDirectorioFicha(string instancia, int numEmpresa, string directorio, DirectorioFicha.ETipoFicha tipo, int codigo, int? año)
        {
            try
            {
                // With false as the last argument the call only counts the attachments;
                // desvincularAdjuntosEnDirectorioFicha makes the same call with true to unlink
                // them.
                return FactoriaDAOs.Adjuntos.adjuntosEnDirectorioFicha(instancia, numEmpresa, directorio, tipo, codigo, año, false);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar los adjuntos del directorio de la ficha");
            }
        }

        /// <summary>
        /// Quita de la ficha los adjuntos guardados en el directorio; los ficheros se quedan en la carpeta.
        /// </summary>
        public void desvincularAdjuntosEnDirectorioFicha(string instancia, int numEmpresa, string directorio, DirectorioFicha.ETipoFicha tipo, int codigo, int? año)
        {
            try
            {
                // The count returned by the DAO is ignored here.
                FactoriaDAOs.Adjuntos.adjuntosEnDirectorioFicha(instancia, numEmpresa, directorio, tipo, codigo, año, true);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al desvincular los adjuntos del directorio de la ficha");
            }
        }
    }
}
