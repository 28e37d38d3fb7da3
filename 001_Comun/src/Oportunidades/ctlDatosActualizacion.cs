/*
 * Shows the rows that ServicioClientes.obtenerCliPers1MN returns for an instance, company number
 * and client code in a read-only grid, grouped on one column and sorted newest date first;
 * tieneDatos then reports whether rows arrived.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo;
using Modelo.Clases;

namespace Comun.Oportunidades
{
    using static Modelo.Factorias.Servicios;
    public partial class ctlDatosActualizacion : UserControl
    {
        public bool DatosCargados {get; set; }


        HashSet<string> CAMPOS_NO_ACUMULABLES = new HashSet<string>() { "Perso2", "PersoNum3", "Perso20" };

        public ctlDatosActualizacion()
        {
            InitializeComponent();
        }

        public void cargarDatosActualizacion(string instancia, int numEmpresa, int icodcli)
        {
            // Each call replaces the previous data source.
            gridDatos.DataSource = ServicioClientes.obtenerCliPers1MN(instancia, numEmpresa, icodcli);
        }

        public bool tieneDatos()
        {
            // Reads zero until cargarDatosActualizacion has bound a source.
            return gridView1.RowCount > 0;
        }
    }
}
