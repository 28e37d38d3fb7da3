/*
 * Wraps one configGruposCarcasa row. It loads from a DataRow or packed JSON and packs itself keyed
 * by access id and company. It restores by writing the row through ServicioCarcasa after replacing
 * its company with the target one. Unlike the access configuration, it has no operator in its key
 * and no method to change one.
 */
using Comun.Auxiliar;
using Modelo.DAOs.Factorias;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades.Generic.Comun.Carcasa;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoConfigGruposCarcasa : IElementoConfiguracion
    {
        #region Propiedades
        configGruposCarcasa configGrupo { get; set; }
        #endregion

        #region Constructor
        public ElementoConfigGruposCarcasa()
        {

        }
        #endregion

        #region Implementación de IElementoConfiguracion
        public void CargarDesdeDataRow(DataRow fila)
        {
            this.configGrupo = Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<configGruposCarcasa>(fila);
        }

        public void CargarDesdeComprimido(ElementoComprimido comprimido)
        {
            this.configGrupo = (configGruposCarcasa)JsonHelper.DeserializeWithJsonNet(comprimido.V[0].ToString(), typeof(configGruposCarcasa));
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido comprimido = new ElementoComprimido();

            // Example key: access 4 in company 1 gives "4_1".
            comprimido.P = $"{configGrupo.idAcceso}_{configGrupo.numEmpresa}";
            comprimido.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(this.configGrupo)
            };
            return comprimido;
        }


        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            // Overwriting numEmpresa before the write moves the row to the target company; the
            // packed company value is not kept.
            this.configGrupo.numEmpresa = numEmpresa;
            ServicioCarcasa.CrearConfigGruposCarcasa(instancia, this.configGrupo);
            return true;
        }
        #endregion

    }
}
