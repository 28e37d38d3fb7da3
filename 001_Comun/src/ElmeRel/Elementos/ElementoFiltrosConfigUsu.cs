/*
 * Groups a user code with a list of filtroconfig records, packed as the user code for key and the
 * whole list as one JSON value. Before restoring, SepararElementosFiltroConfigUsu splits each
 * group into one element per filter. RestaurarElemento then writes each filter through
 * ServicioGestorConsultas under the user code it receives, not the one it was packed with. Loading
 * from a DataRow is not supported.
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
    public class ElementoFiltrosConfigUsu : IElementoConfiguracion
    {
        #region Campos
        public int CodUsu;
        public List<filtroconfig> FiltrosConfig;
        #endregion

        #region Constructor

        public ElementoFiltrosConfigUsu()
        {

        }
        public ElementoFiltrosConfigUsu(int codUsu, List<filtroconfig> filtrosConfig)
        {
            CodUsu = codUsu;
            FiltrosConfig = filtrosConfig;
        }
        #endregion

        #region IElementoConfiguracion

        public void CargarDesdeComprimido(ElementoComprimido elemento)
        {
            // The key must be the integer text written by ToElementoComprimido; Convert.ToInt32
            // throws FormatException otherwise.
            CodUsu = Convert.ToInt32(elemento.P);
            FiltrosConfig = (List<filtroconfig>)JsonHelper.DeserializeWithJsonNet(elemento.V[0].ToString(), typeof(List<filtroconfig>));
        }

        public void CargarDesdeDataRow(DataRow fila)
        {
            throw new NotSupportedException();
        }

        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu)
        {
            // The filters are changed in place, so after restoring the same element for several
            // users each filter holds the last user code.
            foreach(filtroconfig fConfig in FiltrosConfig)
            {
                // codUsu must be supplied, because a null value makes the cast throw
                // InvalidOperationException. The packed CodUsu is not used here.
                fConfig.Codusu = (int)codUsu;

                ServicioGestorConsultas.crearBotonConfig(instancia, fConfig);
            }

            return true;
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido elemento = new ElementoComprimido();

            elemento.P = CodUsu.ToString();
            List<object> lista = new List<object>();
            lista.Add(JsonHelper.SerializeWithJsonNet(FiltrosConfig));

            elemento.V = lista;

            return elemento;
        }
        #endregion

        #region Métodos públicos

        /// <summary>
        /// Divide una lista de elementos del tipo ElementoFiltrosConfigUsu en usuarios
        /// que tengan un filtro único para todos
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public static List<IElementoConfiguracion> SepararElementosFiltroConfigUsu(List<IElementoConfiguracion> lista)
        {
            List<IElementoConfiguracion> resultado = new List<IElementoConfiguracion>();

            foreach(IElementoConfiguracion elem in lista)
            {
                // Every element in the list must be an ElementoFiltrosConfigUsu; any other type
                // makes the cast throw InvalidCastException.
                ElementoFiltrosConfigUsu elemFc = (ElementoFiltrosConfigUsu)elem;

                //Un elemento por filtro
                foreach(filtroconfig fc in elemFc.FiltrosConfig)
                {
                    // Example: one element for user 5 with three filters becomes three elements
                    // for user 5, each holding one of the same filter objects. An element with an
                    // empty list adds nothing.
                    ElementoFiltrosConfigUsu nuevoFiltro = new ElementoFiltrosConfigUsu();
                    nuevoFiltro.CodUsu = elemFc.CodUsu;
                    nuevoFiltro.FiltrosConfig = new List<filtroconfig>() { fc };
                    resultado.Add(nuevoFiltro);
                }
            }

            return resultado;
        }
        #endregion

    }
}
