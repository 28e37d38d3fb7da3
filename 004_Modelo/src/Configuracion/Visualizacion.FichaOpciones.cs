/*
 * Builds the fields and indicators shown on a ficha for the web, depending on client type. The
 * first opcionesVisualizacionWeb splits incoming entries by id range into general fields and
 * indicators, and rebuilds each one from its static catalogue. It passes them to the second
 * overload, which calls opcionesVisualizacion to drop general fields that the configuration or the
 * per-type settings hide. That overload then merges both sets into one string-keyed dictionary and
 * applies stored per-user visibility overrides. eliminarIndicadoresPorOperador and
 * EsIndicadorDisponible filter indicators separately by client type, operator flags and global
 * settings. Dictionaries passed into these methods are changed in place and then returned.
 */
using Modelo.Entidades;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;
using Modelo.Visibilidad;
using static Modelo.Factorias.Servicios;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public static partial class VisualizacionFicha
        {
            /// <summary>
            /// Only the numeric idCampo of each input entry is used. Every other value comes from
            /// the datosGenerales or indicadores catalogues, so labels, tables and order in the
            /// input have no effect on the result.
            /// </summary>
            public static Dictionary<string, visualizacion> opcionesVisualizacionWeb(Dictionary<string, visualizacion> datos, Operador ope, config configuracion, string instancia, int numEmpresa, ServicioClientes.tipoCliente tipoCliente)
            {
                // Typed collections rebuilt from the catalogues; they are the inputs to the second
                // overload.
                var campos = new Dictionary<CamposFicha, CampoFicha>();
                var indicadores = new Dictionary<IndicadoresFicha, IndicadorFicha>();

                // The string keys of datos are not used beyond lookup. Two entries with different
                // keys but the same idCampo make the Add calls below throw ArgumentException.
                foreach (string idCampo in datos.Keys)
                {
                    visualizacion dato = datos[idCampo];
                    // The catalogue enums are addressed by this integer, so the cast must match
                    // the enum values exactly.
                    int intIdCampoFicha = (int)dato.idCampo;
                    // Worked bounds: 298999 and 500001 count as general fields, while 299000,
                    // 300000 and 500000 are treated as indicators.
                    bool esDatoGeneral = intIdCampoFicha < 299000 || intIdCampoFicha >= 500001; //El id del campo en los indicadores está entre 299000 y 500000
                    // An id that falls in its range but is missing from the matching catalogue is
                    // silently dropped and never reaches the result.
                    if (esDatoGeneral && datosGenerales.ContainsKey((VisualizacionFicha.CamposFicha)intIdCampoFicha))
                    {
                        var d = datosGenerales[(CamposFicha)intIdCampoFicha];
                        // A new CampoFicha is built for each call, so later changes to visible in
                        // the second overload touch only this instance and not the catalogue
                        // entry.
                        campos.Add((CamposFicha)intIdCampoFicha, new CampoFicha(d.nombreCampo, d.idCampo, d.etiqueta, d.tabla, d.orden, false, true));
                    }
                    else if (!esDatoGeneral && VisualizacionFicha.indicadores.ContainsKey((IndicadoresFicha)intIdCampoFicha))
                    {
                        // Indicators are added as a shallow copy of the catalogue entry, so the
                        // visibility override in the second overload does not alter the shared
                        // entry.
                        indicadores.Add((IndicadoresFicha)intIdCampoFicha, VisualizacionFicha.indicadores[(IndicadoresFicha)intIdCampoFicha].Clone());
                    }
                }

                // The indicators passed on here have not been filtered by operator or client type.
                // Only the per-user overrides in the next method affect them.
                return VisualizacionFicha.opcionesVisualizacionWeb(campos, indicadores, ope, configuracion, instancia, numEmpresa, tipoCliente);
            }

            /// <summary>
            /// Result keys are the decimal string form of idCampo, for example 305 becomes "305".
            /// General fields are added first and indicators second.
            /// </summary>
            public static Dictionary<string, visualizacion> opcionesVisualizacionWeb(Dictionary<CamposFicha, CampoFicha> campos, Dictionary<IndicadoresFicha, IndicadorFicha> indicadores, Operador ope, config configuracion, string instancia, int numEmpresa, ServicioClientes.tipoCliente tipoCliente)
            {
                Dictionary<string, visualizacion> retorno = new Dictionary<string, visualizacion>();

                // opcionesVisualizacion removes entries from the same dictionary instance it
                // receives, so the caller's campos loses the hidden fields too.
                campos = VisualizacionFicha.opcionesVisualizacion(campos, configuracion, instancia, numEmpresa, tipoCliente);//Sobreescribimos los datos generales de la ficha
                foreach (CamposFicha idCampo in campos.Keys)
                {
                    CampoFicha campo = campos[idCampo];
                    // Dictionary.Add throws if a key is already present. A field and an indicator
                    // with the same idCampo therefore cannot both be passed to this overload.
                    retorno.Add(campo.idCampo + "", campo);
                }

                // Indicators are not run through opcionesVisualizacion; every one passed in is
                // kept at this stage.
                foreach (IndicadoresFicha idCampo in indicadores.Keys)
                {
                    IndicadorFicha campo = indicadores[idCampo];
                    retorno.Add(campo.idCampo + "", campo);
                }

                //Modificaciones de Usuario
                List<visualizacion> listaPersonalizados = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposFichaWeb, tipoCliente, false, "");
                // Stored entries whose id is not in the result are ignored, so an override never
                // adds a field that the configuration removed. ToList takes a snapshot before the
                // loop writes into retorno.
                List<visualizacion> listaModificados = listaPersonalizados.Where(x => retorno.Keys.Contains(x.idCampo + "")).ToList();
                // Only the visible flag is taken from the stored entry. If the same id is stored
                // more than once, the last entry in the list wins.
                foreach (visualizacion p in listaModificados)
                {
                    visualizacion q = retorno[p.idCampo + ""];
                    q.visible = p.visible;
                    // The value is written back under the same key. The object was already changed
                    // through q, so the key set and its order stay the same.
                    retorno[p.idCampo + ""] = q;
                }

                return retorno;
            }

            /// <summary>
            /// Removes hidden general fields from campos in place and returns the same instance.
            /// Dictionary.Remove does nothing when the key is absent, so removing a field that was
            /// never present is harmless.
            /// </summary>
            public static Dictionary<VisualizacionFicha.CamposFicha, CampoFicha> opcionesVisualizacion(Dictionary<VisualizacionFicha.CamposFicha, CampoFicha> campos, config configuracion, string instancia, int numEmpresa, ServicioClientes.tipoCliente tipoCliente)
            {
                Dictionary<VisualizacionFicha.CamposFicha, CampoFicha> hashtabla = campos;
                // honohora2 is removed for every client type before the switch runs.
                hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora2);
                // The photo field is hidden by a rule that combines client type and configuration,
                // evaluated outside the switch.
                if (!Visualizacion.FotoFichaDisponible(tipoCliente, configuracion)) hashtabla.Remove(VisualizacionFicha.CamposFicha.foto);

                tipoficherocli datosTipoFichero;

                // A client type with no case below goes through only the two removals above. The
                // per-type record datosTipoFichero is loaded only inside a case.
                switch (tipoCliente)
                {
                    // Cliente reads its show/hide flags from the global configuracion, using the
                    // flags ending in cli, and not from the per-type record.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, ((int)tipoCliente));
                        // A field is hidden whenever Convert.ToBoolean of its flag yields false.
                        // For a numeric flag, that means zero.
                        if (!Convert.ToBoolean(configuracion.bvernomcomercialcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        if (!Convert.ToBoolean(configuracion.bvernacionalidadcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(configuracion.bverestadocli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(configuracion.bverfechabajacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(configuracion.bfechaaltacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaalta);
                        if (!Convert.ToBoolean(configuracion.bnumcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        if (!Convert.ToBoolean(configuracion.bvernatjuridicacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);
                        // Any plan_web value other than "1", including null, hides
                        // idIntranetArbolNivelFicha.
                        if (Convert.ToBoolean(EtiquetasIni.plan_web != "1")) hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);
                        // These fields never appear for Cliente, whatever the configuration says.
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.dpto);
                        // edad and meses exclude each other. With bverotrosdatosedadcli=1 and
                        // bcalcularedadmescli=0, only meses is removed and edad is shown. With
                        // both flags at 1, edad is removed and meses is shown. With the first flag
                        // at 0, both are removed.
                        if (!Convert.ToBoolean(configuracion.bverotrosdatosedadcli) || Convert.ToBoolean(configuracion.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.edad);
                        if (!Convert.ToBoolean(configuracion.bverotrosdatosedadcli) || !Convert.ToBoolean(configuracion.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;


                    // Same as Cliente but with the flags ending in pot. Here
                    // idIntranetArbolNivelFicha is always removed, whatever plan_web says.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, ((int)tipoCliente));
                        if (!Convert.ToBoolean(configuracion.bvernomcomercialclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        if (!Convert.ToBoolean(configuracion.bvernacionalidadclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(configuracion.bverestadoclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(configuracion.bverfechabajaclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(configuracion.bfechaaltaclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaalta);
                        if (!Convert.ToBoolean(configuracion.bnumclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        if (!Convert.ToBoolean(configuracion.bvernatjuridicaclipot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.dpto);
                        if (!Convert.ToBoolean(configuracion.bverotrosdatosedadpot) || Convert.ToBoolean(configuracion.bcalcularedadmespot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.edad);
                        if (!Convert.ToBoolean(configuracion.bverotrosdatosedadpot) || !Convert.ToBoolean(configuracion.bcalcularedadmespot)) hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;


                    // Trabajador is the only type where honohora, costehora, numcolegiado and
                    // especialidad can stay, each controlled by its own configuration flag. dpto
                    // is not removed in this case.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, ((int)tipoCliente));
                        if (!Convert.ToBoolean(configuracion.bvernacionalidadtrab)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(configuracion.bverestadotrab)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(configuracion.bverfechabajatrab)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(configuracion.bfechaaltatrab)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaalta);
                        if (!Convert.ToBoolean(configuracion.bnumtrab)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        if (!Convert.ToBoolean(configuracion.bvernatjuridicatrab)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);
                        if (!Convert.ToBoolean(configuracion.bverhonohoratrabajador)) hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        if (!Convert.ToBoolean(configuracion.bvercostehoratrabajador)) hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        if (!Convert.ToBoolean(configuracion.bvernumcolegiado)) hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        if (!Convert.ToBoolean(configuracion.bverespecialidad)) hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);

                        // These fields never appear for Trabajador.
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);
                        // For Trabajador meses is always removed and edad is never touched, so
                        // edad stays if it was present.
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;


                    // Tercero reads the flags ending in otros/otro from configuracion. The
                    // edad/meses choice follows the same pattern as Cliente.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, ((int)tipoCliente));
                        if (!Convert.ToBoolean(configuracion.bvernomcomercialotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        if (!Convert.ToBoolean(configuracion.bvernacionalidadotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(configuracion.bverestadootros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(configuracion.bverfechabajaotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(configuracion.bfechaaltaotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaalta);
                        if (!Convert.ToBoolean(configuracion.bnumotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.dpto);
                        if (!Convert.ToBoolean(configuracion.bvernatjuridicaotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);

                        if (!Convert.ToBoolean(configuracion.bverotrosdatosedadotro) || Convert.ToBoolean(configuracion.bcalcularedadmesotro)) hashtabla.Remove(VisualizacionFicha.CamposFicha.edad);
                        if (!Convert.ToBoolean(configuracion.bverotrosdatosedadotro) || !Convert.ToBoolean(configuracion.bcalcularedadmesotro)) hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;


                    // From Proveedor onwards the per-field flags come from the per-type record
                    // loaded here. bvercentros is the exception and still comes from
                    // configuracion. Proveedor has no fechaalta check, so that field is kept.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, ((int)tipoCliente));
                        if (!Convert.ToBoolean(datosTipoFichero.bvernomcomercialcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        if (!Convert.ToBoolean(datosTipoFichero.bvernacionalidadcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(datosTipoFichero.bverestadocli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(datosTipoFichero.bverfechabajacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(datosTipoFichero.bnumcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        // For Proveedor the naturjuridica flag is read from the record's
                        // bvernatjuridicaotros member.
                        if (!Convert.ToBoolean(datosTipoFichero.bvernatjuridicaotros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.dpto);

                        if (!Convert.ToBoolean(datosTipoFichero.bverotrosdatosedad) || Convert.ToBoolean(datosTipoFichero.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.edad);
                        if (!Convert.ToBoolean(datosTipoFichero.bverotrosdatosedad) || !Convert.ToBoolean(datosTipoFichero.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;


                    // Voluntario follows the same rules as Cliente, including the plan_web test,
                    // but every field flag except bvercentros is read from the per-type record.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, (int)tipoCliente);

                        if (!Convert.ToBoolean(datosTipoFichero.bvernomcomercialcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        if (!Convert.ToBoolean(datosTipoFichero.bvernacionalidadcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(datosTipoFichero.bverestadocli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(datosTipoFichero.bverfechabajacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(datosTipoFichero.bfechaaltacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaalta);
                        if (!Convert.ToBoolean(datosTipoFichero.bnumcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        if (!Convert.ToBoolean(datosTipoFichero.bvernatjuridicacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);
                        if (Convert.ToBoolean(EtiquetasIni.plan_web != "1")) hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.dpto);
                        if (!Convert.ToBoolean(datosTipoFichero.bverotrosdatosedad) || Convert.ToBoolean(datosTipoFichero.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.edad);
                        if (!Convert.ToBoolean(datosTipoFichero.bverotrosdatosedad) || !Convert.ToBoolean(datosTipoFichero.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;


                    // These seven types share one set of rules, read from their own per-type
                    // record.
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                    case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                        datosTipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, ((int)tipoCliente));

                        if (!Convert.ToBoolean(datosTipoFichero.bvernomcomercialcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.snombreclicomercial);
                        // bVerPaisCliente is used directly as a bool, so false hides sNombrePais
                        // here for every type in this group.
                        if (!datosTipoFichero.bVerPaisCliente) hashtabla.Remove(VisualizacionFicha.CamposFicha.sNombrePais);
                        if (!Convert.ToBoolean(datosTipoFichero.bvernacionalidadcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.Nacionalidad);
                        if (!Convert.ToBoolean(datosTipoFichero.bverestadocli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.estadoCli);
                        if (!Convert.ToBoolean(datosTipoFichero.bverfechabajacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaBaja);
                        if (!Convert.ToBoolean(datosTipoFichero.bnumcli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.codigo);
                        if (!Convert.ToBoolean(configuracion.bvercentros)) hashtabla.Remove(VisualizacionFicha.CamposFicha.idcentros);

                        // Only Compañía and Financiador check these extra flags. For the other
                        // types in the group, CodSubUSu, fechaalta, naturjuridica and tipofichero
                        // are left in place.
                        if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía || tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador)
                        {
                            if (!Convert.ToBoolean(datosTipoFichero.busucli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.CodSubUSu);
                            if (!Convert.ToBoolean(datosTipoFichero.bfechaaltacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.fechaalta);
                            if (!Convert.ToBoolean(datosTipoFichero.bvernatjuridicacli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.naturjuridica);
                            if (!Convert.ToBoolean(datosTipoFichero.bvertipoficherocli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.tipofichero);
                            if (!Convert.ToBoolean(datosTipoFichero.bVerPaisCliente)) hashtabla.Remove(VisualizacionFicha.CamposFicha.sNombrePais);
                        }

                        hashtabla.Remove(VisualizacionFicha.CamposFicha.honohora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.costehora);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.numcolegiado);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.especialidad);
                        hashtabla.Remove(VisualizacionFicha.CamposFicha.dpto);

                        // idIntranetArbolNivelFicha is always removed for Financiador. For the
                        // other types in this group it is removed unless plan_web is "1".
                        if (Convert.ToBoolean(EtiquetasIni.plan_web != "1") || tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador) hashtabla.Remove(VisualizacionFicha.CamposFicha.idIntranetArbolNivelFicha);

                        if (!Convert.ToBoolean(datosTipoFichero.bverotrosdatosedad) || Convert.ToBoolean(datosTipoFichero.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.edad);
                        if (!Convert.ToBoolean(datosTipoFichero.bverotrosdatosedad) || !Convert.ToBoolean(datosTipoFichero.bcalcularedadmescli)) hashtabla.Remove(VisualizacionFicha.CamposFicha.meses);
                        break;
                }

                // The returned reference is the campos argument itself, not a copy.
                return hashtabla;
            }

            /// <summary>
            /// Removes, from the given dictionary, every indicator that EsIndicadorDisponible
            /// rejects for this operator and client type, then returns the same instance.
            /// </summary>
            public static Dictionary<IndicadoresFicha, IndicadorFicha> eliminarIndicadoresPorOperador(Dictionary<IndicadoresFicha, IndicadorFicha> indicadores, Operador operador, ServicioClientes.tipoCliente tipobd, visibilidadcli visibilidadfichacli)
            {
                // The keys are copied with ToList first, because removing from a dictionary while
                // enumerating its live Keys collection would throw.
                foreach (IndicadoresFicha idCampo in indicadores.Keys.ToList())
                {
                    if (!EsIndicadorDisponible(idCampo, operador, (int)tipobd, visibilidadfichacli)) indicadores.Remove(idCampo);
                }

                return indicadores;
            }

            /// <summary>
            /// Decides whether one indicator may be shown. The CRM check runs first, then a
            /// whitelist per client type, then operator and global-setting checks for every other
            /// type. idPanel takes no part in the decision.
            /// </summary>
            public static bool EsIndicadorDisponible(IndicadoresFicha indicador, Operador operador, int tipobd, visibilidadcli visibilidadfichacli, Visualizacion.IdPaneles? idPanel = null)
            {
                // The integer is cast straight to the enum. An unmatched value falls into the
                // default branch.
                ServicioClientes.tipoCliente tipoCliente = (ServicioClientes.tipoCliente)tipobd;

                // Indicators in indicadoresCRMInterno skip all other checks. They are shown only
                // for Cliente and only when ObtenerConfiguracion.WelleToCRM is true.
                if (indicadoresCRMInterno.Contains(indicador)) return tipoCliente == ServicioClientes.tipoCliente.Cliente && ObtenerConfiguracion.WelleToCRM;

                // Trabajador, Mutua and Alumno depend only on membership in their own list, so
                // operador may be null for them.
                switch (tipoCliente)
                {
                    case ServicioClientes.tipoCliente.Trabajador:
                        return indiDisponiblesTrabajadores.Contains(indicador);

                    case ServicioClientes.tipoCliente.Mutua:
                        return indiDisponiblesMutuas.Contains(indicador);

                    case ServicioClientes.tipoCliente.Alumno:
                        return indicadoresFormacion.Contains(indicador);

                    default:
                        // For every type not listed above, a null operador hides every indicator.
                        if (operador == null) return false;
                        // && binds tighter than ||. A non-economic indicator passes this test. An
                        // economic one passes only if ver_factu is "1", the operator does not hide
                        // economic indicators, and bvercuencli is true or visibilidadfichacli is
                        // null. For example, ver_factu "0" hides every economic indicator.
                        if (!(EtiquetasIni.ver_factu == "1"
                            && !operador.bOcultarIndicadoresEconom
                            && (visibilidadfichacli?.bvercuencli ?? true)
                            || !indicadoresEconomicos.Contains(indicador)))
                            return false;
                        // History indicators are hidden only when the operator has
                        // bOcultarIndicadoresHisto set. Other indicators pass.
                        if (!(!operador.bOcultarIndicadoresHisto
                            || !indicadoresHistorial.Contains(indicador)))
                            return false;
                        // Indicators in indicadoresExpedientes need ver_exp to be exactly "1".
                        // Other indicators pass.
                        if (!(EtiquetasIni.ver_exp == "1"
                            || !indicadoresExpedientes.Contains(indicador)))
                            return false;
                        // For Potencial and Proveedor, only history indicators that survived the
                        // checks above are shown.
                        if ((tipoCliente == ServicioClientes.tipoCliente.Potencial || tipoCliente == ServicioClientes.tipoCliente.Proveedor)
                            && !indicadoresHistorial.Contains(indicador))
                            return false;
                        // Reached only when no check rejected the indicator, for example a Cliente
                        // indicator outside the economic, history and expedientes lists with a
                        // non-null operador.
                        return true;
                }
            }
        }
    }
}
