/*
 * Lets the user choose, for one person (icod and tipoImplicado), which communication channels
 * (letter, email, fax) are active and which template each uses. The constructor stores its
 * context, builds the controls, loads the person's records into a dictionary keyed by channel and
 * fills the boxes from it, then hides the fax row. Template buttons add or update dictionary
 * entries and show the chosen name; unchecking a box clears that channel's name and template.
 * Accept writes every dictionary entry back through the service and closes the form with OK.
 */
using Controles.IxraLix;
using Modelo;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Entidades.Comunicaciones;

namespace Comun.ZalvaZa.formularios
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigurarComunicaciones : LorreVik
    {
        string instancia;
        int numEmpresa;
        config configuracion;
        Operador operador;
        int icod;
        TiposImplicado tipoImplicado;
        /// <summary>
        /// One record per channel, shared by loading, the check-box handlers, template selection
        /// and saving.
        /// </summary>
        Dictionary<TiposComunicacion, Modelo.Entidades.Comunicaciones> comunicaciones;

        public frmConfigurarComunicaciones(string instancia, int numEmpresa, config configuracion, Operador operador, int icod, TiposImplicado tipoImplicado)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.operador = operador;
            this.icod = icod;
            this.tipoImplicado = tipoImplicado;

            // Controls must exist before CargarDatos fills them, and OpcionesVisualizacion must
            // run after it because it removes the fax entry that CargarDatos loads.
            InitializeComponent();

            CargarDatos();
            OpcionesVisualizacion();
        }

        private void CargarDatos()
        {
            comunicaciones = ServicioComunicaciones.buscarComunicacionesPersona(instancia, numEmpresa, icod, tipoImplicado);
            foreach (Modelo.Entidades.Comunicaciones comunicacion in comunicaciones.Values)
            {
                // A null template counts as 0; such records leave their box unchecked but stay in
                // the dictionary and are still saved by GuardarDatos.
                int idPlantilla = comunicacion.idplantilla ?? 0;
                if (idPlantilla <= 0) continue;
                // Setting Checked raises CheckedChanged, but CheckCambiado only acts when a box is
                // unchecked, so loading never clears anything.
                RellenarNombrePlantilla(comunicacion.TipoComunicacion, idPlantilla);
                switch (comunicacion.TipoComunicacion)
                {
                    case TiposComunicacion.Carta:
                        chkCarta.Checked = true;
                        break;
                    case TiposComunicacion.Correo:
                        chkCorreo.Checked = true;
                        break;
                    case TiposComunicacion.Fax:
                        chkFax.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Reacts only to unchecking: it clears the shown name and sets the entry's template to 0
        /// instead of removing the entry, so the record is later updated rather than left
        /// untouched.
        /// </summary>
        private void CheckCambiado(TiposComunicacion tipo)
        {
            bool borrar = false;
            switch (tipo)
            {
                case TiposComunicacion.Carta:
                    if (!chkCarta.Checked)
                    {
                        txtPlantillaCarta.Text = "";
                        borrar = true;
                    }
                    break;
                case TiposComunicacion.Correo:
                    if (!chkCorreo.Checked)
                    {
                        txtPlantillaCorreo.Text = "";
                        borrar = true;
                    }
                    break;
                case TiposComunicacion.Fax:
                    if (!chkFax.Checked)
                    {
                        txtPlantillaFax.Text = "";
                        borrar = true;
                    }
                    break;
            }
            // A channel that was never loaded or selected has no entry, so only the text is
            // cleared.
            if (borrar && comunicaciones.ContainsKey(tipo)) comunicaciones[tipo].idplantilla = 0;
        }

        /// <summary>
        /// Entries whose id is 0 are created, the rest updated, including those cleared to template
        /// 0. Setting DialogResult closes the modal form; if a service call throws, it stays open.
        /// </summary>
        private void GuardarDatos()
        {
            foreach (var comunicacion in comunicaciones.Values)
            {
                if(comunicacion.id == 0)
                    ServicioComunicaciones.crearComunicacion(instancia, numEmpresa, comunicacion);
                else
                    ServicioComunicaciones.actualizarComunicacion(instancia, numEmpresa, comunicacion);
            }
            DialogResult = DialogResult.OK;
        }

        private void OpcionesVisualizacion()
        {
            bool ocultarFax = true;
            int offset = 35;

            // ocultarFax is always true here, so this block always runs. The template rows are 35
            // pixels apart (18, 53, 88), so shrinking both groups, the panel and the form by 35
            // removes the bottom fax row.
            if (ocultarFax)
            {
                this.grpChecks.Size = new Size(this.grpChecks.Size.Width, this.grpChecks.Size.Height - offset);
                this.grpPlantillas.Size = new Size(this.grpPlantillas.Size.Width, this.grpPlantillas.Size.Height - offset);
                this.pnlDatos.Size = new Size(this.pnlDatos.Size.Width, this.pnlDatos.Size.Height - offset);
                this.Size = new Size(this.Size.Width, this.Size.Height - offset);
                chkFax.Enabled = false;
                txtPlantillaFax.Enabled = false;
                this.btnPlantillaFax.Enabled = false;
                // Dropping the fax entry keeps GuardarDatos from writing any fax record loaded
                // earlier.
                if (comunicaciones.ContainsKey(TiposComunicacion.Fax)) comunicaciones.Remove(TiposComunicacion.Fax);

            }

            // With the application setting for top buttons, the accept and cancel buttons are
            // handed to AuxMNStyle.CrearBotoneraSuperior.
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(this, this.pnlBotonera.Controls.Cast<Control>().ToArray(), null, true, null, pnlBotonera);
            }
            
        }

        /// <summary>
        /// Email template names come from ServicioCorreo, with an empty name when no template is
        /// found; letter and fax names come from ServicioPlantillas. It also checks the channel's
        /// box.
        /// </summary>
        private void RellenarNombrePlantilla(TiposComunicacion tipo, int idPlantilla)
        {
            string nombre = "";
            if (tipo == TiposComunicacion.Correo)
                nombre = ServicioCorreo.obtenerPlantilla(instancia, idPlantilla, false, false)?.nombre ?? "";
            else
                nombre = ServicioPlantillas.ObtenerDescripcionPlantilla(instancia, numEmpresa, idPlantilla);
            switch (tipo)
            {
                case TiposComunicacion.Carta:
                    txtPlantillaCarta.Text = nombre;
                    chkCarta.Checked = true;
                    break;
                case TiposComunicacion.Correo:
                    txtPlantillaCorreo.Text = nombre;
                    chkCorreo.Checked = true;
                    break;
                case TiposComunicacion.Fax:
                    txtPlantillaFax.Text = nombre;
                    chkFax.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Email uses the email template selector; other channels open a modal selector limited to
        /// "Expedientes" and take its id only when it returns OK.
        /// </summary>
        private void SeleccionarPlantilla(TiposComunicacion tipo)
        {
            int idPlantilla = 0;
            if (tipo == TiposComunicacion.Correo)
            {
                var plantilla = Comun.PlantillasCorreo.Auxiliar.AuxPlantillasCorreo.SeleccionarPlantilla(this, instancia, numEmpresa, operador, "Historial", configuracion, null, false, false);
                idPlantilla = plantilla?.Id ?? 0;
            }                
            else
            {
                Comun.PantillasWord.frmSelecPlantilla selec = new Comun.PantillasWord.frmSelecPlantilla(instancia, numEmpresa, new string[] { "Expedientes" }, false, 0, Modelo.Plantillas.tipoPlantillaPredef.Ninguno, null, new List<string> { "Expedientes" });
                if (selec.ShowDialog() == DialogResult.OK)
                    idPlantilla = selec.SelectedId(true);
            }
            // Cancelling or a non-positive id leaves the dictionary and the form unchanged.
            if (idPlantilla <= 0) return;
            if(!comunicaciones.ContainsKey(tipo))
            {
                // A new entry gets only owner, channel and implicated type; its id is not set
                // here.
                comunicaciones[tipo] = new Modelo.Entidades.Comunicaciones();
                comunicaciones[tipo].icod = icod;
                comunicaciones[tipo].tipocomunicacion = (int)tipo;
                comunicaciones[tipo].tipoimplicado = (int)tipoImplicado;
            }  
            // This also replaces a template that unchecking had set to 0, and
            // RellenarNombrePlantilla checks the box again.
            comunicaciones[tipo].idplantilla = idPlantilla;
            RellenarNombrePlantilla(tipo, idPlantilla);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GuardarDatos();
        }

        private void btnPlantillaCarta_Click(object sender, EventArgs e)
        {
            SeleccionarPlantilla(TiposComunicacion.Carta);
        }

        private void btnPlantillaCorreo_Click(object sender, EventArgs e)
        {
            SeleccionarPlantilla(TiposComunicacion.Correo);
        }

        private void btnPlantillaFax_Click(object sender, EventArgs e)
        {
            SeleccionarPlantilla(TiposComunicacion.Fax);
        }

        /// <summary>
        /// Check boxes and template buttons only pass their channel to the shared methods above.
        /// </summary>
        private void chkCarta_CheckedChanged(object sender, EventArgs e)
        {
            CheckCambiado(TiposComunicacion.Carta);
        }

        private void chkCorreo_CheckedChanged(object sender, EventArgs e)
        {
            CheckCambiado(TiposComunicacion.Correo);
        }

        private void chkFax_CheckedChanged(object sender, EventArgs e)
        {
            CheckCambiado(TiposComunicacion.Fax);
        }
    }
}
