/*
 * Lists the staff of one expert, identified by codper, and opens the legal-record editor to add or
 * change a person, reloading the grid after each change. CargarDatos(contexto, codper) must run
 * first: it copies the user context into the base panel's fields, stores codper, builds the
 * columns and loads the rows. The base list then drives the overridden CargarDatos, Altas,
 * ModificarElemento and EliminarElemento, which rely on codper or on the selected row's codigo.
 */
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Contexto;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;

namespace Comun.Peritos
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Personal de un perito (tabla peritospersonal, por codper): alta, edición y baja con la ficha jurídica de PeritosPersonal.
    /// </summary>
    public class pnlPestañaPeritosPersonal : MNElementList
    {
        private int codper;

        public pnlPestañaPeritosPersonal()
        {
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonPrincipal = false;
            // Rows are keyed by the codigo column, which getElementoGrid reads back when editing
            // and deleting.
            PK_UNO = "codigo";
        }

        public void CargarDatos(ContextoUsu contexto, int codper)
        {
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _configuracion = contexto.configuracion;
            _operador = contexto.operador;
            this.codper = codper;

            CrearRejilla();
            CargarTabla(true);
        }

        private void CrearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 250));
            columnas.Add(new ColumnaGridTexto("NIF", "nif", 90));
            columnas.Add(new ColumnaGridTexto("Especialidad", "especialidad", 120));
            columnas.Add(new ColumnaGridTexto("Teléfono", "telefono1", 90));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 90));
            columnas.Add(new ColumnaGridTexto("E-mail", "email", 150));
            // Carries the row key codigo, which edit and delete depend on.
            columnas.Add(new ColumnaGridTexto("", "codigo", 30, false));
            CrearRejilla(columnas, "Comun\\EditarJuridico\\gridPeritosPersonal", "nombre");
        }

        protected override DataTable CargarDatos()
        {
            return ServicioPeritosPersonal.obtenerPeritosPersonal(_instancia, _numEmpresa, codper);
        }

        protected override void Altas()
        {
            // With no expert loaded (codper 0 or negative) no form opens, so no person is created
            // without an owner.
            if (codper <= 0) return;
            // Passes -1 as the record code, the same value that marks "no selection" in
            // ModificarElemento, together with the owning codper.
            using (Juridico.frmEditarJuridico frm = new Juridico.frmEditarJuridico(bco, TipoFichero.PeritosPersonal, -1, codper))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }

        protected override void ModificarElemento()
        {
            int codigo = getElementoGrid<int>("codigo", -1);
            // -1 is the default returned when no row is selected, so nothing opens.
            if (codigo == -1) return;
            using (Juridico.frmEditarJuridico frm = new Juridico.frmEditarJuridico(bco, TipoFichero.PeritosPersonal, codigo, codper))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            int codigo = getElementoGrid<int>("codigo", -1);
            if (codigo == -1) return;
            // Deletes at once with no confirmation step here, then reloads the grid.
            ServicioPeritosPersonal.eliminarPeritospersonal(_instancia, _numEmpresa, codigo);
            CargarTabla(true);
        }
    }
}
