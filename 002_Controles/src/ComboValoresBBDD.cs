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
        /// <summary> Nombre del campo Combo desde el que se crean los valores, si los valores son de un campo Combo </summary>
        public string nombreCampo;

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
        /// Valores de la tabla combovalores (sin empresa) para una tabla y campo.
        /// </summary>
        public ComboValoresBBDD(string instancia, string tablaBusqueda, string campoBusqueda, bool buscarEnBBDD, FormCreateHandler formulario, bool tieneCheck = false, string tipo = null)
            : this(instancia, 0, tablaBusqueda, campoBusqueda, buscarEnBBDD, formulario, tieneCheck, tipo)
        {
        }

        /// <summary>
        /// Valores de la tabla combovalores para una tabla y campo, creados desde el campo Combo nombreCampo.
        /// </summary>
        public ComboValoresBBDD(string instancia, int numEmpresa, string tablaBusqueda, string campoBusqueda, bool buscarEnBBDD, FormCreateHandler formulario, string nombreCampo, bool tieneCheck)
            : this(instancia, numEmpresa, tablaBusqueda, campoBusqueda, buscarEnBBDD, formulario, tieneCheck)
        {
            this.nombreCampo = nombreCampo;
        }

        /// <summary>
        /// Indica si el origen ya tiene valores (sin contar los valores por defecto).
        /// </summary>
        public bool ContieneDatos()
        {
            List<string> defecto = lstValoresPorDefecto;
            lstValoresPorDefecto = null;
            try { return ObtenerValores().Count > 0; }
            finally { lstValoresPorDefecto = defecto; }
        }

        /// <summary>
        /// Crea los valores en la tabla combovalores (sin empresa).
        /// </summary>
        public void CrearValores(List<string> valores)
        {
            foreach (string valor in valores)
                Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, tablaBusqueda, campoBusqueda, valor, null, null, null, tipo ?? "");
        }

        /// <summary>
        /// Crea los valores de la empresa en la tabla combovaloresusu.
        /// </summary>
        public void CrearValoresEmpresa(List<string> valores)
        {
            foreach (string valor in valores)
                Modelo.Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa, new Modelo.Entidades.combovaloresusu() { tabla = tablaBusqueda, campo = campoBusqueda, valor = valor, tipo = tipo });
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
