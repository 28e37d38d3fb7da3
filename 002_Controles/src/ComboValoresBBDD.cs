using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Controles.Grid;

namespace Controles
{
    /// <summary>
    /// Origen de los valores de un desplegable: un fichero de valores, o la tabla combovalores
    /// (combovaloresusu cuando hay empresa) para una tabla y campo.
    /// </summary>
    public class ComboValoresBBDD
    {
        public string instancia;
        public int numEmpresa;
        public string nombreArchivo;
        public string tablaBusqueda;
        public string campoBusqueda;
        public bool buscarEnBBDD;
        public FormCreateHandler formulario;
        public bool TieneCheck;
        public string tipo;
        public List<string> lstValoresPorDefecto;

        /// <summary>
        /// Valores guardados en un fichero.
        /// </summary>
        public ComboValoresBBDD(string instancia, int numEmpresa, string nombreArchivo, FormCreateHandler formulario, List<string> lstValoresPorDefecto = null)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.nombreArchivo = nombreArchivo;
            this.formulario = formulario;
            this.lstValoresPorDefecto = lstValoresPorDefecto;
        }

        /// <summary>
        /// Valores de la tabla combovalores para una tabla y campo.
        /// </summary>
        public ComboValoresBBDD(string instancia, int numEmpresa, string tablaBusqueda, string campoBusqueda, bool buscarEnBBDD, FormCreateHandler formulario, bool tieneCheck = false, string tipo = null)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tablaBusqueda = tablaBusqueda;
            this.campoBusqueda = campoBusqueda;
            this.buscarEnBBDD = buscarEnBBDD;
            this.formulario = formulario;
            this.TieneCheck = tieneCheck;
            this.tipo = tipo;
        }

        /// <summary>
        /// Valores del desplegable. Sin valores en el origen se usan los valores por defecto.
        /// </summary>
        public List<string> ObtenerValores()
        {
            List<string> valores;
            if (!String.IsNullOrEmpty(nombreArchivo))
                valores = Modelo.Factorias.Servicios.ServicioHistorial.loadFromFile(instancia, numEmpresa, nombreArchivo);
            else
            {
                DataTable tabla = numEmpresa > 0 ?
                    Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, tablaBusqueda, campoBusqueda) :
                    Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValores(instancia, tablaBusqueda, campoBusqueda);
                valores = tabla == null ? new List<string>() : tabla.Rows.Cast<DataRow>().Select(fila => Convert.ToString(fila["valor"])).ToList();
            }
            if (valores.Count == 0 && lstValoresPorDefecto != null) valores = lstValoresPorDefecto;
            return valores;
        }
    }
}
