/*
 * Shows a dialog that shifts the dates of a set of records by a chosen number of days. The
 * parameterised constructor stores the instance, company number and ID list that the rest of the
 * form reads. Load then fits the caption to the module name. Aceptar runs in order: validation, a
 * yes/no confirmation, then a loop that loads, shifts and saves each record. A failure part-way
 * leaves the records already saved as they are.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using static Comun.Depuracion.FactoriaCambioBloque;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmDepurarFechaOportunidades : LorreVik
    {
        private string instancia;
        private int numEmpresa;
        private TablaDepuracion tabla;
        private List<string> listaIDs;
        private ModulosControl modulo;
        private config configuracion;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private MNPanel mnPanel1;
        private LabelMN labelMN1;
        private NumericUpDown numericUpDownNumDias;
        private LabelMN labelMN2;
        private IContainer components = null;


        public frmDepurarFechaOportunidades()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor fills instancia, numEmpresa and listaIDs, and the Aceptar path
        /// needs all three.
        /// </summary>
        public frmDepurarFechaOportunidades(string instancia, int numEmpresa, TablaDepuracion tabla, List<string> listaIDs,ModulosControl modulo, config configuracion)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tabla = tabla;
            this.listaIDs = listaIDs;
            this.modulo = modulo;
            this.configuracion = configuracion;
        }
        private void frmDepurarFechaOportunidades_Load(object sender, EventArgs e)
        {
            this.Text = "Posponer " + AppContext.AppContext.nombreModuloPlural;
            // The designer caption "Posponer F. Tarea y F. Fin Prevista" is 35 characters, so any
            // singular module name longer than "Tarea" makes the new caption longer and it is
            // split over two lines.
            int longOriginal = labelMN1.Text.Length;
            string cadena = "Posponer F. " + AppContext.AppContext.nombreModuloSingular + " y F. Fin Prevista";
            int longNueva = cadena.Length;
            if (longNueva > longOriginal) labelMN1.Text = "Posponer F. " + AppContext.AppContext.nombreModuloSingular + Environment.NewLine + "y F. Fin Prevista"; else labelMN1.Text = cadena;
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            string mensaje = ValidarDatos();
            if (!string.IsNullOrEmpty(mensaje))
            {
                MessageBox.Show(mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // btnAceptar has DialogResult OK, which would close the form after this handler,
                // so resetting it to None keeps the dialog open.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                string mensajePregunta = string.Format("ATENCIÓN, Se van a posponer las tareas seleccionadas{0}" + "¿Deseas continuar?", Environment.NewLine);
                if (MessageBoxHelper.ShowQuestion(mensajePregunta) != DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
                try
                {
                    DepurarCamposFechaOportunidad();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // This is reached only after every ID in listaIDs has been processed without an
                // exception.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private string ValidarDatos()
        {
            string mensaje = "";
            // The spinner keeps the NumericUpDown defaults of 0 to 100 with no decimals, so only 0
            // fails here and values from 1 to 100 pass.
            if (numericUpDownNumDias.Value == (decimal)0)
            {
                mensaje = "Por favor, selecciona algún valor distinto de cero";
                return mensaje;
            }

            return mensaje;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DepurarCamposFechaOportunidad()
        {
            foreach (string i in listaIDs)
            {
                // A non-numeric ID throws here and stops the loop, and records earlier in the list
                // stay saved.
                int idop = Convert.ToInt32(i);
                int nempresa = numEmpresa;
                oporcli opor = ServicioOportunidades.buscarOportunidad(instancia, nempresa, idop, true);
                if (opor != null)
                {
                    // The start date before the shift is kept so it can be passed to
                    // actualizarOportunidad with the changed record.
                    DateTime fechaInicioAnterior = opor.dfecha;

                    //Nueva Fecha Inicio
                    opor.dfecha = opor.dfecha.AddDays(Convert.ToDouble(numericUpDownNumDias.Value));

                    //Nueva Fecha Fin
                    if (opor.fechafinprev.HasValue) opor.fechafinprev = opor.fechafinprev.Value.AddDays(Convert.ToDouble(numericUpDownNumDias.Value));
                    // All three dates move by the same amount: with 5 days, day 10 becomes day 15.
                    // End and close dates that are null stay null.
                    if (opor.fechacierre.HasValue) opor.fechacierre = opor.fechacierre.Value.AddDays(Convert.ToDouble(numericUpDownNumDias.Value));
                    ServicioOportunidades.actualizarOportunidad(instancia, nempresa, opor, fechaInicioAnterior);
                }

            }
        }

        private int GetNumEmpresa(DataRow fila)
        {
            int empresa = numEmpresa;
            // The cast needs the cell to hold a boxed int. Otherwise, or when the column is
            // absent, the form's own company number is used.
            if (fila.Table.Columns.Contains("empresaBD")) empresa = (int)fila["empresaBD"];
            return empresa;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry a DialogResult, so clicking either one can end the dialog when it is
        /// shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.mnPanel1 = new MNPanel();
            this.labelMN2 = new LabelMN();
            this.numericUpDownNumDias = new NumericUpDown();
            this.labelMN1 = new LabelMN();
            this.mnPanel1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownNumDias)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(160, 108);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(65, 108);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // mnPanel1
            // 
            this.mnPanel1.BackColor = SystemColors.Window;
            this.mnPanel1.BorderColor = Color.White;
            this.mnPanel1.Controls.Add(this.labelMN2);
            this.mnPanel1.Controls.Add(this.numericUpDownNumDias);
            this.mnPanel1.Controls.Add(this.labelMN1);
            this.mnPanel1.Location = new Point(12, 12);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new Size(301, 86);
            this.mnPanel1.TabIndex = 8;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.BackColor = Color.White;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.ForeColor = Color.Gray;
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new Point(242, 33);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new Size(28, 13);
            this.labelMN2.TabIndex = 11;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "días";
            // 
            // numericUpDownNumDias
            // 
            this.numericUpDownNumDias.BorderStyle = BorderStyle.FixedSingle;
            this.numericUpDownNumDias.Location = new Point(199, 30);
            this.numericUpDownNumDias.Name = "numericUpDownNumDias";
            this.numericUpDownNumDias.Size = new Size(37, 20);
            this.numericUpDownNumDias.TabIndex = 10;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.BackColor = Color.White;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.ForeColor = Color.Gray;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new Point(20, 33);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new Size(173, 13);
            this.labelMN1.TabIndex = 8;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Posponer F. Tarea y F. Fin Prevista";
            // 
            // frmDepurarFechaOportunidades
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(225, 225, 225);
            this.cerrarConEscape = true;
            this.ClientSize = new Size(319, 160);
            this.Controls.Add(this.mnPanel1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDepurarFechaOportunidades";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Posponer tareas";
            this.Load += new EventHandler(this.frmDepurarFechaOportunidades_Load);
            this.mnPanel1.ResumeLayout(false);
            this.mnPanel1.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownNumDias)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
