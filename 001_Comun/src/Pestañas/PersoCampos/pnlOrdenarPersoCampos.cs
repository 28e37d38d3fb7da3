using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using DevExpress.Utils;
using Comun.Properties;
using System.Drawing;
using Controles.IxraLix;

namespace Comun.Pestañas.PersoCampos
{
    public partial class pnlOrdenarPersoCampos : UserControl
    {

        #region Variables Globales
        private int maxColumnas;
        private string[] titulosColumnas;
        private FlowLayoutPanel[] panelesColumna;
        private Dictionary<int, Celda> celdasDiseno;

        private Label etiqSeleccionada = null;
        private Dictionary<int, List<Label>> dicPaneles = null;
        private static Font FUENTE_TITULO = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        /// <summary>
        /// Same family and size as the title font, without bold.
        /// </summary>
        private static Font FUENTE_CAMPO = new System.Drawing.Font(FUENTE_TITULO, System.Drawing.FontStyle.Regular);
        #endregion

        #region Constructores
        public pnlOrdenarPersoCampos()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos
        //se usará en la pantalla del persoForm
        public void CargarDisenoPerfil(int maxColumnas, string[] titulosColumnas, List<campoPerfil> campos)
        {
            Dictionary<int, Celda> lista = new Dictionary<int, Celda>();

            //creo las celdas de diseño a partir de los datos de la lista
            foreach (campoPerfil campo in campos)
            {
                //no muestro si no tiene marcado el checkbox
                if ((campo.visualizar ?? 0) == 0) continue;

                Celda celda = new Celda();
                celda.id = campo.id;
                celda.etiqueta = campo.etiqueta;
                celda.fila = campo.fila;
                celda.columna = campo.columna;
                // A duplicate id throws from Dictionary.Add.
                lista.Add(campo.id, celda);
            }

            // Cells whose id was already loaded keep their previous position, so reloading keeps
            // the arrangement of fields that are still visible. ReiniciarEstructura then also
            // copies the old labels' on-screen order into these new cells by id.
            if (celdasDiseno != null)
            {
                foreach (int id in celdasDiseno.Keys)
                {
                    if (lista.ContainsKey(id))
                    {
                        lista[id].columna = celdasDiseno[id].columna;
                        lista[id].fila = celdasDiseno[id].fila;
                    }
                }
            }

            //inicializo las celdas de diseño
            this.celdasDiseno = lista;
            this.CargarDisenoCampos(maxColumnas, titulosColumnas);
        }

        //se usará en el formulario de la persona
        public void CargarDisenoPerso(int maxColumnas, string[] titulosColumnas, List<persoCampos> campos)
        {
            // Unlike CargarDisenoPerfil, earlier positions are not carried over; every load starts
            // from the records.
            this.celdasDiseno = new Dictionary<int, Celda>();
            //creo las celdas de diseño a partir de los datos de la lista
            foreach (persoCampos campo in campos)
            {
                //no muestro si no tiene marcado el checkbox
                if ((campo.visualizar ?? 0) == 0) continue;

                Celda celda = new Celda();
                celda.id = campo.id;
                celda.etiqueta = campo.etiqueta;
                // For person records the row is taken from orden.
                celda.fila = campo.orden;
                celda.columna = campo.columna;
                this.celdasDiseno.Add(campo.id, celda);
            }
            this.CargarDisenoCampos(maxColumnas, titulosColumnas);
        }

        /// <summary>
        /// guarda en la lista de campos de perfil los valores de fila/columna de cada campo
        /// </summary>
        /// <param name="campos"></param>
        public void ActualizarPosicionesCampos(List<campoPerfil> campos)
        {
            RefrescarCamposPerfil(campos);
        }

        //método que se usará en el formulario de la persona
        //para guardar los valores de orden y columna en la variable temporal/sql
        public void ActualizarPosicionCampo(persoCampos campo)
        {
            if (celdasDiseno == null) return;

            // Every call copies the on-screen order into celdasDiseno so the current layout is used.
            //guardo el estado actual del diseño del persoForm
            GuardarEstadoDiseno();

            //inicializo al origen del estado guardado si están las celdas
            if (celdasDiseno != null && celdasDiseno.ContainsKey(campo.id))
            {
                campo.orden = celdasDiseno[campo.id].fila;
                campo.columna = celdasDiseno[campo.id].columna;
            }
        }

        public void CargarDisenoCampos(int maxColumnas, string[] titulosColumnas)
        {
            //guardo en las variables globales
            this.maxColumnas = maxColumnas;
            this.titulosColumnas = titulosColumnas;
            //cargo la estructura del diseño columna
            this.CargarEstructuraDiseno();
        }

        //método que creará la etiqueta con la celda recibida y la colocará
        //en la columna y fila correspondiente
        private Label CrearPanelCampo(Celda campo)
        {
            //creo la etiqueta
            System.Windows.Forms.Label panelCampo = new System.Windows.Forms.Label();
            panelCampo.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            panelCampo.Font = FUENTE_CAMPO;
            panelCampo.Location = new System.Drawing.Point(5, 6);
            panelCampo.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            panelCampo.Name = "etiqu" + campo.id;
            panelCampo.Size = new System.Drawing.Size(196, 45);
            panelCampo.TabIndex = 0;
            // Tag holds the Celda; selection, moving and saving all read the field through it.
            panelCampo.Tag = campo;
            panelCampo.Text = campo.etiqueta;
            panelCampo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            panelCampo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelCampo.Click += EtiquetaSeleccionada;

            this.AsignarControlAColumna(campo, panelCampo);

            return panelCampo;
        }

        private void AsignarControlAColumna(Celda campo, Label etiqueta)
        {
            //obtengo la columna a la que deberá pertenecer
            int columna = this.ObtenerColumnaDeCampo(campo);
            //obtengo el panel al que le debería añadir el componente
            FlowLayoutPanel panelCol = this.panelesColumna[columna];
            //el componente lo añado al final del panel de la columna
            panelCol.Controls.Add(etiqueta);
            //añado el panel amb los paneles del diseño
            if (!dicPaneles.ContainsKey(columna)) dicPaneles.Add(columna, new List<Label>());
            //actualizo el orden en el que se ha ido añadiendo
            campo.columna = columna;
            // The row becomes the append position within the column; cells are created in
            // ascending loaded fila, so that order is kept.
            campo.fila = dicPaneles[columna].Count;
            dicPaneles[columna].Add(etiqueta);
        }

        //método que recibe un objeto campo y devuelve la columna en que debería estar colocado
        private int ObtenerColumnaDeCampo(Celda campo)
        {
            int columna = campo.columna;
            // A column outside 0..panelesColumna.Length-1 falls back to the first column; with 3
            // columns, a stored columna of 5 or -1 becomes 0.
            if (columna < 0 || columna >= panelesColumna.Length) columna = 0;
            return columna;
        }

        private void ReiniciarEstructura()
        {
            // Guardo el estado antes de remover
            this.GuardarEstadoDiseno();

            flowGeneral.Controls.Clear();
            // titulosColumnas must have at least maxColumnas entries or the title lookup below
            // throws.
            panelesColumna = new FlowLayoutPanel[this.maxColumnas];
            for (int col = 0; col < maxColumnas; col++)
            {
                //creo el panel de la columna
                FlowLayoutPanel panel = PersoConfiguracion.CrearFlowLayoutColumna(col, true, this.titulosColumnas[col], 210);
                //añadirlo al panel general del diseño
                flowGeneral.Controls.Add(panel);
                //añadirlo en el array de paneles de las columnas
                panelesColumna[col] = panel;
            }
        }

        /// <summary>
        /// método que recorrerá los labels incluidos en el diseño para guardar el orden en que están en sus objetos
        /// </summary>
        private void GuardarEstadoDiseno()
        {
            // Before the first load there are no labels, so there is nothing to save.
            if (dicPaneles == null) return;

            foreach (int col in dicPaneles.Keys)
            {
                for (int fil = 0; fil < dicPaneles[col].Count; fil++)
                {
                    //obtengo el objeto lebel
                    Label label = dicPaneles[col][fil];
                    //obtengo el campo que está en la celda del control sleccionado
                    Celda campo = (Celda)label.Tag;
                    //actualizo la posición del campo en base al control seleccionado
                    if (celdasDiseno.ContainsKey(campo.id))
                    {
                        celdasDiseno[campo.id].fila = fil;
                        celdasDiseno[campo.id].columna = col;
                    }
                }
            }
        }
        private void RefrescarCamposPerfil(List<campoPerfil> camposPerfil)
        {
            if (celdasDiseno == null) return;
            // The layout is saved first so the fields receive the positions currently shown.
            GuardarEstadoDiseno();
            //recorro los campos del perfil para ir actualizando su posición
            foreach (campoPerfil campo in camposPerfil)
            {
                //solo guardo si existe la celda de diseno asociada al campo
                if (celdasDiseno.ContainsKey(campo.id))
                {
                    campo.fila = celdasDiseno[campo.id].fila;
                    campo.columna = celdasDiseno[campo.id].columna;
                }
            }
        }

        private void CargarEstructuraDiseno()
        {
            //crear las columnas con el título correspondiente
            ReiniciarEstructura();

            // Every column gets an empty list so the move methods can index dicPaneles[columna]
            // without checking.
            dicPaneles = dicPaneles ?? new Dictionary<int, List<Label>>();
            dicPaneles.Clear();
            for (int i = 0; i < this.maxColumnas; i++) dicPaneles.Add(i, new List<Label>());

            //recorro los campos del diseño para crearlo
            foreach (Celda celda in this.celdasDiseno.Values.OrderBy(c => c.fila).ToList()) CrearPanelCampo(celda);
        }

        /// <summary>
        /// Selecciona el control recibido
        /// </summary>
        /// <param name="label"></param>
        private void CambiarEtiquetaSeleccionada(Label label)
        {
            // Only one label is highlighted at a time; the previous one goes back to white.
            if (etiqSeleccionada != null) etiqSeleccionada.BackColor = Color.White;

            etiqSeleccionada = label;
            etiqSeleccionada.BackColor = AuxMNStyle.verde;
        }

        /// <summary>
        /// método que cambiará la posición horizontal de la etiqueta seleccionada del Layout de diseño
        /// </summary>
        /// <param name="incX">parámetro con el valor de movimiento <br />1 = Derecha<br/>-1 = Izquierda</param>
        private void MovimientoHorizontal(int incX)
        {
            if (etiqSeleccionada == null) return;

            //obtengo la celda del control seleccionado
            Celda campo = etiqSeleccionada.Tag as Celda;

            //obtener la nueva columna en la que se encontraría la etiqueta seleccionado
            int nuevaColumna = campo.columna + incX;

            //comprobar que se encuentre entre los valores permitidos, que serán >= 0 y <= Columnas posibles
            if (nuevaColumna < 0 || nuevaColumna >= maxColumnas) return;

            //borrar la etiqueta de la posición anterior
            panelesColumna[campo.columna].Controls.Remove(etiqSeleccionada);
            // The same label is removed from both the panel and dicPaneles and appended to the end
            // of both in the target column, so list order keeps matching what is shown.
            dicPaneles[campo.columna].Remove(etiqSeleccionada);

            //actualizar la columna en el control seleccionado
            campo.columna = nuevaColumna;
            //mostrar la etiqueta en el nuevo control
            panelesColumna[campo.columna].Controls.Add(etiqSeleccionada);
            dicPaneles[campo.columna].Add(etiqSeleccionada);
        }

        /// <summary>
        /// método que cambiará la posición vertical de la etiqueta seleccionada del Layout de diseño
        /// Para realizarlo se utilizará el diccionario de etiquetas préviamente añadidas.
        /// </summary>
        /// <param name="incY">parámetro con el valor de movimiento <br />1 = Hacia Abajo<br/>-1 = Hacia Arriba</param>
        private void MovimientoVertical(int incY)
        {
            if (etiqSeleccionada == null) return;

            //obtengo la celda del control seleccionado
            Celda campo = etiqSeleccionada.Tag as Celda;
            //obtener los paneles incluidos en el panel de la columna
            List<Label> paneles = dicPaneles[campo.columna];

            //obtengo la fila a la que pertenece el control
            int fila = -1;
            // The current row is found by reference in the list rather than read from campo.fila,
            // because moves do not keep fila up to date.
            for (int i = 0; i < paneles.Count; i++)
            {
                if (paneles[i] == etiqSeleccionada)
                {
                    fila = i;
                    break;
                }
            }
            if (fila < 0) return;

            //obtengo la nueva fila en la que debería quedar
            int nuevaFila = fila + incY;
            // Moves past the first or last row of the column are ignored; there is no wrap-around.
            if (nuevaFila < 0 || nuevaFila >= paneles.Count) return;

            //Una vez obtenida la fila a la que se debe mover, se realizará un intercambio con la etiqueta
            //ya existente de esa fila.
            this.IntercambiarEtiquetas(paneles, nuevaFila);
        }

        //método que se encargará de realizar el intercambio de etiquetas del panel
        private void IntercambiarEtiquetas(List<Label> paneles, int nuevaFila)
        {
            //creo las 2 variables para realizar el intercambio entre paneles
            Label etiq2 = paneles[nuevaFila];
            // Only Text and Tag are swapped, not the Label controls, so Controls and dicPaneles
            // keep their order and the Celda objects trade places between labels. Celda.fila is
            // not touched here; GuardarEstadoDiseno later derives it from the list index.
            string txtAux = etiqSeleccionada.Text;
            object objetoAux = etiqSeleccionada.Tag;

            //realizo el intercambio entre paneles
            etiqSeleccionada.Text = etiq2.Text;
            etiqSeleccionada.Tag = etiq2.Tag;
            etiq2.Text = txtAux;
            etiq2.Tag = objetoAux;

            // Selection moves to the other label so the highlight follows the field; moving up
            // from row 2 swaps rows 1 and 2 and leaves row 1 selected.
            CambiarEtiquetaSeleccionada(etiq2);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Evento que se activará al hacer click en alguna de las etiquetas añadidas al Layout
        /// se guardará el objeto seleccionado, para poder mover la etiqueta
        /// </summary>
        private void EtiquetaSeleccionada(object sender, EventArgs e)
        {
            Label etiquetaSeleccionada = sender as Label;
            // A sender that is not a Label is ignored.
            if (etiquetaSeleccionada == null) return;

            CambiarEtiquetaSeleccionada(etiquetaSeleccionada);
        }

        //eventos para el movimiento del control(etiqueta seleccionada)
        private void btnSubirCampo_Click(object sender, EventArgs e)
        {
            MovimientoVertical(-1);
        }

        private void btnBajarCampo_Click(object sender, EventArgs e)
        {
            MovimientoVertical(1);
        }

        private void btnDesplazarIzquierda_Click(object sender, EventArgs e)
        {
            MovimientoHorizontal(-1);
        }

        private void btnDesplazarDerecha_Click(object sender, EventArgs e)
        {
            MovimientoHorizontal(1);
        }
        #endregion
        /// <summary>
        /// Position of one field: columna is the column panel index and fila is the row index
        /// within that column.
        /// </summary>
        private class Celda
        {
            public int id;
            public string etiqueta;
            public int fila;
            public int columna;
        }
    }
}
