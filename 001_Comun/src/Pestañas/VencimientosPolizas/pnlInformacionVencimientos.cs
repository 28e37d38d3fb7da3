/*
 * Builds a panel that shows the configurable fields of one policy expiry record, either its
 * information set or its guarantees set, laid out three per row in a table.
 * crearPestañasInformacionGarantias reads the field labels for the record's ramo and creates an
 * MNCampo only for each label marked visible. Each control is named after its entity property
 * (campoNinf or campoNgar). The ref overload of auxGestionDatosInformacionGarantias then pairs
 * controls with properties by that name through reflection, copying values either way. The
 * controls must therefore be built before values are copied.
 */
using Controles;
using Modelo;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Pestañas.VencimientosPolizas
{
    public class pnlInformacionVencimientos : UserControl
    {
        public int _idVencimiento { get; set; } = 0;

        /// <summary>
        /// These context values are read once, when the control is created.
        /// </summary>
        private String _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        private Modelo.Entidades.Operador _operador = AppContext.AppContext.operador;
        private Modelo.Entidades.config _config = AppContext.AppContext.configuracion;

        /// <summary>
        /// Copied into each field as it is created, so it must be set before the fields are built.
        /// </summary>
        private bool soloLectura = false;
        private ServicioClientes Servicio = Modelo.Factorias.Servicios.ServicioClientes;

        public enum TipoDatosVencimientos { Informacion = 0, Garantias };

        public pnlInformacionVencimientos()
        {
            InitializeComponent();
        }

        public void auxGestionDatosInformacionGarantias(int idVencimiento, TipoDatosVencimientos tipo)
        {
            // Loads the record first because its idramopredef decides which labels, and so which
            // fields, exist.
            Modelo.Entidades.clivencimientos vencimiento = Servicio.buscarVencimiento(_instancia, _numEmpresa, idVencimiento, idVencimiento != 0);
            // Set before building so every new field is created read-only.
            soloLectura = true;
            
            // A null ramo becomes -1, which yields no labels and so no fields.
            crearPestañasInformacionGarantias(vencimiento.idramopredef ?? -1, tipo);
            // Passing false copies entity values into the freshly built controls.
            auxGestionDatosInformacionGarantias(ref vencimiento, tipo, false);
        }

        /// <summary>
        /// With guardarDatos false, each property is shown as text in its control. With true, each
        /// control's Valor is written back into the property, which is why the entity is passed by
        /// ref. Names not matched by exactly one control are skipped.
        /// </summary>
        public void auxGestionDatosInformacionGarantias(ref Modelo.Entidades.clivencimientos vencimiento, TipoDatosVencimientos tipo, bool guardarDatos)
        {
            var format = tipo == TipoDatosVencimientos.Informacion ? "campo{0}inf" : "campo{0}gar";
            // Runs 1 to 30 to match the creation loop's i + 1 naming.
            for (var i = 1; i < 31; i++)
            {
                var nombreCampo = string.Format(format, i);

                // Searches recursively because each field sits in its own panel inside the table.
                // Hidden fields were never created, so they return no match.
                Control[] campos = pnlGeneral.Controls.Find(nombreCampo, true);
                if (campos.Length == 1)
                {
                    var u = vencimiento.GetType().GetProperty(nombreCampo);

                    if (!guardarDatos)
                        ((MNCampo)campos[0]).Valor = string.Format("{0}", u.GetValue(vencimiento, null));
                    else
                        u.SetValue(vencimiento, ((MNCampo)campos[0]).Valor, null);
                        
                }
            }
        }

        /// <summary>
        /// Rebuilds pnlGeneral from scratch and returns how many visible fields were created.
        /// </summary>
        public int crearPestañasInformacionGarantias(int idramo, TipoDatosVencimientos tipo)
        {

            List<Modelo.Entidades.etiquetasCamposRamos> etiquetas;
            // An idramo of zero or less gives an empty label list, leaving an empty table and a
            // result of 0.
            if (idramo > 0)
            {
                etiquetas = Modelo.Factorias.Servicios.ServicioRamos.obtenerEtiquetasCamposRamos(_instancia, idramo);
            }
            else
            {
                etiquetas = new List<Modelo.Entidades.etiquetasCamposRamos>();
            }


            int totalCampos = 0;

            var tipoampo = tipo == TipoDatosVencimientos.Informacion ? "inf" : "gar";

            // Clearing first keeps repeated calls from stacking tables.
            pnlGeneral.Controls.Clear();
            var tabla = crearTabla(pnlGeneral, "table" + tipoampo);

            for (int i = 0; i < 30; i++)
            {
                
                var nombreCampo = string.Format("campo{0}{1}", i + 1, tipoampo);

                // A field is shown only if a label names it in scampo and bvisible is nonzero.
                var etiqueta = etiquetas.Find(s => s.scampo == nombreCampo);

                if (etiqueta != null && etiqueta.bvisible != 0)
                {

                    // The table starts with one row, so a row is added before the 4th, 7th and
                    // later visible fields.
                    if (totalCampos != 0 && totalCampos % 3 == 0)
                    {
                        crearFila(tabla);
                    }
                    // Positions come from the count of visible fields, not from i, so hidden
                    // fields leave no gaps. For example, the 5th visible field (count 4) lands at
                    // column 1, row 1.
                    var col = totalCampos % 3;
                    var fila = totalCampos / 3;

                    totalCampos++;

                    var pnl = new System.Windows.Forms.Panel();
                    pnl.Dock = System.Windows.Forms.DockStyle.Fill;
                    pnl.Location = new System.Drawing.Point(113, 3);
                    pnl.Name = string.Format("pnl{0}", nombreCampo);
                    pnl.Size = new System.Drawing.Size(330, 37);
                    pnl.TabIndex = 1;
                    tabla.Controls.Add(pnl, col, fila);

                    var campo = new MNCampo();
                    campo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                    campo.Location = new System.Drawing.Point(3, 14);
                    campo.Name = nombreCampo;
                    campo.Tag = nombreCampo;
                    campo.Size = new System.Drawing.Size(245, 21);
                    // Using i keeps the tab order in field-number order.
                    campo.TabIndex = i;
                    campo.MaxLength = 255;
                    campo.Etiqueta = etiqueta.setiqueta;

                    // A drop-down label makes the field an editable combo filled with values for
                    // this ramo and field.
                    if (etiqueta.bdesplegable == 1)
                    {
                        campo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
                        Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(_instancia, _numEmpresa, campo, idramo, nombreCampo, null, Comun.Auxiliar.TipoComboEditable.ComboValoresRamo, null);
                    }
                    else
                    {
                        campo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NORMAL;
                    }

                    campo.SoloLectura = soloLectura;

                    pnl.Controls.Add(campo);
                }
            }

            return totalCampos;
        }

        /// <summary>
        /// Three columns of about a third each and a single 65 px row. crearFila grows both the
        /// rows and the height.
        /// </summary>
        System.Windows.Forms.TableLayoutPanel crearTabla(System.Windows.Forms.Control padre, string nombre)
        {
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33f));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34f));
            tableLayoutPanel.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanel.Name = nombre;
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel.Size = new System.Drawing.Size(778, 65);
            tableLayoutPanel.TabIndex = 0;
            tableLayoutPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

            padre.Controls.Add(tableLayoutPanel);
            return tableLayoutPanel;
        }

        /// <summary>
        /// Keeps RowCount, row styles and Height in step at 65 px per row. For example, 7 visible
        /// fields give 3 rows and a height of 195.
        /// </summary>
        void crearFila(System.Windows.Forms.TableLayoutPanel tabla)
        {
            tabla.RowCount++;
            tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tabla.Height += 65;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlGeneral;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.AutoScroll = true;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(512, 166);
            this.pnlGeneral.TabIndex = 0;
            // 
            // pnlInformacionVencimientos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlGeneral);
            this.Name = "pnlInformacionVencimientos";
            this.Size = new System.Drawing.Size(512, 166);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
