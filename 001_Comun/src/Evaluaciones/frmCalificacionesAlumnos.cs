/*
 * Edits one client's mark for one evaluable test in a fixed dialog, or for one objective of that
 * test when idobjetivo is set. The constructor looks up the current evaluation and the test, then
 * fills the mark box and the observations box from them. Only the mark is parsed, as a decimal. On
 * accept, an empty mark deletes the evaluation. Otherwise the mark is created or updated, the
 * record is read back so the observations can be saved on it, and a history action is logged when
 * the configuration enables it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Conversores;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Calificación de un alumno (o de un objetivo) en una prueba evaluable: nota y observaciones. Vacía, la nota se borra.
    /// Con bactuacionescalificaciones se deja en el historial del cliente una actuación con la calificación, como en la rejilla.
    /// </summary>
    public class frmCalificacionesAlumnos : Controles.IxraLix.BeltaLia
    {
        /// <summary>
        /// Kept for the accept step, where bactuacionescalificaciones decides whether a history
        /// action is logged for the client.
        /// </summary>
        private readonly config configuracion;
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int inumexp;
        private readonly int iyear;
        private readonly int icodcli;
        private readonly int idPrueba;
        /// <summary>
        /// When null, the mark belongs to the test itself. When it has a value, the mark is that
        /// objective's, and the lookup, delete and save calls all pass it through so they act on
        /// that one record.
        /// </summary>
        private readonly int? idobjetivo;
        private readonly int subusu;
        /// <summary>
        /// Shown in the title. When there is no objective, it also names the subject in the history
        /// action text.
        /// </summary>
        private readonly string nombre;

        private readonly TextBox txtNota = new TextBox();
        private readonly TextBox txtNotas = new TextBox();

        /// <summary> Lo llama el formulario cuando cambia algo que la ventana que lo abrió debe volver a cargar </summary>
        public Action refrescarVentanaPadre;

        public frmCalificacionesAlumnos(config configuracion, string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, int idPrueba,
            int? idobjetivo, List<EvaluacionesAlumnos> listaEvaluaciones, int subusu, string nombre)
        {
            this.configuracion = configuracion;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.icodcli = icodcli;
            this.idPrueba = idPrueba;
            this.idobjetivo = idobjetivo;
            this.subusu = subusu;
            this.nombre = nombre;

            // The same lookup made after saving, with null in the same position. A missing
            // evaluation leaves both boxes empty through the null-conditional reads below.
            EvaluacionesAlumnos evaluacion = ServicioEvaluaciones.buscarEvaluacionesAlumnos(instancia, numEmpresa, inumexp, iyear, icodcli, idPrueba, null, idobjetivo);
            PruebasEvaluables prueba = ServicioEvaluaciones.buscarPruebasEvaluables(instancia, numEmpresa, idPrueba);

            Text = "Calificación - " + nombre;
            ClientSize = new System.Drawing.Size(400, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            // A test that is not found leaves the header label empty instead of failing.
            Controls.Add(new Label() { Text = prueba?.descripcion ?? "", AutoSize = true, Location = new System.Drawing.Point(10, 10) });
            Controls.Add(new Label() { Text = "Nota", AutoSize = true, Location = new System.Drawing.Point(10, 38) });
            txtNota.SetBounds(100, 35, 100, 22);
            Controls.Add(new Label() { Text = "Observaciones", AutoSize = true, Location = new System.Drawing.Point(10, 68) });
            txtNotas.SetBounds(100, 65, 290, 80);
            txtNotas.Multiline = true;
            // fnota is nullable, so a stored evaluation with no mark also shows an empty box, and
            // accepting that empty box deletes the record.
            txtNota.Text = evaluacion?.fnota?.ToString();
            txtNotas.Text = evaluacion?.notas;

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(230, 155) };
            btnAceptar.Click += btnAceptar_Click;
            // Cancel closes through its DialogResult alone, with no handler, so nothing is
            // written.
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(315, 155), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtNota, txtNotas, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Whitespace alone counts as empty. The evaluation is removed along with its
            // observations, and no history action is logged.
            if (string.IsNullOrWhiteSpace(txtNota.Text))
            {
                ServicioEvaluaciones.eliminarEvaluacionesAlumnos(instancia, numEmpresa, idPrueba, icodcli, idobjetivo);
                DialogResult = DialogResult.OK;
                return;
            }
            decimal nota;
            // TryParse follows the current culture's decimal and group separators. On failure a
            // warning is shown and the dialog stays open.
            if (!decimal.TryParse(txtNota.Text.Trim(), out nota))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("La nota no es un número.");
                return;
            }

            // The mark is written first, without observations. The stored record is then read back
            // because the observations, the names used in the history text and the current notes
            // all come from it.
            ServicioEvaluaciones.crearActualizarEvaluacionesAlumnos(instancia, numEmpresa, icodcli, idPrueba, nota, idobjetivo);
            EvaluacionesAlumnos evaluacion = ServicioEvaluaciones.buscarEvaluacionesAlumnos(instancia, numEmpresa, inumexp, iyear, icodcli, idPrueba, null, idobjetivo);
            // Blank observations are stored as null, so a cleared box compares equal to an
            // existing null and causes no extra update.
            string notas = string.IsNullOrWhiteSpace(txtNotas.Text) ? null : txtNotas.Text;
            // The update runs only when the text changed. If the read-back finds nothing, both the
            // observations and the history action are skipped.
            if (evaluacion != null && evaluacion.notas != notas)
            {
                evaluacion.notas = notas;
                ServicioEvaluaciones.actualizarEvaluacionesAlumnos(instancia, numEmpresa, evaluacion);
            }
            if (evaluacion != null && configuracion.bactuacionescalificaciones)
                CrearActuacion(evaluacion, nota);

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the history entry from the read-back evaluation. Shared fields are set through
        /// IActuacion, and icodcli is set directly on segcli. Example: with no objective and a mark
        /// of 7.5, the text is "Calificación " + nombre + ": " + test + " (" + period + "): " +
        /// grade label + " 7.5".
        /// </summary>
        private void CrearActuacion(EvaluacionesAlumnos evaluacion, decimal nota)
        {
            segcli segCli = new segcli();
            IActuacion actuacion = segCli;
            DateTime now = DateTime.Now;
            // Every date field gets today's date without its time. The time goes into the start
            // and end hours, which are equal.
            actuacion.fecharealizacion = actuacion.dfechanotificacion = actuacion.fechaaltar = now.Date;
            actuacion.dfechaact = now.Date;
            actuacion.horainiact = actuacion.horafinact = Fechas.obtenerHoraEnDateTime(now);
            segCli.icodcli = icodcli;
            actuacion.sactuacion = "Calificación " + (idobjetivo.HasValue ? evaluacion.Objetivo : nombre) + ": " + evaluacion.PruebaEvaluable +
                " (" + evaluacion.PeriodoLectivo + "): " + evaluacion.Calificacion + " " + nota.ToString();
            // Marked as done and kept out of the agenda, with the fixed type used for grading
            // entries.
            actuacion.acturealizada = 1;
            actuacion.notas = evaluacion.notas;
            actuacion.subusu = subusu;
            actuacion.tipo = "Calificación";
            actuacion.agenda = 0;
            ServicioHistorial.crearActuacion(instancia, numEmpresa, actuacion);
        }
    }
}
