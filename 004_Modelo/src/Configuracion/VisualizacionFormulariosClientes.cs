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
      /// The numeric values serve as keys for card fields, so changing one changes which field a
      /// stored setting refers to.
      /// </summary>
      public enum CamposFichaOportunidad
      {
        dfecha = 1100000, horaalta = 1100001, referencia = 1100002, oportunidad = 1100003, Campo7 = 1100004, tipo = 1100005, fuente = 1100006, Campo17 = 1100007,
        usuario = 1100008, Campo18 = 1100009, usuarioApoyo = 1100010, CampoFecha1 = 1100011, horapresupuesto = 1100012, fechaseguimiento = 1100013, horaseguimiento = 1100014, estado = 1100015,
        etapa = 1100016, fechacierre = 1100017, hora = 1100018, unidades = 1100019, dcto = 1100020, prevision = 1100021, importecierre = 1100022,
        codigo = 1100023, probabilidad = 1100024, poriva = 1100026, economico = 1100027, backcolor = 1100028, creadopor = 1100029,
        tiempo = 1100030, fechaproximaactu = 1100031, horaproximaactu = 1100032, numopor = 1100033, numtarea = 1100034, fechainiprev = 1100035, fechafinprev = 1100036,
        tiempoprev = 1100037, sumtiempotr = 110038, desviaciontiempo = 110039, tiempopendiente = 110040, ordenprioridad = 110041, porprogreso = 110042,
        puntos = 110044, serie = 110045, clase = 110046, sprint = 110047, icodcliRelacionado = 1100048, numpedido = 1100049, entradasRecobros = 1100050, salidasRecobros = 1100051, saldoRecobros = 1100052
      };


      /// <summary>
      /// Each key maps to the card fields it controls, in the order they appear on the card. The
      /// numbers after the type are the width and then the order position. economico is the only
      /// key that controls several fields: units, discount, expected amount, sale amount and VAT
      /// together.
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
      /// getters fill it only when it is null.
      /// </summary>
      private static Dictionary<Visualizacion.IdCampos, CampoFicha> _persoCampos;

      /// <summary>
      /// This returns display labels for standard, profile and user-defined customer form fields,
      /// keyed by IdCampos. Any user-defined field not yet present in the display settings is
      /// registered along the way.
      /// </summary>
      public static Dictionary<IdCampos, string> ObtenerListaNombreCamposFormulariosClientes(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        // Display options are prepared before the three field sources are gathered.
        OpcionesVisualizacionCamposFormulariosClientes();
        var camposFicha = VisualizacionFicha.obtenerListaNombreCampos(null, configuracion, instancia, numEmpresa, tipobd);
        var camposPerfil = ObtenerListaNombreCamposPerfil(instancia, numEmpresa, IdPaneles.formulariosClientes, tipo, tipobd);
        var persoCampos = ObtenerListaNombrePersoCampos(instancia, numEmpresa, tipobd, tipo);
        // Union compares whole key/label pairs, so one IdCampos with two different labels across
        // the three sources survives twice and ToDictionary throws ArgumentException. For pairs
        // that match exactly, the first one wins, with standard fields ahead of profile and
        // user-defined ones.
        return camposFicha.Union(camposPerfil).Union(persoCampos).ToDictionary(d => d.Key, d => d.Value);
      }

      /// <summary>
      /// This returns the full field configuration of the customer form, sorted by display order.
      /// </summary>
      public static Dictionary<Visualizacion.IdCampos, CampoFicha> CargarConfiguracionCamposFormulariosClientes(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        // Display options are prepared before any configuration is read, the same as in the
        // field-list method.
        OpcionesVisualizacionCamposFormulariosClientes();
        var campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, true, tipo);
        var configFicha = VisualizacionFicha.cargarConfiguracion(configuracion, instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, null, campos, tipo);
        // Display rows are read again after the standard configuration is loaded. Profile and
        // user-defined fields are therefore built from the rows as they stand at that point, not
        // from the earlier snapshot.
        campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, true, tipo);
        var configPerfil = VisualizacionAgenda.CargarConfiguracionPerfil(instancia, numEmpresa, campos);
        var configPersoCampos = CargarConfiguracionPersoCampos<IdCampos>(instancia, numEmpresa, tipobd, campos);
        // Standard keys are cast to IdCampos so the three sources can be merged. The result is
        // built in ascending orden order, and a key repeated with a different CampoFicha makes
        // ToDictionary throw.
        return configFicha.ToDictionary(d => (Visualizacion.IdCampos)d.Key, d => d.Value)
                    .Union(configPerfil).Union(configPersoCampos).OrderBy(d => d.Value.orden).ToDictionary(d => d.Key, d => d.Value);
      }


      public static Dictionary<IdCampos, string> ObtenerValoresPerfil(string instancia, int numEmpresa, clientes cliente)
      {
        return Visualizacion.ObtenerValoresPerfil<IdCampos>(instancia, numEmpresa, cliente);
      }

      public static Dictionary<Visualizacion.IdCampos, CampoFicha> ObtenerConfiguracionPersoCampos(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        // This relies on the full load leaving _persoCampos filled. If it is still null after that
        // call, the caller receives null.
        if (_persoCampos == null) CargarConfiguracionCamposFormulariosClientes(instancia, numEmpresa, tipobd, tipo, configuracion);
        return _persoCampos;
      }

      /// <summary>
      /// This returns one text value per user-defined field for the given customer code.
      /// </summary>
      public static Dictionary<Visualizacion.IdCampos, string> ObtenerValoresPersoCampos(string instancia, int numEmpresa, long codigo, ServicioClientes.tipoCliente tipobd, string tipo, config configuracion)
      {
        // This has the same reliance on the full load filling _persoCampos. If it does not, the
        // loop over _persoCampos.Keys throws NullReferenceException.
        if (_persoCampos == null) CargarConfiguracionCamposFormulariosClientes(instancia, numEmpresa, tipobd, tipo, configuracion);
        Dictionary<Visualizacion.IdCampos, string> retorno = new Dictionary<Visualizacion.IdCampos, string>();
        // All stored values for this customer code are fetched once, then filtered per field in
        // the loop.
        var valores = ServicioPerso.ObtenerPersoValores(instancia, numEmpresa, codigo);
        foreach (var idCampo in _persoCampos.Keys)
        {
          var campo = _persoCampos[idCampo];
          string valor = string.Empty;
          // The user-defined field's nombreCampo must hold its numeric id. A non-numeric name
          // makes int.Parse throw FormatException, and it is parsed again for every value checked.
          var persoValores = valores.Where(p => p.idCampo == int.Parse(campo.nombreCampo)).ToList();
          if (persoValores != null && persoValores.Count > 0)
          {            
            if (persoValores.Count == 1)
            {
              valor = persoValores[0].valor;
            }
            else
            {
              // Several stored values for one field are joined with ";", so values "A", "B" and
              // "C" give "A;B;C". The separator is added only once the text built so far is
              // non-empty.
              foreach (var perso in persoValores)
              {
                valor += !string.IsNullOrEmpty(valor) ? ";" + perso.valor : perso.valor;
              }
            }
          }
          // Every user-defined field gets an entry, even one with no stored value. In that case
          // the entry is an empty string, so callers can index by any key from _persoCampos.
          retorno.Add(idCampo, valor);
        }

        return retorno;
      }
      private static Dictionary<IdCampos, string> ObtenerListaNombrePersoCampos(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipobd, string tipo)
      {
        // The cache is cleared first so CargarDiccionarioPersoCampos rebuilds it for this call's
        // instancia, numEmpresa and tipobd. The previous company's fields are never reused here.
        _persoCampos = null;
        Dictionary<Visualizacion.IdCampos, string> persoCampos = new Dictionary<Visualizacion.IdCampos, string>();
        CargarDiccionarioPersoCampos(instancia, numEmpresa, tipobd);
        var camposActuales = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.formulariosClientes, tipobd, false, tipo);
        foreach (var idCampo in _persoCampos.Keys)
        {
          // A user-defined field with no display row yet is registered hidden (false), using its
          // own order and label. Later buscarVisualizacion calls then find it, and the insert runs
          // only once per field.
          if (!camposActuales.Any(v => v.idCampo == idCampo)) ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idCampo, IdPaneles.formulariosClientes, false, _persoCampos[idCampo].orden, _persoCampos[idCampo].etiqueta, tipobd, tipo);
          // The label is returned whether the field was just registered or already existed.
          persoCampos.Add(idCampo, _persoCampos[idCampo].etiqueta);
        }
        return persoCampos;

      }
    }

  }
}
