/*
 * Caches the visibility settings of one panel and client type and answers which fields to show and
 * in what order. The constructor loads the settings, adding the profile-data settings of Cliente
 * when the panel is the clients menu. obtenerVisualizacion reads that cache and, on a miss, looks
 * up or creates the stored setting and caches it. ordenarCampos instead queries each field's
 * stored order directly, without the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Servicios.ServicioVisualizacion;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Servicios.ServicioClientes;
using Modelo.Logs;
using System.Windows.Forms;

namespace Comun.Visualizacion
{
    public class GestorVisualizacion
    {
        /// <summary>
        /// Keyed by field, panel and type; filled in the constructor and extended by
        /// obtenerVisualizacion, so one instance keeps state across calls.
        /// </summary>
        private Dictionary<ServicioVisualizacion.key, visualizacion> visualizaciones;

        private IdPaneles idPanel;
        private ServicioClientes.tipoCliente tipobd;
        private string instancia;
        private int numEmpresa;

        public GestorVisualizacion(string instancia, int numEmpresa, IdPaneles idPanel, ServicioClientes.tipoCliente tipobd)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipobd = tipobd;
            this.idPanel = idPanel;

            visualizaciones = Modelo.Factorias.Servicios.ServicioVisualizacion.obtenerVisualizaciones(instancia, numEmpresa, idPanel, tipobd);
            if (idPanel == IdPaneles.Menu_Clientes)
            {
                // Dictionary.Add throws if a profile key is already present, which would abort
                // construction.
                Dictionary<ServicioVisualizacion.key, visualizacion> visualizacionesPerfil = Modelo.Factorias.Servicios.ServicioVisualizacion.obtenerVisualizaciones(instancia, numEmpresa, IdPaneles.PerfilDatos, ServicioClientes.tipoCliente.Cliente);
                foreach (KeyValuePair<ServicioVisualizacion.key, visualizacion> aux in visualizacionesPerfil)
                {
                    visualizaciones.Add(aux.Key, aux.Value);
                }
            }
        }

        public bool obtenerVisualizacion(IdCampos idCampo)
        {
            ServicioVisualizacion.key clave;
            // Fields listed in relacionCamposPerfil are always looked up under the profile-data
            // panel with type Cliente, whatever panel this manager was built for.
            if (relacionCamposPerfil.Contains(idCampo))
                clave = new ServicioVisualizacion.key(idCampo, IdPaneles.PerfilDatos, ServicioClientes.tipoCliente.Cliente);
            else
                clave = new ServicioVisualizacion.key(idCampo, idPanel, tipobd);
            bool result = false;
            visualizacion campo;

            if (visualizaciones.TryGetValue(clave, out campo))
            {
                result = campo.visible;
            }
            else
            {
                try
                {
                    // A setting not in the cache is read under the same panel and type as its key
                    // (profile settings are cached only on the clients menu). When none is stored it
                    // is created hidden, with order 1 and the field name as its text, then read back.
                    // Either way it is cached.
                    campo = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idCampo, clave.idPanel, clave.tipobd);
                    if (campo == null)
                    {
                        Modelo.Factorias.Servicios.ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idCampo, clave.idPanel, clave.tipobd, false, 1, idCampo.ToString());
                        campo = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idCampo, clave.idPanel, clave.tipobd);
                    }
                    // If the insert fails or the second lookup still finds nothing, campo is null
                    // and this throws, so the catch logs it, returns false and caches nothing.
                    result = campo.visible;
                    visualizaciones[clave] = campo;
                }
                catch (Exception e)
                {
                    LogManager.RecordError("Error al insertar un objeto visualizacion: " + e.ToString());
                    result = false;
                }
            }
            return result;
        }

        public List<IdCampos> ordenarCampos(List<IdCampos> relacionCampos)
        {
            return ordenarCampos(relacionCampos, null);
        }

        /// <summary>
        /// Fields are grouped by their stored order, and the groups come out in ascending order.
        /// Within a group, fields keep their input order, with listaCampos1 before listaCampos2.
        /// Example: A with order 2, B with order 1 and C with order 2 give B, A, C. Fields with no
        /// stored setting are dropped, and a field listed twice appears twice.
        /// </summary>
        public List<IdCampos> ordenarCampos(List<IdCampos> listaCampos1, List<IdCampos> listaCampos2)
        {
            Dictionary<int, List<IdCampos>> ordenes = new Dictionary<int, List<IdCampos>>();

            try
            {
                distribuirPorOrden(ordenes, listaCampos1);
                if (listaCampos2 != null)
                    distribuirPorOrden(ordenes, listaCampos2);

                List<int> claves = ordenes.Keys.ToList<int>();
                claves.Sort();

                List<IdCampos> resultado = new List<IdCampos>();

                foreach (int clave in claves)
                {
                    foreach (IdCampos campo in ordenes[clave])
                    {
                        resultado.Add(campo);
                    }
                }

                return resultado;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error al ordenar los campos de visualización: " + e.ToString());
                // On any failure the first list is returned as given, unsorted and without
                // listaCampos2.
                return listaCampos1;
            }
        }

        private void distribuirPorOrden(Dictionary<int, List<IdCampos>> ordenes, List<IdCampos> campos)
        {
            foreach (IdCampos campo in campos)
            {
                visualizacion vis = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, campo, idPanel, tipobd);
                // Only on the clients menu is a missing setting looked up again under profile
                // data; elsewhere the field is skipped, and no setting is created here.
                if (vis == null && idPanel == IdPaneles.Menu_Clientes)
                {
                    vis = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, campo, IdPaneles.PerfilDatos, ServicioClientes.tipoCliente.Cliente);
                }

                if (vis != null)
                {
                    if (!ordenes.ContainsKey(vis.orden))
                    {
                        ordenes.Add(vis.orden, new List<IdCampos>());
                    }
                    ordenes[vis.orden].Add(campo);
                }
            }
        }
    }
}
