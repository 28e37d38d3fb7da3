/*
 * Shows the installment lines of a payment plan in a grid and adds, edits and deletes them through
 * the frmAltaPlazos dialog. Its ValorAceptado callback does the validation and the list update.
 * Inicializar(instancia, numEmpresa) must run before CargarDatos, which queries with those values.
 * CargarDatos must run before anything that reads plazos, since the list is null until then. For a
 * new plan the lines stay in memory until GuardarDatos writes them. For a plan that already
 * exists, every change goes straight to ServicioCobros and the list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Controles;
using Controles.Grid;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo;
using Controles.IxraLix;
using Comun.Facturas.Forms;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlAltaPlazos : MNUserControl
    {

        /// <summary>
        /// Checked by CrearRejilla so the columns are added only once, even if initialisation runs
        /// more than once.
        /// </summary>
        private bool rejillaInicializada = false;
        private int numEmpresa;
        private string instancia;
        /// <summary>
        /// Bound to the grid and replaced by a new list after each server reload, so AsociarTabla
        /// must rebind it every time.
        /// </summary>
        private BindingList<lineplazosc> plazos;
        private int idPlazo;
        /// <summary>
        /// Line being edited, shared between the buttons and the dialog callback; null means the
        /// accepted values create a new line.
        /// </summary>
        private Modelo.Entidades.lineplazosc lineplazos;
        /// <summary>
        /// Set by CargarDatos when the plan has an id above 0; it chooses immediate persistence
        /// over deferred saving in ValorAceptado, btnBajas_Click and GuardarDatos.
        /// </summary>
        private bool esModificada;        
        /// <summary>
        /// Indica
        /// ¿0 tipo de importe?
        /// 1 Por porcentaje
        /// 2 Resto
        /// </summary>
        private int tipoimporte;
        /// <summary>
        /// valor is true when the list is empty after an add or a delete.
        /// </summary>
        public delegate void BajaHandler(object sender, bool valor);
        public event BajaHandler Baja;

        /// <summary>
        /// Returns 0 before CargarDatos has created the list.
        /// </summary>
        public int PlazosTotales
        {
            get
            {
                if (plazos == null)
                    return 0;
                else
                    return plazos.Count;
            }
        }

        public int TipoImporte
        {
            set { tipoimporte = value;  }
        }

        public pnlAltaPlazos()
        {
            InitializeComponent();            
        }

        private void Inicializar()
        {
            CrearRejilla();
        }

        private void CrearRejilla()
        {
            if (rejillaInicializada) return;

            gridPlazos.ClaveRegistro = "Comun\\EditarPlazos\\gridPlazos";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridNumero("Plazo", "inumplazo", 50, true));
            columnas.Add(new ColumnaGridNumero("Días Fecha Factura", "idiasffact", 50, true));
            columnas.Add(new ColumnaGridMoneda("Importe", "fimporte", 50, true));
            columnas.Add(new ColumnaGridNumero("% de Importe", "fporimporte", 50, true));

            gridPlazos.añadirColumnas(columnas);
            
            rejillaInicializada = true;
        }

        private void AsociarTabla()
        {
            gridPlazos.DataSource = plazos;
        }

        /// <summary>
        /// Returns false when a required field is empty. The resto check comes first and returns
        /// true after its message without adding; e.g. with tipoimporte 2 and one line already
        /// present, a new line is refused.
        /// </summary>
        private bool frmAltaPlazo_ValorAceptado(object sender, string plazo, string diasfact, string porcentaje)
        {
            bool esModificado = lineplazos != null;
            bool porporcentaje = tipoimporte == 1;
            bool resto = tipoimporte == 2;
            //Si no es modificar y es tipo resto, no se pueden dar mas plazos
            if (!esModificado && tipoimporte == 2 && plazos.Count == 1)
            {
                MessageBox.Show("Con ese tipo de importe no se pueden dar de alta más plazos.");
                return true;
            }
            else if (string.IsNullOrEmpty(plazo))
            {
                MessageBox.Show("Debe introducir un valor para el plazo");
                return false;
            }
            else if (string.IsNullOrEmpty(diasfact))
            {
                MessageBox.Show("Debe introducir un valor para días");
                return false;
            }
            else if (string.IsNullOrEmpty(porcentaje) && porporcentaje)
            {
                MessageBox.Show("Debe introducir un valor para el porcentaje");
                return false;
            }
            
            if (lineplazos == null)
            {
                lineplazos = new lineplazosc();
            }

            // Only emptiness is checked above, so non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            int pl = Convert.ToInt32(plazo);
            int df = Convert.ToInt32(diasfact);
            //si es de tipo 1, llevará porcentaje
            //si es de tipo 2, en el formulario nos vendrá fimporte, pasársela relleno y pasarlo vacío
            //si es de tipo 0, lo crearemos vacío
            if (!String.IsNullOrEmpty(porcentaje) && (porporcentaje || resto))
            {
                int por = Convert.ToInt32(porcentaje);
                if (porporcentaje)
                    lineplazos.fporimporte = por;
                else
                    lineplazos.fimporte = por;
            }
            // In the in-memory case an edited line is removed and added again, so it moves to the
            // end of the grid.
            if (esModificado)
                plazos.Remove(lineplazos);
            lineplazos.inumplazo = pl;
            lineplazos.idiasffact = df;
            if (!esModificada)
            {
                plazos.Add(lineplazos);
            }
            else { //Puede ser un plazo dado de alta en la tabla o un nuevo plazo de la misma forma de pago
                //establecemos los campos y actualizamos
                lineplazos.inumplazo = pl;
                lineplazos.idiasffact = df;
                // Links the line to the plan loaded in CargarDatos before it is saved. The reload
                // below then replaces the list with the server's copy.
                lineplazos.idplazos = idPlazo;
                if (esModificado)
                {
                    ServicioCobros.actualizarLineplazosc(instancia, numEmpresa, lineplazos);

                }
                else
                {
                    ServicioCobros.crearLineplazosc(instancia, numEmpresa, lineplazos);
                }
                plazos = new BindingList<lineplazosc>(ServicioCobros.obtenerLineasPlazosCobro(instancia, numEmpresa, idPlazo));
            }
            AsociarTabla();
            // Cleared so the next accepted value is treated as a new line unless Modificar selects
            // one again.
            lineplazos = null;

            return true;
        }

        private Modelo.Entidades.lineplazosc GetSelLineplazos()
        {
            if (gridPlazos.SelectedRows.Count == 0) return null;

            // The cast holds because the grid is bound to a BindingList of lineplazosc.
            return (Modelo.Entidades.lineplazosc)gridPlazos.SelectedRows[0].DataBoundItem;
        }


        public void Inicializar(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.CrearRejilla();
            
        }

        /// <summary>
        /// Needs CargarDatos first, since plazos is null until then.
        /// </summary>
        public bool ExistenPlazos()
        {
            return plazos.Count > 0;
        }


        /// <summary>
        /// A null plan gives an empty list to fill in memory. Otherwise its lines are loaded and
        /// its id is kept in idPlazo. A non-null plan with id 0 still loads its lines but stays in
        /// deferred mode.
        /// </summary>
        public void CargarDatos(plazosc lineplazos)
        {
            if (lineplazos == null)
                plazos = new BindingList<lineplazosc>();
            else
            {
                plazos = new BindingList<lineplazosc>(ServicioCobros.obtenerLineasPlazosCobro(instancia, numEmpresa, lineplazos.id));
                idPlazo = lineplazos.id;
            }
            esModificada = lineplazos != null && lineplazos.id > 0;
            AsociarTabla();
        }

        /// <summary>
        /// Acts only in deferred mode with a positive id: it stamps every in-memory line with the
        /// new plan id and creates it. In the other mode the lines were already saved as they were
        /// edited.
        /// </summary>
        public void GuardarDatos(int idlineplazos)
        {
            if (idlineplazos <= 0)
                return;
            if (!esModificada && plazos != null)
            {
                foreach (Modelo.Entidades.lineplazosc lineaplazos in plazos)
                {
                    lineaplazos.idplazos = idlineplazos;
                    ServicioCobros.crearLineplazosc(instancia, numEmpresa, lineaplazos);
                }
            }
        }

        /// <summary>
        /// Returns 100 minus the sum of fporimporte, ignoring lines without one and never going
        /// below 0; e.g. 30 and 50 give 20, while 60 and 70 give 0.
        /// </summary>
        public decimal obtenerPorPte()
        {
            decimal retorno = 100;            
            foreach (Modelo.Entidades.lineplazosc linea in plazos)
            {
                if (linea.fporimporte.HasValue)
                    retorno -= Convert.ToDecimal(linea.fporimporte);
            }
            return retorno < 0 ? 0 : retorno;
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            lineplazos = null;
            // Opens the dialog in add mode with only the import type.
            frmAltaPlazos frm = new frmAltaPlazos(tipoimporte);

            frm.ValorAceptado += frmAltaPlazo_ValorAceptado;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                
                AsociarTabla();
            }

            // Raised whatever the dialog returned, because the callback may already have changed
            // the list.
            Baja(sender, plazos.Count == 0);
            
        }

        private void Modificar()
        {
            lineplazos = GetSelLineplazos();

            if (lineplazos != null)
            {
                // Prefills the dialog with the line's current values. The percentage field shows
                // fporimporte even for type 2, where an accepted value is stored in fimporte.
                frmAltaPlazos frm = new frmAltaPlazos(lineplazos.inumplazo, lineplazos.idiasffact, lineplazos.fporimporte, tipoimporte);

                frm.ValorAceptado += frmAltaPlazo_ValorAceptado;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    AsociarTabla();
                }
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            lineplazos = GetSelLineplazos();

            if (lineplazos != null)
            {
                if (System.Windows.Forms.MessageBox.Show("¿Desea eliminar el plazo seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // For a saved plan the line is deleted by id and the list is reloaded. Otherwise
                // it is removed only from memory.
                if (esModificada)
                {
                    ServicioCobros.eliminarLineplazosc(instancia, numEmpresa, lineplazos.id);
                    plazos = new BindingList<lineplazosc>(ServicioCobros.obtenerLineasPlazosCobro(instancia, numEmpresa, idPlazo));
                }
                else
                    plazos.Remove(lineplazos);
                AsociarTabla();
                Baja(sender,plazos.Count == 0);
            }
        }

        /// <summary>
        /// A double-click on a row edits it, the same as the modify button.
        /// </summary>
        private void gridPlazos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Modificar();
        }
    }
}
