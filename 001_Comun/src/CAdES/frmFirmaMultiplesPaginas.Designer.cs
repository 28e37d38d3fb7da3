using System;
using System.Windows.Forms;
using System.Drawing;



namespace Comun.CAdES
{
    ///<summary>
    ///<b>Descripción:</b>
    ///<para>frmFirmaMultiplesPaginas</para>
    ///<para>Formulario que pedirá al usuario qué páginas firmar cuando el documento a firmar tenga muchas páginas</para>
    ///</summary>
    public class frmFirmaMultiplesPaginas : System.Windows.Forms.Form
    {

        #region EVENTOS

        #region EVENTOS DE LOS CONTROLES

        private void bntPrimera_Click(object sender, EventArgs e)
        {
            this.seleccionado = Modelo.CAdES.PAdESSigner.SignaturePage.First;
            this.Close();
        }


        private void btnUltima_Click(object sender, EventArgs e)
        {
            this.seleccionado = Modelo.CAdES.PAdESSigner.SignaturePage.Last;
            this.Close();
        }


        private void btnTodas_Click(object sender, EventArgs e)
        {
            this.seleccionado = Modelo.CAdES.PAdESSigner.SignaturePage.All;
            this.Close();
        }
        #endregion

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// determina si el usuario quiere firmar todas las páginas del documento, la ultima o la primera
        /// </summary>
        public Modelo.CAdES.PAdESSigner.SignaturePage seleccionado { get; internal set; }

        #endregion

        #region CONSTRUCTORES
        public frmFirmaMultiplesPaginas(int numPags)
        {
            this.InitializeComponent();
            this.lblInfo.Text = $"El documento tiene {numPags} páginas.{Environment.NewLine}Firmar todas ellas podría tardar un tiempo considerable.";
            this.seleccionado = Modelo.CAdES.PAdESSigner.SignaturePage.All;
        }

        #endregion



        #region " Código del Diseñador de Windows Forms "

        //Windows Forms reemplaza la invocación de dispose con el método para limpiar la lista de componentes.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;


        

        //NOTA: el Diseñador de Windows Forms requiere el siguiente procedimiento
        //Se puede modificar usando el Diseñador de Windows Forms.  
        //No lo modifique con el editor de código.
        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnTodas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnUltima = new Controles.IxraLix.DaltaVia_WinForms();
            this.bntPrimera = new Controles.IxraLix.DaltaVia_WinForms();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(346, 35);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnTodas
            // 
            this.btnTodas.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnTodas.FlatAppearance.BorderSize = 0;
            this.btnTodas.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnTodas.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnTodas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTodas.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnTodas.ForeColor = Color.White;
            this.btnTodas.Location = new Point(257, 58);
            this.btnTodas.Name = "btnTodas";
            this.btnTodas.Size = new Size(90, 40);
            this.btnTodas.TabIndex = 3;
            this.btnTodas.Text = "Firmar Todas";
            this.btnTodas.UseVisualStyleBackColor = false;
            this.btnTodas.Click += new EventHandler(this.btnTodas_Click);
            // 
            // btnUltima
            // 
            this.btnUltima.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnUltima.FlatAppearance.BorderSize = 0;
            this.btnUltima.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnUltima.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnUltima.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUltima.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnUltima.ForeColor = Color.White;
            this.btnUltima.Location = new Point(141, 58);
            this.btnUltima.Name = "btnUltima";
            this.btnUltima.Size = new Size(90, 40);
            this.btnUltima.TabIndex = 2;
            this.btnUltima.Text = "Firmar última página";
            this.btnUltima.UseVisualStyleBackColor = false;
            this.btnUltima.Click += new EventHandler(this.btnUltima_Click);
            // 
            // bntPrimera
            // 
            this.bntPrimera.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.bntPrimera.FlatAppearance.BorderSize = 0;
            this.bntPrimera.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.bntPrimera.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.bntPrimera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntPrimera.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bntPrimera.ForeColor = Color.White;
            this.bntPrimera.Location = new Point(25, 58);
            this.bntPrimera.Name = "bntPrimera";
            this.bntPrimera.Size = new Size(90, 40);
            this.bntPrimera.TabIndex = 1;
            this.bntPrimera.Text = "Firmar primera página";
            this.bntPrimera.UseVisualStyleBackColor = false;
            this.bntPrimera.Click += new EventHandler(this.bntPrimera_Click);
            // 
            // frmFirmaMultiplesPaginas
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(370, 110);
            this.ControlBox = false;
            this.Controls.Add(this.btnTodas);
            this.Controls.Add(this.btnUltima);
            this.Controls.Add(this.bntPrimera);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFirmaMultiplesPaginas";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Demasiadas páginas a firmar";
            this.ResumeLayout(false);
        }

        //Requerido por el Diseñador de Windows Forms
        //NOTA: el Diseñador de Windows Forms necesita el procedimiento siguiente
        //Puede modificarse utilizando el Diseñador de Windows Forms.
        //No lo modifique con el editor de código.
        private Label lblInfo;
        private Controles.IxraLix.DaltaVia_WinForms bntPrimera;
        private Controles.IxraLix.DaltaVia_WinForms btnUltima;
        private Controles.IxraLix.DaltaVia_WinForms btnTodas;
        #endregion
    } 
}
