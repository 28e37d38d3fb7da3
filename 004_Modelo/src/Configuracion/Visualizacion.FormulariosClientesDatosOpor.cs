/*
 * Builds the field layouts for client forms and the label and value maps for the
 * client-opportunity data panel. The client-form part trims and reorders the shared
 * VisualizacionFicha.datosGenerales table, and loads custom fields into the shared _persoCampos
 * dictionary. Custom fields are read once per client database type into _persoCampos, then matched
 * against a saved visualizacion list to get each field's label, order and visibility. The
 * opportunity part starts from fixed label and value maps and adds profile entries. When
 * WelleToCRM is set it also adds CRM entries, with every value turned into a string.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Configuracion {
    public static partial class Visualizacion {

        public partial class VisualizacionFormulariosClientes {

            /// <summary>
            /// Returns only the custom fields that also appear in campos, using the saved
            /// description, order and visibility from that list; custom fields with no saved entry
            /// are left out.
            /// </summary>
            private static Dictionary<T, CampoFicha> CargarConfiguracionPersoCampos<T>(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, List<visualizacion> campos) {
                // Clearing the cache first makes the next call reload the custom fields, because
                // that loader does nothing while _persoCampos already holds a dictionary.
                _persoCampos = null;
                var resultado = new Dictionary<T, CampoFicha>();
                CargarDiccionarioPersoCampos(instancia, numEmpresa, tipobd);
                foreach (var idCampo in _persoCampos.Keys) {
                    visualizacion v = campos.FirstOrDefault(v1 => v1.idCampo == idCampo);
                    if (v != null)
                        resultado.Add((T)(object)idCampo, new CampoFicha(null, idCampo, v.descripcion, null, v.orden, v.visible, true));
                }
                return resultado;
            }

            /// <summary>
            /// Fields shown by default on client forms, each mapped to its display position from 1
            /// to 10.
            /// </summary>
            static Dictionary<VisualizacionFicha.CamposFicha, int> CamposDefectoFormulariosClientes = new Dictionary<VisualizacionFicha.CamposFicha, int> {
                {VisualizacionFicha.CamposFicha.snombrecli, 1},
                {VisualizacionFicha.CamposFicha.snifcli, 2},
                {VisualizacionFicha.CamposFicha.email, 3},
                {VisualizacionFicha.CamposFicha.stelefonocli, 4},
                {VisualizacionFicha.CamposFicha.smovilcli, 5},
                {VisualizacionFicha.CamposFicha.fechanacimiento, 6},
                {VisualizacionFicha.CamposFicha.sdomiciliocli, 7},
                {VisualizacionFicha.CamposFicha.scodpostalcli, 8},
                {VisualizacionFicha.CamposFicha.spoblacioncli, 9},
                {VisualizacionFicha.CamposFicha.sprovinciacli, 10}
            };
            /// <summary>
            /// Fields removed entirely from the client-form layout before defaults are applied.
            /// </summary>
            static List<VisualizacionFicha.CamposFicha> CamposNoPermitidosFormulariosClientes = new List<VisualizacionFicha.CamposFicha> {
                VisualizacionFicha.CamposFicha.CodSubUSu, VisualizacionFicha.CamposFicha.tipofichero, VisualizacionFicha.CamposFicha.backcolor,
                VisualizacionFicha.CamposFicha.codigo, VisualizacionFicha.CamposFicha.estadoCli, VisualizacionFicha.CamposFicha.fechaalta,
                VisualizacionFicha.CamposFicha.fechaBaja, VisualizacionFicha.CamposFicha.naturjuridica, VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha,
                VisualizacionFicha.CamposFicha.foto
            };

            /// <summary>
            /// Changes the shared datosGenerales table in place, so every later reader of that
            /// table sees the reduced client-form layout.
            /// </summary>
            internal static void OpcionesVisualizacionCamposFormulariosClientes() {

                // Remove returns false for a field that is already absent, so running this twice
                // does no harm to this step.
                foreach (var aborrar in CamposNoPermitidosFormulariosClientes) {
                    VisualizacionFicha.datosGenerales.Remove(aborrar);
                }

                // Only the field objects are changed, not the dictionary itself, so enumerating
                // Keys while assigning stays valid. Any field not in the defaults is hidden.
                foreach (var aborrar in VisualizacionFicha.datosGenerales.Keys) {
                    var campo = VisualizacionFicha.datosGenerales[aborrar];
                    if (CamposDefectoFormulariosClientes.ContainsKey(aborrar)) {
                        campo.visible = true;
                        campo.orden = CamposDefectoFormulariosClientes[aborrar];
                    } else campo.visible = false;
                }
            }

            /// <summary>
            /// Loads custom fields only when _persoCampos is null. The caller resets it when a
            /// fresh load is needed.
            /// </summary>
            private static void CargarDiccionarioPersoCampos(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd) {
                if (_persoCampos == null) {
                    _persoCampos = new Dictionary<IdCampos, CampoFicha>();
                    int orden = 0;
                    // A client database type maps to a single entity and a single module, and the
                    // entity is passed on as a one-element array.
                    var entidades = new List<int> { Modelo.Servicios.ServicioPerso.ServicioPerso.GetEntidadTipoBD(tipobd) };
                    Gestor.ModulosControl modulo = Modelo.Servicios.ServicioPerso.ServicioPerso.GetModuloTipoBD(tipobd);
                    CargarDiccionarioPersoCampos(instancia, numEmpresa, modulo, entidades.ToArray(), ref orden);
                }
            }

            /// <summary>
            /// Carga el diccionario con los campos de especifico de un modulo a partir del
            /// modulo, la entidad y un cero que funciona a modo de id campo
            /// </summary>
            private static void CargarDiccionarioPersoCampos(string instancia, int numEmpresa, Gestor.ModulosControl modulo, int[] entidad, ref int orden) {

                // Creates the dictionary if no caller has done so, which lets this overload be
                // called directly.
                _persoCampos = _persoCampos ?? new Dictionary<IdCampos, CampoFicha>();

                var campos = ServicioPerso.ObtenerCamposFromEntidad(instancia, numEmpresa, entidad);
                foreach (var campo in campos) {
                    // The shared orden counter is passed by ref, so fields loaded across several
                    // calls keep numbering from where the last call stopped.
                    var camp = new CampoFicha(campo.id.ToString(), campo.etiqueta, (TipoCampo)campo.tipoCampo, 100, orden++ , false);
                    // Packs module and field id into one key. For example, module 3 and field id
                    // 42 give 1000000000 + 300000 + 42 = 1000300042.
                    IdCampos idCampo = (IdCampos)(1000000000 + (int)modulo * 100000 + campo.id); //como moduloensp + id
                    // A repeated key replaces the earlier entry, so the last field loaded wins.
                    if (_persoCampos.ContainsKey(idCampo))
                        _persoCampos[idCampo] = camp;
                    else
                        _persoCampos.Add(idCampo, camp);
                }

            }
        }

        public partial class VisualizacionDatosClienteOportunidad {

            /// <summary>
            /// Starts from a copy of camposEtiqueta so the fixed map is never changed. Add throws
            /// if a profile or CRM label reuses a key that is already present.
            /// </summary>
            public  static Dictionary<CamposDatosClienteOportunidad, string> obtenerEtiquetas(string instancia, int numEmpresa, string tipo) {
                Dictionary<CamposDatosClienteOportunidad, string> etiquetas = new Dictionary<CamposDatosClienteOportunidad, string>(camposEtiqueta);
                Dictionary<IdCampos, string> parametrosPerfil = Visualizacion.ObtenerEtiquetasPerfil(instancia, numEmpresa, IdPaneles.camposDatosClienteOportunidad, tipo);
                parametrosPerfil.ToList().ForEach(e => etiquetas.Add((CamposDatosClienteOportunidad)e.Key, e.Value));

                if (Configuracion.ObtenerConfiguracion.WelleToCRM) {
                    foreach (KeyValuePair<CamposDatosClienteOportunidad, string> pair in camposEtiquetaCRM)
                        etiquetas.Add(pair.Key, pair.Value);
                }

                return etiquetas;
            }

            /// <summary>
            /// Returns the same labels with each key converted to IdCampos, for callers that work
            /// with generic field ids.
            /// </summary>
            public  static Dictionary<IdCampos, string> ObtenerListaNombreCampos(string instancia, int numEmpresa, string tipo) {
                var listaNombreCampos = new Dictionary<IdCampos, string>();
                foreach (var kvp in obtenerEtiquetas(instancia, numEmpresa, tipo)) {
                    listaNombreCampos.Add((IdCampos)kvp.Key, kvp.Value);
                }
                return listaNombreCampos;
            }

            /// <summary>
            /// Each name in camposCliente and camposClienteExt must match a public property of the
            /// client object. Null property values are stored as null.
            /// </summary>
            public  static Dictionary<CamposDatosClienteOportunidad, string> obtenerValores(string instancia, int numEmpresa, clientes cliente) {
                Dictionary<CamposDatosClienteOportunidad, string> valores = Visualizacion.ObtenerValoresPerfil<CamposDatosClienteOportunidad>(instancia, numEmpresa, cliente);
                //propiedades de cliente
                foreach (KeyValuePair<CamposDatosClienteOportunidad, string> pair in camposCliente)
                    valores.Add(pair.Key, cliente.GetType().GetProperty(pair.Value).GetValue(cliente, null)?.ToString());

                //propiedades de resumen
                clientesresumen resumen = ServicioClientesResumen.buscarClientesresumen(instancia, numEmpresa, cliente.icodcli);
                // When no summary record exists for the client, every summary field gets an empty
                // string.
                foreach (KeyValuePair<CamposDatosClienteOportunidad, string> pair in camposClienteResumen)
                    valores.Add(pair.Key, resumen != null ? resumen.GetType().GetProperty(pair.Value).GetValue(resumen, null)?.ToString() : "");

                //propiedades ext
                foreach (KeyValuePair<CamposDatosClienteOportunidad, string> pair in camposClienteExt)
                    valores.Add(pair.Key, cliente.GetType().GetProperty(pair.Value).GetValue(cliente, null)?.ToString());


                if (Configuracion.ObtenerConfiguracion.WelleToCRM) {
                    //propiedades del CRM
                    foreach (KeyValuePair<CamposDatosClienteOportunidad, string> pair in camposClienteCRM) {
                        // Each CRM field is looked up separately by its name, so this makes one
                        // lookup per entry in camposClienteCRM.
                        var aa = ServicioClientesResumen.buscarClientesResumenCampo(instancia, numEmpresa, cliente.icodcli, pair.Value);
                        valores.Add(pair.Key, aa);
                    }
                }

                return valores;
            }
        }
    }
}
