/*
 * Loads the custom fields of one entity once, on first use, and turns each one into a grid column
 * or a quick filter. A field of type Fecha becomes a date column or goes to the date filter list.
 * Every other type becomes a text column or goes to the basic filter list. Both public methods
 * read the same cached list, so the service is queried at most once per instance.
 */
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPerso;
using System;
using System.Collections.Generic;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Columnas y filtros rápidos de los campos personalizados de una entidad. El campo de cada
    /// columna es el id del campo perso, que es el nombre que le da la consulta de perso.
    /// </summary>
    public class PersoCamposManager
    {
        /// <summary>
        /// Read when the instance is built; Campos takes instancia and numEmpresa from it on first
        /// access.
        /// </summary>
        ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        private int _entidad;
        private List<persoCampos> _campos;

        public PersoCamposManager(int entidad)
        {
            _entidad = entidad;
        }

        private List<persoCampos> Campos
        {
            get
            {
                // Cached after the first successful load, so fields added later are not seen by
                // this instance.
                if (_campos == null)
                    _campos = ServicioPerso.ObtenerCamposFromEntidad(contexto.instancia, contexto.numEmpresa, new int[] { _entidad });
                return _campos;
            }
        }

        public void AgregarColumnas(List<IColumnaGrid> columnas, int ancho)
        {
            foreach (persoCampos campo in Campos)
            {
                // Only Fecha gets a date column; every other type, numeric ones included, is shown
                // as text.
                if (campo.Tipo == ServicioPerso.TipoPersoCampo.Fecha)
                    columnas.Add(new ColumnaGridFecha(campo.etiqueta, campo.Nombre, ancho, false, true, null, true));
                else
                    columnas.Add(new ColumnaGridTexto(campo.etiqueta, campo.Nombre, ancho, false, true, null, 0, null, true));
            }
        }

        public void AgregarFiltrosRapidos(List<FiltroDataTable> filtrosBasicos, List<FiltroDataTable> filtrosFecha)
        {
            foreach (persoCampos campo in Campos)
            {
                if (campo.Tipo == ServicioPerso.TipoPersoCampo.Fecha)
                    filtrosFecha.Add(new FiltroDataTable(campo.etiqueta, campo.Nombre));
                else
                    filtrosBasicos.Add(new FiltroDataTable(campo.etiqueta, campo.Nombre));
            }
        }
    }
}
