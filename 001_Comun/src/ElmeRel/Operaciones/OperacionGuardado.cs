/*
 * Builds configurations from a configuracionOpciones and stores them, local ones through
 * ServicioElmeRel and recommended ones through the API. A stored configuration holds a JSON
 * ListadoElementos whose DicElementos maps each TipoConfiguracionMN of the requested scope, as an
 * int, to the compressed elements the factory returns for that type. Local saves can take ready
 * JSON instead of a snapshot, which is how clones of recommended configurations are stored.
 */
namespace Comun.ElmeRel.Operaciones
{
    using System;
    using System.Collections.Generic;
    using Comun.ElmeRel.Clases.Auxiliar;
    using Comun.ElmeRel.Elementos;
    using Comun.AppContext;
    using Modelo.Configuracion;
    using Modelo.Entidades.Generic;
    using static Modelo.Factorias.Servicios;
    using Modelo.Conversores;

    public class OperacionGuardado : Operacion
    {
        private Modelo.Contexto.ContextoUsu contexto;
        private configuracionOpciones opciones;

        public OperacionGuardado(Modelo.Contexto.ContextoUsu contexto, configuracionOpciones opciones)
        {
            this.contexto = contexto;
            this.opciones = opciones;
        }

        public configuracionMN GuardarConfiguracion(string descripcion, string json = null)
        {
            configuracionMN config = new configuracionMN();
            config.descripcion = descripcion;
            config.fecha = DateTime.Today;
            config.esGeneral = opciones.General;
            config.esRecomendadaMN = opciones.RecomendadaMN;
            // Users are joined with ',' and departments with ';', the separators the scheduled
            // restore splits on; empty or null lists are stored as null.
            config.usuarios = (opciones.Usuarios != null && opciones.Usuarios.Count > 0) ? string.Join(",", opciones.Usuarios) : null;
            config.departamentos = (opciones.Departamentos != null && opciones.Departamentos.Count > 0) ? string.Join(";", opciones.Departamentos) : null;

            // A restore date of now makes the configuration eligible for the next scheduled
            // restore of its users.
            if (opciones.RestablecerAhora)
                config.fechaRestauracion = DateTime.Now;

            ListadoElementos compInformacion = new ListadoElementos();
            compInformacion.Descripcion = config.descripcion;
            compInformacion.Fecha = config.fecha;
            compInformacion.DicElementos = new Dictionary<int, List<ElementoComprimido>>();

            // Without given JSON, the current settings of every type in the scope are read and
            // serialized; with JSON, it is stored verbatim and no elements are read.
            if (string.IsNullOrEmpty(json))
            {
                List<TipoConfiguracionMN> lstTipos = ObtenerTiposConfiguracion(opciones.General);
                foreach (TipoConfiguracionMN tipo in lstTipos)
                {
                    List<ElementoComprimido> elementos = new List<ElementoComprimido>();
                    List<Elementos.IElementoConfiguracion> lstElementos = FactoriaElementosConfiguracion.ObtenerElementosPorTipo(contexto.instancia, contexto.numEmpresa, tipo, contexto.operador);

                    foreach (Elementos.IElementoConfiguracion elemento in lstElementos)
                        elementos.Add(elemento.ToElementoComprimido());

                    compInformacion.DicElementos.Add((int)tipo, elementos);
                }

                json = compInformacion.ToJson();
            }

            // The content is kept in textoJson; no file is written and the file name stays empty.
            config.nomFicheroJson = string.Empty;
            config.textoJson = json;

            ServicioElmeRel.CrearConfiguracion(contexto.instancia, contexto.numEmpresa, config);

            return config;
        }

        /// <summary>
        /// Always snapshots the current settings of the scope; no users or departments are
        /// attached.
        /// </summary>
        public void GuardarConfiguracionRecomendada(string descripcion, bool esPorDefecto = false)
        {
            configuracionMNRecomendada config = new configuracionMNRecomendada();
            config.descripcion = descripcion;
            config.fecha = DateTime.Today;
            config.esGeneral = opciones.General;
            // Tagged with the current edition and version number, the same values
            // CargarCacheElmeRel asks the service for.
            config.colectivo = ObtenerConfiguracion.versionPrograma.ToDescription();
            config.version = ObtenerConfiguracion.NumeroVersionPrograma().ToString();
            config.esPorDefecto = esPorDefecto;

            ListadoElementos compInformacion = new ListadoElementos();
            compInformacion.Descripcion = config.descripcion;
            compInformacion.Fecha = config.fecha;
            compInformacion.DicElementos = new Dictionary<int, List<ElementoComprimido>>();

            List<TipoConfiguracionMN> lstTipos = ObtenerTiposConfiguracion(opciones.General);
            foreach (TipoConfiguracionMN tipo in lstTipos)
            {
                List<ElementoComprimido> elementos = new List<ElementoComprimido>();
                List<Elementos.IElementoConfiguracion> lstElementos = FactoriaElementosConfiguracion.ObtenerElementosPorTipo(contexto.instancia, contexto.numEmpresa, tipo, contexto.operador);
                foreach (Elementos.IElementoConfiguracion elemento in lstElementos)
                    elementos.Add(elemento.ToElementoComprimido());

                compInformacion.DicElementos.Add((int)tipo, elementos);
            }

            config.json = compInformacion.ToJson();

            // The id returned by the API is the one EstablecerPredeterminado marks as the default
            // for this colectivo, version and scope.
            int idConfig = APIHelper.GuardarConfiguracionesRecomendadas(config);

            if (esPorDefecto)
                APIHelper.EstablecerPredeterminado(idConfig, config.colectivo, config.version, opciones.General);
        }

        public void EstablecerFechaRestauracion()
        {
            // Only IdConfiguracion is used from the options.
            ServicioElmeRel.ActualizarFechaRestauracion(contexto.instancia, contexto.numEmpresa, opciones.IdConfiguracion);
        }
    }
}
