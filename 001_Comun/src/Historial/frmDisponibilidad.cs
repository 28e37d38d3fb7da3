/*
 * Lets the user search free agenda slots (bloqueAgenda) by user, weekday, date range and hour
 * range, lists them in a grid, and returns the chosen one in BloqueSeleccionado. Each filter
 * control's handler updates its matching field and restarts a debounce timer. When the timer
 * ticks, CargarDatos queries GestorDisponibilidad inside a progress dialog and fills a fresh table
 * and block dictionary, which replace the shown ones only if that dialog returns OK. The user
 * picks a slot with the Seleccionar button, a double-click or Enter. When an idPeticion was given,
 * the slot's fields are also written through ServicioComun.crearComboValores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Disponibilidad;
using Modelo.Entidades;
using Modelo.Logs;

namespace Comun.Historial {
		using static Modelo.Factorias.Servicios;
		public partial class frmDisponibilidad : Controles.IxraLix.LorreVik {

			/// <summary>
			/// Set by seleccionarBloque from the selected grid row. It is null when no row is
			/// selected or when the dialog is closed without selecting.
			/// </summary>
			public bloqueAgenda BloqueSeleccionado { get; private set; }


			private string instancia;
			private int numEmpresa;
      private Operador operador;

      /// <summary>
      /// Becomes true at the end of cargarDatosBasicos; until then reiniciarTimer does nothing.
      /// </summary>
      private bool frmIniciado;


			/// <summary>
			/// Maps user name to user code, with names as keys, so of two users sharing a name only
			/// the first is kept. It is read both ways: name to code for the combo, and code to
			/// name when filling rows.
			/// </summary>
			private Dictionary<string, int> catalogoUsuarios;
      private DateTime fechaDesde;
      private DateTime fechaHasta;
      /// <summary>
      /// Null when the time box text can't be parsed; that null is then passed as it is to the
      /// query.
      /// </summary>
      private DateTime? horaDesde;
      private DateTime? horaHasta;
      private List<int> usuSeleccionados;
      private List<DayOfWeek> diasSeleccionados;

      /// <summary>
      /// Indexed by DayOfWeek value, so Sunday (0) comes first and
      /// diasSemana[(int)DayOfWeek.Wednesday] is "Miércoles".
      /// </summary>
      private String[] diasSemana = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado"};

      private DataTable sourceGrid;  // Tabla fuente que se utiliza para obtener las filas en el grid
			/// <summary>
			/// Filled by CargarGrid during a load and bound to the grid only if the load succeeds;
			/// until then sourceGrid keeps the rows on screen.
			/// </summary>
			private DataTable tablaDatos;
      private GestorDisponibilidad gestor;
      private Dictionary<int, bloqueAgenda> listaBloques;  // Para saber los datos del huecoDisponibilidad según la fila que se selecciona
      /// <summary>
      /// Built alongside tablaDatos and swapped into listaBloques together with it, so row "num"
      /// values and dictionary keys come from the same load.
      /// </summary>
      private Dictionary<int, bloqueAgenda> bloquesNuevos = new Dictionary<int, bloqueAgenda>();

      /// <summary>
      /// True while a load runs; it stops timer restarts and ticks so a new search can't start
      /// inside another.
      /// </summary>
      private bool cargando;
      /// <summary>
      /// Set by the time boxes' TextChanged handlers and cleared by reiniciarTimer, which re-reads
      /// only the box that changed.
      /// </summary>
      private bool horaDesdeCambiada;
      private bool horaHastaCambiada;

      String idPeticion;


			/// <summary>
			/// Order matters: controls get their initial values before asociarEventos attaches the
			/// handlers, so none of these settings starts a search. The first load happens in
			/// frmDisponibilidad_Load.
			/// </summary>
			public frmDisponibilidad(string instancia, int numEmpresa, config configuracion, int usuarioSel, Operador operadorActual, string idpeticion = null) {
				InitializeComponent();
				cargarDatosBasicos(instancia, numEmpresa, configuracion, usuarioSel, operadorActual, idpeticion);
				crearGridDatos();
				tablaDatos = crearDataTable();
				sourceGrid = crearDataTable();
				cargarListaUsuarios();
        cargarComboDias();
        asociarEventos();
      }


			private void cargarDatosBasicos(string instancia, int numEmpresa, config configuracion, int usuarioSel, Operador operadorActual, String idPeticion) {
				this.instancia = instancia;
				this.numEmpresa = numEmpresa;
				operador = operadorActual;

				this.idPeticion = idPeticion;

				// Fechas de filtrado: se asigna por defecto del día actual hasta una semana después
				fechaDesde = System.DateTime.Today;
        // Field and picker are set side by side because the handlers that keep them in step are
        // not attached yet.
        dateDesde.Value = fechaDesde;
				fechaHasta = fechaDesde.AddDays(7);
        dateHasta.Value = fechaHasta;
	      // Obtiene las horas mínima y máxima que deben visualizarse
	      confagenda confAgenda = ServicioComun.obtenerConfiguracionAgenda(instancia, operador.CodOpe, ObtenerConfiguracion.version.Sql);

        timeDesde.Value = confAgenda.horainiofic;
        horaDesde = confAgenda.horainiofic;
				timeHasta.Value = confAgenda.horafinofic;
        horaHasta = confAgenda.horafinofic;

        gestor = new GestorDisponibilidad(instancia, numEmpresa, configuracion);
				usuSeleccionados = new List<int> { usuarioSel };
        diasSeleccionados = new List<DayOfWeek>();
        listaBloques = new Dictionary<int, bloqueAgenda>();
        frmIniciado = true;
			}


			private void crearGridDatos() {
				List<IColumnaGrid> columnas = new List<IColumnaGrid>();

        // "num" carries the block's key in listaBloques, which seleccionarBloque reads back; the
        // column has zero width.
        columnas.Add(new ColumnaGridTexto("", "num", 0, false));
        columnas.Add(new ColumnaGridTexto("Fecha", "fecha", 70));
				columnas.Add(new ColumnaGridTexto("Día Semana", "dia", 80));
				columnas.Add(new ColumnaGridTexto("Hora Inicio", "horaini", 60));
				columnas.Add(new ColumnaGridTexto("Hora Final", "horafin", 60));
        columnas.Add(new ColumnaGridTexto("Usuario", "nomusuario", 100));
				
				gridDatos.añadirColumnas(columnas);
			 	gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
        foreach (DataGridViewColumn column in gridDatos.Columns) {
          if (column.Name != "nomusuario")
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
        gridDatos.Columns["nomusuario"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      }

			/// <summary>
			/// Every column is a string, so dates and hours are stored already formatted.
			/// </summary>
			private DataTable crearDataTable() {
				List<string> listaColumnas = new List<string> {
					"num", "fecha", "dia", "horaini", "horafin", "nomusuario"
        };

				var dt = new DataTable();
				foreach (string columna in listaColumnas)
					dt.Columns.Add(columna, typeof(string));
				return dt;
			}


			private void cargarListaUsuarios() {
				catalogoUsuarios = new Dictionary<string, int>();

				subusu todos = new subusu {
					icodsubusu = -1,
					nombre     = "Todos"
				};
        comboUsuarios.Items.Add(todos);
        comboUsuarios.DisplayMember = "nombre";
        comboUsuarios.SelectedIndex = 0;
				
				var usuarios = ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
				foreach(subusu usu in usuarios) {
					if(!catalogoUsuarios.ContainsKey(usu.nombre)) {
						catalogoUsuarios.Add(usu.nombre, usu.icodsubusu);
            comboUsuarios.Items.Add(usu);
            if (usuSeleccionados.Contains(usu.icodsubusu))
              comboUsuarios.SelectedIndex = comboUsuarios.Items.Count - 1;
          }
				}
			}

      private void cargarComboDias() {
        comboDias.Items.Add("Todos");
        comboDias.SelectedIndex = 0;
        for (int i = 1; i < diasSemana.Length; i++)
          comboDias.Items.Add(diasSemana[i]);
      }

      private void obtenerDiasSeleccionados() {
        diasSeleccionados.Clear();
        // The text's position in diasSemana is its DayOfWeek value: "Martes" is at 2, giving
        // DayOfWeek.Tuesday.
        String diaTxt = Convert.ToString(comboDias.SelectedItem) ?? "";
        if (diaTxt != "Todos") {
          for (int i = 0; i < diasSemana.Length; i++) {
            if (diasSemana[i] == diaTxt) {
              diasSeleccionados.Add((DayOfWeek) i);
              break;
            }
          }
        }
      }
      private void obtenerUsuariosSeleccionados() {
        usuSeleccionados.Clear();
        object item = comboUsuarios.SelectedItem;
        if (item != null) {  // Puede estar desactivado en los eventos INICIALIZING
          subusu usuTxt = (subusu)comboUsuarios.SelectedItem;
          if (catalogoUsuarios.ContainsKey(usuTxt.nombre))
            usuSeleccionados.Add(catalogoUsuarios[usuTxt.nombre]);
        }
      }

			/// <summary>
			/// Runs doWork_recargaDatos through a modal ProgressForm. On any result other than OK
			/// the previous rows and blocks stay in place. Errors are logged and shown to the user,
			/// not rethrown.
			/// </summary>
			private void CargarDatos() {
        try {
          cargando = true;
          ProgressForm loadingThread = new ProgressForm();
          loadingThread.StartPosition = FormStartPosition.CenterParent;
          loadingThread.DoWork += doWork_recargaDatos;
          loadingThread.Style = ProgressBarStyle.Blocks;

          if (loadingThread.ShowDialog(this) == DialogResult.OK) {
            // The filled table becomes the grid source. The finally below puts a new empty one in
            // its place, so the next search never adds rows to the table already on screen.
            sourceGrid = tablaDatos;
            gridDatos.DataSource = sourceGrid;
            listaBloques = bloquesNuevos;
            bloquesNuevos = new Dictionary<int, bloqueAgenda>();
          }
        } catch (Exception ex) {
          LogManager.RecordError("Error al cargar los datos de disponibilidad: " + ex);
          MessageBoxHelper.ShowError("Se ha producido un error al buscar huecos disponibles");
        } finally {
          tablaDatos = crearDataTable();
          // Cleared in finally, so a failed load doesn't leave the timer blocked for good.
          cargando = false;
        }
			}

      private void doWork_recargaDatos(object sender, EventArgs e) {
        // Uses the filter fields as they stand when the load starts.
        List<bloqueAgenda> huecosDisponibilidad = gestor.cargarHuecosDisponibles(usuSeleccionados, 
                                              fechaDesde, fechaHasta, horaDesde, horaHasta, diasSeleccionados);
        CargarGrid(huecosDisponibilidad);
      }


      /// <summary>
      /// Rebuilds bloquesNuevos in step with the rows. Each row's "num" is the block's index in the
      /// list, so seleccionarBloque can find it in listaBloques after the user sorts or reorders the grid.
      /// </summary>
      private void CargarGrid(List<bloqueAgenda> huecos) {
        bloquesNuevos.Clear();
        for (int i = 0; i < huecos.Count; i++) {
          bloqueAgenda huecoActual = huecos[i];
          bloquesNuevos.Add(i, huecoActual);

          DataRow dtRow = tablaDatos.NewRow();
          dtRow["num"]      = Convert.ToString(i);
          dtRow["fecha"]    = obtenerDescripcionFecha(huecoActual.fecha);
          dtRow["dia"]      = diasSemana[(int) huecoActual.fecha.DayOfWeek];
          dtRow["horaini"]  = huecoActual.horaInicio.ToShortTimeString();
          // End time is start plus the slot length: a horaInicio of 09:30 with minutos 45 shows
          // 10:15.
          dtRow["horafin"]  = huecoActual.horaInicio.AddMinutes(huecoActual.minutos).ToShortTimeString();
          // Reverse lookup by code; when no catalogue user matches, the cell stays empty.
          foreach(string nombre in catalogoUsuarios.Keys) {
            if (catalogoUsuarios[nombre] == huecoActual.usuario) {
              dtRow["nomusuario"] = nombre;
              break;
            }
          }
          tablaDatos.Rows.Add(dtRow);
        }
      }


      /// <summary>
      /// Debounce: each filter change restarts the timer, so a search runs only once the period
      /// passes with no further change. The period is 1000 ms for combos and dates and 2500 ms
      /// while typing hours.
      /// </summary>
      private void reiniciarTimer(int? periodo = null) {
        if (frmIniciado) {  // No debe ejecutar el código mientras se está cargando el formulario
          if (horaDesdeCambiada) {
            if (!DateTime.TryParse(timeDesde.Text, out DateTime horaDes)) {
              horaDesde = null;
            } else {
              horaDesde = timeDesde.Value;
              // Keeps the range ordered by moving the end one hour past the new start: start 14:00
              // with end 12:00 gives end 15:00. From hour 23 on, the end equals the start so it
              // stays within the day.
              if (horaHasta != null && horaHasta < horaDesde) {
                if (horaDesde.Value.Hour < 23)
                  horaHasta = horaDesde.Value.AddHours(1);
                else
                  horaHasta = horaDesde;
                // Written with the handler detached, so the correction doesn't set
                // horaHastaCambiada and start another cycle.
                modificarTimeBoxTextChanged(timeHasta, horaHasta.Value, horaHasta_TextChanged);
              }
            }
            horaDesdeCambiada = false;
          }

          if (horaHastaCambiada) {
            if (!DateTime.TryParse(timeHasta.Text, out DateTime horaHas)) {
              horaHasta = null;
            } else {
              // An end typed before the start is not accepted; it is overwritten with start plus
              // one hour by the same rule as above.
              if (horaDesde != null && horaDesde > timeHasta.Value) {
                if (horaDesde.Value.Hour < 23)
                  horaHasta = horaDesde.Value.AddHours(1);
                else
                  horaHasta = horaDesde;
                modificarTimeBoxTextChanged(timeHasta, horaHasta.Value, horaHasta_TextChanged);
              } else
                horaHasta = timeHasta.Value;
            }
            horaHastaCambiada = false;
          }

          if (!cargando) {
            timerFiltrar.Interval = periodo ?? 1000;
            // Stop then Start resets the countdown of a timer that is already running.
            timerFiltrar.Stop();
            timerFiltrar.Start();
          }
        }
      }

      private void asociarEventos() {
        comboUsuarios.SelectedValueChanged += comboUsuarios_EditValueChanged;
        comboDias.SelectedValueChanged += comboDias_EditValueChanged;

        dateDesde.ValueChanged += dateDesde_ValueChanged;
        dateHasta.ValueChanged += dateHasta_ValueChanged;
        timeDesde.TextChanged += horaDesde_TextChanged;
        timeHasta.TextChanged += horaHasta_TextChanged;
      }

      /// <summary>
      /// Compares the whole DateTime with today, so only midnight values show "Hoy" or "Mañana";
      /// any other value shows the short date.
      /// </summary>
      private String obtenerDescripcionFecha(DateTime fecha) {
        if (fecha == DateTime.Today)
          return "Hoy";
        else if (fecha == DateTime.Today.AddDays(1))
          return "Mañana";
        else
          return fecha.ToShortDateString();
      }

      /// <summary>
      /// Detaching the handler around the assignment keeps a change made in code from counting as a
      /// user edit.
      /// </summary>
      private void modificarTimeBoxTextChanged(Controles.TimeTextBox timeBox, DateTime fecha, EventHandler metodoEvento) {
        timeBox.TextChanged -= metodoEvento;
        timeBox.Value = fecha;
        timeBox.TextChanged += metodoEvento;
      }

      private void seleccionarBloque() {
        if (gridDatos.SelectedRows.Count > 0) {
          DataGridViewRow dtRow = gridDatos.SelectedRows[0];
          int num = Convert.ToInt32(dtRow.Cells["num"].Value);
          BloqueSeleccionado = listaBloques[num];
        } else
          BloqueSeleccionado = null;

        if (BloqueSeleccionado != null) {
          // The four fields of the chosen block are stored as strings under fixed names for that
          // request.
          if (idPeticion != null) {
            ServicioComun.crearComboValores(instancia, idPeticion, "fecha", Convert.ToString(BloqueSeleccionado.fecha));
            ServicioComun.crearComboValores(instancia, idPeticion, "horainicio", Convert.ToString(BloqueSeleccionado.horaInicio));
            ServicioComun.crearComboValores(instancia, idPeticion, "minutos", Convert.ToString(BloqueSeleccionado.minutos));
            ServicioComun.crearComboValores(instancia, idPeticion, "usuario", Convert.ToString(BloqueSeleccionado.usuario));
          }
        }
      }

      private void cerrar() {
				Close();
			}


			private void frmDisponibilidad_Load(object sender, EventArgs e) {
				CargarDatos();
			}

      private void frmDisponibilidad_Shown(object sender, EventArgs e) {
        gridDatos.Focus();
      }

      private void timerFiltrar_Tick(object sender, EventArgs e) {
        // Stopped first so that each burst of changes gives a single load.
        timerFiltrar.Stop();
        if (!cargando)
          CargarDatos();
      }

      private void comboUsuarios_EditValueChanged(object sender, EventArgs e) {
				obtenerUsuariosSeleccionados();
				reiniciarTimer();
			}

      private void comboDias_EditValueChanged(object sender, EventArgs e) {
        obtenerDiasSeleccionados();
        reiniciarTimer();
      }

			private void combo_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
        Controles.IxraLix.MNCheckedComboBoxEdit combo = (Controles.IxraLix.MNCheckedComboBoxEdit)sender;
				for (int i = 0; i < combo.Properties.Items.Count; i++) {
					if (combo.Properties.Items[i].CheckState != CheckState.Checked)
						return;
				}
				e.DisplayText = "Todos";
			}

      private void gridDatos_DoubleClick(object sender, EventArgs e) {
        // Goes through the button, so double-click, selection and closing follow the same path as
        // clicking Seleccionar.
        btnSeleccionar.PerformClick();
      }

      private void dateDesde_ValueChanged(object sender, EventArgs e) {
        fechaDesde = dateDesde.Value;
        // Pulls the end date up to the start so the range never runs backwards.
        if (dateDesde.Value > dateHasta.Value) {
          dateHasta.Value = dateDesde.Value;
          fechaHasta = dateHasta.Value;
        }
        reiniciarTimer();
      }

      private void dateHasta_ValueChanged(object sender, EventArgs e) {
        // An end date earlier than the start is reset to the start before it is stored.
        if (dateHasta.Value < dateDesde.Value)
          dateHasta.Value = dateDesde.Value;
        fechaHasta = dateHasta.Value;
        reiniciarTimer();
			}

      private void horaDesde_TextChanged(object sender, EventArgs e) {
        horaDesdeCambiada = true;
        reiniciarTimer(2500);
      }

			private void horaHasta_TextChanged(object sender, EventArgs e) {
        horaHastaCambiada = true;
        reiniciarTimer(2500);
      }

      private void btnSeleccionar_Click(object sender, EventArgs e) {
        seleccionarBloque();
        cerrar();
      }

      private void btnCancelar_Click(object sender, EventArgs e) {
        cerrar();
      }

      /// <summary>
      /// Escape or Alt+C cancels; Enter or Alt+A selects the current row and closes with OK. The
      /// key is still passed on to base afterwards.
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
        if (keyData == (Keys.Escape) || keyData == (Keys.Alt | Keys.C)) {
          this.DialogResult = DialogResult.Cancel;
          cerrar();
        } else if (keyData == (Keys.Return) || keyData == (Keys.Alt | Keys.A)) {
          seleccionarBloque();
          this.DialogResult = DialogResult.OK;
          cerrar();
        }
        return base.ProcessCmdKey(ref msg, keyData);
      }


  }

}
