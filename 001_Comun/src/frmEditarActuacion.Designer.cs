using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;

namespace Comun
{
  public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, IRefrescable
  {
    #region Métodos privados

    private void InitializeComponentPart2()
    {

      ((System.Windows.Forms.Control)(this.mnChkPrioridad)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnChkPrioridad)).Name = "mnChkPrioridad";
      ((System.Windows.Forms.Control)(this.mnChkPrioridad)).Size = new System.Drawing.Size(55, 45);
      this.mnChkPrioridad.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnChkPrioridad)).TabIndex = 29;
      this.mnChkPrioridad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
      this.mnChkPrioridad.Valor = false;
      //
      // mnChkTr
      //
      this.mnChkTr.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnChkTr)).AutoSize = true;
      ((System.Windows.Forms.Control)(this.mnChkTr)).BackColor = System.Drawing.SystemColors.Window;
      this.mnChkTr.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnChkTr.ColumnasQueOcupa = 0;
      this.mnChkTr.Etiqueta = "TR";
      this.mnChkTr.FilasQueOcupa = 0;
      this.mnChkTr.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnChkTr)).Location = new System.Drawing.Point(45, 4);
      this.mnChkTr.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnChkTr)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnChkTr)).Name = "mnChkTr";
      ((System.Windows.Forms.Control)(this.mnChkTr)).Size = new System.Drawing.Size(46, 44);
      this.mnChkTr.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnChkTr)).TabIndex = 31;
      this.mnChkTr.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
      this.toolTip1.SetToolTip(this.mnChkTr, "Time Report");
      this.mnChkTr.Valor = false;
      //
      // mnChkFacturar
      //
      this.mnChkFacturar.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).AutoSize = true;
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).BackColor = System.Drawing.SystemColors.Window;
      this.mnChkFacturar.CambiarUbicacionEtiqueta = true;
      this.mnChkFacturar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnChkFacturar.ColumnasQueOcupa = 0;
      this.mnChkFacturar.Etiqueta = "Cobrar";
      this.mnChkFacturar.FilasQueOcupa = 0;
      this.mnChkFacturar.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.mnChkFacturar.LeftLabel = 0;
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).Location = new System.Drawing.Point(0, 3);
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).MaximumSize = new System.Drawing.Size(45, 40);
      this.mnChkFacturar.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).MinimumSize = new System.Drawing.Size(45, 40);
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).Name = "mnChkFacturar";
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).Size = new System.Drawing.Size(45, 40);
      this.mnChkFacturar.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnChkFacturar)).TabIndex = 33;
      this.mnChkFacturar.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
      this.mnChkFacturar.Valor = false;
      //
      // mnChkWeb
      //
      this.mnChkWeb.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnChkWeb)).AutoSize = true;
      ((System.Windows.Forms.Control)(this.mnChkWeb)).BackColor = System.Drawing.SystemColors.Window;
      this.mnChkWeb.CambiarUbicacionEtiqueta = true;
      this.mnChkWeb.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnChkWeb.ColumnasQueOcupa = 0;
      this.mnChkWeb.Etiqueta = "Acc. Cli";
      this.mnChkWeb.FilasQueOcupa = 0;
      this.mnChkWeb.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.mnChkWeb.LeftLabel = 6;
      ((System.Windows.Forms.Control)(this.mnChkWeb)).Location = new System.Drawing.Point(97, 4);
      this.mnChkWeb.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnChkWeb)).MinimumSize = new System.Drawing.Size(0, 40);
      ((System.Windows.Forms.Control)(this.mnChkWeb)).Name = "mnChkWeb";
      ((System.Windows.Forms.Control)(this.mnChkWeb)).Size = new System.Drawing.Size(54, 44);
      this.mnChkWeb.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnChkWeb)).TabIndex = 34;
      this.mnChkWeb.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
      this.mnChkWeb.Valor = false;
      //
      // mnTxtUnidades
      //
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.mnTxtUnidades.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtUnidades.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtUnidades.ColumnasQueOcupa = 0;
      this.mnTxtUnidades.Etiqueta = "Ud.";
      this.mnTxtUnidades.FilasQueOcupa = 0;
      this.mnTxtUnidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).Location = new System.Drawing.Point(0, 1);
      this.mnTxtUnidades.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).Name = "mnTxtUnidades";
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).Size = new System.Drawing.Size(35, 43);
      this.mnTxtUnidades.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtUnidades)).TabIndex = 36;
      this.mnTxtUnidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.toolTip1.SetToolTip(this.mnTxtUnidades, "Nº de unidades");
      this.mnTxtUnidades.Valor = 0;
      //
      // mnTxtImporte
      //
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtImporte.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtImporte.ColumnasQueOcupa = 0;
      this.mnTxtImporte.Etiqueta = "Precio/Ud.";
      this.mnTxtImporte.FilasQueOcupa = 0;
      this.mnTxtImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).Location = new System.Drawing.Point(0, 1);
      this.mnTxtImporte.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).Name = "mnTxtImporte";
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).Size = new System.Drawing.Size(60, 43);
      this.mnTxtImporte.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtImporte)).TabIndex = 0;
      this.mnTxtImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.toolTip1.SetToolTip(this.mnTxtImporte, "Precio por unidad");
      this.mnTxtImporte.Valor = 0;
      //
      // mnTxtCoste
      //
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtCoste.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtCoste.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtCoste.ColumnasQueOcupa = 0;
      this.mnTxtCoste.Etiqueta = "Coste";
      this.mnTxtCoste.FilasQueOcupa = 0;
      this.mnTxtCoste.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).Location = new System.Drawing.Point(0, 1);
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).MaximumSize = new System.Drawing.Size(62, 0);
      this.mnTxtCoste.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).MinimumSize = new System.Drawing.Size(62, 43);
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).Name = "mnTxtCoste";
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).Size = new System.Drawing.Size(62, 43);
      this.mnTxtCoste.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtCoste)).TabIndex = 39;
      this.mnTxtCoste.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.toolTip1.SetToolTip(this.mnTxtCoste, "Coste interno para la empresa");
      this.mnTxtCoste.Valor = 0;
      //
      // mnTxtPrecio
      //
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtPrecio.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtPrecio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtPrecio.ColumnasQueOcupa = 0;
      this.mnTxtPrecio.Etiqueta = "Precio";
      this.mnTxtPrecio.FilasQueOcupa = 0;
      this.mnTxtPrecio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).Location = new System.Drawing.Point(0, 1);
      this.mnTxtPrecio.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).Name = "mnTxtPrecio";
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).Size = new System.Drawing.Size(62, 43);
      this.mnTxtPrecio.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtPrecio)).TabIndex = 38;
      this.mnTxtPrecio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.toolTip1.SetToolTip(this.mnTxtPrecio, "Precio de venta");
      this.mnTxtPrecio.Valor = 0;
      //
      // mnCbxTipoCancel
      //
      this.mnCbxTipoCancel.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCbxTipoCancel)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCbxTipoCancel.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCbxTipoCancel.ColumnasQueOcupa = 0;
      this.mnCbxTipoCancel.Etiqueta = "Tipo Cancelación";
      this.mnCbxTipoCancel.FilasQueOcupa = 0;
      this.mnCbxTipoCancel.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCbxTipoCancel)).Location = new System.Drawing.Point(68, 2);
      this.mnCbxTipoCancel.MaxLength = 20;
      ((System.Windows.Forms.Control)(this.mnCbxTipoCancel)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCbxTipoCancel)).Name = "mnCbxTipoCancel";
      ((System.Windows.Forms.Control)(this.mnCbxTipoCancel)).Size = new System.Drawing.Size(96, 43);
      this.mnCbxTipoCancel.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCbxTipoCancel)).TabIndex = 90;
      this.mnCbxTipoCancel.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCbxTipoCancel.Valor = "";
      //
      // mnCbxTipoActuacion
      //
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.mnCbxTipoActuacion.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCbxTipoActuacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCbxTipoActuacion.ColumnasQueOcupa = 0;
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).ContextMenuStrip = this.menuTipoActuacion;
      this.mnCbxTipoActuacion.Etiqueta = "Tipo de Actuación";
      this.mnCbxTipoActuacion.FilasQueOcupa = 0;
      this.mnCbxTipoActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).Location = new System.Drawing.Point(513, 1);
      this.mnCbxTipoActuacion.MaxLength = 20;
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).Name = "mnCbxTipoActuacion";
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).Size = new System.Drawing.Size(106, 43);
      this.mnCbxTipoActuacion.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).TabIndex = 40;
      ((System.Windows.Forms.Control)(this.mnCbxTipoActuacion)).Tag = "0";
      this.mnCbxTipoActuacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCbxTipoActuacion.Valor = "";
      //
      // menuTipoActuacion
      //
      this.menuTipoActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modificarTipoActuacionToolStripMenuItem});
      this.menuTipoActuacion.Name = "menuTipoActuacion";
      this.menuTipoActuacion.Size = new System.Drawing.Size(215, 26);
      this.menuTipoActuacion.Text = "\"Editar valores\"";
      //
      // modificarTipoActuacionToolStripMenuItem
      //
      this.modificarTipoActuacionToolStripMenuItem.Name = "modificarTipoActuacionToolStripMenuItem";
      this.modificarTipoActuacionToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
      this.modificarTipoActuacionToolStripMenuItem.Text = "Modificar Lista Selección...";
      this.modificarTipoActuacionToolStripMenuItem.Click += new System.EventHandler(this.cbxControl_OnAnhadirElementoCombo);
      //
      // mnCmbEstado4
      //
      this.mnCmbEstado4.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado4)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado4.ColumnasQueOcupa = 0;
      this.mnCmbEstado4.Etiqueta = "Estado Abril";
      this.mnCmbEstado4.FilasQueOcupa = 0;
      this.mnCmbEstado4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado4)).Location = new System.Drawing.Point(443, 1);
      this.mnCmbEstado4.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado4)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado4)).Name = "mnCmbEstado4";
      ((System.Windows.Forms.Control)(this.mnCmbEstado4)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado4.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado4)).TabIndex = 60;
      this.mnCmbEstado4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado4.Valor = "";
      //
      // mnCmbEstado2
      //
      this.mnCmbEstado2.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado2)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado2.ColumnasQueOcupa = 0;
      this.mnCmbEstado2.Etiqueta = "Nombre Campo";
      this.mnCmbEstado2.FilasQueOcupa = 0;
      this.mnCmbEstado2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado2)).Location = new System.Drawing.Point(163, 1);
      this.mnCmbEstado2.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado2)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado2)).Name = "mnCmbEstado2";
      ((System.Windows.Forms.Control)(this.mnCmbEstado2)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado2.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado2)).TabIndex = 58;
      this.mnCmbEstado2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado2.Valor = "";
      //
      // mnCmbEstado
      //
      this.mnCmbEstado.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado.ColumnasQueOcupa = 0;
      this.mnCmbEstado.Etiqueta = "Estado Enero";
      this.mnCmbEstado.FilasQueOcupa = 0;
      this.mnCmbEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado)).Location = new System.Drawing.Point(18, 1);
      this.mnCmbEstado.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado)).Name = "mnCmbEstado";
      ((System.Windows.Forms.Control)(this.mnCmbEstado)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado)).TabIndex = 57;
      this.mnCmbEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado.Valor = "";
      //
      // mnTxtDiagnostico
      //
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtDiagnostico.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtDiagnostico.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtDiagnostico.ColumnasQueOcupa = 0;
      this.mnTxtDiagnostico.Etiqueta = "Diagnóstico";
      this.mnTxtDiagnostico.FilasQueOcupa = 0;
      this.mnTxtDiagnostico.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).Location = new System.Drawing.Point(6, 2);
      this.mnTxtDiagnostico.MaxLength = 255;
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).Name = "mnTxtDiagnostico";
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).Size = new System.Drawing.Size(343, 43);
      this.mnTxtDiagnostico.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtDiagnostico)).TabIndex = 52;
      this.mnTxtDiagnostico.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
      this.mnTxtDiagnostico.Valor = "";
      //
      // mnTxtHoraAviso
      //
      this.mnTxtHoraAviso.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtHoraAviso)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtHoraAviso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtHoraAviso.ColumnasQueOcupa = 0;
      this.mnTxtHoraAviso.Etiqueta = "Hora";
      this.mnTxtHoraAviso.FilasQueOcupa = 0;
      this.mnTxtHoraAviso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtHoraAviso)).Location = new System.Drawing.Point(110, 2);
      this.mnTxtHoraAviso.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtHoraAviso)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtHoraAviso)).Name = "mnTxtHoraAviso";
      ((System.Windows.Forms.Control)(this.mnTxtHoraAviso)).Size = new System.Drawing.Size(54, 43);
      this.mnTxtHoraAviso.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtHoraAviso)).TabIndex = 51;
      this.mnTxtHoraAviso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Hora;
      this.mnTxtHoraAviso.Valor = 0;
      //
      // mnChkCancel
      //
      this.mnChkCancel.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnChkCancel)).AutoSize = true;
      ((System.Windows.Forms.Control)(this.mnChkCancel)).BackColor = System.Drawing.SystemColors.Window;
      this.mnChkCancel.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnChkCancel.ColumnasQueOcupa = 0;
      this.mnChkCancel.Etiqueta = "Cancelada";
      this.mnChkCancel.FilasQueOcupa = 0;
      this.mnChkCancel.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnChkCancel)).Location = new System.Drawing.Point(2, 2);
      ((System.Windows.Forms.Control)(this.mnChkCancel)).MaximumSize = new System.Drawing.Size(0, 40);
      this.mnChkCancel.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnChkCancel)).MinimumSize = new System.Drawing.Size(0, 40);
      ((System.Windows.Forms.Control)(this.mnChkCancel)).Name = "mnChkCancel";
      ((System.Windows.Forms.Control)(this.mnChkCancel)).Size = new System.Drawing.Size(65, 40);
      this.mnChkCancel.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnChkCancel)).TabIndex = 48;
      this.mnChkCancel.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
      this.mnChkCancel.Valor = false;
      //
      // mnTxtCreadaPor
      //
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtCreadaPor.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtCreadaPor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtCreadaPor.ColumnasQueOcupa = 0;
      this.mnTxtCreadaPor.Etiqueta = "Creada Por:";
      this.mnTxtCreadaPor.FilasQueOcupa = 0;
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).ForeColor = System.Drawing.Color.White;
      this.mnTxtCreadaPor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).Location = new System.Drawing.Point(7, 2);
      this.mnTxtCreadaPor.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).Name = "mnTxtCreadaPor";
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).Size = new System.Drawing.Size(164, 43);
      this.mnTxtCreadaPor.SoloLectura = true;
      ((System.Windows.Forms.Control)(this.mnTxtCreadaPor)).TabIndex = 47;
      this.mnTxtCreadaPor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
      this.mnTxtCreadaPor.Valor = "";
      //
      // mnTxtNumAsunto
      //
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtNumAsunto.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtNumAsunto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtNumAsunto.ColumnasQueOcupa = 0;
      this.mnTxtNumAsunto.Etiqueta = "Num. Autos";
      this.mnTxtNumAsunto.FilasQueOcupa = 0;
      this.mnTxtNumAsunto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).Location = new System.Drawing.Point(231, 2);
      this.mnTxtNumAsunto.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).Name = "mnTxtNumAsunto";
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).Size = new System.Drawing.Size(72, 43);
      this.mnTxtNumAsunto.SoloLectura = true;
      ((System.Windows.Forms.Control)(this.mnTxtNumAsunto)).TabIndex = 46;
      this.mnTxtNumAsunto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
      this.mnTxtNumAsunto.Valor = "";
      //
      // mnTxtAula
      //
      ((System.Windows.Forms.Control)(this.mnTxtAula)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtAula.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtAula)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtAula.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtAula.ColumnasQueOcupa = 0;
      ((System.Windows.Forms.Control)(this.mnTxtAula)).ContextMenuStrip = this.menuAulas;
      this.mnTxtAula.Etiqueta = "Aula";
      this.mnTxtAula.FilasQueOcupa = 0;
      this.mnTxtAula.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtAula)).Location = new System.Drawing.Point(620, 1);
      this.mnTxtAula.MaxLength = 255;
      ((System.Windows.Forms.Control)(this.mnTxtAula)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtAula)).Name = "mnTxtAula";
      ((System.Windows.Forms.Control)(this.mnTxtAula)).Size = new System.Drawing.Size(115, 43);
      this.mnTxtAula.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtAula)).TabIndex = 41;
      ((System.Windows.Forms.Control)(this.mnTxtAula)).Tag = "0";
      this.mnTxtAula.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnTxtAula.Valor = "";
      //
      // menuAulas
      //
      this.menuAulas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modificarListaMenuItem});
      this.menuAulas.Name = "menuEditarCombo";
      this.menuAulas.Size = new System.Drawing.Size(215, 26);
      //
      // modificarListaMenuItem
      //
      this.modificarListaMenuItem.Name = "modificarListaMenuItem";
      this.modificarListaMenuItem.Size = new System.Drawing.Size(214, 22);
      this.modificarListaMenuItem.Text = "Modificar Lista Selección...";
      this.modificarListaMenuItem.Click += new System.EventHandler(this.modificarAulasMenuItem_Click);
      //
      // mnCmbEstado5
      //
      this.mnCmbEstado5.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado5)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado5.ColumnasQueOcupa = 0;
      this.mnCmbEstado5.Etiqueta = "Estado Mayo";
      this.mnCmbEstado5.FilasQueOcupa = 0;
      this.mnCmbEstado5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado5)).Location = new System.Drawing.Point(583, 1);
      this.mnCmbEstado5.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado5)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado5)).Name = "mnCmbEstado5";
      ((System.Windows.Forms.Control)(this.mnCmbEstado5)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado5.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado5)).TabIndex = 61;
      this.mnCmbEstado5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado5.Valor = "";
      //
      // mnCmbEstado6
      //
      this.mnCmbEstado6.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado6)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado6.ColumnasQueOcupa = 0;
      this.mnCmbEstado6.Etiqueta = "Estado Junio";
      this.mnCmbEstado6.FilasQueOcupa = 0;
      this.mnCmbEstado6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado6)).Location = new System.Drawing.Point(723, 1);
      this.mnCmbEstado6.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado6)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado6)).Name = "mnCmbEstado6";
      ((System.Windows.Forms.Control)(this.mnCmbEstado6)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado6.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado6)).TabIndex = 62;
      this.mnCmbEstado6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado6.Valor = "";
      //
      // mnCmbEstado7
      //
      this.mnCmbEstado7.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado7)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado7.ColumnasQueOcupa = 0;
      this.mnCmbEstado7.Etiqueta = "Estado Julio";
      this.mnCmbEstado7.FilasQueOcupa = 0;
      this.mnCmbEstado7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado7)).Location = new System.Drawing.Point(18, 48);
      this.mnCmbEstado7.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado7)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado7)).Name = "mnCmbEstado7";
      ((System.Windows.Forms.Control)(this.mnCmbEstado7)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado7.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado7)).TabIndex = 63;
      this.mnCmbEstado7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado7.Valor = "";
      //
      // mnCmbEstado8
      //
      this.mnCmbEstado8.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado8)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado8.ColumnasQueOcupa = 0;
      this.mnCmbEstado8.Etiqueta = "Estado Agosto";
      this.mnCmbEstado8.FilasQueOcupa = 0;
      this.mnCmbEstado8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado8)).Location = new System.Drawing.Point(163, 48);
      this.mnCmbEstado8.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado8)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado8)).Name = "mnCmbEstado8";
      ((System.Windows.Forms.Control)(this.mnCmbEstado8)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado8.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado8)).TabIndex = 64;
      this.mnCmbEstado8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado8.Valor = "";
      //
      // mnCmbEstado9
      //
      this.mnCmbEstado9.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado9)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado9.ColumnasQueOcupa = 0;
      this.mnCmbEstado9.Etiqueta = "Estado Septiembre";
      this.mnCmbEstado9.FilasQueOcupa = 0;
      this.mnCmbEstado9.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado9)).Location = new System.Drawing.Point(303, 48);
      this.mnCmbEstado9.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado9)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado9)).Name = "mnCmbEstado9";
      ((System.Windows.Forms.Control)(this.mnCmbEstado9)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado9.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado9)).TabIndex = 65;
      this.mnCmbEstado9.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado9.Valor = "";
      //
      // mnCmbEstado10
      //
      this.mnCmbEstado10.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado10)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado10.ColumnasQueOcupa = 0;
      this.mnCmbEstado10.Etiqueta = "Estado Octubre";
      this.mnCmbEstado10.FilasQueOcupa = 0;
      this.mnCmbEstado10.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado10)).Location = new System.Drawing.Point(443, 48);
      this.mnCmbEstado10.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado10)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado10)).Name = "mnCmbEstado10";
      ((System.Windows.Forms.Control)(this.mnCmbEstado10)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado10.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado10)).TabIndex = 66;
      this.mnCmbEstado10.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado10.Valor = "";
      //
      // mnCmbEstado11
      //
      this.mnCmbEstado11.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado11)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado11.ColumnasQueOcupa = 0;
      this.mnCmbEstado11.Etiqueta = "Estado Noviembre";
      this.mnCmbEstado11.FilasQueOcupa = 0;
      this.mnCmbEstado11.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado11)).Location = new System.Drawing.Point(583, 48);
      this.mnCmbEstado11.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado11)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado11)).Name = "mnCmbEstado11";
      ((System.Windows.Forms.Control)(this.mnCmbEstado11)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado11.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado11)).TabIndex = 67;
      this.mnCmbEstado11.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado11.Valor = "";
      //
      // mnCmbEstado12
      //
      this.mnCmbEstado12.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado12)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado12.ColumnasQueOcupa = 0;
      this.mnCmbEstado12.Etiqueta = "Estado Diciembre";
      this.mnCmbEstado12.FilasQueOcupa = 0;
      this.mnCmbEstado12.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado12)).Location = new System.Drawing.Point(723, 48);
      this.mnCmbEstado12.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado12)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado12)).Name = "mnCmbEstado12";
      ((System.Windows.Forms.Control)(this.mnCmbEstado12)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado12.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado12)).TabIndex = 68;
      this.mnCmbEstado12.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado12.Valor = "";
      //
      // mnTxtEvolucionPIA
      //
      this.mnTxtEvolucionPIA.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtEvolucionPIA.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtEvolucionPIA.ColumnasQueOcupa = 0;
      this.mnTxtEvolucionPIA.Etiqueta = "Evolución";
      this.mnTxtEvolucionPIA.FilasQueOcupa = 0;
      this.mnTxtEvolucionPIA.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).Location = new System.Drawing.Point(663, 3);
      this.mnTxtEvolucionPIA.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).Name = "mnTxtEvolucionPIA";
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).Size = new System.Drawing.Size(63, 43);
      this.mnTxtEvolucionPIA.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).TabIndex = 56;
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).TabStop = false;
      this.mnTxtEvolucionPIA.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.mnTxtEvolucionPIA.Valor = 0;
      ((System.Windows.Forms.Control)(this.mnTxtEvolucionPIA)).Visible = false;
      //
      // mnTxtPonderacion
      //
      this.mnTxtPonderacion.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtPonderacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtPonderacion.ColumnasQueOcupa = 0;
      this.mnTxtPonderacion.Etiqueta = "Ponderación";
      this.mnTxtPonderacion.FilasQueOcupa = 0;
      this.mnTxtPonderacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).Location = new System.Drawing.Point(585, 2);
      this.mnTxtPonderacion.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).Name = "mnTxtPonderacion";
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).Size = new System.Drawing.Size(63, 43);
      this.mnTxtPonderacion.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).TabIndex = 54;
      this.mnTxtPonderacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.mnTxtPonderacion.Valor = 0;
      ((System.Windows.Forms.Control)(this.mnTxtPonderacion)).Visible = false;
      //
      // mnTxtFechaAviso
      //
      this.mnTxtFechaAviso.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtFechaAviso)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtFechaAviso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtFechaAviso.ColumnasQueOcupa = 0;
      this.mnTxtFechaAviso.Etiqueta = "Actuación de Aviso";
      this.mnTxtFechaAviso.FilasQueOcupa = 0;
      this.mnTxtFechaAviso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtFechaAviso)).Location = new System.Drawing.Point(8, 2);
      this.mnTxtFechaAviso.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtFechaAviso)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtFechaAviso)).Name = "mnTxtFechaAviso";
      ((System.Windows.Forms.Control)(this.mnTxtFechaAviso)).Size = new System.Drawing.Size(100, 43);
      this.mnTxtFechaAviso.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtFechaAviso)).TabIndex = 50;
      this.mnTxtFechaAviso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
      this.mnTxtFechaAviso.Valor = null;
      //
      // mnCbxTipoPlazo
      //
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mnCbxTipoPlazo.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCbxTipoPlazo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCbxTipoPlazo.ColumnasQueOcupa = 0;
      this.mnCbxTipoPlazo.Etiqueta = "Tipo Plazo";
      this.mnCbxTipoPlazo.FilasQueOcupa = 0;
      this.mnCbxTipoPlazo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).Location = new System.Drawing.Point(625, 1);
      this.mnCbxTipoPlazo.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).Name = "mnCbxTipoPlazo";
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).Size = new System.Drawing.Size(110, 43);
      this.mnCbxTipoPlazo.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCbxTipoPlazo)).TabIndex = 69;
      this.mnCbxTipoPlazo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCbxTipoPlazo.Valor = "";
      //
      // mnTxtEstadoPIA
      //
      this.mnTxtEstadoPIA.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtEstadoPIA.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtEstadoPIA.ColumnasQueOcupa = 0;
      this.mnTxtEstadoPIA.Etiqueta = "Estado";
      this.mnTxtEstadoPIA.FilasQueOcupa = 0;
      this.mnTxtEstadoPIA.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).Location = new System.Drawing.Point(744, 2);
      this.mnTxtEstadoPIA.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).Name = "mnTxtEstadoPIA";
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).Size = new System.Drawing.Size(63, 43);
      this.mnTxtEstadoPIA.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).TabIndex = 55;
      ((System.Windows.Forms.Control)(this.mnTxtEstadoPIA)).TabStop = false;
      this.mnTxtEstadoPIA.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.mnTxtEstadoPIA.Valor = 0;
      //
      // mnCmbEstado3
      //
      this.mnCmbEstado3.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado3)).BackColor = System.Drawing.SystemColors.Window;
      this.mnCmbEstado3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnCmbEstado3.ColumnasQueOcupa = 0;
      this.mnCmbEstado3.Etiqueta = "Estado Marzo";
      this.mnCmbEstado3.FilasQueOcupa = 0;
      this.mnCmbEstado3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnCmbEstado3)).Location = new System.Drawing.Point(303, 1);
      this.mnCmbEstado3.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnCmbEstado3)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnCmbEstado3)).Name = "mnCmbEstado3";
      ((System.Windows.Forms.Control)(this.mnCmbEstado3)).Size = new System.Drawing.Size(120, 43);
      this.mnCmbEstado3.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnCmbEstado3)).TabIndex = 59;
      this.mnCmbEstado3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
      this.mnCmbEstado3.Valor = "";
      //
      // carrusel
      //
      this.carrusel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.carrusel.BackColor = System.Drawing.SystemColors.Window;
      this.carrusel.Codigo = 0;
      this.carrusel.ColumnasQueOcupa = 0;
      this.carrusel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.carrusel.ForeColor = System.Drawing.Color.White;
      this.carrusel.Location = new System.Drawing.Point(647, -4);
      this.carrusel.MinimumSize = new System.Drawing.Size(0, 43);
      this.carrusel.Name = "carrusel";
      this.carrusel.Size = new System.Drawing.Size(140, 43);
      this.carrusel.TabIndex = 23;
      this.carrusel.TabStop = false;
      //
      // mnTxtTiempo
      //
      this.mnTxtTiempo.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtTiempo)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtTiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtTiempo.ColumnasQueOcupa = 0;
      this.mnTxtTiempo.Etiqueta = "Tiempo";
      this.mnTxtTiempo.FilasQueOcupa = 0;
      this.mnTxtTiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtTiempo)).Location = new System.Drawing.Point(272, 4);
      this.mnTxtTiempo.MaskTime = "00:00:00";
      this.mnTxtTiempo.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtTiempo)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtTiempo)).Name = "mnTxtTiempo";
      ((System.Windows.Forms.Control)(this.mnTxtTiempo)).Size = new System.Drawing.Size(70, 43);
      this.mnTxtTiempo.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtTiempo)).TabIndex = 17;
      this.mnTxtTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Hora;
      this.mnTxtTiempo.Valor = 0;
      //
      // mnTxtNumUsuario
      //
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mnTxtNumUsuario.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtNumUsuario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtNumUsuario.ColumnasQueOcupa = 0;
      this.mnTxtNumUsuario.Etiqueta = "";
      this.mnTxtNumUsuario.FilasQueOcupa = 0;
      this.mnTxtNumUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).Location = new System.Drawing.Point(780, 4);
      this.mnTxtNumUsuario.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).Name = "mnTxtNumUsuario";
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).Size = new System.Drawing.Size(40, 43);
      this.mnTxtNumUsuario.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtNumUsuario)).TabIndex = 24;
      this.mnTxtNumUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
      this.mnTxtNumUsuario.Valor = null;
      //
      // mnTxtTiempoPrevisto
      //
      this.mnTxtTiempoPrevisto.AutoHideBorder = false;
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).BackColor = System.Drawing.SystemColors.Window;
      this.mnTxtTiempoPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
      this.mnTxtTiempoPrevisto.ColumnasQueOcupa = 0;
      this.mnTxtTiempoPrevisto.Etiqueta = "T. Previsto";
      this.mnTxtTiempoPrevisto.FilasQueOcupa = 0;
      this.mnTxtTiempoPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).ImeMode = System.Windows.Forms.ImeMode.NoControl;
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).Location = new System.Drawing.Point(133, 3);
      this.mnTxtTiempoPrevisto.MaskTime = "00:00:00";
      this.mnTxtTiempoPrevisto.MaxLength = 0;
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).MinimumSize = new System.Drawing.Size(0, 43);
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).Name = "mnTxtTiempoPrevisto";
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).Size = new System.Drawing.Size(70, 43);
      this.mnTxtTiempoPrevisto.SoloLectura = false;
      ((System.Windows.Forms.Control)(this.mnTxtTiempoPrevisto)).TabIndex = 0;
      this.mnTxtTiempoPrevisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Hora;
      this.mnTxtTiempoPrevisto.Valor = 0;
      //
      // upDownUsuario
      //
      this.upDownUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.upDownUsuario.Location = new System.Drawing.Point(780, 22);
      this.upDownUsuario.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.upDownUsuario.Name = "upDownUsuario";
      this.upDownUsuario.Size = new System.Drawing.Size(40, 20);
      this.upDownUsuario.TabIndex = 24;
      this.upDownUsuario.ValueChanged += new System.EventHandler(this.upDownUsuario_ValueChanged);
      //
      // btnUsuarios
      //
      this.btnUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUsuarios.BackColor = System.Drawing.Color.LightGray;
      this.btnUsuarios.FlatAppearance.BorderSize = 0;
      this.btnUsuarios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnUsuarios.Location = new System.Drawing.Point(829, 22);
      this.btnUsuarios.Name = "btnUsuarios";
      this.btnUsuarios.Size = new System.Drawing.Size(24, 23);
      this.btnUsuarios.TabIndex = 25;
      this.btnUsuarios.Text = "...";
      this.btnUsuarios.UseVisualStyleBackColor = false;
      this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
      //
      // label25
      //
      this.label25.Location = new System.Drawing.Point(0, 0);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(100, 23);
      this.label25.TabIndex = 80;
      //
      // label26
      //
      this.label26.AutoSize = true;
      this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label26.ForeColor = System.Drawing.Color.Gray;
      this.label26.Location = new System.Drawing.Point(158, 4);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(31, 13);
      this.label26.TabIndex = 58;
      this.label26.Text = "Color";
      //
      // label54
      //
      this.label54.AutoSize = true;
      this.label54.Location = new System.Drawing.Point(3, 52);
      this.label54.Name = "label54";
      this.label54.Size = new System.Drawing.Size(96, 13);
      this.label54.TabIndex = 68;
      this.label54.Text = "Fecha Limite Plazo";
      //
      // dateTimePicker5
      //
      this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateTimePicker5.Location = new System.Drawing.Point(6, 68);
      this.dateTimePicker5.Name = "dateTimePicker5";
      this.dateTimePicker5.Size = new System.Drawing.Size(219, 20);
      this.dateTimePicker5.TabIndex = 67;
      //
      // label55
      //
      this.label55.AutoSize = true;
      this.label55.Location = new System.Drawing.Point(2, 9);
      this.label55.Name = "label55";
      this.label55.Size = new System.Drawing.Size(96, 13);
      this.label55.TabIndex = 66;
      this.label55.Text = "Fecha Limite Plazo";
      //
      // dateTimePicker6
      //
      this.dateTimePicker6.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateTimePicker6.Location = new System.Drawing.Point(5, 25);
      this.dateTimePicker6.Name = "dateTimePicker6";
      this.dateTimePicker6.Size = new System.Drawing.Size(219, 20);
      this.dateTimePicker6.TabIndex = 65;
      //
      // panelBottom
      //
      this.panelBottom.BackColor = System.Drawing.Color.White;
      this.panelBottom.Controls.Add(this.tabGrupos);
      this.panelBottom.Location = new System.Drawing.Point(1, 513);
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.panelBottom.Size = new System.Drawing.Size(868, 180);
      this.panelBottom.TabIndex = 112;
      //
      // tabGrupos
      //
      ((System.Windows.Forms.Control)(this.tabGrupos)).AllowDrop = true;
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).Appearance.BackColor = System.Drawing.SystemColors.Window;
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).Appearance.ForeColor = System.Drawing.Color.Black;
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).Appearance.Options.UseBackColor = true;
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).Appearance.Options.UseForeColor = true;
      this.tabGrupos.ClaveRegistro = "devenv\\Form\\tabGrupos";
      ((System.Windows.Forms.Control)(this.tabGrupos)).Dock = System.Windows.Forms.DockStyle.Fill;
      ((System.Windows.Forms.Control)(this.tabGrupos)).Location = new System.Drawing.Point(0, 5);
      ((System.Windows.Forms.Control)(this.tabGrupos)).Name = "tabGrupos";
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).SelectedTabPage = this.tabAdjuntos;
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
      ((System.Windows.Forms.Control)(this.tabGrupos)).Size = new System.Drawing.Size(868, 175);
      ((System.Windows.Forms.Control)(this.tabGrupos)).TabIndex = 69;
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas1,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabAdjuntos,
            this.tabOtrosDatos,
            this.tabOtrosDatos2,
            this.tabOtrosDatos3,
            this.tabCostes,
            this.tabContactos,
            this.tabConceptos,
            this.tabAudiometria,
            this.tabAlumnos,
            this.tabPacientes,
            this.tabTerceros,
            this.tabPlazos,
            this.tabSegExpRelExp,
            this.tabPersoX1,
            this.tabEnviosAutomaticos,
            this.tabClientes,
            this.tabValoraciones});
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabGrupos_SelectedPageChanged);
      ((DevExpress.XtraTab.XtraTabControl)(this.tabGrupos)).Selected += new DevExpress.XtraTab.TabPageEventHandler(this.tabGrupos_Selected);
      ((System.Windows.Forms.Control)(this.tabGrupos)).MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabGrupos_MouseClick);
      //
      // tabAdjuntos
      //
      this.tabAdjuntos.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.tabAdjuntos.Appearance.PageClient.Options.UseBackColor = true;
      ((System.Windows.Forms.Control)(this.tabAdjuntos)).Name = "tabAdjuntos";
      this.tabAdjuntos.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabAdjuntos)).Tag = "6";
      ((System.Windows.Forms.Control)(this.tabAdjuntos)).Text = "Adjuntos";
      this.tabAdjuntos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabNotas1
      //
      ((System.Windows.Forms.Control)(this.tabNotas1)).Name = "tabNotas1";
      this.tabNotas1.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabNotas1)).Tag = "0";
      ((System.Windows.Forms.Control)(this.tabNotas1)).Text = "Notas";
      this.tabNotas1.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabNotas2
      //
      ((System.Windows.Forms.Control)(this.tabNotas2)).Name = "tabNotas2";
      this.tabNotas2.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabNotas2)).Tag = "1";
      ((System.Windows.Forms.Control)(this.tabNotas2)).Text = "Notas 2";
      this.tabNotas2.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabNotas3
      //
      ((System.Windows.Forms.Control)(this.tabNotas3)).Name = "tabNotas3";
      this.tabNotas3.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabNotas3)).Tag = "2";
      ((System.Windows.Forms.Control)(this.tabNotas3)).Text = "Notas 3";
      this.tabNotas3.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabNotas4
      //
      ((System.Windows.Forms.Control)(this.tabNotas4)).Name = "tabNotas4";
      this.tabNotas4.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabNotas4)).Tag = "3";
      ((System.Windows.Forms.Control)(this.tabNotas4)).Text = "Notas 4";
      this.tabNotas4.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabNotas5
      //
      ((System.Windows.Forms.Control)(this.tabNotas5)).Name = "tabNotas5";
      this.tabNotas5.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabNotas5)).Tag = "4";
      ((System.Windows.Forms.Control)(this.tabNotas5)).Text = "Notas 5";
      this.tabNotas5.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabNotas6
      //
      ((System.Windows.Forms.Control)(this.tabNotas6)).Name = "tabNotas6";
      this.tabNotas6.Size = new System.Drawing.Size(862, 147);
      ((System.Windows.Forms.Control)(this.tabNotas6)).Tag = "5";
      ((System.Windows.Forms.Control)(this.tabNotas6)).Text = "Notas 6";
      this.tabNotas6.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      //
      // tabOtrosDatos
      //
      this.tabOtrosDatos.Appearance.PageClient.BackColor = System.Drawing.Color.Transparent;
      this.tabOtrosDatos.Appearance.PageClient.Options.UseBackColor = true;
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampoFecha6);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampoFecha5);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampoFecha1);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampoFecha4);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampoFecha3);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampoFecha2);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.txtCampo9);
      ((System.Windows.Forms.Control)(this.tabOtrosDatos)).Controls.Add(this.lblCampo9);
    }

    #endregion
  }
}
