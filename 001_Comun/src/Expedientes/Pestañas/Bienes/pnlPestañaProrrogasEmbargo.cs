using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas.Bienes
{
    /// <summary>
    /// Prórrogas de un embargo (bienembargosprorrogas), editadas con frmEditarProrrogasEmbargos: la lista de
    /// pnlPestañaEmbargosBien sin las columnas propias del embargo. El id que recibe CargarDatos es el del embargo.
    /// </summary>
    public class pnlPestañaProrrogasEmbargo : pnlPestañaEmbargosBien
    {
        protected override string ClaveRegistro => @"Comun\Expedientes\EditarEmbargos\Prorrogas\grid";

        protected override void AñadirColumnasEmbargo(List<Controles.Grid.IColumnaGrid> columnas)
        {
        }

        protected override DataTable ObtenerTabla()
        {
            return Modelo.Factorias.Servicios.ServicioBienesInmuebles.ObtenerBienembargosprorrogas(_instancia, _numEmpresa, _idBien);
        }

        protected override void Eliminar(int id)
        {
            Modelo.Factorias.Servicios.ServicioBienesInmuebles.EliminarBienembargosprorrogas(_instancia, _numEmpresa, id);
        }

        protected override Form CrearFormulario(int? id)
        {
            return new frmEditarProrrogasEmbargos(_instancia, _numEmpresa, _idBien, _tipoBien, id);
        }
    }
}
