/*
 * Loads the panel's DataTable from the service that matches its context, adds computed columns,
 * and binds it to the grid. The context can be a per-client or per-expediente list, an expediente,
 * a legal file, a poder, an opportunity or task, or a client relation. Seat indicators come from
 * the loaded table: CargarIndicadoresPlazas sets the total, and ActualizarIndicadoresPlazas
 * subtracts the table's row count, so CargarTabla should run first. The static
 * AñadirClienteAExpediente checks course capacity and conflicts with contrarios before linking
 * each client by type. The remaining helpers read keys from the selected grid row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Clientes;
using Comun.Clientes.Paneles;

using Comun.Expedientes.Pestañas.Alumnos;

using Controles;
using DevExpress.XtraGrid.Views.Base;
using Modelo;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;

using Modelo.GestionFormativa;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Servicios.ServicioContrarios;

namespace Comun.Expedientes.Pestañas
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlPestañaClientes : UserControl, IActuNotificable
	{
        /// <summary>
        /// Sets the total seats and then refreshes the occupied and free counts. This only runs
        /// when GestionIndividualAlumnos is on.
        /// </summary>
        private void CargarIndicadoresPlazas()
        {
            if(!GestionIndividualAlumnos)
                return;
            // Looks up the actuación by company, expediente, year, date and line. The result is
            // kept in _actuacionExp and may be null.
            _actuacionExp = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);

            //*¿Es actuación?
            if (_actuacionExp != null)
                tipoClase = _actuacionExp.tipoClase;

            //*Para curso de la actuación en num_plazas
            int plazas = _actuacionExp?.numPlazas ?? 0;

            // The expediente's campotipo1 is the fallback when there is no actuación or it has no
            // numPlazas, and the class type is "Curso". When there is no actuación, only the
            // tipoClase field carried over from before can match.
            if (_actuacionExp?.numPlazas == null && (_actuacionExp?.tipoClase == "Curso" || tipoClase == "Curso"))
            {
                //*Para curso del expediente en campotipo1
                var _expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear);

                // TryParse sets plazas to 0 on failure. For example, "25" gives 25, while "" or
                // "n/a" gives 0.
                int.TryParse(_expediente.campotipo1, out plazas);
            }
            // Stored before the update so that ActualizarIndicadoresPlazas reads the new total.
            numPlazas.IntValue = plazas;
            ActualizarIndicadoresPlazas();
        }

        private void ActualizarIndicadoresPlazas()
        {

            if (!GestionIndividualAlumnos)
                return;

            // A null or unloaded table counts as 0 occupied.
            numOcupadas.IntValue = tabla?.Rows?.Count ?? 0;
            // The result is not clamped. For example, 20 seats with 15 rows gives 5, but 20 seats
            // with 22 rows gives -2.
            numDisponibles.IntValue = numPlazas.IntValue - numOcupadas.IntValue;
        }

        /// <summary>
        /// Refreshes the seat counters and, when course indicators are shown, the footer values.
        /// forzarRecargaBaseDeDatos only controls the database recalculation in the
        /// visible-indicators branch.
        /// </summary>
        private void ActualizarIndicadores(bool forzarRecargaBaseDeDatos= true)
        {
            ActualizarIndicadoresPlazas();
            //Realizamos el cálculo del numero de alumnos dentro de un panel
            if (MostrarIndicadoresCurso)
            {
                // Stays 0 for client types other than Alumno, Paciente and Cliente.
                int alumconaportac = 0;
                //*Contador de plazas ocupadas para todos los alumnos con aportación
                switch (tipoCliente)
                {
                    case ServicioClientes.tipoCliente.Alumno:
                        alumconaportac = ServicioExpedientes.PlazasOcupadasCursoAlumnos(instancia, numEmpresa, inumexp, iyear);
                        break;
                    case ServicioClientes.tipoCliente.Paciente:
                        alumconaportac = ServicioExpedientes.PlazasOcupadasCursoPacientes(instancia, numEmpresa, inumexp, iyear);
                        break;
                    case ServicioClientes.tipoCliente.Cliente:
                        alumconaportac = ServicioExpedientes.PlazasOcupadasCursoClientes(instancia, numEmpresa, inumexp, iyear);
                        break;
                }

                // Footer key "1" shows the grid row count. Key "2" is left unchanged for the
                // per-expediente list.
                pnlIndicadoresPie.ActualizarValor("1", grid.Rows.Count.ToString()); //Mostramos el numero de registros de la lista
                if (!this.EsISegexpClientes)
                {
                    pnlIndicadoresPie.ActualizarValor("2", alumconaportac.ToString()); //Mostramos el N de plazas concretas
                }
                // When indicators are hidden, the else branch below still recalculates whenever
                // bcontrolcursos is on, regardless of the flag.
                if (forzarRecargaBaseDeDatos)
					GestionFormativa.RecalcularIndicadoresOcupacionCursos(instancia, numEmpresa, inumexp, iyear); //Actualizamos los indicadores en campoLibre2
			}
            else if (configuracion.bcontrolcursos)
                GestionFormativa.RecalcularIndicadoresOcupacionCursos(instancia, numEmpresa, inumexp, iyear); //Actualizamos los indicadores en campoLibre2
        }

		/// <summary>
		/// Rebuilds the table unless one exists and forzarRecarga is false. recargarNotificada
		/// suppresses the outgoing update notifications.
		/// </summary>
		private void CargarTabla(bool forzarRecarga, bool recargarNotificada=false)
		{
            if (tabla!=null && !forzarRecarga)
                return;
            // Detached so that rebinding does not raise cell validation. It is reattached in the
            // finally block below.
            grid.CellValidating -= grid_CellValidating;
		    List<int> incluirsolo = null;
		    if (EsISegCliClientes)
		    {
                tabla = CargarTablaISegCliClientes();
                if (tabla != null)
                {
                    // The key on icodtercero lets rows be found by that code and rejects
                    // duplicates. The control column defaults to 0 for every row.
                    tabla.PrimaryKey=new DataColumn[] { tabla.Columns["icodtercero"] };
                    tabla.Columns.Add(new DataColumn()
                    {
                        ColumnName = COLUMNACONTROL,
                        DataType = typeof(int),
                        DefaultValue = 0
                    });
                }
		    }

		    else if (EsISegexpClientes)
		    {
                tabla = CargarTablaISegexpClientes();
                if (tabla != null)
                {
                    // This list has no primary key, so repeated codes are allowed.
                    tabla.PrimaryKey = null;
                        tabla.Columns.Add(new DataColumn()
                        {
                            ColumnName = COLUMNACONTROL,
                            DataType = typeof(int),
                            DefaultValue = 0
                        });
                }
		    }
		    else if (EsExpediente)
		    {
		        // incluirsolo is null here, so no filter list is passed to the service.
		        tabla = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, tipoCliente, incluirsolo);
                if (tipoCliente == ServicioClientes.tipoCliente.Alumno)
		        {
                    if (GestionClases)
                    {
                        // Counts patients on the same expediente when classes are managed. The
                        // Paciente branch below does the reverse.
                        matriculadosDeOtroTipo = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, ServicioClientes.tipoCliente.Paciente, incluirsolo).Rows.Count;
                    }
                    if (GestionCursos)
                    {
                        tabla.Columns.Add("numPrevCobros", typeof(int));
                        tabla.Columns.Add("tienePrevCobros", typeof(int));
                        var previsiones=ServicioExpedientes.ObtenerNumPrevisionesPorAlumno(instancia, numEmpresa, inumexp, iyear);

                        // Clients missing from the dictionary get 0. For example, with previsiones
                        // {12: 3}, client 12 gets numPrevCobros 3 and tienePrevCobros 1, while
                        // client 15 gets 0 and 0.
                        for (var i = 0; i < tabla.Rows.Count; i++)
                        {
                            var idcliente = tabla.Rows[i].Field<int>("icodcli");
                            tabla.Rows[i]["numPrevCobros"] = previsiones.ContainsKey(idcliente) ? previsiones[idcliente] : 0;
                            tabla.Rows[i]["tienePrevCobros"] = tabla.Rows[i].Field<int>("numPrevCobros") > 0 ? 1 : 0;
                        }
                    }

                    tabla.Columns.Add(new DataColumn()
                    {
                        ColumnName = COLUMNACONTROL,
                        DataType = typeof(int),
                        DefaultValue = 0
                    });
                    // Runs after the control column exists on the table.
                    confirmarMatriculados();
                }
				// Adds a student count per client and multiplies it by precioalum to give
				// importetotalum.
				if (configuracion.bverBonificacion == 1 && tipoCliente == ServicioClientes.tipoCliente.Cliente)
				{
					//*Numalumconcurso y sumatorio de los importe totales
					tabla.Columns.Add("numalum", typeof(int));
					tabla.Columns.Add("importetotalum", typeof(decimal));
					var dictionary = ServicioExpedientes.obtenerTotalAlumRelCliCurso(contexto,inumexp, iyear, configuracion.bEstadoCursoPorTipo, itipoexp);

					for (int i = 0; i < tabla.Rows.Count; i++)
					{
						int id = tabla.Rows[i].Field<int>("icodcli");
                        tabla.Rows[i]["numalum"] = dictionary.ContainsKey(id) ? dictionary[id] : 0;
						var numalum = tabla.Rows[i].Field<int>("numalum");
                        // A null precioalum counts as zero. For example, 150.00 with 4 students
                        // gives 600.00, and null with 4 gives 0.
                        tabla.Rows[i]["importetotalum"] = (tabla.Rows[i].Field<decimal?>("precioalum") ?? decimal.Zero) * numalum;
					}
				}
				if (tipoCliente == ServicioClientes.tipoCliente.Paciente && configuracion.bveralumno == 1)
				{
					matriculadosDeOtroTipo = ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, ServicioClientes.tipoCliente.Alumno, incluirsolo).Rows.Count;
				}

				// Notifies only on forced reloads that were not themselves started by a
				// notification.
				if (forzarRecarga && !recargarNotificada)
                    this.notificarAvisoActualizacion();
		    }
		    else if (this.EsJuridico)
		    {
		        switch (tipoFichero)
		        {
                    case ServicioFicheros.TipoFichero.Abogados:
		                tabla = ServicioAbogados.obtenerTercerosAbogado(instancia, numEmpresa, icodcli);
		                break;
                        case ServicioFicheros.TipoFichero.Procuradores:
		                tabla = ServicioProcuradores.obtenerTercerosProcurador(instancia, numEmpresa, icodcli);
		                break;
                        case ServicioFicheros.TipoFichero.Representante:
		                tabla = ServicioFicherosPersonales.obtenerListaTerceros<clipersod1>(instancia, numEmpresa, icodcli);
                            break;
		        }
		    }
		    else if (EsPoder)
		    {
		        tabla = ServicioPoderes.obtenerClientesPoder(instancia, numEmpresa, icodcli);
		    }
            else if (this.EsOporTarea)
		    {
                tabla = ServicioOportunidades.obtenerClientesRelacionadosPorTipo(instancia, numEmpresa, icodcli, tipoCliente);
            }
            else
		    {
		        // Marks the panel as a client-relation list. This is the fallback when no other
		        // context flag is set.
		        EsRelacionClientes = true;
                tabla = ServicioClientes.obtenerClientesRelacionadosPorTipo(instancia, numEmpresa, icodcli, tipoClienteOrigen, tipoCliente, incluirsolo, true);
		    }


		    // Worker lists notify after a forced reload in any context.
		    if (tipoCliente == ServicioClientes.tipoCliente.Trabajador && forzarRecarga && !recargarNotificada)
		        this.notificarAvisoActualizacion();

            try
		    {
		        grid.Refreshing = true;
                // Binding happens inside try so that the validation handler and the Refreshing
                // flag are restored even if binding throws.
                grid.DataSource = tabla;
		    }
		    finally
		    {
		        grid.CellValidating += grid_CellValidating;
		        grid.Refreshing = false;
		        // Poder lists notify only when a row is selected after binding.
		        if(EsPoder&& forzarRecarga && !recargarNotificada && grid.SelectedRows.Count>0)
                    this.notificarAvisoActualizacion();
		    }
		}

		/// <summary>
		/// Returns the icodcli of the first selected row, or -1 when nothing is selected.
		/// </summary>
		public int getIcodcliSeleccionado()
		{
			if (grid.SelectedRows.Count == 0)
				return -1;

			var codcli = Convert.ToInt32(grid.SelectedRows[0].Cells["icodcli"].Value);

			return codcli;
		}

		private int getLineaSeleccionada()
		{
			if (grid.SelectedRows.Count == 0)
				return -1;
			// Uses the grid index of the first selected row.
			return getLineaSeleccionada(grid.SelectedRows[0].Index);
		}

		/// <summary>
		/// Reads the "linea" cell of the given row index as an int.
		/// </summary>
		private int getLineaSeleccionada(int row)
		{
			var codigo = Convert.ToInt32(grid.Rows[row].Cells["linea"].Value);
			return codigo;
		}

       

        /// <summary>
        /// Returns -1 when nothing is selected, when the grid has no "id" column, or when the cell
        /// converts to null.
        /// </summary>
        private int getIdSeleccionado()
        {
            if (grid.SelectedRows.Count == 0 || !grid.Columns.Contains("id"))
                return -1;

            var idrel = grid.SelectedRows[0].Cells["id"].Value;
            var id = FactoriaConexionSqlServer.getNullableInt(idrel);
            return id ?? -1;
        }

		/// <summary>
		/// Links each code in icodclis to the expediente using the service for tipoCliente. It
		/// returns false on a capacity failure, on an unsupported type, or when nothing was added
		/// because of -2 or -3. Codes handled before an unsupported type stay linked.
		/// </summary>
		public static bool AñadirClienteAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, List<int> icodclis, ServicioClientes.tipoCliente tipoCliente, config configuracion, string estadoAlumno, bool verdatosexp = false, bool esTraspaso = false, IExclipro expclipro=null)
		{
			string descexp = ServicioExpedientes.GetDescripcionExpediente(instancia, numEmpresa, inumexp, iyear);
			int numerr = -1;
            // Passes the company number when course states are per type, otherwise -1.
            var estadoCursoPorTipo = configuracion.bEstadoCursoPorTipo
                ? numEmpresa
                : -1;
            var dict = AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);
			int numplazas = 0;
			// The capacity check applies only to students, patients, or clients with
			// bVerCursosPorClientes. It also needs a non-empty state that counts toward the course
			// and bcontrolcursocompleto.
			if (tipoCliente == ServicioClientes.tipoCliente.Alumno || tipoCliente == ServicioClientes.tipoCliente.Paciente || (tipoCliente == ServicioClientes.tipoCliente.Cliente && configuracion.bVerCursosPorClientes))
			{
				if (!string.IsNullOrEmpty(estadoAlumno))
				{
					if (ServicioExpedientes.EsEstadoCursoContable(instancia, estadoAlumno, tipoCliente, estadoCursoPorTipo))
					{
						if (configuracion.bcontrolcursocompleto)
						{
						    string strerr;
						    int plazasLibresSobreGenerado;
							// Asks for room for icodclis.Count entries. It also fills numplazas,
							// which is later passed to the class grid.
							bool control = ServicioExpedientes.cursoTieneSuficientesPlazasLibres(instancia, numEmpresa, inumexp, iyear, icodclis.Count, configuracion, tipoCliente, out strerr, out plazasLibresSobreGenerado, out numplazas);
							if (!control)
							{
								string mostrarElerr = strerr;
								// Replaces the message with one naming the course only when strerr
								// equals the generic full-course text exactly.
								if (verdatosexp && strerr == string.Format("El curso está completo. No se pueden dar de alta {0} {1} seleccionad{2}s.", dict["los"], dict["clientes"], dict["o"]))
									mostrarElerr = string.Format("El curso: {0} está completo. No se pueden dar de alta {1} {2} seleccionad{3}s.", descexp, dict["los"], dict["clientes"], dict["o"]);
								MessageBox.Show(mostrarElerr, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
								return false;
							}

							// Any value below 1 other than -1 stops the addition, even when the
							// first check passed.
							if (plazasLibresSobreGenerado < 1 && plazasLibresSobreGenerado != -1) //*Excluimos la opcion de -1 para cursos o clases sin plazas definidas
							{
								string sn = string.Format("El curso está completo. No se pueden dar de alta {0} {1} seleccionad{2}s.", dict["los"], dict["clientes"], dict["o"]);
								if (verdatosexp)
									sn = string.Format("El curso: {0} está completo. No se pueden dar de alta {1} {2} seleccionad{3}s.", descexp, dict["los"], dict["clientes"], dict["o"]);
								MessageBox.Show(string.Format(sn, tipoCliente), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
								return false;
							}
						}
					}
				}
			}

			//*Lo apuntamos en los anteriores y posteriores_exp la relación de clientes
			List<int> nuevosclientes = new List<int>();
			// Each code is processed on its own. A refusal for one client does not stop the
			// others.
			foreach (var icodcli in icodclis)
			{
				switch (tipoCliente)
				{
					case ServicioClientes.tipoCliente.Cliente:
						var cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
                        // Matches the client's name against contrarios linked to open expedientes
                        // and asks for confirmation.
                        if (ExisteContrarioExpediente(instancia, numEmpresa, cliente.snombrecli))
                        {
                            if (MessageBox.Show($"El cliente \"{cliente.snombrecli}\" ya existe en el fichero de contrarios y está incluido en uno o más {AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true).ToLower()} abiertos. Esto puede suponer un conflicto de intereses ¿Deseas continuar igualmente?", "Aviso",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                            {
                                // Marks the client as declined. The break leaves only the switch,
                                // so the loop goes on with the next code.
                                numerr = -3;
                                break;
                            }
                        }
						// Only Cliente, Alumno and Paciente links carry estadoAlumno as
						// estadocurso.
						var expcli = new exclipro {inumexp = inumexp, iyear = iyear, icodcli = icodcli, estadocurso = estadoAlumno};
						numerr = ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, expcli, true, false, configuracion);
						break;
                    case ServicioClientes.tipoCliente.Potencial:
                        var expgenericoPot = new exclipro { inumexp = inumexp, iyear = iyear, icodcli = icodcli };
                        ServicioExpedientes.anhadirClientePotencialAExpediente(instancia, numEmpresa, expgenericoPot, configuracion, true);
                        break;
				case ServicioClientes.tipoCliente.Trabajador:
					ServicioExpedientes.anhadirTrabajadorAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli, true);
					break;
				case ServicioClientes.tipoCliente.Tercero:
					ServicioExpedientes.anhadirTerceroAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli, false);
					break;
				case ServicioClientes.tipoCliente.Proveedor:
					ServicioExpedientes.anhadirProveedorAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli,false);
					break;
				case ServicioClientes.tipoCliente.Alumno:
						var expalum = new expalumnos {inumexp = inumexp, iyear = iyear, icodcli = icodcli, estadocurso = estadoAlumno};
					// With a source record, six state fields are copied onto the new student link.
					if (expclipro != null)
					{//si se hace transferencia de un expediente concreto conservamo sus estados
						expalum.estado1 = expclipro.estado1;
						expalum.estado2 = expclipro.estado2;
						expalum.estado3 = expclipro.estado3;
						expalum.estado4 = expclipro.estado4;
						expalum.estado5 = expclipro.estado5;
						expalum.estado6 = expclipro.estado6;
					}
					numerr = ServicioExpedientes.anhadirAlumnoAExpediente(instancia, numEmpresa, expalum, configuracion,true, esTraspaso);
					break;
				case ServicioClientes.tipoCliente.Paciente:
                        var exppac = new exppacientes {inumexp = inumexp, iyear = iyear, icodcli = icodcli, estadocurso = estadoAlumno};
						numerr = ServicioExpedientes.anhadirPacienteAExpediente(instancia, numEmpresa, exppac, configuracion,true, esTraspaso);
					break;
				case ServicioClientes.tipoCliente.Compañía:
					// Compañías, voluntarios, financiadores and mascotas already linked
					// are silently skipped.
					if (!(ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, ServicioClientes.tipoCliente.Compañía)))
						ServicioExpedientes.anhadirCompaniaAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli);
					break;
				case ServicioClientes.tipoCliente.Voluntario:
					if (!(ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, ServicioClientes.tipoCliente.Voluntario)))
						ServicioExpedientes.anhadirVoluntarioAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli);
					break;
				case ServicioClientes.tipoCliente.Financiador:
					if (!(ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, ServicioClientes.tipoCliente.Financiador)))
						ServicioExpedientes.anhadirFinanciadorAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli);
					break;                    
					case ServicioClientes.tipoCliente.MascotaTutor:
						if (!(ServicioExpedientes.expedienteContieneCliente(instancia, numEmpresa, inumexp, iyear, icodcli, ServicioClientes.tipoCliente.MascotaTutor)))
							ServicioExpedientes.anhadirMascotaAExpediente(instancia, numEmpresa, inumexp, iyear, icodcli);
					break;
					default:
					// Ends the whole call, so any codes after this one are not processed.
					return false;
				}
				// A code counts as new unless numerr is -2 or -3 at this point.
				if (numerr!=-2 && numerr != -3)
				{
					nuevosclientes.Add(icodcli);
				}
			}
			// The "already added" message is shown only when the last result was -2 and no code
			// was counted as new.
			if(numerr == -2 && nuevosclientes.Count==0)
			{
				Comun.Auxiliar.MessageBoxHelper.ShowInfo($"{dict["El"]} {dict["cliente"]} ya esta añadid{dict["o"]} en el {AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false)}");
				return false;
			}else if (numerr == -3 && nuevosclientes.Count == 0) return false;
			//*Abrimos el cuadrante de clases
			if(configuracion.bvergestionclases && ServicioExpedientes.EsEstadoCursoContable(instancia, estadoAlumno, tipoCliente, estadoCursoPorTipo))
				frmGestionMatriculas.AltaMultipleClientesenClases(instancia, numEmpresa, configuracion, inumexp, iyear, nuevosclientes, tipoCliente, numplazas, estadoAlumno);
			return true;
		}
        /// <summary>
        /// Returns true on the first contrario with exactly this name that appears on an expediente
        /// whose estado is "Abierto". For example, two namesakes, where only the second has an open
        /// expediente, give true.
        /// </summary>
        private static bool ExisteContrarioExpediente(string instancia, int numEmpresa, string nombrecli)
        {
            var dat = ServicioContrarios.buscarPorCampo(instancia, numEmpresa, DbType.String, "snombreclicon", nombrecli);
            foreach (DataRow dr in dat.Rows)
            {
                // int.Parse throws if icodclicon is empty or not numeric.
                var dat2 = ServicioContrarios.obtenerExpedientesContrario(instancia, numEmpresa, int.Parse(dr["icodclicon"].ToString()));
                foreach (DataRow dr2 in dat2.Rows)
                {
                    if (dr2["estado"] != null && dr2["estado"].ToString() == "Abierto")
                        return true;
                }
            }
            return false;
        }
		/// <summary>
		/// The registry value overrides the configured default. "Simple" gives false, "Multiple"
		/// gives true, and any other value keeps ActivarSeleccionMultiple.
		/// </summary>
		bool ModoSeleccion()
		{
			//*Lee si se selecciona multiple o valores simples
			string str = Registro.leerClave("GestorConsultas\\Clientes", "Tiposeleccion");
			bool multiseleccion = ObtenerConfiguracion.ActivarSeleccionMultiple;
			if (str == "Simple")
				multiseleccion = false;
			else if (str == "Multiple")
				multiseleccion = true;
			return multiseleccion;
		}

		/// <summary>
		/// Links a worker to a client. It shows a warning and stops when the link already exists.
		/// </summary>
		private void AñadirTrabajadorACliente(int icodcli, int icodclitrabajador)
		{
			if (ServicioClientes.TieneTrabajador(instancia, numEmpresa, icodcli, icodclitrabajador))
			{
				// Chooses "al" for a masculine origin label and "a la" otherwise.
				string cambio = Modelo.Configuracion.EtiquetasIni.GeneroPorTipoCliente(tipoClienteOrigen) == Modelo.Configuracion.EtiquetasIni.Generos.Masc ? "al" : "a la"; //*Doy formato a la etiqueta
				string msg = $"El trabajador ya esta añadido {cambio} {AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoClienteOrigen, false).ToLower()}";
				MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ServicioClientes.anhadirTrabajadorACliente(instancia, numEmpresa, icodcli, icodclitrabajador);
		}
	}
}
