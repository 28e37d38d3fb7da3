/*
 * Manages saved export templates in a list view and exports the form's loaded data to Excel, XML
 * or a Word report. IniciarExportacion checks the selected columns and reloads the data from the
 * query manager when a needed schema column is missing. It keeps the current rows by turning their
 * keys into a row filter. It then gives the file path, columns and data to a ProgressForm with
 * form_DoWork attached. ExportarExcel opens the output stream, creates one writer for the chosen
 * format, fetches related and extra data once for the whole export, and passes everything to
 * CargarDatosExportacion. Row keys come from obtenerClaveDatosPrincipal, which the related-data
 * queries, the extra-data lookup and the key lists all share.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Auxiliar.DorneTec;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.GestorConsultasDao;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Controles.IxraLix;
using Modelo.Gestor.Informes;

#endregion

namespace Comun.Auxiliar
{
  using static Modelo.Factorias.Servicios;
  public partial class frmExcelplantillas : LorreVik
  {
    #region Metodos Auxiliares

    /// <summary>
    /// Realiza las consultas necesarias a las tablas relacionadas para leer los campos de esas tablas
    /// </summary>
    private DataTable obtenerDatosRelacionadosVariasTablas(List<ExcelExport.Columna> columnasExportacion, int numempresa1)
    {
      // For the Director table the whole table is read from the common connection, and none of the
      // company union logic below runs.
      if (tabla == Director)
      {
        string consultaDirector = "select *  from director";

        return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaDirector);
      }
      // Returns null when the current filtered view has no rows, so callers must handle a null
      // table as well as an empty one.
      if (datos.DefaultView.Count == 0)
      {
        return null;
      }

      // Query fragments for the two related tables are read here; an empty PrefijoTablaCampos
      // means fields are selected without any table alias.
      ExcelExport.ConsultaSqlDatos tablaDatosRelacionadosExpVar = InfoTablaRelacionada("expedien");
      ExcelExport.ConsultaSqlDatos tablaDatosRelacionadosClientesVar = InfoTablaRelacionada("clientes");
      string aliasTablaCamposExpedientes = string.IsNullOrEmpty(tablaDatosRelacionadosExpVar.PrefijoTablaCampos) ? "" : tablaDatosRelacionadosExpVar.PrefijoTablaCampos + ".";
      string aliasTablaCamposClientes = string.IsNullOrEmpty(tablaDatosRelacionadosClientesVar.PrefijoTablaCampos) ? "" : tablaDatosRelacionadosClientesVar.PrefijoTablaCampos + ".";

      //Relaciones de la tabla expedien
      var campoClaveExpedientes = !string.IsNullOrEmpty(tablaDatosRelacionadosExpVar.ExpresionClave)
        ? tablaDatosRelacionadosExpVar.ExpresionClave
        : this.ObtenerCampoclave(tablaDatosRelacionadosExpVar, tablaDatosRelacionadosExpVar.CampoClaveSinAliasTabla, tablaDatosRelacionadosExpVar.PrefijoTablaCampos);

      //Relaciones de la tabla clientes
      string campoClaveClientes = !string.IsNullOrEmpty(tablaDatosRelacionadosClientesVar.ExpresionClave)
        ? tablaDatosRelacionadosClientesVar.ExpresionClave
        : this.ObtenerCampoclave(tablaDatosRelacionadosClientesVar, tablaDatosRelacionadosClientesVar.CampoClaveSinAliasTabla, tablaDatosRelacionadosClientesVar.PrefijoTablaCampos);

      // Builds the SELECT list of the expedien half: each expedien column with its own prefix or
      // the table alias, plus the key expression aliased to its bare key name, or the literal 1
      // when no key is known.
      var camposResultado1 = columnasExportacion.Where(x => x.Tabla == "expedien")
        .Select(x => ((string.IsNullOrEmpty(x.prefijo) ? aliasTablaCamposExpedientes : x.prefijo + ".") + x.Campo))
        .Union(new[] { string.IsNullOrEmpty(campoClaveExpedientes) || string.IsNullOrEmpty(tablaDatosRelacionadosExpVar.CampoClaveSinAliasTabla) ? "1" : (campoClaveExpedientes + " as " + tablaDatosRelacionadosExpVar.CampoClaveSinAliasTabla) })
        .Distinct()
        .ToList();
      // The client columns are appended after the expedien ones under the fixed alias C, so the
      // expedien half returns expedien fields first and client fields last.
      var camposResultado2Aux = columnasExportacion.Where(x => x.Tabla == "clientes")
        .Select(x => "C." + x.Campo)
        .Union(new[] { "C." + tablaDatosRelacionadosClientesVar.CampoClaveSinAliasTabla })
        .Distinct()
        .ToList();
      camposResultado1.AddRange(camposResultado2Aux);
      string[] camposResultado = camposResultado1.ToArray();

      // Builds the SELECT list of the clientes half: the client columns plus the client key
      // aliased to its bare name, or 1 when there is no key.
      List<string> camposResultado2 = columnasExportacion.Where(x => x.Tabla == "clientes")
        .Select(x => (string.IsNullOrEmpty(x.prefijo) ? aliasTablaCamposClientes : x.prefijo + ".") + x.Campo)
        .Union(new[] { string.IsNullOrEmpty(campoClaveClientes) || string.IsNullOrEmpty(tablaDatosRelacionadosClientesVar.CampoClaveSinAliasTabla) ? "1" : (campoClaveClientes + " as " + tablaDatosRelacionadosClientesVar.CampoClaveSinAliasTabla) })
        .Distinct().ToList();
      // UNION ALL needs the same column count in both halves, so each expedien column is filled
      // with a typed empty value. For example, a Text column "nombre" becomes " '' as  nombre",
      // and the expedien key is filled with 0.
      var camposResultado2Aux2 = columnasExportacion.Where(x => x.Tabla == "expedien")
        .Select(x => this.TipoNeutro(x.Tipo) + " " + x.Campo)
        .Union(new[] { " 0" + " as " + tablaDatosRelacionadosExpVar.CampoClaveSinAliasTabla })
        .Distinct().ToList();

      // The placeholders go first, so positions line up with the expedien half. The clientes half
      // comes first in the union, so its aliases name the result columns.
      camposResultado2Aux2.AddRange(camposResultado2);
      string[] campoResultado2 = camposResultado2Aux2.ToArray();

      string consulta2 = string.Format("SELECT {0} {1}", string.Join(",", campoResultado2), tablaDatosRelacionadosClientesVar.ParteFrom);
      string relacionIN2 = "";
      // The client rows are restricted to matching keys only when a key expression exists;
      // otherwise only ParteWhere limits them.
      if (!string.IsNullOrEmpty(campoClaveClientes))
      {
        if (string.IsNullOrEmpty(tablaDatosRelacionadosClientesVar.RelacionarPorCampo))
        {
          // Without RelacionarPorCampo the key list comes from ListaClavesPrincipales for this
          // company. It is built only when the view has fewer than 2000 rows; with 2000 or more,
          // no IN condition is added.
          if (datos.DefaultView.Count < 2000)
            relacionIN2 = string.Format("{0} IN ({1})",
            campoClaveClientes,
            string.Join(",",
              ListaClavesPrincipales.Where(x => x.numEmpresa == numempresa1).Select(x => x.CampoClave).ToArray()));
        }
        else
        {
          // With RelacionarPorCampo, distinct client codes are collected from the rows marked as
          // clients. Rows with codes 5, 5 and 7 give "IN (5,7)", and no codes at all give "IN
          // (0)", which matches nothing.
          HashSet<string> hashSet = new HashSet<string>();

          foreach (DataRowView item in datos.DefaultView)
          {
            // The first column of each row holds the row type and must parse as an integer, or
            // Int32.Parse throws.
            int esCliente = Int32.Parse(item[0].ToString());
            if (esCliente == (int)ExcelExport.TipoEmpresa.Cliente)
            {
              int? codcli = FactoriaConexionSqlServer.getNullableInt(obtenerClaveDatosPrincipal(item, tablaDatosRelacionadosClientesVar.RelacionarPorCampo, false));
              if (codcli.HasValue) hashSet.Add(codcli.Value.ToString());
            }
          }

          relacionIN2 = string.Format("{0} IN ({1})", campoClaveClientes, hashSet.Count > 0 ? string.Join(",", hashSet.ToArray()) : "0");
        }
      }

      // ParteWhere is appended as it stands and must carry its own WHERE. Once it is present, the
      // key condition is joined with AND instead.
      string condicionWhere = "WHERE";
      if (!string.IsNullOrEmpty(tablaDatosRelacionadosClientesVar.ParteWhere))
      {
        consulta2 += string.Format(" {0} ", tablaDatosRelacionadosClientesVar.ParteWhere);
        condicionWhere = "AND";
      }

      if (!string.IsNullOrEmpty(relacionIN2))
      {
        consulta2 += string.Format(" {0} {1} ", condicionWhere, relacionIN2);
        condicionWhere = "AND";
      }

      string consulta1 = string.Format("SELECT {0} {1}", string.Join(",", camposResultado), tablaDatosRelacionadosExpVar.ParteFrom);
      string relacionIN1 = "";
      // The same key restriction is built for the expedien half, using rows of type Expedientes
      // and the expedien key expression.
      if (!string.IsNullOrEmpty(campoClaveExpedientes))
      {
        if (string.IsNullOrEmpty(tablaDatosRelacionadosExpVar.RelacionarPorCampo))
        {
          if (datos.DefaultView.Count < 2000)
            relacionIN1 = string.Format("{0} IN ({1})",
            campoClaveExpedientes,
            string.Join(",",
              ListaClavesPrincipales.Where(x => x.numEmpresa == numempresa1).Select(x => x.CampoClave).ToArray()));
        }
        else
        {
          HashSet<string> hashSet = new HashSet<string>();

          foreach (DataRowView item in datos.DefaultView)
          {
            int esCliente = Int32.Parse(item[0].ToString());
            if (esCliente == (int)ExcelExport.TipoEmpresa.Expedientes)
            {
              int? codExpresul = FactoriaConexionSqlServer.getNullableInt(obtenerClaveDatosPrincipal(item, tablaDatosRelacionadosExpVar.RelacionarPorCampo, false));
              if (codExpresul.HasValue) hashSet.Add(codExpresul.Value.ToString());
            }
          }

          relacionIN1 = string.Format("{0} IN ({1})", campoClaveExpedientes, hashSet.Count > 0 ? string.Join(",", hashSet.ToArray()) : "0");
        }
      }

      // The connector is reset so the expedien query starts its own WHERE clause independently of
      // the client query.
      condicionWhere = "WHERE";
      if (!string.IsNullOrEmpty(tablaDatosRelacionadosExpVar.ParteWhere))
      {
        consulta1 += string.Format(" {0} ", tablaDatosRelacionadosExpVar.ParteWhere);
        condicionWhere = "AND";
      }

      if (!string.IsNullOrEmpty(relacionIN1))
      {
        consulta1 += string.Format(" {0} {1} ", condicionWhere, relacionIN1);
        condicionWhere = "AND";
      }

      // Unimos las 2 consultas
      string queryUnion = consulta2 + " union all " + consulta1;

      // Clients first, expedien second, run as one statement on the database of the given company.
      return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa1), queryUnion);
    }

    /// <summary>
    /// Returns the literal prefix for a placeholder column: an empty string for Text and Date, 0
    /// for Entero, and nothing for other types, which leaves only the bare column name.
    /// </summary>
    private string TipoNeutro(TipoColumna Tipo)
    {
      switch (Tipo)
      {
        case TipoColumna.Text:
        case TipoColumna.Date:
          return " '' as ";
        case TipoColumna.Entero:
          return " 0 as ";
        default:
          return "";
      }
    }

    /// <summary>
    /// Finds the extra-data row for a grid row. The unquoted key is quoted and used in a
    /// DataTable.Select expression such as "campo = 'k'". The first match is returned, or null when
    /// there is no table, no match or an error, which is logged.
    /// </summary>
    private DataRow obtenerDatosExtraFilaActual(DataRowView fila, DataTable datosExtra, string campoClave)
    {
      if (datosExtra != null)
      {
        try
        {
          var claveActual = obtenerClaveDatosPrincipal(fila, null, false);
          if (!Cadenas.strVacio(claveActual))
          {
            claveActual = ExcelExport.EntreComillas(claveActual);
            DataRow[] datosExtraFilaActual = datosExtra.Select(string.Format("{0} = {1}", campoClave, claveActual));
            if (datosExtraFilaActual != null && datosExtraFilaActual.Length > 0)
            {
              return datosExtraFilaActual[0];
            }
          }
        }
        catch (Exception e)
        {
          LogManager.RecordError("Error al obtener la fila de datos extra: " + e.ToString());
        }
      }
      return null;
    }

    /// <summary>
    /// Joins the visible module columns with the table name. With tabla "clientes" and visible
    /// "nombre" and "nif" the result is "clientes.nombre,clientes.nif"; with none visible it is
    /// null.
    /// </summary>
    private string ObtenercamposRejilla()
    {
      string valor = null;
      foreach (var columna in columnasModulo)
      {
        if (columna.visible)
        {
          if (valor != null) valor += ",";
          valor += tabla + "." + columna.texto;
        }
      }

      return valor;
    }

    /// <summary>
    /// Pairs a row's key, built by obtenerClaveDatosPrincipal, with the row's company number so
    /// keys can be filtered per company.
    /// </summary>
    private ExcelExport.clavesprincipales obtenerClaveDatos(DataRowView fila, string campoClave = null, bool comillas = true)
    {
      ExcelExport.clavesprincipales temporal = new ExcelExport.clavesprincipales();
      temporal.CampoClave = obtenerClaveDatosPrincipal(fila, campoClave, comillas);
      temporal.numEmpresa = ObtenerNumEmpresa(fila);
      return temporal;
    }

    /// <summary>
    /// Builds a row's key text from the given key name, or from CampoClaveDatosPrincipales when
    /// none is given. Composite keys use fixed layouts so the same row always yields the same text.
    /// </summary>
    private string obtenerClaveDatosPrincipal(DataRowView fila, string campoClave = null, bool comillas = true)
    {
      string claveDatos = string.Empty;
      campoClave = campoClave ?? CampoClaveDatosPrincipales;
      switch (campoClave)
      {
        case idlineaexp:
          claveDatos = fila["id"].ToString();
          break;

        // The activity key is "client-date-line", with the date formatted yyyy-MM-dd; a null part
        // leaves its segment empty.
        case idAct:
          DateTime? fechaAct = FactoriaConexionSqlServer.getNullableDateTime(fila[("dfechaact")]);
          string fechaActconver = fechaAct.HasValue ? fechaAct.Value.ToString("yyyy-MM-dd") : null;
          claveDatos =
                FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]) + "-"
                + fechaActconver + "-"
                + FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
          break;

        case idexp:
          int inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]) ?? 0;
          int iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]) ?? 0;
          // Expedient number times 10000 plus year, computed in long: number 123 and year 2023
          // give 1232023.
          long clave = inumexp * 10000L + iyear;
          claveDatos = clave.ToString();
          break;

        case idexpPrevCob:
          // Returns "0" when the related-expedient column is missing or empty. If the related year
          // is null, the nullable sum is null and its text is empty, which becomes "-1" further
          // down.
          if (!fila.Row.Table.Columns.Contains("inumexprelacionado") || String.IsNullOrEmpty(fila["inumexprelacionado"] + ""))
            claveDatos = "0";
          else
          {
            int? inumexprelacionado = FactoriaConexionSqlServer.getNullableInt(fila["inumexprelacionado"]);
            int clave1 = inumexprelacionado.Value * 10000;
            int? iyearrelacionado = FactoriaConexionSqlServer.getNullableInt(fila["iyearrelacionado"]);
            claveDatos = (clave1 + iyearrelacionado).ToString();
          }
          break;

        case empresaBD:
          int numEmpresa = ObtenerNumEmpresa(fila);

          claveDatos = numEmpresa.ToString();
          break;

        case idLineaFacturas:
          // Invoice keys join number, year and series with "|", for example "45|2023|A".
          claveDatos = fila["inumfactura"] + "|" + fila["yearfact"] + "|" + fila["serie"];
          break;

        case idLineaFacturasCom:
          // Without a related invoice this case returns an empty string at once, skipping both the
          // quoting and the "-1" substitution below.
          if (string.IsNullOrWhiteSpace(fila["inumfacturarelacionado"]?.ToString()))
            return claveDatos;
          claveDatos = fila["inumfacturarelacionado"] + "|" + fila["yearfactrelacionado"] + "|" + fila["serierelacionado"];
          break;

        case idLineaProformas:
          claveDatos = fila["inumfactura"] + "|" + fila["yearfact"] + "|" + fila["tipoprof"];
          break;

        default:
          // Any other key name reads that column directly, or gives an empty string when the row's
          // table lacks it.
          claveDatos = (fila.Row.Table.Columns.Contains(campoClave)) ? fila[campoClave].ToString() : string.Empty;
          break;
      }

      // Quotes are added only for non-numeric keys and only when the caller asks for them. The
      // extra-data lookup and the RelacionarPorCampo parsing pass false.
      if (CampoClaveDatosPrincipalesNumerico == false & comillas)
      {
        claveDatos = ExcelExport.EntreComillas(claveDatos);
      }
      // An empty key becomes "-1", so SQL lists and filters never receive an empty value.
      if (String.IsNullOrEmpty(claveDatos)) claveDatos = "-1";
      return claveDatos;
    }

    /// <summary>
    /// Obtiene el filtro para filtar los datos a exportar evitando problemas de memoria al generar la consulta a partir de tantos rows
    /// </summary>
    private string ObtenerFiltro()
    {
      // Starts from the current row filter and adds an IN list with the key of every row in datos.
      // After datos is reloaded, this restricts the view to the same keys. With numeric keys 4 and
      // 9 and an existing filter "x>1", the result is "x>1 AND k IN (4,9)".
      string filtro = datos.DefaultView.RowFilter;

      if (!string.IsNullOrEmpty(CampoClaveDatosPrincipales) && datos.Columns.Contains(CampoClaveDatosPrincipales))
      {
        string[] datosFiltro = datos.AsEnumerable().Select(r => CampoClaveDatosPrincipalesNumerico ? r[CampoClaveDatosPrincipales].ToString() : string.Format("'{0}'", r[CampoClaveDatosPrincipales].ToString())).ToArray();
        string nuevoFiltro = string.Format("{0} IN ({1})", CampoClaveDatosPrincipales, string.Join(",", datosFiltro));
        filtro = string.IsNullOrEmpty(filtro) ? nuevoFiltro : string.Format("{0} AND {1}", filtro, nuevoFiltro);
      }

      return filtro;
    }

    #endregion Metodos Auxiliares

    #region Plantillas

    private void Modificar()
    {
      // Acts only when a template is selected; the plantilla object is read from the item's Tag.
      if (lstplantillas.SelectedItems.Count > 0 && lstplantillas.SelectedItems[0] != null)
      {
        plantilla plantillaSel = (plantilla)lstplantillas.SelectedItems[0].Tag;

        // Templates that EsPlantillaEditable rejects only get a notice and are never opened for
        // editing.
        if (!EsPlantillaEditable(plantillaSel))
        {
          MessageBoxHelper.ShowInfo($"La plantilla '{plantillaSel.modelo}' no se puede modificar.");
        }
        else
        {
          // The editor gets the form's full context and the chosen template. The list is reloaded
          // only when the editor closes with OK, and the using block disposes it.
          using (frmExportarExcel Excelplantilla = new frmExportarExcel(instancia, operador, tabla, tipoExportacion, columnasAll, InfoTablasRelacionadas, Modulo, plantillaSel, nombreTablaCombo, _origen))
          {
            if (Excelplantilla.ShowDialog() == DialogResult.OK)
              cargarDatosplantillas(tabla);
          }
        }
      }
    }

    private void Baja()
    {
      if (lstplantillas.SelectedItems.Count > 0 && lstplantillas.SelectedItems[0] != null)
      {
        plantilla plantillaSel = (plantilla)lstplantillas.SelectedItems[0].Tag;

        // Deletion needs an editable template and explicit confirmation; it is done by template
        // code and followed by a reload.
        if (!EsPlantillaEditable(plantillaSel))
        {
          MessageBoxHelper.ShowInfo($"La Plantila '{plantillaSel.modelo}' no se puede eliminar.");
        }
        else if (MessageBoxHelper.Confirm("¿Deseas eliminar la plantilla seleccionada?"))
        {
          ServicioGestorConsultas.borrarPlantilla(instancia, plantillaSel.codigo);
          cargarDatosplantillas(tabla);
        }
      }
    }

    private void CargarListaPlantillas(List<plantilla> lista)
    {
      // BeginUpdate and EndUpdate stop repainting while the list is rebuilt, and the first item is
      // selected whenever the list is not empty.
      lstplantillas.BeginUpdate();
      lstplantillas.Items.Clear();
      foreach (plantilla planillatemp in lista)
      {
        ListViewItem item = new ListViewItem(planillatemp.modelo);
        item.Tag = planillatemp;
        lstplantillas.Items.Add(item);
      }

      if (lstplantillas.Items.Count > 0) lstplantillas.Items[0].Selected = true;

      lstplantillas.EndUpdate();
    }

    // Metodo que carga las plantillas asignadas al usuario logueado +  MASTER
    private void cargarDatosplantillas(string tabla, string filtro = null, bool esAlta = false)
    {
      // The selected index is kept so the same position can be selected again after the reload.
      int itemIndex = -1;
      if (lstplantillas.SelectedItems.Count > 0) itemIndex = lstplantillas.SelectedItems[0].Index;

      // esMaster is true for operators who are not supervisors, unless the NoOpePlantillasExcel
      // setting is "1".
      bool esMaster = !operador.EsSupervisor && System.Configuration.ConfigurationManager.AppSettings["NoOpePlantillasExcel"] != "1";
      plantillas = ServicioGestorConsultas.obtenerPlantillas(instancia, tabla, operador.CodOpe, esMaster);

      // These run after the service list is loaded and before the list view is filled, so their
      // effect on plantillas is what gets shown.
      PlantillaDorneTec();
      PlantillaRejilla();

      // When search text is present, AplicarFiltro fills the list instead of the full template
      // list.
      if (txtbusqueda.TextLength > 0) AplicarFiltro();
      else CargarListaPlantillas(plantillas);

      // After an add, the last item is selected; otherwise the earlier index is restored if it is
      // still in range.
      if (esAlta && lstplantillas.Items.Count > 1)
      {
        itemIndex = lstplantillas.Items.Count - 1;
        lstplantillas.Items[itemIndex].Selected = true;
        lstplantillas.Select();
      }
      else if (itemIndex != -1 && lstplantillas.Items.Count > itemIndex)
      {
        lstplantillas.Items[itemIndex].Selected = true;
        lstplantillas.Select();
      }
    }

    #endregion Plantillas

    #region Exportar

    private void Exportar(FormatoExportacion tipo = FormatoExportacion.Excel)
    {
      // The format is stored before the export starts, and the form closes with OK when
      // IniciarExportacion returns true.
      _formatoExportacion = tipo;
      bool exportacionCorrecta = IniciarExportacion();
      if (exportacionCorrecta) DialogResult = DialogResult.OK;
    }

    private bool IniciarExportacion()
    {
      // A temporary file name is used, with its extension changed to xml for XML exports.
      string filePath = ExportacionXML ? Path.ChangeExtension(ExportadorExcel.GenerateTempFilename(), "xml") : ExportadorExcel.GenerateTempFilename();

      bool writableAndLockedByRelated = false;
      List<ExcelExport.Columna> datosRequeridos = GetColumnas(writableAndLockedByRelated);
      // An export with no columns is refused before any data is loaded or any file is written.
      if (datosRequeridos.Count == 0)
      {
        MessageBoxHelper.ShowInfo("Selecciona al menos un campo para la exportación.");
        return false;
      }

      else if (ExportacionAWord)
      {
        // Word tables with more than 8 columns need confirmation, and declining cancels the
        // export.
        if (datosRequeridos.Count > 8 && !MessageBoxHelper.Confirm("La plantilla seleccionada tiene demasiadas columnas. Es posible que al insertar los datos en una plantilla de Word la tabla no se vea correctamente o cause errores. ¿Deseas continuar?"))
          return false;
      }

      // Only query-manager columns that are not extra data and do not start with "dbo." are
      // checked against the loaded table.
      var columnasEsquema = datosRequeridos.Where(x => x.esGestorColumna == true && x.DatoExtra == false && x.Campo.StartsWith("dbo.") == false).ToList();
      List<string> campos = new List<string>();
      bool consultarDatosNuevos = false;
      foreach (var columnaEsquema in columnasEsquema)
      {
        // If any of these fields is absent from datos, all the schema fields are requested again
        // in one reload.
        if (!DatosContieneCampo(datos, columnaEsquema.Campo))
        {
          consultarDatosNuevos = true;
        }
        campos.Add(columnaEsquema.Campo);
      }
      if (consultarDatosNuevos == true)
      {
        // Recuperamos todos los campos necesarios para exportar
        GestorContextoSinCache GestorContextoSinCache = new GestorContextoSinCache(contexto, idgestor, Codusu);
        // The filter has to be built before datos is replaced, because ObtenerFiltro reads the
        // keys of the current rows.
        string filtro = ObtenerFiltro();
        datos = GestorContextoSinCache.CargarDatos(objconsultaactual, idgrupoactual, Codusu, fechadesde, fechahasta, Annos, campos);
        datos.DefaultView.RowFilter = filtro;
      }

      // For DorneTec templates with an export definition, macro-enabled base templates switch the
      // output to xlsm. The filtered view is processed as history data, and the cell map is chosen
      // by the MELVOLIO setting.
      var esValidaExportacionCreditoCaución = EsPlantillaDorneTec() && excelExportacion != null;
      if (esValidaExportacionCreditoCaución)
      {
        if (excelExportacion.RutaPlantillaBase.Contains("xltm") || excelExportacion.RutaPlantillaBase.Contains("xlsm")) filePath = filePath.Replace("xlsx", "xlsm");

        var ExcelDorneTec = new ExcelDorneTec(instancia, numEmpresa);
        datos = ExcelDorneTec.ProcesarDatosHistorial(datos.DefaultView.ToTable());
        if (Modelo.Configuracion.ObtenerConfiguracion.MELVOLIO)
          listaCeldasExcel = ObtenerCeldasExcelMelvoLio();
        else listaCeldasExcel = ObtenerCeldasExcelDorneTec();
      }

      // The dialog shows the row count of the filtered view that will be exported.
      ProgressForm dlg = new ProgressForm(string.Format("Exportando {0} registro(s)", datos.DefaultView.Count));
      dlg.StartPosition = FormStartPosition.CenterParent;
      dlg.DoWork += form_DoWork;

      string nombreListado = "Listado Personalizado";

      // Report exports are named after the selected template when it has a name; otherwise
      // "Listado Personalizado" is kept.
      if (ExportacionReport && lstplantillas.SelectedItems.Count > 0)
      {
        plantilla plantillaSel = (plantilla)lstplantillas.SelectedItems[0].Tag;
        if (!string.IsNullOrWhiteSpace(plantillaSel?.modelo))
          nombreListado = plantillaSel.modelo;
      }

      if (esValidaExportacionCreditoCaución)
      {
        // The DorneTec argument has five elements, with the export definition and cell list in
        // positions four and five. The normal argument has four, ending with the listing name.
        dlg.Argument = new object[] { filePath, datosRequeridos, datos, excelExportacion, listaCeldasExcel };
      }
      else
      {
        dlg.Argument = new object[] { filePath, datosRequeridos, datos, nombreListado };
      }

      // Exportar el resultado obtenido con los datos
      if (dlg.ShowDialog(this) != DialogResult.OK)
      {
        dlg.ShowErrorMessage();
      }
      else
      {
        // After a successful run, only plain Excel and XML files are opened here; Word and report
        // exports are not.
        if (!ExportacionAWord && !ExportacionReport)
          ExportadorExcel.AbrirFicheroExcel(filePath);
      }

      return true;
    }

    /// <summary>
    /// Exporta los datos a un fichero excel
    /// </summary>
    private void ExportarExcel(DataTable datosExportacion, string filePath, List<ExcelExport.Columna> columnasExportacion, string nombreListado)
    {
      StreamWriter streamWriter = null;
      ExcelBuilderEPPlus excelEPP = null;
      XmlBuilder xmlBuilder = null;

      // With interop, output is first written to a ".temp" file and then converted into filePath;
      // the EPPlus and XML paths write to filePath directly.
      string extensionTemp = ExportadorExcel.UsarExcelInterop ? ".temp" : "";
      using (FileStream stream = new FileStream(filePath + extensionTemp, FileMode.Create, FileAccess.ReadWrite))
      {
        // Exactly one of the three writers is created, chosen in this order: XML, interop text,
        // then EPPlus.
        if (ExportacionXML)
        {
          // Creamos el fichero
          xmlBuilder = new XmlBuilder(stream);
        }
        else if (ExportadorExcel.UsarExcelInterop)
        {
          streamWriter = new StreamWriter(stream);

          // Pongo las cabeceras para excel
          ExcelBuilder.escribirCabeceraExcel(streamWriter);
          // Creo las columnas en el excel
          ExcelBuilder.crearColumnas(streamWriter, columnasExportacion.Count, 110);
        }
        else
        {
          // EPPlus needs each column's Excel type up front, and every column gets a default width
          // of 20.
          List<ExportadorExcel.TipoColumna> tiposExportacion = columnasExportacion.Select(x => x.TipoColumnaExcel).ToList();
          int anchoColumnaPorDefecto = 20;

          excelEPP = new ExcelBuilderEPPlus(stream);
          excelEPP.crearColumnas(columnasExportacion.Count, tiposExportacion, anchoColumnaPorDefecto);
        }

        // With no rows in the view, no related or extra data is queried, and an empty dictionary
        // and a null extra table are passed on.
        DataTable datosExtra = null;
        var datosRelacionados = new Dictionary<string, DataTable>();
        // Obtiene de la BD los datos relacionados y los guarda en 'datosRelacionados'
        if (datosExportacion.DefaultView.Count > 0)
        {
          // One lookup runs per distinct non-main table, and each adds its results to the shared
          // dictionary passed by ref.
          string[] tablasRelacionadas = columnasExportacion.Select(x => x.Tabla).Where(x => !esTablaPrincipal(x)).Distinct().ToArray();
          foreach (string tabla in tablasRelacionadas)
            obtenerDatosRelacionadosEmpresa(tabla, columnasExportacion, ref datosRelacionados);

          // Obtenemos informacion adicional de la exportacion. Ejemplo varios registros que se mostrar en columnas diferentes de un mismo documento
          datosExtra = obtenerDatosExtra(columnasExportacion);
        }
        // All three writers are passed; only the one created above is non-null.
        CargarDatosExportacion(datosExportacion, datosExtra, columnasExportacion, datosRelacionados, streamWriter, excelEPP, xmlBuilder);

        if (ExportacionXML)
        {
          xmlBuilder.CerrarFicheroXml(); // Cerramos el fichero
        }
        else if (ExportacionReport)
        {
          _datosReport.nombre = nombreListado;

          // The Graph context is used only when OneDrive access is enabled. The logo fetch waits
          // up to 120000 ms, and any failure is logged as a warning so the report is still built.
          MNGraphContext graphContext = Modelo.Configuracion.ObtenerConfiguracion.ApiOneDrive ? AppContext.AppContext.GraphContext : null;
          try
          {
            var tareaRutaLogo = Modelo.MicrosoftGraph.Drive.OneDrive.ObtenerLogoEmpresa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, false, graphContext);

            tareaRutaLogo.Wait(120000);
            _datosReport.rutaLogo = tareaRutaLogo.Result;
          }
          catch (Exception e)
          {
            LogManager.RecordWarning("No se ha podido cargar el logo de empresa. Excepción no contemplada: " + e);
          }

          Informe = new ListadoGenericoWord(AppContext.AppContext.ContextoUsu, _datosReport);
        }
        else if (ExportadorExcel.UsarExcelInterop)
        {
          // Pongo los pies a excel
          ExcelBuilder.escribirFinalExcel(streamWriter);

          streamWriter.Flush();

          // Realizo la conversión de CSV a un excel real
          if (!ExcelBuilder.convertirAExcel(filePath + extensionTemp, filePath))
            throw new Exception("Ha ocurrido un error al exportar a Excel.");
        }
        else
        {
          // Indico que han acabado los datos
          excelEPP.Guardar();
        }
      }
    }

    /// <summary>
    /// Writes the header row from each column's TextoCompleto to the writer matching
    /// UsarExcelInterop, and also to the Word table when exporting to Word. The returned list keeps
    /// the column order used for the data rows.
    /// </summary>
    public List<object> CargarEsquemaFila(List<Modelo.Auxiliar.ExcelExport.Columna> columnasExportacion, StreamWriter swWriter, ExcelBuilderEPPlus excelEPP)
    {
      var datosEscribir = new List<object>();
      foreach (Modelo.Auxiliar.ExcelExport.Columna columna in columnasExportacion)
        datosEscribir.Add(columna.TextoCompleto);

      if (ExportadorExcel.UsarExcelInterop)
        ExcelBuilder.escribirNombresColumnas(swWriter, datosEscribir);
      else
        excelEPP.escribirNombresColumnas(datosEscribir);

      if (ExportacionAWord)
        CrearDataTableExcelWord(datosEscribir);

      return datosEscribir;
    }
  }
  #endregion
}
