/*
 * Holds one row of per-client figures: integer totals such as totalCorreos, totalExpedientes,
 * totalFacturas and totalTrabajadores, plus the decimal sizes sizeData, sizeLog and sizeFolder,
 * keyed by id, idCliente, icodcli and idFecha. It only carries values and computes nothing.
 */
namespace Modelo.Entidades.CuadroMando
{
    public class datoClientesMN
    {
        /// <summary>
        /// The empty constructor leaves every int and decimal at zero, so a row that is never
        /// filled reads as zero counts, not as missing data.
        /// </summary>
        public datoClientesMN()
        {

        }

        public int id { get; set; }

        public int idCliente { get; set; }

        public int icodcli { get; set; }

        public int idFecha { get; set; }

        public int totalCorreos { get; set; }

        public int totalClientes { get; set; }

        public int totalExpedientes { get; set; }

        public int totalAgenda { get; set; }

        public int totalHistorial { get; set; }

        public int totalFacturas { get; set; }

        public int totalCobros { get; set; }

        public int totalPotenciales { get; set; }

        public int totalProveedores { get; set; }

        public int totalTerceros { get; set; }

        public int totalAlumnos { get; set; }

        public int totalMutuas { get; set; }

        public int totalPacientes { get; set; }

        public int totalTrabajadores { get; set; }

        public int totalTerceraEdad { get; set; }

        public int totalActuFuturas { get; set; }

        public decimal sizeData { get; set; }

        public decimal sizeLog { get; set; }

        public decimal sizeFolder { get; set; }

        public int empresas { get; set; }
    }
}
