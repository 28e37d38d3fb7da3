/*
 * Describes a combo-box grid column. Each constructor fills the inherited settings (header, field,
 * width, visibility) and turns read-only off. It also stores whether text may be typed and one
 * source of choices: a string list, an enum, a database lookup descriptor or a key/text
 * dictionary. crearColumnaRejilla later hands every setting to AuxGrids.crearColumnaComboBox,
 * which builds the WinForms column.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Controles.Grid
{
    public class ColumnaGridComboBox : IColumnaGrid
    {
        public List<string> Valores { get; set; }
        public Enum ValoresEnum { get; set; }
        public Dictionary<object, string> ValoresDic { get; set; }
        public Boolean EditarTexto { get; set; }
        /// <summary>
        /// This is a copy of the caller's lookup settings, made by the database constructor. Every
        /// other constructor leaves it null.
        /// </summary>
        public ComboValoresBBDD parametrosBBDD;

        /// <summary>
        /// Chains to the next constructor with text editing off. That one then sets maxCaracteres
        /// to 0 and visibility to true.
        /// </summary>
        public ColumnaGridComboBox(string cabecera, string campo, int ancho, List<string> valores) : this(cabecera, campo, ancho, false, valores)
        {
        }

        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Boolean editarTexto, List<string> valores) : this(cabecera, campo, ancho, editarTexto, valores, 0)
        {
        }
        private FormCreateHandler formularioEdicion = null;
        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Boolean editarTexto, List<string> valores, int maxCaracteres, Boolean visible = true)
        {
            // On a string, ToString returns the same value, so the only effect is that a null
            // header throws NullReferenceException here.
            this.Cabecera = cabecera.ToString();
            this.Campo = campo;
            this.Ancho = ancho;
            this.Visible = visible;
            this.SoloLectura = false;
            this.Valores = valores;
            this.EditarTexto = editarTexto;
            // The list-only and enum-only shortcut constructors set this to 0. Either way it is
            // passed unchanged to the column builder.
            this.maxCaracteres = maxCaracteres;
        }

        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Enum ValoresEnum) : this(cabecera, campo, ancho, false, ValoresEnum)
        {
        }

        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Boolean editarTexto, Enum ValoresEnum) : this(cabecera, campo, ancho, editarTexto, ValoresEnum, 0)
        {
        }

        /// <summary>
        /// Mirrors the list constructor but stores an enum as the source, leaving Valores null.
        /// </summary>
        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Boolean editarTexto, Enum ValoresEnum, int maxCaracteres, Boolean visible = true)
        {
            this.Cabecera = cabecera.ToString();
            this.Campo = campo;
            this.Ancho = ancho;
            this.Visible = visible;
            this.SoloLectura = false;
            this.ValoresEnum = ValoresEnum;
            this.EditarTexto = editarTexto;
            this.maxCaracteres = maxCaracteres;
        }

        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Boolean editarTexto, int maxCaracteres, ComboValoresBBDD parametrosBBDD, Boolean visible = true, string tipo = null)
        {
            this.Cabecera = cabecera.ToString();
            this.Campo = campo;
            this.Ancho = ancho;
            this.Visible = visible;
            this.SoloLectura = false;
            this.EditarTexto = editarTexto;
            this.maxCaracteres = maxCaracteres;
            // With a file name, the copy keeps instance, company number, file, form and a null
            // last argument, and drops table, field, TieneCheck and tipo. Otherwise it keeps the
            // table/field lookup with the true flag, TieneCheck and tipo.
            if (!String.IsNullOrEmpty(parametrosBBDD.nombreArchivo))//Si esta relleno el campo archivo no necesitamos buscar valores en el BBDD
                this.parametrosBBDD = new ComboValoresBBDD(parametrosBBDD.instancia, parametrosBBDD.numEmpresa, parametrosBBDD.nombreArchivo, parametrosBBDD.formulario, null);
            else
                this.parametrosBBDD = new ComboValoresBBDD(parametrosBBDD.instancia, parametrosBBDD.numEmpresa, parametrosBBDD.tablaBusqueda, parametrosBBDD.campoBusqueda, true, parametrosBBDD.formulario, parametrosBBDD.TieneCheck, parametrosBBDD.tipo);
        }

        /// <summary>
        /// This overload leaves maxCaracteres at its default. Unlike the others it stores cabecera
        /// without calling ToString, so a null header is accepted.
        /// </summary>
        public ColumnaGridComboBox(string cabecera, string campo, int ancho, Boolean editarTexto, Dictionary<object, string> valores, Boolean visible = true, FormCreateHandler formulario = null)
        {
            this.Cabecera = cabecera;
            this.Campo = campo;
            this.Ancho = ancho;
            this.Visible = visible;
            this.SoloLectura = false;
            this.EditarTexto = editarTexto;
            this.ValoresDic = valores;
            this.formularioEdicion = formulario; //Formulario a usar para ventanas de edicion
        }

        protected override DataGridViewColumn crearColumnaRejilla(Controles.IxraLix.ExtendedDataGridView grid)
        {
            // All four sources are passed, but each constructor assigns only one of them, so the
            // others arrive null. Width is passed as text.
            return AuxGrids.crearColumnaComboBox(grid, Cabecera.ToString(), Campo, Ancho.ToString(), EditarTexto, Valores,ValoresEnum, maxCaracteres, parametrosBBDD, ValoresDic);
        }

        protected override DevExpress.XtraGrid.Columns.GridColumn crearColumnaRejilla(DevExpress.XtraGrid.Views.Grid.GridView grid)
        {
            throw new NotImplementedException();
        }
    }
}
