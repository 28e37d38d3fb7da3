/*
 * Holds one accesosCarcasa row and moves it between three forms: a DataRow read by
 * GenericEntityHelper, a packed element, and a restore that writes the row through
 * ServicioCarcasa. The packed element has the row's id as key and the row serialized as JSON as
 * its only value. One of the load methods must run before packing or restoring, because both read
 * the held row.
 */
using Comun.Auxiliar;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades.Generic.Comun.Carcasa;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoAccesosCarcasa : IElementoConfiguracion
    {
        #region Propiedades
        accesosCarcasa accesoCarcasa { get; set; }
        #endregion

        #region Constructor
        public ElementoAccesosCarcasa()
        {

        }
        #endregion

        #region Implementación de IElementoConfiguracion
        public void CargarDesdeDataRow(DataRow fila)
        {
            this.accesoCarcasa = Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<accesosCarcasa>(fila);
        }

        public void CargarDesdeComprimido(ElementoComprimido comprimido)
        {
            this.accesoCarcasa = (accesosCarcasa)JsonHelper.DeserializeWithJsonNet(comprimido.V[0].ToString(), typeof(accesosCarcasa));
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido comprimido = new ElementoComprimido();

            comprimido.P = accesoCarcasa.id.ToString();
            comprimido.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(this.accesoCarcasa)
            };
            return comprimido;
        }

        /// <summary>
        /// numEmpresa and codUsu are not used here, so the row is written as it was packed; the
        /// group elements, by contrast, overwrite the company.
        /// </summary>
        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            ServicioCarcasa.crearAccesosCarcasa(instancia, this.accesoCarcasa, true);
            return true;
        }
        #endregion
    }
}
