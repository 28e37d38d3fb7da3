/*
 * Declares fixed numeric ids for case sheet fields and indicators, and builds the agenda column
 * configuration for clients and cases. The name-list methods call the matching
 * OpcionesVisualizacion* methods and then read the shared static DatosGenerales* dictionaries,
 * mapping each id to its label. The load methods take saved visualizacion rows, resync them with
 * SincronizarVisualizacion, and keep only visible rows whose id exists in the shared dictionary,
 * copying the saved visibility and order. With no saved rows they return the shared dictionary
 * itself. CargarConfiguracionCamposCliente joins the ficha, agenda, history, profile and
 * custom-field parts into one dictionary filled in ascending orden.
 */
#region Imports
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Visibilidad;
using System.Collections.Generic;
using System.Linq;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;
#endregion

namespace Modelo.Configuracion {
    public static partial class Visualizacion {

        public partial class VisualizacionFichaExp {
            /// <summary>
            /// These are compile-time constants made by casting IdPaneles members to int, so they
            /// can be used wherever an int constant is required, such as switch cases or attribute
            /// arguments.
            /// </summary>
            public const int idPanelCampos = (int)IdPaneles.camposFichaExp;
            public const int idPanelIndicadores = (int)IdPaneles.indicadoresFichaExp;
            public const int idPanelCamposPerso = (int)IdPaneles.camposFichaPersonalizadosExp;

            #region Seturp Visibilidad
            /// <summary>
            /// Each member has an explicit id, so reordering members leaves the values unchanged,
            /// but editing a number changes the id. The values are not contiguous: 600013 is absent
            /// and pnlinterescosta sits out of sequence at 600012.
            /// </summary>
            public enum CamposFichaExp {
                expediente = 600001,
                iyear = 600002,
                dfechaalta = 600003,
                codsubusu = 600004,
                pnlDescripcion = 600005,
                itipoexp = 600006, //Copia hidden de "tipo"
                itipoasunto = 600007,
                codproce = 600008,
                srefabogado = 600009,
                srefcliente = 600010,
                fcuantia = 600011,
                pnlCuantiaTotal = 600014,
                bindeterminada =600015,
                estado=600016,
                dfechacierre=600017,
                refhisto=600018,
                backcolor=600019,
                publicar=600020,
                pnlinterescosta=600012,
                idcentros=600031,
                srefprocurador=600034,
                tiempo = 600035,
                pnlCuantiaTotalReconocida=600038,
                ValorFechaAsignacion = 600100
            }

            /// <summary>
            /// Members have no explicit values, so they are numbered by position from 0
            /// (codcliente) to 10 (spobarq). Inserting or reordering a member shifts every value
            /// after it.
            /// </summary>
            public enum CamposResumen {
                codcliente,
                codcontrario,
                codpropro,
                codjuzga,
                nig,
                snumasunto,
                codabopro,
                codcliotro,
                codcontacto,
                sdirarq,
                spobarq
            }


            /// <summary>
            /// Explicit values make declaration order irrelevant. For example, TotalProvSolicitadas
            /// is 601053 even though it is listed right after 601014, and numActRetrasadas is
            /// 601015 although it follows 601016.
            /// </summary>
            public enum IndicadoresFichaExp {
                diasAbierto = 601001,
                diasSinAct = 601002,
                dormidoHistorial = 601003,
                dormidoEconomico = 601004,
                totalFacturacion = 601005,
                totalCobrado = 601006,
                saldoPendiente = 601008,
                saldoVencidoNoCobrado = 601009,
                beneficio = 601010,
                porcentajeBeneficio = 601011,
                fechaProximoCobro = 601012,
                diasMorosidad = 601013,
                TotalProvSolicitadasPdtes= 601014,
                TotalProvSolicitadas = 601053,
                numActuaciones=601016,
                numActRetrasadas=601015,
                tiempoAct=601017,
                totalBaseImponible=601046,
                ocupacionCurso=601047,
                ocupacionCursoPorc=601048,
                tiempoActHorario=601049,
                saldofinal=601050,
                porFasesCompl=601051,
                diasultimocobro=601052,
                totalSuplidos=601054,
                IE_NECESIDADES = 601100,
                IE_EMISVIRTUALFIRMADA = 601101,
                NUMALUMNOS = 601102,
                NUMALUMNOSNUEVOS = 601103
            }

            /// <summary>
            /// The ids run from 600800 to 600809 in declaration order: seven campoTipo members
            /// followed by three campofechatipo members.
            /// </summary>
            public enum CamposFichaPersoExp
            {
                campoTipo1 = 600800,
                campoTipo2 = 600801,
                campoTipo3 = 600802,
                campoTipo4 = 600803,
                campoTipo5 = 600804,
                campoTipo6 = 600805,
                campoTipo7 = 600806,
                campofechatipo1 = 600807,
                campofechatipo2 = 600808,
                campofechatipo3 = 600809,
            }

            /// <summary>
            /// The members are listed out of numeric order. Their four ids are 601042 to 601045, a
            /// range that no IndicadoresFichaExp member uses.
            /// </summary>
            public enum CamposIndicadorResumenExpediente
            {
                indiDescripcionproximaactu = 601045,
                indiDescripcionultimaactu = 601043,
                indiFechaproximaactu = 601044,
                indiFechaultimaactu = 601042,
            }

            /// <summary>
            /// This enum mixes two ranges. The first seven members use 1300xxx ids, and the rest
            /// use 600041 to 600048, which match no CamposFichaExp value.
            /// </summary>
            public enum CamposExtraExpediente
            {
                codabocon = 1300005,
                codprocon = 1300006,
                codcolitiga = 1300007,
                smuniArq = 1300010,
                scpArq = 1300011,
                sprovArq = 1300012,
                spaisArq = 1300013,
                expfaseproc = 600041, //Fase procesal
                expfencargo = 600042, //Fecha encargo
                expfvisado = 600043, //Fecha visado
                expflicencia = 600044, //Fecha licencia
                expfcomienzo = 600045, //Fecha comienzo
                expffinal = 600046, //Fecha final
                expfcierre = 600047, //Fecha cierre
                expcostefinArq = 600048, //Coste final (usado dentro de contratar profesional)
            }

            #endregion
        }

        public partial class VisualizacionAgenda {

            #region Setup Visibilidad


            /// <summary>
            /// Returns id-to-label pairs for the history fields of the given entity type.
            /// OpcionesVisualizacionCamposHistorial is called with the same arguments before the
            /// shared DatosGeneralesHistorial dictionary is read. The enum-to-enum cast keeps the
            /// numeric value, so each IdCampos key equals its CamposHistorial value.
            /// </summary>
            public static Dictionary<IdCampos, string> ObtenerListaNombreCamposHistorial(Operador operador, config configuracion, TipoEntidadAgenda tipoEntidad) {
                Dictionary<IdCampos, string> listaCampos = new Dictionary<IdCampos, string>();

                OpcionesVisualizacionCamposHistorial(operador, configuracion, tipoEntidad);
                // The keys come from a dictionary, so they are unique and Add cannot collide here.
                foreach (CamposHistorial campoFicha in DatosGeneralesHistorial.Keys)
                    listaCampos.Add((IdCampos)campoFicha, DatosGeneralesHistorial[campoFicha].etiqueta);

                return listaCampos;
            }

            /// <summary>
            /// Builds the history column set. When saved rows exist, they are resynced for the
            /// agenda panel and this entity type, then filtered against DatosGeneralesHistorial as
            /// it stands at call time, so ids missing from it are dropped. When no rows exist, the
            /// defaults are refreshed here and the shared dictionary itself is returned, not a
            /// copy.
            /// </summary>
            private static Dictionary<CamposHistorial, CampoFicha> CargarConfiguracionHistorial(string instancia, int numEmpresa, Operador operador, Modelo.Entidades.config configuracion, TipoEntidadAgenda tipoEntidad, List<visualizacion> campos) {
                Dictionary<CamposHistorial, CampoFicha> listaCampos = new Dictionary<CamposHistorial, CampoFicha>();

                // Both null and an empty list count as having no saved configuration.
                if (campos != null && campos.Count > 0) {
                    // The resynced list replaces the parameter, so the loop works on what
                    // SincronizarVisualizacion returns rather than on the caller's rows.
                    campos = SincronizarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, campos, ServicioClientes.tipoCliente.Todos, tipoEntidad.ToString());
                    
                    foreach (visualizacion v in campos) {
                        // The cast accepts any number. The test below discards ids that are not
                        // history fields as well as hidden rows, so hidden fields are omitted
                        // rather than returned with visible set to false.
                        CamposHistorial idCampoFicha = (CamposHistorial)v.idCampo;
                        if (!v.visible || !DatosGeneralesHistorial.ContainsKey(idCampoFicha))
                            continue;

                        // The label and other data come from DatosGeneralesHistorial; only visible
                        // and orden come from the saved row, and visible is always true at this
                        // point. A repeated idCampo in the list would make Add throw
                        // ArgumentException.
                        CampoFicha dbc = DatosGeneralesHistorial[idCampoFicha];
                        dbc.visible = v.visible;
                        dbc.orden = v.orden;

                        listaCampos.Add(idCampoFicha, dbc);
                    }
                }
                else {
                    OpcionesVisualizacionCamposHistorial(operador, configuracion, tipoEntidad);
                    // For Clientes, the client field and agenda-client option sets are also
                    // refreshed; any other entity type refreshes the case field options instead.
                    if(tipoEntidad==TipoEntidadAgenda.Clientes)
                    {
                        OpcionesVisualizacionCamposCliente();
                        OpcionesVisualizacionCamposAgendaCliente(configuracion);
                    }
                    else
                        OpcionesVisualizacionCamposExpediente();
                    // The shared dictionary is assigned by reference. The caller therefore gets
                    // every default history field as defined there, and any change it makes is
                    // seen by later readers of DatosGeneralesHistorial.
                    listaCampos = DatosGeneralesHistorial;
                }
                

                return listaCampos;
            }
            #endregion

            #region Setup Visibilidad Cliente

            /// <summary>
            /// This method does not fill DatosGeneralesAgendaCliente itself;
            /// ObtenerListaNombreCamposCliente calls OpcionesVisualizacionCamposAgendaCliente just
            /// before using it.
            /// </summary>
            private static Dictionary<IdCampos, string> ObtenerListaNombreCamposAgendaCliente() {
                Dictionary<IdCampos, string> listaCampos = new Dictionary<IdCampos, string>();
                foreach (CamposAgendaCliente campoFicha in DatosGeneralesAgendaCliente.Keys) {
                    listaCampos.Add((IdCampos)campoFicha, DatosGeneralesAgendaCliente[campoFicha].etiqueta);
                }

                return listaCampos;
            }
            /// <summary>
            /// Uses the same filtering as the history loader, but against
            /// DatosGeneralesAgendaCliente and always with the Clientes entity type. With no saved
            /// rows it returns that shared dictionary by reference and refreshes nothing, so its
            /// contents depend on earlier option calls.
            /// </summary>
            private static Dictionary<CamposAgendaCliente, CampoFicha> CargarConfiguracionAgendaCliente(string instancia, int numEmpresa, List<visualizacion> campos, Modelo.Entidades.config configuracion) {
                Dictionary<CamposAgendaCliente, CampoFicha> listaCampos = new Dictionary<CamposAgendaCliente, CampoFicha>();

                if (campos != null && campos.Count > 0) {
                    campos = SincronizarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, campos, ServicioClientes.tipoCliente.Todos, TipoEntidadAgenda.Clientes.ToString());

                    foreach (visualizacion v in campos) {
                        CamposAgendaCliente idCampoFicha = (CamposAgendaCliente)v.idCampo;
                        if (!v.visible || !DatosGeneralesAgendaCliente.ContainsKey(idCampoFicha))
                            continue;

                        CampoFicha dbc = DatosGeneralesAgendaCliente[idCampoFicha];
                        dbc.visible = v.visible;
                        dbc.orden = v.orden;

                        listaCampos.Add(idCampoFicha, dbc);
                    }
                }
                else
                    listaCampos = DatosGeneralesAgendaCliente;

                return listaCampos;
            }
            #endregion

            #region Setup Visibilidad Expes

            /// <summary>
            /// Reads DatosGeneralesAgendaExpediente as it stands; nothing in this method fills it
            /// first.
            /// </summary>
            private static Dictionary<IdCampos, string> ObtenerListaNombreCamposAgendaExpediente()
            {
                Dictionary<IdCampos, string> listaCampos = new Dictionary<IdCampos, string>();
                foreach (CamposAgendaExpediente campoFicha in DatosGeneralesAgendaExpediente.Keys)
                {
                    listaCampos.Add((IdCampos)campoFicha, DatosGeneralesAgendaExpediente[campoFicha].etiqueta);
                }

                return listaCampos;
            }
            /// <summary>
            /// This is the Expedientes counterpart of CargarConfiguracionAgendaCliente. Saved rows
            /// are resynced under the Expedientes entity type, hidden or unknown ids are skipped,
            /// and with no rows the shared DatosGeneralesAgendaExpediente is returned by reference.
            /// </summary>
            private static Dictionary<CamposAgendaExpediente, CampoFicha> CargarConfiguracionAgendaExpediente(string instancia, int numEmpresa, List<visualizacion> campos)
            {
                Dictionary<CamposAgendaExpediente, CampoFicha> listaCampos = new Dictionary<CamposAgendaExpediente, CampoFicha>();

                if (campos != null && campos.Count > 0)
                {
                    campos = SincronizarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, campos, ServicioClientes.tipoCliente.Todos, TipoEntidadAgenda.Expedientes.ToString());

                    foreach (visualizacion v in campos)
                    {
                        CamposAgendaExpediente idCampoFicha = (CamposAgendaExpediente)v.idCampo;
                        if (!v.visible || !DatosGeneralesAgendaExpediente.ContainsKey(idCampoFicha))
                            continue;

                        CampoFicha dbc = DatosGeneralesAgendaExpediente[idCampoFicha];
                        dbc.visible = v.visible;
                        dbc.orden = v.orden;

                        listaCampos.Add(idCampoFicha, dbc);
                    }
                }
                else
                    listaCampos = DatosGeneralesAgendaExpediente;

                return listaCampos;
            }
            #endregion

            #region Lista Campos
            /// <summary>
            /// Collects the labels of every column a client agenda can show. The two option calls
            /// come first so the client agenda dictionary is filled before
            /// ObtenerListaNombreCamposAgendaCliente reads it; the history list refreshes its own
            /// options.
            /// </summary>
            public static Dictionary<IdCampos, string> ObtenerListaNombreCamposCliente(string instancia, int numEmpresa, Operador operador, config configuracion) {
                OpcionesVisualizacionCamposCliente();
                OpcionesVisualizacionCamposAgendaCliente(configuracion);

                Dictionary<IdCampos, string> camposFicha = VisualizacionFicha.obtenerListaNombreCampos(null, configuracion,instancia, numEmpresa, ServicioClientes.tipoCliente.Todos);
                Dictionary<IdCampos, string> camposAgenda = ObtenerListaNombreCamposAgendaCliente();
                Dictionary<IdCampos, string> camposPerfil = ObtenerListaNombreCamposPerfil(instancia, numEmpresa, IdPaneles.camposAgenda, TipoEntidadAgenda.Clientes.ToString());
                Dictionary<IdCampos, string> camposHistorial = ObtenerListaNombreCamposHistorial(operador, configuracion, TipoEntidadAgenda.Clientes);
                var camposPerso = ObtenerListaNombrePersoCampos(instancia,numEmpresa,TipoEntidadAgenda.Clientes);

                // Union compares whole key-label pairs. An id listed twice with the same label is
                // kept once, but the same id with two different labels gets through Union and
                // makes ToDictionary throw ArgumentException.
                return camposFicha.Union(camposAgenda).Union(camposPerfil).Union(camposHistorial).Union(camposPerso).ToDictionary(d => d.Key, d => d.Value);
            }
            /// <summary>
            /// Refreshes the client indicator options, then hands everything to
            /// VisualizacionFicha.obtenerListaNombreIndicadores with operador, tipobd,
            /// configuracion and visibilidadFichaCli passed through unchanged.
            /// </summary>
            public static Dictionary<IdCampos, string> ObtenerListaNombreIndicadores(Operador operador, int tipobd, config configuracion, visibilidadcli visibilidadFichaCli) {
                OpcionesVisualizacionIndicadoresCliente();

                Dictionary<IdCampos, string> indicadores = VisualizacionFicha.obtenerListaNombreIndicadores(operador, tipobd, configuracion, visibilidadFichaCli);
                return indicadores;
            }
            #endregion

            #region Carga Visibilidad
            /// <summary>
            /// Produces the complete client agenda column configuration. The three option calls run
            /// before the loaders because CargarConfiguracionAgendaCliente and
            /// CargarConfiguracionHistorial filter saved rows against DatosGeneralesAgendaCliente
            /// and DatosGeneralesHistorial as they stand at call time.
            /// </summary>
            public static Dictionary<IdCampos, CampoFicha> CargarConfiguracionCamposCliente(string instancia, int numEmpresa, Operador operador, Modelo.Entidades.config configuracion) {
                OpcionesVisualizacionCamposCliente();
                OpcionesVisualizacionCamposHistorial(operador, configuracion, TipoEntidadAgenda.Clientes);
                OpcionesVisualizacionCamposAgendaCliente(configuracion);

                // The same query runs again before the agenda loader and again before the history
                // loader, so each of the first three loaders gets its own list; the profile and
                // custom-field loaders share the third list.
                List<visualizacion> visualizacion = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, ServicioClientes.tipoCliente.Todos, true,TipoEntidadAgenda.Clientes.ToString());
                var campos = VisualizacionFicha.cargarConfiguracion(configuracion, instancia, numEmpresa, IdPaneles.camposAgenda, ServicioClientes.tipoCliente.Todos, null, visualizacion, null);
                visualizacion = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, ServicioClientes.tipoCliente.Todos, true,TipoEntidadAgenda.Clientes.ToString());
                Dictionary<CamposAgendaCliente, CampoFicha> camposAgenda = CargarConfiguracionAgendaCliente(instancia, numEmpresa, visualizacion,configuracion);
                visualizacion = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, ServicioClientes.tipoCliente.Todos, true,TipoEntidadAgenda.Clientes.ToString());
                Dictionary<CamposHistorial, CampoFicha> camposHistorial = CargarConfiguracionHistorial(instancia, numEmpresa, operador, configuracion, TipoEntidadAgenda.Clientes, visualizacion);
                var camposPerfil = CargarConfiguracionPerfil(instancia, numEmpresa, visualizacion);
                var camposPerso = CargarConfiguracionPersoCampos<IdCampos>(instancia, numEmpresa, TipoEntidadAgenda.Clientes, visualizacion);

                // Each part is recast to IdCampos keys and chained with Union, which removes only
                // pairs equal in both key and CampoFicha value. A key that appears in two parts
                // with different values makes the final ToDictionary throw ArgumentException.
                // Sorting by orden first sets the insertion order; for example, orden values 3, 1,
                // 2 are inserted as 1, 2, 3.
                return campos.ToDictionary(d => (IdCampos)d.Key, d => d.Value).Union(camposAgenda.ToDictionary(d => (IdCampos)d.Key, d => d.Value)).Union(camposHistorial.ToDictionary(d => (IdCampos)d.Key, d => d.Value)).Union(camposPerfil).Union(camposPerso).OrderBy(d=>d.Value.orden).ToDictionary(d => d.Key, d => d.Value);
            }

            /// <summary>
            /// Maps each id in relacionCamposPerfil to a new CampoFicha built from the first saved
            /// row with that id, using its descripcion, orden and visible flag. Unlike the other
            /// loaders, it keeps hidden rows with visible false and makes no
            /// SincronizarVisualizacion pass. campos must not be null, because FirstOrDefault
            /// throws ArgumentNullException on a null source; an empty list yields an empty
            /// dictionary.
            /// </summary>
            public static Dictionary<IdCampos,Entidades.CampoFicha> CargarConfiguracionPerfil(string instancia,int numEmpresa, List<visualizacion> campos) {
                Dictionary<IdCampos, Entidades.CampoFicha> listaCampos = new Dictionary<IdCampos, Entidades.CampoFicha>();

                // A repeated id in relacionCamposPerfil would make Add throw ArgumentException. If
                // campos holds two rows for one id, only the first in list order is used.
                foreach (IdCampos idCampo in relacionCamposPerfil) {
                    visualizacion visualizacion = campos.FirstOrDefault(v => v.idCampo == idCampo);
                    if (visualizacion != null)
                        listaCampos.Add(
                            idCampo, new Entidades.CampoFicha(null, idCampo, visualizacion.descripcion,null, visualizacion.orden,
                                visualizacion.visible, true));
                }

                return listaCampos;
            }
            #endregion
        }
    }
}
