/*
 * Builds a single row of quick-action buttons and reports each click through the EjecutarAccion
 * event. Inicializar turns its flags into an ordered list of action and caption pairs. It then
 * replaces every button in the flow panel with one button per pair, each wired to raise the event
 * with its action. AnchoMinimo measures the buttons that are in the panel at that moment, so a
 * host reads it after Inicializar to size the control. The panel does not wrap, so a narrower
 * control cuts off the end of the row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Acciones_Rápidas
{
    /// <summary>
    /// Botonera de acciones rápidas que se coloca en la cabecera de los módulos
    /// </summary>
    public class ctlAccionesRapidas : UserControl
    {
        public delegate void EjecutarAccionHandler(AuxAccionesRapidas.AccionRapida accion, Object parametro);
        /// <summary>
        /// Raised with the clicked action and a null parameter for every button built here. With no
        /// subscriber, a click does nothing.
        /// </summary>
        public event EjecutarAccionHandler EjecutarAccion;

        private FlowLayoutPanel flpAcciones;

        public ctlAccionesRapidas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ancho que necesitan los botones de las acciones visibles
        /// </summary>
        public int AnchoMinimo
        {
            get
            {
                // Starts from the panel's horizontal padding and adds each button's preferred
                // width plus its left and right margins. For example, no padding and two buttons
                // of 80 and 120 pixels with 3-pixel margins give 86 + 126 = 212.
                int ancho = flpAcciones.Padding.Horizontal;
                foreach (Control boton in flpAcciones.Controls)
                    ancho += boton.PreferredSize.Width + boton.Margin.Horizontal;
                return ancho;
            }
        }

        public void Inicializar(bool correo = false, bool whatsapp = false, bool confirmacion = false, bool cobroTarjeta = false,
            bool mostrarPanelNotas = false, bool mostrarPanelCorreos = false, bool mostrarPanelTimeReports = false,
            bool mostrarPanelPresupuestos = false, bool mostrarPanelFacturacion = false)
        {
            var acciones = new List<KeyValuePair<AuxAccionesRapidas.AccionRapida, string>>();
            // Either flag adds both mail actions. The order of these checks fixes the
            // left-to-right order of the buttons.
            if (correo || mostrarPanelCorreos)
            {
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.Correo, "Correo"));
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.CorreoPlantilla, "Correo con plantilla"));
            }
            if (whatsapp)
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.Whatsapp, "WhatsApp"));
            if (confirmacion)
            {
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.ConfirmacionCorreo, "Confirmación por correo"));
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.ConfirmacionWhatsapp, "Confirmación por WhatsApp"));
            }
            if (cobroTarjeta)
            {
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.CobrarTarjetaCorreo, "Cobro con tarjeta por correo"));
                acciones.Add(new KeyValuePair<AuxAccionesRapidas.AccionRapida, string>(AuxAccionesRapidas.AccionRapida.CobrarTarjetaWhatsapp, "Cobro con tarjeta por WhatsApp"));
            }

            // Layout is suspended so the panel lays out once after all adds, and clearing first
            // makes a repeated call replace the buttons instead of appending to them.
            flpAcciones.SuspendLayout();
            flpAcciones.Controls.Clear();
            foreach (var accion in acciones)
            {
                // Each click handler captures its own copy of the action, so every button raises
                // its own action.
                var tipo = accion.Key;
                var boton = AuxAccionesRapidas.CrearBoton(accion.Value, Color.White, (s, e) => EjecutarAccion?.Invoke(tipo, null));
                // Dock None lets the flow panel place the button in its row.
                boton.Dock = DockStyle.None;
                flpAcciones.Controls.Add(boton);
            }
            flpAcciones.ResumeLayout();
        }

        private void InitializeComponent()
        {
            this.flpAcciones = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpAcciones
            // 
            this.flpAcciones.Dock = DockStyle.Fill;
            this.flpAcciones.FlowDirection = FlowDirection.LeftToRight;
            this.flpAcciones.WrapContents = false;
            this.flpAcciones.Name = "flpAcciones";
            // 
            // ctlAccionesRapidas
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.flpAcciones);
            this.Name = "ctlAccionesRapidas";
            this.Size = new Size(244, 42);
            this.ResumeLayout(false);
        }
    }
}
