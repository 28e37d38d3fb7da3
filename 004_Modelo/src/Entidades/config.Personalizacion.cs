/*
 * Holds part of a configuration object as a flat set of boolean switches. Nearly all of them are
 * auto-properties that read false until something assigns them. Most setters are internal, so only
 * code in the same assembly can assign those switches, while a few groups have public setters that
 * any caller can write. Besides direct assignment, setValorConfigVisualizacion writes any writable
 * property chosen by its exact name string, which ties the property names to the names callers
 * pass in. Two members compute rather than store: VerExpedientes reads
 * Configuracion.EtiquetasIni.ver_exp on every access, and VerValoracionesServicio combines one
 * flag with a per-operator setting.
 */
namespace Modelo.Entidades
{
    public partial class config
    {
        //Modulo Gestion clientes

        public bool bvercolorbd_Trabajador { get; internal set; }
        /// <summary>
        /// A public setter sits among internal ones here, so code outside the assembly can change
        /// this flag directly. Like every auto-property in this class part without an initializer,
        /// it reads false on a fresh instance.
        /// </summary>
        public bool MostrarRpaAtajosEnvioCorreo { get; set; }
        /// <summary>
        /// The bvercolorbd_ series has one flag per record kind, told apart only by the suffix. A
        /// name passed to setValorConfigVisualizacion must match the suffix exactly, including the
        /// accented Compañía and the underscore in Tercera_Edad, or the lookup finds nothing and
        /// the call does nothing.
        /// </summary>
        public bool bvercolorbd_Tercero { get; internal set; }
        public bool bvercolorbd_Paciente { get; internal set; }
        public bool bvercolorbd_Compañía { get; internal set; }
        public bool bvercolorbd_Tutor { get; internal set; }
        public bool bvercolorbd_Mascota { get; internal set; }
        public bool bvercolorbd_Familiar { get; internal set; }
        public bool bvercolorbd_Voluntario { get; internal set; }
        public bool bvercolorbd_Financiador { get; internal set; }
        public bool bvercolorbd_Tercera_Edad { get; internal set; }

        /// <summary>
        /// Shares the bvercolorbd_ prefix with the series above, so a name composed as that prefix
        /// plus Expediente resolves to this property through setValorConfigVisualizacion.
        /// </summary>
        public bool bvercolorbd_Expediente { get; internal set; }

        public bool bverentidadrelpot_Paciente { get; internal set; }
        public bool bverentidadrelpot_Cliente { get; internal set; }
        public bool bverclirelcli_Potencial { get; internal set; }

       
        /// <summary>
        /// Each collection-related switch in this block is stored on its own. Nothing in this class
        /// derives one from another, so turning on one leaves the rest unchanged.
        /// </summary>
        public bool bactivatotcobro { get; internal set; }
        public bool bcobrosdocauto { get; internal set; }
        public bool bcorreosautocobros { get; internal set; }
        public bool bmarcasaldodefecto { get; internal set; }
        public bool bverpestconcepcobro { get; internal set; }
        public bool bverpestotrosdatoscobro { get; internal set; }
        public bool bvervarios { get; internal set; }
        public bool bversaldovarios { get; internal set; }
        public bool busarProformaSaldoExp { get; internal set; }

       
        public bool bverpacdeunpoten { get; internal set; }
        public bool bverclideunpot { get; internal set; }
        
        /// <summary>
        /// These flags are independent internal-set values. Code outside the assembly can change
        /// them only through setValorConfigVisualizacion, by exact name.
        /// </summary>
        public bool bfacthisporBI { get; internal set; }
        public bool bVerHistorialCancelacion { get; internal set; }
        public bool bverusucreadoractu { get; internal set; }
        public bool bvergestionclases { get; internal set; }
        public bool bverrangoactuper { get; internal set; }
        public bool bvercomohorasnodisponibles { get; internal set; }
        public bool bagengrisacturealizadas { get; internal set; }
        public bool bcomunicarsoloactusel { get; internal set; }
        public bool bcrearcuentabonoexc { get; internal set; }
        public bool bvercamponumerico { get; internal set; }
        public bool bverprovartpre { get; internal set; }
        public bool bverperfilcli { get; internal set; }

        /// <summary>
        /// Unlike its neighbours, this name is all upper case and has a public setter. The
        /// reflection lookup in setValorConfigVisualizacion is case-sensitive, so only the exact
        /// string BVERFINANCIADOR reaches it; bverfinanciador or BVerFinanciador is ignored without
        /// error.
        /// </summary>
        public bool BVERFINANCIADOR { set; get; }

        public bool bverperfilclipot { get; internal set; }
        public bool bverperfilalumno { get; internal set; }
        public bool bverperfilterc { get; internal set; }
        public bool bverperfilpac { get; internal set; }

        public bool bverlineasagen { get; internal set; }
        public bool bconfigusuariosagen { get; internal set; }

        /// <summary>
        /// Stored switches with internal setters. Nothing in this class links them, so each one
        /// keeps the value last assigned to it.
        /// </summary>
        public bool busarbloqueoficha { get; internal set; }
        public bool bmostrarplazos { get; internal set; }
        public bool bvertipoplazo_senalamiento { get; internal set; }
        public bool bvermultipleusuarios { get; internal set; }
        public bool bactivarcontrolhitos { get; internal set; }


        public bool bversegexprelexp { get; internal set; }
        public bool bpropagarsegexp { get; internal set; }
        public bool bcontclinaturjur { get; internal set; }
        public bool bvercalendarioactucli { get; internal set; }

        public bool bversegexprelexpperD1 { get; internal set; }        

        //time report
        public bool bVerDatosExtra { get; internal set; }
        /// <summary>
        /// The time report switches from here to bEnHorarioTimeReport are plain stored flags.
        /// bverresumengeneralTR, bverresumenfasesTR, bverresumentrabajadorTR and
        /// bTimeReportPorDefecto further down are separate properties and are not computed from
        /// these.
        /// </summary>
        public bool bVerTimeReport { get; internal set; }
        public bool bVerInformesTR { get; internal set; }
        public bool bVerFechaAltaTR { get; internal set; }
        public bool bVerCreadoPorTR { get; internal set; }
        public bool bVerMinutosTimeReport { get; internal set; }
        public bool bVerTipoActuTR { get; internal set; }
        public bool bVerFechaActuTR { get; internal set; }
        public bool bVerCampoFecha1TR { get; internal set; }
        public bool bRealizadaPorDefecto { get; internal set; }
        public bool bRealizarActuacionOtroUsuario { get; internal set; }
        public bool bFechaPorDefecto { get; internal set; }
        public bool bEnHorarioTimeReport { get; internal set; }

        public bool bVerDocAdjun { get; internal set; }

        public bool bverrefhistoexp { get; internal set; }
        //Propiedad para mostrar (o no) el campo PROVEEDOR en las fichas de TODOS SUS REGISTROS en la pestaña pt.Potencial
        public bool bverppotenotros { get; internal set; }
        //Propiedad para mostrar (o no) el campo PROVEEDOR en la ficha de PROVEEDORES en la pestaña Potencial.
        public bool bverppotenotros_Proveedor { get; internal set; }
        //Propiedad para mostrar (o no) el campo RELACIONADO EN TERCERO en la ficha de TRABAJADOR en la pestaña Potencial.
        public bool bverpterentrab { get; internal set; }

        #region Nueva lógica para mostrar/ocultar las fotos en las fichas

        /// <summary>
        /// There is one VerFotoFicha_ flag per record kind, fifteen in all. They are independent,
        /// so enabling the photo for one kind changes nothing for the others, and each must be
        /// assigned separately.
        /// </summary>
        public bool VerFotoFicha_Cliente { get; internal set; }
        public bool VerFotoFicha_Paciente { get; internal set; }
        public bool VerFotoFicha_Alumno { get; internal set; }
        public bool VerFotoFicha_Trabajador { get; internal set; }
        public bool VerFotoFicha_Potencial { get; internal set; }
        public bool VerFotoFicha_Mascota { get; internal set; }
        public bool VerFotoFicha_Tutor { get; internal set; }
        public bool VerFotoFicha_Familiar { get; internal set; }
        public bool VerFotoFicha_Aseguradora { get; internal set; }
        public bool VerFotoFicha_Voluntario { get; internal set; }
        public bool VerFotoFicha_Financiador { get; internal set; }
        public bool VerFotoFicha_Tercera_Edad { get; internal set; }
        public bool VerFotoFicha_Tercero { get; internal set; }
        public bool VerFotoFicha_Proveedor { get; internal set; }
        public bool VerFotoFicha_Compañía { get; internal set; }

        #endregion

        #region CREAR ACTUACIONES CLIENTES

        /// <summary>
        /// In this region a bcrearactuacion_ switch is paired with a MarcarActuRzdDefecto_ switch
        /// only for Cliente, Paciente, Alumno and ClienteBaja; the CierreExp pair appears further
        /// down with a different prefix. The other record kinds have only the creation switch, so a
        /// lookup of the partner name for them resolves to no property.
        /// </summary>
        public bool bcrearactuacion_Cliente { get; internal set; }
        public bool MarcarActuRzdDefecto_Cliente { get; internal set; }
        public bool bMostrarServiciosCli { get; internal set; }
        public bool bMultipleDepartamento { get; internal set; }
        public bool bcrearactuacion_Paciente { get; internal set; }
        public bool MarcarActuRzdDefecto_Paciente { get; internal set; }
        public bool bcrearactuacion_Alumno { get; internal set; }
        public bool MarcarActuRzdDefecto_Alumno { get; internal set; }
        public bool bcrearactuacion_Trabajador { get; internal set; }
        public bool bcrearactuacion_Potencial { get; internal set; }
        public bool bcrearactuacion_Mascota { get; internal set; }
        public bool bcrearactuacion_Tutor { get; internal set; }
        public bool bcrearactuacion_Familiar { get; internal set; }
        public bool bcrearactuacion_Mutua { get; internal set; }
        public bool bcrearactuacion_Voluntario { get; internal set; }
        public bool bcrearactuacion_Financiador { get; internal set; }
        public bool bcrearactuacion_Tercera_Edad { get; internal set; }
        public bool bcrearactuacion_Tercero { get; internal set; }
        public bool bcrearactuacion_Proveedor { get; internal set; }
        public bool bcrearactuacion_Compañía { get; internal set; }

        public bool bcrearactuacion_ClienteBaja { get; internal set; }
        public bool MarcarActuRzdDefecto_ClienteBaja { get; internal set; }

        public bool bcrearactuCambioUsuFicha { get; internal set; }
        public bool bcrearactuCambioUsuExp { get; internal set; }
        public bool bcrearactuCopiaFichaBD { get; internal set; }
        public bool bcrearactuTraspFichaBD { get; internal set; }

        public bool bcrearactuCambMatAlumCurso { get; internal set; }
        public bool bcrearactuTraspAlumCurso { get; internal set; }

        public bool bcrearactuacion_ImportAdjunto { get; internal set; }
        public bool bcrearactuacion_EliminarAdjunto { get; internal set; }


        /// <summary>
        /// From here through the task switches below, the setters are public, unlike the
        /// internal-set block above. Callers outside the assembly can therefore assign these flags
        /// directly as well as by name.
        /// </summary>
        public bool bcrearactuacion_AsociarCorreo { get; set; }
        public bool bcrearactuacion_AsocNotifFicha { get; set; }
        //Se crea actuacion al enviar escrito en el Expediente
        public bool bcrearactuacion_EnvEscExp { get; set; }


        #endregion

        //Crear actuaciones Oportunidades y tareas
        // OPORTUNIDADES
        public bool bcrearactuacion_AltaOportunidad { get; set; }
        /// <summary>
        /// Together with the alta flag just above, opportunities have four separate switches: alta,
        /// stage change, closed state and user change. They are distinct properties from
        /// bCrearActuEnAltaOportunidad and bCrearActuacionOportunidad further down, so each keeps
        /// its own value.
        /// </summary>
        public bool bcrearactuacion_CambEtapaOportunidad { get; set; }
        public bool bcrearactuacion_CambEstadoOportunidadCerrado { get; set; }
        public bool bcrearactuacion_CambUsuOportunidad { get; set; }
        // TAREAS
        public bool bcrearactuacion_AltaTarea { get; set; }
        /// <summary>
        /// The task group mirrors the opportunity group one for one: alta above, then stage change,
        /// closed state and user change.
        /// </summary>
        public bool bcrearactuacion_CambEtapaTarea { get; set; }
        public bool bcrearactuacion_CambEstadoTareaCerrado { get; set; }
        public bool bcrearactuacion_CambUsuTarea { get; set; }
        
        /// <summary>
        /// Independent internal-set switches. Each starts false and changes only when assigned
        /// directly within the assembly or by name through setValorConfigVisualizacion.
        /// </summary>
        public bool bTiempoMinimo { get; internal set; }
        public bool bvernomcolumnasperfil { get; internal set; }
        public bool bocultarcuenclideexp { get; internal set; }
        public bool bvercamas { get; internal set; }
        public bool VerLED { get; internal set; }
        public bool brecargacreabono { get; internal set; }
        public bool bnumeracionPorTipoCli { get; internal set; }
        public bool bnumeracionPorTipoPac { get; internal set; }
        public bool bnumeracionPorTipoAlum { get; internal set; }
        public bool bimportarcarpetas { get; internal set; }
        public bool bmantenernumtraspaso { get; internal set; }
        public bool bverpoblacionjuzgado { get; internal set; }
        public bool bvermodollamada { get; internal set; }
        public bool VerCodConsignacion { get; internal set; }
        public bool bVerFacturable { get; internal set; }
        public bool bhonorariotipoexp { get; internal set; }
        public bool vertiposprov { get; internal set; }
        public bool verfichasclasic { get; internal set; }
        public bool veragenimpplanificacion { get; internal set; }
        public bool veragendashboard { get; internal set; }
        public bool veragenenviarasala { get; internal set; }
        public bool bverpeticion { get; internal set; }
        public bool bimportaractsinfecha { get; internal set; }



        /// <summary>
        /// These flags are not computed from one another. For example, turning on bveranticipo has
        /// no effect on bverlinks or bverlibrosconta within this class.
        /// </summary>
        public bool bveranticipo { get; internal set; }
        public bool bVerDocSeparadaHistorial { get; internal set; }
        public bool bverfecharesolucion { get; internal set; }
        public bool bverlinks { get; internal set; }
        public bool bverbotondisponib { get; internal set; }
        public bool bverfactfirma { get; internal set; }
        public bool bverlibrosconta { get; internal set; }
        public bool bverActuacionesTramadas { get; internal set; }
        public bool bDALVOMEXTabSituacion { get; internal set; }

        public bool bMostrarResumen { get; internal set; }
        public bool bMostrarImpCorreoOutlook { get; internal set; }
        public bool bverresumengeneralTR { get; internal set; }
        public bool bverresumenfasesTR { get; internal set; }
        public bool bverresumentrabajadorTR { get; internal set; }

        /// <summary>
        /// Public setter among internal ones. The same holds for bdiashabilesjuzga,
        /// bverBotonDirectorio, bMostrarMensajeVistaWebValoraciones, bverCalificacion,
        /// bverPonderacion and altaDocWeb further down, which callers outside the assembly can also
        /// assign directly.
        /// </summary>
        public bool bverImprimirCarnetCliente { get; set; }
        public bool bMostrarBandejaOtrosOpe { get;internal set; }
        public bool bcontrolprevcobros { get; internal set; }
        public bool bdiashabilesjuzga { get; set; }
        public bool bprevisualizarcomMN { get; internal set; }
        public bool bUnificarDocumentosComMN { get; internal set; }
        public bool bUnicoCorreoTodosImplicados { get; internal set; }

        public bool bformacobrodefecto { get; internal set; }

        /// <summary>
        /// Stored visibility-style switches with internal setters. Their values come only from
        /// assignment, never from another property here.
        /// </summary>
        public bool bverpotenciales { get; internal set; }
        public bool bveroportunidades { get; internal set; }
        public bool bvertrabajadorexp { get; internal set; }
        public bool bverdocuminterna { get; internal set; }
        public bool bVerBaseDatosClientes { get; internal set; }

        public bool bimpdocmuestracarpeta { get; internal set; }
        public bool bMostrarExtArchivos { get; internal set; }
        public bool bPermitirDirectorioFichaRecursivo { get; internal set; }
        public bool bNombreDctoDescAct { get; internal set; }
        public bool bveranalytics { get; internal set; }
        public bool bavisobonocompleto { get; internal set; }



        public bool bcrearactutraspaso { get; internal set; }



        public bool bverbonoscompartidos { get; internal set; }
        public bool bcrearcobrobono { get; internal set; }
        public bool bfiltrarestadoalum { get; internal set; }
        public bool bnoasistenciaposhoy { get; internal set; }
        public bool bausenciascorreo { get; internal set; }
        public bool bausenciasdefecto { get; internal set; }
        public bool bTimeReportPorDefecto { get; internal set; }
        public bool bVerCosteEmplExp { get; internal set; }
        public bool bEnviarNotificaciones { get; internal set; }
        public bool bMostrarDefectoCliNotas2a6 { get; internal set; }

        /// <summary>
        /// Only Cliente and Alumno have a bcopiardatos_ flag, so a name built for another record
        /// kind does not resolve to a property in this class.
        /// </summary>
        public bool bcopiardatos_Cliente { get; internal set; }
        public bool bcopiardatos_Alumno { get; internal set; }
        public bool bVerBtnTraspasarAlum { get; internal set; }
        public bool bvertiempoexp { get; internal set; }
        public bool bverfechainiprev { get; internal set; }
        public bool bverfechafinprev { get; internal set; }
        public bool bvertiempoprevistofase { get; internal set; }
        public bool bVerClienteFase { get; internal set; }
        public bool bveradjuntos { get; internal set; }
        public bool bcontrolcursos { get; internal set; }

        public bool bverbonospestactuauto { get; internal set; }
        public bool bveractuautobonofinal { get; internal set; }

        public bool bVerProgresoProyecto { get; internal set; }
        public bool bMarcarBorrarDocOrig { get; internal set; }

        public bool VerControlAsistenciaOld { get; internal set; }

        /// <summary>
        /// Six bverNotasNOpor flags, numbered 1 to 6. The number sits inside the name, so a
        /// composed name such as bverNotas + n + Opor, for n from 1 to 6, resolves each one through
        /// setValorConfigVisualizacion.
        /// </summary>
        public bool bverNotas1Opor { get; internal set; }
        public bool bverNotas2Opor { get; internal set; }
        public bool bverNotas3Opor { get; internal set; }
        public bool bverNotas4Opor { get; internal set; }
        public bool bverNotas5Opor { get; internal set; }
        public bool bverNotas6Opor { get; internal set; }

        public bool mantenerAsuntoPlantillaComMn { get; internal set; }
        public bool bverBotonDirectorio { get; set; }

        public bool bverseleccionexp { get; internal set; }

        public bool bcambiarestadoalum { get; internal set; }

        public bool bverdireccionescontacto { get; internal set; }

        public bool bVerEmbargosExp { get; internal set; }

        public bool usarTablaDireccion { get; internal set; }
        /// <summary>
        /// The bverbonosnotas series runs from 2 through 6 and is lower case throughout, unlike
        /// bverNotasNOpor above. A composed name must keep that casing, or the case-sensitive
        /// lookup fails without error.
        /// </summary>
        public bool bverbonosnotas2 { get; internal set; }
        public bool bverbonosnotas3 { get; internal set; }
        public bool bverbonosnotas4 { get; internal set; }
        public bool bverbonosnotas5 { get; internal set; }
        public bool bverbonosnotas6 { get; internal set; }
        public bool bverficcolit { get; internal set; }
        public bool bVerSistemaViejoCorreoPlant { get; internal set; }
        public bool ArbolCarpetasPredefPorTipoExp { get; internal set; }
        public bool bCerrarBonoAutomatico { get; internal set; }
        public bool bverComisionBono { get; internal set; }
        public bool bverPestanaUsuarioBono { get; internal set; }
        /// <summary>
        /// The prefix here is bcreaActu, not bcrearactu as in the other creation flags, so a name
        /// built on the bcrearactu pattern does not reach this property. Its default-marking
        /// partner is MarcarActuRzdDefecto_CierreExp on the next line.
        /// </summary>
        public bool bcreaActuCierreExp { get; internal set; }
        public bool MarcarActuRzdDefecto_CierreExp { get; internal set; }

        /// <summary>
        /// VerValoracionesServicio reads this flag, not moduloValoracionesServicio further down.
        /// Setting only that other property leaves the method's result unchanged.
        /// </summary>
        public bool bVerModuloValoracionesServicio { get; internal set; }
        public bool bMostrarMensajeVistaWebValoraciones { get; set; }

        public bool bverexppredef { get; internal set; }


        public bool bverfactfvto { get; internal set; }
        public bool GenerarActuacionCambioCentro { get; internal set; }

        public bool bMostrarColTituloDocumentacionDefecto { get; internal set; }

        public bool bvernacionalidadcontrarios { get; internal set; }

        public bool bverrecomendadorhorario { get; internal set; }

        public bool bverCalificacion { get; set; }
        public bool bverPonderacion { get; set; }

        public bool bverasegurados { get; internal set; }

        /// <summary>
        /// bVerGestionLogs, bLogsPersonalizados and activarLogsWeb are stored separately. Nothing
        /// in this class makes one follow another, so each needs its own assignment.
        /// </summary>
        public bool bVerGestionLogs { get; internal set; }
        public bool bLogsPersonalizados { get; internal set; }
        public bool activarLogsWeb { get; internal set; }
        public bool bverpaginaacceso { get; internal set; }

        public bool ZalvaZaSoloPrincipal { get; internal set; }
        public bool solicitarClaveSupDepuracion { get; internal set; }

        public bool bVerPlanIndividual { get; internal set; }

        public bool bVerCursosPorClientes { get; internal set; }

        public bool bvercalificacionold { get; internal set; }

        //Notas predefinidas
        public bool bConceptoPredef { get; internal set; }
        public bool bIniciarCorreoConPrograma { get; internal set; }
        public bool bAbrirCorreoMinimizado { get; internal set; }

        /// <summary>
        /// An independent internal-set switch. Outside the assembly it can be changed only by
        /// passing its exact name to setValorConfigVisualizacion.
        /// </summary>
        public bool bVerDalsaZa { get; internal set; }

        public bool busarplantillaswordnet { get; internal set; }

        public bool bEditarFacCobradaRemesada { get; internal set; }

        public bool bveredadmediacurso { get; internal set; }


        public bool bverctacobrotrab { get; internal set; }

        #region Atencion-Cliente

        public bool bVerAtencionCliente { get; internal set; }
        public bool bVerModuloRecobros { get; internal set; }

        //--- Opciones de configuración dentro del Modulo de personalización
        public bool bCrearActuEnAltaServicio { get; internal set; }
        /// <summary>
        /// Alta and cierre each have a creation flag and a realizada flag for servicio and for
        /// oportunidad, plus a colour flag for each kind: ten independent switches. Nothing here
        /// makes a realizada flag follow its creation flag.
        /// </summary>
        public bool bCrearActuEnAltaOportunidad { get; internal set; }
        public bool bActuAltaServicioRealizada { get; internal set; }
        public bool bActuAltaOportunidadRealizada { get; internal set; }
        public bool bCrearActuEnCierreServicio { get; internal set; }
        public bool bCrearActuEnCierreOportunidad { get; internal set; }
        public bool bActuCierreServicioRealizada { get; internal set; }
        public bool bActuCierreOportunidadRealizada { get; internal set; }
        public bool bAsignarColorServicio { get; internal set; }
        public bool bAsignarColorOportunidad { get; internal set; }

        #endregion

        /// <summary>
        /// Two unrelated internal-set switches. Each one's value comes only from direct assignment
        /// or from setValorConfigVisualizacion.
        /// </summary>
        public bool bverusucobro { get; internal set; }
        public bool bselcaja { get; internal set; }

        #region crearActuaciones

        /// <summary>
        /// Oportunidad and Tarea each have four variants: plain, Realizada, ActuPredef and
        /// ActuPredefRealiz. Two of the suffixes end in Realizada and the others in Realiz, so a
        /// composed name must use each one exactly.
        /// </summary>
        public bool bCrearActuacionOportunidad { get; internal set; }
        public bool bCrearActuacionOportunidadRealizada { get; internal set; }
        public bool bCrearActuacionOportunidadActuPredef { get; internal set; }
        public bool bCrearActuacionOportunidadActuPredefRealiz { get; internal set; }

        public bool bCrearActuacionTarea { get; internal set; }
        public bool bCrearActuacionTareaRealizada { get; internal set; }
        public bool bCrearActuacionTareaActuPredef { get; internal set; }
        public bool bCrearActuacionTareaActuPredefRealiz { get; internal set; }

        /// <summary>
        /// These two are separate from bcrearactuacion_CambUsuOportunidad and
        /// bcrearactuacion_CambUsuTarea above, which have public setters. Assigning one pair leaves
        /// the other pair at its own value.
        /// </summary>
        public bool bCrearActuCambioUsuOportunidad { get; internal set; }
        public bool bCrearActuCambioUsuTarea { get; internal set; }

        /// <summary>
        /// From here to the end of the region all setters are public. Historial flags come in plain
        /// and _Realizada pairs for Cliente, Expediente, Oportunidad, Tareas and Compras, while
        /// bCrearActuaci_ pairs exist only for Cliente and Expediente.
        /// </summary>
        public bool bCrearHistorial_Cliente { get; set; }
        public bool bCrearHistorial_Cliente_Realizada { get; set; }
        public bool bCrearActuaci_Cliente { get; set; }
        public bool bCrearActuaci_Cliente_Realizada { get; set; }
        public bool bCrearHistorial_Expediente { get; set; }
        public bool bCrearHistorial_Expediente_Realizada { get; set; }
        public bool bCrearActuaci_Expediente { get; set; }
        public bool bCrearActuaci_Expediente_Realizada { get; set; }
        public bool bCrearHistorial_Oportunidad { get; set; }
        public bool bCrearHistorial_Oportunidad_Realizada { get; set; }
        public bool bCrearHistorial_Tareas { get; set; }
        public bool bCrearHistorial_Tareas_Realizada { get; set; }
        public bool bCrearHistorial_Compras { get; set; }
        public bool bCrearHistorial_Compras_Realizada { get; set; }

        /// <summary>
        /// Entrada and Salida each have an unnumbered Previas flag plus Previas1 to Previas3. That
        /// makes eight flags that differ only by direction and number, and every one ends in
        /// _Realizada.
        /// </summary>
        public bool bCrearActuaciEntrada_Previas_Realizada { get; set; }
        public bool bCrearActuaciEntrada_Previas1_Realizada { get; set; }
        public bool bCrearActuaciEntrada_Previas2_Realizada { get; set; }
        public bool bCrearActuaciEntrada_Previas3_Realizada { get; set; }
        public bool bCrearActuaciSalida_Previas_Realizada { get; set; }
        public bool bCrearActuaciSalida_Previas1_Realizada { get; set; }
        public bool bCrearActuaciSalida_Previas2_Realizada { get; set; }
        public bool bCrearActuaciSalida_Previas3_Realizada { get; set; }
        /// <summary>
        /// These six flags have no underscore before Realizada, unlike the block above. This
        /// matters when names are composed for setValorConfigVisualizacion.
        /// </summary>
        public bool bCrearActuaciCrearAdjuntoRealizada { get; set; }
        public bool bCrearActuaciProvisionRecibidaRealizada { get; set; }
        public bool bCrearActuaciProvisionSolicitadaRealizada { get; set; }
        public bool bCrearActuaciFacturaRealizada { get; set; }
        public bool bCrearActuaciCobroRealizada { get; set; }
        public bool bCrearActuaciCobroImapagadoRealizada { get; set; }

        #endregion

        /// <summary>
        /// The case-file module, on where the configuration holds it: etiquetas.ini, [Modulos] ver_exp=1.
        /// </summary>
        public bool VerExpedientes { get { return Configuracion.EtiquetasIni.ver_exp == "1"; } }
        /// <summary>
        /// This is a separate stored flag from bVerModuloValoracionesServicio.
        /// VerValoracionesServicio does not read it.
        /// </summary>
        public bool moduloValoracionesServicio { get; internal set; }
        public bool bVerComisiones { get; internal set; }
        public bool bVerModuloCompra { get; internal set; }
        public bool bSeparadorGuiones { get; internal set; }
        public bool bMostrarControlHorarioPropio { get; internal set; }
        public bool bReajustarFichajeMinutos { get; internal set; }

        /// <summary>
        /// Sets in memory the flag just stored in ConfigVisualizacion under the same name.
        /// </summary>
        public void setValorConfigVisualizacion(string nombre, bool valor)
        {
            // GetProperty with only a name matches public properties by exact, case-sensitive
            // name, so bveralmacen resolves but BVerAlmacen returns null. A null nombre makes this
            // call throw ArgumentNullException instead of returning.
            System.Reflection.PropertyInfo propiedad = GetType().GetProperty(nombre);
            // An unknown name, or a property with no set accessor such as the computed
            // VerExpedientes, ends the call with nothing changed and no error. CanWrite is also
            // true for properties whose setter is internal, so those flags pass this check.
            if (propiedad == null || !propiedad.CanWrite) return;
            // Unwraps a nullable property type to its underlying type, so the conversion below
            // targets bool for a bool? property too. For a plain bool, GetUnderlyingType returns
            // null and the ?? falls back to the property type itself.
            System.Type tipo = System.Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
            // For a bool property, ChangeType returns the same value boxed, so true is stored as
            // true. For another convertible type the bool is converted first, for example true
            // becomes 1 for an int or True for a string. A type with no conversion from Boolean,
            // such as DateTime, makes this line throw InvalidCastException.
            propiedad.SetValue(this, System.Convert.ChangeType(valor, tipo), null);
        }

        public bool verPestaña1Exp { get; internal set; }
        public bool verPestaña2Exp { get; internal set; }
        public bool bVerDorneTec { get; internal set; }

        /// <summary>
        /// Returns true only when bVerModuloValoracionesServicio is on and either no operator is
        /// given or the operator's bMostrarModValoraciones is on. For example, module on with
        /// operador null gives true, module on with the operator flag off gives false, and module
        /// off gives false whatever the operator.
        /// </summary>
        public bool VerValoracionesServicio(Operador operador)
        {
            // The null test comes before the member access, so short-circuit evaluation never
            // dereferences a null operador.
            return bVerModuloValoracionesServicio && (operador == null || operador.bMostrarModValoraciones);
        }

        #region Personalizacion
        public bool bVerModuloPersonalizacion { get; internal set; }
        public bool altaDocWeb { get; set; }
        #endregion

        #region OtrosDatosExpediente
        //--- NUMERICOS 
        public bool VerOtrosDatosExpedienteOtros1num1 { get; internal set; }
        /// <summary>
        /// Four groups, Otros1 to Otros4, each with num, texto and fecha flags numbered 1 to 7,
        /// give 84 field switches. The group number, field kind and index are all part of the name,
        /// for example VerOtrosDatosExpedienteOtros3fecha5.
        /// </summary>
        public bool VerOtrosDatosExpedienteOtros1num2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1num3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1num4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1num5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1num6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1num7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros1texto1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1texto2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1texto3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1texto4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1texto5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1texto6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1texto7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros1fecha1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1fecha2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1fecha3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1fecha4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1fecha5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1fecha6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros1fecha7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros2num1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2num2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2num3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2num4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2num5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2num6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2num7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros2texto1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2texto2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2texto3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2texto4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2texto5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2texto6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2texto7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros2fecha1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2fecha2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2fecha3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2fecha4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2fecha5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2fecha6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros2fecha7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros3num1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3num2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3num3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3num4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3num5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3num6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3num7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros3texto1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3texto2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3texto3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3texto4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3texto5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3texto6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3texto7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros3fecha1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3fecha2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3fecha3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3fecha4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3fecha5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3fecha6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros3fecha7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros4num1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4num2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4num3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4num4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4num5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4num6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4num7 { get; internal set; }

        public bool VerOtrosDatosExpedienteOtros4texto1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4texto2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4texto3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4texto4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4texto5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4texto6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4texto7{ get; internal set; }

        public bool VerOtrosDatosExpedienteOtros4fecha1 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4fecha2 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4fecha3 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4fecha4 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4fecha5 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4fecha6 { get; internal set; }
        public bool VerOtrosDatosExpedienteOtros4fecha7 { get; internal set; }

        /// <summary>
        /// Two further series use different stems: Personum numbered 11 to 17, and Perso numbered
        /// 21 to 34. Names for them cannot be built with the OtrosN pattern above.
        /// </summary>
        public bool VerOtrosDatosExpedientePersonum11 { get; internal set; }
        public bool VerOtrosDatosExpedientePersonum12 { get; internal set; }
        public bool VerOtrosDatosExpedientePersonum13 { get; internal set; }
        public bool VerOtrosDatosExpedientePersonum14 { get; internal set; }
        public bool VerOtrosDatosExpedientePersonum15 { get; internal set; }
        public bool VerOtrosDatosExpedientePersonum16 { get; internal set; }
        public bool VerOtrosDatosExpedientePersonum17 { get; internal set; }

        public bool VerOtrosDatosExpedientePerso21 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso22 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso23 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso24 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso25 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso26 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso27 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso28 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso29 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso30 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso31 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso32 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso33 { get; internal set; }
        public bool VerOtrosDatosExpedientePerso34 { get; internal set; }
        #endregion

        #region Almacen

        /// <summary>
        /// The Almacen switches are stored flags with internal setters and start false on a new
        /// instance.
        /// </summary>
        public bool bVerOtrosDatosArticulo { get; internal set; }

        public bool bveralmacen { get; internal set; }

        #endregion

        #region SJGratuita
        /// <summary>
        /// SJGratuita switches with internal setters. None is derived from another, so each must be
        /// set on its own.
        /// </summary>
        public bool bverpestanasnomutua { get; internal set; }
        public bool basoactumutua { get; internal set; }
        public bool bverpacter { get; internal set; }
        #endregion

        #region Cobros
        public bool bMostrarMacroPagoOnline { get; internal set; }
        #endregion

        #region Asistencias
        //Propiedad para mostrar (o no) el control con información de número de sesiones y minutos del alumno del curso en las ausencias del curso tipo asistencia
        public bool bcontadorsesionescurso { get; internal set; }
        #endregion

        #region Procesal
        public bool bInsertarCaratulaEnDocumentosPDF { get; internal set; }
        #endregion

        #region Oportunidades

        //--- Propiedad para ocultar o mostrar el campo de Usuario en W_FrOportunidades dependiendo del campo Fase donde esté la Oportunidad
        public bool bVerVisibilidadCamposPorTipo_Opor { get; internal set; }

        #endregion

        /// <summary>
        /// Like the rest of the stored flags, these last three read false on a fresh instance until
        /// something assigns them.
        /// </summary>
        public bool bMostrarVistaClasicaCorreo { get; internal set; }
        public bool bverModalidadCobroExp { get; internal set; }
        public bool bVerBtnAltaAgenda { get; internal set; }
    }
}
