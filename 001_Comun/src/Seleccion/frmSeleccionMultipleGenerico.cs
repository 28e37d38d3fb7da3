/*
 * Shows a dialog that lists objects in a grid, with one checkbox column to select each object and
 * another to show it in a separate tab, and returns the objects chosen. The constructor stores its
 * inputs, builds the grid columns once, then wraps each object in ObjetoEncapsulado, whose
 * property names match the columns' data fields. Initial checkbox states come from lists of
 * positions in the elementos list. Pressing Aceptar reads the wrapped list back from the grid,
 * fills both result properties and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades.KeyManager;

namespace Comun.Seleccion
{
    public partial class frmSeleccionMultipleGenerico<T> : MNAdjustableForm
    {
        /// <summary>
        /// Set by CrearRejillaFases so that the columns are added only once.
        /// </summary>
        private bool rejillaInicializada;
        private string tituloVentana;
		private List<int> elementosSeleccionados;
		/// <summary>
		/// Positions in elementos, not ids, whose second checkbox starts checked.
		/// </summary>
		private List<int> elementosConPestañaPropia;
		private List<T> elementos;

        public List<T> ElementosSeleccionados
        {
            get;
            private set;
        }

        /// <summary>
        /// Only objects that are also selected; a ticked tab box on an unselected row is ignored.
        /// </summary>
        public List<T> ElementosSeleccionadosConPestañaPropia
        {
            get;
            private set;
        }


        public frmSeleccionMultipleGenerico(string tituloVentana, List<T> elementos,
            List<int> elementosSeleccionados, List<int> elementosConPestañaPropia, string campoNombreObjeto)
        {
            this.tituloVentana = tituloVentana;
            this.elementos = elementos;

            this.elementosSeleccionados = elementosSeleccionados;
            this.elementosConPestañaPropia = elementosConPestañaPropia;

            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            InitializeComponent();
            // The columns must exist before cargarDatos assigns the DataSource, because they bind
            // to the wrapper properties by these field names.
            CrearRejillaFases();
            cargarDatos(elementos, elementosSeleccionados, elementosConPestañaPropia, campoNombreObjeto);
        }
        
        private void CrearRejillaFases()
        {
            if (rejillaInicializada) return;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridCheckBox("Seleccionado", "Seleccionado", 60, true, true, true, true, false, false, false));
            columnas.Add(new ColumnaGridTexto("Id", "IdObjeto", 50, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "NombreObjeto", 150));
            columnas.Add(new ColumnaGridCheckBox("Mostrar en pestaña independiente", "EnPestañaIndep", 60, true, true, true, true, false, false, false));
            garraNix1.añadirColumnas(columnas);
            garraNix1.NombreColumnaPrincipal = "NombreObjeto";
            garraNix1.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }

        private void cargarDatos(List<T> elementos, List<int> elementosSeleccionados, List<int> elementosConPestañaPropia, string campoNombreObjeto)
        {
            // Each object's flags are looked up by IndexOf, so an object listed twice takes both
            // flags from its first position. For example, elementosSeleccionados [0, 2] checks the
            // first and third rows.
            garraNix1.DataSource = elementos.ConvertAll(x => new ObjetoEncapsulado<T>(x, elementosSeleccionados.Contains(elementos.IndexOf(x)), elementosConPestañaPropia.Contains(elementos.IndexOf(x)),campoNombreObjeto));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<ObjetoEncapsulado<T>> temp = (List<ObjetoEncapsulado<T>>)garraNix1.DataSource;
            // Both properties stay null unless this handler runs, so callers should read them only
            // after DialogResult.OK.
            this.ElementosSeleccionados = temp.Where(x => x.Seleccionado).ToList().ConvertAll(y => y.ObtenerObjeto());
            this.ElementosSeleccionadosConPestañaPropia = temp.Where(x => x.Seleccionado && x.EnPestañaIndep).ToList().ConvertAll(y => y.ObtenerObjeto());
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void frmSeleccionUsuarios_Load(object sender, EventArgs e)
        {
            this.Text = tituloVentana;
        }
    }

    public class ObjetoEncapsulado<T>
    {
        public bool Seleccionado { get; set; }
        public Key IdObjeto { get; private set; }
        public string NombreObjeto { get; private set; }
        public bool EnPestañaIndep { get; set; }

        private T objeto;
        /// <summary>
        /// Builds a grid row from an object: an id key, a display name, and the two checkbox
        /// states.
        /// </summary>
        public ObjetoEncapsulado(T objeto, bool seleccionado, bool enPestañaIndep, string campoNombreObjeto)
        {
            EnPestañaIndep = enPestañaIndep;
            Seleccionado = seleccionado;
            this.objeto = objeto;
            // If building a typed key throws, a key made from the object's ToString text and the
            // object itself is used.
            try
            {
                IdObjeto = new Key<T>(objeto);
            }
            catch (Exception)
            {
                IdObjeto = new Key(new string[] { objeto.ToString() }, new object[] { objeto });
            }
            // For a null object, NombreObjeto stays null.
            if (objeto != null)
            {
                // Only a public instance field with this exact name is found, not a property; when
                // none matches, ToString is used.
                var campo = objeto.GetType().GetField(campoNombreObjeto);
                if (campo != null)
                {
                    NombreObjeto = campo.GetValue(objeto).ToString();
                }else
                    NombreObjeto = objeto.ToString();
            }
        }
        
        public T ObtenerObjeto()
        {
            return this.objeto;
        }
    }
}
