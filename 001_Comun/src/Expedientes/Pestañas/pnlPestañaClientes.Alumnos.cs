/*
 * Manages the clients, students or patients attached to a course file (inumexp, iyear) in this
 * grid panel. It loads them into the shared table `tabla`, either as the file's enrolled list or,
 * for a session date, as that session's attendees. Grid edits and enrollment changes are written
 * back through the services. The panel also prints diplomas, builds the search and status filters,
 * and adds or removes attendees after checking the number of places. `tabla`, `listaAlumnosAlta`
 * and `listaAlumnosBaja` carry the pending state between these steps, and each row's
 * COLUMNACONTROL holds -1 for a client added who is not in the file, 0 for one added from the
 * file's list and 2 for one marked for removal.
 */
using Modelo.Servicios.ServicioClientes;
namespace Comun.Expedientes.Pestañas {
  using static Modelo.Factorias.Servicios;
  using Modelo.Entidades;
  using Modelo.Factorias;
  using System.Windows.Forms;
  using System.Data;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using Comun.Auxiliar;
  using Controles;
  using Modelo.Entidades.Generic.UsuX;
  using Comun.AppContext;
  using Modelo.Conversores;
  using System.Linq;
  using Comun.Expedientes.Pestañas.Alumnos;
  using Comun.Seleccion;
  using static Comun.Auxiliar.EnviarDatos;

  public partial class pnlPestañaClientes : UserControl, IActuNotificable {
    #region Métodos privados
    /// <summary>
    /// Saves an enrollment record according to its concrete type. When estadoViejo is non-empty,
    /// the change goes through GuardarDatosCurso with the old and new course state, the dates and
    /// the transfer flag, and that call's result is returned. Otherwise the matching
    /// ServicioExpedientes update runs and the result stays true. An object of none of the three
    /// types is not saved but still reaches the payment check below.
    /// </summary>
    private bool actualizarIExcliproalumpac(IExcliproalumpac e, string estadoViejo, bool esTraspaso = false, int? idModalidadCobroViejo=null) {
      bool actualizado = true;
      if (e is exclipro) {
        exclipro exclipro = (exclipro) e;
        if (!string.IsNullOrEmpty(estadoViejo)) {
          actualizado = frmGestionMatriculas.GuardarDatosCurso(instancia, numEmpresa, configuracion, estadoViejo, exclipro.estadocurso, exclipro.dfmatricula, exclipro.dfechabaja, tipoCliente, exclipro, esTraspaso);
        }
        else
          ServicioExpedientes.actualizarExclipro(instancia, numEmpresa, exclipro);
      }
      else if (e is exppacientes) {
        exppacientes exppacientes = (exppacientes) e;
        if (!string.IsNullOrEmpty(estadoViejo)) {
          actualizado = frmGestionMatriculas.GuardarDatosCurso(instancia, numEmpresa, configuracion, estadoViejo, exppacientes.estadocurso, exppacientes.dfmatricula, exppacientes.dfechabaja, tipoCliente, exppacientes, esTraspaso);
        }
        else
          ServicioExpedientes.actualizarExppacientes(instancia, numEmpresa, exppacientes);
      }
      else if (e is expalumnos) {
        expalumnos expalumnos = (expalumnos) e;
        if (!string.IsNullOrEmpty(estadoViejo)) {
          actualizado = frmGestionMatriculas.GuardarDatosCurso(instancia, numEmpresa, configuracion, estadoViejo, expalumnos.estadocurso, expalumnos.dfmatricula, expalumnos.dfechabaja, tipoCliente, expalumnos, esTraspaso);
        }
        else
          ServicioExpedientes.actualizarExpalumnos(instancia, numEmpresa, expalumnos);
      }
      // A payment is registered only when the payment mode changed to a non-null value, and this
      // happens whether or not the save above succeeded: old 3 and new 5 calls AltaCobroAlumno,
      // while old 3 and new null does nothing.
      if(e.idModalidadCobro!= idModalidadCobroViejo) { if(e.idModalidadCobro!= null) AltaCobroAlumno(); }
      return actualizado;
    }

    /// <summary>
    /// Writes one edited grid cell back to the clialumnos record for that row's client and line.
    /// Only the estado1 to estado6 and progenitor columns are stored, and the service is called
    /// only when the new text differs from the stored one. It returns true on every path, including
    /// rows out of range, empty cells, unknown columns and a missing record.
    /// </summary>
    private bool ActualizarClialumno(int fila, int col, object nuevoValor) {
      // The row must exist and both the client code and the edited cell must hold a value;
      // otherwise nothing is written.
      if (fila < grid.Rows.Count &&
          grid.Rows[fila].Cells["icodcli"].Value != null &&
          grid.Rows[fila].Cells[col].Value != null) {
        int icodcli = Convert.ToInt32(grid.Rows[fila].Cells["icodcli"].Value);
        // The record is looked up by client code and the line that getLineaSeleccionada gives for
        // this row; no record means there is nothing to update.
        clialumnos c = ServicioClientes.ObtenerClialumno(instancia, numEmpresa, icodcli, getLineaSeleccionada(fila));
        if (c == null)
          return true;
        string nombreColumna = grid.Columns[col].Name;
        // Convert.ToString turns a null value into an empty string, so clearing a cell whose
        // stored value is "X" saves "" rather than null.
        string valorColumna = Convert.ToString(nuevoValor);
        switch (nombreColumna) {
          case "estado1":
            if (c.estado1 == valorColumna)
              return true;
            c.estado1 = valorColumna;
            break;
          case "estado2":
            if (c.estado2 == valorColumna)
              return true;
            c.estado2 = valorColumna;
            break;
          case "estado3":
            if (c.estado3 == valorColumna)
              return true;
            c.estado3 = valorColumna;
            break;
          case "estado4":
            if (c.estado4 == valorColumna)
              return true;
            c.estado4 = valorColumna;
            break;
          case "estado5":
            if (c.estado5 == valorColumna)
              return true;
            c.estado5 = valorColumna;
            break;
          case "estado6":
            if (c.estado6 == valorColumna)
              return true;
            c.estado6 = valorColumna;
            break;
          case "progenitor":
            if (c.progenitor == valorColumna)
              return true;
            c.progenitor = valorColumna;
            break;
          // Any other column is left to the grid alone and causes no database call.
          default:
            return true;
        }
        ServicioClientes.ActualizarClialumno(instancia, numEmpresa, c);
        return true;
      }
      return true;
    }
    /// <summary>
    /// Only students and patients are checked against the file's held classes; every other client
    /// type gives false.
    /// </summary>
    private bool alumnoPerteneceAClase(int codcli) {
      switch (tipoCliente) {
        case ServicioClientes.tipoCliente.Alumno:
        case ServicioClientes.tipoCliente.Paciente:
        return Modelo.Factorias.Servicios.ServicioHistorial.EntidadPerteneceAClaseRealizada(instancia, numEmpresa, inumexp, iyear, codcli, tipoCliente);
      }
      return false;
    }

    /// <summary>
    /// Prints the course diploma for every row the grid's current view shows, so active filters
    /// limit who is included. It stops silently when the view is empty, when open Word documents
    /// are not closed, or when no template id or template text is found.
    /// </summary>
    private void ImpDiplomaAlum() {
      // DefaultView.ToTable copies only the rows that pass the view's current filter, in view
      // order.
      var dtGrid = ((DataTable) grid.DataSource).DefaultView.ToTable();
      if(dtGrid.Rows.Count==0) return;
      if (!Comun.PlantillasWord.Auxiliar.WordHelper.ComprobarYCerrarDocumentosWord()) return;
      int? idPlantilla;
      string plantilla;
      Comun.PlantillasWord.Auxiliar.WordHelper.ObtenerDatosPlantilla(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.CURSO_DIPLOMA,
                                                                     Modelo.Plantillas.tipoPlantilla.Clientes,
                                                                     out idPlantilla, out plantilla);
      // A linedcto found for the template id replaces the template text; when none is found the
      // text from ObtenerDatosPlantilla is kept.
      if (idPlantilla != null) {
        Modelo.Entidades.Plantillas.linedcto tablaNuevaPlantilla = Modelo.Factorias.Servicios.ServicioPlantillas.buscarLinedcto(instancia, numEmpresa, (int) idPlantilla);
        plantilla = tablaNuevaPlantilla != null ? tablaNuevaPlantilla.plantilla : plantilla;
      }

      if (idPlantilla != null && !Modelo.Conversores.Cadenas.strVacio(plantilla)) {
        // The selected client code is used only by the EnviarDatos route below.
        int codcli = getIcodcliSeleccionado();
        Comun.Seleccion.frmElegirOpcion.Opcion operacion;
        using (frmElegirOpcion f = new frmElegirOpcion("Selección", "Seleccione la operación a realizar:", "Imprimir por pantalla", "Guardar el documento en cada alumno")) {
          if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
          operacion = f.OpcionSeleccionada;
        }

        // The list holds the mode flag, then inumexp, then iyear, then one client code per visible
        // row. For example, the save mode with file 12 and rows for clients 5 and 8 gives "1",
        // "12", iyear, "5", "8"; "0" is sent only for SoloSeleccionada.
        List<string> enviarDatos = new List<string>();

        enviarDatos.Add(operacion == frmElegirOpcion.Opcion.SoloSeleccionada ? "0" : "1");
        enviarDatos.Add(inumexp.ToString());
        enviarDatos.Add(iyear.ToString());

        foreach (DataRow dr in dtGrid.Rows) {
          enviarDatos.Add(dr["icodcli"].ToString());
        }
        // The .NET Word printer is used when the configuration enables it and ForzarDelphi returns
        // false; otherwise the same list goes to EnviarDatos with the ImpAlumnosCurso origin.
        if (configuracion.busarplantillaswordnet && !Comun.PlantillasWord.ImpresionWord.ForzarDelphi()) {
          PlantillasWord.ImpresionWord impWord = new PlantillasWord.ImpresionWord();
          impWord.ImprimirAlumnosCurso(contexto, (int) idPlantilla, plantilla, enviarDatos);
        } else
          EnviarDatos.ImprimirPlantilla(codcli, (int) idPlantilla, -1, -1, null, plantilla, null, null, 0, 0, -1, enviarDatos, origenTipoImpresion.ImpAlumnosCurso);
      }
    }

    /// <summary>
    /// True only for the two cross-type imports, each allowed by its own setting: student into
    /// client with bcopiardatos_Alumno, or client into student with bcopiardatos_Cliente. Any other
    /// pair, including the same type on both sides, gives false.
    /// </summary>
    private bool ImportarDesdeFicha() {
      if (tipoClienteOrigen == ServicioClientes.tipoCliente.Alumno && tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bcopiardatos_Alumno)
        return true;
      else if (tipoClienteOrigen == ServicioClientes.tipoCliente.Cliente && tipoCliente == ServicioClientes.tipoCliente.Alumno && configuracion.bcopiardatos_Cliente)
        return true;
      return false;
    }
    /// <summary>
    /// Rows are 90 pixels high when a visible "foto" column exists and 30 otherwise. altoold keeps
    /// the last height applied, so rows are resized only when that height changes, and automatic
    /// row sizing is turned off so the fixed height is not undone.
    /// </summary>
    private void redimensionarColumnas() {
      int nuevoAlto;
      if (grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Name == "foto" && x.Visible) == null)
        nuevoAlto = 30;
      else
        nuevoAlto = 90;

      if (nuevoAlto != altoold) {
        altoold = nuevoAlto;
        grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
        for (int i = 0; i < grid.Rows.Count; i++)
          grid.Rows[i].Height = nuevoAlto;
      }
    }

    #region Cargar Comunes
    /// <summary>
    /// Fills the shared `tabla` and returns it. A dfechaact in year 1 (the default DateTime) means
    /// no session date, so the file's enrolled list is loaded and its confirmations are marked.
    /// Otherwise the attendees of that date and `linea` are loaded by client type, and
    /// matriculadosDeOtroTipo is filled when GestionClases is set for students and clients, or when
    /// bveralumno equals 1 for patients. Any other type leaves `tabla` as it was.
    /// </summary>
    private DataTable CargarTablaISegexpClientes() {
      if (dfechaact.Year == 1) { //No traer actuaciones directamente
        tabla = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
        confirmarMatriculados();
      }
      else {
        switch (tipoCliente) {
          case ServicioClientes.tipoCliente.Alumno:
          tabla = ServicioHistorial.obtenerAlumnosActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, configuracion.bverperfilalumno);
          if (GestionClases) matriculadosDeOtroTipo= ServicioHistorial.MatriculadosOtroTipo(instancia, numEmpresa, ServicioClientes.tipoCliente.Alumno, inumexp, iyear, linea, dfechaact);
            break;
          case ServicioClientes.tipoCliente.Cliente:
          tabla = ServicioHistorial.ObtenerClientesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
          if (GestionClases) matriculadosDeOtroTipo= ServicioHistorial.MatriculadosOtroTipo(instancia, numEmpresa, ServicioClientes.tipoCliente.Cliente, inumexp, iyear, linea, dfechaact);
            break;
          case ServicioClientes.tipoCliente.Paciente:
          tabla = ServicioHistorial.obtenerPacientesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
          if(configuracion.bveralumno== 1) matriculadosDeOtroTipo= ServicioHistorial.MatriculadosOtroTipo(instancia, numEmpresa, ServicioClientes.tipoCliente.Paciente, inumexp, iyear, linea, dfechaact);
            break;
        }
      }
      return tabla;
    }
    /// <summary>
    /// Adds a short "confirmado" column that defaults to 0 and sets it to 1 only where estadocurso
    /// is exactly "Matriculado". It must run once per freshly loaded table, because
    /// DataColumnCollection.Add throws when the column name already exists. Each loaded client code
    /// also goes into listaAlumnosAlta once.
    /// </summary>
    private void confirmarMatriculados() {
      tabla.Columns.Add(new DataColumn() { ColumnName = "confirmado", DataType = typeof(short), DefaultValue = (short) 0 });
      foreach (DataRow row in tabla.Rows) {
        int icodcli = (int) row["icodcli"];
        if (("Matriculado" == row["estadocurso"].ToString()))
          row["confirmado"] = (short) 1;
        if (!listaAlumnosAlta.Contains(icodcli))
          listaAlumnosAlta.Add(icodcli);
      }
    }

    /// <summary>
    /// Appends a row for client i built from its client record, marked confirmed whatever the state
    /// given. The callers pass -1 as columnaControl for clients not in the file and 0 for clients
    /// already in it. The tutor columns are filled only when EsISegexpClientes is set.
    /// </summary>
    private void añadirAlumnoATabla(int i, string estado, int columnaControl) {
      clientes clialu = ServicioClientes.buscarCliente(instancia, numEmpresa, i, true);
      // This also overwrites the shared `linea` field, which later loads by session read.
      linea = ServicioExpedientes.ObtenerLineaExpAlumnos(instancia, numEmpresa, inumexp, iyear, linea);
      DataRow newRow = tabla.NewRow();
      newRow["snombrecli"] = clialu.snombrecli;
      newRow["estadocurso"] = estado;
      newRow["stelefonocli"] = clialu.stelefonocli;
      newRow["smovilcli"] = clialu.smovilcli;
      newRow["confirmado"] = (short) 1;
      newRow["inumexp"] = inumexp;
      newRow["iyear"] = iyear;
      newRow["icodcli"] = i;
      newRow["linea"] = linea;
      newRow[COLUMNACONTROL] = columnaControl;
      if (EsISegexpClientes) {
        newRow["snombretutor1"] = clialu.snombretutor1;
        newRow["sniftutor1"] = clialu.sniftutor1;
        newRow["stelefonotutor1"] = clialu.stelefonotutor1;
        newRow["emailtutor1"] = clialu.emailtutor1;
        // A null tutor billing flag is stored as 0, so the short column never receives a null.
        newRow["facturartutor1"] = clialu.facturartutor1 ?? (short) 0;
        newRow["snombretutor2"] = clialu.snombretutor2;
        newRow["sniftutor2"] = clialu.sniftutor2;
        newRow["stelefonotutor2"] = clialu.stelefonotutor2;
        newRow["emailtutor2"] = clialu.emailtutor2;
        newRow["facturartutor2"] = clialu.facturartutor2 ?? (short) 0;
      }

      tabla.Rows.Add(newRow);
    }
    #endregion

    #region Gestionar Filtros
    private void InicializarFiltros() {
      #region Filtros Buscar
      List<FiltroDataTable> filtroDT = new List<FiltroDataTable>();

      filtroDT.Add(new FiltroDataTable("Nombre", "snombrecli"));

      if (!GestionIndividualAlumnos) {
        filtroDT.Add(new FiltroDataTable("Todos los teléfonos", new List<string> { "smovilcli", "stelefonocli", "telefono2", "telefono3" }));
        filtroDT.Add(new FiltroDataTable("Correo Electrónico", "email"));
        filtroDT.Add(new FiltroDataTable("NIF/CIF ", "snifcli"));
        filtroDT.Add(new FiltroDataTable($"Tipo {Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false).ToLower()}", "tipofichero"));
      }

      this.pnlFiltro.FiltrosBuscar = filtroDT;
      #endregion

      #region Filtros Consulta
      if (FiltroEstatico && !GestionIndividualAlumnos) {
        List<FiltroConsulta> listaFiltrosConsulta = new List<FiltroConsulta>() { new FiltroConsulta("Todos", "") };
        string table = Modelo.GestionFormativa.GestionFormativa.ObtenerTablaPorTipoCliente(tipoCliente);
        int? itipoexp = null;

        if (configuracion.bEstadoCursoPorTipo)
          itipoexp = (int?) Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");

        List<string> valoresEstadoCursoFiltroConsulta;
        if (configuracion.bEstadoCursoPorTipo && itipoexp != null)
          valoresEstadoCursoFiltroConsulta = ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, table, "estadocurso").Select(x => x.valor).ToList();
        else
          valoresEstadoCursoFiltroConsulta = ServicioComun.obtenerComboValores(instancia, table, "estadocurso");

        // Single quotes are doubled so the value stays one literal in the filter: a value such as
        // a'b becomes estadocurso like 'a''b'.
        listaFiltrosConsulta.AddRange(valoresEstadoCursoFiltroConsulta.Select(item => new FiltroConsulta(item, $@"estadocurso like '{item?.Replace("'", "''")}'")));
        this.pnlFiltro.FiltrosConsulta = listaFiltrosConsulta;
        // Types other than students get quick filters from persoCamposManager in the date filter
        // slot under the label "Estado". Students have that slot cleared and the label "Estado
        // Matrícula".
        if (tipoCliente != ServicioClientes.tipoCliente.Alumno) {
          List<FiltroDataTable> listaFiltrosRapidos = new List<FiltroDataTable>();
          if (persoCamposManager != null)
            persoCamposManager.AgregarFiltrosRapidos(filtroDT, listaFiltrosRapidos);

          this.pnlFiltro.FiltrosFecha = listaFiltrosRapidos;
          this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
        }
        else {
          this.pnlFiltro.FiltrosFecha?.Clear();
          this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado Matrícula";
        }
      }
      else if (tipoCliente == ServicioClientes.tipoCliente.Alumno) {
        List<FiltroConsulta> listaFiltrosConsulta = new List<FiltroConsulta>() { new FiltroConsulta("Todos", "") };
        string table = Modelo.GestionFormativa.GestionFormativa.ObtenerTablaPorTipoCliente(tipoCliente);
        int? itipoexp = null;
        if (Comun.AppContext.AppContext.configuracion.bEstadoCursoPorTipo)
          itipoexp = (int?) Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");

        List<string> valoresEstadoCursoFiltroConsulta;
        if (Comun.AppContext.AppContext.configuracion.bEstadoCursoPorTipo && itipoexp != null)
          valoresEstadoCursoFiltroConsulta = ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, table, "estadocurso").Select(x => x.valor).ToList();
        else
          valoresEstadoCursoFiltroConsulta = ServicioComun.obtenerComboValores(instancia, table, "estadocurso");

        listaFiltrosConsulta.AddRange(valoresEstadoCursoFiltroConsulta.Select(item => new FiltroConsulta(item, $@"estadocurso like '{item?.Replace("'", "''")}'")));
        this.pnlFiltro.FiltrosConsulta = listaFiltrosConsulta;
        this.pnlFiltro.FiltrosFecha?.Clear();
        this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado Matrícula";
      }
      #endregion
   
    }
    #endregion

    #region Alta/Baja de Alumnos
    /// <summary>
    /// Adds attendees to the class. First it checks that places remain, then opens the client
    /// picker. The chosen clients are split into those not in the file and those already in it, and
    /// the place checks run again for the new total. A state is then picked for the new clients,
    /// and each one becomes a row, is restored if it was marked for removal, or is skipped if it is
    /// already shown.
    /// </summary>
    private void AltasAlumnosControlAsistenciaIndividual() {
      int plazasExpediente = numPlazas.IntValue;
      // This counts the confirmed rows not pending removal and is zero when the table is not loaded.
      int numConfirmados = tabla != null ? obtenerNumConfirmados() : 0;
      #region Control plazas disponibles curso
      if (configuracion.bcontrolcursocompleto) {
        string error = "";
        // A true result blocks the addition, and the message is shown only when one was returned.
        bool error1 = Modelo.GestionFormativa.GestionFormativa.ControlOcupacionClaseCompleta(instancia, numEmpresa, inumexp, iyear, tipoCliente, matriculadosDeOtroTipo, plazasExpediente, out error,numConfirmados);
        if (error1) {
          if(!string.IsNullOrWhiteSpace(error)) MessageBoxHelper.ShowInfo(error);
          return;
        }
      }
      #endregion
      var etiquetas = Comun.AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);
      frmSeleccionarFicha form = new frmSeleccionarFicha(contexto, tipoCliente, false, false, false);
      form.seleccionMultiple = ModoSeleccion();
      form.MostrarCambioVista = true;

      // These are the clients already in the file; the picker is limited to them when the panel is
      // set to show only those of the course.
      List<int> registrosAMostrar = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente).AsEnumerable().Select(r => Convert.ToInt32(r["icodcli"])).ToList();

      pnlSoloExpedienteSeleccionado panelSoloExpedienteSeleccionado = new pnlSoloExpedienteSeleccionado();
      // Each change of the panel switches the picker between the file's clients and all clients,
      // then stores the choice for later use.
      panelSoloExpedienteSeleccionado.SeleccionCambiada = (sender, args) => {
        if (panelSoloExpedienteSeleccionado.seleccionActual == pnlSoloExpedienteSeleccionado.SeleccionAlumnos.SoloLosDelCurso.ToDescription())
          form.registrosAMostrar = registrosAMostrar;
        else
          form.registrosAMostrar = null;

        form.mostrarAlumnosTodosOSoloExpediente();
        panelSoloExpedienteSeleccionado.GuardarFiltroAlumnosRegistro();
      };
      // The course filter panel is offered only when the class type is empty or "Curso".
      if (string.IsNullOrEmpty(tipoClase) || tipoClase == "Curso")
        form.AñadirPanelOpcionesAdicionales(panelSoloExpedienteSeleccionado, DockStyle.Left);

      if (form.ShowDialog() == DialogResult.OK) {
        ObtenerListaAlumnosNoMatriculados(form.clientesSeleccionados);

        #region Estado de los clientes seleccionados
        Modelo.GestionFormativa.GestionFormativa.EstadoCurso eleccionEstadoAltas = Modelo.GestionFormativa.GestionFormativa.EstadoCurso.MATRICULADO;
        string strNombresAlumnosNoMatriculados = ObtenerNombresAlumnosNoMatriculados(listaAlumnosNoMatriculados);
        // For other class types the count of clients not in the file is zero, which removes them
        // from the place checks and the state prompt.
        int numAlumnosNoMatriculados = string.IsNullOrEmpty(tipoClase) || tipoClase == "Curso" ?
                                       listaAlumnosNoMatriculados.Count : 0;
        #endregion
        #region Control plazas disponibles curso
        int numClientesAñadirClase = form.clientesSeleccionados.Count;
        if (configuracion.bcontrolcursocompleto) {
          // When the checker reports that too many are chosen, the message shows the places left,
          // for example 20 places minus 18 confirmed gives 2, and nothing is added.
          if (Modelo.GestionFormativa.GestionFormativa.controlOcupacionMaxConfirmadosSuperado(numConfirmados, numClientesAñadirClase, plazasExpediente)) {
            MessageBoxHelper.ShowInfo(string.Format("El número de {0} seleccionad{1}s supera las plazas disponibles de la clase. Plazas Disponibles {2}", etiquetas["clientes"], etiquetas["o"], plazasExpediente - numConfirmados));
            return;
          }
        // This second check still sits inside the bcontrolcursocompleto block, so neither place
        // check runs when that setting is off.
        string strError = "";
        int numMatriculadosPendientesDeAltaEnRejilla = obtenerMatriculadosPendientesDeAltaEnRejilla();
        if (Modelo.GestionFormativa.GestionFormativa.ControlOcupacionMaxMatriculadosSuperado(instancia, tipoCliente, plazasExpediente,
                                                                                       numConfirmados, numMatriculadosPendientesDeAltaEnRejilla,
                                                                                       numAlumnosNoMatriculados, strNombresAlumnosNoMatriculados,
                                                                                       out strError)) {
          if (!string.IsNullOrEmpty(strError)) {
            // Choosing OK adds the new clients as TRAMITADO instead of MATRICULADO, and Cancel
            // adds nothing. When the check fails without a message, adding goes on as MATRICULADO.
            if (MessageBox.Show(strError, "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
              return;
            else
              eleccionEstadoAltas = Modelo.GestionFormativa.GestionFormativa.EstadoCurso.TRAMITADO;
          }
          }
          #endregion
        }

        // The user is asked to enroll the clients not in the file only when there are some, the
        // state is still MATRICULADO, and the class is a course either by the session's class type
        // or by tipoClase.
        if (numAlumnosNoMatriculados > 0 && eleccionEstadoAltas == Modelo.GestionFormativa.GestionFormativa.EstadoCurso.MATRICULADO && ((string.IsNullOrEmpty(_actuacionExp?.tipoClase) && string.IsNullOrEmpty(tipoClase)) || _actuacionExp?.tipoClase == "Curso" || tipoClase == "Curso"))
          eleccionEstadoAltas = seleccionEstadoAltaAlumnosNoMatriculados(numClientesAñadirClase, strNombresAlumnosNoMatriculados);

        foreach (int i in form.clientesSeleccionados) {
          if (listaAlumnosBaja.ContainsKey(i)) {
            // A client in listaAlumnosBaja has a row marked 2, so its saved control value is
            // restored instead of adding a second row.
            DataRow r = tabla.AsEnumerable().FirstOrDefault(item => item.Field<int>("icodcli") == i && item.Field<int>(COLUMNACONTROL) == 2);
            r[COLUMNACONTROL] = listaAlumnosBaja[i];
            listaAlumnosBaja.Remove(i);
          }
          else {
            // A client whose row is already shown is skipped, so choosing the same client twice
            // never duplicates a row.
            if (tabla != null && tabla.Select($"icodcli = {i}").Any()) {
              continue;
            }
            if (listaAlumnosNoMatriculados.Contains(i))
              añadirAlumnoATabla(i, eleccionEstadoAltas.ToDescription(), -1);
            else if (listaAlumnosEstadoExpediente.Keys.Contains(i))
              añadirAlumnoATabla(i, listaAlumnosEstadoExpediente[i], 0);
            listaAlumnosAlta.Add(i);
          }
        }
      }
    }
    /// <summary>
    /// When there is no session date, or the client was added during this edit, the row is removed
    /// and its pending addition is dropped. Otherwise the row is kept but marked 2, its previous
    /// control value is saved in listaAlumnosBaja so adding the client again can restore it, and
    /// the filter is reapplied. The indicators are refreshed in every case.
    /// </summary>
    private void BajasAlumnosControlAsistenciaIndividual(int icodcli) {
      DataRow row = tabla.AsEnumerable().FirstOrDefault(item => item.Field<int>("icodcli") == icodcli);

      if (row != null) {
        if (dfechaact.Year == 1 || listaAlumnosAlta.Contains(icodcli)) {
          tabla.Rows.Remove(row);
          if(listaAlumnosAlta.Contains(icodcli))
            listaAlumnosAlta.Remove(icodcli);
          grid.Refresh();
        }
        else {
          listaAlumnosBaja.Add(icodcli, (int) row[COLUMNACONTROL]);
          row[COLUMNACONTROL] = 2;
          aplicarFiltro();
        }
      }
      ActualizarIndicadores(true);
    }
    #endregion

    /// <summary>
    /// Returns the client codes of rows not marked for removal, and an empty list when no table is
    /// loaded.
    /// </summary>
    private List<int> ObtenerListaAlumnosAsociadosActuacion() {
      List<int> lista = new List<int>();
      if (tabla != null) {
        foreach (DataRow row in tabla.Rows)
          if ((int) row[COLUMNACONTROL] != 2)
            lista.Add((int) row["icodcli"]);
      }
      return lista;
    }

    /// <summary>
    /// Rebuilds both lists on each call from the file's clients as stored in the database. A chosen
    /// client who is absent is counted as not enrolled. A present one keeps its course state, with
    /// a database null read as an empty string.
    /// </summary>
    private void ObtenerListaAlumnosNoMatriculados(List<int> clientesSeleccionados) {
      DataTable table = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente);
      listaAlumnosNoMatriculados = new List<int>();
      listaAlumnosEstadoExpediente = new Dictionary<int, string>();
      foreach (int idcli in clientesSeleccionados) {
        DataRow[] dr = table.Select($"icodcli = {idcli}");
        if (dr.Length == 0)
          listaAlumnosNoMatriculados.Add(idcli);
        else {
          string estadoCursoAlumno = (string) (dr[0]["estadocurso"] != DBNull.Value ? dr[0]["estadocurso"] : "");
          listaAlumnosEstadoExpediente.Add(idcli, estadoCursoAlumno);
        }
      }
    }

    /// <summary>
    /// Joins the names found, each with a newline before it, so clients A and B give "\nA\nB".
    /// Missing clients and empty names are left out, and an empty list gives "".
    /// </summary>
    private string ObtenerNombresAlumnosNoMatriculados(List<int> listaAlumnosNoMatriculados) {
      clientes clialumno = new clientes();
      string strAlumnosNoMatriculados = "";
      foreach (int codcliAlumno in listaAlumnosNoMatriculados) {
        clialumno = ServicioClientes.buscarCliente(instancia, numEmpresa, codcliAlumno, true);
        if (clialumno != null && !string.IsNullOrEmpty(clialumno.snombrecli))
          strAlumnosNoMatriculados += "\n" + clialumno.snombrecli;
      }
      return strAlumnosNoMatriculados;
    }
    

    /// <summary>
    /// Counts rows whose confirmado is 1 and that are not marked 2; this needs a loaded table that
    /// has the confirmado column.
    /// </summary>
    private int obtenerNumConfirmados() {
      return tabla.AsEnumerable().Where(x => x["confirmado"].ToString() == "1" && !((int) x[COLUMNACONTROL] == 2)).ToList().Count;
    }

    /// <summary>
    /// Counts rows added in this edit as not in the file (control -1) whose state is the
    /// MATRICULADO text; it gives 0 when no table is loaded.
    /// </summary>
    private int obtenerMatriculadosPendientesDeAltaEnRejilla() {
      if (tabla == null)
        return 0;
      string matriculado = Modelo.GestionFormativa.GestionFormativa.EstadoCurso.MATRICULADO.ToDescription();
      return tabla.AsEnumerable().Count(x => (int) x[COLUMNACONTROL] == -1 && x["estadocurso"].ToString() == matriculado);
    }

    /// <summary>
    /// The message words follow the client type's gendered labels. Yes gives MATRICULADO and any
    /// other answer gives TRAMITADO, which is the state named in the prompt.
    /// </summary>
    private Modelo.GestionFormativa.GestionFormativa.EstadoCurso seleccionEstadoAltaAlumnosNoMatriculados(int numClientes, string nombresNoMatriculados) {
      var etiquetas = Comun.AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);
      string mensaje = string.Format("{0} siguientes {1} no están matriculad{2}s en el curso:{3}\n\n¿Deseas matricularl{2}s? (No: {4})",
                                     etiquetas["Los"], etiquetas["clientes"], etiquetas["o"], nombresNoMatriculados,
                                     Modelo.GestionFormativa.GestionFormativa.EstadoCurso.TRAMITADO.ToDescription());
      return MessageBoxHelper.ShowQuestion(mensaje) == DialogResult.Yes ? Modelo.GestionFormativa.GestionFormativa.EstadoCurso.MATRICULADO
                                                                         : Modelo.GestionFormativa.GestionFormativa.EstadoCurso.TRAMITADO;
    }
    /// <summary>
    /// Reads the class limit from the file's campotipo1 field. "25" gives 25 with no error. A
    /// missing file, an empty field or text such as "abc" returns 0 with an error asking for the
    /// maximum, since TryParse leaves 0 when it fails.
    /// </summary>
    private int obtenerMaxAlumnosCurso(out string error) {
      expedien exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
      int maxalucurso = 0;
      error = "";
      if (exp == null ||
          string.IsNullOrEmpty(exp.campotipo1) ||
          !int.TryParse(exp.campotipo1, out maxalucurso)) {
        error = string.Format("Debes indicar un Nº Máximo de {0}", Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, true).ToLower());
      }

      return maxalucurso;

    }
    #endregion
  }
}
