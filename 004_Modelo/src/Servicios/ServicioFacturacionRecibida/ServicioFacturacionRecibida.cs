/*
 * Handles received invoices and expense records (contagastos), their lines, series counters,
 * payment forecasts (prevpain) and predefined expenses. Many methods are thin wrappers over a SQL
 * Server DAO that log a failure and rethrow it, usually as a generic Exception. The main flow is
 * ConstruirFacturaRecibida. It sets payment defaults on the header, stores it through crearGasto,
 * writes the manual counter and inserts one line per ICuenta. It then recalculates header totals
 * from the stored lines, writes payment forecasts from those totals and posts the accounting entry
 * through enviarADiario. Every call carries instancia and numEmpresa, which are passed down
 * unchanged to the DAO and to the other factory services.
 */
using Modelo.DAOs.FacturacionRecibidaDaoSqlServer;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Auxiliar.Excepciones;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Servicios.ServicioFacturacionRecibida
{
  /// <summary>
  /// Keeps no state between calls other than the DAO reference and reaches other services through
  /// the static factories. Call order matters inside ConstruirFacturaRecibida and
  /// eliminarContagastos, where each step reads what the previous one stored.
  /// </summary>
  public class ServicioFacturacionRecibida
  {
    /// <summary>
    /// Taken once from FactoriaDAOs when the service is built, whereas the series-counter methods
    /// read FactoriaDAOs.FacturacionRecibidaDAO again on every call.
    /// </summary>
    readonly FacturacionRecibidaDaoSqlServer facturacionRecibidaDao = FactoriaDAOs.FacturacionRecibidaDAO;


    /// <summary>
    /// Returns a bare entity with no defaults; defaults and calculated amounts are only filled in
    /// later by crearGasto.
    /// </summary>
    public contagastos InstanciarNuevoContagastos()
    {
      contagastos contagastos = new contagastos();

      return contagastos;
    }

    /// <summary>
    /// Validates the client, replaces nulls with defaults and, unless calcularCamposCalculados is
    /// false, computes IVA, IRPF and total from baseimp before inserting. The result is
    /// contagastos.id read after the DAO insert, and ConstruirFacturaRecibida relies on that id to
    /// link the lines. Pass false when importeiva, importeirpf and total were already set by the
    /// caller and must be kept.
    /// </summary>
    public int crearGasto(string instancia, int numEmpresa, contagastos contagastos, bool calcularCamposCalculados = true)
    {
      try
      {
        // Runs before any write, so a missing or invalid client aborts the creation without
        // touching the database.
        ValidarCliente(instancia, numEmpresa, contagastos);

        RellenarCamposDefecto(contagastos);

        if (calcularCamposCalculados)
          RellenarCamposCalculados(contagastos);

        facturacionRecibidaDao.crearContagastos(instancia, numEmpresa, contagastos);

        return contagastos.id;
      }
      catch (Exception ex)
      {
        LogManager.RecordError(ex.ToString());
        // Uses throw; so the caller receives the original exception type and stack trace, unlike
        // the wrappers below that throw a new generic Exception.
        throw;
      }
    }



    /// <summary>
    /// Saves the whole entity. recalcularTotalesContagastos and enviarADiario also save through
    /// here, so a failure in either surfaces as "Error al actualizar contagastos", with the
    /// original exception only in the log.
    /// </summary>
    public void actualizarContagastos(string instancia, int numEmpresa, contagastos contagastos)
    {
      try
      {
        facturacionRecibidaDao.actualizarContagastos(instancia, numEmpresa, contagastos);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al actualizar contagastos");
      }
    }

    /// <summary>
    /// Decides whether a gasto may be deleted and explains a refusal in mensajeError. The checks
    /// run in order: existence, then traspasado == 1, then attachments; the first failing check
    /// decides the result. A gasto that cannot be found returns true together with a non-empty
    /// message, so a non-empty message alone does not mean refusal.
    /// </summary>
    public  bool SePuedeEliminarContagasto( string instancia, int numEmpresa, int id, out string mensajeError)
    {
      contagastos contagastos = buscarContagastos(instancia, numEmpresa, id);

      if (contagastos == null)
      {
        mensajeError = "No se ha encontrado el gasto. Es posible que otro usuario lo haya eliminado";

        return true;
      }

      if (contagastos.traspasado == 1)
      {
        mensajeError = "No se puede eliminar el pedido porque ha sido traspasado";

        return false;
      }

      // Any attachment row blocks deletion; the rows come from ServicioAdjuntos, not from
      // obtenerNumAdjuntosContagastos.
      if (Factorias.Servicios.ServicioAdjuntos.GetTablaGastosimage(instancia, numEmpresa, id).Rows.Count > 0)
      {
        mensajeError = "No se puede eliminar el gasto porque tiene adjuntos asociados";

        return false;
      }

      // An empty message together with true means every check passed.
      mensajeError = "";

      return true;
    }

    /// <summary>
    /// Checks first, then deletes each line of the gasto one at a time, and removes the header only
    /// after every line delete returned without error. A refusal raises BorradoNoPermitidoException
    /// outside the try block, so it is not logged here.
    /// </summary>
    public void eliminarContagastos(string instancia, int numEmpresa, int id)
    {
      String mensajeError;

      if (SePuedeEliminarContagasto(instancia, numEmpresa, id, out mensajeError) == false)
        throw new BorradoNoPermitidoException(mensajeError);

      try
      {
        List<linecontagastos> listaLineas = buscarTodasLineasDeContagastos(instancia, numEmpresa, id);

        foreach (linecontagastos linecontagastos in listaLineas)
        {
          // Lines are deleted by their idlinea, not by the gasto id.
          eliminarLinecontagastos(instancia, numEmpresa, linecontagastos.idlinea);
        }

        facturacionRecibidaDao.eliminarContagastos(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage("Error al eliminar contagastos: " + ex.ToString(), LogManager.MessageType.ERROR);
        throw;
      }
    }

    /// <summary>
    /// Returns what the DAO returns for the id; SePuedeEliminarContagasto treats a null result as
    /// "not found".
    /// </summary>
    public contagastos buscarContagastos(string instancia, int numEmpresa, int id)
    {
      try
      {
        return facturacionRecibidaDao.buscarContagastos(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar contagastos");
      }
    }

    /// <summary>
    /// Returns all gastos of the company as a DataTable; on failure the original exception type and
    /// message survive only in the log.
    /// </summary>
    public DataTable obtenerContagastos(string instancia, int numEmpresa)
    {
      try
      {
        return facturacionRecibidaDao.obtenerContagastos(instancia, numEmpresa);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al obtener contagastos");
      }
    }

    /// <summary>
    /// Returns the DAO's attachment count for the gasto id; failures are reported with the same
    /// message as obtenerAdjuntosContagastos, so only the log tells them apart.
    /// </summary>
    public int obtenerNumAdjuntosContagastos(string instancia, int numEmpresa, int idContagastos)
    {
      try
      {
        return facturacionRecibidaDao.obtenerNumAdjuntosContagastos(instancia, numEmpresa, idContagastos);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al obtener adjuntos de contagastos");
      }

    }

    /// <summary>
    /// Only contagasto.id is read; a null contagasto fails inside the try and is reported as the
    /// generic attachments error.
    /// </summary>
    public DataTable obtenerAdjuntosContagastos(string instancia, int numEmpresa, contagastos contagasto)
    {
      try
      {
        return facturacionRecibidaDao.obtenerAdjuntosContagastos(instancia, numEmpresa, contagasto.id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al obtener adjuntos de contagastos");
      }

    }
    #region Obtener el contador de la serie

    /// <summary>
    /// Returns the counter for a class of document. When ContadoresAuto is 1, or null, which counts
    /// as 1, the value comes from the DAO's maxCodigo for that class. Otherwise it is the manual
    /// counter stored in the company config for OFICIAL, ALBARAN, PEDIDO or PRESUPUESTO, defaulting
    /// to 1 when unset. Example: ContadoresAuto 0 and INumFRPedido null give 1 for PEDIDO. Any
    /// other class throws.
    /// </summary>
    public int obtenerContadorContagastos(string instancia, int numEmpresa, ClaseCuenta tipo)
    {
      var config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

      if ((config.ContadoresAuto ?? 1) == 1)
      {
        return facturacionRecibidaDao.maxCodigo(instancia, numEmpresa, tipo);
      }
      else
      {
        switch (tipo)
        {
          case ClaseCuenta.OFICIAL: return config.INumFactComp ?? 1;
          case ClaseCuenta.ALBARAN: return config.INumFRAlbaran ?? 1;
          case ClaseCuenta.PEDIDO: return config.INumFRPedido ?? 1;
          case ClaseCuenta.PRESUPUESTO: return config.INumFRPresupuesto ?? 1;
          default: throw new Exception("Clase incorrecta");
        }
      }
    }
    #endregion


    /// <summary>
    /// Counterpart of obtenerContadorContagastos. In automatic mode nothing is stored, because the
    /// value there comes from maxCodigo. In manual mode the counter for the class is written into
    /// the config object and saved through ComunDAO. The class switch runs before the save, so an
    /// unknown class throws and leaves the stored configuration untouched.
    /// </summary>
    public void actualizarContadorFacturaRecibida(string instancia, int numEmpresa, ClaseCuenta tipo, int contador)
    {
      var config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
      if ((config.ContadoresAuto ?? 1) == 1)
      {
      }
      else
      {
        switch (tipo)
        {
          case ClaseCuenta.OFICIAL: config.INumFactComp = contador; break;
          case ClaseCuenta.ALBARAN: config.INumFRAlbaran = contador; break;
          case ClaseCuenta.PEDIDO: config.INumFRPedido = contador; break;
          case ClaseCuenta.PRESUPUESTO: config.INumFRPresupuesto = contador; break;
          default: throw new Exception("Clase incorrecta");
        }
        Factorias.FactoriaDAOs.ComunDAO.actualizarContadoresConfiguracionEmpresa(instancia, numEmpresa, config);
      }
    }


    #region Métodos Series

    /// <summary>
    /// Series-counter methods: each calls FactoriaDAOs.FacturacionRecibidaDAO, the same factory
    /// property the field was initialised from, and replaces any failure with a generic Exception
    /// after logging.
    /// </summary>
    public DataTable obtenerSeries(string instancia, int numEmpresa)
    {
      try
      {
        return FactoriaDAOs.FacturacionRecibidaDAO.obtenerSeries(instancia, numEmpresa);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al obtener los contadores de las series - contFacRSerie");
      }

    }


    /// <summary>
    /// Looks up one series-counter row by its id.
    /// </summary>
    public ContFRecSerie buscarContOporSerie(string instancia, int numEmpresa, int id)
    {
      try
      {
        return FactoriaDAOs.FacturacionRecibidaDAO.buscarContSerie(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar ContFRecSerie");
      }

    }

    /// <summary>
    /// Returns the stored counter for a series name; ExisteContadorSegunSerie reads a result of -1
    /// as "series not present".
    /// </summary>
    public int obtenerContadorSegunSerie( string instancia, int numEmpresa, string serie)
    {
      try
      {
        return FactoriaDAOs.FacturacionRecibidaDAO.obtenerContadorSegunSerie( instancia, numEmpresa, serie);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al obtener el contador de la serie - ContFRecSerie");
      }
    }

    /// <summary>
    /// id == -1 stands for a counter not yet saved. In that case the answer is true whenever
    /// obtenerContadorSegunSerie returns anything other than -1 for the series. Example: series
    /// with a stored counter of 5 and id -1 gives true. For any other id the check is delegated to
    /// the DAO together with that id.
    /// </summary>
    public bool ExisteContadorSegunSerie(string instancia, int numEmpresa, string serie, int id)
    {
      try
      {
        if (id == -1)
          return FactoriaDAOs.FacturacionRecibidaDAO.obtenerContadorSegunSerie(instancia, numEmpresa, serie) == -1 ? false : true;

        return FactoriaDAOs.FacturacionRecibidaDAO.ExisteContadorSegunSerie(instancia, numEmpresa, serie, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al obtener el contador de la serie - ContFRecSerie");
      }
    }

    /// <summary>
    /// Addresses the counter row by series name alone and sets it to contador.
    /// </summary>
    public void actualizarContadorSegunSerie(string instancia, int numEmpresa, string serie, int contador)
    {
      try
      {
        FactoriaDAOs.FacturacionRecibidaDAO.actualizarContadorSegunSerie(instancia, numEmpresa, serie, contador);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al actualizar el contador de la serie - ContFRecSerie");
      }
    }

    /// <summary>
    /// Addresses the row by id and also passes the series, whereas actualizarContadorSegunSerie
    /// uses only the series name.
    /// </summary>
    public void actualizarContadorSegunId(string instancia, int numEmpresa, int id, int contador, string serie)
    {
      try
      {
        FactoriaDAOs.FacturacionRecibidaDAO.actualizarContadorSegunId(instancia, numEmpresa, id, contador, serie);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al actualizar los contadores - ContFRecSerie");
      }
    }

    /// <summary>
    /// Saves the whole counter entity as given.
    /// </summary>
    public void actualizarContador(string instancia, int numEmpresa, ContFRecSerie contador)
    {
      try
      {
        FactoriaDAOs.FacturacionRecibidaDAO.actualizarContador(instancia, numEmpresa, contador);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al actualizar los contadores - ContFRecSerie");
      }
    }

    /// <summary>
    /// Deletes the counter row with the given id.
    /// </summary>
    public void eliminarContadorSeries(string instancia, int numEmpresa, int id)
    {
      try
      {
        FactoriaDAOs.FacturacionRecibidaDAO.eliminarContadorSeries(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al eliminar los contadores - ContFRecSerie");
      }
    }

    /// <summary>
    /// Creates a counter from a series name and starting value; returns nothing.
    /// </summary>
    public void crearContadorSeries(string instancia, int numEmpresa, string serie, int contador)
    {
      try
      {
        FactoriaDAOs.FacturacionRecibidaDAO.crearContadorSeries(instancia, numEmpresa, serie, contador);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al crear los contadores - ContFRecSerie");
      }
    }

    /// <summary>
    /// Overload taking a whole entity; it returns the DAO's result, which the string and int
    /// overload does not.
    /// </summary>
    public int crearContadorSeries(string instancia, int numEmpresa, ContFRecSerie cont)
    {
      try
      {
        return FactoriaDAOs.FacturacionRecibidaDAO.crearContadorSeries(instancia, numEmpresa, cont);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw new Exception("Error al crear los contadores - ContFRecSerie");
      }
    }
    #endregion

    /// <summary>
    /// Rebuilds the header amounts from the lines stored in the database, not from lines held in
    /// memory, so it must run after all lines have been inserted. Totals start at zero and add up
    /// each line's base, IVA, IRPF, line total and discount. tienelinea becomes 1 when lines exist
    /// and keeps its value otherwise. The result is saved through actualizarContagastos.
    /// </summary>
    private void recalcularTotalesContagastos(string instancia, int numEmpresa, contagastos contagastos)
    {
      List<linecontagastos> listaLineas = buscarTodasLineasDeContagastos(instancia, numEmpresa, contagastos.id);

      List<string> listaCtaiva = new List<string>();
      List<string> listaCtairpf = new List<string>();
      List<string> listaCtagasto = new List<string>();

      // The reset is needed because the header may already carry amounts from
      // RellenarCamposCalculados or an earlier recalculation; without it the line amounts would be
      // added on top of them.
      contagastos.baseimp = 0;
      contagastos.importeiva = 0;
      contagastos.importeirpf = 0;
      contagastos.total = 0;
      contagastos.totaldctoeuro = 0;

      foreach (linecontagastos linecontagastos in listaLineas)
      {
        // Blank accounts are skipped, so a line without IRPF does not count as a distinct IRPF
        // account.
        if (!string.IsNullOrEmpty(linecontagastos.ctaiva) && !listaCtaiva.Contains(linecontagastos.ctaiva))
          listaCtaiva.Add(linecontagastos.ctaiva);

        if (!string.IsNullOrEmpty(linecontagastos.ctairpf) && !listaCtairpf.Contains(linecontagastos.ctairpf))
          listaCtairpf.Add(linecontagastos.ctairpf);

        if (!string.IsNullOrEmpty(linecontagastos.ctagasto) && !listaCtagasto.Contains(linecontagastos.ctagasto))
          listaCtagasto.Add(linecontagastos.ctagasto);

        contagastos.baseimp = contagastos.baseimp + linecontagastos.baseimponible;
        contagastos.importeiva = contagastos.importeiva + linecontagastos.totalivaeuro;
        contagastos.importeirpf = contagastos.importeirpf + linecontagastos.totalirpfeuro;
        contagastos.total = contagastos.total + linecontagastos.totallineaeuro;
        contagastos.totaldctoeuro = contagastos.totaldctoeuro + linecontagastos.totaldctoeuro;
      }

      if (listaLineas.Count > 0)
        contagastos.tienelinea = 1;

      // A flag is 1 only when more than one distinct account appears. Example: two lines sharing
      // one IVA account give masdeuniva 0; a third line with another IVA account makes it 1.
      contagastos.masdeuniva = listaCtaiva.Count > 1 ? (short)1 : (short)0;
      contagastos.masdeunirpf = listaCtairpf.Count > 1 ? (short)1 : (short)0;
      contagastos.masdeungasto = listaCtagasto.Count > 1 ? (short)1 : (short)0;

      actualizarContagastos(instancia, numEmpresa, contagastos);
    }

    /// <summary>
    /// icodOpor goes straight to the DAO; the service adds only logging and the generic error
    /// message.
    /// </summary>
    public bool esPedidoFacturado(string instancia, int numEmpresa, int icodOpor)
    {
      try
      {
        return facturacionRecibidaDao.esPedidoFacturado(instancia, numEmpresa, icodOpor);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al comprobar si la compra está facturada");
      }
    }

    /// <summary>
    /// Builds and stores a complete received invoice from a header and a list of ICuenta lines. It
    /// returns the new id, or -1 with error set when the journal posting is refused. Only PEDIDO,
    /// OFICIAL and ALBARAN are accepted. Steps run in a fixed order: header insert, which yields
    /// the id the lines need; counter; line inserts; totals recalculated from the stored lines;
    /// forecasts built from those totals; journal entry. A -1 result does not undo the earlier
    /// steps.
    /// </summary>
    public int ConstruirFacturaRecibida(string instancia, int numEmpresa, config configuracion,
      contagastos recibida, List<ICuenta> cuentas, out string error)
    {
      if (recibida.ClaseCuenta != ClaseCuenta.PEDIDO
        && recibida.ClaseCuenta != ClaseCuenta.OFICIAL
        && recibida.ClaseCuenta != ClaseCuenta.ALBARAN)
        throw new InvalidOperationException("Clase incorrecta");

      // These flags steer enviarADiario: the final credit goes to the creditor account and IVA is
      // grouped and posted. IRPF accounts are checked only when the header has a non-blank
      // ctairpf.
      recibida.UsarCtaAcreedor = 1;
      recibida.UsarFactura = 1;
      recibida.UsarIrpf = (string.IsNullOrEmpty(recibida.ctairpf?.Trim()) ? (short)0 : (short)1);
      
      // Sets a single payment starting today with fixed-date terms, so GenerarPrevisiones creates
      // one forecast for the whole total when the class is OFICIAL. fecharestopagos is only read
      // for a second installment, which numpagos = 1 never reaches.
      recibida.numpagos = 1;
      recibida.fechainipagos = DateTime.Today;
      recibida.fecharestopagos = new DateTime(1899, 12, 30);
      recibida.conceptopagos = "Pago Factura";
      recibida.usarplazosfechafija = 1;
      recibida.frapagada = 0;
      recibida.icodEmisor = -1;
      // Runs validation, defaults and the header amount calculation; those amounts are replaced
      // later by recalcularTotalesContagastos. crearGasto returns recibida.id itself, so its
      // result is not kept.
      crearGasto(instancia, numEmpresa, recibida);
      
      //Actualizar Contador de Factura
      actualizarContadorFacturaRecibida(instancia, numEmpresa, ClaseCuenta.PEDIDO, int.Parse(recibida.numfactura) + 1);
      
      // Line numbers start at 1 and follow the order of cuentas. Just before this loop, numfactura
      // + 1 is stored as the PEDIDO counter whatever the header's class. int.Parse throws there if
      // numfactura is not an integer, after the header is already inserted.
      int frLinea = 1;
      foreach (ICuenta linea in cuentas)
      {
        // The account type decides further down whether the line gets stock fields as an article.
        TipoCuenta tc = Factorias.Servicios.ServicioFacturacion.getTipoCuenta(linea, false);

        // Header values are copied onto each line, together with the ICuenta's accounts, rates,
        // units and unit price; the amount fields are filled after the calculation below.
        linecontagastos linecontagastos = new linecontagastos
        {
          id = recibida.id,
          numero = frLinea++,
          fecha = recibida.fecha,
          numfactura = recibida.numfactura,
          codsubusu = recibida.codsubusu,
          ejercicio = recibida.ejercicio,
          tipofact = recibida.tipofact,
          dcto = recibida.dcto,
          concepto = linea.sdescripcion,
          ctagasto = linea.CtaServArt,
          ctaiva = linea.ctaiva,
          ctairpf = linea.ctairpf,
          dctolinea = linea.dctolinea,
          poriva = (double?)linea.poriva,
          porrecargo = (double?)linea.porrecargo,
          porirpf = (double?)linea.irpf,

          unidades = linea.unidades,
          preciounitario = (double?)linea.fpreciounitario,

          generamovstock = 0,
          facturar = linea.facturar,
          uddisp = 1,
          iprorrata = 0
        };
        // The base is derived backwards from the line's TotalEuro. The tax rate used is poriva,
        // falling back to porrecargo and then 0; the IRPF rate and both the header and line
        // discounts are also passed. IVA and IRPF are then rounded to euros from that base, and
        // AjustarBaseImpPorTotales recomputes the base from TotalEuro and the rounded IVA, IRPF
        // and discount.
        var baseImponible = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(linea.TotalEuro, linea.poriva ?? linea.porrecargo ?? 0, linea.irpf ?? 0, recibida.dcto ?? 0, linea.dctolinea ?? 0);
        var totalIva = Conversores.Contabilidad.redondearEuros(baseImponible * (linea.poriva ?? linea.porrecargo ?? 0) / 100);
        // A null linea.irpf makes the product null, and the ?? turns it into 0.
        var totalIrpf = Conversores.Contabilidad.redondearEuros((baseImponible * linea.irpf / 100) ?? 0);
        var totalDcto = Conversores.Contabilidad.redondearEuros(linea.TotalDctoEuro);
        baseImponible = Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(linea.TotalEuro, totalIva, totalIrpf, totalDcto);

        linecontagastos.baseimponible = (double)baseImponible;
        linecontagastos.totalivaeuro = (double)totalIva;
        linecontagastos.totalirpfeuro = (double)totalIrpf;
        linecontagastos.totaldctoeuro = totalDcto;
        // The line total is rebuilt from the adjusted base and the rounded amounts. Example: base
        // 100, IVA 21, IRPF 15 and discount 0 give 106.
        linecontagastos.totallineaeuro = (double)(baseImponible + totalIva - totalIrpf - totalDcto);

        // Article lines take article and warehouse from the ICuenta, with no lot or expiry date
        // and tipo "ARTICULO"; every other account type is stored by its enum name.
        if (tc == TipoCuenta.ARTICULOS)
        {
          linecontagastos.idarticulo = linea.idartstock;

          linecontagastos.idalmacen = linea.idalmacen;
          linecontagastos.fechacaducidad = null;
          linecontagastos.lote = null;
          linecontagastos.tipo = "ARTICULO";
        }
        else
          linecontagastos.tipo = tc.ToString();

        //Insertar Linecontagasto
        crearLinecontagastos( instancia, numEmpresa, linecontagastos);
      }

      //Actualizo totales
      recalcularTotalesContagastos(instancia, numEmpresa, recibida);
      // Must follow the recalculation, because the forecasts split recibida.total, which is only
      // final at this point.
      GenerarPrevisiones(instancia, numEmpresa, recibida);
      // enviarADiario sets error on every return path and may also throw InvalidOperationException
      // for prorrata or missing lines, which propagates from here.
      if (enviarADiario(instancia, numEmpresa,configuracion, recibida, out error))
        return recibida.id;
      return -1;
    }

    /// <summary>
    /// Posts the invoice as one journal entry after checking that it should and can be posted.
    /// Documents that are not OFICIAL, or companies with bGenAsientosAuto 0, return true without
    /// posting. Otherwise the fiscal year and header accounts are checked and the lines are grouped
    /// per expense, IVA and IRPF account. The entry is written as debits for expenses and IVA,
    /// credits for IRPF and one final credit for the net total.
    /// </summary>
    private bool enviarADiario(string instancia, int numEmpresa, config configuracion,
      contagastos recibida, out string error)
    {
      ejercici ejercicio;
      #region Comprobaciones
      if (recibida.ClaseCuenta != ClaseCuenta.OFICIAL || configuracion.bGenAsientosAuto == 0)
      {
        error = "";
        return true;
      }

      // diario "S" marks an invoice already posted; the check keeps a second call from writing
      // another entry.
      if (recibida.diario == "S")
      {
        error = "No se puede generar el asiento del gasto porque ya existe en el diario del Ejercicio " + recibida.ejercicio;
        return false;
      }

      // Any non-empty error from ComprobarEjercicio stops the posting and is passed back
      // unchanged; the returned ejercicio is used for the prorrata check below.
      ejercicio = Factorias.Servicios.ServicioFacturacion.ComprobarEjercicio(instancia, numEmpresa, recibida.fecha, out error);
      if (!string.IsNullOrEmpty(error))
        return false;
      // The account checks use the header's accounts and recibida.ejercicio; the accounts carried
      // on individual lines are not checked here.
      if (!Modelo.Factorias.Servicios.ServicioContabilidad.ExisteCuentaContable(instancia, numEmpresa, recibida.ctagasto, recibida.ejercicio))
      {
        error = "La cuenta del gasto no existe en el plan de cuentas. Necesitas darla de alta o configurar otra cuenta.";
        return false;
      }

      // Only the account that will receive the final credit is required: the creditor account when
      // UsarCtaAcreedor is 1, caja/banco otherwise.
      if (recibida.UsarCtaAcreedor == 1)
      {
        if (!Modelo.Factorias.Servicios.ServicioContabilidad.ExisteCuentaContable(instancia, numEmpresa, recibida.ctaacreedor, recibida.ejercicio))
        {
          error = "La cuenta de acreedor no existe en el plan de cuentas. Necesitas darla de alta o configurar otra cuenta.";
          return false;
        }
      }
      else
      {
        if (!Modelo.Factorias.Servicios.ServicioContabilidad.ExisteCuentaContable(instancia, numEmpresa, recibida.ctacajabanco, recibida.ejercicio))
        {
          error = "La cuenta de Caja/Banco no existe en el plan de cuentas. Necesitas darla de alta o configurar otra cuenta.";
          return false;
        }
      }

      if (recibida.UsarFactura == 1 && !Modelo.Factorias.Servicios.ServicioContabilidad.ExisteCuentaContable(instancia, numEmpresa, recibida.ctaiva, recibida.ejercicio))
      {
        error = "La cuenta de IVA no existe en el plan de cuentas. Necesitas darla de alta o configurar otra cuenta.";
        return false;
      }

      if (recibida.UsarIrpf == 1 && !Modelo.Factorias.Servicios.ServicioContabilidad.ExisteCuentaContable(instancia, numEmpresa, recibida.ctairpf, recibida.ejercicio))
      {
        error = "La cuenta de IRPF no existe en el plan de cuentas. Necesitas darla de alta o configurar otra cuenta.";
        return false;
      }

      // With prorrata active in the fiscal year, lines with prorrata reported by the DAO stop the
      // posting with an exception instead of an error message.
      if (recibida.UsarFactura == 1 && ejercicio.iprorrata == 1
        && facturacionRecibidaDao.existenLineasConProrrata(instancia, numEmpresa, recibida.id))
      {
        throw new InvalidOperationException("No atiendo facturas con distintos porcentajes de prorrata por el momento");
      }
      #endregion Comprobaciones
      // Lines are read back from the database, so they must already be inserted; an empty list
      // throws instead of posting an entry with only the final credit.
      List<linecontagastos> lineas = buscarTodasLineasDeContagastos(instancia, numEmpresa, recibida.id);
      if (lineas.Count == 0)
      {
        throw new InvalidOperationException("No se ha introducido ninguna línea de gasto");
      }
      #region Generar asiento
      // Accumulators keyed by account code. For expenses they hold the summed base and summed
      // discount. For IVA and IRPF they hold the summed discounted base, summed tax, rate and
      // expense account. The rate and expense account are overwritten by each line with that key,
      // so the last such line's values are kept.
      var diarioGastos = new Dictionary<string, Tuple<double, double>>();
      var diarioIvas = new Dictionary<string, Tuple<double, double, double, string>>();
      var diarioIrpfs = new Dictionary<string, Tuple<double, double, double, string>>();
      foreach (var linea in lineas)
      {
        #region Calculos
        double totaldcto = 0;
        double totaldesglosado = 0;
        // The line discount applies first, then the header discount on what remains. Example: base
        // 200, dctolinea 10 and dcto 5 give totaldcto 20, totaldesglosado 20 + 180 × 5% = 29 and
        // importedesglosado 171. When neither discount is positive, the base passes through
        // unchanged and totaldesglosado stays 0.
        double importebase = linea.baseimponible ?? 0;
        double importedesglosado = importebase;
        if (linea.dcto > 0 || linea.dctolinea > 0)
        {
          totaldcto = importedesglosado * Convert.ToDouble(linea.dctolinea) / 100;
          totaldesglosado = totaldcto + (importedesglosado - totaldcto) * Convert.ToDouble(linea.dcto) / 100;
          importedesglosado = importedesglosado - totaldesglosado;
        }
        // IVA here uses only poriva, with porrecargo not added. Unrounded amounts are summed and
        // rounded once per account; the example above at 21% gives ivadesglosado 35.91.
        var ivadesglosado = importedesglosado * (linea.poriva ?? 0) / 100;
        var irpfdesglosado = importedesglosado * (linea.porirpf ?? 0) / 100;
        #endregion Calculos
        #region Cuentas Gastos
        // ctagasto must be non-null on every line, because Dictionary keys cannot be null.
        if (diarioGastos.ContainsKey(linea.ctagasto))
          diarioGastos[linea.ctagasto] = new Tuple<double, double>(
            diarioGastos[linea.ctagasto].Item1 + importebase,
            diarioGastos[linea.ctagasto].Item2 + totaldesglosado);
        else
          diarioGastos[linea.ctagasto] = new Tuple<double, double>(importebase, totaldesglosado);
        #endregion Cuentas Gastos
        #region Cuentas IVA
        // IVA is grouped only when the header uses invoices and the line has a non-blank IVA
        // account. Keys are the untrimmed account, so codes differing only in surrounding spaces
        // form separate groups.
        if (recibida.UsarFactura == 1 && !string.IsNullOrEmpty(linea.ctaiva?.Trim()))
        {
          if (diarioIvas.ContainsKey(linea.ctaiva))
            diarioIvas[linea.ctaiva] = new Tuple<double, double, double, string>(
              diarioIvas[linea.ctaiva].Item1 + importedesglosado,
              diarioIvas[linea.ctaiva].Item2 + ivadesglosado,
              linea.poriva ?? 0,
              linea.ctagasto);
          else
            diarioIvas[linea.ctaiva] = new Tuple<double, double, double, string>(
              importedesglosado, ivadesglosado, linea.poriva ?? 0, linea.ctagasto);
        }
        #endregion
        #region Cuentas IRPF
        // IRPF grouping does not depend on UsarIrpf; any line with a non-blank ctairpf produces an
        // IRPF credit.
        if (!string.IsNullOrEmpty(linea.ctairpf?.Trim()))
        {
          if (diarioIrpfs.ContainsKey(linea.ctairpf))
            diarioIrpfs[linea.ctairpf] = new Tuple<double, double, double, string>(
              diarioIrpfs[linea.ctairpf].Item1 + importedesglosado,
              diarioIrpfs[linea.ctairpf].Item2 + irpfdesglosado,
              linea.porirpf ?? 0,
              linea.ctagasto);
          else
            diarioIrpfs[linea.ctairpf] = new Tuple<double, double, double, string>(
              importedesglosado, irpfdesglosado, linea.porirpf ?? 0, linea.ctagasto);
        }
        #endregion Cuentas IRPF
      } // Fin foreach
      //Preparar el inicio del Diario
      var asientoYLinea = Factorias.Servicios.ServicioContabilidad.obtenerProximoNumeroAsiento(instancia, numEmpresa, recibida.ejercicio);
      // All entry lines share the first asiento and asiver of asientoYLinea. They are numbered
      // from 0 upward in the order expenses, IVA, IRPF, final credit.
      int linenum = 0;
      #region Diario -> Cargo gastos
      // One debit per expense account for base minus discounts, with the creditor account as
      // counterpart; in the earlier example 200 - 29 = 171. numfactura and serie are set only when
      // UsarFactura is 1, and Convert.ToInt32 throws if numfactura is not numeric.
      foreach (var gasto in diarioGastos.Keys)
      {
        var diario = inicializarDiario(instancia, numEmpresa, recibida, asientoYLinea, linenum++);
        diario.contrapartida = recibida.ctaacreedor;
        if (recibida.UsarFactura == 1)
        {
          diario.numfactura = Convert.ToInt32(recibida.numfactura);
          diario.serie = recibida.serie;
        }
        diario.tipo = "D";
        diario.cuentadebe = gasto;
        diario.importeeuro = Contabilidad.redondearEuros(diarioGastos[gasto].Item1 - diarioGastos[gasto].Item2);
        // importe is derived from the already rounded euro amount through pasarEurosAPesetas; the
        // same pattern repeats for every entry line.
        diario.importe = Generales.pasarEurosAPesetas(Convert.ToDecimal(diario.importeeuro));
        Factorias.Servicios.ServicioContabilidad.creardiario(instancia, numEmpresa, diario, recibida.ejercicio);
      }
      #endregion
      #region Diario -> Cargo IVAs
      // One debit per IVA account with tipofact "C", the summed discounted base as baseimp and the
      // rounded tax as amount. ctahonorario holds the expense account of the last line grouped
      // under that IVA account.
      foreach (var iva in diarioIvas.Keys)
      {
        var diario = inicializarDiario(instancia, numEmpresa, recibida, asientoYLinea, linenum++);
        diario.contrapartida = recibida.ctaacreedor;
        diario.numfactura = Convert.ToInt32(recibida.numfactura);
        diario.serie = recibida.serie;
        diario.tipoBs = recibida.tipoBs;
        diario.tipo = "D";
        diario.tipofact = "C";
        diario.cuentadebe = iva;
        diario.baseimp = Convert.ToDecimal(diarioIvas[iva].Item1);
        diario.importeeuro = Contabilidad.redondearEuros(diarioIvas[iva].Item2);
        diario.importe = Generales.pasarEurosAPesetas(Convert.ToDecimal(diario.importeeuro));
        diario.ctahonorario = diarioIvas[iva].Item4;
        // When the account's data reports a surcharge above zero, both rates come from the
        // account, index 0 as tax and index 1 as surcharge. Otherwise the rate kept in the group
        // is used and the surcharge is 0.
        var IvaYRecargo = Factorias.Servicios.ServicioContabilidad.ObtenerDatosIvaYRecargo(instancia, numEmpresa, iva, recibida.ejercicio);
        if (IvaYRecargo[1] > 0) // Si tiene recargo
        {
          diario.porimpuesto = IvaYRecargo[0];
          diario.porrecargo = IvaYRecargo[1];
        }
        else
        {
          diario.porimpuesto = Convert.ToDecimal(diarioIvas[iva].Item3);
          diario.porrecargo = 0;
        }
        Factorias.Servicios.ServicioContabilidad.creardiario(instancia, numEmpresa, diario, recibida.ejercicio);
      }
      #endregion
      #region Diario -> Abono IRPFs
      // One credit per IRPF account for the summed withholding, with the rate and expense account
      // of the last line in the group; unlike the IVA lines, tipoBs and tipofact are not set.
      foreach (var irpf in diarioIrpfs.Keys)
      {
        var diario = inicializarDiario(instancia, numEmpresa, recibida, asientoYLinea, linenum++);
        diario.contrapartida = recibida.ctaacreedor;
        diario.numfactura = Convert.ToInt32(recibida.numfactura);
        diario.serie = recibida.serie;
        diario.tipo = "H";
        diario.porrecargo = 0;
        diario.cuentahaber = irpf;
        diario.baseimp = Convert.ToDecimal(diarioIrpfs[irpf].Item1);
        diario.importeeuro = Contabilidad.redondearEuros(diarioIrpfs[irpf].Item2);
        diario.importe = Generales.pasarEurosAPesetas(Convert.ToDecimal(diario.importeeuro));
        diario.porimpuesto = Convert.ToDecimal(diarioIrpfs[irpf].Item3);
        diario.ctahonorario = diarioIrpfs[irpf].Item4;
        Factorias.Servicios.ServicioContabilidad.creardiario(instancia, numEmpresa, diario, recibida.ejercicio);
      }
      #endregion
      #region Diario -> Abono final (acreedor o caja/banco)
      // The closing credit uses the header totals from recalcularTotalesContagastos rather than
      // the per-account sums above: baseimp + importeiva - totaldctoeuro - importeirpf. Example:
      // 200 + 35.91 - 29 - 0 = 206.91.
      var diarioAcreedor = inicializarDiario(instancia, numEmpresa, recibida, asientoYLinea, linenum++);
      if (recibida.UsarCtaAcreedor == 1)
        diarioAcreedor.cuentahaber = recibida.ctaacreedor;
      else
        diarioAcreedor.cuentahaber = recibida.ctacajabanco;
      diarioAcreedor.tipo = "H";
      diarioAcreedor.importeeuro = Contabilidad.redondearEuros(Convert.ToDecimal(recibida.baseimp) + Convert.ToDecimal(recibida.importeiva) - recibida.totaldctoeuro - Convert.ToDecimal(recibida.importeirpf));
      diarioAcreedor.importe = Generales.pasarEurosAPesetas(Convert.ToDecimal(diarioAcreedor.importeeuro));
      Factorias.Servicios.ServicioContabilidad.creardiario(instancia, numEmpresa, diarioAcreedor, recibida.ejercicio);
      #endregion Diario -> Abono final (acreedor o caja/banco)
      // Set only after every entry line has been written; asiento stores the entry number shared
      // by those lines.
      recibida.diario = "S";
      recibida.asiento = asientoYLinea[0].Item1;
      actualizarContagastos(instancia, numEmpresa, recibida);
      #endregion
      error = "";
      return true;
    }

    /// <summary>
    /// Builds an entry line with the shared entry number from the first tuple (asiento, asiver),
    /// the given line number and header data, with a null codsubusu stored as 0. Callers then add
    /// accounts, type and amounts.
    /// </summary>
    private diario inicializarDiario(string instancia, int numEmpresa, contagastos recibida, List<Tuple<int, int>> numasiento, int linea)
    {
      return new diario
      {
        asiento = numasiento[0].Item1,
        asiver = numasiento[0].Item2,
        linea = linea,
        fecha = recibida.fecha,
        ccaja = recibida.ccaja,
        comentario = recibida.concepto,
        codsubusu = recibida.codsubusu ?? 0,
        documento = recibida.documento,
        icodemisor = recibida.icodEmisor
      };
    }

    /// <summary>
    /// Genera las previsiones de pago de la factura recibida según sus plazos
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="recibida"></param>
    public void GenerarPrevisiones(string instancia, int numEmpresa, contagastos recibida)
    {
      #region Crear Pagos
      // Only OFICIAL documents get forecasts, and only when numpagos > 0 and usarplazosfechafija
      // is 1; in every other case nothing is created.
      if (recibida.ClaseCuenta != ClaseCuenta.OFICIAL)
        return;

      if (recibida.numpagos > 0 && recibida.usarplazosfechafija == 1)
      {
        double cuotaGasto, vtoGasto;
        DateTime fDesde;

        // Each installment is total / numpagos. The first falls on fechainipagos, the second on
        // fecharestopagos and each later one a month after the previous. total and fechainipagos
        // must have values, and so must fecharestopagos when numpagos is 2 or more, since they are
        // cast from nullable types.
        cuotaGasto = (double)recibida.total / (double)recibida.numpagos;
        vtoGasto = 0;
        fDesde = (DateTime)recibida.fechainipagos;
        for (int i = 1; i <= recibida.numpagos; i++)
        {
          // By now fDesde has already moved one month past fechainipagos, so for the second
          // installment it is replaced, not advanced.
          if (i == 2)
            fDesde = (DateTime)recibida.fecharestopagos;

          // Every installment but the last adds to vtoGasto. The last gets total minus that sum,
          // absorbing the division remainder. Example: total 100 in 3 payments gives two
          // installments of about 33.33 and a last one of exactly what remains.
          if (i != recibida.numpagos)
          {
            crearPrevision(instancia, numEmpresa, recibida, fDesde, Convert.ToDecimal(cuotaGasto));
            vtoGasto = vtoGasto + cuotaGasto;
          }
          else
            crearPrevision(instancia, numEmpresa, recibida, fDesde, Convert.ToDecimal((recibida.total ?? 0) - vtoGasto));

          fDesde = fDesde.AddMonths(1);
        }
      }
      #endregion Crear Pagos
    }

    /// <summary>
    /// Método auxiliar que realiza los cálculos para cada uno de los estados de previsiones
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="recibida"></param>
    /// <param name="fechaPrevision"></param>
    private void crearPrevision(string instancia, int numEmpresa, contagastos recibida, DateTime fechaPrevision, decimal importe)
    {
      //Compras
      prevpain prevpain = new prevpain();
      // A type 0 forecast for the given date and amount, carrying the header's accounts, payment
      // concept and client data.
      prevpain.tipo = 0;
      prevpain.fecha = fechaPrevision;
      prevpain.fechagasing = recibida.fecha;
      prevpain.ctagasing = recibida.ctagasto;
      prevpain.ctaacrcli = recibida.ctaacreedor;
      prevpain.ctacajban = recibida.ctacajabanco;
      prevpain.concepto = recibida.conceptopagos;
      prevpain.total = importe;
      // Base, IVA and IRPF are derived back from the installment amount with the header rates,
      // where the IVA rate is porimpuesto + porrecargo and no discount applies. IVA and IRPF are
      // rounded before the base is adjusted, the same sequence used for lines in
      // ConstruirFacturaRecibida.
      decimal pr_totalIva = Convert.ToDecimal(recibida.porimpuesto) + Convert.ToDecimal(recibida.porrecargo);
      decimal baseImp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(importe, pr_totalIva, Convert.ToDecimal(recibida.porirpf), 0, 0);
      decimal pr_IvaAPagar = Conversores.Contabilidad.redondearEuros(baseImp * pr_totalIva / 100);
      decimal pr_IrpfAPagar = Conversores.Contabilidad.redondearEuros(baseImp * Convert.ToDecimal(recibida.porirpf) / 100);
      baseImp = Modelo.Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(importe, pr_IvaAPagar, pr_IrpfAPagar, 0);
      prevpain.baseimp = baseImp;
      prevpain.iva = (decimal)pr_IvaAPagar;
      prevpain.irpf = (decimal)pr_IrpfAPagar;
      prevpain.subusufact = prevpain.codsubusu = recibida.codsubusu ?? 0;
      prevpain.contabilizado = 0;
      int numFact;
      // A non-numeric numfactura stores 0 as inumfact instead of throwing; yearfact comes from the
      // invoice date.
      if (int.TryParse(recibida.numfactura, out numFact))
        prevpain.inumfact = numFact;
      else
        prevpain.inumfact = 0;
      prevpain.serie = recibida.serie;
      prevpain.yearfact = recibida.fecha.Year;
      prevpain.idgasto = recibida.id;
      prevpain.formapago = recibida.formapago;
      prevpain.nombrecli = recibida.nombre;
      prevpain.icodcli = recibida.icodcli;
      crearPrevpain(instancia, numEmpresa, prevpain);

    }

    /// <summary>
    /// Only PEDIDO has states, read from the estadoPedido combo values for "pedido"; every other
    /// class returns an empty list.
    /// </summary>
    public List<combovalores> obtenerEstados(string instancia, int numEmpresa, ClaseCuenta tipo)
    {
      string valor = null;
      switch (tipo)
      {
        case ClaseCuenta.PEDIDO: valor = "pedido"; break;
        default: return new List<combovalores>();
      }
      return Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, valor, "estadoPedido", true, "");
    }



    /// <summary>
    /// Valida si el cliente del contagasto existe y tiene un tipo válido
    /// </summary>
    /// <param name="contagasto"></param>
    /// <exception cref="EntidadNoEncontradaException"></exception>
    /// <exception cref="InvalidOperationException"></exception>
    private void ValidarCliente(string instancia, int numEmpresa, contagastos contagasto)
    {
      // icodcli must be set and at least 1, and the client must exist with tipobd 9; otherwise an
      // exception aborts crearGasto before anything is stored.
      if (contagasto.icodcli == null || contagasto.icodcli < 1)
        throw new InvalidOperationException("El contagasto no tiene icodcli.");

      clientes cliente;
      cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)contagasto.icodcli, false);

      if (cliente == null)
        throw new EntidadNoEncontradaException(typeof(clientes), cliente);

      if (cliente.tipobd != 9)
        throw new InvalidOperationException("El cliente del contagasto no es de un tipo válido.");
    }

    /// <summary>
    /// Rellena campos con valores predeterminados si son nulos
    /// </summary>
    /// <param name="recibida"></param>
    private void RellenarCamposDefecto(contagastos recibida)
    {
      // Only missing values are replaced: ccaja, dcto and idcentros become 0, and a null or empty
      // tipoBs becomes "C".
      recibida.ccaja = recibida.ccaja ?? 0;
      recibida.dcto = recibida.dcto ?? 0;
      recibida.idcentros = recibida.idcentros ?? 0;
      if (string.IsNullOrEmpty(recibida.tipoBs)) recibida.tipoBs = "C";
    }


    /// <summary>
    /// Rellena los campos de importes con los cálculos pertinentes y sustituye los nulos por 0
    /// </summary>
    /// <param name="contagastos"></param>
    private void RellenarCamposCalculados(contagastos contagastos)
    {
      // Nullable inputs are set to 0 first so the casts below cannot fail. Example: baseimp 100,
      // porimpuesto 21 and porirpf 15 give importeiva 21, importeirpf 15 and total 106, each
      // rounded to 2 decimals. porrecargo is defaulted but not included in the total.
      contagastos.baseimp = contagastos.baseimp ?? 0;
      contagastos.porimpuesto = contagastos.porimpuesto ?? 0;
      contagastos.porrecargo = contagastos.porrecargo ?? 0;
      contagastos.porirpf = contagastos.porirpf ?? 0;
      contagastos.importeiva = Math.Round((double)contagastos.baseimp * (double)contagastos.porimpuesto / 100, 2);
      contagastos.importeirpf = Math.Round((double)contagastos.baseimp * (double)contagastos.porirpf / 100, 2);
      contagastos.total = Math.Round((double)contagastos.baseimp + (double)contagastos.importeiva - (double)contagastos.importeirpf, 2);
    }



    // - LineCONTAGASTOS -------------------------------------------------------

    /// <summary>
    /// Crea un line contagastos en la base de datos recibida como parámetro
    /// </summary>
    public int crearLinecontagastos(string instancia, int numEmpresa, linecontagastos linecontagastos)
    {
      // Returns the DAO's result; ConstruirFacturaRecibida does not use it.
      try
      {
        return facturacionRecibidaDao.crearLinecontagastos(instancia, numEmpresa, linecontagastos);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al crear linecontagastos");
      }

    }

    /// <summary>
    /// Actualiza el registro de BBDD
    /// </summary>
    public void actualizarLinecontagastos(string instancia, int numEmpresa, linecontagastos linecontagastos)
    {
      try
      {
        facturacionRecibidaDao.actualizarLinecontagastos(instancia, numEmpresa, linecontagastos);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al actualizar linecontagastos");
      }
    }


    /// <summary>
    /// Elimina el registro de BBDD
    /// </summary>
    public void eliminarLinecontagastos(string instancia, int numEmpresa, int id)
    {
      try
      {
        // id is the line's own id; eliminarContagastos passes idlinea here.
        facturacionRecibidaDao.eliminarLinecontagastos(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al eliminar linecontagastos");
      }
    }

    public linecontagastos buscarLinecontagastos(string instancia, int numEmpresa, int id)
    {
      try
      {
        return facturacionRecibidaDao.buscarLinecontagastos(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar linecontagastos");
      }
    }

    /// <summary>
    /// Searches lines by idpeticion and returns them as a DataTable instead of entities.
    /// </summary>
    public DataTable buscarLineascontagastosidpeticion(string instancia, int numEmpresa, int idpeticion)
    {
      try
      {
        return facturacionRecibidaDao.buscarLineascontagastosidpeticion(instancia, numEmpresa, idpeticion);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar linecontagastos");
      }
    }

    /// <summary>
    /// Redefine la operación de búsqueda de todas las líneas
    /// de contagastos usando un único Id como parámetroy llama al metdo principal
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="id"></param>
    /// <returns>lista de entidades linecontagastos</returns>
    public List<linecontagastos> buscarTodasLineasDeContagastos(string instancia, int numEmpresa, int id)
    {
      // Wraps the single id in a list so both overloads go through the same DAO query.
      List<int> listaIds = new List<int>();
      listaIds.Add(id);

      return buscarTodasLineasDeContagastos(instancia, numEmpresa, listaIds);
    }

    /// <summary>
    /// Busca las líneas en BBDD por lista de id's de contagastos
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="listaIds"></param>
    /// <returns>lista de entidades linecontagastos</returns>
    public List<linecontagastos> buscarTodasLineasDeContagastos(string instancia, int numEmpresa, List<int> listaIds)
    {
      try
      {
        return facturacionRecibidaDao.buscarTodasLineasDeContagastos(instancia, numEmpresa, listaIds);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar linecontagastos");
      }
    }


    /// <summary>
    /// Redefine la operación de búsqueda de todas las líneas
    /// de contagastos usando un único Id como parámetroy llama al metdo principal
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="id"></param>
    /// <returns>lista de entidades linecontagastos</returns>
    public DataTable obtenerTodasLineasDeContagastos(string instancia, int numEmpresa, int id)
    {
      // Same single-id wrapping as buscarTodasLineasDeContagastos, but the result stays a
      // DataTable.
      List<int> listaIds = new List<int>();
      listaIds.Add(id);

      return obtenerTodasLineasDeContagastos(instancia, numEmpresa, listaIds);
    }

    /// <summary>
    /// Obtiene las líneas en BBDD por lista de id's de contagastos
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="listaIds"></param>
    /// <returns>lista de entidades linecontagastos</returns>
    public DataTable obtenerTodasLineasDeContagastos(string instancia, int numEmpresa, List<int> listaIds)
    {
      try
      {
        return facturacionRecibidaDao.obtenerTodasLineasDeContagastos(instancia, numEmpresa, listaIds);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar linecontagastos");
      }
    }


    public void MarcarLinecontagastosMarcarFacturar(string instancia, int numEmpresa, int id)
    {
      // Goes through the factory's service instance rather than this object, and the line must
      // exist. facturar flips from 1 to 0; any other value, null included, becomes 1, and the
      // whole line is saved.
      var oLinecontagastos = Factorias.Servicios.ServicioFacturacionRecibida.buscarLinecontagastos(instancia, numEmpresa, id);

      if (oLinecontagastos.facturar == 1)
      {
        oLinecontagastos.facturar = 0;
      }
      else
      {
        oLinecontagastos.facturar = 1;
      }

      actualizarLinecontagastos(instancia, numEmpresa, oLinecontagastos);

    }

    /// <summary>
    /// Returns true only when all of these hold: the list is non-empty, and its first line has
    /// trabajador, proveedor and emisor codes. Both trabajador and proveedor must be found by
    /// ClientesDAO, a contfactseries must exist for that pair, and every line must carry the same
    /// three codes as the first. Otherwise mensaje names the failing check; on success it stays
    /// null.
    /// </summary>
    public bool esListaLinecontagastosFacturable(string instancia, int numEmpresa, List<linecontagastos> listlinecontagastos, out string mensaje)
    {
      bool facturable = false;
      mensaje = null;

      if (listlinecontagastos != null)
      {
        if (listlinecontagastos.Count > 0)
        {
          var oLinecontagastos = listlinecontagastos.First<linecontagastos>();
          var icodtrabajador = oLinecontagastos.icodtrabajador;
          var icodproveedor = oLinecontagastos.icodproveedor;
          var icodEmisor = oLinecontagastos.icodEmisor;

          if(icodtrabajador != null && icodproveedor != null && icodEmisor != null)
          {
            // The first lookup uses icodtrabajador, and its failure is reported with the Emisor
            // message.
            var oRecepClientes = Modelo.Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, (int)icodtrabajador, true);

            if (oRecepClientes != null)
            {
              var oProveedor = Modelo.Factorias.FactoriaDAOs.ClientesDAO.Find(instancia, numEmpresa, (int)icodproveedor, true);

              if (oProveedor != null)
              {
                // buscar la configuración de Facturación
                var oContFactSerie = Modelo.Factorias.Servicios.ServicioFacturacion.buscarContfactseriesSegunTrabajadorProveedor(instancia, numEmpresa, (int)icodtrabajador, (int)icodproveedor);
                
                if (oContFactSerie != null)
                {
                  // si existe, comprobar que todas las peticiones de pedido son del mismo proveedor y ciente
                  foreach (var item in listlinecontagastos)
                  {
                    // The first line is compared with itself too, so a single-line list that
                    // passed the checks above is facturable. The loop stops at the first mismatch,
                    // which sets facturable back to false.
                    if (item.icodtrabajador == icodtrabajador && item.icodproveedor == icodproveedor && item.icodEmisor == icodEmisor)
                    {
                      facturable = true;
                    }
                    else
                    {
                      facturable = false;
                      mensaje = "Todas las peticiones deben tener el mismo Emisor, Proveedor y Receptor";
                      break;
                    }
                  }

                }
                else mensaje = "Es necesario configurar el contador para el Emisor asociado al Proveedor";
              }
              else mensaje = "No se localizar el Proveedor en las bases de datos";
            }
            else mensaje = "No se localizar el Emisor en las bases de datos";

          }
          else mensaje = "Para Facturar es necesario que emisor, proveedor y receptor";
        }
        else mensaje = "No hay Líneas de Gasto para Facturar";

      }
      else mensaje = "No hay Líneas de Gasto para Facturar";


      return facturable;
    }



    /// <summary>
    /// Changes a line's IRPF account and recomputes its amounts. The rate comes from
    /// obtenerTipoIrpf for the fiscal year ServicioComun returns for the current year.
    /// baseimponible itself is not changed, and only the line discount is applied.
    /// </summary>
    public void ActualizarIrpfLinecontagastos( string instancia, int numEmpresa, linecontagastos linecontagastos, string sctairpf, bool bactualizar)
    {
      int ejercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
      
      linecontagastos.ctairpf = sctairpf;

      DataRow oDataRow = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejercicio, sctairpf);
			
			// If no row is found, porirpf keeps its previous value; a found row with a null irpf
			// sets it to 0.
			if (oDataRow != null)
				linecontagastos.porirpf = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(oDataRow["irpf"]) ?? 0;        // Valor de la irpf  

      // Here irpf holds the base after the line discount. Example: base 100, dctolinea 10, poriva
      // 21 and porirpf 15 give dcto 10, irpf 90, totaliva 18.90, totalirpf 13.50 and totallinea
      // 95.40.
      var dcto = linecontagastos.baseimponible * Convert.ToDouble(linecontagastos.dctolinea ?? 0) / 100;
      var irpf =  linecontagastos.baseimponible - dcto;
      var totaliva = (irpf * (linecontagastos.poriva ?? 0)) / 100;
      var totalirpf = (irpf * (linecontagastos.porirpf ?? 0)) / 100;
      var totallinea = irpf + totaliva - totalirpf;

      linecontagastos.totaldctoeuro = Math.Round((decimal)(dcto ?? 0), 2);
      linecontagastos.totalivaeuro = Convert.ToDouble(Math.Round((decimal)(totaliva ?? 0), 2));
      linecontagastos.totalirpfeuro = Convert.ToDouble(Math.Round((decimal)(totalirpf ?? 0), 2));
      linecontagastos.totallineaeuro = Convert.ToDouble(Math.Round((decimal)(totallinea ?? 0), 2));

      // Saved only when bactualizar is true; otherwise the caller receives the modified entity and
      // has to save it.
      if (bactualizar)
        actualizarLinecontagastos(instancia, numEmpresa, linecontagastos);

    }

    #region Prevpain
    /// <summary>
    /// Crea un nuevo Prevpain en la BBDD
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="prevpain"></param>
    /// <returns>Id del nuevo registro insertado</returns>
    public int crearPrevpain(string instancia, int numEmpresa, prevpain prevpain)
    {
      try
      {
        // Returns the DAO's result for the inserted forecast; crearPrevision does not use it.
        return facturacionRecibidaDao.crearPrevpain(instancia, numEmpresa, prevpain);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al crear prevpain");
      }

    }

    /// <summary>
    /// Actualiza un Prevpain en la BBDD
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="prevpain"></param>
    public void actualizarPrevpain(string instancia, int numEmpresa, prevpain prevpain)
    {
      try
      {
        facturacionRecibidaDao.actualizarPrevpain(instancia, numEmpresa, prevpain);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al actualizar prevpain");
      }
    }


    /// <summary>
    /// Elimina un Prevpain identificado por su clave principal
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="tipo"></param>
    /// <param name="fecha"></param>
    public void eliminarPrevpain(string instancia, int numEmpresa, int tipo, DateTime fecha, int linea)
    {
      try
      {
        // A single forecast is addressed by tipo, fecha and linea together.
        facturacionRecibidaDao.eliminarPrevpain(instancia, numEmpresa, tipo, fecha, linea);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al eliminar prevpain");
      }
    }


    /// <summary>
    /// Elimina los Prevpain de un gasto
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="idgasto"></param>
    public void eliminarPrevpainGasto(string instancia, int numEmpresa, int idgasto)
    {
      try
      {
        // Removes the forecasts tied to idgasto, the value crearPrevision writes into
        // prevpain.idgasto.
        facturacionRecibidaDao.eliminarPrevpainGasto(instancia, numEmpresa, idgasto);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al eliminar prevpain");
      }
    }


    /// <summary>
    /// Busca un Prevpain de BBDD identificado por su clave principal
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="tipo"></param>
    /// <param name="fecha"></param>
    /// <returns>entidad prevpain</returns>
    public prevpain buscarPrevpain(string instancia, int numEmpresa, int tipo, DateTime fecha, int linea)
    {
      try
      {
        // Looks up the forecast by the same tipo, fecha and linea key used by eliminarPrevpain.
        return facturacionRecibidaDao.buscarPrevpain(instancia, numEmpresa, tipo, fecha, linea);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar prevpain");
      }

    }
    #endregion Prevpain

    #region Pagos

    /// <summary>
    /// Devuelve una tabla con los pagos de la comra
    /// </summary>
    /// <returns>entidad DataTable</returns>
    public DataTable CargarTablaPagos(string instancia, int numEmpresa, int idGasto)
    {
      try
      {
        // Unlike the wrappers that throw a plain Exception, this one keeps the original exception
        // as the InnerException.
        return facturacionRecibidaDao.CargarTablaPagos(instancia, numEmpresa, idGasto);
      }
      catch (Exception ex)
      {
        LogManager.RecordError(ex.ToString());
        throw new InvalidOperationException("Error al cargar la tabla de pagos", ex);
      }
    }
    #endregion Pagos

    #region gastospred

    /// <summary>
    /// Crea un gastospred en la BBDD
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="gastospred">Entidad gastospred</param>
    /// <returns>id del nuevo gasto predeterminado</returns>
    public int crearGastospred(string instancia, int numEmpresa, gastospred gastospred)
    {
      try
      {
        // Returns the DAO's result for the inserted predefined expense.
        return facturacionRecibidaDao.crearGastospred(instancia, numEmpresa, gastospred);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al crear gastospred");
      }

    }

    /// <summary>
    /// Actualiza un gastospred en la BBDD
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="gastospred">Entidad gastospred</param>
    public void actualizarGastospred(string instancia, int numEmpresa, gastospred gastospred)
    {
      try
      {
        facturacionRecibidaDao.actualizarGastospred(instancia, numEmpresa, gastospred);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al actualizar gastospred");
      }
    }


    /// <summary>
    /// Elimina un gasto predeterminado de la BBDD
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="id">Id del gasto predeterminado</param>
    public void eliminarGastospred(string instancia, int numEmpresa, int id)
    {
      try
      {
        facturacionRecibidaDao.eliminarGastospred(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al eliminar gastospred");
      }
    }

    public gastospred buscarGastospred(string instancia, int numEmpresa, int id)
    {
      try
      {
        return facturacionRecibidaDao.buscarGastospred(instancia, numEmpresa, id);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
        throw new Exception("Error al buscar gastospred");
      }

    }

    /// <summary>
    /// Devuelve un DataTable con la lista de gastos predeterminados
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <returns>DataTable</returns>
    public DataTable obtenerTodosGastospred(string instancia, int numEmpresa)
    {
      try
      {
        // Logs with the instance and rethrows the original exception unchanged.
        return facturacionRecibidaDao.obtenerGastospred(instancia, numEmpresa);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw;
      }

    }

    /// <summary>
    /// Devuelve una lista de strings con los distintos valores posibles del grupo de un gastopred
    /// </summary>
    /// <param name="instancia"></param>
    /// <returns>List<string></string></returns>
    public List<string> obtenerListaGruposGastospred(string instancia)
    {
      List<string> gruposDeGastopred = new List<string>();
      // Group names are the valor of each formgastospred combo entry, in the order returned and
      // with any duplicates kept.
      var combovalores = Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "formgastospred");
      foreach (combovalores c in combovalores)
      {
        gruposDeGastopred.Add(c.valor);
      }

      return gruposDeGastopred;
    }

    /// <summary>
    /// Devuelve el siguiente número de orden de un grupo determinado del combo de gastos predeterminados
    /// </summary>
    /// <param name="instancia"></param>
    /// <param name="numEmpresa"></param>
    /// <param name="indice"></param>
    /// <returns>int</returns>
    public int SiguienteOrdenGastospred(string instancia, int numEmpresa, int indice)
    {
      try
      {
        // indice selects the group whose next order number is asked for.
        return facturacionRecibidaDao.SiguienteOrdenGastospred(instancia, numEmpresa, indice);
      }
      catch (Exception ex)
      {
        LogManager.RecordError(ex.ToString());
        throw new Exception("Error al buscar el valor de orden.");
      }

    }
    #endregion gastospred

    #region Facturas analizader - facturarecibida a partir de 2011

    /// <summary>
    /// These three checks return the DAO's DataTables and, after logging with the instance, rethrow
    /// failures unchanged.
    /// </summary>
    public DataTable obtenerGastoSinCtaGastoFR(string instancia, int numEmpresa, int yearfact)
    {
      try
      {
        return facturacionRecibidaDao.obtenerGastoSinCtaGastoFR(instancia, numEmpresa, yearfact);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw;
      }
    }

    public DataTable obtenerGastoSinCtaIvaFR(string instancia, int numEmpresa, int yearfact)
    {
      try
      {
        return facturacionRecibidaDao.obtenerGastoSinCtaIvaFR(instancia, numEmpresa, yearfact);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw;
      }
    }

    /// <summary>
    /// Takes a fiscal year, while the two queries above take an invoice year.
    /// </summary>
    public DataTable obtenerFRNoCoincideCuotaIvaBaseImpConDiario(string instancia, int numEmpresa, int ejercicio)
    {
      try
      {
        return facturacionRecibidaDao.obtenerFRNoCoincideCuotaIvaBaseImpConDiario(instancia, numEmpresa, ejercicio);
      }
      catch (Exception ex)
      {
        LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
        throw;
      }
    }

    #endregion

  }
}
