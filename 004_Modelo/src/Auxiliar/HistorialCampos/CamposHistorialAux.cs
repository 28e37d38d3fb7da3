/*
 * Records changes to tracked record fields as activity entries for clients, expedientes,
 * opportunities, customer attention and purchases. The constructor fixes per-module state once:
 * the fixed label dictionary, the merged list of trackable fields and the configuration flags; the
 * two public Crear methods then read that state on every call. CrearActuacionHistorialCampo writes
 * a descriptive change entry through ServicioHistorial, while CrearActuacionDesdePredefinida
 * copies a predefined activity linked to the field. ObtenerCamposHistorial builds the field list
 * by merging stored panel settings with fixed, customised and, for clients, profile fields. Any
 * module outside the five handled throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo;
using Modelo.Gestor;
using Modelo.Servicios;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades.Generic;

namespace Modelo.Auxiliar.HistorialCampos
{
    public class CamposHistorialAux
    {
        private string _instancia;
        private int _numEmpresa;
        private Modelo.Entidades.config _configuracion;
        private int _codsubusu;
        private ModulosControl _modulo;

        private IdPaneles _idPanel;
        
        /// <summary>
        /// Trackable fields for the module, built once in the constructor by
        /// ObtenerCamposHistorial; empty for Oportunidades, AtencionCliente and Compras, so those
        /// modules rely only on _diccionarioCamposHistorial.
        /// </summary>
        private List<camposHistorial> _camposHistorial;
        /// <summary>
        /// Fixed field-to-label map for the module; its labels take priority over those in
        /// _camposHistorial when the entry text is built.
        /// </summary>
        private Dictionary<IdCampos, string> _diccionarioCamposHistorial;

        //Variables de control de actuaciones Historial
        private bool _crearActuacionHistorial;
        /// <summary>
        /// When true, history entries are stored as already done (acturealizada = 1), otherwise as
        /// pending (0).
        /// </summary>
        private bool _crearActuacionHistorialRealizada;

        //Variables de control de actuaciones de Tareas de módulo
        private bool _crearActuaci;
        /// <summary>
        /// Only set for clients and expedientes in ObtenerConfiguracion; for the other modules it
        /// keeps its default false, so CrearActuacionDesdePredefinida does nothing there.
        /// </summary>
        private bool _crearActuaciRealizada;

        /// <summary>
        /// Labels are read from the client card configuration when the type is first used; this
        /// public map holds the three entries of CamposActuaciClientes plus cliNif.
        /// </summary>
        public static Dictionary<IdCampos, string> CamposHistorialClientes = new Dictionary<IdCampos, string>
        {
            { IdCampos.cliEstado, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.estadoCli].etiqueta },
            { IdCampos.cliFechaAlta, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.fechaalta].etiqueta },
            { IdCampos.cliFechaBaja, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.fechaBaja].etiqueta },
            { IdCampos.cliNif, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.snifcli].etiqueta },
        };

        /// <summary>
        /// Fixed client fields merged into the trackable list and used as the preferred label
        /// source in CrearActuacionHistorialCampo.
        /// </summary>
        private static Dictionary<IdCampos, string> CamposActuaciClientes = new Dictionary<IdCampos, string>
        {
            { IdCampos.cliEstado, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.estadoCli].etiqueta },
            { IdCampos.cliFechaAlta, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.fechaalta].etiqueta },
            { IdCampos.cliFechaBaja, VisualizacionFicha.datosGenerales[VisualizacionFicha.CamposFicha.fechaBaja].etiqueta },
        };


        public static Dictionary<IdCampos, string> CamposHistorialExpedientes = new Dictionary<IdCampos, string>()
        {
            { (IdCampos)IdCamposComunes.campoEstado, VisualizacionFichaExp.datosGenerales[VisualizacionFichaExp.CamposFichaExp.estado].etiqueta },
            { (IdCampos)IdCamposComunes.campoFechaAlta, VisualizacionFichaExp.datosGenerales[VisualizacionFichaExp.CamposFichaExp.dfechaalta].etiqueta },
            { (IdCampos)IdCamposComunes.campoFechaCierre, VisualizacionFichaExp.datosGenerales[VisualizacionFichaExp.CamposFichaExp.dfechacierre].etiqueta },
        };

        private static Dictionary<IdCampos, string> CamposActuaciExpedientes = new Dictionary<IdCampos, string>()
        {
            { (IdCampos)IdCamposComunes.campoEstado, VisualizacionFichaExp.datosGenerales[VisualizacionFichaExp.CamposFichaExp.estado].etiqueta },
            { (IdCampos)IdCamposComunes.campoFechaAlta, VisualizacionFichaExp.datosGenerales[VisualizacionFichaExp.CamposFichaExp.dfechaalta].etiqueta },
            { (IdCampos)IdCamposComunes.campoFechaCierre, VisualizacionFichaExp.datosGenerales[VisualizacionFichaExp.CamposFichaExp.dfechacierre].etiqueta },
        };

        /// <summary>
        /// Shared by Oportunidades, AtencionCliente and Compras; the label comes from the first
        /// entry configured for the etapa card field.
        /// </summary>
        private static Dictionary<IdCampos, string> CamposOportunidad = new Dictionary<IdCampos, string>()
        {
            { (IdCampos)1100016, VisualizacionFichaOportunidad.datosGenerales[VisualizacionFichaOportunidad.CamposFichaOportunidad.etapa][0].etiqueta }
        };

        /// <summary>
        /// Order matters: _configuracion must be assigned before ObtenerConfiguracion reads its
        /// flags, and an unsupported module throws NotImplementedException from
        /// ObtenerIdPanelFromModulo before any service is called.
        /// </summary>
        public CamposHistorialAux(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, int codsubusu, ModulosControl modulo)
        {
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;
            this._configuracion = configuracion;
            this._codsubusu = codsubusu;
            this._modulo = modulo;

            this._idPanel = ObtenerIdPanelFromModulo(modulo);
            this._diccionarioCamposHistorial = ObtenerDiccionarioCamposFromModulo(modulo);
            // Passed to ServicioPerso.ObtenerCamposFromModulo as the tab type when loading
            // customised fields.
            int tipoPestañaPerso = 0;
            //Obtengo los campos
            this._camposHistorial = ObtenerCamposHistorial(instancia, numEmpresa, modulo, tipoPestañaPerso);
                
            //Obtengo la configuracion
            ObtenerConfiguracion(this._modulo);
        }

        /// <summary>
        /// codigo is the client code, or the expediente number when iyear is given; codopor is only
        /// stored on client entries.
        /// </summary>
        public void CrearActuacionHistorialCampo(IdCampos idCampo, string valorOrigen, string valorNuevo, int codigo, int? iyear, int? codopor = null)
        {
            // Null and empty are treated as equal, so null to "" creates no entry while "A" to "B"
            // does; nothing is written when history is disabled for the module.
            if(this._crearActuacionHistorial && (valorOrigen ?? "") != (valorNuevo ?? ""))
            {
                // A field qualifies if it is in the fixed map or in the merged list, whatever the
                // list's visible flag says.
                if(this._diccionarioCamposHistorial.ContainsKey(idCampo) || this._camposHistorial.Exists(c => c.idCampo == (int)idCampo))
                {
                    DateTime fecha = DateTime.Now;

                    // A missing iyear selects a segcli entry; any iyear value selects a segexp
                    // entry, which is cast back below to fill its keys.
                    Modelo.Entidades.IActuacion actuacion = iyear == null ? (Modelo.Entidades.IActuacion)new Modelo.Entidades.segcli() : new Modelo.Entidades.segexp();
                    string etiqueta = this._diccionarioCamposHistorial.ContainsKey(idCampo) ? this._diccionarioCamposHistorial[idCampo] : this._camposHistorial.First(c => c.idCampo == (int)idCampo).etiqueta;
                    // E.g. label Estado, old "Activo", new "Baja" gives: Cambio de "Estado" de
                    // "Activo" a "Baja".
                    actuacion.sactuacion = String.Format("Cambio de \"{0}\" de \"{1}\" a \"{2}\"", etiqueta, valorOrigen, valorNuevo);
                    actuacion.tipo = "Historial Campo";
                    actuacion.dfechaact = fecha.Date;
                    // Start and end hour are the same instant, taken from the single DateTime.Now
                    // read above, so date and time stay consistent.
                    actuacion.horainiact = actuacion.horafinact = Modelo.Conversores.Fechas.obtenerHoraEnDateTime(fecha);
                    actuacion.subusu = this._codsubusu;
                    actuacion.acturealizada = (short)(this._crearActuacionHistorialRealizada ? 1 : 0);

                    if (iyear != null)
                    {
                        var segexp = (Modelo.Entidades.segexp)actuacion;
                        segexp.inumexp = codigo;
                        segexp.iyear = iyear.Value;
                        Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(this._instancia, this._numEmpresa, segexp);
                    }
                    else
                    {
                        var segcli = (Modelo.Entidades.segcli)actuacion;
                        segcli.icodcli = codigo;
                        segcli.icodopor = codopor;
                        Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(this._instancia, this._numEmpresa, segcli);
                    }
                }
            }
        }

        public void CrearActuacionDesdePredefinida(IdCampos idCampo, string valorOrigen, string valorNuevo, int codigo, int? iyear, int? codopor = null)
        {
            if (this._crearActuaci && (valorOrigen ?? "") != (valorNuevo ?? ""))
            {
                // Only the first list entry for the field that has a linked predefined activity is
                // used; later ones are ignored.
                var actuacionDefinir = this._camposHistorial.FirstOrDefault(c => c.idCampo == (int)idCampo && c.idActuaci != null);

                if(actuacionDefinir != null)
                {
                    var actuacion = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(this._instancia, this._numEmpresa, actuacionDefinir.idActuaci.Value);
                    // The year is sent as -1 for client entries, and the last argument tells the
                    // service whether the target is an expediente.
                    Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(this._instancia, this._numEmpresa, this._configuracion, codigo, iyear != null ? iyear.Value : -1, DateTime.Now, new List<Modelo.Entidades.actuaci>() { actuacion }, this._codsubusu, null, this._crearActuaciRealizada, iyear != null);

                }
            }
        }

        #region Métodos privados

        /// <summary>
        /// Copies the module's creation flags from _configuracion; for Oportunidades,
        /// AtencionCliente and Compras only the history flags are set, leaving _crearActuaci and
        /// _crearActuaciRealizada false.
        /// </summary>
        private void ObtenerConfiguracion(ModulosControl modulo)
        {
            switch(modulo)
            {
                case ModulosControl.ControlClientes:
                    this._crearActuacionHistorial = this._configuracion.bCrearHistorial_Cliente;
                    this._crearActuacionHistorialRealizada = this._configuracion.bCrearHistorial_Cliente_Realizada;
                    this._crearActuaci = this._configuracion.bCrearActuaci_Cliente;
                    this._crearActuaciRealizada = this._configuracion.bCrearActuaci_Cliente_Realizada;
                    break;
                case ModulosControl.ControlExpedientes:
                    this._crearActuacionHistorial = this._configuracion.bCrearHistorial_Expediente;
                    this._crearActuacionHistorialRealizada = this._configuracion.bCrearHistorial_Expediente_Realizada;
                    this._crearActuaci = this._configuracion.bCrearActuaci_Expediente;
                    this._crearActuaciRealizada = this._configuracion.bCrearActuaci_Expediente_Realizada;
                    break;
                case ModulosControl.Oportunidades:
                    this._crearActuacionHistorial = this._configuracion.bCrearHistorial_Oportunidad;
                    this._crearActuacionHistorialRealizada = this._configuracion.bCrearHistorial_Oportunidad_Realizada;
                    break;
                case ModulosControl.AtencionCliente:
                    this._crearActuacionHistorial = this._configuracion.bCrearHistorial_Tareas;
                    this._crearActuacionHistorialRealizada = this._configuracion.bCrearHistorial_Tareas_Realizada;
                    break;
                case ModulosControl.Compras:
                    this._crearActuacionHistorial = this._configuracion.bCrearHistorial_Compras;
                    this._crearActuacionHistorialRealizada = this._configuracion.bCrearHistorial_Compras_Realizada;
                    break;
                default:
                    throw new NotImplementedException("Módulo no implementado");
            }
        }

        /// <summary>
        /// Static, so the list can be built without an instance; the result is ordered by label.
        /// </summary>
        public static List<Modelo.Entidades.Generic.camposHistorial> ObtenerCamposHistorial(string instancia, int numEmpresa, ModulosControl modulo
            , int tipoPestañaPerso)
        {
            //Solo Clientes y Expedientes comentamos a partir de personalizaciones
            if (modulo.EsModulo(ModulosControl.Oportunidades, ModulosControl.AtencionCliente, ModulosControl.Compras))
                return new List<camposHistorial>();

            var idPanel = ObtenerIdPanelFromModulo(modulo);

            // Customised fields are requested with the module number (int)modulo + 1.
            var camposPerso = Modelo.Factorias.Servicios.ServicioPerso.ObtenerCamposFromModulo(instancia, numEmpresa, (int)modulo + 1, true, false
                , tipoPestañaPerso);

            // Stored visibility records for the panel form the base list; the merges below mark
            // matching records visible and overwrite their label.
            var camposHistorialVis = Modelo.Factorias.Servicios.ServicioCamposHistorial.ObtenerCamposHistorial(instancia, numEmpresa, idPanel);
            
            var diccionarioCamposHistorial = ObtenerDiccionarioCamposFromModulo(modulo);
            // Fixed fields are merged first, so a customised or profile field with the same id
            // later overwrites the label.
            foreach (var idCampo in diccionarioCamposHistorial.Keys)
                CompletarListaCamposHistorial(camposHistorialVis, idPanel, idCampo, diccionarioCamposHistorial[idCampo]);

            foreach (var cp in camposPerso)
            {
                // Customised field ids are mapped into the dynamic id space shared with IdCampos
                // before merging.
                int id = Servicios.ServicioGestorConsultas.ServicioGestorConsultas.GetIdCampoDinamico(Servicios.ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.PersoCampo
                    , (int)modulo + 1, cp.id);
                CompletarListaCamposHistorial(camposHistorialVis, idPanel, (IdCampos)id, cp.etiqueta);
            }

            //Añadimos campos de perfil:
            if (modulo == ModulosControl.ControlClientes)
            {
                List<Modelo.Entidades.campoPerfil> camposPerfil = Modelo.Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true);

                // Only profile fields with visualizar == 1 are added; relacionCamposPerfil is
                // indexed from zero, so profile id 1 maps to element 0.
                foreach(Modelo.Entidades.campoPerfil c in camposPerfil.Where(c => c.visualizar == 1))
                {
                    IdCampos idCampo = Modelo.Configuracion.Visualizacion.relacionCamposPerfil[c.id - 1];
                    CompletarListaCamposHistorial(camposHistorialVis, idPanel, idCampo, c.etiqueta);
                }
            }
            return camposHistorialVis.OrderBy(c => c.etiqueta).ToList();
        }

        private static void CompletarListaCamposHistorial(List<camposHistorial> camposHistorial, IdPaneles idPanel, IdCampos idCampo, string etiqueta)
        {
            // Matching is by panel and field together; a hit is forced visible and relabelled, a
            // miss is appended as visible, so no panel/field pair is added twice.
            var campo = camposHistorial.FirstOrDefault(c => c.idPanel == (int)idPanel && c.idCampo == (int)idCampo);
            if (campo != null)
            {
                campo.visible = 1;
                campo.etiqueta = etiqueta;
            }
            else
                camposHistorial.Add(new camposHistorial() { idPanel = (int)idPanel, idCampo = (int)idCampo, etiqueta = etiqueta, visible = 1 });
        }

        /// <summary>
        /// Oportunidades, AtencionCliente and Compras all share the opportunity card panel.
        /// </summary>
        private static IdPaneles ObtenerIdPanelFromModulo(ModulosControl modulo)
        {
            switch (modulo)
            {
                case ModulosControl.ControlClientes:
                    return IdPaneles.camposficha;
                case ModulosControl.ControlExpedientes:
                    return IdPaneles.camposFichaExp;
                case ModulosControl.Oportunidades:
                case ModulosControl.AtencionCliente:
                case ModulosControl.Compras:
                    return IdPaneles.camposFichaOportunidad;
                default:
                    throw new NotImplementedException("Módulo no implementado");
            }
        }

        /// <summary>
        /// Returns the shared static dictionaries themselves, so every instance for the same module
        /// reads the same map.
        /// </summary>
        private static Dictionary<IdCampos, string> ObtenerDiccionarioCamposFromModulo(ModulosControl modulo)
        {
            switch (modulo)
            {
                case ModulosControl.ControlClientes:
                    return CamposActuaciClientes;
                case ModulosControl.ControlExpedientes:
                    return CamposActuaciExpedientes;
                case ModulosControl.Oportunidades:
                case ModulosControl.AtencionCliente:
                case ModulosControl.Compras:
                    return CamposOportunidad;
                default:
                    throw new NotImplementedException("Módulo no implementado");
            }
        }
        #endregion
    }
}
