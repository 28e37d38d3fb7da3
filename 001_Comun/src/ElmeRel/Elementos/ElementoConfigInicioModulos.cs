/*
 * Wraps one configInicioModulos row. It loads from a DataRow through GenericEntityHelper or from
 * packed JSON, packs itself keyed by access, operator and company, and restores through
 * ServicioCarcasa into the target company. The caller can replace the operator with
 * ActualizarOperadorConfiguracion beforehand. OperacionRestauracion does so, after first deleting
 * that operator's existing rows.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades.Generic.Comun.Carcasa;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoConfigInicioModulos : IElementoConfiguracion
    {
        #region Propiedades
        configInicioModulos configInicio { get; set; }
        #endregion

        #region Constructor
        public ElementoConfigInicioModulos()
        {

        }
        #endregion

        #region Implementación de IElementoConfiguracion
        public void CargarDesdeDataRow(DataRow fila)
        {
            this.configInicio = GenericEntityHelper.FromDataRow<configInicioModulos>(fila);
        }

        public void CargarDesdeComprimido(ElementoComprimido comprimido)
        {
            this.configInicio = (configInicioModulos)JsonHelper.DeserializeWithJsonNet(comprimido.V[0].ToString(), typeof(configInicioModulos));
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido comprimido = new ElementoComprimido();

            // The key joins access id, operator and company with underscores, e.g. "7_3_2". This
            // class only writes it; loading reads the JSON value alone.
            comprimido.P = $"{configInicio.idAcceso}_{configInicio.codOpe}_{configInicio.numEmpresa}";
            comprimido.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(this.configInicio)
            };
            return comprimido;
        }

       

        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            // The target company replaces the packed one before the row is written.
            this.configInicio.numEmpresa = numEmpresa;

            ServicioCarcasa.CrearConfigInicioModulos(instancia, this.configInicio);
            return true;
        }
        #endregion

        #region Método públicos

        /// <summary>
        /// Para actualizar el operador antes de restaurar la configuración
        /// </summary>
        /// <param name="operador"></param>
        public void ActualizarOperadorConfiguracion(Operador operador)
        {
            // Only the operator code changes, and the held row must have been loaded first.
            configInicio.codOpe = operador.CodOpe;
        }
        #endregion
    }
}
