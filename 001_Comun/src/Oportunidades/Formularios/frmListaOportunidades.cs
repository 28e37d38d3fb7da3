/*
 * Opens the opportunity or task tab of a record in its own window, hosting one
 * pnlPestañaOportunidades that fills the form. The constructor configures the panel and builds a
 * window id from the company, client and opportunity type. It then loads the panel either for one
 * specific record or for the whole client.
 */
using System.Windows.Forms;
using Comun.Oportunidades.Pestañas;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun.Oportunidades.Formularios
{
    /// <summary>
    /// La pestaña de oportunidades (o tareas) de una ficha en su propia ventana, a tamaño completo.
    /// </summary>
    public class frmListaOportunidades : Comun.Clientes.Auxiliar.MNMultipleForm
    {
        private readonly pnlPestañaOportunidades pnlOportunidades;

        public frmListaOportunidades(ContextoUsu contexto, int icodcli, bool esModuloVentas, ServicioOportunidades.TipoOportunidad tipoOportunidad,
            int codigo, int anho, ServicioOportunidades.TipoOrigenOportunidad tipoPestaña)
        {
            pnlOportunidades = new pnlPestañaOportunidades
            {
                Dock = DockStyle.Fill,
                Name = "pnlOportunidades",
                tipoOportunidad = tipoOportunidad,
                TipoPestaña = tipoPestaña,
                MostrarBotonAltas = true,
                MostrarPanelHistorialOportunidad = false
            };
            Controls.Add(pnlOportunidades);
            ClientSize = new System.Drawing.Size(1000, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Text = tipoOportunidad.ToDescription();
            // For example, if GetWindowIdClientes returned W and the type's numeric value were 2,
            // the id would be W_2_lista, so each type gets its own id per client.
            MN_WINDOW_ID = GetWindowIdClientes(contexto.numEmpresa, icodcli, TipoVentana.Oportunidades) + "_" + (int)tipoOportunidad + "_lista";

            // A non-negative anho loads the record given by codigo and anho. A negative one loads
            // everything for the client icodcli.
            if (anho >= 0)
                pnlOportunidades.CargarDatosFicha(contexto, Comun.AppContext.AppContext.ejercicio, Comun.AppContext.AppContext.Codusu, codigo, anho, tipoPestaña);
            else
                pnlOportunidades.CargarDatos(contexto, Comun.AppContext.AppContext.ejercicio, Comun.AppContext.AppContext.Codusu, icodcli);
        }
    }
}
