/*
 * Shows and edits the person data of a tax model record: natural or legal person, NIF, name and
 * surnames or business name, contact person, phones, email and representative NIF. The constructor
 * builds the designer layout, then hides or relabels fields for the model type it is given.
 * CargarDatos fills the fields from a modelosEAT entity and keeps the loaded values. GuardarDatos
 * writes a field back only when its text differs from the kept value, except the person flag and
 * representative NIF, which it always writes.
 */
#region

using Modelo.Servicios.ServicioModelosEAT;
using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Windows.Forms;

#endregion

namespace Comun.ModelosAEAT.Paneles
{
    public partial class pnlPersonaModelo : UserControl, IpanelModelo
    {
        /// <summary>
        /// Fixed at construction and used only by Inicializar to choose which fields to hide or
        /// relabel.
        /// </summary>
        private ServicioModeloEAT.TipoModelosEAT tipoModelo;
        /// <summary>
        /// The *Ini fields keep the values loaded by CargarDatos. They start empty, so a field that
        /// was never loaded counts as changed in GuardarDatos as soon as it holds any text.
        /// </summary>
        private string nifIni = "";
        private string contactoIni = "";
        private string contTlfIni = "";
        private string nombreIni = "";
        private string razonIni = "";
        private string emailContIni = "";
        private string movilContIni = "";

        public pnlPersonaModelo(ServicioModeloEAT.TipoModelosEAT tipoModelo)
        {
            // Must run before Inicializar, which changes the controls created here.
            this.InitializeComponent();
            this.tipoModelo = tipoModelo;
            this.Inicializar();
        }

        private void Inicializar()
        {
            this.mnNif.Etiqueta = AppContext.AppContext.EtiquetaNif;

            switch (this.tipoModelo)
            {
                case ServicioModeloEAT.TipoModelosEAT.Modelo111:
                    this.InicializarMod111();
                    break;

                case ServicioModeloEAT.TipoModelosEAT.Modelo115:
                    this.InicializarMod115();
                    break;

                case ServicioModeloEAT.TipoModelosEAT.Modelo130:
                    this.InicializarMod130();
                    break;

                case ServicioModeloEAT.TipoModelosEAT.Modelo347:
                    this.InicializarMod347();
                    break;

                default:
                    // Thrown from the constructor, so no panel is built for an unsupported model
                    // type.
                    throw new System.Exception("Modelo no implementado");
            }
        }

        private void InicializarMod111()
        {
        }

        private void InicializarMod115()
        {
            this.pnlFila2.Visible = false;
            this.pnlFila3.Visible = false;
            // Hidden rows docked to the top leave a gap, so the control is shortened by their
            // heights: 235 - 56 - 56 = 123.
            this.Height = this.Height - this.pnlFila2.Height - this.pnlFila3.Height;
        }

        private void InicializarMod130()
        {
            this.mnNombre.Visible = false;
            this.mnMvlContacto.Visible = false;
            this.pnlFila3.Visible = false;
            // Only the third row is hidden here: 235 - 56 = 179.
            this.Height -= this.pnlFila3.Height;
        }

        private void InicializarMod347()
        {
            this.mnRazonSocial.Etiqueta = "Apellidos y nombre o Razón social";
            this.mnMailContacto.Visible = false;
            // For this model the third row shows the representative NIF in place of the email
            // field.
            this.mnNifRepresentante.Visible = true;
        }

        public void CargarDatos(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, modelosEAT modelo)
        {
            // A null flag counts as a natural person: null gives 1, which is checked; 0 selects
            // legal person. Changing Checked raises rbPersona_CheckedChanged, which sets which
            // name fields are visible.
            this.rbFisica.Checked = (modelo.bpfisica ?? 1) > 0;
            this.rbJuridica.Checked = !this.rbFisica.Checked;

            if (!String.IsNullOrEmpty(modelo.nombre))
            {
                this.nombreIni = modelo.nombre;
                this.mnNombre.Valor = modelo.nombre;
            }

            if (!String.IsNullOrEmpty(modelo.nif))
            {
                this.nifIni = modelo.nif;
                this.mnNif.Valor = modelo.nif;
            }

            if (!String.IsNullOrEmpty(modelo.contacto))
            {
                this.contactoIni = modelo.contacto;
                this.mnContacto.Valor = modelo.contacto;
            }

            if (!String.IsNullOrEmpty(modelo.telefonocontacto))
            {
                this.contTlfIni = modelo.telefonocontacto;
                this.mnTlfContacto.Valor = modelo.telefonocontacto;
            }

            if (!String.IsNullOrEmpty(modelo.razonsocial))
            {
                this.razonIni = modelo.razonsocial;
                this.mnRazonSocial.Valor = modelo.razonsocial;
                // Copied into both fields because only one of them is shown at a time, and
                // GuardarDatos reads from the visible one.
                this.mnApellidos.Valor = modelo.razonsocial;
            }

            // Email and mobile are loaded only for Modelo111; for other types their kept values
            // stay empty.
            if (tipo == ServicioModeloEAT.TipoModelosEAT.Modelo111)
            {
                if (!String.IsNullOrEmpty(modelo.emailcontacto))
                {
                    this.emailContIni = modelo.emailcontacto;
                    this.mnMailContacto.Valor = modelo.emailcontacto;
                }

                if (!String.IsNullOrEmpty(modelo.movilcontacto))
                {
                    this.movilContIni = modelo.movilcontacto;
                    this.mnMvlContacto.Valor = modelo.movilcontacto;
                }
            }

            // Assigned unconditionally, including null or empty values, unlike the guarded fields
            // above.
            this.mnNifRepresentante.Text = modelo.nifrepresentante;
        }

        public void GuardarDatos(modelosEAT modelo)
        {
            modelo.bpfisica = Convert.ToInt16(this.rbFisica.Checked ? 1 : 0);

            if (this.nombreIni != this.mnNombre.Text)
                modelo.nombre = this.mnNombre.Text;

            if (this.nifIni != this.mnNif.Text)
                modelo.nif = this.mnNif.Text;

            if (this.contactoIni != this.mnContacto.Text)
                modelo.contacto = this.mnContacto.Text;

            if (this.contTlfIni != this.mnTlfContacto.Text)
                modelo.telefonocontacto = this.mnTlfContacto.Text;

            // Reads the business name from whichever field the person type currently shows.
            if (this.mnRazonSocial.Visible)
            {
                if (this.razonIni != this.mnRazonSocial.Text)
                    modelo.razonsocial = this.mnRazonSocial.Text;
            }
            else
            {
                if (this.razonIni != this.mnApellidos.Text)
                    modelo.razonsocial = this.mnApellidos.Text;
            }

            if (this.emailContIni != this.mnMailContacto.Text)
                modelo.emailcontacto = this.mnMailContacto.Text;

            if (this.movilContIni != this.mnMvlContacto.Text)
                modelo.movilcontacto = this.mnMvlContacto.Text;

            modelo.nifrepresentante = this.mnNifRepresentante.Text;
        }

        public void BloquearDesbloquearControles(bool bloquear)
        {
            // Radio buttons are disabled, while MNCampo fields in the rows only become read-only.
            // The loop goes two levels deep: the row panels, then their children.
            this.rbFisica.Enabled = this.rbJuridica.Enabled = !bloquear;

            foreach (Control control in this.pnlContenedor.Controls)
            {
                foreach (Control c in control.Controls)
                {
                    if (c is Controles.MNCampo)
                        ((Controles.MNCampo)c).SoloLectura = bloquear;
                    else c.Enabled = !bloquear;
                }
            }
        }

        private void rbPersona_CheckedChanged(object sender, EventArgs e)
        {
            Boolean fisica = this.rbFisica.Checked;
            // Runs for both radio buttons on each switch; the result depends only on rbFisica.
            this.mnApellidos.Visible = this.mnNombre.Visible = fisica;
            this.mnRazonSocial.Visible = !fisica;
        }
    }
}
