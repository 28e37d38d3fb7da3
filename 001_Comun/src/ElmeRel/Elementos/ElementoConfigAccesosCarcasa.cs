/*
 * Wraps one configAccesosCarcasa row for backup and restore. It loads from a DataRow or from
 * packed JSON, and packs itself keyed by access id, operator and company. On restore it writes the
 * row through ServicioCarcasa under the target company. ActualizarOperadorConfiguracion lets the
 * caller swap in the current operator beforehand, so the row is not written under the operator it
 * was packed with.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades.Generic.Comun.Carcasa;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoConfigAccesosCarcasa : IElementoConfiguracion
    {
        #region Propiedades
        configAccesosCarcasa configAcceso { get; set; }
        #endregion

        #region Constructor
        public ElementoConfigAccesosCarcasa()
        {

        }
        #endregion

        #region Implementación de IElementoConfiguracion
        public void CargarDesdeDataRow(DataRow fila)
        {
            this.configAcceso = Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<configAccesosCarcasa>(fila);
        }

        public void CargarDesdeComprimido(ElementoComprimido comprimido)
        {
            this.configAcceso = (configAccesosCarcasa)JsonHelper.DeserializeWithJsonNet(comprimido.V[0].ToString(), typeof(configAccesosCarcasa));
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido comprimido = new ElementoComprimido();

            // Example key: access 4, operator 12 and company 1 give "4_12_1".
            comprimido.P = $"{configAcceso.idAcceso}_{configAcceso.codOpe}_{configAcceso.numEmpresa}";
            comprimido.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(this.configAcceso)
            };
            return comprimido;
        }

       

        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            // The packed company is replaced by the target one, so a backup taken from one company
            // restores into whichever company the caller passes.
            this.configAcceso.numEmpresa = numEmpresa;

            ServicioCarcasa.CrearConfigAccesosCarcasa(instancia, this.configAcceso);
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
            // The row must already be loaded; before either load method runs, configAcceso is
            // null.
            configAcceso.codOpe = operador.CodOpe;
        }
        #endregion
    }
}
