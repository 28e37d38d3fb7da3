/*
 * Writes the attendee grid back to an activity of the case file and builds attendee entities for
 * copying to periodic activities. grabarISegexpClientes walks the shared tabla. Rows whose control
 * column is 2 and that are not in listaAlumnosAlta are deleted from the activity, and rows in
 * listaAlumnosAlta are created. It then clears both lists, stores the activity key and reloads.
 * CrearAsistente builds a student, patient or client entity, choosing by an explicit type or else
 * by the panel's tipoCliente.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes
    {
        /// <summary>
        /// Guarda en la actuación de expediente (dfechaact, linea) los asistentes dados de alta en la
        /// rejilla (listaAlumnosAlta) y quita los marcados para baja (columna de control 2).
        /// </summary>
        public void grabarISegexpClientes(string instancia, int numEmpresa, DateTime dfechaact, int linea)
        {
            // With no table loaded nothing is saved, and the lists and the activity key are left
            // unchanged.
            if (tabla == null)
                return;
            foreach (DataRow fila in tabla.Rows)
            {
                // The current values of a Deleted row cannot be read, so those rows are skipped
                // before the cast.
                if (fila.RowState == DataRowState.Deleted) continue;
                int icod = Convert.ToInt32(fila["icodcli"]);
                bool alta = listaAlumnosAlta != null && listaAlumnosAlta.Contains(icod);
                if (Convert.ToInt32(fila[COLUMNACONTROL]) == 2)
                {
                    // A row marked 2 that is also in listaAlumnosAlta was added and removed before
                    // saving. Nothing is stored for it, so it is neither deleted nor created.
                    if (alta) continue;
                    switch (tipoCliente)
                    {
                        case ServicioClientes.tipoCliente.Alumno:
                            Modelo.Factorias.Servicios.ServicioHistorial.eliminarAlumnoDeActuacion(instancia, numEmpresa, icod, inumexp, iyear, dfechaact, linea);
                            break;
                        case ServicioClientes.tipoCliente.Paciente:
                            Modelo.Factorias.Servicios.ServicioHistorial.eliminarPacienteDeActuacion(instancia, numEmpresa, icod, inumexp, iyear, dfechaact, linea);
                            break;
                        default:
                            Modelo.Factorias.Servicios.ServicioHistorial.eliminarClienteDeActuacion(instancia, numEmpresa, icod, inumexp, iyear, dfechaact, linea);
                            break;
                    }
                }
                else if (alta)
                {
                    ISegexpClientes asistente = CrearAsistente(fila);
                    asistente.inumexp = inumexp;
                    asistente.iyear = iyear;
                    asistente.dfechaact = dfechaact;
                    asistente.linea = linea;
                    Modelo.Factorias.Servicios.ServicioHistorial.crearISegexpclientes(instancia, numEmpresa, asistente);
                }
            }
            // Clearing the lists before the reload keeps a second save from creating the same
            // attendees again.
            listaAlumnosAlta?.Clear();
            listaAlumnosBaja?.Clear();
            this.dfechaact = dfechaact;
            this.linea = linea;
            // The reload reads from the activity key stored just above, so the grid shows what was
            // saved for that activity.
            CargarTabla(true);
        }

        /// <summary>
        /// Asistentes de la rejilla (sin los marcados para baja) para copiarlos en cada actuación de
        /// una serie periódica; la actuación la pone quien los guarda.
        /// </summary>
        public List<ISegexpClientes> ISegexpClientesParaPeriodicas(string instancia, int numEmpresa, ServicioClientes.tipoCliente tipo)
        {
            List<ISegexpClientes> asistentes = new List<ISegexpClientes>();
            if (tabla == null)
                return asistentes;
            foreach (DataRow fila in tabla.Rows)
            {
                // Unlike the save, this ignores listaAlumnosAlta. Every live row not marked 2 is
                // copied, whether or not it is already stored.
                if (fila.RowState == DataRowState.Deleted || Convert.ToInt32(fila[COLUMNACONTROL]) == 2) continue;
                asistentes.Add(CrearAsistente(fila, tipo));
            }
            return asistentes;
        }

        private ISegexpClientes CrearAsistente(DataRow fila, ServicioClientes.tipoCliente? tipo = null)
        {
            int icod = Convert.ToInt32(fila["icodcli"]);
            ISegexpClientes asistente;
            // An explicit tipo overrides the panel's type. For example, passing Paciente builds
            // segexpPacientes even when the panel lists students.
            switch (tipo ?? tipoCliente)
            {
                case ServicioClientes.tipoCliente.Alumno:
                    asistente = new segexpAlumnos() { icodalum = icod };
                    break;
                case ServicioClientes.tipoCliente.Paciente:
                    asistente = new segexpPacientes() { icodpac = icod };
                    break;
                default:
                    asistente = new segexpClientes() { icodcli = icod };
                    break;
            }
            // confirmado is copied only when the table has that column and the value is not
            // DBNull. Otherwise the entity keeps its default.
            if (fila.Table.Columns.Contains("confirmado") && fila["confirmado"] != DBNull.Value)
                asistente.confirmado = Convert.ToInt16(fila["confirmado"]);
            return asistente;
        }
    }
}
