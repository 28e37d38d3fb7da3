using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace Modelo.Plantillas
{
    /// <summary>
    /// Loads every template source, its associations and its fields once per instance, and answers
    /// lookups from in-memory dictionaries.
    /// </summary>
    public class DatosPlantilla
    {
        private string instancia;
        private Modelo.Servicios.ServicioPlantillasHtml.ServicioPlantillasHtml servicio;
        Dictionary<int, plantillaorigen> dicOrigenes = new Dictionary<int, plantillaorigen>();
        Dictionary<string, plantillacampo> dicCampos = new Dictionary<string, plantillacampo>();

        public DatosPlantilla(string instancia)
        {
            this.instancia = instancia;
            this.servicio = ServicioPlantillasHtml;

            this.cargarDatos();
        }

        private void cargarDatos()
        {
            DataTable dtOr = servicio.obtenerOrigenes(instancia);
            foreach (DataRow fila in dtOr.Rows)
            {
                plantillaorigen origen = servicio.crearInstanciaOrigen(fila);
                // Duplicate source ids throw here. All sources are loaded before the second pass,
                // so parents and associations can refer to any source.
                dicOrigenes.Add(origen.id, origen);
            }

            foreach (int id in dicOrigenes.Keys)
            {
                plantillaorigen origen = dicOrigenes[id];
                // A parent or associated id that is missing from the loaded sources throws
                // KeyNotFoundException.
                if (origen.idOrigenPadre != null) origen.padre = dicOrigenes[(int)origen.idOrigenPadre];

                DataTable dtAs = servicio.obtenerOrigenesAsociados(instancia, id);
                foreach (DataRow fila in dtAs.Rows)
                {
                    plantillaorigenasociado asociado = servicio.crearInstanciaOrigenAsociado(fila);
                    asociado.origen1 = origen;
                    asociado.origen2 = dicOrigenes[asociado.idOrigenAsociado];
                    if (origen.asociados == null) origen.asociados = new List<plantillaorigenasociado>();

                    origen.asociados.Add(asociado);
                    // The fields of an associated source are added again under this association's
                    // prefix. The same field can therefore appear under several names.
                    if (!string.IsNullOrEmpty(asociado.prefijo)) insertarCampos(asociado.idOrigenAsociado, asociado.origen2, asociado.prefijo);
                }

                insertarCampos(id, origen, origen.prefijo);
            }
        }

        private void insertarCampos(int id, plantillaorigen origen, string prefijo)
        {
            DataTable dtCa = servicio.obtenerCamposPorOrigen(instancia, id, id, true);
            foreach (DataRow fila in dtCa.Rows)
            {
                plantillacampo campo = servicio.crearInstanciaCampo(fila);
                campo.origen = origen;
                // Names are lowercased only when there is a prefix, for example prefix "Cli" with
                // field "Nombre" becomes "cli_nombre". Unprefixed names keep their case, and are
                // registered lowercased because lookups lowercase the name they search for.
                if (!string.IsNullOrEmpty(prefijo)) campo.nombre = (prefijo + "_" + campo.campo).ToLower();


                if (origen.campos == null) origen.campos = new List<plantillacampo>();
                origen.campos.Add(campo);
                // The first field registered under a name is the one kept, and later duplicates
                // are ignored.
                if (!dicCampos.ContainsKey(campo.nombre.ToLower())) dicCampos.Add(campo.nombre.ToLower(), campo);
            }
        }

        public plantillaorigen buscarOrigen(string instancia, int idOrigen)
        {
            if (dicOrigenes.ContainsKey(idOrigen)) return dicOrigenes[idOrigen];
            return null;
        }

        /// <summary>
        /// Retorna true o false si el campo debe ser tratado como lista 
        /// </summary>
        /// <param name="idOrigen"></param>
        /// <param name="nombreCampo"></param>
        /// <returns></returns>
        public bool esCampoMultiple(int idOrigen, string nombreCampo)
        {
            // Unknown sources and unknown fields are treated as not multiple.
            if (!dicOrigenes.ContainsKey(idOrigen) || !dicCampos.ContainsKey(nombreCampo.ToLower())) return false;

            plantillacampo campo = dicCampos[nombreCampo.ToLower()];
            plantillaorigen origen = dicOrigenes[idOrigen];

            // comprueba si es el padre para quitar las listas
            if ((campo.idorigen == idOrigen) || (campo.idorigen == origen.idOrigenPadre)) return false;

            // comprueba si padre tiene alguna asociacion que vaya al campo, o al padre del campo
            // si la tiene, en caso de ser múltiple, el campo se trata como multiple
            if (origen.asociados != null)
                foreach (plantillaorigenasociado asociado in origen.asociados)
                    if ((asociado.idOrigenAsociado == campo.idorigen) || (asociado.origen2.idOrigenPadre == campo.idorigen))
                        return asociado.multiple;

            // comprueba el padre del padre
            if (origen.idOrigenPadre != null)
            {
                plantillaorigen origenPadre = dicOrigenes[(int)origen.idOrigenPadre];
                if (origenPadre.asociados != null)
                    foreach (plantillaorigenasociado asociado in origenPadre.asociados)
                        if ((asociado.idOrigenAsociado == campo.idorigen) || (asociado.origen2.idOrigenPadre == campo.idorigen))
                            return asociado.multiple;
            }
            // si no hay ninguna asociacion, de momento devuelve true
            return true;
        }
    }
}
