/*
 * Base class for the configuration operations: it splits the values of TipoConfiguracionMN into
 * general and personal ones, so subclasses know which element types to gather when saving a
 * configuration of either scope.
 */
namespace Comun.ElmeRel.Operaciones
{
    using System;
    using System.Collections.Generic;
    using Comun.ElmeRel.Clases.Auxiliar;
    using Comun.ElmeRel.Elementos;
    using Comun.AppContext;
    using Modelo;
    using Modelo.Configuracion;
    using Modelo.Conversores;

    public class Operacion
    {
        protected List<TipoConfiguracionMN> ObtenerTiposConfiguracion(bool generales)
        {
            List<TipoConfiguracionMN> lstTesipoConfiguraciones = new List<TipoConfiguracionMN>();

            foreach (TipoConfiguracionMN tipoConfig in Enum.GetValues(typeof(TipoConfiguracionMN)))
            {
                bool esGeneral = EsTipoConfiguracionGeneral(tipoConfig);

                // Equivalent to esGeneral == generales: a general request takes only general
                // types, and a personal request takes all the rest.
                if ((generales && esGeneral) || (!generales && !esGeneral))
                    lstTesipoConfiguraciones.Add(tipoConfig);
            }

            return lstTesipoConfiguraciones;
        }

        private bool EsTipoConfiguracionGeneral(TipoConfiguracionMN tipo)
        {
            // The eleven types listed below are general; any value not listed here, including new
            // enum members, counts as personal.
            switch (tipo)
            {
                // CONFIGURACIONES GENERALES
                case TipoConfiguracionMN.Config:
                case TipoConfiguracionMN.ConfigVisualizacion:
                case TipoConfiguracionMN.ComboValoresComun:
                case TipoConfiguracionMN.ComboValoresUsu:
                case TipoConfiguracionMN.Visualizacion:
                case TipoConfiguracionMN.Configuracion:
                case TipoConfiguracionMN.Predefinidas:
                case TipoConfiguracionMN.TipoFicheroCli:
                case TipoConfiguracionMN.AccesosCarcasa:
                case TipoConfiguracionMN.GruposCarcasa:
                case TipoConfiguracionMN.ConfigGruposCarcasa:
                    return true;
                // CONFIGURACIONES PERSONALES
                default:
                    return false;
            }
        }
    }
}
