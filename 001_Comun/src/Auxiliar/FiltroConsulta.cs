/*
 * Wraps a predefined filter whose Consulta is already a complete condition, and appends that
 * condition to a filter string built so far, joining the two with AND.
 */
using System;

namespace Comun.Auxiliar
{
    public class FiltroConsulta
    {
        #region " Propiedades "
        public String Texto { get; set; }
        public String Consulta { get; set; }
        public String[] CamposFiltro { get; private set; }
        /// <summary>
        /// Resolved lazily: the first read with no value set caches Consulta, or Texto when
        /// Consulta is empty, so later changes to either no longer alter ID.
        /// </summary>
        public String ID
        {
            get
            {
                if (String.IsNullOrEmpty(_ID))
                {
                    if (!String.IsNullOrEmpty(Consulta)) _ID = Consulta;
                    else _ID = Texto;
                }
                return _ID;

            }
            set
            {
                _ID = value;
            }
        }
        String _ID = null;
        #endregion

        #region " Constructores "
        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="consulta">Consulta</param>
        public FiltroConsulta(String texto, String consulta, params String[] camposFiltro)
        {
            this.Texto = texto;
            this.Consulta = consulta;
            this.CamposFiltro = camposFiltro;
        }
        #endregion

        public static String generarStringFiltro(FiltroConsulta filtro)
        {
            return generarStringFiltro(String.Empty, filtro);
        }
        /// <summary>
        /// An empty Consulta returns the accumulated filter unchanged; otherwise accumulated "A"
        /// and Consulta "B" give " A AND  B", and an empty accumulated filter gives "  B".
        /// </summary>
        public static String generarStringFiltro(String filtroAcumulado, FiltroConsulta filtro)
        {
            //Solo si el valor de filtrado es distinto de "Todos..."
            if (!String.IsNullOrEmpty(filtro.Consulta))
                return String.Format(" {0} {1}", String.IsNullOrEmpty(filtroAcumulado) ? String.Empty : filtroAcumulado + " AND ", filtro.Consulta);
            else
                return filtroAcumulado;

        }
    }
}
