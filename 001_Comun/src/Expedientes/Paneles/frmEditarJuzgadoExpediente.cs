/*
 * Code-built dialog that loads one expjuzga link by expediente number, year and link id, shows its
 * NIG and numasunto in two text fields, and writes them back through ServicioJuzgados on accept. A
 * caller may set NuevoCodTipoProcedi before showing the dialog; only the accept handler reads it.
 * Cancel closes with DialogResult.Cancel and saves nothing.
 */
using System;
using System.Windows.Forms;
using Controles;
using Modelo.Entidades;

namespace Comun.Expedientes.Paneles
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Edita la relación de un juzgado con el expediente (NIG y número de autos). Con NuevoCodTipoProcedi (mayor que 0) la relación
    /// toma además ese tipo de procedimiento al guardarse.
    /// </summary>
    public class frmEditarJuzgadoExpediente : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly expjuzga relacion;
        private readonly MNCampo mnNIG = new MNCampo();
        private readonly MNCampo mnNumAutos = new MNCampo();

        /// <summary>
        /// A null, zero or negative value leaves the stored procedure type untouched, because the
        /// lifted comparison null &gt; 0 is false.
        /// </summary>
        public int? NuevoCodTipoProcedi { get; set; }

        public frmEditarJuzgadoExpediente(string instancia, int numEmpresa, config configuracion, Operador operador, int inumexp, int iyear, int idExpJuzga)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            relacion = ServicioJuzgados.obtenerEnlaceJuzgadoExpediente(instancia, numEmpresa, inumexp, iyear, idExpJuzga);

            // The title falls back to "Juzgado" when the link has no court code or the lookup
            // returns null.
            juzgado juzgado = relacion.codjuzga.HasValue ? ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, relacion.codjuzga.Value, false) : null;
            Text = juzgado != null ? juzgado.juzgado1 : "Juzgado";
            ClientSize = new System.Drawing.Size(300, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            mnNIG.Etiqueta = "NIG";
            mnNIG.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            mnNIG.MinimumSize = new System.Drawing.Size(0, 45);
            mnNIG.SetBounds(10, 5, 280, 46);
            // Null stored values are shown as empty text.
            mnNIG.Valor = relacion.NIG ?? "";
            mnNumAutos.Etiqueta = "Nº autos";
            mnNumAutos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            mnNumAutos.MinimumSize = new System.Drawing.Size(0, 45);
            mnNumAutos.SetBounds(10, 55, 280, 46);
            mnNumAutos.Valor = relacion.numasunto ?? "";

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(130, 115) };
            btnAceptar.Click += btnAceptar_Click;
            // Its DialogResult closes the modal dialog without any handler, so nothing is written.
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(215, 115), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { mnNIG, mnNumAutos, btnAceptar, btnCancelar });
            // Enter runs the accept handler and Escape the cancel button.
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Interpolation turns a null Valor into an empty string, so these two fields are never
            // saved as null, even when they were loaded as null.
            relacion.NIG = $"{mnNIG.Valor}";
            relacion.numasunto = $"{mnNumAutos.Valor}";
            if (NuevoCodTipoProcedi > 0)
                relacion.CodTipoProcedimiento = NuevoCodTipoProcedi;
            ServicioJuzgados.actualizarExpjuzga(instancia, numEmpresa, relacion);
            // This is reached only after actualizarExpjuzga returns; if that call throws, the
            // dialog stays open.
            DialogResult = DialogResult.OK;
        }
    }
}
