using System;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Hay otra ficha cuyo directorio está dentro del indicado.
        /// </summary>
        public bool existeDirectorioFichaHijo(string instancia, int numEmpresa, string directorio, DirectorioFicha.ETipoFicha tipo, int codigo, int? año)
        {
            try
            {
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
