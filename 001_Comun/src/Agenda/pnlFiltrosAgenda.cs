using Comun.AppContext;
using Controles.Auxiliar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Panel de los filtros de la agenda.
    /// </summary>
    public partial class pnlFiltrosAgenda : UserControl
    {
        /// <summary>
        /// Clave del registro para guardar los filtros personalizados.
        /// </summary>
        private const string CLAVE_FILTROS = @"Agenda\Filtros";

        /// <summary>
        /// Función a la que se llamará cuando se produzca un cambio en los filtros.
        /// </summary>
        public Action<Dictionary<string, int[]>> Callback { get; set; }

        /// <summary>
        /// Los filtros (y sus valores) seleccionados.
        /// </summary>
        private Dictionary<string, int[]> _FiltrosSeleccionados = new Dictionary<string, int[]>();
        /// <summary>
        /// Returns the dictionary the panel edits, not a copy, so callers see later changes.
        /// </summary>
        public Dictionary<string, int[]> FiltrosSeleccionados { get { return _FiltrosSeleccionados; } }

        /// <summary>
        /// Devuelve true si hay algún filtro seleccionado.
        /// </summary>
        public bool HayFiltrosSeleccionados { get { return this.FiltrosSeleccionados.Count > 0; } }

        /// <summary>
        /// Indica si está ocupado.
        /// </summary>
        public bool Ocupado { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public pnlFiltrosAgenda()
        {
            InitializeComponent();

            // Saved filters are loaded first so the button starts in the active style when a
            // filter was stored.
            this.CargarFiltrosGuardados();
            this.EstablecerEstiloBotonesFiltro();
        }

        /// <summary>
        /// Carga los filtros introducidos por el usuario.
        /// </summary>
        private void CargarFiltrosGuardados()
        {
            // Each button's Text is both the registry value name and the dictionary key, so
            // "Empresa" must match the key used below.
            foreach (var boton in this.Controls.OfType<Controles.IxraLix.DaltaVia_WinForms>())
            {
                var listaIds = Registro.leerClave(pnlFiltrosAgenda.CLAVE_FILTROS, boton.Text);
                if (!string.IsNullOrEmpty(listaIds))
                {
                    // A stored "3,7" becomes {3, 7}; an empty or non-numeric item such as in
                    // "3,,7" makes Convert.ToInt32 throw.
                    var valoresSeleccionados = listaIds.Split(',').Select(v => Convert.ToInt32(v)).ToArray();
                    if (this._FiltrosSeleccionados.ContainsKey(boton.Text))
                        this._FiltrosSeleccionados[boton.Text] = valoresSeleccionados;
                    else
                        this._FiltrosSeleccionados.Add(boton.Text, valoresSeleccionados);
                }
            }
        }

        /// <summary>
        /// Establece el estilo que deben poseer los botones de los filtros.
        /// </summary>
        private void EstablecerEstiloBotonesFiltro()
        {
            // Active style only when the company filter exists and holds at least one id.
            this.btnFiltroEmpresa.Estilo = this.FiltrosSeleccionados.ContainsKey("Empresa") && this.FiltrosSeleccionados["Empresa"].Length > 0 ? Controles.IxraLix.DaltaVia_WinForms.EEstilo.BotonPrincipalActivado : Controles.IxraLix.DaltaVia_WinForms.EEstilo.BotonPrincipal;
        }

        /// <summary>
        /// Al hacer clic en el botón para filtrar la agenda por empresa.
        /// </summary>
        private void btnFiltroEmpresa_Click(object sender, EventArgs e)
        {
            this.Ocupado = true;

            var campoBusqueda = new List<Comun.Auxiliar.FiltroDataTable>();
            campoBusqueda.Add(new Comun.Auxiliar.FiltroDataTable("Nombre", "snombreprocu"));

            var empresas = ServicioComun.obtenerEmpresas(AppContext.AppContext.instancia);
            var propiedadesMostrar = new Dictionary<string, string> { { "Nombre", "snombreprocu" } };
            var valoresPredefinidos = new int[] { AppContext.AppContext.numEmpresa };
            using (var frm = new frmFiltrosAgenda("Empresa", empresas, propiedadesMostrar, "icodprocu", valoresPredefinidos, campoBusqueda))
            {
                // Same key that CargarFiltrosGuardados reads.
                frm.ClaveRegistro = pnlFiltrosAgenda.CLAVE_FILTROS;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (this._FiltrosSeleccionados.ContainsKey("Empresa"))
                        this._FiltrosSeleccionados["Empresa"] = frm.ValoresSeleccionados;
                    else
                        this._FiltrosSeleccionados.Add("Empresa", frm.ValoresSeleccionados);

                    // An empty choice drops the key, so HayFiltrosSeleccionados turns false and
                    // the button returns to its normal style.
                    if (frm.ValoresSeleccionados.Count() == 0)
                        this._FiltrosSeleccionados.Remove("Empresa");

                    // Runs only after OK; Callback must be set by then and receives the live
                    // dictionary.
                    this.Callback(this.FiltrosSeleccionados);
                }
            }

            this.Ocupado = false;
            this.EstablecerEstiloBotonesFiltro();
        }
    }
}
