/*
 * Wraps one actuaci record for packing and restoring. It is packed as JSON keyed by its
 * description, and restored by handing it to ServicioHistorial for the target company. It can be
 * filled only from a packed element or the constructor; loading from a DataRow throws
 * NotSupportedException.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoActuacionesPredefinidas : IElementoConfiguracion
    {
        #region Propiedades
        actuaci Predefinida { get; set; }
        #endregion

        #region Constructor
        public ElementoActuacionesPredefinidas()
        {

        }
        public ElementoActuacionesPredefinidas(actuaci predefinida)
        {
            Predefinida = predefinida;
        }
        #endregion

        #region Implementación de la interface IElementoConfiguracion
        public void CargarDesdeComprimido(ElementoComprimido elemento)
        {
            Predefinida = (actuaci)JsonHelper.DeserializeWithJsonNet(elemento.V[0].ToString(), typeof(actuaci));
        }

        public void CargarDesdeDataRow(DataRow fila)
        {
            throw new NotSupportedException();
        }

        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            // Whether this runs is decided by the caller; OperacionRestauracion skips it unless
            // predefined actions are to be restored.
            ServicioHistorial.crearActuacionPredefinida(instancia, numEmpresa, Predefinida, true);
            return true;
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido elemento = new ElementoComprimido();

            // The key is the description, so two records with the same description pack with equal
            // keys.
            elemento.P = Predefinida.descripcion;
            elemento.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(Predefinida)
            };

            return elemento;
        }
        #endregion
    }
}
