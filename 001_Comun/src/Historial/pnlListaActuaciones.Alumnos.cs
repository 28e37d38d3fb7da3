/*
 * Adds and removes students on the selected actuations of an expedient. Both operations take the
 * current grid's selected rows only when the panel shows an expedient, then ask for students
 * through the student picker. They write one record per actuation and student through the history
 * service and reload the actuation list at the end. Adding checks for students who are already
 * enrolled and, when the configuration asks for it, for full classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones : MNUserControl
    {
        /// <summary>
        /// Apunta a los alumnos elegidos en las actuaciones seleccionadas del expediente. Con control de curso completo,
        /// una clase sin plazas libres (numPlazas) no admite más y su fecha se avisa al final.
        /// </summary>
        public void AltaAlumnoActuacion()
        {
            // Outside an expedient this list is empty and the method ends before showing any
            // dialog.
            List<DataGridViewRow> filas = FilasActuacionesExpedienteSeleccionadas();
            if (filas.Count == 0) return;

            List<int> alumnos;
            // Cancelling the picker, or accepting it with no student chosen, changes nothing.
            using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, tipoCliente.Alumno, false, true, false))
            {
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                alumnos = frm.clientesSeleccionados;
            }
            if (alumnos.Count == 0) return;

            string diasNoAnadidos = "";
            foreach (DataGridViewRow fila in filas)
            {
                // Line and date are read per row by its index and together identify the actuation
                // for the service calls.
                int linea = getLineaSeleccionada(fila.Index);
                DateTime dfechaact = getDfechaactSeleccionada(fila.Index);
                // A row whose actuation cannot be found is skipped silently.
                segexp actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
                if (actuacion == null) continue;

                // Built fresh for each row from the students already on that actuation, and
                // extended below as students are added.
                List<int> apuntados = ServicioHistorial.obtenerAlumnosActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea).AsEnumerable()
                    .Select(r => Convert.ToInt32(r["icodcli"])).ToList();
                int otroTipo = ServicioHistorial.MatriculadosOtroTipo(instancia, numEmpresa, tipoCliente.Alumno, inumexp, iyear, linea, dfechaact);
                bool completa = false;
                foreach (int icodalum in alumnos)
                {
                    // A student already on the actuation is skipped, so no duplicate record is
                    // created.
                    if (apuntados.Contains(icodalum)) continue;
                    string error;
                    // Runs only when the configuration flag is on, and a null numPlazas is passed
                    // as 0. Because apuntados.Count grows with each student added, every later
                    // student is checked against the updated count.
                    if (configuracion.bcontrolcursocompleto &&
                        Modelo.GestionFormativa.GestionFormativa.ControlOcupacionClaseCompleta(instancia, numEmpresa, inumexp, iyear, tipoCliente.Alumno, otroTipo, actuacion.numPlazas ?? 0, out error, apuntados.Count))
                    {
                        // Uses continue rather than break, so the remaining students are still
                        // checked one by one; the flag only records that at least one was refused.
                        completa = true;
                        continue;
                    }
                    ServicioHistorial.crearISegexpclientes(instancia, numEmpresa, new segexpAlumnos()
                    {
                        icodalum = icodalum,
                        inumexp = inumexp,
                        iyear = iyear,
                        dfechaact = dfechaact,
                        linea = linea,
                        confirmado = 1
                    });
                    // Keeps the count current for the capacity check of the next student.
                    apuntados.Add(icodalum);
                }
                // Each actuation with a refusal adds one line. For example, two full classes among
                // three selected rows give two dates in the final message.
                if (completa)
                    diasNoAnadidos += dfechaact.ToString() + Environment.NewLine;
            }

            // The message appears only when something was refused; the list is reloaded either
            // way.
            if (!string.IsNullOrEmpty(diasNoAnadidos))
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Clases completas, no se han añadido alumnos en:" + Environment.NewLine + diasNoAnadidos);
            CargarActuaciones(true, true);
        }

        /// <summary>
        /// Quita de las actuaciones seleccionadas del expediente a los alumnos elegidos entre los apuntados a ellas.
        /// </summary>
        public void BajaAlumnoActuacion()
        {
            List<DataGridViewRow> filas = FilasActuacionesExpedienteSeleccionadas();
            if (filas.Count == 0) return;

            // Students are gathered across all selected rows, so the same student can appear
            // several times; Distinct below removes the repeats.
            List<int> apuntados = new List<int>();
            foreach (DataGridViewRow fila in filas)
                apuntados.AddRange(ServicioHistorial.obtenerAlumnosActuacion(instancia, numEmpresa, inumexp, iyear, getDfechaactSeleccionada(fila.Index), getLineaSeleccionada(fila.Index))
                    .AsEnumerable().Select(r => Convert.ToInt32(r["icodcli"])));
            // With nobody enrolled on any selected row there is nothing to remove, so no picker is
            // shown.
            if (apuntados.Count == 0) return;

            List<int> alumnos;
            using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, tipoCliente.Alumno, false, true, false))
            {
                // The picker is limited to students enrolled on at least one selected actuation.
                frm.registrosAMostrar = apuntados.Distinct().ToList();
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                alumnos = frm.clientesSeleccionados;
            }

            foreach (DataGridViewRow fila in filas)
            {
                int linea = getLineaSeleccionada(fila.Index);
                DateTime dfechaact = getDfechaactSeleccionada(fila.Index);
                // Each chosen student is removed from every selected actuation, not only from
                // those where they were found.
                foreach (int icodalum in alumnos)
                    ServicioHistorial.eliminarAlumnoDeActuacion(instancia, numEmpresa, icodalum, inumexp, iyear, dfechaact, linea);
            }
            CargarActuaciones(true, true);
        }

        /// <summary>
        /// Returns the current grid's selected rows in SelectedRows order, or an empty list when
        /// the panel is not showing an expedient.
        /// </summary>
        private List<DataGridViewRow> FilasActuacionesExpedienteSeleccionadas()
        {
            if (!EsExpediente) return new List<DataGridViewRow>();
            return getCurrentGrid().SelectedRows.Cast<DataGridViewRow>().ToList();
        }
    }
}
