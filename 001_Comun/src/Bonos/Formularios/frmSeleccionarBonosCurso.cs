/*
 * After a course attendance check, lets the user link each recorded attendance to one of the
 * student's vouchers. The constructor keeps only the entries worth linking and adds one grid row
 * per entry, looking up the client name for each. Double-clicking a row, or pressing the assign
 * button, passes that row's entry to AuxActuaciones.AsociarBono. The returned voucher id is
 * written into the row's Bono cell. The grid is read-only, so that cell changes only through this
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Bonos
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Tras un control de asistencia del curso, asocia a un bono del alumno la actuación de asistencia que se ha
    /// dejado en su historial (las que no son ausencia). Cada fila elige el bono entre los del alumno.
    /// </summary>
    public class frmSeleccionarBonosCurso : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia = Comun.AppContext.AppContext.instancia;
        private readonly int numEmpresa = Comun.AppContext.AppContext.numEmpresa;
        private readonly List<ControlAsistencia> asistencias;
        private readonly DataGridView grid = new DataGridView();

        public frmSeleccionarBonosCurso(int inumexp, int iyear, List<ControlAsistencia> controlAsistencia)
        {
            // Only entries that are not absences and that have a client line are kept. This filter
            // is what lets AsignarBono read lineaCli.Value.
            asistencias = controlAsistencia.Where(x => x.estado != "Ausencia" && x.lineaCli != null).ToList();

            Text = "Asociar asistencias a bonos";
            ClientSize = new System.Drawing.Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            grid.SetBounds(10, 10, 540, 305);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("nombre", "Alumno");
            grid.Columns.Add("fecha", "Fecha");
            grid.Columns.Add("estado", "Estado");
            grid.Columns.Add("bono", "Bono");
            // Rows are added in the same order as asistencias, and AsignarBono relies on a row
            // index being the index into that list.
            foreach (ControlAsistencia ca in asistencias)
            {
                // The client lookup may return null. In that case the null-conditional chain
                // leaves the name cell empty instead of failing.
                clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, ca.icodcli, false);
                grid.Rows.Add(cliente?.snombrecli?.Trim(), ca.dfechaact.ToShortDateString() + " " + ca.horainiact.ToString("HH:mm"), ca.estado, "");
            }
            // Clicks on the header give a RowIndex of -1 and are ignored.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) AsignarBono(e.RowIndex); };

            Button btnAsignar = new Button() { Text = "Asignar bono", Width = 100, Location = new System.Drawing.Point(345, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnAsignar.Click += (s, e) => { if (grid.CurrentRow != null) AsignarBono(grid.CurrentRow.Index); };
            Button btnCerrar = new Button() { Text = "Cerrar", Location = new System.Drawing.Point(475, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { grid, btnAsignar, btnCerrar });
            AcceptButton = btnCerrar;
            CancelButton = btnCerrar;
        }

        private void AsignarBono(int fila)
        {
            ControlAsistencia ca = asistencias[fila];
            // The client, the date with its time removed and the client line go to AsociarBono. A
            // null result means no voucher was assigned, and the Bono cell keeps its current text.
            int? bono = Comun.Auxiliar.AuxActuaciones.AsociarBono(ca.icodcli, ca.dfechaact.Date, ca.lineaCli.Value, null, numEmpresa);
            if (bono != null)
                grid.Rows[fila].Cells["bono"].Value = bono.Value.ToString();
        }
    }
}
