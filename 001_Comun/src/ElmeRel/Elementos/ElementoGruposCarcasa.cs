/*
 * Wraps one gruposCarcasa row. It loads from a DataRow or from packed JSON and packs itself with
 * its id as key. It restores by writing the row through ServicioCarcasa after setting its company
 * to the target one. Its own type has no delete step; OperacionRestauracion empties the
 * gruposCarcasa table while handling the AccesosCarcasa type.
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
    public class ElementoGruposCarcasa : IElementoConfiguracion
    {
        #region Propiedades
        gruposCarcasa grupoCarcasa { get; set; }
        #endregion

        #region Constructor
        public ElementoGruposCarcasa()
        {

        }
        #endregion

        #region Implementación de IElementoConfiguracion
        public void CargarDesdeDataRow(DataRow fila)
        {
            this.grupoCarcasa = Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<gruposCarcasa>(fila);
        }

        public void CargarDesdeComprimido(ElementoComprimido comprimido)
        {
            this.grupoCarcasa = (gruposCarcasa)JsonHelper.DeserializeWithJsonNet(comprimido.V[0].ToString(), typeof(gruposCarcasa));
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido comprimido = new ElementoComprimido();

            comprimido.P = grupoCarcasa.id.ToString();
            comprimido.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(this.grupoCarcasa)
            };
            return comprimido;
        }


        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            // The company in the backup is replaced, so the group lands in the company being
            // restored rather than the one it was copied from.
            this.grupoCarcasa.numEmpresa = numEmpresa;

            ServicioCarcasa.CrearGruposCarcasa(instancia, this.grupoCarcasa, true);
            return true;
        }
        #endregion
    }
}
