/*
 * Creates or edits an average mark of a course record, which is a test of type Media, and chooses
 * which ordinary tests it averages. It reuses the base test dialog, adds a checked list below the
 * common fields and moves the buttons down. The list is filled from the course's tests, with the
 * tests already linked ticked. After the base saves the record, the links are replaced and the
 * average is recalculated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Modelo.Entidades;
using TipoPruebaEvaluable = Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta o edición de una nota media del expediente: los datos de la prueba y las pruebas evaluables del curso que promedia.
    /// Al guardar se recalcula la media.
    /// </summary>
    public class frmNotaMedia : frmPruebaEvaluable
    {
        private readonly CheckedListBox lstPruebas = new CheckedListBox();
        /// <summary>
        /// Holds the test id for each list row at the same index, since the list items carry only
        /// descriptions.
        /// </summary>
        private readonly List<int> idsPruebas = new List<int>();

        public frmNotaMedia(string instancia, int numEmpresa, int inumexp, int iyear)
            : base(instancia, numEmpresa, null, inumexp, iyear, TipoPruebaEvaluable.Media)
        {
            CargarPruebas();
        }

        /// <summary>
        /// Editing by id. The -1 course values are used only if the id is not found; otherwise the
        /// loaded record's course fills the list.
        /// </summary>
        public frmNotaMedia(string instancia, int numEmpresa, int id)
            : base(instancia, numEmpresa, id, -1, -1, TipoPruebaEvaluable.Media)
        {
            CargarPruebas();
        }

        private void CargarPruebas()
        {
            Anhadir("Pruebas", lstPruebas, 130, 150);
            lstPruebas.CheckOnClick = true;
            // The list spans 130 to 280, so the buttons go to 290 and the client area grows to 325
            // high.
            ColocarBotones(290);

            List<int> asociadas = new List<int>();
            // A new average has no id yet, so there are no links to read.
            if (!nueva)
                foreach (DataRow fila in ServicioEvaluaciones.obtenerPruebasEvaluablesMedias(instancia, numEmpresa, prueba.id, null).Rows)
                    asociadas.Add(Convert.ToInt32(fila["idPruebaEvaluableAsociada"]));

            // Only ordinary tests are offered, so an average cannot include another average.
            DataTable pruebas = ServicioEvaluaciones.obtenerPruebasEvaluables(instancia, numEmpresa, prueba.inumexp, prueba.iyear, (int)TipoPruebaEvaluable.PruebaEvaluable);
            foreach (DataRow fila in pruebas.Rows)
            {
                int id = Convert.ToInt32(fila["id"]);
                idsPruebas.Add(id);
                lstPruebas.Items.Add(Convert.ToString(fila["descripcion"]), asociadas.Contains(id));
            }
        }

        /// <summary>
        /// Runs after the base has saved the record, so prueba.id is set even for a new average.
        /// All links are deleted and recreated from the ticks, then the average is recomputed.
        /// Unticking every test leaves it with no linked tests.
        /// </summary>
        protected override void DespuesDeGuardar()
        {
            ServicioEvaluaciones.eliminarPruebasEvaluablesMedias(instancia, numEmpresa, prueba.id);
            for (int i = 0; i < idsPruebas.Count; i++)
            {
                if (lstPruebas.GetItemChecked(i))
                    ServicioEvaluaciones.crearPruebasEvaluablesMedias(instancia, numEmpresa, new PruebasEvaluablesMedias() { idMedia = prueba.id, idPruebaEvaluableAsociada = idsPruebas[i] });
            }
            ServicioEvaluaciones.calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, prueba.id);
        }
    }
}
