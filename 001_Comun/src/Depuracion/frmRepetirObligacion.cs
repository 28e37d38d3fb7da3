/*
 * Shows a small dialog where the user picks a destination year, then copies items into that year
 * in one of two modes. The constructor taking a DataView sets obligation mode. The constructor
 * taking a user context and a list of numbers sets task mode through esTarea. In obligation mode,
 * Aceptar sends the whole view to the clients service in one call. In task mode, repetirTareas
 * runs inside a ProgressForm, duplicates each number separately and counts the calls that return a
 * negative year. Both constructors call inicializar after InitializeComponent, because it writes
 * to controls that InitializeComponent creates.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo.Contexto;
using Modelo.Entidades;

#endregion

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmRepetirObligacion : Form
    {
        /// <summary>
        /// Set only by the obligation-mode constructor; in task mode it stays null.
        /// </summary>
        private DataView obligaciones;
        private string instancia;
        private int numEmpresa;
        private int añoDestino;
        /// <summary>
        /// Nothing in this class reads or writes this field.
        /// </summary>
        private oporcli tareas;
        /// <summary>
        /// Set only in task mode, together with listaTareasARep, which holds the numbers passed to
        /// the duplication service one at a time.
        /// </summary>
        private ContextoUsu contexto;

        private List<int> listaTareasARep;

        private Controles.Panel3D panel3D1;
        private Controles.LabelMN lblRepetir;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.LabelMN lblAñoDestino;
        private DateTimePicker dtpAño;

        //Indica si el mantenimiento es de Obligaciones o de Tareas
        private bool esTarea = false;

        private IContainer components = null;

        public frmRepetirObligacion(string instancia, int numEmpresa, DataView obligaciones)
        {
            this.InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.obligaciones = obligaciones;
            this.inicializar();
        }

        
        public frmRepetirObligacion(ContextoUsu contexto, List<int> listaTareasARep)
        {
           
            this.InitializeComponent();
            this.contexto = contexto;
            this.instancia = ((ContextoCom)contexto).instancia;
            this.numEmpresa = contexto.numEmpresa;
            this.listaTareasARep = listaTareasARep;
            esTarea = true;
            this.inicializar();
        }

        private void inicializar(){
            // Defaults the picker to the first day of the year after the current one; only the
            // year is shown, because of the "yyyy" custom format.
            this.dtpAño.Value = new DateTime(DateTime.Now.AddYears(1).Year, 1, 1);                       
            if (esTarea)
            {
                // Replaces the obligation wording that InitializeComponent gives this label,
                // choosing the article from the module name's grammatical gender.
                this.lblRepetir.Text = (AppContext.AppContext.nombreModuloFem ? "Las " : " Los ")+AppContext.AppContext.nombreModuloPlural +" que "+ Environment.NewLine +"están seleccionas se copiarán al año:";
               this.Text = "Duplicar "+AppContext.AppContext.nombreModuloPlural;
            }
        }

        /// <summary>
        /// repetir obligaciones
        /// </summary>
        private void repetirObligaciones()
        {
            // Copies the picker's year into añoDestino, which is then used for the whole run.
            if (int.TryParse(this.dtpAño.Value.Year.ToString(), out añoDestino))
            {
                try
                {
                    // ToTable builds a new table from only the rows the view currently exposes, so
                    // any filter or sort on the grid decides what is repeated.
                    ServicioClientes.repetirObligacionesDataTable(this.instancia, this.numEmpresa, this.obligaciones.ToTable(), añoDestino);
                    MessageBoxHelper.ShowInfo("Se han repetido las obligaciones de la rejilla al año {0}", añoDestino);
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception)
                {
                    // On failure DialogResult is not set to OK, yet the Close below still runs, so
                    // the caller does not receive OK.
                    MessageBox.Show("Error al repetir obligaciones");
                }
            }

            this.Close();
        }

        private void repetirTareas(ProgressForm sender, DoWorkEventArgs e)
        {
            int i = 0;
            int nErrores = 0;
            if (int.TryParse(this.dtpAño.Value.Year.ToString(), out añoDestino))
            {
                foreach (var nnumerador in listaTareasARep)
                {
                    // i is incremented before the message is built, so the text shows a 1-based
                    // position, and the error count covers only the earlier items.
                    sender.SetProgress((++i / listaTareasARep.Count),
                            string.Format("Duplicando {0}/{1} ({2} errores)",i,listaTareasARep.Count,nErrores), false);
                    // Each copy is created with the states "Sin Iniciar" and "Abierta"; a negative
                    // return counts as a failure, and the loop continues with the next number.
                    int añoDupl = ServicioOportunidades.DuplicarTareaEnOtroAno(contexto, nnumerador, 
                                        añoDestino, "Sin Iniciar", "Abierta");
                    if (añoDupl < 0)
                        nErrores++;
                }

            }

                // The error count is wrapped in a list, which btnAceptar_Click reads back from
                // index 0 of progreso.Result.Result.
                e.Result = new List<object>() { nErrores };

        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (esTarea)
            {
                ProgressForm progreso = new ProgressForm("Duplicando.....");
                progreso.DoWork += new ProgressForm.DoWorkEventHandler(repetirTareas);
                // If the progress dialog does not end with OK, its error message is shown and no
                // summary follows, but this form still closes with OK.
                if (progreso.ShowDialog(this) != DialogResult.OK)
                    progreso.ShowErrorMessage();
                else
                {
                    List<object> lista = (List<object>)progreso.Result.Result;
                    int nErrores =  Convert.ToInt32(lista[0]);
                    if (nErrores == 0)
                        MessageBoxHelper.ShowInfo("Se han duplicado todas "+(AppContext.AppContext.nombreModuloFem ? "las " : " los ")+AppContext.AppContext.nombreModuloPlural);
                    else
                        MessageBoxHelper.ShowWarning(string.Format("Se han duplicado {0} {1} con {2} errores", 
                                listaTareasARep.Count-nErrores,AppContext.AppContext.nombreModuloPlural,nErrores));
                }
               
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                this.repetirObligaciones();
         
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Assigning btnCancelar as CancelButton lets Escape close the dialog with
        /// DialogResult.Cancel. Only btnAceptar gets a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3D1 = new Controles.Panel3D();
            this.dtpAño = new DateTimePicker();
            this.lblAñoDestino = new Controles.LabelMN();
            this.lblRepetir = new Controles.LabelMN();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel3D1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3D1
            // 
            this.panel3D1.Controls.Add(this.dtpAño);
            this.panel3D1.Controls.Add(this.lblAñoDestino);
            this.panel3D1.Controls.Add(this.lblRepetir);
            this.panel3D1.Location = new Point(12, 12);
            this.panel3D1.Name = "panel3D1";
            this.panel3D1.Padding = new Padding(1);
            this.panel3D1.Size = new Size(207, 107);
            this.panel3D1.TabIndex = 9;
            // 
            // dtpAño
            // 
            this.dtpAño.CustomFormat = "yyyy";
            this.dtpAño.Format = DateTimePickerFormat.Custom;
            this.dtpAño.Location = new Point(47, 73);
            this.dtpAño.Name = "dtpAño";
            this.dtpAño.ShowUpDown = true;
            this.dtpAño.Size = new Size(113, 20);
            this.dtpAño.TabIndex = 4;
            // 
            // lblAñoDestino
            // 
            this.lblAñoDestino.AutoSize = true;
            this.lblAñoDestino.campoTipoFicherocli = null;
            this.lblAñoDestino.LlaveEtiexcel = null;
            this.lblAñoDestino.LlaveIni = null;
            this.lblAñoDestino.Location = new Point(45, 57);
            this.lblAñoDestino.Name = "lblAñoDestino";
            this.lblAñoDestino.SeccionIni = null;
            this.lblAñoDestino.Size = new Size(65, 13);
            this.lblAñoDestino.TabIndex = 3;
            this.lblAñoDestino.TablaEtiexcel = null;
            this.lblAñoDestino.Text = "Año Destino";
            // 
            // lblRepetir
            // 
            this.lblRepetir.AutoSize = true;
            this.lblRepetir.campoTipoFicherocli = null;
            this.lblRepetir.LlaveEtiexcel = null;
            this.lblRepetir.LlaveIni = null;
            this.lblRepetir.Location = new Point(6, 11);
            this.lblRepetir.Name = "lblRepetir";
            this.lblRepetir.SeccionIni = null;
            this.lblRepetir.Size = new Size(181, 26);
            this.lblRepetir.TabIndex = 2;
            this.lblRepetir.TablaEtiexcel = null;
            this.lblRepetir.Text = "Se duplicarán todas las Obligaciones\r\nque se ven en pantalla";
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
            this.btnCancelar.Location = new Point(118, 125);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(22, 125);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmRepetirObligacion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(231, 175);
            this.Controls.Add(this.panel3D1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRepetirObligacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selección Año";
            this.panel3D1.ResumeLayout(false);
            this.panel3D1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
