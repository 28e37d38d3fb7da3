/*
 * Sets the layout, editor behaviour and event handlers for the form's date and combo fields, tab
 * pages, deadline panels and dialog buttons.
 */
using DevExpress.XtraScheduler;
using Modelo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comun
{
    public partial class frmEditarActuacion : Comun.Clientes.Auxiliar.MNMultipleForm, Comun.Auxiliar.IRefrescable
    {
        /// <summary>
        /// No control is created here, so every field must already be constructed before this runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditarActuacion));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.txtCampoFecha15.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.txtCampoFecha15.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.txtCampoFecha15.Properties.CalendarTimeProperties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtCampoFecha15.Properties)).EditValueChangedDelay = 2000;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtCampoFecha15.Properties)).EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.txtCampoFecha15.Properties)).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtCampoFecha15.Properties)).NullText = "  /  /    ";
            this.txtCampoFecha15.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha15.TabIndex = 162;
            this.txtCampoFecha14.EditValue = null;
            this.txtCampoFecha14.Location = new System.Drawing.Point(568, 33);
            this.txtCampoFecha14.Name = "txtCampoFecha14";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.txtCampoFecha14.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.txtCampoFecha14.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.txtCampoFecha14.Properties.CalendarTimeProperties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtCampoFecha14.Properties)).EditValueChangedDelay = 2000;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtCampoFecha14.Properties)).EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.txtCampoFecha14.Properties)).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.txtCampoFecha14.Properties)).NullText = "  /  /    ";
            this.txtCampoFecha14.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha14.TabIndex = 161;
            this.txtCampo27.FormattingEnabled = true;
            this.txtCampo27.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo27.Location = new System.Drawing.Point(294, 161);
            this.txtCampo27.MaxLength = 255;
            this.txtCampo27.Name = "txtCampo27";
            this.txtCampo27.Size = new System.Drawing.Size(250, 21);
            this.txtCampo27.TabIndex = 159;
            this.lblCampo27.AutoSize = true;
            this.lblCampo27.Location = new System.Drawing.Point(292, 146);
            this.lblCampo27.Name = "lblCampo27";
            this.lblCampo27.Size = new System.Drawing.Size(55, 13);
            this.lblCampo27.TabIndex = 180;
            this.lblCampo27.Text = "Campo 27";
            this.txtCampo26.FormattingEnabled = true;
            this.txtCampo26.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo26.Location = new System.Drawing.Point(295, 119);
            this.txtCampo26.MaxLength = 255;
            this.txtCampo26.Name = "txtCampo26";
            this.txtCampo26.Size = new System.Drawing.Size(250, 21);
            this.txtCampo26.TabIndex = 158;
            this.lblCampo26.AutoSize = true;
            this.lblCampo26.Location = new System.Drawing.Point(292, 104);
            this.lblCampo26.Name = "lblCampo26";
            this.lblCampo26.Size = new System.Drawing.Size(55, 13);
            this.lblCampo26.TabIndex = 179;
            this.lblCampo26.Text = "Campo 26";
            this.txtCampo25.FormattingEnabled = true;
            this.txtCampo25.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo25.Location = new System.Drawing.Point(294, 75);
            this.txtCampo25.MaxLength = 255;
            this.txtCampo25.Name = "txtCampo25";
            this.txtCampo25.Size = new System.Drawing.Size(250, 21);
            this.txtCampo25.TabIndex = 157;
            this.lblCampo25.AutoSize = true;
            this.lblCampo25.Location = new System.Drawing.Point(292, 60);
            this.lblCampo25.Name = "lblCampo25";
            this.lblCampo25.Size = new System.Drawing.Size(55, 13);
            this.lblCampo25.TabIndex = 178;
            this.lblCampo25.Text = "Campo 25";
            this.txtCampo24.FormattingEnabled = true;
            this.txtCampo24.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo24.Location = new System.Drawing.Point(294, 32);
            this.txtCampo24.MaxLength = 255;
            this.txtCampo24.Name = "txtCampo24";
            this.txtCampo24.Size = new System.Drawing.Size(250, 21);
            this.txtCampo24.TabIndex = 156;
            this.lblCampo24.AutoSize = true;
            this.lblCampo24.Location = new System.Drawing.Point(292, 17);
            this.lblCampo24.Name = "lblCampo24";
            this.lblCampo24.Size = new System.Drawing.Size(55, 13);
            this.lblCampo24.TabIndex = 177;
            this.lblCampo24.Text = "Campo 24";
            this.txtCampo23.FormattingEnabled = true;
            this.txtCampo23.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo23.Location = new System.Drawing.Point(22, 205);
            this.txtCampo23.MaxLength = 255;
            this.txtCampo23.Name = "txtCampo23";
            this.txtCampo23.Size = new System.Drawing.Size(249, 21);
            this.txtCampo23.TabIndex = 155;
            this.lblCampo23.AutoSize = true;
            this.lblCampo23.Location = new System.Drawing.Point(19, 190);
            this.lblCampo23.Name = "lblCampo23";
            this.lblCampo23.Size = new System.Drawing.Size(55, 13);
            this.lblCampo23.TabIndex = 176;
            this.lblCampo23.Text = "Campo 23";
            this.txtCampo22.FormattingEnabled = true;
            this.txtCampo22.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo22.Location = new System.Drawing.Point(21, 161);
            this.txtCampo22.MaxLength = 255;
            this.txtCampo22.Name = "txtCampo22";
            this.txtCampo22.Size = new System.Drawing.Size(250, 21);
            this.txtCampo22.TabIndex = 154;
            this.lblCampo22.AutoSize = true;
            this.lblCampo22.Location = new System.Drawing.Point(19, 146);
            this.lblCampo22.Name = "lblCampo22";
            this.lblCampo22.Size = new System.Drawing.Size(55, 13);
            this.lblCampo22.TabIndex = 175;
            this.lblCampo22.Text = "Campo 22";
            this.txtCampo21.FormattingEnabled = true;
            this.txtCampo21.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo21.Location = new System.Drawing.Point(21, 119);
            this.txtCampo21.MaxLength = 255;
            this.txtCampo21.Name = "txtCampo21";
            this.txtCampo21.Size = new System.Drawing.Size(250, 21);
            this.txtCampo21.TabIndex = 153;
            this.lblCampo21.AutoSize = true;
            this.lblCampo21.Location = new System.Drawing.Point(19, 104);
            this.lblCampo21.Name = "lblCampo21";
            this.lblCampo21.Size = new System.Drawing.Size(55, 13);
            this.lblCampo21.TabIndex = 174;
            this.lblCampo21.Text = "Campo 21";
            this.txtCampo20.FormattingEnabled = true;
            this.txtCampo20.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo20.Location = new System.Drawing.Point(21, 75);
            this.txtCampo20.MaxLength = 255;
            this.txtCampo20.Name = "txtCampo20";
            this.txtCampo20.Size = new System.Drawing.Size(250, 21);
            this.txtCampo20.TabIndex = 152;
            this.lblCampo20.AutoSize = true;
            this.lblCampo20.Location = new System.Drawing.Point(19, 60);
            this.lblCampo20.Name = "lblCampo20";
            this.lblCampo20.Size = new System.Drawing.Size(55, 13);
            this.lblCampo20.TabIndex = 173;
            this.lblCampo20.Text = "Campo 20";
            this.lblCampoFecha18.AutoSize = true;
            this.lblCampoFecha18.Location = new System.Drawing.Point(567, 190);
            this.lblCampoFecha18.Name = "lblCampoFecha18";
            this.lblCampoFecha18.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha18.TabIndex = 171;
            this.lblCampoFecha18.Text = "Fecha 18";
            this.txtCampo19.FormattingEnabled = true;
            this.txtCampo19.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo19.Location = new System.Drawing.Point(21, 32);
            this.txtCampo19.MaxLength = 255;
            this.txtCampo19.Name = "txtCampo19";
            this.txtCampo19.Size = new System.Drawing.Size(250, 21);
            this.txtCampo19.TabIndex = 151;
            this.lblCampoFecha17.AutoSize = true;
            this.lblCampoFecha17.Location = new System.Drawing.Point(566, 147);
            this.lblCampoFecha17.Name = "lblCampoFecha17";
            this.lblCampoFecha17.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha17.TabIndex = 170;
            this.lblCampoFecha17.Text = "Fecha 17";
            this.lblCampoFecha13.AutoSize = true;
            this.lblCampoFecha13.Location = new System.Drawing.Point(292, 190);
            this.lblCampoFecha13.Name = "lblCampoFecha13";
            this.lblCampoFecha13.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha13.TabIndex = 166;
            this.lblCampoFecha13.Text = "Fecha 13";
            this.lblCampo19.AutoSize = true;
            this.lblCampo19.Location = new System.Drawing.Point(19, 17);
            this.lblCampo19.Name = "lblCampo19";
            this.lblCampo19.Size = new System.Drawing.Size(55, 13);
            this.lblCampo19.TabIndex = 172;
            this.lblCampo19.Text = "Campo 19";
            this.lblCampoFecha16.AutoSize = true;
            this.lblCampoFecha16.Location = new System.Drawing.Point(566, 104);
            this.lblCampoFecha16.Name = "lblCampoFecha16";
            this.lblCampoFecha16.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha16.TabIndex = 169;
            this.lblCampoFecha16.Text = "Fecha 16";
            this.lblCampoFecha15.AutoSize = true;
            this.lblCampoFecha15.Location = new System.Drawing.Point(565, 60);
            this.lblCampoFecha15.Name = "lblCampoFecha15";
            this.lblCampoFecha15.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha15.TabIndex = 168;
            this.lblCampoFecha15.Text = "Fecha 15";
            this.lblCampoFecha14.AutoSize = true;
            this.lblCampoFecha14.Location = new System.Drawing.Point(565, 18);
            this.lblCampoFecha14.Name = "lblCampoFecha14";
            this.lblCampoFecha14.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha14.TabIndex = 167;
            this.lblCampoFecha14.Text = "Fecha 14";
            this.tabCostes.Name = "tabCostes";
            this.tabCostes.Size = new System.Drawing.Size(862, 147);
            this.tabCostes.Tag = "11";
            this.tabCostes.Text = "Costes";
            this.tabCostes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabContactos.Name = "tabContactos";
            this.tabContactos.Size = new System.Drawing.Size(862, 147);
            this.tabContactos.Tag = "12";
            this.tabContactos.Text = "Personas de Contacto";
            this.tabContactos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(862, 147);
            this.tabConceptos.Tag = "13";
            this.tabConceptos.Text = "Conceptos";
            this.tabConceptos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabAudiometria.Controls.Add(this.btnGraficoAudiometria);
            this.tabAudiometria.Controls.Add(this.pnlAudiometria);
            this.tabAudiometria.Name = "tabAudiometria";
            this.tabAudiometria.Size = new System.Drawing.Size(862, 147);
            this.tabAudiometria.Tag = "18";
            this.tabAudiometria.Text = "Audiometría";
            this.tabAudiometria.Tooltip = "Audiometría";
            this.btnGraficoAudiometria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGraficoAudiometria.Image = ((System.Drawing.Image)(resources.GetObject("btnGraficoAudiometria.Image")));
            this.btnGraficoAudiometria.Location = new System.Drawing.Point(811, 2);
            this.btnGraficoAudiometria.Name = "btnGraficoAudiometria";
            this.btnGraficoAudiometria.Size = new System.Drawing.Size(39, 39);
            this.btnGraficoAudiometria.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnGraficoAudiometria, "Gráfica");
            this.btnGraficoAudiometria.UseVisualStyleBackColor = true;
            this.btnGraficoAudiometria.Click += new System.EventHandler(this.btnGraficoAudiometria_Click);
            this.pnlAudiometria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAudiometria.AutoScroll = true;
            this.pnlAudiometria.BackColor = System.Drawing.Color.White;
            this.pnlAudiometria.Controls.Add(this.separatorControl1);
            this.pnlAudiometria.Controls.Add(this.pnlMedAudiAOD);
            this.pnlAudiometria.Controls.Add(this.pnlMedAudiAOI);
            this.pnlAudiometria.Controls.Add(this.pnlMedAudiOOD);
            this.pnlAudiometria.Controls.Add(this.pnlMedAudiOOI);
            this.pnlAudiometria.Controls.Add(this.pnlPruebasAudiome);
            this.pnlAudiometria.Location = new System.Drawing.Point(1, 3);
            this.pnlAudiometria.Name = "pnlAudiometria";
            this.pnlAudiometria.Size = new System.Drawing.Size(852, 247);
            this.pnlAudiometria.TabIndex = 100;
            this.separatorControl1.LineColor = System.Drawing.Color.Silver;
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(675, 0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(22, 369);
            this.separatorControl1.TabIndex = 74;
            this.pnlMedAudiAOD.Location = new System.Drawing.Point(1, 32);
            this.pnlMedAudiAOD.Name = "pnlMedAudiAOD";
            this.pnlMedAudiAOD.Size = new System.Drawing.Size(655, 75);
            this.pnlMedAudiAOD.TabIndex = 101;
            this.pnlMedAudiAOI.Location = new System.Drawing.Point(1, 109);
            this.pnlMedAudiAOI.Name = "pnlMedAudiAOI";
            this.pnlMedAudiAOI.Size = new System.Drawing.Size(655, 75);
            this.pnlMedAudiAOI.TabIndex = 102;
            this.pnlMedAudiOOD.Location = new System.Drawing.Point(1, 187);
            this.pnlMedAudiOOD.Name = "pnlMedAudiOOD";
            this.pnlMedAudiOOD.Size = new System.Drawing.Size(655, 75);
            this.pnlMedAudiOOD.TabIndex = 103;
            this.pnlMedAudiOOI.Location = new System.Drawing.Point(1, 267);
            this.pnlMedAudiOOI.Name = "pnlMedAudiOOI";
            this.pnlMedAudiOOI.Size = new System.Drawing.Size(655, 75);
            this.pnlMedAudiOOI.TabIndex = 104;
            this.pnlPruebasAudiome.BackColor = System.Drawing.Color.Transparent;
            this.pnlPruebasAudiome.Location = new System.Drawing.Point(721, 19);
            this.pnlPruebasAudiome.Name = "pnlPruebasAudiome";
            this.pnlPruebasAudiome.Size = new System.Drawing.Size(424, 343);
            this.pnlPruebasAudiome.TabIndex = 105;
            this.tabAlumnos.Name = "tabAlumnos";
            this.tabAlumnos.Size = new System.Drawing.Size(862, 147);
            this.tabAlumnos.Tag = "14";
            this.tabAlumnos.Text = "Alumnos";
            this.tabAlumnos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabPacientes.Name = "tabPacientes";
            this.tabPacientes.Size = new System.Drawing.Size(862, 147);
            this.tabPacientes.Tag = "15";
            this.tabPacientes.Text = "Pacientes";
            this.tabPacientes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabTerceros.Name = "tabTerceros";
            this.tabTerceros.Size = new System.Drawing.Size(862, 147);
            this.tabTerceros.Tag = "16";
            this.tabTerceros.Text = "Contactos";
            this.tabTerceros.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabPlazos.Controls.Add(this.pnlSenalamiento);
            this.tabPlazos.Controls.Add(this.pnlVencimiento);
            this.tabPlazos.Name = "tabPlazos";
            this.tabPlazos.Size = new System.Drawing.Size(862, 147);
            this.tabPlazos.Tag = "17";
            this.tabPlazos.Text = "Plazos";
            this.tabPlazos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.pnlSenalamiento.Controls.Add(this.pnlDatosSen);
            this.pnlSenalamiento.Controls.Add(this.chkSenalamiento);
            this.pnlSenalamiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSenalamiento.Location = new System.Drawing.Point(0, 128);
            this.pnlSenalamiento.Name = "pnlSenalamiento";
            this.pnlSenalamiento.Size = new System.Drawing.Size(862, 110);
            this.pnlSenalamiento.TabIndex = 2;
            this.pnlDatosSen.Controls.Add(this.pnlDesPlazoSen);
            this.pnlDatosSen.Controls.Add(this.pnlFechaPlazoSen);
            this.pnlDatosSen.Controls.Add(this.pnlAvisoPlazoSen);
            this.pnlDatosSen.Location = new System.Drawing.Point(22, 35);
            this.pnlDatosSen.Name = "pnlDatosSen";
            this.pnlDatosSen.Size = new System.Drawing.Size(787, 41);
            this.pnlDatosSen.TabIndex = 14;
            this.pnlDesPlazoSen.BackColor = System.Drawing.Color.Transparent;
            this.pnlDesPlazoSen.Controls.Add(this.txtDesPlazoSen);
            this.pnlDesPlazoSen.Controls.Add(this.lblDesPlazoSen);
            this.pnlDesPlazoSen.Controls.Add(this.btnDesPlazoSen);
            this.pnlDesPlazoSen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesPlazoSen.Location = new System.Drawing.Point(0, 0);
            this.pnlDesPlazoSen.Name = "pnlDesPlazoSen";
            this.pnlDesPlazoSen.Size = new System.Drawing.Size(456, 41);
            this.pnlDesPlazoSen.TabIndex = 11;
            this.txtDesPlazoSen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesPlazoSen.Location = new System.Drawing.Point(1, 15);
            this.txtDesPlazoSen.MaxLength = 255;
            this.txtDesPlazoSen.Name = "txtDesPlazoSen";
            this.txtDesPlazoSen.Size = new System.Drawing.Size(416, 21);
            this.txtDesPlazoSen.TabIndex = 1;
            this.lblDesPlazoSen.AutoSize = true;
            this.lblDesPlazoSen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesPlazoSen.Location = new System.Drawing.Point(0, 0);
            this.lblDesPlazoSen.Name = "lblDesPlazoSen";
            this.lblDesPlazoSen.Size = new System.Drawing.Size(61, 13);
            this.lblDesPlazoSen.TabIndex = 1;
            this.lblDesPlazoSen.Text = "Descripción";
            this.btnDesPlazoSen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesPlazoSen.Location = new System.Drawing.Point(423, 15);
            this.btnDesPlazoSen.Name = "btnDesPlazoSen";
            this.btnDesPlazoSen.Size = new System.Drawing.Size(24, 23);
            this.btnDesPlazoSen.TabIndex = 2;
            this.btnDesPlazoSen.Text = "...";
            this.btnDesPlazoSen.UseVisualStyleBackColor = true;
            this.btnDesPlazoSen.Click += new System.EventHandler(this.btnDesPlazoSen_Click);
            this.pnlFechaPlazoSen.BackColor = System.Drawing.Color.Transparent;
            this.pnlFechaPlazoSen.Controls.Add(this.dateFechaPlazoSen);
            this.pnlFechaPlazoSen.Controls.Add(this.lblHoraIniPlazoSen);
            this.pnlFechaPlazoSen.Controls.Add(this.txtHoraIniPlazoSen);
            this.pnlFechaPlazoSen.Controls.Add(this.lblFechaPlazoSen);
            this.pnlFechaPlazoSen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFechaPlazoSen.Location = new System.Drawing.Point(456, 0);
            this.pnlFechaPlazoSen.Name = "pnlFechaPlazoSen";
            this.pnlFechaPlazoSen.Size = new System.Drawing.Size(203, 41);
            this.pnlFechaPlazoSen.TabIndex = 14;
            this.dateFechaPlazoSen.AllowNull = true;
            this.dateFechaPlazoSen.BorderColor = System.Drawing.Color.Black;
            this.dateFechaPlazoSen.EditValue = null;
            this.dateFechaPlazoSen.Location = new System.Drawing.Point(0, 15);
            this.dateFechaPlazoSen.Name = "dateFechaPlazoSen";
            this.dateFechaPlazoSen.NullableDateTime = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.dateFechaPlazoSen.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.dateFechaPlazoSen.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.dateFechaPlazoSen.Properties.CalendarTimeProperties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.dateFechaPlazoSen.Properties)).EditValueChangedDelay = 2000;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.dateFechaPlazoSen.Properties)).EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.dateFechaPlazoSen.Properties)).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.dateFechaPlazoSen.Properties)).NullText = "  /  /    ";
            this.dateFechaPlazoSen.Size = new System.Drawing.Size(96, 20);
            this.dateFechaPlazoSen.TabIndex = 64;
            this.lblHoraIniPlazoSen.AutoSize = true;
            this.lblHoraIniPlazoSen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHoraIniPlazoSen.Location = new System.Drawing.Point(101, 0);
            this.lblHoraIniPlazoSen.Name = "lblHoraIniPlazoSen";
            this.lblHoraIniPlazoSen.Size = new System.Drawing.Size(56, 13);
            this.lblHoraIniPlazoSen.TabIndex = 63;
            this.lblHoraIniPlazoSen.Text = "Hora Inicio";
            this.txtHoraIniPlazoSen.BorderColor = System.Drawing.Color.Black;
            this.txtHoraIniPlazoSen.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.txtHoraIniPlazoSen.Location = new System.Drawing.Point(105, 15);
            this.txtHoraIniPlazoSen.Mask = "00:00:00";
            this.txtHoraIniPlazoSen.MaximoHoras = 24;
            this.txtHoraIniPlazoSen.Name = "txtHoraIniPlazoSen";
            this.txtHoraIniPlazoSen.Size = new System.Drawing.Size(50, 21);
            this.txtHoraIniPlazoSen.TabIndex = 62;
            this.txtHoraIniPlazoSen.Text = "000000";
            this.txtHoraIniPlazoSen.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.txtHoraIniPlazoSen.TotalSeconds = new int?(0);
            this.txtHoraIniPlazoSen.Value = new DateTime?(new System.DateTime(1899, 12, 30, 0, 0, 0, 0));
            this.lblFechaPlazoSen.AutoSize = true;
            this.lblFechaPlazoSen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaPlazoSen.Location = new System.Drawing.Point(0, 0);
            this.lblFechaPlazoSen.Name = "lblFechaPlazoSen";
            this.lblFechaPlazoSen.Size = new System.Drawing.Size(85, 13);
            this.lblFechaPlazoSen.TabIndex = 42;
            this.lblFechaPlazoSen.Text = "Fecha Actuación";
            this.pnlAvisoPlazoSen.Controls.Add(this.pictureBox6);
            this.pnlAvisoPlazoSen.Controls.Add(this.cbAvisoPlazoSen);
            this.pnlAvisoPlazoSen.Controls.Add(this.chkAvisoPlazoSen);
            this.pnlAvisoPlazoSen.Controls.Add(this.lblAvisoPlazoSen);
            this.pnlAvisoPlazoSen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAvisoPlazoSen.Location = new System.Drawing.Point(659, 0);
            this.pnlAvisoPlazoSen.Name = "pnlAvisoPlazoSen";
            this.pnlAvisoPlazoSen.Size = new System.Drawing.Size(128, 41);
            this.pnlAvisoPlazoSen.TabIndex = 13;
            this.pictureBox6.Image = global::Comun.Properties.Resources.Aviso;
            this.pictureBox6.Location = new System.Drawing.Point(23, 18);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 83;
            this.pictureBox6.TabStop = false;
            this.cbAvisoPlazoSen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAvisoPlazoSen.Enabled = false;
            this.cbAvisoPlazoSen.FormattingEnabled = true;
            this.cbAvisoPlazoSen.Items.AddRange(new object[] {
            "0 minutos",
            "5 minutos",
            "10 minutos",
            "15 minutos",
            "30 minutos",
            "45 minutos",
            "1 hora",
            "2 horas",
            "3 horas",
            "4 horas",
            "5 horas",
            "6 horas",
            "7 horas",
            "8 horas",
            "9 horas",
            "10 horas",
            "11 horas",
            "0.5 días",
            "1 día",
            "2 días",
            "3 días",
            "4 días",
            "5 días",
            "6 días",
            "1 semana",
            "2 semanas",
            "3 semanas",
            "4 semanas"});
            this.cbAvisoPlazoSen.Location = new System.Drawing.Point(47, 16);
            this.cbAvisoPlazoSen.Name = "cbAvisoPlazoSen";
            this.cbAvisoPlazoSen.Size = new System.Drawing.Size(68, 21);
            this.cbAvisoPlazoSen.TabIndex = 81;
            this.chkAvisoPlazoSen.AutoSize = true;
            this.chkAvisoPlazoSen.Location = new System.Drawing.Point(5, 20);
            this.chkAvisoPlazoSen.Name = "chkAvisoPlazoSen";
            this.chkAvisoPlazoSen.Size = new System.Drawing.Size(15, 14);
            this.chkAvisoPlazoSen.TabIndex = 80;
            this.chkAvisoPlazoSen.UseVisualStyleBackColor = true;
            this.chkAvisoPlazoSen.CheckedChanged += new System.EventHandler(this.chkAvisoPlazoSen_CheckedChanged);
            this.lblAvisoPlazoSen.AutoSize = true;
            this.lblAvisoPlazoSen.Location = new System.Drawing.Point(2, 3);
            this.lblAvisoPlazoSen.Name = "lblAvisoPlazoSen";
            this.lblAvisoPlazoSen.Size = new System.Drawing.Size(33, 13);
            this.lblAvisoPlazoSen.TabIndex = 82;
            this.lblAvisoPlazoSen.Text = "Aviso";
            this.chkSenalamiento.AutoSize = true;
            this.chkSenalamiento.Location = new System.Drawing.Point(27, 3);
            this.chkSenalamiento.Name = "chkSenalamiento";
            this.chkSenalamiento.Size = new System.Drawing.Size(90, 17);
            this.chkSenalamiento.TabIndex = 10;
            this.chkSenalamiento.Text = "Señalamiento";
            this.chkSenalamiento.UseVisualStyleBackColor = true;
            this.chkSenalamiento.Click += new System.EventHandler(this.chkSenalamiento_Click);
            this.pnlVencimiento.Controls.Add(this.pnlDatosVen);
            this.pnlVencimiento.Controls.Add(this.chkVencimiento);
            this.pnlVencimiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVencimiento.Location = new System.Drawing.Point(0, 0);
            this.pnlVencimiento.Name = "pnlVencimiento";
            this.pnlVencimiento.Size = new System.Drawing.Size(862, 128);
            this.pnlVencimiento.TabIndex = 1;
            this.pnlDatosVen.Controls.Add(this.pnlDesPlazoVen);
            this.pnlDatosVen.Controls.Add(this.pnlFechaPlazoVen);
            this.pnlDatosVen.Controls.Add(this.pnlAvisoPlazoVen);
            this.pnlDatosVen.Location = new System.Drawing.Point(26, 50);
            this.pnlDatosVen.Name = "pnlDatosVen";
            this.pnlDatosVen.Size = new System.Drawing.Size(787, 41);
            this.pnlDatosVen.TabIndex = 13;
            this.pnlDesPlazoVen.BackColor = System.Drawing.Color.Transparent;
            this.pnlDesPlazoVen.Controls.Add(this.txtDesPlazoVen);
            this.pnlDesPlazoVen.Controls.Add(this.lblDesPlazoVen);
            this.pnlDesPlazoVen.Controls.Add(this.btnDesPlazoVen);
            this.pnlDesPlazoVen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesPlazoVen.Location = new System.Drawing.Point(0, 0);
            this.pnlDesPlazoVen.Name = "pnlDesPlazoVen";
            this.pnlDesPlazoVen.Size = new System.Drawing.Size(456, 41);
            this.pnlDesPlazoVen.TabIndex = 11;
            this.txtDesPlazoVen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesPlazoVen.Location = new System.Drawing.Point(1, 15);
            this.txtDesPlazoVen.MaxLength = 255;
            this.txtDesPlazoVen.Name = "txtDesPlazoVen";
            this.txtDesPlazoVen.Size = new System.Drawing.Size(416, 21);
            this.txtDesPlazoVen.TabIndex = 1;
            this.lblDesPlazoVen.AutoSize = true;
            this.lblDesPlazoVen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesPlazoVen.Location = new System.Drawing.Point(0, 0);
            this.lblDesPlazoVen.Name = "lblDesPlazoVen";
            this.lblDesPlazoVen.Size = new System.Drawing.Size(61, 13);
            this.lblDesPlazoVen.TabIndex = 1;
            this.lblDesPlazoVen.Text = "Descripción";
            this.btnDesPlazoVen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesPlazoVen.Location = new System.Drawing.Point(423, 15);
            this.btnDesPlazoVen.Name = "btnDesPlazoVen";
            this.btnDesPlazoVen.Size = new System.Drawing.Size(24, 23);
            this.btnDesPlazoVen.TabIndex = 2;
            this.btnDesPlazoVen.Text = "...";
            this.btnDesPlazoVen.UseVisualStyleBackColor = true;
            this.btnDesPlazoVen.Click += new System.EventHandler(this.btnDesPlazoVen_Click);
            this.pnlFechaPlazoVen.BackColor = System.Drawing.Color.Transparent;
            this.pnlFechaPlazoVen.Controls.Add(this.dateFechaPlazoVen);
            this.pnlFechaPlazoVen.Controls.Add(this.UpDownDiasPlazoVen);
            this.pnlFechaPlazoVen.Controls.Add(this.lblFechaPlazoVen);
            this.pnlFechaPlazoVen.Controls.Add(this.lblDiasPlazoVen);
            this.pnlFechaPlazoVen.Controls.Add(this.chkHabilesPlazoVen);
            this.pnlFechaPlazoVen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFechaPlazoVen.Location = new System.Drawing.Point(456, 0);
            this.pnlFechaPlazoVen.Name = "pnlFechaPlazoVen";
            this.pnlFechaPlazoVen.Size = new System.Drawing.Size(203, 41);
            this.pnlFechaPlazoVen.TabIndex = 14;
            this.dateFechaPlazoVen.AllowNull = true;
            this.dateFechaPlazoVen.BorderColor = System.Drawing.Color.Black;
            this.dateFechaPlazoVen.EditValue = null;
            this.dateFechaPlazoVen.Location = new System.Drawing.Point(103, 15);
            this.dateFechaPlazoVen.Name = "dateFechaPlazoVen";
            this.dateFechaPlazoVen.NullableDateTime = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.dateFechaPlazoVen.Properties)).AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.dateFechaPlazoVen.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.dateFechaPlazoVen.Properties.CalendarTimeProperties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.dateFechaPlazoVen.Properties)).EditValueChangedDelay = 2000;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.dateFechaPlazoVen.Properties)).EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.dateFechaPlazoVen.Properties)).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.dateFechaPlazoVen.Properties)).NullText = "  /  /    ";
            this.dateFechaPlazoVen.Size = new System.Drawing.Size(96, 20);
            this.dateFechaPlazoVen.TabIndex = 55;
            this.UpDownDiasPlazoVen.Location = new System.Drawing.Point(0, 15);
            this.UpDownDiasPlazoVen.Name = "UpDownDiasPlazoVen";
            this.UpDownDiasPlazoVen.Size = new System.Drawing.Size(35, 21);
            this.UpDownDiasPlazoVen.TabIndex = 1;
            this.UpDownDiasPlazoVen.ThousandsSeparator = true;
            this.UpDownDiasPlazoVen.ValueChanged += new System.EventHandler(this.UpDownDiasPlazoVen_ValueChanged);
            this.lblFechaPlazoVen.AutoSize = true;
            this.lblFechaPlazoVen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaPlazoVen.Location = new System.Drawing.Point(101, 0);
            this.lblFechaPlazoVen.Name = "lblFechaPlazoVen";
            this.lblFechaPlazoVen.Size = new System.Drawing.Size(85, 13);
            this.lblFechaPlazoVen.TabIndex = 42;
            this.lblFechaPlazoVen.Text = "Fecha Actuación";
            this.lblDiasPlazoVen.AutoSize = true;
            this.lblDiasPlazoVen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiasPlazoVen.Location = new System.Drawing.Point(0, 0);
            this.lblDiasPlazoVen.Name = "lblDiasPlazoVen";
            this.lblDiasPlazoVen.Size = new System.Drawing.Size(28, 13);
            this.lblDiasPlazoVen.TabIndex = 54;
            this.lblDiasPlazoVen.Text = "Dias";
            this.chkHabilesPlazoVen.AutoSize = true;
            this.chkHabilesPlazoVen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHabilesPlazoVen.Location = new System.Drawing.Point(42, 8);
            this.chkHabilesPlazoVen.Name = "chkHabilesPlazoVen";
            this.chkHabilesPlazoVen.Size = new System.Drawing.Size(60, 30);
            this.chkHabilesPlazoVen.TabIndex = 2;
            this.chkHabilesPlazoVen.Text = "Días \r\nHábiles";
            this.chkHabilesPlazoVen.UseVisualStyleBackColor = true;
            this.chkHabilesPlazoVen.CheckedChanged += new System.EventHandler(this.chkHabilesPlazoVen_CheckedChanged);
            this.pnlAvisoPlazoVen.Controls.Add(this.pictureBox5);
            this.pnlAvisoPlazoVen.Controls.Add(this.cbAvisoPlazoVen);
            this.pnlAvisoPlazoVen.Controls.Add(this.chkAvisoPlazoVen);
            this.pnlAvisoPlazoVen.Controls.Add(this.lblAvisoPlazoVen);
            this.pnlAvisoPlazoVen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAvisoPlazoVen.Location = new System.Drawing.Point(659, 0);
            this.pnlAvisoPlazoVen.Name = "pnlAvisoPlazoVen";
            this.pnlAvisoPlazoVen.Size = new System.Drawing.Size(128, 41);
            this.pnlAvisoPlazoVen.TabIndex = 13;
            this.pictureBox5.Image = global::Comun.Properties.Resources.Aviso;
            this.pictureBox5.Location = new System.Drawing.Point(23, 18);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 83;
            this.pictureBox5.TabStop = false;
            this.cbAvisoPlazoVen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAvisoPlazoVen.Enabled = false;
            this.cbAvisoPlazoVen.FormattingEnabled = true;
            this.cbAvisoPlazoVen.Items.AddRange(new object[] {
            "0 minutos",
            "5 minutos",
            "10 minutos",
            "15 minutos",
            "30 minutos",
            "45 minutos",
            "1 hora",
            "2 horas",
            "3 horas",
            "4 horas",
            "5 horas",
            "6 horas",
            "7 horas",
            "8 horas",
            "9 horas",
            "10 horas",
            "11 horas",
            "0.5 días",
            "1 día",
            "2 días",
            "3 días",
            "4 días",
            "5 días",
            "6 días",
            "1 semana",
            "2 semanas",
            "3 semanas",
            "4 semanas"});
            this.cbAvisoPlazoVen.Location = new System.Drawing.Point(47, 16);
            this.cbAvisoPlazoVen.Name = "cbAvisoPlazoVen";
            this.cbAvisoPlazoVen.Size = new System.Drawing.Size(68, 21);
            this.cbAvisoPlazoVen.TabIndex = 81;
            this.chkAvisoPlazoVen.AutoSize = true;
            this.chkAvisoPlazoVen.Location = new System.Drawing.Point(5, 20);
            this.chkAvisoPlazoVen.Name = "chkAvisoPlazoVen";
            this.chkAvisoPlazoVen.Size = new System.Drawing.Size(15, 14);
            this.chkAvisoPlazoVen.TabIndex = 80;
            this.chkAvisoPlazoVen.UseVisualStyleBackColor = true;
            this.chkAvisoPlazoVen.CheckedChanged += new System.EventHandler(this.chkAvisoPlazoVen_CheckedChanged);
            this.lblAvisoPlazoVen.AutoSize = true;
            this.lblAvisoPlazoVen.Location = new System.Drawing.Point(2, 3);
            this.lblAvisoPlazoVen.Name = "lblAvisoPlazoVen";
            this.lblAvisoPlazoVen.Size = new System.Drawing.Size(33, 13);
            this.lblAvisoPlazoVen.TabIndex = 82;
            this.lblAvisoPlazoVen.Text = "Aviso";
            this.chkVencimiento.AutoSize = true;
            this.chkVencimiento.Location = new System.Drawing.Point(26, 17);
            this.chkVencimiento.Name = "chkVencimiento";
            this.chkVencimiento.Size = new System.Drawing.Size(83, 17);
            this.chkVencimiento.TabIndex = 9;
            this.chkVencimiento.Text = "Vencimiento";
            this.chkVencimiento.UseVisualStyleBackColor = true;
            this.chkVencimiento.Click += new System.EventHandler(this.chkVencimiento_Click);
            this.tabSegExpRelExp.Name = "tabSegExpRelExp";
            this.tabSegExpRelExp.Size = new System.Drawing.Size(862, 147);
            this.tabSegExpRelExp.Tag = "18";
            this.tabSegExpRelExp.Text = "Expedientes Relacionados";
            this.tabSegExpRelExp.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabPersoX1.Name = "tabPersoX1";
            this.tabPersoX1.Size = new System.Drawing.Size(862, 147);
            this.tabPersoX1.Tag = "19";
            this.tabPersoX1.Text = "Bienes";
            this.tabPersoX1.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabEnviosAutomaticos.Controls.Add(this.subtabEnviosAutomaticos);
            this.tabEnviosAutomaticos.Name = "tabEnviosAutomaticos";
            this.tabEnviosAutomaticos.Size = new System.Drawing.Size(862, 147);
            this.tabEnviosAutomaticos.Tag = "20";
            this.tabEnviosAutomaticos.Text = "Correos automáticos";
            this.tabEnviosAutomaticos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.subtabEnviosAutomaticos.AllowDrop = true;
            this.subtabEnviosAutomaticos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.subtabEnviosAutomaticos.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.subtabEnviosAutomaticos.Appearance.Options.UseBackColor = true;
            this.subtabEnviosAutomaticos.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.subtabEnviosAutomaticos.Location = new System.Drawing.Point(0, 0);
            this.subtabEnviosAutomaticos.LookAndFeel.SkinName = "WelleToBotones";
            this.subtabEnviosAutomaticos.LookAndFeel.UseDefaultLookAndFeel = false;
            this.subtabEnviosAutomaticos.Name = "subtabEnviosAutomaticos";
            this.subtabEnviosAutomaticos.SelectedTabPage = this.tabRecordatorios;
            this.subtabEnviosAutomaticos.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.subtabEnviosAutomaticos.Size = new System.Drawing.Size(841, 258);
            this.subtabEnviosAutomaticos.TabIndex = 1;
            this.subtabEnviosAutomaticos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabRecordatorios,
            this.tabInformes});
            this.tabRecordatorios.Name = "tabRecordatorios";
            this.tabRecordatorios.Size = new System.Drawing.Size(841, 228);
            this.tabRecordatorios.Text = "Recordatorios";
            this.tabRecordatorios.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabInformes.Name = "tabInformes";
            this.tabInformes.Size = new System.Drawing.Size(841, 228);
            this.tabInformes.Text = "Informes";
            this.tabInformes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabClientes.Name = "tabClientes";
            this.tabClientes.Size = new System.Drawing.Size(862, 147);
            this.tabClientes.Tag = "21";
            this.tabClientes.Text = "Clientes";
            this.tabClientes.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.tabValoraciones.Name = "tabValoraciones";
            this.tabValoraciones.Size = new System.Drawing.Size(862, 147);
            this.tabValoraciones.Text = "Valoraciones";
            this.tabValoraciones.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            this.btnBonoCompartido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnBonoCompartido.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBonoCompartido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBonoCompartido.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBonoCompartido.ForeColor = System.Drawing.Color.White;
            this.btnBonoCompartido.Location = new System.Drawing.Point(780, 0);
            this.btnBonoCompartido.Name = "btnBonoCompartido";
            this.btnBonoCompartido.Size = new System.Drawing.Size(90, 40);
            this.btnBonoCompartido.TabIndex = 102;
            this.btnBonoCompartido.Text = "&Bono Compartido";
            this.btnBonoCompartido.UseVisualStyleBackColor = true;
            this.btnBonoCompartido.Visible = false;
            this.btnBonoCompartido.Click += new System.EventHandler(this.btnBonoCompartido_Click);
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(438, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 74;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.None)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(342, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 73;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            this.lblAvisoFacturada.AutoSize = true;
            this.lblAvisoFacturada.Font = new System.Drawing.Font("Microsoft Sans Serif", 5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvisoFacturada.Location = new System.Drawing.Point(0, 25);
            this.lblAvisoFacturada.Name = "lblAvisoFacturada";
            this.lblAvisoFacturada.Size = new System.Drawing.Size(45, 7);
            this.lblAvisoFacturada.TabIndex = 89;
            this.lblAvisoFacturada.Text = "Facturada";
            this.lblAvisoFacturada.Visible = false;
            this.pictureBox3.Image = global::Comun.Properties.Resources.prioridad;
            this.pictureBox3.Location = new System.Drawing.Point(26, 20);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 77;
            this.pictureBox3.TabStop = false;
            this.pictureBox7.Image = global::Comun.Properties.Resources.TRcheck;
            this.pictureBox7.Location = new System.Drawing.Point(69, 24);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.TabIndex = 81;
            this.pictureBox7.TabStop = false;
            this.pictureBox4.Image = global::Comun.Properties.Resources.agenda;
            this.pictureBox4.Location = new System.Drawing.Point(83, 21);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 78;
            this.pictureBox4.TabStop = false;
            this.pictureBox2.Image = global::Comun.Properties.Resources.Aviso;
            this.pictureBox2.Location = new System.Drawing.Point(399, 25);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 79;
            this.pictureBox2.TabStop = false;
            this.imgFacturar.Image = global::Comun.Properties.Resources.Realizada;
            this.imgFacturar.Location = new System.Drawing.Point(24, 23);
            this.imgFacturar.Name = "imgFacturar";
            this.imgFacturar.Size = new System.Drawing.Size(16, 16);
            this.imgFacturar.TabIndex = 87;
            this.imgFacturar.TabStop = false;
            this.panelEstados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEstados.BackColor = System.Drawing.SystemColors.Window;
            this.panelEstados.Location = new System.Drawing.Point(1, 414);
            this.panelEstados.Name = "panelEstados";
            this.panelEstados.Size = new System.Drawing.Size(868, 98);
            this.panelEstados.TabIndex = 5;
            this.lbTipoPlanTrabajo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTipoPlanTrabajo.AutoSize = true;
            this.lbTipoPlanTrabajo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTipoPlanTrabajo.ForeColor = System.Drawing.Color.Gray;
            this.lbTipoPlanTrabajo.Location = new System.Drawing.Point(732, 6);
            this.lbTipoPlanTrabajo.Name = "lbTipoPlanTrabajo";
            this.lbTipoPlanTrabajo.Size = new System.Drawing.Size(46, 13);
            this.lbTipoPlanTrabajo.TabIndex = 47;
            this.lbTipoPlanTrabajo.Text = "Tipo PIA";
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.mnChkPrioridad);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Controls.Add(this.mnChkAgenda);
            this.panel1.Location = new System.Drawing.Point(10, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(110, 43);
            this.panel1.TabIndex = 49;
            this.panel2Right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2Right.BackColor = System.Drawing.Color.White;
            this.panel2Right.Controls.Add(this.mnCbxTipoCosteTrabajador);
            this.panel2Right.Controls.Add(this.pictureBox7);
            this.panel2Right.Controls.Add(this.mnChkTr);
            this.panel2Right.Controls.Add(this.lblAvisoFacturada);
            this.panel2Right.Controls.Add(this.imgFacturar);
            this.panel2Right.Controls.Add(this.mnChkFacturar);
            this.panel2Right.Controls.Add(this.panel12);
            this.panel2Right.Controls.Add(this.cmbColor);
            this.panel2Right.Controls.Add(this.panel11);
            this.panel2Right.Controls.Add(this.panel10);
            this.panel2Right.Controls.Add(this.pnlCoste);
            this.panel2Right.Controls.Add(this.imgWeb);
            this.panel2Right.Controls.Add(this.mnChkWeb);
            this.panel2Right.Controls.Add(this.mnTxtAula);
            this.panel2Right.Controls.Add(this.mnCbxTipoActuacion);
            this.panel2Right.Controls.Add(this.label26);
            this.panel2Right.Controls.Add(this.mnCbxTipoPlazo);
            this.panel2Right.Location = new System.Drawing.Point(117, 2);
            this.panel2Right.Name = "panel2Right";
            this.panel2Right.Size = new System.Drawing.Size(750, 49);
            this.panel2Right.TabIndex = 67;
            this.mnCbxTipoCosteTrabajador.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCbxTipoCosteTrabajador.AutoHideBorder = false;
            this.mnCbxTipoCosteTrabajador.BackColor = System.Drawing.SystemColors.Window;
            this.mnCbxTipoCosteTrabajador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCbxTipoCosteTrabajador.ColumnasQueOcupa = 0;
            this.mnCbxTipoCosteTrabajador.Etiqueta = "Tipo Coste/Hora";
            this.mnCbxTipoCosteTrabajador.FilasQueOcupa = 0;
            this.mnCbxTipoCosteTrabajador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCbxTipoCosteTrabajador.Location = new System.Drawing.Point(623, 2);
            this.mnCbxTipoCosteTrabajador.MaxLength = 255;
            this.mnCbxTipoCosteTrabajador.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCbxTipoCosteTrabajador.Name = "mnCbxTipoCosteTrabajador";
            this.mnCbxTipoCosteTrabajador.Size = new System.Drawing.Size(120, 43);
            this.mnCbxTipoCosteTrabajador.SoloLectura = false;
        }
    }
}
