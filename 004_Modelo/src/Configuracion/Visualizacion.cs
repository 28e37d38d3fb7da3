/*
 * Keeps the stored per-panel field-visibility rows in step with in-memory default field
 * catalogues, and answers questions about profile fields, date fields and photo availability.
 * SincronizarVisualizacion picks one or more default catalogues for a panel and passes the
 * caller's rows through auxSincronizarVisualizacion, which inserts every default field whose id is
 * missing and then rereads the panel. The opportunity panel first filters its catalogue by
 * opportunity type and configuration flags before that step. The profile helpers walk
 * relacionCamposPerfil and the profile field list together by position, so both lists must line up
 * in order. The photo checks map a client kind or control module to configuration flags.
 */
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Linq;
using static Modelo.Factorias.Servicios;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using ServicioOportunidades = Modelo.Servicios.ServicioOportunidades;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        #region visualizacion

        /// <summary>
        /// Chooses the default catalogues for idPanel and runs them through
        /// auxSincronizarVisualizacion. Where several catalogues are applied in sequence, a pass
        /// that receives the previous result treats fields inserted by an earlier pass as already
        /// present. The tipo argument selects the agenda branch and is also passed down as the
        /// entity type.
        /// </summary>
        public static List<visualizacion> SincronizarVisualizacion(string instancia, int numEmpresa, IdPaneles idPanel, List<visualizacion> campos, tipoCliente tipoCliente = tipoCliente.Todos, string tipo = "", config configuracion = null)
        {
            // Any panel not listed reaches the default case and throws NotImplementedException, so
            // adding a panel needs a new case here.
            switch (idPanel)
            {
                case IdPaneles.camposFichaExp:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaExp.datosGenerales);
                case IdPaneles.indicadoresFichaExp:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaExp.indicadoresExp);
                case IdPaneles.camposFichaPersonalizadosExp:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaExp.camposPersonalizadosExp);
                case IdPaneles.camposficha:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFicha.datosGenerales);
                case IdPaneles.indicadoresFicha:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFicha.indicadores);
                case IdPaneles.camposFichaOportunidad:
                    return auxSincronizarVisualizacionOportunidad(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaOportunidad.datosGenerales, tipo, configuracion);
                case IdPaneles.camposAgenda:
                    // tipo is compared with the enum member's name as text. Any other value,
                    // including the empty default, takes the client branch. These calls pass
                    // buscarPorTipo as true, so the reread is filtered by tipo.
                    if (tipo == TipoEntidadAgenda.Expedientes.ToString())
                    {
                        var resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaExp.datosGenerales, tipo, true);
                        resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado, VisualizacionFichaExp.resumenPestañas, tipo, true);
                        resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionAgenda.DatosGeneralesAgendaExpediente, tipo, true);
                        resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado, VisualizacionAgenda.DatosGeneralesHistorial, tipo, true);
                        // A null configuracion makes the comparison false, so the custom expedient
                        // fields are added only when the flag is present and equals 1.
                        if (configuracion?.bvertipologiaexpe == 1) resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado, VisualizacionFichaExp.camposPersonalizadosExp, tipo, true);
                        return resultado;
                    }
                    else
                    {
                        var resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFicha.datosGenerales, tipo, true);
                        resultado = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionAgenda.DatosGeneralesAgendaCliente, tipo, true);
                        return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado, VisualizacionAgenda.DatosGeneralesHistorial, tipo, true);
                    }
                case IdPaneles.indicadoresAgenda:
                    if (tipo == TipoEntidadAgenda.Expedientes.ToString())
                        return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaExp.indicadoresExp, tipo, true);
                    else
                        return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFicha.indicadores, tipo, true);
                // No tipo is passed here, so inserted rows get a null entity type and the reread
                // is not filtered by type.
                case IdPaneles.ACTIVIDADES__MTO_:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionAgenda.DatosActuCampos);
                case IdPaneles.camposAltaRapida:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionCamposAltaRapida.DatosGenerales, tipo, true);
                case IdPaneles.formulariosClientes:
                    return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFicha.datosGenerales, tipo, true);
                case IdPaneles.camposResumenPersonalizadosExp:
                    // Four catalogues are applied in sequence, each receiving the previous result,
                    // so the final list reflects all four insert passes.
                    var resultado2 = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, VisualizacionFichaExp.camposPersonalizadosExpPersonalizado);
                    resultado2 = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado2, VisualizacionFichaExp.resumenPestañasExpPerso);
                    resultado2 = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado2, VisualizacionFichaExp.DatosIndicadorResumenExpediente);
                    resultado2 = auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, resultado2, VisualizacionFichaExp.DatosGeneralesExtraExpediente);
                    return resultado2;
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// T must be an enum whose underlying type is int. Keys are unboxed with Cast&lt;int&gt;,
        /// and ids are parsed back with Enum.Parse, so another key type fails at runtime. Example:
        /// catalogue keys {1,2,3} and stored ids {2} leave {1,3}; both are inserted with their
        /// default visibility and order, then the panel is reread. If nothing is missing, the input
        /// list is returned unchanged and storage is not touched.
        /// </summary>
        private static List<visualizacion> auxSincronizarVisualizacion<T, T2>(string instancia, int numEmpresa, IdPaneles idPanel, tipoCliente tipoCliente, List<visualizacion> campos, Dictionary<T, T2> datos, string tipoEntidad = "", bool buscarPorTipo = false)
            where T2 : visualizacion
        {
            // Starts with every default id and removes those already stored. Stored ids outside
            // the catalogue, or repeated ones, do not affect the result.
            HashSet<int> idCamposNoinsertados = new HashSet<int>(datos.Keys.Cast<int>());



            for (int i = 0; i < campos.Count; i++)
            {
                var campo = campos[i];

                idCamposNoinsertados.Remove((int)campo.idCampo);
            }
            if (idCamposNoinsertados.Count > 0)
            {
                foreach (var numCampo in idCamposNoinsertados)
                {
                    // numCampo.ToString() yields the number as text, which Enum.Parse accepts for
                    // numeric values. That rebuilds the key needed to look up the default entry.
                    var campo = datos[(T)Enum.Parse(typeof(T), numCampo.ToString())];
                    // The id as text is passed in the label slot. An empty entity type is stored
                    // as null rather than as an empty string.
                    ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, (IdCampos)numCampo, idPanel, campo.visible, campo.orden, numCampo.ToString(), tipoCliente,
                        string.IsNullOrEmpty(tipoEntidad) ? null : tipoEntidad);
                }
                // The rereading replaces the caller's list. The entity-type filter applies only
                // when buscarPorTipo is true, so the caller decides whether the reread is narrowed
                // by type.
                campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, true, buscarPorTipo ? tipoEntidad : null);
            }
            return campos;

        }
        /// <summary>
        /// Flattens a catalogue of field lists into one entry per key and keeps only the fields
        /// that apply to the opportunity type and configuration. The result then goes through the
        /// common insert step. Dictionary.Add throws on a repeated key, so a field that reaches Add
        /// twice, such as a default-case key with two list items, raises ArgumentException.
        /// </summary>
        private static List<visualizacion> auxSincronizarVisualizacionOportunidad(string instancia, int numEmpresa, IdPaneles idPanel,
            tipoCliente tipoCliente, List<visualizacion> campos, Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> datos, string tipoEntidad = "", config configuracion = null)
        {
            var visualizacion = new Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, CampoFicha>();
            // A numeric tipoEntidad is cast to the type without range checking. Empty or
            // non-numeric text leaves the default Oportunidades.
            var tipo = ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades;
            if (Int32.TryParse(tipoEntidad, out var valor))
                tipo = (ServicioOportunidades.ServicioOportunidades.TipoOportunidad)valor;
            foreach (var item in datos)
            {
                foreach (var item2 in item.Value)
                    switch (item.Key)
                    {
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.economico:
                            // Economic sub-fields are stored under their own keys, chosen by
                            // nombreCampo. Names outside these five cases are not given a key of
                            // their own.
                            switch (item2.nombreCampo)
                            {
                                case "unidades":
                                    visualizacion.Add(VisualizacionFichaOportunidad.CamposFichaOportunidad.unidades, item2);
                                    break;
                                case "dcto":
                                    visualizacion.Add(VisualizacionFichaOportunidad.CamposFichaOportunidad.dcto, item2);
                                    break;
                                case "importecierre":
                                    visualizacion.Add(VisualizacionFichaOportunidad.CamposFichaOportunidad.importecierre, item2);
                                    break;
                                case "previsto":
                                    visualizacion.Add(VisualizacionFichaOportunidad.CamposFichaOportunidad.prevision, item2);
                                    break;
                                case "iva":
                                    visualizacion.Add(VisualizacionFichaOportunidad.CamposFichaOportunidad.poriva, item2);
                                    break;
                            }
                            // Only the first item of the economico list is also stored under the
                            // economico key. The check stops later items from throwing on a
                            // repeated Add.
                            if (!visualizacion.ContainsKey(VisualizacionFichaOportunidad.CamposFichaOportunidad.economico))
                            {
                                visualizacion.Add(VisualizacionFichaOportunidad.CamposFichaOportunidad.economico, item2);
                            }
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.numopor:
                            if (tipo == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades)
                                visualizacion.Add(item.Key, item2);
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.numpedido:
                            if (tipo == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Pedidos)
                                visualizacion.Add(item.Key, item2);
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.clase:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.sprint:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.numtarea:
                            if (tipo == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas)
                                visualizacion.Add(item.Key, item2);
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.sumtiempotr:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.desviaciontiempo:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.tiempopendiente:
                            // The configuracion != null test already makes the null-conditional
                            // redundant. These time fields need a non-Pedidos type and
                            // bVerTimeReport set to true, and a missing configuration excludes
                            // them.
                            if (tipo != ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Pedidos && configuracion != null && configuracion?.bVerTimeReport == true)
                                visualizacion.Add(item.Key, item2);
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.porprogreso:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.puntos:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.referencia:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.Campo7:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.fuente:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.Campo17:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.Campo18:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.usuarioApoyo:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.CampoFecha1:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.horapresupuesto:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaseguimiento:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.horaseguimiento:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.codigo:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.probabilidad:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.tiempo:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaproximaactu:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.horaproximaactu:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechainiprev:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.tiempoprev:
                            // This long group of fields is shown for every type except Pedidos.
                            if (tipo != ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Pedidos)
                                visualizacion.Add(item.Key, item2);
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.icodcliRelacionado:
                            if (tipo == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Pedidos)
                                visualizacion.Add(item.Key, item2);
                            // For Tareas with the recobros module enabled, the related-client
                            // field is relabelled "Cliente" before it is added. The change is made
                            // on the item taken from the incoming catalogue. The two type tests
                            // cannot both hold, so Add runs at most once here.
                            if (tipo == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas && (configuracion?.bVerModuloRecobros ?? false))
                            {
                                item2.etiqueta = "Cliente";
                                visualizacion.Add(item.Key, item2);
                            }
                            break;
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.entradasRecobros:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.salidasRecobros:
                        case VisualizacionFichaOportunidad.CamposFichaOportunidad.saldoRecobros:
                            if (tipo == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas)
                                visualizacion.Add(item.Key, item2);
                            break;
                        default:
                            visualizacion.Add(item.Key, item2);
                            break;
                    }
            }

            // Unlike the agenda cases, buscarPorTipo is left false, so the reread after inserting
            // is not filtered by opportunity type.
            return auxSincronizarVisualizacion(instancia, numEmpresa, idPanel, tipoCliente, campos, visualizacion, tipoEntidad);
        }
        /// <summary>
        /// Marks as visible each key listed in visibilidadDefecto and gives it its list position as
        /// orden. Every other key is hidden with orden -1. It then sorts by orden ascending, so
        /// hidden entries come first. Example: keys {a,b,c} with defaults [c,a] give c=0, a=1,
        /// b=-1, in the order b, c, a. The values in the input dictionary are changed in place.
        /// </summary>
        private static Dictionary<T, T2> ReordenarListas<T, T2>(Dictionary<T, T2> lista, List<T> visibilidadDefecto) where T2 : visualizacion
        {
            foreach (var item in lista.Keys)
            {
                var visible = visibilidadDefecto.Contains(item);
                lista[item].visible = visible;
                lista[item].orden = visible ? visibilidadDefecto.IndexOf(item) : -1;
            }

            var resultado = lista.OrderBy(x => x.Value.orden).ToDictionary(x => x.Key, x => x.Value);

            return (resultado);
        }
        #endregion

        /// <summary>
        /// Returns one label per entry of relacionCamposPerfil, taken from the profile field at the
        /// same position. camPerfil needs at least as many entries, or the index throws. Each
        /// profile field with visualizar &gt; 0 and no matching stored row is inserted hidden, with
        /// its position as order, so a later call finds it.
        /// </summary>
        public static Dictionary<IdCampos, string> ObtenerEtiquetasPerfil(string instancia, int numEmpresa, IdPaneles idPanel, string tipo, tipoCliente? tipobd = null)
        {
            Dictionary<IdCampos, string> resultado = new Dictionary<IdCampos, string>();
            var lis = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, tipo, tipobd);
            int cont = 0;
            var camPerfil = Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, false);
            foreach (var idCampo in relacionCamposPerfil)
            {
                resultado.Add(idCampo, camPerfil[cont].etiqueta);
                if (camPerfil[cont].visualizar > 0 && lis.FindIndex(x => x.idCampo == idCampo && x.idPanel == idPanel && x.tipoOpor == (tipo ?? string.Empty) && (!tipobd.HasValue || x.tipobd == tipobd.Value)) < 0)
                    Factorias.Servicios.ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idCampo, idPanel, false,
                        cont, camPerfil[cont].etiqueta, tipobd ?? tipoCliente.Todos, tipo);
                cont++;
            }
            return resultado;
        }
        /// <summary>
        /// Builds a new dictionary with the same pairs, including any rows inserted as a side
        /// effect of ObtenerEtiquetasPerfil.
        /// </summary>
        public static Dictionary<IdCampos, string> ObtenerListaNombreCamposPerfil(string instancia, int numEmpresa, IdPaneles idPanel, string tipo = null, tipoCliente? tipobd = null)
        {
            Dictionary<IdCampos, string> resultado = new Dictionary<IdCampos, string>();
            foreach (var item in ObtenerEtiquetasPerfil(instancia, numEmpresa, idPanel, tipo, tipobd))
                resultado.Add(item.Key, item.Value);
            return resultado;

        }
        /// <summary>
        /// Pairs each entry of relacionCamposPerfil with the client's stored value for the profile
        /// field at the same position, looked up by that field's id. A field with no stored value
        /// maps to "". T must be a type the boxed entry can be cast to, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static Dictionary<T, string> ObtenerValoresPerfil<T>(string instancia, int numEmpresa, clientes cliente)
        {
            Dictionary<T, string> resultado = new Dictionary<T, string>();
            int cont = 0;
            Dictionary<int, string> campos = Factorias.Servicios.ServicioPerfil.obtenerValoresPerfil(instancia, numEmpresa, cliente.icodcli);
            var palabras = Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, false);
            foreach (var idCampo in relacionCamposPerfil)
            {
                T valor = (T)(object)idCampo;
                resultado.Add(valor, campos.ContainsKey(palabras[cont].id) ? campos[palabras[cont].id] : "");
                cont++;
            }
            return resultado;

        }

        /// <summary>
        /// Only the seven listed ids count as dates. The four cliCampo cases break out to the same
        /// false result as any unlisted id.
        /// </summary>
        public static bool esCampoFecha(IdCampos campo)
        {
            switch (campo)
            {
                case IdCampos.cliFechaAlta:
                case IdCampos.cliFechaNacimiento:
                case IdCampos.cliFechaPermiso:
                case IdCampos.cliCampoFecha9:
                case IdCampos.cliCampoFecha11:
                case IdCampos.cliCampoFecha12:
                case IdCampos.cliCampoFecha13:
                    return true;
                case IdCampos.cliCampo21:
                case IdCampos.cliCampo22:
                case IdCampos.cliCampo23:
                case IdCampos.cliCampo24:
                    break;             
            }
            return false;
        }


        /// <summary>
        /// Cliente and Tercero need no enabling flag. Paciente, Alumno and Trabajador need their
        /// module flag to equal 1, and Financiador needs bVerFinancieras. With fConsultarValorFicha
        /// false, an enabled kind returns true without reading its photo setting. Example: a
        /// Paciente with bverpaciente 0 returns false whatever VerFotoFicha_Paciente holds.
        /// </summary>
        public static bool FotoFichaDisponible(tipoCliente tipobd, Entidades.config config, bool fConsultarValorFicha = true)
           => tipobd == tipoCliente.Cliente ? (fConsultarValorFicha ? config.VerFotoFicha_Cliente : true) 
           : tipobd == tipoCliente.Paciente && config.bverpaciente == 1 ? (fConsultarValorFicha ? config.VerFotoFicha_Paciente : true)
           : tipobd == tipoCliente.Alumno && config.bveralumno == 1 ? (fConsultarValorFicha ? config.VerFotoFicha_Alumno : true)
           : tipobd == tipoCliente.Trabajador && config.bvertrabajador == 1 ? (fConsultarValorFicha ? config.VerFotoFicha_Trabajador : true)
           : tipobd == tipoCliente.Tercero ? (fConsultarValorFicha ? config.VerFotoFicha_Tercero : true)
           : (tipobd == tipoCliente.Financiador && config.bVerFinancieras) ? (fConsultarValorFicha ? config.VerFotoFicha_Financiador : true)
           : false;

        /// <summary>
        /// The six client-like modules are converted with GetTipoCliente and checked by the
        /// overload above. Every other module, including the ones listed explicitly, returns false.
        /// </summary>
        public static bool FotoFichaDisponible(Gestor.ModulosControl mcModuloControl, Entidades.config config, bool fConsultarValorFicha = true)
        {
            switch (mcModuloControl)
            {
                case Gestor.ModulosControl.ControlClientes:
                case Gestor.ModulosControl.ControlPacientes:
                case Gestor.ModulosControl.ControlAlumnos:
                case Gestor.ModulosControl.ControlTrabajadores:
                case Gestor.ModulosControl.Terceros:
                case Gestor.ModulosControl.ControlFinanciadores:
                    return FotoFichaDisponible(mcModuloControl.GetTipoCliente(), config, fConsultarValorFicha);
                case Gestor.ModulosControl.TimeReport:
                case Gestor.ModulosControl.Mutuas:
                case Gestor.ModulosControl.Compañias:
                case Gestor.ModulosControl.Voluntarios:
                default:
                    break;
            }
            return false;
        }
    }
}
