/*
 * Declares the numbered field identifiers of the opportunity card and a static table giving some
 * of those identifiers the CampoFicha entries shown for them. It then builds the field names and
 * configurations of the client forms panel by merging three sources keyed by IdCampos: card fields
 * from VisualizacionFicha, profile fields and perso fields. The perso fields are held in one
 * static cache guarded by a single lock and tagged with a key made from instancia, numEmpresa and
 * tipobd. The loaders set that key, and the getters reload whenever the cache is null or the key
 * differs. ObtenerValoresPersoCampos reads through that cache, loading the configuration first
 * when needed, and pairs each cached field with the values stored for one codigo.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Configuracion
{
  public static partial class Visualizacion
  {
    public partial class VisualizacionFichaOportunidad
    {
      /// <summary>
      /// Each member carries an explicit number, so adding or reordering members leaves the others'
      /// values unchanged, while changing a number changes what every cast, comparison or
      /// dictionary key sees. Not every number in the run has a member; 1100025, between
      /// probabilidad and poriva, has none.
      /// </summary>
      public enum CamposFichaOportunidad
      {
        dfecha = 1100000, horaalta = 1100001, referencia = 1100002, oportunidad = 1100003, Campo7 = 1100004, tipo = 1100005, fuente = 1100006, Campo17 = 1100007,
        usuario = 1100008, Campo18 = 1100009, usuarioApoyo = 1100010, CampoFecha1 = 1100011, horapresupuesto = 1100012, fechaseguimiento = 1100013, horaseguimiento = 1100014, estado = 1100015,
        etapa = 1100016, fechacierre = 1100017, hora = 1100018, unidades = 1100019, dcto = 1100020, prevision = 1100021, importecierre = 1100022,
        codigo = 1100023, probabilidad = 1100024, poriva = 1100026, economico = 1100027, backcolor = 1100028, creadopor = 1100029,
        tiempo = 1100030, fechaproximaactu = 1100031, horaproximaactu = 1100032, numopor = 1100033, numtarea = 1100034, fechainiprev = 1100035, fechafinprev = 1100036,
        tiempoprev = 1100037, sumtiempotr = 110038, desviaciontiempo = 110039, tiempopendiente = 110040, ordenprioridad = 110041, porprogreso = 110042,
        puntos = 110044, serie = 110045, clase = 110046, sprint = 110047, icodcliRelacionado = 1100048, numpedido = 1100049, entradasRecobros = 1100050, salidasRecobros = 1100051, saldoRecobros = 1100052,
        /// <summary>
        /// Members from Importe onwards restart at 1100100, so 1100053 to 1100099 have no member.
        /// </summary>
        Importe = 1100100, ImportePrevisto = 1100101, CBFechaCierre = 1100102, CBFechaFinalizacion = 1100103, CBFechaFinalizacionAno = 1100104, CBFechaFinalizacionMes = 1100105,
        CBEstado = 1100106, CBEstadoConcreto = 1100107, CBAnno = 1100108, CBSemestre = 1100109, CBUnidadesAdquiridasPorEsteCliente = 1100110, CBHanExpiradoLasCondicionesDeMantenimiento = 1100111,
        CBPagoMantenimiento = 1100112, CBCliente = 1100113, CBContacto = 1100114, CBImporte = 1100115, CBAspectoPendiente = 1100116, CBClasificacionHistorico = 1100117,
        CBAutomatica = 1100118, CBClonada = 1100119, Vencimiento = 1100120, HoraVencimiento = 1100121, FechaEstado = 1100122, HoraEstado = 1100123,
        FechaRealizacion = 1100124, HoraRealizacion = 1100125, TiempoManejo = 1100126, TiempoManejo_NoEntero = 1100127, TiempoManejo_NoEntero2 = 1100128, CodCaptura = 1100129,
        Apoyo = 1100130, CampoBD1 = 1100131, CodigoExp = 1100132, Dto = 1100133, Color = 1100134, duracion = 1100135,
        comienzo = 1100136, fin = 1100137, duracionTrabajoFinalizada = 1100138, claseCif = 1100139, codigoCAECliente = 1100140, IcodClienteRelacionado = 1100141,
        expRecobro = 1100142, formapago = 1100143, Comision = 1100144, fechaComision = 1100145, fechaFactura = 1100146, fechaLiquidacion = 1100147,
        fechaPago = 1100148, IdCentro = 1100149, PuntosTarea = 1100150, tipoRectificativa = 1100151, razonSocialPago = 1100152, lugarPago = 1100153,
        motivoAnulacion = 1100154, estadoFirma = 1100155, fechaEnvioFirma = 1100156, fechafirma = 1100157, difFechas = 1100158, LineaSuscripcion = 1100159,
        Cerrar_Paquetizar = 1100160, FechaRenueva = 1100161, RenuevaAutomatico = 1100162, RenuevaNumero = 1100163, RenuevaPeriodo = 1100164, BaseImponible = 1100165,
        BaseImponible2 = 1100166, VendedorOrigen = 1100167, referenciaContrato = 1100168, cuentaCorriente = 1100169, mesesRenovacion = 1100170, fechaAsiento = 1100171,
        nasiento = 1100172, ComisionOVAV = 1100173, ImporteComisionOV = 1100174, FechaDeAlta = 1100175, DifFechaAltaObra = 1100176, FechaObra = 1100177,
        Representante = 1100178, CamposExtra19 = 1100179, CampoExtra20 = 1100180, fechaRecepcion = 1100181, horaRecepcion = 1100182, Iva = 1100183,
        Fecha = 1100184, relacion = 1100185, iva = 1100186, incluirTR = 1100187, curEntradas = 1100188, curSalidas = 1100189,
        curSaldo = 1100190, inumexpTracking = 1100191, idnotaTracking = 1100192, tipoComision = 1100193, txtImporte = 1100194, txtIVA = 1100195,
        valDefecto = 1100196, txtFechaEnCurso = 1100197, FechaHora = 1100198, txtHoraInicio = 1100199, txtFechaHoraFin = 1100200, txtHoraPrioridad = 1100201,
        txtTiempoPrioridad = 1100202, txtHoraFinPrioridad = 1100203, txtUnidades = 1100204, txtDcto = 1100205, txtPrevisto = 1100206, importeGastosMinimo = 1100207,
        importeMinimoAcom = 1100208, importeminUsuRestableTotalPresu = 1100209, txComisionManual = 1100210, cmbFuente = 1100211, cmbEtapa = 1100212, panelCampoMemo = 1100213,
        txtEstado = 1100214, CampoBD17 = 1100215, campo12 = 1100216, financiado = 1100217, condiciones = 1100218, precioventa = 1100219,
        importeprevision = 1100220, campo5 = 1100221, campo8 = 1100222, descripcion = 1100223, campo2 = 1100224, TipoCombo = 1100225,
        Descripcion = 1100226, Informacion = 1100227, Previsord = 1100228, TipoNumero = 1100229, TiempoPrevisto = 1100230, ColorCombo = 1100231,
        Orden = 1100232, DesplegableIVA = 1100233, Busqueda = 1100234, NIF = 1100235, Telefono = 1100236, Movil = 1100237,
        ExpedienteRecobro = 1100238, HoraCierre = 1100239, cmbResponsable = 1100240, dProxAccion = 1100241, NumOportunidad = 1100242, NumCompra = 1100243,
        NumServicio = 1100244, NumVenta = 1100245, tActuacion = 1100246, Oportunidad_pnlEconomico = 1100247, Oportunidad_siUnidades = 1100248, Oportunidad_siDcto = 1100249,
        Oportunidad_Campoimptarifa = 1100250, Oportunidad_siImporte = 1100251, Oportunidad_cbTipoIva = 1100252, Oportunidad_Descripcion = 1100253, Oportunidad_siNumopor = 1100254, Oportunidad_Campocodigooportarea = 1100255,
        /// <summary>
        /// Members such as Oportunidad_Campo1100045 take their value from this run (1100258 here),
        /// not from the number in their name, so converting one to int gives 1100258.
        /// </summary>
        Oportunidad_CampocodigooperQB = 1100256, Oportunidad_Campocodigotarea = 1100257, Oportunidad_Campo1100045 = 1100258, Oportunidad_Campo1100050 = 1100259, Oportunidad_Campo1100051 = 1100260, Oportunidad_Campo1100052 = 1100261,
        Oportunidad_Campo1100053 = 1100262, Oportunidad_Campo1100048 = 1100263, Oportunidad_Campo1100054 = 1100264, Oportunidad_Campo1100055 = 1100265, Oportunidad_Campo1100005 = 1100266
      };


      /// <summary>
      /// Filled by a collection initializer, which calls Add for each entry: a key listed twice
      /// throws ArgumentException during type initialization, seen as TypeInitializationException
      /// on first use of the class. Only some CamposFichaOportunidad members have an entry, so the
      /// indexer throws KeyNotFoundException for the rest. Most keys map to a single CampoFicha,
      /// but economico maps to five. The field is public and mutable, so a change made by any
      /// caller is seen by all.
      /// </summary>
      public static Dictionary<CamposFichaOportunidad, List<CampoFicha>> datosGenerales = new Dictionary<CamposFichaOportunidad, List<CampoFicha>>
      {
        {CamposFichaOportunidad.dfecha , new List<CampoFicha>{new CampoFicha("fechaAlta", "Fecha Alta", Visualizacion.TipoCampo.fecha,5, 0, true)}},
        {CamposFichaOportunidad.horaalta , new List<CampoFicha>{new CampoFicha("horaAlta", "Hora Alta", Visualizacion.TipoCampo.tiempo,3, 1, true)}},
        {CamposFichaOportunidad.Campo18 , new List<CampoFicha>{new CampoFicha("CampoBDLibre2", "Campo BD Libre 2", Visualizacion.TipoCampo.texto,8, 2, true)}},
        {CamposFichaOportunidad.oportunidad , new List<CampoFicha>{new CampoFicha("descripcion", "Descripción", Visualizacion.TipoCampo.autocompletado,16, 3, true)}},
        {CamposFichaOportunidad.tipo, new List<CampoFicha>{new CampoFicha("tipo", "Tipo", Visualizacion.TipoCampo.combo, 8, 4, true)}},
        {CamposFichaOportunidad.fuente , new List<CampoFicha>{ new CampoFicha("fuente", "Fuente" , Visualizacion.TipoCampo.combo, 8, 5, true)}},
        {CamposFichaOportunidad.Campo17 , new List<CampoFicha>{new CampoFicha("CampoBDLibre1", "Campo BD Libre 1", Visualizacion.TipoCampo.texto, 8, 6, true)}},
        {CamposFichaOportunidad.usuario , new List<CampoFicha>{new CampoFicha("usuario", "Usuario", Visualizacion.TipoCampo.texto, 8, 7, true)}},
        {CamposFichaOportunidad.etapa, new List<CampoFicha>{new CampoFicha("etapa", "Etapa", Visualizacion.TipoCampo.combo, 8, 8, true)}},
        {CamposFichaOportunidad.CampoFecha1 , new List<CampoFicha>{ new CampoFicha( "fechaPresupuesto" ,"Fecha Presupuesto" , Visualizacion.TipoCampo.fecha,5, 9, true)}},
        {CamposFichaOportunidad.horapresupuesto , new List<CampoFicha>{new CampoFicha( "horaPresupuesto" ,"Hora Presupuesto" , Visualizacion.TipoCampo.tiempo,3 , 10, true)}},
        {CamposFichaOportunidad.fechacierre , new List<CampoFicha>{ new CampoFicha("fechaCierre" , "Fecha Cierre" , Visualizacion.TipoCampo.fecha,5, 11, true)}},
        {CamposFichaOportunidad.hora , new List<CampoFicha>{ new CampoFicha("horaCierre","Hora Cierre" , Visualizacion.TipoCampo.tiempo,3, 12, true)}},
        {CamposFichaOportunidad.usuarioApoyo , new List<CampoFicha>{new CampoFicha("apoyoResponsable", "Apoyo Responsable", Visualizacion.TipoCampo.texto, 8, 13, true)}},
        {CamposFichaOportunidad.economico, new List<CampoFicha>{ new CampoFicha("unidades", "Unidades",Visualizacion.TipoCampo.numeroNoEntero,4,19,true),
                                                                  new CampoFicha("dcto","%Dcto",Visualizacion.TipoCampo.numeroNoEntero,4,20,true),
                                                                  new CampoFicha("previsto", "Importe Previsto", Visualizacion.TipoCampo.numeroNoEntero, 8, 21, true),
                                                                  new CampoFicha("importecierre", "Importe Venta", Visualizacion.TipoCampo.numeroNoEntero, 8, 22, true),
                                                                  new CampoFicha("iva", "IVA", Visualizacion.TipoCampo.combo, 4, 23, true)}},
        {CamposFichaOportunidad.backcolor, new List<CampoFicha>{new CampoFicha("color","Color", Visualizacion.TipoCampo.color, 8,24,true)}},
        {CamposFichaOportunidad.referencia , new List<CampoFicha>{ new CampoFicha("referencia", "Referencia", Visualizacion.TipoCampo.texto,8,18,false)}},
        {CamposFichaOportunidad.Campo7, new List<CampoFicha>{new CampoFicha("situacion", "Situación", Visualizacion.TipoCampo.combo, 8, 19, false)}},
        {CamposFichaOportunidad.fechaseguimiento, new List<CampoFicha>{ new CampoFicha( "fechaSeguimiento" ,"Fecha Seguimiento" , Visualizacion.TipoCampo.fecha,5, 20, false)}},
        {CamposFichaOportunidad.horaseguimiento, new List<CampoFicha>{new CampoFicha("horaSeguimiento", "Hora Seguimiento", Visualizacion.TipoCampo.tiempo, 3,21, false)}},
        {CamposFichaOportunidad.estado, new List<CampoFicha>{new CampoFicha("estado", "Estado", Visualizacion.TipoCampo.combo, 8, 22, false)}},
        {CamposFichaOportunidad.codigo, new List<CampoFicha>{new CampoFicha("impagado", "Impagado", Visualizacion.TipoCampo.combo, 8, 23, false)}},
        {CamposFichaOportunidad.probabilidad, new List<CampoFicha>{new CampoFicha("probabilidad", "Probabilidad", Visualizacion.TipoCampo.numeroNoEntero, 8, 24, false)}},
        {CamposFichaOportunidad.tiempo, new List<CampoFicha>{ new CampoFicha("tiempo","Tiempo", Visualizacion.TipoCampo.tiempo, 8, 25, false)}},
        {CamposFichaOportunidad.creadopor, new List<CampoFicha>{new CampoFicha("creadopor", "Creado Por", Visualizacion.TipoCampo.texto, 8, 26, true)}},
        {CamposFichaOportunidad.fechaproximaactu, new List<CampoFicha>{ new CampoFicha( string.Empty ,"Fecha Próxima Actuación" , Visualizacion.TipoCampo.fecha,8, 27, true)}},
        {CamposFichaOportunidad.horaproximaactu, new List<CampoFicha>{new CampoFicha(string.Empty, "Hora Próxima Actuación", Visualizacion.TipoCampo.tiempo, 8,28, true)}},
        {CamposFichaOportunidad.numopor, new List<CampoFicha>{new CampoFicha("numopor", "Número", Visualizacion.TipoCampo.numero, 5,29, true)}},
        {CamposFichaOportunidad.numtarea, new List<CampoFicha>{new CampoFicha("numtarea", "Número", Visualizacion.TipoCampo.numero, 5,30, true)}},

        {CamposFichaOportunidad.serie, new List<CampoFicha>{new CampoFicha("serie", "Serie", Visualizacion.TipoCampo.texto, 5,31, true)}},

        {CamposFichaOportunidad.fechainiprev, new List<CampoFicha>{new CampoFicha("fechainiprev", "Fecha Inicio Prevista", Visualizacion.TipoCampo.fecha, 8,31, true)}},
        {CamposFichaOportunidad.fechafinprev, new List<CampoFicha>{new CampoFicha("fechafinprev", "Fecha Fin Prevista", Visualizacion.TipoCampo.fecha, 8,32, true)}},
        {CamposFichaOportunidad.tiempoprev, new List<CampoFicha>{new CampoFicha("tiempoprev", "Tiempo Previsto", Visualizacion.TipoCampo.tiempo, 8,33, true)}},
        {CamposFichaOportunidad.sumtiempotr, new List<CampoFicha>{new CampoFicha("sumtiempotr", "Tiempo Realizado", Visualizacion.TipoCampo.tiempo, 8,34, true)}},
        {CamposFichaOportunidad.desviaciontiempo, new List<CampoFicha>{new CampoFicha("desviaciontiempo", "Desviación Tiempo", Visualizacion.TipoCampo.tiempo, 8,35, true)}},
        {CamposFichaOportunidad.tiempopendiente, new List<CampoFicha>{new CampoFicha("tiempopendiente", "Tiempo Pendiente", Visualizacion.TipoCampo.tiempo, 8,36, true)}},
        {CamposFichaOportunidad.ordenprioridad, new List<CampoFicha>{new CampoFicha("ordenprioridad", "Orden de Prioridad", Visualizacion.TipoCampo.numero, 8,37, true)}},
        {CamposFichaOportunidad.porprogreso, new List<CampoFicha>{new CampoFicha("porprogreso", "% Progreso", Visualizacion.TipoCampo.numero, 8,38, true)}},
        {CamposFichaOportunidad.puntos, new List<CampoFicha>{new CampoFicha("puntos", "Puntos", Visualizacion.TipoCampo.numeroNoEntero, 8,40, true)}},
        {CamposFichaOportunidad.clase, new List<CampoFicha>{new CampoFicha("clase", "Clase", Visualizacion.TipoCampo.combo, 8,41, true)}},
        {CamposFichaOportunidad.sprint, new List<CampoFicha>{new CampoFicha("sprint", "Sprint", Visualizacion.TipoCampo.combo, 8,42, true)}},
        {CamposFichaOportunidad.icodcliRelacionado, new List<CampoFicha>{new CampoFicha("icodcliRelacionado", "Asociado a", Visualizacion.TipoCampo.texto, 8,43, true)}},
        {CamposFichaOportunidad.numpedido, new List<CampoFicha>{new CampoFicha("numopor", "Número", Visualizacion.TipoCampo.numero, 5,44, true)}},
        {CamposFichaOportunidad.entradasRecobros, new List<CampoFicha>{new CampoFicha("entradasRecobros", "Total Entradas", Visualizacion.TipoCampo.numeroNoEntero, 8,45, false)}},
        {CamposFichaOportunidad.salidasRecobros, new List<CampoFicha>{new CampoFicha("salidasRecobros", "Total Salidas", Visualizacion.TipoCampo.numeroNoEntero, 8,46, false)}},
        {CamposFichaOportunidad.saldoRecobros, new List<CampoFicha>{new CampoFicha("saldoRecobros", "Saldo Recobros", Visualizacion.TipoCampo.numeroNoEntero, 8,47, false)}}

      };
    }


    public partial class VisualizacionFormulariosClientes
    {
      /// <summary>
      /// This cache of user-defined fields is a single static shared by every caller, whatever
      /// instancia or numEmpresa they use. ObtenerListaNombrePersoCampos rebuilds it, and the two
      /// getters fill it when it is null or was built for another instancia, numEmpresa or tipobd.
      /// </summary>
      private static Dictionary<Visualizacion.IdCampos, CampoFicha> _persoCampos;
      /// <summary>
      /// Key of the instancia, numEmpresa and tipobd the cache was last built for;
      /// PersoCamposCargados compares it with ClavePersoCampos, and it is written only while
      /// _bloqueoPersoCampos is held.
      /// </summary>
      private static string _clavePersoCampos;
      /// <summary>
      /// Single lock for the cache and its key. C# locks are re-entrant for the same thread, so
      /// PersoCamposCargados can hold it while calling
      /// CargarConfiguracionCamposFormulariosClientes, which takes it again, without deadlocking.
      /// </summary>
      private static readonly object _bloqueoPersoCampos = new object();

      /// <summary>
      /// Joins the three values with '|': instancia "A" and numEmpresa 2 give "A|2|" followed by
      /// the tipobd member name. tipo and configuracion are not part of it, so a cache built for
      /// one tipo is reused for a request with another tipo and the same three values.
      /// </summary>
      private static string ClavePersoCampos(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd)
      {
        return instancia + "|" + numEmpresa + "|" + tipobd;
      }

      /// <summary>
      /// Returns IdCampos-to-name pairs from the card, profile and perso fields. Union drops pairs
      /// equal in both key and name, but if one IdCampos arrives with two different names,
      /// ToDictionary throws ArgumentException. As a side effect the perso step rebuilds the shared
      /// cache and adds missing visualization entries.
      /// </summary>
      public static Dictionary<IdCampos, string> ObtenerListaNombreCamposFormulariosClientes(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        OpcionesVisualizacionCamposFormulariosClientes();
        var camposFicha = VisualizacionFicha.obtenerListaNombreCampos(null, configuracion, instancia, numEmpresa, tipobd);
        var camposPerfil = ObtenerListaNombreCamposPerfil(instancia, numEmpresa, IdPaneles.formulariosClientes, tipo, tipobd);
        var persoCampos = ObtenerListaNombrePersoCampos(instancia, numEmpresa, tipobd, tipo);
        return camposFicha.Union(camposPerfil).Union(persoCampos).ToDictionary(d => d.Key, d => d.Value);
      }

      /// <summary>
      /// Builds the full IdCampos-to-CampoFicha configuration of the client forms panel from the
      /// card, profile and perso settings. PersoCamposCargados calls it to refresh the cache and
      /// then returns _persoCampos, so it relies on the perso step here leaving the cache filled
      /// for these arguments.
      /// </summary>
      public static Dictionary<Visualizacion.IdCampos, CampoFicha> CargarConfiguracionCamposFormulariosClientes(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        OpcionesVisualizacionCamposFormulariosClientes();
        var campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, true, tipo);
        var configFicha = VisualizacionFicha.cargarConfiguracion(configuracion, instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, null, campos, tipo);
        // The rows are read again after cargarConfiguracion, so the profile and perso steps work
        // on the rows as they stand after that call rather than on the earlier list.
        campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, true, tipo);
        var configPerfil = VisualizacionAgenda.CargarConfiguracionPerfil(instancia, numEmpresa, campos);
        // The cache is rebuilt here for this instancia, numEmpresa and tipobd, so its key is set too.
        Dictionary<IdCampos, CampoFicha> configPersoCampos;
        // The load and the key assignment happen under one lock, so no other thread can read the
        // new key while the cache still holds fields from another key.
        lock (_bloqueoPersoCampos)
        {
          configPersoCampos = CargarConfiguracionPersoCampos<IdCampos>(instancia, numEmpresa, tipobd, campos);
          _clavePersoCampos = ClavePersoCampos(instancia, numEmpresa, tipobd);
        }
        // The cast turns each card key into the IdCampos with the same number. Entries are added
        // in ascending orden. A key that appears with two CampoFicha values that Union does not
        // treat as equal makes ToDictionary throw ArgumentException.
        return configFicha.ToDictionary(d => (Visualizacion.IdCampos)d.Key, d => d.Value)
                    .Union(configPerfil).Union(configPersoCampos).OrderBy(d => d.Value.orden).ToDictionary(d => d.Key, d => d.Value);
      }


      public static Dictionary<IdCampos, string> ObtenerValoresPerfil(string instancia, int numEmpresa, clientes cliente)
      {
        // Delegates to the generic Visualizacion.ObtenerValoresPerfil, with IdCampos as the key
        // type.
        return Visualizacion.ObtenerValoresPerfil<IdCampos>(instancia, numEmpresa, cliente);
      }

      public static Dictionary<Visualizacion.IdCampos, CampoFicha> ObtenerConfiguracionPersoCampos(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        // Returns the shared cache instance itself, not a copy, so a caller that changes it
        // changes the perso configuration for every other caller until the next rebuild.
        return PersoCamposCargados(instancia, numEmpresa, tipobd, tipo, configuracion);
      }

      /// <summary>
      /// The cache, rebuilt by the full load (which records its key) when it is null or was built
      /// for another instancia, numEmpresa or tipobd.
      /// </summary>
      private static Dictionary<Visualizacion.IdCampos, CampoFicha> PersoCamposCargados(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        lock (_bloqueoPersoCampos)
        {
          // The check and the load share the lock. When two threads ask for a new key, the second
          // waits, then finds the key matching and skips the load.
          if (_persoCampos == null || _clavePersoCampos != ClavePersoCampos(instancia, numEmpresa, tipobd))
            CargarConfiguracionCamposFormulariosClientes(instancia, numEmpresa, tipobd, tipo, configuracion);
          return _persoCampos;
        }
      }

      /// <summary>
      /// Returns one string per cached perso field for the record codigo, or an empty string when
      /// that field has no value. Each field's nombreCampo is parsed as the integer idCampo to
      /// match the values from ServicioPerso. The parse runs inside the filter, so it happens only
      /// when there is at least one value, and a nombreCampo that is not an integer then throws
      /// FormatException.
      /// </summary>
      public static Dictionary<Visualizacion.IdCampos, string> ObtenerValoresPersoCampos(string instancia, int numEmpresa, long codigo, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        var persoCamposActuales = PersoCamposCargados(instancia, numEmpresa, tipobd, tipo, configuracion);
        Dictionary<Visualizacion.IdCampos, string> retorno = new Dictionary<Visualizacion.IdCampos, string>();
        // All stored perso values of codigo are fetched once; each field then filters this list
        // instead of querying again.
        var valores = ServicioPerso.ObtenerPersoValores(instancia, numEmpresa, codigo);
        foreach (var idCampo in persoCamposActuales.Keys)
        {
          var campo = persoCamposActuales[idCampo];
          string valor = string.Empty;
          var persoValores = valores.Where(p => p.idCampo == int.Parse(campo.nombreCampo)).ToList();
          if (persoValores != null && persoValores.Count > 0)
          {            
            if (persoValores.Count == 1)
            {
              valor = persoValores[0].valor;
            }
            else
            {
              // Several values are joined with ';' in the order ObtenerPersoValores returned them:
              // "A", "B", "C" gives "A;B;C". The separator is skipped while the text built so far
              // is empty, so "", "B" gives "B", while "A", "", "C" gives "A;;C".
              foreach (var perso in persoValores)
              {
                valor += !string.IsNullOrEmpty(valor) ? ";" + perso.valor : perso.valor;
              }
            }
          }
          // Add cannot meet a duplicate here because the keys come from a single dictionary.
          retorno.Add(idCampo, valor);
        }

        return retorno;
      }
      /// <summary>
      /// Rebuilds the cache for these arguments and records its key. It registers a visualization
      /// entry for each perso field the panel does not yet have, using that field's orden and
      /// etiqueta, and returns each field's IdCampos with its etiqueta.
      /// </summary>
      private static Dictionary<IdCampos, string> ObtenerListaNombrePersoCampos(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo)
      {
        lock (_bloqueoPersoCampos)
        {
          // Clearing first keeps the previous key's fields from surviving a load that throws
          // before assigning the cache; the null then makes the next getter reload.
          _persoCampos = null;
          Dictionary<Visualizacion.IdCampos, string> persoCampos = new Dictionary<Visualizacion.IdCampos, string>();
          // The loop below reads _persoCampos.Keys, so this call must leave the cache assigned; if
          // it stays null, the loop throws NullReferenceException.
          CargarDiccionarioPersoCampos(instancia, numEmpresa, tipobd);
          // The key is recorded only after the load returns, so a load that throws leaves the old
          // key with a null cache, which the getters still treat as needing a reload.
          _clavePersoCampos = ClavePersoCampos(instancia, numEmpresa, tipobd);
          var camposActuales = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, false, tipo);
          foreach (var idCampo in _persoCampos.Keys)
          {
            // Any scans the existing rows once per perso field, so the cost grows with fields
            // times rows. An existing row for the idCampo is left as it is, even if its orden or
            // etiqueta differ.
            if (!camposActuales.Any(v => v.idCampo == idCampo)) ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idCampo, IdPaneles.formulariosClientes, false, _persoCampos[idCampo].orden, _persoCampos[idCampo].etiqueta, tipobd, tipo);
            persoCampos.Add(idCampo, _persoCampos[idCampo].etiqueta);
          }
          return persoCampos;
        }

      }
    }

  }
}
