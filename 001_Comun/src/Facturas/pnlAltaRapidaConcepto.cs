/*
 * Quick-entry panel for invoice line concepts. Inicializar loads articles plus either predefined
 * expenses (received invoices) or fee items (issued invoices) into a dictionary keyed by display
 * text, and the same texts feed the search box's autocomplete. Typing in the search box calls
 * SeleccionarConcepto, which takes the matching concept or builds a free-text one and pushes its
 * values into the numeric boxes through ConceptoSeleccionado. While the user edits, units, unit
 * price (txtImporte) and total (txtPrecio) recompute each other. Enter or Guardar raises
 * ConceptoAceptado with values read back from the boxes, Editar raises ConceptoEditar, and
 * Cancelar closes the popup; Inicializar must run first because it creates the dictionary and
 * popup.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using System.Collections.Generic;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using PopupControl;
using Comun.Facturas.Clases;

namespace Comun.Facturas
{
    public partial class pnlAltaRapidaConcepto : MNUserControl
    {
        #region Variables
        private string instancia;
        private int numEmpresa;
        private config configuracion;
        private bool esRecibida;
        /// <summary>
        /// Discount stamped onto every concept that SeleccionarConcepto selects; it stays 0 until
        /// Reiniciar(decimal) sets it.
        /// </summary>
        private decimal dctopordefecto = 0;
        /// <summary>
        /// Maps each display text (decorated description or plain reference) to its concept; the
        /// first concept registered under a text keeps it and later duplicates are dropped.
        /// </summary>
        private Dictionary<string, ConceptoRapido> conceptos;
        private AutoCompleteStringCollection busqueda;
        private ConceptoRapido _ConceptoSeleccionado;
        private Popup popup;
        #endregion
        #region Propiedades
        /// <summary>
        /// The getter copies the current box values back into the selected concept before returning
        /// it, so ConceptoAceptado and ConceptoEditar handlers receive the user's edits rather than
        /// the loaded values.
        /// </summary>
        private ConceptoRapido ConceptoSeleccionado
        {
            get
            {
                if (_ConceptoSeleccionado != null)
                {
                    _ConceptoSeleccionado.unidades = txtUnidades.DecimalValue;
                    _ConceptoSeleccionado.precio = txtPrecio.DecimalValue;
                    _ConceptoSeleccionado.preciounitario = txtImporte.DecimalValue;
                    _ConceptoSeleccionado.descuento = txtDcto.DecimalValue;
                }
                return _ConceptoSeleccionado;
            }
            set
            {
                // A null value is routed to SeleccionarConcepto(null), which builds an empty
                // free-text concept, so the setter never stores null.
                if (value == null)
                {
                    SeleccionarConcepto(null);
                }
                else
                {
                    _ConceptoSeleccionado = value;
                    // A concept without a description (an empty or cleared search) leaves the
                    // summary and Guardar disabled.
                    pnlResumen.Enabled = btnGuardar.Enabled = !string.IsNullOrEmpty(_ConceptoSeleccionado.descripcion);
                    txtTipo.Text = _ConceptoSeleccionado.GetDescripcionTipo(configuracion);
                    txtUnidades.DecimalValue = _ConceptoSeleccionado.unidades;
                    txtImporte.DecimalValue = _ConceptoSeleccionado.preciounitario;
                    txtPrecio.DecimalValue = _ConceptoSeleccionado.precio;
                    txtDescripcion.Text = _ConceptoSeleccionado.descripcion;
                    txtDcto.DecimalValue = _ConceptoSeleccionado.descuento;
                }
            }
        }
        #endregion
        #region Eventos
        public delegate void ConceptoAceptadoHandler(object sender, ConceptoRapido concepto);
        public event ConceptoAceptadoHandler ConceptoAceptado;
        public delegate void ConceptoEditarHandler(object sender, ConceptoRapido concepto);
        public event ConceptoEditarHandler ConceptoEditar;
        #endregion
        #region Constructores
        /// <summary>
        /// esRecibida picks the second data source in Inicializar and the default type for
        /// free-text concepts.
        /// </summary>
        public pnlAltaRapidaConcepto(bool esRecibida)
        {
            this.esRecibida = esRecibida;
            InitializeComponent();
        }
        #endregion
        #region Funciones privadas
        /// <summary>
        /// Counts distinct values of "indice"; more than one means the items span several groups.
        /// An empty table yields 0 rows and therefore false.
        /// </summary>
        private bool existenVariosGrupos(DataTable tabla)
        {
            return (tabla.DefaultView.ToTable(true, new string[] { "indice" }).Rows.Count > 1);
        }
        /// <summary>
        /// Returns the group name at a zero-based index from the article-group or fee-type list;
        /// any other type, a negative index or an index past the end gives an empty string.
        /// </summary>
        string obtenerNombrePestaña(ConceptoRapido.ETipo tipo, int indice)
        {
            List<string> nombresPestañas = null;
            switch (tipo)
            {
                case ConceptoRapido.ETipo.Artículo:
                    nombresPestañas = Modelo.Factorias.Servicios.ServicioArticulos.obtenerListaGruposArticulos(instancia);
                    break;
                case ConceptoRapido.ETipo.Honorario:
                    nombresPestañas = Modelo.Factorias.Servicios.ServicioDerechos.obtenerListaTiposHonorarios(instancia);
                    break;
            }
            if ((nombresPestañas != null) && (indice >= 0) && (indice < nombresPestañas.Count))
                return nombresPestañas[indice];
            else
                return string.Empty;
        }
        #endregion
        #region Funciones públicas
        /// <summary>
        /// Articles are loaded first, so on a text collision the article keeps the key. Each source
        /// decides on its own whether group names are appended.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            conceptos= new Dictionary<string, ConceptoRapido>();
            busqueda = new AutoCompleteStringCollection();
            popup = new Popup(null, this);
            DataTable tabla = Modelo.Factorias.Servicios.ServicioArticulos.obtenerTodosLosArticulos(instancia, numEmpresa);
            bool añadirNombrePestaña = existenVariosGrupos(tabla);
            foreach (DataRow fila in tabla.Rows)
            {
                ConceptoRapido concepto = ConceptoRapido.FromArticulo(fila);
                AñadirABusqueda(concepto, fila, añadirNombrePestaña);
            }
            if (esRecibida)
            {
                tabla = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.obtenerTodosGastospred(instancia, numEmpresa);
                añadirNombrePestaña = existenVariosGrupos(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    ConceptoRapido concepto = ConceptoRapido.FromGastopred(fila);
                    AñadirABusqueda(concepto, fila, añadirNombrePestaña);
                }
            }
            else
            {
                tabla = Modelo.Factorias.Servicios.ServicioDerechos.obtenerTodosLosDerechos(instancia, numEmpresa);
                añadirNombrePestaña = existenVariosGrupos(tabla);
                foreach (DataRow fila in tabla.Rows)
                {
                    ConceptoRapido concepto = ConceptoRapido.FromHonorario(fila);
                    AñadirABusqueda(concepto, fila, añadirNombrePestaña);
                }
            }
            // Assigned only after every source has been added, so the autocomplete sees the
            // complete collection.
            txtBuscar.AutoCompleteCustomSource = busqueda;
        }
        /// <summary>
        /// Each row registers up to two keys: its reference unchanged and its description with a
        /// type suffix. For example, "Copia" of type "Honorario" becomes "Copia (Honorario)" with
        /// one group; with several groups it becomes the description, the type cut by truncar(4),
        /// and the group name.
        /// </summary>
        private void AñadirABusqueda(ConceptoRapido concepto, DataRow fila, bool añadirNombrePestaña)
        {
            string[] campos = new string[] { "descripcion", "referencia" };
            foreach (string campo in campos)
            {
                string texto = fila[campo].ToString();
                if (!String.IsNullOrEmpty(texto))
                {
                    if (campo == "descripcion")
                    {
                        string tipo = concepto.GetDescripcionTipo(configuracion);
                        if (!añadirNombrePestaña) 
                            texto = string.Format("{0} ({1})",texto,tipo);
                        else
                        {
                            // A null indice becomes -1, for which obtenerNombrePestaña returns an
                            // empty group name.
                            int indice = fila.Field<int?>("indice") ?? -1;
                            texto = string.Format("{0} ({1}. - {2})", texto, tipo.truncar(4), obtenerNombrePestaña(concepto.tipo, indice));
                        }

                    }
                    if (!conceptos.ContainsKey(texto))
                    {
                        conceptos.Add(texto,concepto);
                        busqueda.Add(texto);
                    }
                }
            }
        }
        public void Reiniciar()
        {
            Reiniciar(0);
        }
        /// <summary>
        /// Sets the discount for later selections, clears the search, selects an empty concept and
        /// puts focus back on the search box.
        /// </summary>
        public void Reiniciar(decimal dcto)
        {
            dctopordefecto = dcto;
            txtBuscar.Text = string.Empty;
            SeleccionarConcepto(null);
            ActiveControl = txtBuscar;
        }
        /// <summary>
        /// Only an exact match of a full display text selects a stored concept, taken through
        /// CrearCopia. Any other text, including null or partial input, becomes a free-text concept
        /// with that text as its description, 1 unit and a total of 0.
        /// </summary>
        private void SeleccionarConcepto(string texto)
        {
            ConceptoRapido concepto = null;
            if ((texto != null) && (conceptos.ContainsKey(texto)))
            {
                concepto = conceptos[texto].CrearCopia();
            }
            else
            {
                concepto = new ConceptoRapido()
                {
                    tipo = esRecibida ? ConceptoRapido.ETipo.GastoPred : ConceptoRapido.ETipo.Honorario,
                    descripcion = texto,
                    unidades = 1.0M,
                    precio = 0
                };
            }
            // Overrides whatever discount the source concept carried.
            concepto.descuento = dctopordefecto;
            ConceptoSeleccionado = concepto;
        }
        private void Aceptar()
        {
            if (ConceptoAceptado != null)
            {
                ConceptoAceptado(this, ConceptoSeleccionado);
            }
        }
        public void Editar()
        {
            if (ConceptoEditar != null)
            {
                ConceptoEditar(this, ConceptoSeleccionado);
            }
        }
        /// <summary>
        /// The handler is detached so that writing the total does not run calcularPrecioUnitario
        /// and bounce back. Example: 3 units at a unit price of 2.50 give a total of 7.50.
        /// </summary>
        private void calcularPrecio()
        {
            txtPrecio.TextChanged -= new EventHandler(this.txtPrecio_TextChanged);
            txtPrecio.DecimalValue = txtUnidades.DecimalValue * txtImporte.DecimalValue;
            txtPrecio.TextChanged += new EventHandler(this.txtPrecio_TextChanged);
        }
        /// <summary>
        /// Zero units give a unit price of 0 instead of a division by zero. Example: a total of 10
        /// over 4 units gives 2.5.
        /// </summary>
        private void calcularPrecioUnitario()
        {
            txtImporte.TextChanged -= new EventHandler(this.txtImporte_TextChanged);
            if (txtUnidades.DecimalValue == 0)
                txtImporte.DecimalValue = 0;
            else
                txtImporte.DecimalValue = txtPrecio.DecimalValue / txtUnidades.DecimalValue;
            txtImporte.TextChanged += new EventHandler(this.txtImporte_TextChanged);
        }
        #endregion
        #region Sobreescritura de funciones
        /// <summary>
        /// Does nothing until Inicializar has created the popup.
        /// </summary>
        public void Show(Control control, Point point)
        {
            if (popup != null)
                popup.Show(control, point);
        }
        #endregion
        #region Eventos
        /// <summary>
        /// GetKeyState returns a negative value while the key is held down.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern short GetKeyState(Keys key);
        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            SeleccionarConcepto(txtBuscar.Text);
        }
        /// <summary>
        /// Accepts only when the event is not yet handled and Return is actually down at that
        /// moment.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Handled && (e.KeyCode == Keys.Return) && (GetKeyState(Keys.Return) < 0))
            {
                Aceptar();
            }
        }
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }
        private void btnGuardar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) btnGuardar_Click(sender, e);
        }
        /// <summary>
        /// Closes the popup without raising ConceptoAceptado or ConceptoEditar.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            popup.Close();
        }
        private void btnCancelar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) btnCancelar_Click(sender, e);
        }
        private void txtUnidades_TextChanged(object sender, EventArgs e)
        {
            calcularPrecio();
        }
        private void txtImporte_TextChanged(object sender, EventArgs e)
        {
            calcularPrecio();
        }
        private void txtPrecio_TextChanged(object sender, EventArgs e)
        {
            calcularPrecioUnitario();
        }
        private void btnSeleccionConcepto_Click(object sender, EventArgs e)
        {
            Editar();
        }
        #endregion
    }
}
