/*
 * Shows diagnoses in the grid inherited from frmSeleccionRejilla, either the predefined list or
 * one patient's list, filters them and returns the chosen one. The constructor loads the DataTable
 * once and binds its DefaultView, so Filtrar only changes that view's RowFilter. Elegir takes the
 * row's id and text and fetches the full item from the diagnoses service, using the lookup that
 * matches tipo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;

    public enum TipoItem
    {
        DiagnosticosPredef,
        DiagnosticosPac
    }

    /// <summary>
    /// Selección de un diagnóstico: los predefinidos, o los de un paciente (codigo = icodcli).
    /// </summary>
    public class frmSeleccionItem : frmSeleccionRejilla
    {
        private const string COL_ID = "id";
        private const string COL_DIAGNOSTICO = "diagnostico";
        private const string COL_TIPO = "tipo";
        private const string COL_CIE9 = "codigocie9";

        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly TipoItem tipo;
        private DataTable datos;

        public object ItemSeleccionado { get; private set; }

        public string DescripItemSeleccionado { get; private set; } = "";

        /// <summary>
        /// This short form shows the predefined list and passes -1 as codigo, which is read only
        /// for DiagnosticosPac.
        /// </summary>
        public frmSeleccionItem(string instancia, int numEmpresa, TipoItem tipo) : this(instancia, numEmpresa, -1, tipo, true, true, false, true) { }

        public frmSeleccionItem(string instancia, int numEmpresa, int codigo, TipoItem tipo, bool pestanaTodos, bool mostrarSeleccion, bool mostrarEdicion, bool mostrarFiltro)
            : base("Diagnósticos", 600, 400, mostrarFiltro, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 50, false),
                new ColumnaGridTexto("Diagnóstico", COL_DIAGNOSTICO, 300),
                new ColumnaGridTexto("Tipo", COL_TIPO, 120),
                new ColumnaGridTexto("CIE-9", COL_CIE9, 80)
            })
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = tipo;

            if (tipo == TipoItem.DiagnosticosPac)
                datos = ServicioDiagnosticos.obtenerDiagnosticoPac(instancia, numEmpresa, codigo);
            else
                datos = ServicioDiagnosticos.obtenerDiagnosticosPredef(instancia, numEmpresa);

            grid.DataSource = datos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            // The typed text goes through EscaparLike before it is placed inside the LIKE pattern,
            // and an empty result clears the filter. For example, "gripe" matches any row whose
            // diagnosis, type or CIE-9 code contains "gripe".
            string texto = EscaparLike(txtFiltro.Text);
            datos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{3}%' OR {1} LIKE '%{3}%' OR {2} LIKE '%{3}%'", COL_DIAGNOSTICO, COL_TIPO, COL_CIE9, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            DataRowView row = (DataRowView)fila.DataBoundItem;
            int id = Convert.ToInt32(row[COL_ID]);
            // DescripItemSeleccionado comes from the grid row, while ItemSeleccionado is whatever
            // the service returns for that id.
            DescripItemSeleccionado = Convert.ToString(row[COL_DIAGNOSTICO]);

            if (tipo == TipoItem.DiagnosticosPac)
                ItemSeleccionado = ServicioDiagnosticos.buscarDiagnosticoPac(instancia, numEmpresa, id);
            else
                ItemSeleccionado = ServicioDiagnosticos.buscarDiagnosticoPredef(instancia, numEmpresa, id);
        }
    }
}
