/*
 * Adds, removes, moves and promotes the clients, students, patients, third parties and other
 * related records listed in the panel's grid, and opens related screens from the selected row.
 * Each action reads the selected row through the selection helpers and branches on the panel mode
 * (EsExpediente, EsJuridico, EsPoder, EsOporTarea, EsISegCliClientes, EsISegexpClientes) and on
 * tipoCliente. It then calls the matching service in Factorias.Servicios. Most actions finish by
 * reloading the grid with CargarTabla, refreshing indicators and raising Actualizar. The shared
 * field icodprincipal holds the principal code, with -1 meaning none. HacerPrincipal, Bajas and
 * Altas keep it in line with the stored expediente and announce changes through
 * CliPrincialCambiado and CambioPrincipal.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.Expedientes.Pestañas.Alumnos;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Factorias = Modelo.Factorias;
using ServicioClientes = Modelo.Servicios.ServicioClientes;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes : UserControl, IActuNotificable
    {
        /// <summary>
        /// Opens the client dashboard for the selected grid row, combining the caller's operator,
        /// sub-user, instance and company values with the selected client code. With no row
        /// selected it returns without opening anything.
        /// </summary>
        public void AbrirDashboardCliente(int codOpe, int codSubusu, string instancia, int numEmpresa)
        {
            // The parameter object is built before the selection check, but nothing is done with
            // it unless a row is selected.
            DashboardCliente.DashboardParams parametros = new DashboardCliente.DashboardParams();
            if (grid.SelectedRows.Count == 0) return;
            parametros.CodOpe = codOpe;
            parametros.Codsubusu = codSubusu;
            parametros.icodcli = getIcodcliSeleccionado();
            parametros.Instancia = instancia;
            parametros.NumEmpresa = numEmpresa;
            DashboardCliente.AuxDashboardCliente.AbrirDashboardCliente(parametros);
        }

        #region "Altas"

        /// <summary>
        /// Runs the "add" action. It shows a client picker set up for the current mode, stores each
        /// chosen code through the service that matches that mode, then reloads the grid and
        /// selects the last record added.
        /// </summary>
        private void Altas()
        {
            // Stays true unless the generic relation branch gets -2 back from
            // añadirClientesRelacionadosPorTipo. In that case the grid is not reloaded and the
            // "already added" warning is shown instead.
            bool datosConformes = true;
            int? itipoexp = null;

            // itipoexp is read from the expediente only when course status depends on expediente
            // type. Otherwise it stays null, and the status panels below are built with null.
            if (configuracion.bEstadoCursoPorTipo)
                itipoexp = (int?)Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");

            // Individual attendance control has its own add flow. It returns early, before any
            // picker, reload or Actualizar event.
            if (EsISegexpClientes)
            {
                AltasAlumnosControlAsistenciaIndividual();
                grid.Refresh();

                ActualizarIndicadores(true);

                return;
            }

            frmSeleccionarFicha seleccionarFicha;
            // When ImportarDesdeFicha is true, the picker is built with the panel's icodcli;
            // otherwise the constructor takes three false flags instead.
            if (ImportarDesdeFicha())
                seleccionarFicha = new frmSeleccionarFicha(contexto, tipoCliente, icodcli, false, false);
            else
                seleccionarFicha = new frmSeleccionarFicha(contexto, tipoCliente, false, false, false);
            seleccionarFicha.MostrarCambioVista = true;
            Alumnos.pnlSeleccionEstado pnlSeleccionEstado = null;

            // Only in expediente mode can a status panel be docked beside the picker, and only for
            // the types listed below. Its selection later becomes the status passed to
            // AñadirClienteAExpediente.
            if (EsExpediente)
            {
                //Si viene de expedientes muestro el estado del curso seleccionado
                if ((tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno ||
                    tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente) ||
                    (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Cliente
                    && configuracion.bVerCursosPorClientes))
                {
                    if (configuracion.bcontrolcursos)
                    {
                        pnlSeleccionEstado = new Alumnos.pnlSeleccionEstado(instancia, tipoCliente, itipoexp);
                        seleccionarFicha.AñadirPanelOpcionesAdicionales(pnlSeleccionEstado, DockStyle.Right);
                    }
                }
                seleccionarFicha.seleccionMultiple = ModoSeleccion();
            }
            // MostrarBotonBajas and MostrarBotonModificar get the same value through the chained
            // assignment. All three buttons depend on whether tipoCliente is in
            // tiposContempladosAltaPlaJuSql.
            seleccionarFicha.MostrarBotonAltas = tiposContempladosAltaPlaJuSql.Contains(tipoCliente);
            seleccionarFicha.MostrarBotonBajas = seleccionarFicha.MostrarBotonModificar = tiposContempladosAltaPlaJuSql.Contains(tipoCliente);

            // Legal and power-of-attorney modes set multiple selection the same way as expediente
            // mode.
            if (EsJuridico || EsPoder)
                seleccionarFicha.seleccionMultiple = ModoSeleccion();

            if (seleccionarFicha.ShowDialog() == DialogResult.OK)
            {
                if (EsExpediente)
                {
                    // An empty string is passed as the status when no status panel was added.
                    string estadoSeleccionado = (pnlSeleccionEstado != null) ? pnlSeleccionEstado.EstadoSeleccionado : string.Empty;

                    // If the insert into the expediente reports failure, the method returns at
                    // once, so the grid, the indicators and Actualizar are left untouched.
                    if (!AñadirClienteAExpediente(instancia, numEmpresa, inumexp, iyear, seleccionarFicha.clientesSeleccionados, tipoCliente, configuracion, estadoSeleccionado)) return;
                    // The principal code is read back from the stored expediente for the current
                    // type, so icodprincipal matches what the insert left in the database before
                    // listeners are told.
                    icodprincipal = EstablecerCodigoPrincipal();
                    if (CliPrincialCambiado != null) CliPrincialCambiado(this, icodprincipal);

                    // Only the first selected code drives the follow-up steps. FirstOrDefault
                    // returns 0 for an empty selection, and the check below then skips commission
                    // transfer and the related-student prompt.
                    int codCliPorTipo = seleccionarFicha.clientesSeleccionados.FirstOrDefault();

                    if (codCliPorTipo != 0)
                    {
                        if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente && configuracion.bVerComisiones)
                            Comun.Comisiones.Auxiliar.AuxComisiones.GetInstance().TraspasarComisionesCliAExp(codCliPorTipo, inumexp, iyear, true);

                        // When the chosen client has related students, a second picker of type
                        // Alumno opens with multiple selection, so those students can be added to
                        // the same expediente in one step.
                        if (Factorias.Servicios.ServicioClientes.NumAlumnosRelacionadosConCliente(instancia, numEmpresa, codCliPorTipo) > 0)
                        {
                            frmSeleccionarFicha seleccionarFicha2 = new frmSeleccionarFicha(contexto, ServicioClientes.ServicioClientes.tipoCliente.Alumno, codCliPorTipo, true);
                            seleccionarFicha2.MostrarCambioVista = true;
                            seleccionarFicha2.MostrarBotonAltas = false;
                            seleccionarFicha2.MostrarBotonBajas = false;
                            seleccionarFicha2.seleccionMultiple = true;
                            if (configuracion.bcontrolcursos)
                            {
                                // This reuses the pnlSeleccionEstado variable. The first panel's
                                // value was already read at the top of this branch, so the second
                                // status comes only from this new panel.
                                pnlSeleccionEstado = new Alumnos.pnlSeleccionEstado(instancia, ServicioClientes.ServicioClientes.tipoCliente.Alumno, itipoexp);
                                seleccionarFicha2.AñadirPanelOpcionesAdicionales(pnlSeleccionEstado, DockStyle.Right);
                            }
                            if (seleccionarFicha2.ShowDialog() == DialogResult.OK)
                            {
                                string estadoSeleccionado2 = (pnlSeleccionEstado != null) ? pnlSeleccionEstado.EstadoSeleccionado : string.Empty;
                                List<int> idsSeleccionados = seleccionarFicha2.clientesSeleccionados;

                                // Students are added only when the second picker returns at least
                                // one code. The return value of this second insert is not checked.
                                if (idsSeleccionados != null && idsSeleccionados.Count > 0)
                                    AñadirClienteAExpediente(instancia, numEmpresa, inumexp, iyear, idsSeleccionados, ServicioClientes.ServicioClientes.tipoCliente.Alumno, configuracion, estadoSeleccionado2);
                            }
                        }
                    }
                }

                else
                {
                    // Third-party actuation mode adds each code, refreshes the grid and returns
                    // without CargarTabla, the indicator update or Actualizar.
                    if (EsISegCliClientes)
                    {
                        foreach (int icodTerceroSeleccionado in seleccionarFicha.clientesSeleccionados)
                            AltaTercerosActuacion(icodTerceroSeleccionado);

                        grid.Refresh();
                        return;
                    }

                    if (EsJuridico)
                    {
                        foreach (int icodTerceroSeleccionado in seleccionarFicha.clientesSeleccionados)
                            AltaTercerosJuridico(icodTerceroSeleccionado);
                    }
                    else if (EsPoder)
                    {
                        foreach (int icodTerceroSeleccionado in seleccionarFicha.clientesSeleccionados)
                            AltaTercerosPoder(icodTerceroSeleccionado);
                    }
                    else if (EsOporTarea)
                    {
                        foreach (int icodTerceroSeleccionado in seleccionarFicha.clientesSeleccionados)
                            AltaClientesOpor(icodTerceroSeleccionado);
                    }
                    else
                    {
                        // Generic relation mode, which is neither expediente nor the special modes
                        // above. Trabajador and Mutua take their own routes, and every other type
                        // goes through añadirClientesRelacionadosPorTipo, whose -2 result marks a
                        // duplicate.
                        foreach (int icodClienteRelacionado in seleccionarFicha.clientesSeleccionados)
                        {
                            if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador)
                            {
                                AñadirTrabajadorACliente(icodcli, icodClienteRelacionado);
                            }
                            else if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua)
                            {
                                // The return value of this call is ignored for Mutua. The
                                // principal mutual is read back right after it.
                                Factorias.Servicios.ServicioClientes.añadirClientesRelacionadosPorTipo(instancia, numEmpresa, icodcli, tipoClienteOrigen, icodClienteRelacionado, tipoCliente, true);
                                DataTable dtMutua = Factorias.Servicios.ServicioClientes.obtenerMutuasPaciente(instancia, numEmpresa, icodcli);
                                // The principal mutual is taken only when exactly one row comes
                                // back and its mutuaprincipal value is not empty. A DBNull value
                                // turns into an empty string through ToString, so the cast below
                                // is skipped for it.
                                if (dtMutua.Rows.Count == 1 && !string.IsNullOrEmpty(dtMutua.Rows[0]["mutuaprincipal"].ToString()))
                                {
                                    icodprincipal = (int)dtMutua.Rows[0]["mutuaprincipal"];
                                }
                            }
                            else if (Factorias.Servicios.ServicioClientes.añadirClientesRelacionadosPorTipo(instancia, numEmpresa, icodcli, tipoClienteOrigen, icodClienteRelacionado, tipoCliente, true) == -2)
                                datosConformes = false;
                        }
                    }
                }
                if (datosConformes)
                {
                    CargarTabla(true);

                    // The selected code list is in picker order, so its last element is the record
                    // added last. For the list [12, 40, 7], row 7 is selected.
                    if (seleccionarFicha.clientesSeleccionados.Count > 0)
                        grid.SeleccionarFila("icodcli", seleccionarFicha.clientesSeleccionados[seleccionarFicha.clientesSeleccionados.Count - 1]); //elige el último q añadió
                }
                else
                    MessageBox.Show("El elemento seleccionado ya estaba añadido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Indicators and Actualizar run in both outcomes, including the duplicate warning.
                ActualizarIndicadores(true);
                if(Actualizar != null)
                    Actualizar();
            }
        }
        #endregion

        #region "Bajas"

        /// <summary>
        /// Runs the "remove" action for the selected row. It confirms with the user unless told not
        /// to, deletes through the service that matches the mode and type, reloads, and moves the
        /// principal role on if the removed record held it.
        /// </summary>
        private void Bajas(bool MostrarConfirmacion = true, bool esTraspaso = false)
        {
            if (grid.SelectedRows.Count == 0) return;
            int icodClienteRelacionado = getIcodcliSeleccionado();
            // Stays -1 unless the expediente delete (or the Trabajador lookup) gives back a new
            // principal. It is used only when the removed record was the principal.
            int icodprincipalEmpresa = -1;
            //gestion for clases
            string mensaje = "";


            // Gender-aware words for the current client type, looked up by the keys "al",
            // "cliente" and "o". They are interpolated into the messages so the articles and
            // endings agree with the type's label.
            Dictionary<string, string> palabrasGenero = AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);

            // With class management on, a student, patient or course client who already appears in
            // held classes cannot be removed. The user is told to change the enrolment status to
            // Baja, and nothing is deleted.
            if (configuracion.bvergestionclases && EsExpediente && alumnoPerteneceAClase(icodClienteRelacionado) &&
                (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Alumno ||
                tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Paciente ||
                (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Cliente
                && configuracion.bVerCursosPorClientes)))
            {
                mensaje = $"No se puede eliminar {palabrasGenero["al"]} {palabrasGenero["cliente"]} porque está incluid{palabrasGenero["o"]} en clases realizadas. Puedes cambiar su Estado Matrícula a Baja.";
                MessageBox.Show(mensaje, "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            } else
            {
                // The same type conditions without the class check choose the longer confirmation
                // text. That text warns that the record also leaves classes not yet held.
                if (configuracion.bvergestionclases && EsExpediente && (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Alumno ||
                tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Paciente ||
                (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Cliente
                && configuracion.bVerCursosPorClientes)))
                {
                    mensaje = $"¿Estás seguro de que deseas eliminar {palabrasGenero["al"]} {palabrasGenero["cliente"]} seleccionad{palabrasGenero["o"]} del {AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false)} y de las clases no realizadas en las que esta incluid{palabrasGenero["o"]}?";
                } else
                {
                    mensaje = $"¿Estás seguro de que deseas eliminar {palabrasGenero["al"]} {palabrasGenero["cliente"]} seleccionad{palabrasGenero["o"]}?";
                }
                //gestion for clases
                if (!EsISegexpClientes && MostrarConfirmacion && MessageBox.Show(mensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // The grid line identifies the row inside the expediente. Several expediente
                // delete methods take it together with the client code.
                int linea = getLineaSeleccionada();

                // The attendance-control and third-party actuation branches delete only. The
                // reload, the principal reassignment and Actualizar in the final branch do not run
                // for them.
                if (EsISegexpClientes)
                {
                    BajasAlumnosControlAsistenciaIndividual(icodClienteRelacionado);
                }
                else
                    if (EsISegCliClientes)
                {
                    BajaTercerosActuacion(getIdSeleccionado());
                }
                else
                {
                    if (EsExpediente)
                    {
                        switch (tipoCliente)
                        {
                            case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                                bool eliminarCobros = false;
                                // Because of the && short-circuit, the user is asked about pending
                                // charges only when TieneCobrosaAlumnos reports that there are
                                // some. Otherwise eliminarCobros stays false.
                                eliminarCobros = Factorias.Servicios.ServicioCobros.TieneCobrosaAlumnos(instancia, numEmpresa, inumexp, iyear, linea) && MessageBoxHelper.ShowQuestion("¿Deseas eliminar los cobros pendientes?") == DialogResult.Yes;

                                // The Alumno, Potencial, Paciente and default deletes return the
                                // code that becomes the principal if the removed record held that
                                // role.
                                icodprincipalEmpresa = Factorias.Servicios.ServicioExpedientes.borrarAlumnoDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado, configuracion, eliminarCobros, esTraspaso);
                                break;

                            case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                                icodprincipalEmpresa = Factorias.Servicios.ServicioExpedientes.borrarClientePotencialDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado, configuracion);
                                break;

                            case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                                icodprincipalEmpresa = Factorias.Servicios.ServicioExpedientes.borrarPacienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado, configuracion, esTraspaso);
                                break;

                            case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                                // The Trabajador delete returns nothing, so the new principal is
                                // read from the expediente's codclitrabajador afterwards. A null
                                // value becomes -1.
                                Factorias.Servicios.ServicioExpedientes.borrarTrabajadorDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado);

                                int? codCliTrabajador = (int?)Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codclitrabajador");
                                icodprincipalEmpresa = (codCliTrabajador != null) ? (int)codCliTrabajador : -1;
                                break;
                                
                            // Voluntario, Financiador and MascotaTutor deletes leave
                            // icodprincipalEmpresa at -1.
                            case ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                                Factorias.Servicios.ServicioExpedientes.borrarVoluntarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado);
                                break;
                            case ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                                Factorias.Servicios.ServicioExpedientes.borrarFinanciadorDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado);
                                break;
                            case ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                                Factorias.Servicios.ServicioExpedientes.borrarMascotaDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado);
                                break;
                            default:
                                icodprincipalEmpresa = Factorias.Servicios.ServicioExpedientes.borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodClienteRelacionado, tipoCliente);
                                break;
                        }
                    }
                    else if (EsJuridico)
                    {
                        // In legal mode the relation is removed from the file type's own table.
                        // Any tipoFichero other than the three cases removes nothing, but the grid
                        // is still reloaded.
                        switch (tipoFichero)
                        {
                            case ServicioFicheros.TipoFichero.Abogados:
                                Factorias.Servicios.ServicioAbogados.eliminarAboTercero(instancia, numEmpresa, icodcli, icodClienteRelacionado);
                                break;

                            case ServicioFicheros.TipoFichero.Procuradores:
                                Factorias.Servicios.ServicioProcuradores.eliminarProTercero(instancia, numEmpresa, icodcli, icodClienteRelacionado);
                                break;
                            case ServicioFicheros.TipoFichero.Personal:
                                Factorias.Servicios.ServicioFicherosPersonales.eliminarTercero<clipersod1>(instancia, numEmpresa, icodcli, icodClienteRelacionado);
                                break;
                        }
                    }
                    else
                    if (EsPoder)
                    {
                        Factorias.Servicios.ServicioPoderes.borrarClienteDePoder(instancia, numEmpresa, icodcli, icodClienteRelacionado);
                    }
                    else
                    if (EsOporTarea)
                    {
                        // Opportunity relations are deleted by their own row id, not by client
                        // code. Terceros and other types use different tables.
                        int codigo = getIdSeleccionado();

                        if (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Tercero)
                            Factorias.Servicios.ServicioOportunidades.eliminarTerceroOportunidad(instancia, numEmpresa, codigo);
                        else
                            Factorias.Servicios.ServicioOportunidades.eliminarOporrelcli(instancia, numEmpresa, codigo);
                    }
                    else
                    {
                        int icodigo = getIdSeleccionado();
                        // Both the client code and the row id from getIdSeleccionado are passed,
                        // along with the grid line.
                        Factorias.Servicios.ServicioClientes.eliminarRelacionClientePorTipo(instancia, numEmpresa, icodcli, tipoClienteOrigen, icodClienteRelacionado, tipoCliente, linea, icodigo);
                        
                        if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua) {
                            DataTable dtMutua = Factorias.Servicios.ServicioClientes.obtenerMutuasPaciente(instancia, numEmpresa, icodcli);
                            // After a mutual is removed, the first remaining row's mutuaprincipal
                            // becomes the principal, if it has a value. If there are no rows or
                            // the value is empty, icodprincipal keeps its old value.
                            if (dtMutua.Rows.Count > 0 && !string.IsNullOrEmpty(dtMutua.Rows[0]["mutuaprincipal"].ToString()))
                            {
                                icodprincipal = (int)dtMutua.Rows[0]["mutuaprincipal"];
                            }
                        }
                    }

                    CargarTabla(true);
                    ActualizarIndicadores(true);

                    //si cliente que me cambian es principal en EXP
                    if (((EsPoder || EsExpediente) && icodClienteRelacionado == icodprincipal))
                    {
                        if (EsPoder)
                            icodprincipal = -1;
                        else
                            icodprincipal = icodprincipalEmpresa;

                        if (CambioPrincipal != null)
                        {
                            CambioPrincipal(this, EventArgs.Empty);
                        }
                    }

                    if (Actualizar != null)
                        Actualizar();
                }
            }
        }
        #endregion

        #region "Traspasar"

        /// <summary>
        /// Moves the selected student or patient from this expediente to one other course. It adds
        /// the student or patient to the target, marks the old enrolment as Baja with today's date,
        /// and undoes the addition if the old record cannot be updated.
        /// </summary>
        private void Traspasar()
        {
            int icodClienteRelacionado = getIcodcliSeleccionado();

            // The gender words here follow tipoClienteOrigen, not tipoCliente, so message wording
            // follows the origin type.
            Dictionary<string, string> palabrasGenero = AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoClienteOrigen);

            clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodClienteRelacionado);
            //seleccionarExpediente
            List<int[]> numEXP = pnlPestañaExpedientes.SeleccionarExpedientes(contexto, AdjuntosAuxiliar.TipoAdjunto.Expediente, cliente);
            // Exactly one target course must be chosen. The loop below therefore runs once.
            if (numEXP.Count > 1)
            {
                MessageBoxHelper.ShowInfo("No se puede traspasar a mas de un curso a la vez");
                return;
            }
            if (numEXP.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No se ha seleccionado ningun curso al que traspasar el alumno");
                return;
            }

            int linea = getLineaSeleccionada();
            
            // The current enrolment record is looked up by this expediente and the selected line.
            // Only Alumno and Paciente have such records; other types stop with a message.
            IExcliproalumpac oldcliAlumPac = null;
            
            switch (tipoCliente)
            {
                case ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    oldcliAlumPac = Factorias.Servicios.ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, inumexp, iyear, linea);
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    oldcliAlumPac = Factorias.Servicios.ServicioExpedientes.buscarExppacientes(instancia, numEmpresa, inumexp, iyear, linea);
                    break;
                default:
                    MessageBoxHelper.ShowInfo($"No se pueden traspasar {AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false)}");
                    return;
            }
            foreach (int[] exp in numEXP)
            {
                // exp[0] is the target expediente number and exp[1] its year, in the same order
                // used in the calls below. Choosing the course the record already belongs to shows
                // two messages and stops.
                if (oldcliAlumPac.inumexp == exp[0] && oldcliAlumPac.iyear == exp[1])
                {
                    MessageBoxHelper.ShowInfo($"{palabrasGenero["El"]} {palabrasGenero["cliente"]} ya esta añadid{palabrasGenero["o"]} en el curso");
                    MessageBoxHelper.ShowInfo($"No se puede traspasar {palabrasGenero["el"]} {palabrasGenero["cliente"]} al curso");
                    return;
                }

                // The new enrolment starts with the old record's estadocurso. The old record
                // itself is passed along as the last argument.
                if (AñadirClienteAExpediente(instancia, numEmpresa, exp[0], exp[1], new List<int> { icodClienteRelacionado }, tipoCliente, configuracion, oldcliAlumPac.estadocurso, false, true, oldcliAlumPac))
                {
                    // The old status is kept before the record is overwritten, so
                    // actualizarIExcliproalumpac gets both the changed record and its previous
                    // status.
                    string estadoOld = oldcliAlumPac.estadocurso;
                    oldcliAlumPac.estadocurso = "Baja";
                    oldcliAlumPac.dfechabaja = DateTime.Today;

                    // The old record is saved only when it is an expalumnos or exppacientes. If it
                    // is some other implementation, the method goes straight on to the activity
                    // note.
                    if (oldcliAlumPac is expalumnos || oldcliAlumPac is exppacientes)
                    {
                        IExcliproalumpac cliAlumPac = oldcliAlumPac;

                        // If the old record can't be updated, the record found by client code in
                        // the target course is deleted. The method then stops with a failure
                        // message, so no activity note is written and the table is not reloaded.
                        if (!(actualizarIExcliproalumpac(cliAlumPac, estadoOld)))
                        {
                            IExcliproalumpac newcliAlumPac = null;
                            //recupero el nuevo cliAlumPac del curso destino para deshacer su alta: no se ha podido dar de baja el del expediente antiguo
                            switch (tipoCliente)
                            {
                                case ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                                    newcliAlumPac = Factorias.Servicios.ServicioExpedientes.buscarExpalumnosPorCodAlumno(instancia, numEmpresa, exp[0], exp[1], icodClienteRelacionado);
                                    Factorias.Servicios.ServicioExpedientes.borrarAlumnoDeExpediente(instancia, numEmpresa, newcliAlumPac.inumexp, newcliAlumPac.iyear, newcliAlumPac.linea, newcliAlumPac.icodcli);
                                    break;
                                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                                    newcliAlumPac = Factorias.Servicios.ServicioExpedientes.buscarExppacientesPorCodPaciente(instancia, numEmpresa, exp[0], exp[1], icodClienteRelacionado);
                                    Factorias.Servicios.ServicioExpedientes.borrarPacienteDeExpediente(instancia, numEmpresa, newcliAlumPac.inumexp, newcliAlumPac.iyear, newcliAlumPac.linea, newcliAlumPac.icodcli);
                                    break;
                                default:
                                    MessageBoxHelper.ShowInfo("Opción no disponible");
                                    return;
                            }
                            MessageBoxHelper.ShowInfo($"No se ha podido traspasar {palabrasGenero["el"]} {palabrasGenero["cliente"]}");
                            return;
                        }
                    }
                    // An activity note describing the move from the original course to the target
                    // course is written only when the configuration turns this on for the record's
                    // type.
                    if ((tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Paciente && configuracion.baltaactumodif_Paciente) ||
                        (tipoCliente == ServicioClientes.ServicioClientes.tipoCliente.Alumno && configuracion.baltaactumodif_Alumno))
                    {
                        string expOriginal = Factorias.Servicios.ServicioExpedientes.GetDescripcionExpediente(instancia, numEmpresa, inumexp, iyear);
                        string explleva = Factorias.Servicios.ServicioExpedientes.GetDescripcionExpediente(instancia, numEmpresa, exp[0], exp[1]);

                        string obstxt = $"Traspaso de {expOriginal} a {explleva}";

                        Factorias.Servicios.ServicioExpedientes.crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, icodClienteRelacionado, obstxt);
                    }

                    CargarTabla(true);
                }
            }
        }
        #endregion

        #region "AltaCobro"

        /// <summary>
        /// Opens the charge entry for the selected student's enrolment line in this expediente. The
        /// wait cursor is set first, and the control's current Cursor is handed to
        /// AltaCobroModalidad.
        /// </summary>
        private void AltaCobroAlumno()
        {
            if (grid.SelectedRows.Count == 0) return;


            Cursor = Cursors.WaitCursor;
            int icodClienteRelacionado = getIcodcliSeleccionado();
            int linea = getLineaSeleccionada();
            Facturas.Clases.AuxCobros aCobros = new Facturas.Clases.AuxCobros(contexto, true, null);
            aCobros.AltaCobroModalidad(icodClienteRelacionado, inumexp, iyear, linea, this.Cursor);
        }
        /// <summary>
        /// Sends a request to create a charge of type CrearCobroClienteDeAlumno. It carries the
        /// selected related client, the panel's own icodcli and the parent form's title, if there
        /// is one.
        /// </summary>
        private void AltaCobro()
        {
            if (grid.SelectedRows.Count == 0) return;

            int icodClienteRelacionado = getIcodcliSeleccionado();
            EnviarDatos.IrAAltaCobro(operador, numEmpresa, ParentForm?.Text, icodClienteRelacionado, -1, icodcli, EnviarDatos.tipoCobro.CrearCobroClienteDeAlumno, null, -1);
        }
        #endregion

        #region "irAFicha"


        /// <summary>
        /// Opens the record card of the selected row. In third-party actuation mode the code comes
        /// from the icodtercero column; otherwise it comes from getIcodcliSeleccionado.
        /// </summary>
        private void IrAFicha()
        {
            int icod = 0;
            if (EsISegCliClientes)
                icod = Convert.ToInt32(grid.SelectedRows[0].Cells["icodtercero"].Value);
            else
                icod = getIcodcliSeleccionado();
            // A negative code means there is nothing to open.
            if (icod < 0) return;
            // With the .NET card editor enabled, the card opens in-process, and saving it reloads
            // the grid through the callback. Otherwise the request is sent to the external
            // program.
            if (Modelo.Configuracion.ObtenerConfiguracion.EditarFichaNET(instancia))
                AbrirFichasNet.abrirFichaCliente(contexto, icod,null,null, new Comun.Clientes.frmEditarCliente.ClienteGuardadoHandler((object s, clientes cliente) => { CargarTabla(true); }));
            else
                EnviarDatos.irAFichaPrograma(operador, icod, numEmpresa, "");
        }
        #endregion
        /// <summary>
        /// Sets a principal only when none exists (icodprincipal is -1). With no code given, it
        /// uses the first grid row's icodcli, and an empty grid returns at once.
        /// </summary>
        public void actualizarCodPrincipal(int? codigo = null)
        {
            if (grid.Rows.Count == 0) return;
            if (codigo == null)
                codigo = Convert.ToInt32(grid.Rows[0].Cells["icodcli"].Value);
            if (icodprincipal == -1)
                HacerPrincipal(codigo.Value);
        }

        /// <summary>
        /// Makes a record the principal. icod -1 means "use the selected row". Expedientes save the
        /// choice to the database; other modes only keep it in icodprincipal.
        /// </summary>
        private void HacerPrincipal(int icod = -1)
        {
            // Returns when there is neither an explicit code nor a selected row.
            if (grid.SelectedRows.Count == 0 && icod == -1) return;
            if (EsISegCliClientes)
            {
                MarcarTerceroComoPrincipal(getIdSeleccionado());
                grid.Refresh();
            }
            else
            {
                if (icod == -1)
                {
                    icod = getIcodcliSeleccionado();
                    // If the selected record is already principal, or the selection has no line
                    // (-1), nothing is saved. CliPrincialCambiado is still raised with the
                    // unchanged value. This check is skipped when a code was given explicitly.
                    if (icodprincipal == icod || getLineaSeleccionada() == -1)
                    {
                        if (CliPrincialCambiado != null) CliPrincialCambiado(this, icodprincipal);
                        return;
                    }
                }
                if (EsExpediente)
                {
                    CambiarPrincipalExpediente(icod);
                    // CambiarPrincipalExpediente updates icodprincipal before this event is
                    // raised, so listeners receive the new code.
                    if (CliPrincialCambiado != null) CliPrincialCambiado(this, icodprincipal);
                }
                else
                    icodprincipal = icod;

                // Mutual relations also have their principal flag marked through
                // MarcarMutuaPrincipal, after icodprincipal has been updated.
                if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua)
                    MarcarMutuaPrincipal();

                CargarTabla(true);

                if (CambioPrincipal != null) CambioPrincipal(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes the chosen code into the expediente field for the current type, saves the
        /// expediente, and then records the code in icodprincipal.
        /// </summary>
        private void CambiarPrincipalExpediente(int codSeleccionado)
        {
            expedien expediente = Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            switch (tipoCliente)
            {
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    expediente.codcliente = codSeleccionado;
                    // For a Cliente, the account assignment is also run for the new client, on the
                    // loaded expediente before it is saved.
                    Factorias.Servicios.ServicioExpedientes.AsignarCuentas(instancia, numEmpresa, expediente, codSeleccionado);
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    expediente.codclipoten = codSeleccionado;
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    expediente.codclitrabajador = codSeleccionado;

                    clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codSeleccionado, true);

                    // A Trabajador principal also brings its sub-user onto the expediente. A null
                    // CodSubUSu is stored as 0.
                    if (cli.CodSubUSu != null)
                        expediente.codsubusu = cli.CodSubUSu.Value;
                    else
                        expediente.codsubusu = 0;
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                    expediente.codproveedor = codSeleccionado;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    expediente.codalumno = codSeleccionado;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    expediente.codpaciente = codSeleccionado;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    expediente.codcompania = codSeleccionado;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    expediente.codcliotro = codSeleccionado;
                    break;
                    //Para los Clientes Ignora tipoClientes tratados por Explorador
            }
            // The expediente is saved, and icodprincipal is set, even for types without a matching
            // case, so their fields stay unchanged.
            Factorias.Servicios.ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expediente);
            icodprincipal = codSeleccionado;
        }
        /// <summary>
        /// Reads the expediente's principal code for the current type. Types without a case keep
        /// the current icodprincipal, and a null field gives -1. For example, an Alumno expediente
        /// with codalumno null returns -1.
        /// </summary>
        private int EstablecerCodigoPrincipal()
        {
            int? codigo = icodprincipal;
            expedien expediente = Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            switch (tipoCliente)
            {
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    codigo = expediente.codclipoten;
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    codigo = expediente.codclitrabajador;
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    codigo = expediente.codcliente;
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    codigo = expediente.codalumno;
                    break;
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                    codigo = expediente.codproveedor;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    codigo = expediente.codpaciente;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    codigo = expediente.codcliotro;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    codigo = expediente.codcompania;
                    break;
                    //Para los Clientes Ignora tipoClientes tratados por Explorador
            }
            return (codigo == null) ? -1 : codigo.Value;
        }

        /// <summary>
        /// Reads the principal from the panel's client record instead of from an expediente. Only
        /// Mutua is mapped, to codmutua. Any other type returns the current icodprincipal, or -1 if
        /// that value is null.
        /// </summary>
        private int EstablecerCodigoPrincipalClientes()
        {
            int? codigo = icodprincipal;
            clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);

            switch (tipoCliente)
            {
                case ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                    codigo = cli.codmutua;
                    break;
                    //Para los Clientes Ignora tipoClientes tratados por Explorador
            }
            return (codigo == null) ? -1 : codigo.Value;
        }
        /// <summary>
        /// Opens enrolment management for the selected expediente line, and reloads the grid only
        /// if the form closes with OK.
        /// </summary>
        private void GestionMatricula()
        {
            if (grid.SelectedRows.Count == 0) return;

            int linea = getLineaSeleccionada();

            frmGestionMatriculas gestionMatriculas = new frmGestionMatriculas(instancia, numEmpresa, inumexp, iyear,linea, configuracion, tipoCliente);

            if (gestionMatriculas.ShowDialog() == DialogResult.OK)
                CargarTabla(true);
        }
    }
}
