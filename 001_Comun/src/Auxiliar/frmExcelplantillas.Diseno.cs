/*
 * InitializeComponent builds the template export window. It has a search bar, a split view with
 * templates on the left and their fields on the right, and a button row for the exports and for
 * adding, removing and modifying templates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Microsoft.VisualBasic;
using Modelo;

namespace Comun.Auxiliar
{
    public partial class frmExcelplantillas : Controles.IxraLix.LorreVik
    {
        public frmExcelplantillas()
        {
            InitializeComponent();
        }

        #region Eventos

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns a new, unused path under the temp folder. The folder is named by the MD5 of a
        /// new GUID: 16 bytes become 32 lowercase hex characters once the dashes are removed. The
        /// folder is created, but the file is not.
        /// </summary>
        private string GetArchivoTemporal()
        {
            string pstrArchivoTemporal = Path.GetTempPath();

            // The MD5 object is disposed once the path is returned.
            using (MD5 pMd5 = new MD5CryptoServiceProvider())
            {
                pstrArchivoTemporal += BitConverter.ToString(
                        pMd5.ComputeHash(Encoding.UTF8.GetBytes(Guid.NewGuid().ToString()))).Replace("-", "").ToLower();

                if (Directory.Exists(pstrArchivoTemporal) == false)
                {
                    Directory.CreateDirectory(pstrArchivoTemporal);
                    // The file name is another GUID in upper case with ".mcc" added. Only the path
                    // is built here; nothing is written.
                    pstrArchivoTemporal += @"/" + Guid.NewGuid().ToString().ToUpper() + ".mcc";
                }

                return pstrArchivoTemporal;
            }
        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Equal minimum and maximum sizes fix the form at 700 by 560, and Imprimir and the top
        /// panel start hidden. Both list views share the same header and item drawing handlers.
        /// Clicking the settings icon runs the same handler as its menu item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcelplantillas));
            this.pnlbusqueda = new System.Windows.Forms.Panel();
            this.mnFlowLayoutPanel1 = new Controles.IxraLix.MNFlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.menuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNivelPrivacidad = new System.Windows.Forms.ToolStripMenuItem();
            this.txtbusqueda = new System.Windows.Forms.TextBox();
            this.imgBuscar = new System.Windows.Forms.PictureBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.flowBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExportar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExportarXML = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExportarWord = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnExportarInforme = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnSplitContainer1 = new Controles.IxraLix.MNSplitContainer();
            this.lstplantillas = new System.Windows.Forms.ListView();
            this.lstcampos = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlBotonesSuperior = new System.Windows.Forms.Panel();
            this.pnlbusqueda.SuspendLayout();
            this.mnFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.menuConfiguracion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBuscar)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.flowBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer1)).BeginInit();
            this.mnSplitContainer1.Panel1.SuspendLayout();
            this.mnSplitContainer1.Panel2.SuspendLayout();
            this.mnSplitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlbusqueda
            // 
            this.pnlbusqueda.BackColor = System.Drawing.Color.White;
            this.pnlbusqueda.Controls.Add(this.mnFlowLayoutPanel1);
            this.pnlbusqueda.Controls.Add(this.txtbusqueda);
            this.pnlbusqueda.Controls.Add(this.imgBuscar);
            this.pnlbusqueda.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlbusqueda.Location = new System.Drawing.Point(10, 10);
            this.pnlbusqueda.Name = "pnlbusqueda";
            this.pnlbusqueda.Size = new System.Drawing.Size(664, 53);
            this.pnlbusqueda.TabIndex = 0;
            // 
            // mnFlowLayoutPanel1
            // 
            this.mnFlowLayoutPanel1.AutoSize = true;
            this.mnFlowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.mnFlowLayoutPanel1.Controls.Add(this.btnConfiguracion);
            this.mnFlowLayoutPanel1.Location = new System.Drawing.Point(630, 11);
            this.mnFlowLayoutPanel1.Name = "mnFlowLayoutPanel1";
            this.mnFlowLayoutPanel1.Size = new System.Drawing.Size(30, 30);
            this.mnFlowLayoutPanel1.TabIndex = 7;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.ContextMenuStrip = this.menuConfiguracion;
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(3, 3);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.TabIndex = 0;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.mnuNivelPrivacidad_Click);
            // 
            // menuConfiguracion
            // 
            this.menuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNivelPrivacidad});
            this.menuConfiguracion.Name = "menuConfiguracion";
            this.menuConfiguracion.Size = new System.Drawing.Size(176, 26);
            // 
            // mnuNivelPrivacidad
            // 
            this.mnuNivelPrivacidad.Name = "mnuNivelPrivacidad";
            this.mnuNivelPrivacidad.Size = new System.Drawing.Size(175, 22);
            this.mnuNivelPrivacidad.Text = "Nivel de Seguridad";
            this.mnuNivelPrivacidad.Click += new System.EventHandler(this.mnuNivelPrivacidad_Click);
            // 
            // txtbusqueda
            // 
            this.txtbusqueda.Location = new System.Drawing.Point(40, 17);
            this.txtbusqueda.Name = "txtbusqueda";
            this.txtbusqueda.Size = new System.Drawing.Size(342, 20);
            this.txtbusqueda.TabIndex = 6;
            this.txtbusqueda.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txtbusqueda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtbusqueda_KeyDown);
            // 
            // imgBuscar
            // 
            this.imgBuscar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.imgBuscar.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgBuscar.Image = ((System.Drawing.Image)(resources.GetObject("imgBuscar.Image")));
            this.imgBuscar.Location = new System.Drawing.Point(10, 17);
            this.imgBuscar.Name = "imgBuscar";
            this.imgBuscar.Size = new System.Drawing.Size(24, 24);
            this.imgBuscar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgBuscar.TabIndex = 5;
            this.imgBuscar.TabStop = false;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.flowBotones);
            this.pnlBotones.Controls.Add(this.btnSalir);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 460);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(684, 61);
            this.pnlBotones.TabIndex = 2;
            // 
            // flowBotones
            // 
            this.flowBotones.Controls.Add(this.btnExportar);
            this.flowBotones.Controls.Add(this.btnExportarXML);
            this.flowBotones.Controls.Add(this.btnExportarWord);
            this.flowBotones.Controls.Add(this.btnExportarInforme);
            this.flowBotones.Controls.Add(this.btnAlta);
            this.flowBotones.Controls.Add(this.btnBaja);
            this.flowBotones.Controls.Add(this.btnModificar);
            this.flowBotones.Location = new System.Drawing.Point(0, 0);
            this.flowBotones.Name = "flowBotones";
            this.flowBotones.Padding = new System.Windows.Forms.Padding(7, 12, 0, 0);
            this.flowBotones.Size = new System.Drawing.Size(570, 61);
            this.flowBotones.TabIndex = 9;
            // 
            // btnExportar
            // 
            this.btnExportar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnExportar.FlatAppearance.BorderSize = 0;
            this.btnExportar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnExportar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnExportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportar.ForeColor = System.Drawing.Color.White;
            this.btnExportar.Location = new System.Drawing.Point(7, 12);
            this.btnExportar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(90, 40);
            this.btnExportar.TabIndex = 1;
            this.btnExportar.Text = "&Exportar Excel";
            this.btnExportar.UseVisualStyleBackColor = false;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // btnExportarXML
            // 
            this.btnExportarXML.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnExportarXML.FlatAppearance.BorderSize = 0;
            this.btnExportarXML.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnExportarXML.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnExportarXML.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportarXML.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarXML.ForeColor = System.Drawing.Color.White;
            this.btnExportarXML.Location = new System.Drawing.Point(100, 12);
            this.btnExportarXML.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnExportarXML.Name = "btnExportarXML";
            this.btnExportarXML.Size = new System.Drawing.Size(90, 40);
            this.btnExportarXML.TabIndex = 2;
            this.btnExportarXML.Text = "Exportar &XML";
            this.btnExportarXML.UseVisualStyleBackColor = false;
            this.btnExportarXML.Click += new System.EventHandler(this.btnExportarXML_Click);
            // 
            // btnExportarWord
            // 
            this.btnExportarWord.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnExportarWord.FlatAppearance.BorderSize = 0;
            this.btnExportarWord.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnExportarWord.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnExportarWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportarWord.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarWord.ForeColor = System.Drawing.Color.White;
            this.btnExportarWord.Location = new System.Drawing.Point(193, 12);
            this.btnExportarWord.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnExportarWord.Name = "btnExportarWord";
            this.btnExportarWord.Size = new System.Drawing.Size(90, 40);
            this.btnExportarWord.TabIndex = 3;
            this.btnExportarWord.Text = "Exportar &Word";
            this.btnExportarWord.UseVisualStyleBackColor = false;
            this.btnExportarWord.Click += new System.EventHandler(this.btnExportarWord_Click);
            // 
            // btnExportarInforme
            // 
            this.btnExportarInforme.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnExportarInforme.FlatAppearance.BorderSize = 0;
            this.btnExportarInforme.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnExportarInforme.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnExportarInforme.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportarInforme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarInforme.ForeColor = System.Drawing.Color.White;
            this.btnExportarInforme.Location = new System.Drawing.Point(286, 12);
            this.btnExportarInforme.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnExportarInforme.Name = "btnExportarInforme";
            this.btnExportarInforme.Size = new System.Drawing.Size(90, 40);
            this.btnExportarInforme.TabIndex = 4;
            this.btnExportarInforme.Text = "Im&primir";
            this.btnExportarInforme.UseVisualStyleBackColor = false;
            this.btnExportarInforme.Visible = false;
            this.btnExportarInforme.Click += new System.EventHandler(this.btnExportarInforme_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(379, 12);
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 5;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(472, 12);
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 6;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(7, 52);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 7;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(584, 12);
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 8;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            // 
            // mnSplitContainer1
            // 
            this.mnSplitContainer1.ClaveRegistro = null;
            this.mnSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnSplitContainer1.Location = new System.Drawing.Point(10, 73);
            this.mnSplitContainer1.Name = "mnSplitContainer1";
            this.mnSplitContainer1.Panel1.Controls.Add(this.lstplantillas);
            this.mnSplitContainer1.Panel2.Controls.Add(this.lstcampos);
            this.mnSplitContainer1.Size = new System.Drawing.Size(664, 364);
            this.mnSplitContainer1.SplitterDistance = 415;
            this.mnSplitContainer1.TabIndex = 1;
            // 
            // lstplantillas
            // 
            this.lstplantillas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstplantillas.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstplantillas.Location = new System.Drawing.Point(0, 0);
            this.lstplantillas.MultiSelect = false;
            this.lstplantillas.Name = "lstplantillas";
            this.lstplantillas.Size = new System.Drawing.Size(415, 364);
            this.lstplantillas.TabIndex = 0;
            this.lstplantillas.UseCompatibleStateImageBehavior = false;
            this.lstplantillas.View = System.Windows.Forms.View.Details;
            this.lstplantillas.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstplantillas_DrawColumnHeader);
            this.lstplantillas.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstplantillas_DrawItem);
            this.lstplantillas.SelectedIndexChanged += new System.EventHandler(this.lstplantillas_SelectedIndexChanged);
            this.lstplantillas.DoubleClick += new System.EventHandler(this.lstplantillas_DoubleClick);
            this.lstplantillas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstplantillas_KeyDown);
            // 
            // lstcampos
            // 
            this.lstcampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstcampos.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstcampos.HideSelection = false;
            this.lstcampos.Location = new System.Drawing.Point(0, 0);
            this.lstcampos.MultiSelect = false;
            this.lstcampos.Name = "lstcampos";
            this.lstcampos.Size = new System.Drawing.Size(245, 364);
            this.lstcampos.TabIndex = 1;
            this.lstcampos.UseCompatibleStateImageBehavior = false;
            this.lstcampos.View = System.Windows.Forms.View.Details;
            this.lstcampos.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstplantillas_DrawColumnHeader);
            this.lstcampos.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstplantillas_DrawItem);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.mnSplitContainer1);
            this.panel1.Controls.Add(this.pnlSeparador);
            this.panel1.Controls.Add(this.pnlbusqueda);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 13);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(684, 447);
            this.panel1.TabIndex = 3;
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparador.Location = new System.Drawing.Point(10, 63);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(664, 10);
            this.pnlSeparador.TabIndex = 8;
            // 
            // pnlBotonesSuperior
            // 
            this.pnlBotonesSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotonesSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesSuperior.Name = "pnlBotonesSuperior";
            this.pnlBotonesSuperior.Size = new System.Drawing.Size(684, 13);
            this.pnlBotonesSuperior.TabIndex = 9;
            this.pnlBotonesSuperior.Visible = false;
            // 
            // frmExcelplantillas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(684, 521);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlBotonesSuperior);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 560);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 560);
            this.Name = "frmExcelplantillas";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exportar a Excel";
            this.Load += new System.EventHandler(this.frmExcelplantillas_Load);
            this.pnlbusqueda.ResumeLayout(false);
            this.pnlbusqueda.PerformLayout();
            this.mnFlowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.menuConfiguracion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBuscar)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.flowBotones.ResumeLayout(false);
            this.mnSplitContainer1.Panel1.ResumeLayout(false);
            this.mnSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer1)).EndInit();
            this.mnSplitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
