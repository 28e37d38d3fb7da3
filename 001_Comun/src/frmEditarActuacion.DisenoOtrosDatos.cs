/*
 * Lays out three extra-data tab pages (Tags "8" to "10") as a grid of captioned combo boxes, each
 * preset with three entries, alongside nullable date editors.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Properties;
using DevExpress.Office.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using LumiSoft.Net;
using Modelo;

using Microsoft.Graph;

using DevExpress.XtraSpellChecker;
using System.Drawing.Imaging;

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {
        /// <summary>
        /// The date editors raise EditValueChanged buffered, 2000 ms after the last change, and
        /// show a blank slash mask when empty. The second tab reuses the first tab's coordinates
        /// and TabIndex values.
        /// </summary>
        private void InitializeComponentPart3()
        {
            tabOtrosDatos.Controls.Add(this.txtCampo8);
            tabOtrosDatos.Controls.Add(this.lblCampo8);
            tabOtrosDatos.Controls.Add(this.txtCampo7);
            tabOtrosDatos.Controls.Add(this.lblCampo7);
            tabOtrosDatos.Controls.Add(this.txtCampo6);
            tabOtrosDatos.Controls.Add(this.lblCampo6);
            tabOtrosDatos.Controls.Add(this.txtCampo5);
            tabOtrosDatos.Controls.Add(this.lblCampo5);
            tabOtrosDatos.Controls.Add(this.txtCampo4);
            tabOtrosDatos.Controls.Add(this.lblCampo4);
            tabOtrosDatos.Controls.Add(this.txtCampo3);
            tabOtrosDatos.Controls.Add(this.lblCampo3);
            tabOtrosDatos.Controls.Add(this.txtCampo2);
            tabOtrosDatos.Controls.Add(this.lblCampo2);
            tabOtrosDatos.Controls.Add(this.lblCampoFecha6);
            tabOtrosDatos.Controls.Add(this.txtCampo1);
            tabOtrosDatos.Controls.Add(this.lblCampoFecha5);
            tabOtrosDatos.Controls.Add(this.lblCampoFecha1);
            tabOtrosDatos.Controls.Add(this.lblCampo1);
            tabOtrosDatos.Controls.Add(this.lblCampoFecha4);
            tabOtrosDatos.Controls.Add(this.lblCampoFecha3);
            tabOtrosDatos.Controls.Add(this.lblCampoFecha2);
            tabOtrosDatos.Name = "tabOtrosDatos";
            tabOtrosDatos.Size = new System.Drawing.Size(862, 147);
            tabOtrosDatos.Tag = "8";
            tabOtrosDatos.Text = "Otros Datos";
            tabOtrosDatos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // txtCampoFecha6
            // 
            this.txtCampoFecha6.EditValue = null;
            this.txtCampoFecha6.Location = new System.Drawing.Point(568, 205);
            this.txtCampoFecha6.Name = "txtCampoFecha6";
            this.txtCampoFecha6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha6.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha6.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha6.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha6.Properties.NullText = "  /  /    ";
            this.txtCampoFecha6.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha6.TabIndex = 14;
            // 
            // txtCampoFecha5
            // 
            this.txtCampoFecha5.EditValue = null;
            this.txtCampoFecha5.Location = new System.Drawing.Point(568, 162);
            this.txtCampoFecha5.Name = "txtCampoFecha5";
            this.txtCampoFecha5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha5.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha5.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha5.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha5.Properties.NullText = "  /  /    ";
            this.txtCampoFecha5.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha5.TabIndex = 13;
            // 
            // txtCampoFecha1
            // 
            this.txtCampoFecha1.EditValue = null;
            this.txtCampoFecha1.Location = new System.Drawing.Point(294, 205);
            this.txtCampoFecha1.Name = "txtCampoFecha1";
            this.txtCampoFecha1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha1.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha1.Properties.NullText = "  /  /    ";
            this.txtCampoFecha1.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha1.TabIndex = 9;
            // 
            // txtCampoFecha4
            // 
            this.txtCampoFecha4.EditValue = null;
            this.txtCampoFecha4.Location = new System.Drawing.Point(568, 119);
            this.txtCampoFecha4.Name = "txtCampoFecha4";
            this.txtCampoFecha4.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha4.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha4.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha4.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha4.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha4.Properties.NullText = "  /  /    ";
            this.txtCampoFecha4.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha4.TabIndex = 12;
            // 
            // txtCampoFecha3
            // 
            this.txtCampoFecha3.EditValue = null;
            this.txtCampoFecha3.Location = new System.Drawing.Point(568, 75);
            this.txtCampoFecha3.Name = "txtCampoFecha3";
            this.txtCampoFecha3.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha3.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha3.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha3.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha3.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha3.Properties.NullText = "  /  /    ";
            this.txtCampoFecha3.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha3.TabIndex = 11;
            // 
            // txtCampoFecha2
            // 
            this.txtCampoFecha2.EditValue = null;
            this.txtCampoFecha2.Location = new System.Drawing.Point(568, 33);
            this.txtCampoFecha2.Name = "txtCampoFecha2";
            this.txtCampoFecha2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha2.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha2.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha2.Properties.NullText = "  /  /    ";
            this.txtCampoFecha2.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha2.TabIndex = 10;
            // 
            // txtCampo9
            // 
            this.txtCampo9.FormattingEnabled = true;
            this.txtCampo9.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo9.Location = new System.Drawing.Point(294, 161);
            this.txtCampo9.MaxLength = 255;
            this.txtCampo9.Name = "txtCampo9";
            this.txtCampo9.Size = new System.Drawing.Size(250, 21);
            this.txtCampo9.TabIndex = 8;
            // 
            // lblCampo9
            // 
            this.lblCampo9.AutoSize = true;
            this.lblCampo9.Location = new System.Drawing.Point(292, 146);
            this.lblCampo9.Name = "lblCampo9";
            this.lblCampo9.Size = new System.Drawing.Size(49, 13);
            this.lblCampo9.TabIndex = 120;
            this.lblCampo9.Text = "Campo 9";
            // 
            // txtCampo8
            // 
            this.txtCampo8.FormattingEnabled = true;
            this.txtCampo8.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo8.Location = new System.Drawing.Point(295, 119);
            this.txtCampo8.MaxLength = 255;
            this.txtCampo8.Name = "txtCampo8";
            this.txtCampo8.Size = new System.Drawing.Size(250, 21);
            this.txtCampo8.TabIndex = 7;
            // 
            // lblCampo8
            // 
            this.lblCampo8.AutoSize = true;
            this.lblCampo8.Location = new System.Drawing.Point(292, 104);
            this.lblCampo8.Name = "lblCampo8";
            this.lblCampo8.Size = new System.Drawing.Size(49, 13);
            this.lblCampo8.TabIndex = 118;
            this.lblCampo8.Text = "Campo 8";
            // 
            // txtCampo7
            // 
            this.txtCampo7.FormattingEnabled = true;
            this.txtCampo7.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo7.Location = new System.Drawing.Point(294, 75);
            this.txtCampo7.MaxLength = 255;
            this.txtCampo7.Name = "txtCampo7";
            this.txtCampo7.Size = new System.Drawing.Size(250, 21);
            this.txtCampo7.TabIndex = 6;
            // 
            // lblCampo7
            // 
            this.lblCampo7.AutoSize = true;
            this.lblCampo7.Location = new System.Drawing.Point(292, 60);
            this.lblCampo7.Name = "lblCampo7";
            this.lblCampo7.Size = new System.Drawing.Size(49, 13);
            this.lblCampo7.TabIndex = 116;
            this.lblCampo7.Text = "Campo 7";
            // 
            // txtCampo6
            // 
            this.txtCampo6.FormattingEnabled = true;
            this.txtCampo6.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo6.Location = new System.Drawing.Point(294, 32);
            this.txtCampo6.MaxLength = 255;
            this.txtCampo6.Name = "txtCampo6";
            this.txtCampo6.Size = new System.Drawing.Size(250, 21);
            this.txtCampo6.TabIndex = 5;
            // 
            // lblCampo6
            // 
            this.lblCampo6.AutoSize = true;
            this.lblCampo6.Location = new System.Drawing.Point(292, 17);
            this.lblCampo6.Name = "lblCampo6";
            this.lblCampo6.Size = new System.Drawing.Size(49, 13);
            this.lblCampo6.TabIndex = 114;
            this.lblCampo6.Text = "Campo 6";
            // 
            // txtCampo5
            // 
            this.txtCampo5.FormattingEnabled = true;
            this.txtCampo5.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo5.Location = new System.Drawing.Point(22, 205);
            this.txtCampo5.MaxLength = 255;
            this.txtCampo5.Name = "txtCampo5";
            this.txtCampo5.Size = new System.Drawing.Size(249, 21);
            this.txtCampo5.TabIndex = 4;
            // 
            // lblCampo5
            // 
            this.lblCampo5.AutoSize = true;
            this.lblCampo5.Location = new System.Drawing.Point(19, 190);
            this.lblCampo5.Name = "lblCampo5";
            this.lblCampo5.Size = new System.Drawing.Size(49, 13);
            this.lblCampo5.TabIndex = 112;
            this.lblCampo5.Text = "Campo 5";
            // 
            // txtCampo4
            // 
            this.txtCampo4.FormattingEnabled = true;
            this.txtCampo4.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo4.Location = new System.Drawing.Point(21, 161);
            this.txtCampo4.MaxLength = 255;
            this.txtCampo4.Name = "txtCampo4";
            this.txtCampo4.Size = new System.Drawing.Size(250, 21);
            this.txtCampo4.TabIndex = 3;
            // 
            // lblCampo4
            // 
            this.lblCampo4.AutoSize = true;
            this.lblCampo4.Location = new System.Drawing.Point(19, 146);
            this.lblCampo4.Name = "lblCampo4";
            this.lblCampo4.Size = new System.Drawing.Size(49, 13);
            this.lblCampo4.TabIndex = 110;
            this.lblCampo4.Text = "Campo 4";
            // 
            // txtCampo3
            // 
            this.txtCampo3.FormattingEnabled = true;
            this.txtCampo3.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo3.Location = new System.Drawing.Point(21, 119);
            this.txtCampo3.MaxLength = 255;
            this.txtCampo3.Name = "txtCampo3";
            this.txtCampo3.Size = new System.Drawing.Size(250, 21);
            this.txtCampo3.TabIndex = 2;
            // 
            // lblCampo3
            // 
            this.lblCampo3.AutoSize = true;
            this.lblCampo3.Location = new System.Drawing.Point(19, 104);
            this.lblCampo3.Name = "lblCampo3";
            this.lblCampo3.Size = new System.Drawing.Size(49, 13);
            this.lblCampo3.TabIndex = 108;
            this.lblCampo3.Text = "Campo 3";
            // 
            // txtCampo2
            // 
            this.txtCampo2.FormattingEnabled = true;
            this.txtCampo2.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo2.Location = new System.Drawing.Point(21, 75);
            this.txtCampo2.MaxLength = 255;
            this.txtCampo2.Name = "txtCampo2";
            this.txtCampo2.Size = new System.Drawing.Size(250, 21);
            this.txtCampo2.TabIndex = 1;
            // 
            // lblCampo2
            // 
            this.lblCampo2.AutoSize = true;
            this.lblCampo2.Location = new System.Drawing.Point(19, 60);
            this.lblCampo2.Name = "lblCampo2";
            this.lblCampo2.Size = new System.Drawing.Size(46, 13);
            this.lblCampo2.TabIndex = 106;
            this.lblCampo2.Text = "Campo2";
            // 
            // lblCampoFecha6
            // 
            this.lblCampoFecha6.AutoSize = true;
            this.lblCampoFecha6.Location = new System.Drawing.Point(567, 190);
            this.lblCampoFecha6.Name = "lblCampoFecha6";
            this.lblCampoFecha6.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha6.TabIndex = 103;
            this.lblCampoFecha6.Text = "Fecha 6";
            // 
            // txtCampo1
            // 
            this.txtCampo1.FormattingEnabled = true;
            this.txtCampo1.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo1.Location = new System.Drawing.Point(21, 32);
            this.txtCampo1.MaxLength = 255;
            this.txtCampo1.Name = "txtCampo1";
            this.txtCampo1.Size = new System.Drawing.Size(250, 21);
            this.txtCampo1.TabIndex = 0;
            // 
            // lblCampoFecha5
            // 
            this.lblCampoFecha5.AutoSize = true;
            this.lblCampoFecha5.Location = new System.Drawing.Point(566, 147);
            this.lblCampoFecha5.Name = "lblCampoFecha5";
            this.lblCampoFecha5.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha5.TabIndex = 74;
            this.lblCampoFecha5.Text = "Fecha 5";
            // 
            // lblCampoFecha1
            // 
            this.lblCampoFecha1.AutoSize = true;
            this.lblCampoFecha1.Location = new System.Drawing.Point(292, 190);
            this.lblCampoFecha1.Name = "lblCampoFecha1";
            this.lblCampoFecha1.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha1.TabIndex = 66;
            this.lblCampoFecha1.Text = "Fecha 1";
            // 
            // lblCampo1
            // 
            this.lblCampo1.AutoSize = true;
            this.lblCampo1.Location = new System.Drawing.Point(19, 17);
            this.lblCampo1.Name = "lblCampo1";
            this.lblCampo1.Size = new System.Drawing.Size(49, 13);
            this.lblCampo1.TabIndex = 104;
            this.lblCampo1.Text = "Campo 1";
            // 
            // lblCampoFecha4
            // 
            this.lblCampoFecha4.AutoSize = true;
            this.lblCampoFecha4.Location = new System.Drawing.Point(566, 104);
            this.lblCampoFecha4.Name = "lblCampoFecha4";
            this.lblCampoFecha4.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha4.TabIndex = 72;
            this.lblCampoFecha4.Text = "Fecha 4";
            // 
            // lblCampoFecha3
            // 
            this.lblCampoFecha3.AutoSize = true;
            this.lblCampoFecha3.Location = new System.Drawing.Point(565, 60);
            this.lblCampoFecha3.Name = "lblCampoFecha3";
            this.lblCampoFecha3.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha3.TabIndex = 70;
            this.lblCampoFecha3.Text = "Fecha 3";
            // 
            // lblCampoFecha2
            // 
            this.lblCampoFecha2.AutoSize = true;
            this.lblCampoFecha2.Location = new System.Drawing.Point(565, 18);
            this.lblCampoFecha2.Name = "lblCampoFecha2";
            this.lblCampoFecha2.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha2.TabIndex = 68;
            this.lblCampoFecha2.Text = "Fecha 2";
            // 
            // tabOtrosDatos2
            // 
            this.tabOtrosDatos2.Appearance.PageClient.BackColor = System.Drawing.Color.Transparent;
            this.tabOtrosDatos2.Appearance.PageClient.Options.UseBackColor = true;
            this.tabOtrosDatos2.Controls.Add(this.txtCampoFecha12);
            this.tabOtrosDatos2.Controls.Add(this.txtCampoFecha11);
            this.tabOtrosDatos2.Controls.Add(this.txtCampoFecha7);
            this.tabOtrosDatos2.Controls.Add(this.txtCampoFecha10);
            this.tabOtrosDatos2.Controls.Add(this.txtCampoFecha9);
            this.tabOtrosDatos2.Controls.Add(this.txtCampoFecha8);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo18);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo18);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo17);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo17);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo16);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo16);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo15);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo15);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo14);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo14);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo13);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo13);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo12);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo12);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo11);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo11);
            this.tabOtrosDatos2.Controls.Add(this.lblCampoFecha12);
            this.tabOtrosDatos2.Controls.Add(this.txtCampo10);
            this.tabOtrosDatos2.Controls.Add(this.lblCampoFecha11);
            this.tabOtrosDatos2.Controls.Add(this.lblCampoFecha7);
            this.tabOtrosDatos2.Controls.Add(this.lblCampo10);
            this.tabOtrosDatos2.Controls.Add(this.lblCampoFecha10);
            this.tabOtrosDatos2.Controls.Add(this.lblCampoFecha9);
            this.tabOtrosDatos2.Controls.Add(this.lblCampoFecha8);
            this.tabOtrosDatos2.Name = "tabOtrosDatos2";
            this.tabOtrosDatos2.Size = new System.Drawing.Size(862, 147);
            this.tabOtrosDatos2.Tag = "9";
            this.tabOtrosDatos2.Text = "Otros Datos 2";
            this.tabOtrosDatos2.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // txtCampoFecha12
            // 
            this.txtCampoFecha12.EditValue = null;
            this.txtCampoFecha12.Location = new System.Drawing.Point(568, 205);
            this.txtCampoFecha12.Name = "txtCampoFecha12";
            this.txtCampoFecha12.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha12.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha12.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha12.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha12.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha12.Properties.NullText = "  /  /    ";
            this.txtCampoFecha12.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha12.TabIndex = 14;
            // 
            // txtCampoFecha11
            // 
            this.txtCampoFecha11.EditValue = null;
            this.txtCampoFecha11.Location = new System.Drawing.Point(568, 162);
            this.txtCampoFecha11.Name = "txtCampoFecha11";
            this.txtCampoFecha11.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha11.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha11.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha11.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha11.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha11.Properties.NullText = "  /  /    ";
            this.txtCampoFecha11.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha11.TabIndex = 13;
            // 
            // txtCampoFecha7
            // 
            this.txtCampoFecha7.EditValue = null;
            this.txtCampoFecha7.Location = new System.Drawing.Point(294, 205);
            this.txtCampoFecha7.Name = "txtCampoFecha7";
            this.txtCampoFecha7.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha7.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha7.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha7.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha7.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha7.Properties.NullText = "  /  /    ";
            this.txtCampoFecha7.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha7.TabIndex = 9;
            // 
            // txtCampoFecha10
            // 
            this.txtCampoFecha10.EditValue = null;
            this.txtCampoFecha10.Location = new System.Drawing.Point(568, 119);
            this.txtCampoFecha10.Name = "txtCampoFecha10";
            this.txtCampoFecha10.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha10.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha10.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha10.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha10.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha10.Properties.NullText = "  /  /    ";
            this.txtCampoFecha10.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha10.TabIndex = 12;
            // 
            // txtCampoFecha9
            // 
            this.txtCampoFecha9.EditValue = null;
            this.txtCampoFecha9.Location = new System.Drawing.Point(568, 75);
            this.txtCampoFecha9.Name = "txtCampoFecha9";
            this.txtCampoFecha9.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha9.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha9.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha9.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha9.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha9.Properties.NullText = "  /  /    ";
            this.txtCampoFecha9.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha9.TabIndex = 11;
            // 
            // txtCampoFecha8
            // 
            this.txtCampoFecha8.EditValue = null;
            this.txtCampoFecha8.Location = new System.Drawing.Point(568, 33);
            this.txtCampoFecha8.Name = "txtCampoFecha8";
            this.txtCampoFecha8.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha8.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha8.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha8.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha8.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha8.Properties.NullText = "  /  /    ";
            this.txtCampoFecha8.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha8.TabIndex = 10;
            // 
            // txtCampo18
            // 
            this.txtCampo18.FormattingEnabled = true;
            this.txtCampo18.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo18.Location = new System.Drawing.Point(294, 161);
            this.txtCampo18.MaxLength = 255;
            this.txtCampo18.Name = "txtCampo18";
            this.txtCampo18.Size = new System.Drawing.Size(250, 21);
            this.txtCampo18.TabIndex = 8;
            // 
            // lblCampo18
            // 
            this.lblCampo18.AutoSize = true;
            this.lblCampo18.Location = new System.Drawing.Point(292, 146);
            this.lblCampo18.Name = "lblCampo18";
            this.lblCampo18.Size = new System.Drawing.Size(55, 13);
            this.lblCampo18.TabIndex = 150;
            this.lblCampo18.Text = "Campo 18";
            // 
            // txtCampo17
            // 
            this.txtCampo17.FormattingEnabled = true;
            this.txtCampo17.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo17.Location = new System.Drawing.Point(295, 119);
            this.txtCampo17.MaxLength = 255;
            this.txtCampo17.Name = "txtCampo17";
            this.txtCampo17.Size = new System.Drawing.Size(250, 21);
            this.txtCampo17.TabIndex = 7;
            // 
            // lblCampo17
            // 
            this.lblCampo17.AutoSize = true;
            this.lblCampo17.Location = new System.Drawing.Point(292, 104);
            this.lblCampo17.Name = "lblCampo17";
            this.lblCampo17.Size = new System.Drawing.Size(55, 13);
            this.lblCampo17.TabIndex = 149;
            this.lblCampo17.Text = "Campo 17";
            // 
            // txtCampo16
            // 
            this.txtCampo16.FormattingEnabled = true;
            this.txtCampo16.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo16.Location = new System.Drawing.Point(294, 75);
            this.txtCampo16.MaxLength = 255;
            this.txtCampo16.Name = "txtCampo16";
            this.txtCampo16.Size = new System.Drawing.Size(250, 21);
            this.txtCampo16.TabIndex = 6;
            // 
            // lblCampo16
            // 
            this.lblCampo16.AutoSize = true;
            this.lblCampo16.Location = new System.Drawing.Point(292, 60);
            this.lblCampo16.Name = "lblCampo16";
            this.lblCampo16.Size = new System.Drawing.Size(55, 13);
            this.lblCampo16.TabIndex = 148;
            this.lblCampo16.Text = "Campo 16";
            // 
            // txtCampo15
            // 
            this.txtCampo15.FormattingEnabled = true;
            this.txtCampo15.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo15.Location = new System.Drawing.Point(294, 32);
            this.txtCampo15.MaxLength = 255;
            this.txtCampo15.Name = "txtCampo15";
            this.txtCampo15.Size = new System.Drawing.Size(250, 21);
            this.txtCampo15.TabIndex = 5;
            // 
            // lblCampo15
            // 
            this.lblCampo15.AutoSize = true;
            this.lblCampo15.Location = new System.Drawing.Point(292, 17);
            this.lblCampo15.Name = "lblCampo15";
            this.lblCampo15.Size = new System.Drawing.Size(55, 13);
            this.lblCampo15.TabIndex = 147;
            this.lblCampo15.Text = "Campo 15";
            // 
            // txtCampo14
            // 
            this.txtCampo14.FormattingEnabled = true;
            this.txtCampo14.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo14.Location = new System.Drawing.Point(22, 205);
            this.txtCampo14.MaxLength = 255;
            this.txtCampo14.Name = "txtCampo14";
            this.txtCampo14.Size = new System.Drawing.Size(249, 21);
            this.txtCampo14.TabIndex = 4;
            // 
            // lblCampo14
            // 
            this.lblCampo14.AutoSize = true;
            this.lblCampo14.Location = new System.Drawing.Point(19, 190);
            this.lblCampo14.Name = "lblCampo14";
            this.lblCampo14.Size = new System.Drawing.Size(55, 13);
            this.lblCampo14.TabIndex = 146;
            this.lblCampo14.Text = "Campo 14";
            // 
            // txtCampo13
            // 
            this.txtCampo13.FormattingEnabled = true;
            this.txtCampo13.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo13.Location = new System.Drawing.Point(21, 161);
            this.txtCampo13.MaxLength = 255;
            this.txtCampo13.Name = "txtCampo13";
            this.txtCampo13.Size = new System.Drawing.Size(250, 21);
            this.txtCampo13.TabIndex = 3;
            // 
            // lblCampo13
            // 
            this.lblCampo13.AutoSize = true;
            this.lblCampo13.Location = new System.Drawing.Point(19, 146);
            this.lblCampo13.Name = "lblCampo13";
            this.lblCampo13.Size = new System.Drawing.Size(55, 13);
            this.lblCampo13.TabIndex = 145;
            this.lblCampo13.Text = "Campo 13";
            // 
            // txtCampo12
            // 
            this.txtCampo12.FormattingEnabled = true;
            this.txtCampo12.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo12.Location = new System.Drawing.Point(21, 119);
            this.txtCampo12.MaxLength = 255;
            this.txtCampo12.Name = "txtCampo12";
            this.txtCampo12.Size = new System.Drawing.Size(250, 21);
            this.txtCampo12.TabIndex = 2;
            // 
            // lblCampo12
            // 
            this.lblCampo12.AutoSize = true;
            this.lblCampo12.Location = new System.Drawing.Point(19, 104);
            this.lblCampo12.Name = "lblCampo12";
            this.lblCampo12.Size = new System.Drawing.Size(55, 13);
            this.lblCampo12.TabIndex = 144;
            this.lblCampo12.Text = "Campo 12";
            // 
            // txtCampo11
            // 
            this.txtCampo11.FormattingEnabled = true;
            this.txtCampo11.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo11.Location = new System.Drawing.Point(21, 75);
            this.txtCampo11.MaxLength = 255;
            this.txtCampo11.Name = "txtCampo11";
            this.txtCampo11.Size = new System.Drawing.Size(250, 21);
            this.txtCampo11.TabIndex = 1;
            // 
            // lblCampo11
            // 
            this.lblCampo11.AutoSize = true;
            this.lblCampo11.Location = new System.Drawing.Point(19, 60);
            this.lblCampo11.Name = "lblCampo11";
            this.lblCampo11.Size = new System.Drawing.Size(52, 13);
            this.lblCampo11.TabIndex = 143;
            this.lblCampo11.Text = "Campo11";
            // 
            // lblCampoFecha12
            // 
            this.lblCampoFecha12.AutoSize = true;
            this.lblCampoFecha12.Location = new System.Drawing.Point(567, 190);
            this.lblCampoFecha12.Name = "lblCampoFecha12";
            this.lblCampoFecha12.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha12.TabIndex = 141;
            this.lblCampoFecha12.Text = "Fecha 12";
            // 
            // txtCampo10
            // 
            this.txtCampo10.FormattingEnabled = true;
            this.txtCampo10.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.txtCampo10.Location = new System.Drawing.Point(21, 32);
            this.txtCampo10.MaxLength = 255;
            this.txtCampo10.Name = "txtCampo10";
            this.txtCampo10.Size = new System.Drawing.Size(250, 21);
            this.txtCampo10.TabIndex = 0;
            // 
            // lblCampoFecha11
            // 
            this.lblCampoFecha11.AutoSize = true;
            this.lblCampoFecha11.Location = new System.Drawing.Point(566, 147);
            this.lblCampoFecha11.Name = "lblCampoFecha11";
            this.lblCampoFecha11.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha11.TabIndex = 140;
            this.lblCampoFecha11.Text = "Fecha 11";
            // 
            // lblCampoFecha7
            // 
            this.lblCampoFecha7.AutoSize = true;
            this.lblCampoFecha7.Location = new System.Drawing.Point(292, 190);
            this.lblCampoFecha7.Name = "lblCampoFecha7";
            this.lblCampoFecha7.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha7.TabIndex = 136;
            this.lblCampoFecha7.Text = "Fecha 7";
            // 
            // lblCampo10
            // 
            this.lblCampo10.AutoSize = true;
            this.lblCampo10.Location = new System.Drawing.Point(19, 17);
            this.lblCampo10.Name = "lblCampo10";
            this.lblCampo10.Size = new System.Drawing.Size(55, 13);
            this.lblCampo10.TabIndex = 142;
            this.lblCampo10.Text = "Campo 10";
            // 
            // lblCampoFecha10
            // 
            this.lblCampoFecha10.AutoSize = true;
            this.lblCampoFecha10.Location = new System.Drawing.Point(566, 104);
            this.lblCampoFecha10.Name = "lblCampoFecha10";
            this.lblCampoFecha10.Size = new System.Drawing.Size(51, 13);
            this.lblCampoFecha10.TabIndex = 139;
            this.lblCampoFecha10.Text = "Fecha 10";
            // 
            // lblCampoFecha9
            // 
            this.lblCampoFecha9.AutoSize = true;
            this.lblCampoFecha9.Location = new System.Drawing.Point(565, 60);
            this.lblCampoFecha9.Name = "lblCampoFecha9";
            this.lblCampoFecha9.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha9.TabIndex = 138;
            this.lblCampoFecha9.Text = "Fecha 9";
            // 
            // lblCampoFecha8
            // 
            this.lblCampoFecha8.AutoSize = true;
            this.lblCampoFecha8.Location = new System.Drawing.Point(565, 18);
            this.lblCampoFecha8.Name = "lblCampoFecha8";
            this.lblCampoFecha8.Size = new System.Drawing.Size(45, 13);
            this.lblCampoFecha8.TabIndex = 137;
            this.lblCampoFecha8.Text = "Fecha 8";
            // 
            // tabOtrosDatos3
            // 
            this.tabOtrosDatos3.Controls.Add(this.txtCampoFecha18);
            this.tabOtrosDatos3.Controls.Add(this.txtCampoFecha17);
            this.tabOtrosDatos3.Controls.Add(this.txtCampoFecha13);
            this.tabOtrosDatos3.Controls.Add(this.txtCampoFecha16);
            this.tabOtrosDatos3.Controls.Add(this.txtCampoFecha15);
            this.tabOtrosDatos3.Controls.Add(this.txtCampoFecha14);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo27);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo27);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo26);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo26);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo25);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo25);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo24);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo24);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo23);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo23);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo22);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo22);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo21);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo21);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo20);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo20);
            this.tabOtrosDatos3.Controls.Add(this.lblCampoFecha18);
            this.tabOtrosDatos3.Controls.Add(this.txtCampo19);
            this.tabOtrosDatos3.Controls.Add(this.lblCampoFecha17);
            this.tabOtrosDatos3.Controls.Add(this.lblCampoFecha13);
            this.tabOtrosDatos3.Controls.Add(this.lblCampo19);
            this.tabOtrosDatos3.Controls.Add(this.lblCampoFecha16);
            this.tabOtrosDatos3.Controls.Add(this.lblCampoFecha15);
            this.tabOtrosDatos3.Controls.Add(this.lblCampoFecha14);
            this.tabOtrosDatos3.Name = "tabOtrosDatos3";
            this.tabOtrosDatos3.Size = new System.Drawing.Size(862, 147);
            this.tabOtrosDatos3.Tag = "10";
            this.tabOtrosDatos3.Text = "Otros Datos 3";
            this.tabOtrosDatos3.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // txtCampoFecha18
            // 
            this.txtCampoFecha18.EditValue = null;
            this.txtCampoFecha18.Location = new System.Drawing.Point(568, 205);
            this.txtCampoFecha18.Name = "txtCampoFecha18";
            this.txtCampoFecha18.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha18.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha18.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha18.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha18.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha18.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha18.Properties.NullText = "  /  /    ";
            this.txtCampoFecha18.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha18.TabIndex = 165;
            // 
            // txtCampoFecha17
            // 
            this.txtCampoFecha17.EditValue = null;
            this.txtCampoFecha17.Location = new System.Drawing.Point(568, 162);
            this.txtCampoFecha17.Name = "txtCampoFecha17";
            this.txtCampoFecha17.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha17.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha17.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha17.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha17.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha17.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha17.Properties.NullText = "  /  /    ";
            this.txtCampoFecha17.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha17.TabIndex = 164;
            // 
            // txtCampoFecha13
            // 
            this.txtCampoFecha13.EditValue = null;
            this.txtCampoFecha13.Location = new System.Drawing.Point(294, 205);
            this.txtCampoFecha13.Name = "txtCampoFecha13";
            this.txtCampoFecha13.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha13.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha13.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha13.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha13.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha13.Properties.NullText = "  /  /    ";
            this.txtCampoFecha13.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha13.TabIndex = 160;
            // 
            // txtCampoFecha16
            // 
            this.txtCampoFecha16.EditValue = null;
            this.txtCampoFecha16.Location = new System.Drawing.Point(568, 119);
            this.txtCampoFecha16.Name = "txtCampoFecha16";
            this.txtCampoFecha16.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtCampoFecha16.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCampoFecha16.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCampoFecha16.Properties.EditValueChangedDelay = 2000;
            this.txtCampoFecha16.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtCampoFecha16.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtCampoFecha16.Properties.NullText = "  /  /    ";
            this.txtCampoFecha16.Size = new System.Drawing.Size(250, 20);
            this.txtCampoFecha16.TabIndex = 163;
            // 
            // txtCampoFecha15
            // 
            this.txtCampoFecha15.EditValue = null;
            this.txtCampoFecha15.Location = new System.Drawing.Point(568, 75);
            this.txtCampoFecha15.Name = "txtCampoFecha15";
        }
    }
}
