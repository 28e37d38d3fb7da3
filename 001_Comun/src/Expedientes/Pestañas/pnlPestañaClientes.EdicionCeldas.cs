/*
 * Handles in-place edits of the clients grid. actualizarCliente takes a row, a column and the new
 * value. It loads the matching expedient record through ServicioExpedientes according to
 * tipoCliente, copies the value into the field named by the grid column, and saves the record.
 * Records of type exclipro, expalumnos and exppacientes are saved through
 * actualizarIExcliproalumpac, along with the previous course state and payment mode captured
 * during the edit; the other kinds go through actualizarIExclipro. After a save it calls
 * notificarAvisoActualizacion, writes the value back to the cell unless the column refreshes
 * itself, and calls ActualizarIndicadores.
 */
using System;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Modelo.Factorias;
using Modelo;
using Controles.Properties;
using Controles;
using Modelo.Servicios;
using Modelo.Entidades;


namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes : System.Windows.Forms.UserControl, IActuNotificable
    {
        //ACTUALIZA LA INFO DE LOS CLIENTES.
        private bool actualizarCliente(int row, int col, object nuevoValor)
        {
            //no es linea vacia
            if (row < grid.Rows.Count && grid.Rows[row].Cells["icodcli"].Value != null)
            {
                //si la celda no tiene valor, no guardamos nada
                if (grid.Rows[row].Cells[col].Value == null)
                    return true;

                // Reached only for a row inside the grid whose icodcli cell holds a value and
                // whose edited cell is not null; otherwise the method returns true without
                // touching anything. The method returns false only when actualizarIExcliproalumpac
                // reports failure below. Every other path, saved or skipped, returns true.
                IExclipro exc = null;
                // tipoCliente picks which service lookup loads the record. Most kinds look it up
                // by getLineaSeleccionada(row), and any kind not listed here falls back to the
                // exclipro lookup, the same as Cliente.
                switch (tipoCliente)
                {
                    case tipoCliente.Cliente:
                        exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExclipro(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    case tipoCliente.Alumno:
                        int cod = 0;
                        //tratamiento de vacios
                        if (inumexp == 9999 && iyear == 1899)
                        {
                            // When inumexp is 9999 and iyear is 1899, the alumno record is found
                            // by the code in the row's icodcli cell instead of by the selected
                            // line. Convert.ToInt32 needs that cell to hold a numeric value.
                            cod = Convert.ToInt32(grid.Rows[row].Cells["icodcli"].Value);
                            exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpalumnosPorCodAlumno(instancia, numEmpresa, inumexp, iyear, cod);
                        }
                        else
                            exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    case tipoCliente.Paciente:
                        // cod is declared in the Alumno section; all sections of a switch share
                        // one scope, so here it is only reassigned.
                        cod = 0;
                        //tratamiento de vacios
                        if (inumexp == 9999 && iyear == 1899)
                        {
                            // Same rule as for alumnos: the 9999/1899 pair switches the paciente
                            // lookup to the icodcli code.
                            cod = Convert.ToInt32(grid.Rows[row].Cells["icodcli"].Value);
                            exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExppacientesPorCodPaciente(instancia, numEmpresa, inumexp, iyear, cod);
                        }
                        else
                            exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExppacientes(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    case tipoCliente.Proveedor:
                        exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpproveedor(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    case tipoCliente.Mutua:
                        exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpmutuas(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    case tipoCliente.TerceraEdad:
                        exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpterceraedad(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    case tipoCliente.Voluntario:
                        exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpvoluntarios(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                    default:
                        exc = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExclipro(instancia, numEmpresa, inumexp, iyear, getLineaSeleccionada(row));
                        break;
                }
                // No stored record for this row means there is nothing to update, so the edit is
                // dropped and still reported as success.
                if (exc == null)
                    return true;

                var nombreColumna = grid.Columns[col].Name;
                // Both recargarEnFinMetodo and recargaPropia stop the final write of nuevoValor
                // into the edited cell. The first is set by the date columns; the second is set by
                // precioalum, which writes the row's total itself.
                bool recargarEnFinMetodo = false;
                bool recargaPropia = false;
                object valorNuevoMostrar = nuevoValor;
                // estadoAntiguo and antiguaModalidadCobro stay null unless a case captures the
                // previous course state or payment mode. They are handed to
                // actualizarIExcliproalumpac after the switch.
                string estadoAntiguo = null;
                int? antiguaModalidadCobro = null;
                // The grid column name selects the field to change. Most cases compare the new
                // value with the stored one first and return true on a match, so an unchanged cell
                // triggers no save, notification or indicator refresh. A column name not listed
                // here returns true with no save.
                switch (nombreColumna)
                {
                    case "numreferencia":
                        if (!(exc is exclipro)) return true;//para cuando tengamos en el expediente el expCesta donde no tenemos esa columna
                        exclipro exclipro = (exclipro)exc;
                        if (exclipro.numreferencia == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exclipro.numreferencia = valorNuevoMostrar.ToString();
                        break;
                    case "posicion":
                        if (!(exc is exclipro)) return true;//para cuando tengamos en el expediente el expCesta donde no tenemos esa columna
                        exclipro excliproPosicion = (exclipro)exc;
                        if (excliproPosicion.posicion == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        excliproPosicion.posicion = valorNuevoMostrar.ToString();
                        break;
                    case "estado1":
                        // The estado1 to estado6 columns live on IExclipro itself, so every record
                        // type accepts them. The comparison is by string, so the new value goes
                        // through ToString for both the check and the assignment.
                        if (exc.estado1 == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exc.estado1 = valorNuevoMostrar.ToString();
                        break;
                    case "estado2":
                        if (exc.estado2 == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exc.estado2 = valorNuevoMostrar.ToString();
                        break;
                    case "estado3":
                        if (exc.estado3 == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exc.estado3 = valorNuevoMostrar.ToString();
                        break;
                    case "estado4":
                        if (exc.estado4 == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exc.estado4 = valorNuevoMostrar.ToString();
                        break;
                    case "estado5":
                        if (exc.estado5 == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exc.estado5 = valorNuevoMostrar.ToString();
                        break;
                    case "estado6":
                        if (exc.estado6 == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        exc.estado6 = valorNuevoMostrar.ToString();
                        break;
                    case "bonificado":
                        // Only expalumnos has bonificado. For any other type this case changes
                        // nothing, but it breaks out to the save below instead of returning.
                        if (exc is expalumnos)
                        {
                            expalumnos al = (expalumnos)exc;
                            if (al.bonificado == valorNuevoMostrar.ToString()) return true;
                            al.bonificado = valorNuevoMostrar.ToString();
                        }
                        break;
                    case "estadocurso":
                        if (exc is expalumnos)
                        {
                            expalumnos al = (expalumnos)exc;
                            // The previous state is kept only when the record is not the 9999/1899
                            // pair. For those records actualizarIExcliproalumpac receives a null
                            // estadoAntiguo.
                            if ((al.inumexp != 9999 && al.iyear != 1899))
                                estadoAntiguo = al.estadocurso;
                            if (al.estadocurso == valorNuevoMostrar.ToString()) return true;
                            al.estadocurso = valorNuevoMostrar.ToString();
                            // Choosing Matriculado always restamps dfmatricula with today's date,
                            // even when one was already set. The chained assignment puts the same
                            // value into both the record and the grid cell.
                            if (al.estadocurso == "Matriculado")
                            {
                                // grid.Columns.IndexOf turns the named column into the index that
                                // Cells expects.
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfmatricula"])].Value = al.dfmatricula = DateTime.Now.Date;
                            }
                            // Baja with an empty dfechabaja stamps today's date in both the record
                            // and the grid. For any other state, the else branch below clears a
                            // dfechabaja that already holds a date.
                            if (al.estadocurso == "Baja" && CalendarColumn.EsFechaVacia(al.dfechabaja))
                            {
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfechabaja"])].Value = al.dfechabaja = DateTime.Now.Date;
                            }
                            else if (al.estadocurso != "Baja" && !CalendarColumn.EsFechaVacia(al.dfechabaja))
                            {
                                al.dfechabaja = null;
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfechabaja"])].Value = DBNull.Value;
                            }
                        }
                        else if (exc is exclipro)
                        {
                            exclipro cl = (exclipro)exc;
                            // For exclipro the previous state is captured with no 9999/1899 check,
                            // so it is always passed on.
                            estadoAntiguo = cl.estadocurso;
                            if (cl.estadocurso == valorNuevoMostrar.ToString()) return true;
                            cl.estadocurso = valorNuevoMostrar.ToString();
                            if (cl.estadocurso == "Matriculado")
                            {
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfmatricula"])].Value = cl.dfmatricula = DateTime.Now.Date;
                            }
                            if (cl.estadocurso == "Baja" && CalendarColumn.EsFechaVacia(cl.dfechabaja))
                            {
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfechabaja"])].Value = cl.dfechabaja = DateTime.Now.Date;
                            }
                            else if (cl.estadocurso != "Baja" && !CalendarColumn.EsFechaVacia(cl.dfechabaja))
                            {
                                cl.dfechabaja = null;
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfechabaja"])].Value = DBNull.Value;
                            }
                        }
                        else if (exc is exppacientes)
                        {
                            // exppacientes follows the alumno rules: the prior state is kept
                            // outside the 9999/1899 pair, Matriculado stamps dfmatricula, and Baja
                            // stamps or clears dfechabaja.
                            exppacientes pc = (exppacientes)exc;
                            if ((pc.inumexp != 9999 && pc.iyear != 1899))
                                estadoAntiguo = pc.estadocurso;
                            if (pc.estadocurso == valorNuevoMostrar.ToString()) return true;
                            pc.estadocurso = valorNuevoMostrar.ToString();
                            if (pc.estadocurso == "Matriculado")
                            {
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfmatricula"])].Value = pc.dfmatricula = DateTime.Now.Date;
                            }
                            if (pc.estadocurso == "Baja" && CalendarColumn.EsFechaVacia(pc.dfechabaja))
                            {
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfechabaja"])].Value = pc.dfechabaja = DateTime.Now.Date;
                            }
                            else if (pc.estadocurso != "Baja" && !CalendarColumn.EsFechaVacia(pc.dfechabaja))
                            {
                                pc.dfechabaja = null;
                                grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["dfechabaja"])].Value = DBNull.Value;
                            }
                        }
                        break;
                    case "dfechabaja":
                        // A null or empty value becomes a null date, and anything else goes
                        // through Convert.ToDateTime. For example, clearing the cell yields null,
                        // and if the stored date is also null the equality check below ends the
                        // edit.
                        DateTime? nuevaFechaBaja = (nuevoValor != null && nuevoValor.ToString() != string.Empty) ? (DateTime?)Convert.ToDateTime(nuevoValor) : (DateTime?)null;
                        if (exc is exppacientes)
                        {
                            exppacientes cli = (exppacientes)exc;
                            // Before the date changes, the current course state and payment mode
                            // are captured for actualizarIExcliproalumpac. As with estadocurso,
                            // this is skipped for the 9999/1899 pair.
                            if ((cli.inumexp != 9999 && cli.iyear != 1899))
                            {
                                estadoAntiguo = cli.estadocurso;
                                antiguaModalidadCobro = cli.idModalidadCobro;
                            }
                            if (cli.dfechabaja == nuevaFechaBaja) return true;
                            // A date that CalendarColumn.EsFechaVacia treats as empty is stored as
                            // null rather than kept as a value.
                            cli.dfechabaja = !CalendarColumn.EsFechaVacia(nuevaFechaBaja) ? nuevaFechaBaja : null;
                        }
                        else if (exc is expalumnos)
                        {
                            expalumnos cli = (expalumnos)exc;
                            if ((cli.inumexp != 9999 && cli.iyear != 1899))
                            {
                                estadoAntiguo = cli.estadocurso;
                                antiguaModalidadCobro = cli.idModalidadCobro;
                            }
                            if (cli.dfechabaja == nuevaFechaBaja) return true;
                            cli.dfechabaja = !CalendarColumn.EsFechaVacia(nuevaFechaBaja) ? nuevaFechaBaja : null;
                        }
                        else if (exc is exclipro)
                        {
                            // For exclipro the state and payment mode are captured
                            // unconditionally, with no 9999/1899 check.
                            exclipro cli = (exclipro)exc;
                            estadoAntiguo = cli.estadocurso;
                            antiguaModalidadCobro = cli.idModalidadCobro;
                            if (cli.dfechabaja == nuevaFechaBaja) return true;
                            cli.dfechabaja = !CalendarColumn.EsFechaVacia(nuevaFechaBaja) ? nuevaFechaBaja : null;
                        }
                        // This is set for every record type, even one matching none of the
                        // branches above, so the grid cell is not overwritten with the raw
                        // nuevoValor at the end.
                        recargarEnFinMetodo = true;
                        break;
                    case "dfmatricula":
                        // The same parsing, capture and empty-date rules as dfechabaja, applied to
                        // dfmatricula.
                        DateTime? nuevaFechaMatricula = (nuevoValor != null && nuevoValor.ToString() != string.Empty) ? (DateTime?)Convert.ToDateTime(nuevoValor) : (DateTime?)null;
                        if (exc is exppacientes)
                        {
                            exppacientes cli = (exppacientes)exc;
                            if ((cli.inumexp != 9999 && cli.iyear != 1899))
                            {
                                estadoAntiguo = cli.estadocurso;
                                antiguaModalidadCobro = cli.idModalidadCobro;
                            }
                            if (cli.dfmatricula == nuevaFechaMatricula) return true;
                            cli.dfmatricula = !CalendarColumn.EsFechaVacia(nuevaFechaMatricula) ? nuevaFechaMatricula : null;
                        }
                        else if (exc is expalumnos)
                        {
                            expalumnos cli = (expalumnos)exc;
                            if ((cli.inumexp != 9999 && cli.iyear != 1899))
                            {
                                estadoAntiguo = cli.estadocurso;
                                antiguaModalidadCobro = cli.idModalidadCobro;
                            }
                            if (cli.dfmatricula == nuevaFechaMatricula) return true;
                            cli.dfmatricula = !CalendarColumn.EsFechaVacia(nuevaFechaMatricula) ? nuevaFechaMatricula : null;
                        }
                        else if (exc is exclipro)
                        {
                            exclipro cli = (exclipro)exc;
                            estadoAntiguo = cli.estadocurso;
                            antiguaModalidadCobro = cli.idModalidadCobro;
                            if (cli.dfmatricula == nuevaFechaMatricula) return true;
                            cli.dfmatricula = !CalendarColumn.EsFechaVacia(nuevaFechaMatricula) ? nuevaFechaMatricula : null;
                        }
                        recargarEnFinMetodo = true;
                        break;
                    case "tipoimparticionbonif":
                        // tipoimparticionbonif, tipoactividadbonif, tipotutoriabonif and
                        // bonificacion exist only on exclipro. Other types end the edit here
                        // without saving.
                        if (!(exc is exclipro)) return true;
                        exclipro eImparticion = (exclipro)exc;
                        if (eImparticion.tipoimparticionbonif == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        eImparticion.tipoimparticionbonif = valorNuevoMostrar.ToString();
                        break;
                    case "tipoactividadbonif":
                        if (!(exc is exclipro)) return true;
                        exclipro excliproActividad = (exclipro)exc;
                        if (excliproActividad.tipoactividadbonif == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        excliproActividad.tipoactividadbonif = valorNuevoMostrar.ToString();
                        break;
                    case "tipotutoriabonif":
                        if (!(exc is exclipro)) return true;
                        exclipro excliproTutoria = (exclipro)exc;
                        if (excliproTutoria.tipotutoriabonif == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        excliproTutoria.tipotutoriabonif = valorNuevoMostrar.ToString();
                        break;
                    case "bonificacion":
                        if (!(exc is exclipro)) return true;
                        exclipro excliprobonificado = (exclipro)exc;
                        if (excliprobonificado.bonificacion == valorNuevoMostrar.ToString()) return true; //si el nuevo valor es igual que el antiguo no seguimos.
                        excliprobonificado.bonificacion = valorNuevoMostrar.ToString();
                        break;
                    case "idModalidadCobro":
                        // Only exclipro, expalumnos and exppacientes take this column; any other
                        // type returns true unsaved.
                        if (!(exc is exclipro || exc is expalumnos || exc is exppacientes)) return true;
                        IExcliproalumpac iexclienteAlumnoPaciente = (IExcliproalumpac)exc;
                        //Controlamos los nulos para que no se puedan añadir como "".
                        if ((exc is exclipro))
                        {
                            // Each branch casts the same object already held through
                            // IExcliproalumpac, so the variable still refers to the record in exc.
                            iexclienteAlumnoPaciente = (exclipro)exc;
                        }
                        else if (exc is expalumnos)
                        {
                            iexclienteAlumnoPaciente = (expalumnos)exc;
                        }
                        else if (exc is exppacientes)
                        {
                            iexclienteAlumnoPaciente = (exppacientes)exc;
                        }
                        // The previous mode is recorded before any change so that
                        // actualizarIExcliproalumpac receives it.
                        antiguaModalidadCobro = iexclienteAlumnoPaciente.idModalidadCobro;
                        // Blank or whitespace text clears the mode. If the mode is already null,
                        // the edit ends with nothing saved.
                        if (String.IsNullOrWhiteSpace(valorNuevoMostrar.ToString()))
                        {
                            if (!iexclienteAlumnoPaciente.idModalidadCobro.HasValue) return true;
                            iexclienteAlumnoPaciente.idModalidadCobro = null;
                        }
                        else
                        {
                            int nuevo;
                            // Text that is not an integer is dropped without saving. For example,
                            // "3" with a stored 3 returns at the equality check, while "3" with a
                            // stored null or 5 stores 3.
                            if (!Int32.TryParse(valorNuevoMostrar.ToString(), out nuevo)) return true;
                            if (iexclienteAlumnoPaciente.idModalidadCobro == nuevo) return true;
                            iexclienteAlumnoPaciente.idModalidadCobro = Convert.ToInt32(nuevoValor);
                        }
                        break;
                    case "precioalum":
                        if (!(exc is exclipro)) return true;//para cuando tengamos en el expediente el expCesta donde no tenemos esa columna
                        exclipro excliproPrecio = (exclipro)exc;
                        // Blank text sets the price to 0, and text that decimal.TryParse rejects
                        // ends the edit. There is no comparison with the previous price, so any
                        // accepted value is saved even if unchanged.
                        if (!string.IsNullOrWhiteSpace(valorNuevoMostrar.ToString()))
                        {
                            decimal nuevo;
                            if (!decimal.TryParse(valorNuevoMostrar.ToString(), out nuevo)) return true;
                            excliproPrecio.precioalum = Convert.ToDecimal(nuevoValor);
                        }
                        else excliproPrecio.precioalum = 0;

                        // The cast requires the numalum cell to hold a boxed int. The total is the
                        // price times that count: a price of 12.5 with numalum 4 writes 50 into
                        // importetotalum.
                        int totalUnidades = (int)grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["numalum"])].Value;
                        grid.Rows[row].Cells[grid.Columns.IndexOf(grid.Columns["importetotalum"])].Value = excliproPrecio.precioalum * totalUnidades;
                        // recargaPropia keeps the final step from writing nuevoValor back into the
                        // price cell.
                        recargaPropia = true;
                        break;

                    case "dfechainiconexion":
                        DateTime? nuevaFechaIniCnx = (nuevoValor != null && nuevoValor.ToString() != string.Empty) ? (DateTime?)Convert.ToDateTime(nuevoValor) : (DateTime?)null;
                        // dfechainiconexion and dfechafinconexion exist only on expalumnos. For
                        // other types nothing changes, yet the save below still runs.
                        if (exc is expalumnos)
                        {
                            expalumnos cli = (expalumnos)exc;
                            if (cli.dfechainiconexion == nuevaFechaIniCnx) return true;
                            cli.dfechainiconexion = !CalendarColumn.EsFechaVacia(nuevaFechaIniCnx) ? nuevaFechaIniCnx : null;
                        }
                        recargarEnFinMetodo = true;
                        break;

                    case "dfechafinconexion":
                        DateTime? nuevaFechaFinCnx = (nuevoValor != null && nuevoValor.ToString() != string.Empty) ? (DateTime?)Convert.ToDateTime(nuevoValor) : (DateTime?)null;
                        if (exc is expalumnos)
                        {
                            expalumnos cli = (expalumnos)exc;
                            if (cli.dfechafinconexion == nuevaFechaFinCnx) return true;
                            cli.dfechafinconexion = !CalendarColumn.EsFechaVacia(nuevaFechaFinCnx) ? nuevaFechaFinCnx : null;
                        }
                        recargarEnFinMetodo = true;
                        break;
                    default:
                        return true;
                }
                //CON ESTE MÉTODO ESPECIAL SOLO UTILIZADO POR CLIENTES, ALUMNOS Y PACIENTES.
                if (exc is exclipro || exc is expalumnos || exc is exppacientes)
                {
                    IExcliproalumpac iexclienteAlumnoPaciente = (IExcliproalumpac)exc;
                    if (!actualizarIExcliproalumpac(iexclienteAlumnoPaciente, estadoAntiguo, false, antiguaModalidadCobro)) return false;
                }
                else
                {
                    // Every other record type is saved by actualizarIExclipro, whose outcome is
                    // not checked here.
                    actualizarIExclipro(exc);
                }
                // Runs only after a save has been attempted, since each early return above skips
                // it.
                notificarAvisoActualizacion();

                // When neither flag is set, the edited cell is given nuevoValor exactly as passed,
                // not the string or parsed form stored in the record.
                if (!recargarEnFinMetodo && !recargaPropia)//si no es una campo donde deba recargarse la celda que estamos editando
                    grid.Rows[row].Cells[col].Value = nuevoValor;

                // The indicators are recomputed last, after the record is saved and the cell holds
                // its new value.
                ActualizarIndicadores(false);

                return true;
            }
            return true;
        }

        /// <summary>
        /// Saves a proveedor, mutua, voluntario or tercera edad record through the matching
        /// ServicioExpedientes update. Each type is tested with its own is check, so a record of
        /// any other type, exclipro included, is not saved here.
        /// </summary>
        private void actualizarIExclipro(IExclipro e)
        {
            if (e is expproveedor)
            {
                expproveedor p = (expproveedor)e;
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpproveedor(instancia, numEmpresa, p);
            }
            if (e is expmutuas)
            {
                expmutuas m = (expmutuas)e;
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpmutuas(instancia, numEmpresa, m);
            }
            if (e is expvoluntarios)
            {
                expvoluntarios v = (expvoluntarios)e;
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpvoluntarios(instancia, numEmpresa, v);
            }
            if (e is expterceraedad)
            {
                expterceraedad t = (expterceraedad)e;
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpterceraedad(instancia, numEmpresa, t);
            }
        }
    }
}
