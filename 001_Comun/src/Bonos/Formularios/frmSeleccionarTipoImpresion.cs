/*
 * Shows a small modal dialog for printing the record identified by _idBono, either as a predefined
 * report or through a Word template. The constructor with parameters stores the context, the
 * client code and the record id, and the print methods read them back through the two private
 * properties. Accepting runs the print path for whichever radio button is checked. The Word path
 * first opens a template picker, then prints through one of two routines chosen by a configuration
 * flag. On load, the button strip can be restyled as a top button bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Contexto;

namespace Comun.Bonos.Formularios
{
    public class frmSeleccionarTipoImpresion : LorreVik
    {
        #region [Atributos]

        private ContextoUsu contexto;
        private int _icodcli;
        private int _idBono;

        private MNPanel mnPanel1;
        private RadioButton rdPlantillasWord;
        private RadioButton rdPredefinido;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private Panel pnlSuperior;
        private Panel pnlBotones;
        private IContainer components = null;
        #endregion [Atributos]

        #region [Propiedades]
        /// <summary>
        /// Casts the stored context to ContextoCom, so a context of any other type throws
        /// InvalidCastException when this is read.
        /// </summary>
        private string _instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int _numEmpresa { get { return contexto.numEmpresa; } }
        #endregion [Propiedades]

        #region [Constructores]
        /// <summary>
        /// Leaves contexto, _icodcli and _idBono unset, and both print paths read them, so printing
        /// needs the other constructor.
        /// </summary>
        public frmSeleccionarTipoImpresion()
        {
            InitializeComponent();
        }
        public frmSeleccionarTipoImpresion(ContextoUsu contexto, int icodcli, int idBono)
        {
            this.contexto = contexto;
            this._icodcli = icodcli;
            this._idBono = idBono;
            InitializeComponent();
        }
        #endregion [Constructores]

        #region [Métodos]

        private void ImprimirPlantillaPredefinida()
        {
                // The report is built from the instance, the company number and the record id
                // alone, so the client code plays no part here.
                var reportePred = new Modelo.Gestor.Informes.rptBono(_instancia, _numEmpresa, _idBono);
                GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(reportePred, true, "");
        }


        private void ImprimirPlantillaWord()
        {
            string[] tipoEntradaPlantilla = new string[] { Modelo.Plantillas.tipoPlantilla.Bonos.ToString() };
            Comun.PantillasWord.frmSelecPlantilla frmPlan = new PantillasWord.frmSelecPlantilla(this._instancia, this._numEmpresa, tipoEntradaPlantilla, false);
            if (frmPlan.ShowDialog() == DialogResult.OK)
            {
                // An id of -1 skips printing below, even though the picker returned OK.
                var idDoc = frmPlan.SelectedId(true);
                var fichero = frmPlan.SelectedFile();
                // Holds the single record id as a string for the idsMovimientos argument of the
                // fallback print routine.
                List<string> listaStrIdMovimientos = new List<string>();
                listaStrIdMovimientos.Add(Convert.ToString(_idBono));

                if (idDoc != -1)
                {
                    // The configuration flag chooses the route: WordHelper receives the whole
                    // context and the client attachment type, the other routine receives the
                    // client code and the id list.
                    if (contexto.configuracion.busarplantillaswordnet)
                    {
                        PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(contexto, fichero, idDoc, Modelo.Plantillas.tipoPlantilla.Bonos, this._icodcli, this._idBono, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, null);
                    }
                    else
                    {
                        Comun.Auxiliar.EnviarDatos.ImprimirPlantilla(
                           _icodcli,
                            idDoc,
                            -1,
                            -1,
                            null,
                            fichero,
                            tipoOrigenImpresion: Comun.Auxiliar.EnviarDatos.origenTipoImpresion.ImpBonos,
                            idsMovimientos: listaStrIdMovimientos);
                    }
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mnPanel1 = new MNPanel();
            this.rdPlantillasWord = new RadioButton();
            this.rdPredefinido = new RadioButton();
            this.btnAceptar = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            this.pnlSuperior = new Panel();
            this.pnlBotones = new Panel();
            this.mnPanel1.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnPanel1
            // 
            this.mnPanel1.BackColor = Color.White;
            this.mnPanel1.BorderColor = Color.White;
            this.mnPanel1.Controls.Add(this.rdPlantillasWord);
            this.mnPanel1.Controls.Add(this.rdPredefinido);
            this.mnPanel1.Location = new Point(12, 12);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new Size(266, 100);
            this.mnPanel1.TabIndex = 2;
            // 
            // rdPlantillasWord
            // 
            this.rdPlantillasWord.AutoSize = true;
            this.rdPlantillasWord.Location = new Point(42, 49);
            this.rdPlantillasWord.Name = "rdPlantillasWord";
            this.rdPlantillasWord.Size = new Size(180, 17);
            this.rdPlantillasWord.TabIndex = 2;
            this.rdPlantillasWord.TabStop = true;
            this.rdPlantillasWord.Text = "Imprimir usando plantilla de Word";
            this.rdPlantillasWord.UseVisualStyleBackColor = true;
            // 
            // rdPredefinido
            // 
            this.rdPredefinido.AutoSize = true;
            this.rdPredefinido.Checked = true;
            this.rdPredefinido.Location = new Point(42, 26);
            this.rdPredefinido.Name = "rdPredefinido";
            this.rdPredefinido.Size = new Size(153, 17);
            this.rdPredefinido.TabIndex = 1;
            this.rdPredefinido.TabStop = true;
            this.rdPredefinido.Text = "Imprimir Listado Predefinido";
            this.rdPredefinido.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = DialogResult.Cancel;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(51, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(150, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.mnPanel1);
            this.pnlSuperior.Dock = DockStyle.Fill;
            this.pnlSuperior.Location = new Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new Size(296, 121);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Location = new Point(0, 121);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(296, 50);
            this.pnlBotones.TabIndex = 1;
            // 
            // frmSeleccionarTipoImpresion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(296, 171);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarTipoImpresion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Imprimir";
            this.Load += new EventHandler(this.frmSeleccionarTipoImpresion_Load);
            this.mnPanel1.ResumeLayout(false);
            this.mnPanel1.PerformLayout();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion [Métodos]

        #region [Eventos]

        private void frmSeleccionarTipoImpresion_Load(object sender, EventArgs e)
        {
            if (AppContext.AppContext.BotoneraArriba)
            {
                // Both dialog buttons and pnlBotones are passed to the top-bar builder, and the
                // upper panel then takes the white colour of mnPanel1.
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar }, null, true, null, new Panel[] { pnlBotones});
                pnlSuperior.BackColor = mnPanel1.BackColor;
            }
        }
        #endregion [Eventos]

        /// <summary>
        /// Both radio buttons sit in mnPanel1, so at most one is checked and only one print path
        /// runs; rdPredefinido starts checked.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (rdPredefinido.Checked)
                ImprimirPlantillaPredefinida();

            if (rdPlantillasWord.Checked)
                ImprimirPlantillaWord();

        }
    }
}
