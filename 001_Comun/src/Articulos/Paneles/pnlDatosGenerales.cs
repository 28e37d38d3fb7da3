using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Comun.Articulos.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGenerales : UserControl
    {
        private Dictionary<VisualizacionArticulo.CamposArticulo, MNCampo> controles = new Dictionary<VisualizacionArticulo.CamposArticulo, MNCampo>();

        private ContextoUsu contextoUsu;
        private bool esAlta;
        // Usado cuando se crea nuevo articulo desde escaner de código de barras.
        private string codigoBarrasAlta;
        private articulos articulo;
        private Dictionary<int, DataTable> cacheSubFamilias;
        private CalculadorPrecio calculoPrecio;
        public Dictionary<VisualizacionArticulo.CamposArticulo, CampoFicha> datosGenerales { get; set; }

        public delegate void ComboFichaHandler(MNCampo campo, object param);

        public string NomArticulo
        {
            get
            {
                Control campo = ObtenerCampo(VisualizacionArticulo.CamposArticulo.descripcion);
                return campo?.Text;
            }
        }

        public decimal? PorIva
        {
            set
            {
                MNCampo campo = ObtenerCampo(VisualizacionArticulo.CamposArticulo.iva);
                if (campo != null) campo.Valor = value;
                // A null rate is passed to the calculator as 0 while the field keeps null.
                // CargarDatos must run first, because calculoPrecio is created there.
                calculoPrecio.PorIva = value ?? 0;
            }
        }


        public pnlDatosGenerales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before CargarDatos. contextoUsu is needed to load the configuration, and esAlta
        /// and the barcode decide how the fields are created.
        /// </summary>
        public void Inicializar(ContextoUsu contextoUsu, bool esAlta = true, string codigoBarras = null)
        {
            this.contextoUsu = contextoUsu;
            this.esAlta = esAlta;
            this.codigoBarrasAlta = codigoBarras;

            OpcionesVisualizacion();
        }

        public void CargarDatos(articulos articulo, bool mantenerDatos = true)
        {
            this.articulo = articulo;
            // A new calculator for each load. Removing before adding keeps exactly one
            // PrecioRecalculado subscription on it.
            calculoPrecio = new CalculadorPrecio(articulo);
            calculoPrecio.PrecioRecalculado -= PrecioRecalculado;
            calculoPrecio.PrecioRecalculado += PrecioRecalculado;

            // Guardo valores antes de recargar interfaz
            Dictionary<string, object> valores = new Dictionary<string, object>();
            // The snapshot must be taken before RecargarInterfaz clears the panel. Keys are the
            // enum names, which are unique, so Add cannot hit a duplicate.
            foreach (Control control in pnlFilasDatos.Controls)
            {
                if (control is MNCampo)
                {
                    MNCampo campo = (MNCampo)control;
                    valores.Add(campo.Name, campo.Valor);
                }
            }

            RecargarInterfaz();

            //Creo lista con campos que se calculan a posteriori y no se leen directamente de las propiedades del artículo
            List<VisualizacionArticulo.CamposArticulo> listaCamposCalculados = new List<VisualizacionArticulo.CamposArticulo>() { VisualizacionArticulo.CamposArticulo.nomfamilia, VisualizacionArticulo.CamposArticulo.nomsubfamilia, VisualizacionArticulo.CamposArticulo.nombreproveedor };

            // Charlo las propiedades del artículo a los controles
            foreach (VisualizacionArticulo.CamposArticulo cod in datosGenerales.Keys)
            {
                MNCampo campo = ObtenerCampo(cod);
                if (campo == null) continue;

                CampoFicha configFicha = datosGenerales[cod];
                if (!configFicha.visible) continue;

                object param = null;
                bool esCalculado = listaCamposCalculados.Contains(cod);
                if (!esCalculado)
                {
                    //Obtengo el valor del artículo asociado a este campo. Como uso los nombres de las columnas de la tabla
                    //en las propiedades del artículo (y en los populateCampoFicha, me vale con hacer un getProperty)
                    var prop = articulo.GetType().GetProperty(cod.ToString());
                    if (prop != null)
                    {
                        param = prop.GetValue(articulo, null);
                    }
                }

                // Si tienen delegado personalizado, uso este, si no rellenamos de forma default
                ComboFichaHandler del = (ComboFichaHandler)campo.Tag;
                // A handler stored in Tag takes precedence. Family and subfamily have one, so
                // CargarCamposCalculados is reached only for nombreproveedor.
                if (del != null) del(campo, param);
                else if (esCalculado) CargarCamposCalculados(cod, articulo);
                else campo.Valor = param;

                // Recupero los valores antiguos de la interfaz (por si había modificado cosas y recargualos)
                if (valores.ContainsKey(campo.Name) && mantenerDatos) campo.Valor = valores[campo.Name];

                // Si es un nuevo artículo y vengo de escaneo de código de barras, añado al campo el código
                if (cod == VisualizacionArticulo.CamposArticulo.codigobarras && esAlta && codigoBarrasAlta != null) campo.Valor = codigoBarrasAlta;
            }

            pnlImagen.Inicializar(contextoUsu, articulo.id);
            pnlImagen.CargarFotoArticulo(false);

            // Runs last because it measures the final fields and the image panel.
            RedimensionarParent();
        }

        public string ValorCampoFicha(VisualizacionArticulo.CamposArticulo campo)
        {
            if (!controles.ContainsKey(campo)) return null;
            // Null only for an unknown code. A field whose value is null returns an empty string
            // because of the concatenation.
            return controles[campo].Valor + "";
        }

        public void RecargarCombos()
        {
            // NO ES NECESARIO. Si se añade un código de subfamilia en el mantenimiento de familias se actualizan los combos automáticamente.
        }

        /// <summary>
        /// Only visible fields with a control are written. Hidden fields leave the article's
        /// current values untouched.
        /// </summary>
        public void GuardarDatos(articulos articulo)
        {

            // Charlo los valores de los controles a las propiedades del artículo
            foreach (VisualizacionArticulo.CamposArticulo cod in datosGenerales.Keys)
            {
                //No guardo este campo en el artículo
                if (cod == VisualizacionArticulo.CamposArticulo.nombreproveedor) continue;

                MNCampo campo = ObtenerCampo(cod);
                if (campo == null) continue;

                CampoFicha configFicha = datosGenerales[cod];
                if (!configFicha.visible) continue;

                // Compares against the display strings set in InicializarCombos. Any other text
                // maps to 0.
                if (cod == VisualizacionArticulo.CamposArticulo.descatalogado) articulo.descatalogado = Convert.ToString(campo.Valor) == "Descatalogado" ? (short)1 : (short)0;
                else if (cod == VisualizacionArticulo.CamposArticulo.tipomargen) articulo.tipomargen = Convert.ToString(campo.Valor) == "Indirecto" ? 1 : 0;
                //Las familias no corresponden ni con el índice de la lista (porque en nuevos artículos la lista es vacía) ni con el códigoarticulo, por eso
                //hay que obtener el índice mediante SelectedValue
                else if (cod == VisualizacionArticulo.CamposArticulo.nomfamilia) articulo.idfamilia = (int?)campo.CampoCombo.SelectedValue;
                else if (cod == VisualizacionArticulo.CamposArticulo.nomsubfamilia) articulo.idsubfamilia = (int?)campo.CampoCombo.SelectedValue;
                else
                {
                    //Indicco con PropertyInfo la propiedad del Artículo con el mismo nombre que el Nombre de columna de la tabla SQL
                    PropertyInfo pi = articulo.GetType().GetProperty(cod.ToString());
                    if (pi != null)
                    {
                        // Me fijo si el tipo con el que opera el campo con SQL es nullable o no.
                        Type t = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;

                        // Casos principales:
                        /* campo.Valor es null                          ==>>    article1.campo = campo.Valor;
                        * campo.Valor es de la clase del tipo           ==>>    article1.campo = campo.Valor;
                        * campo.Valor es string y tipo es numérico     ==>>    article1.campo = string.IsNullOrEmpty(campo.Valor)? null : Convert.ChangeType(campo.Valor, t);
                        * campo.Valor es numérico y tipo es string     ==>>    article1.campo = campo.Valor == null ? null : campo.Valor + ""; 
                        */

                        object paramNoNullable = campo.Valor;
                        object valorAsignar = null;
                        if (paramNoNullable is string)
                            valorAsignar = string.IsNullOrEmpty((string)paramNoNullable) ? null : Convert.ChangeType(paramNoNullable, t);
                        else
                            valorAsignar = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, t);


                        // El método SetValue es el análogo a la asignación directa de un valor en una propiedad
                        // conocida como "articulo1.campo = valor;"
                        pi.SetValue(articulo, valorAsignar, null);
                    }
                }
            }

            // Asigno precios calculados
            articulo.preciocoste = calculoPrecio.PrecioCoste;
            articulo.preciovenSI = calculoPrecio.PrecioSI;
            articulo.preciovenI = calculoPrecio.PrecioIva;
            // The article stores the margin as double, while the calculator works in decimal.
            articulo.pormargen = (double)calculoPrecio.PorMargen;

            //Si es un nuevo artículo y vengo de escaneo de código de barras, guardo el código en el artículo
            if (esAlta && codigoBarrasAlta != null) articulo.codigobarras = codigoBarrasAlta;
        }

        private void OpcionesVisualizacion()
        {
            pnlContenedorImagen.Visible = true;
            //Si no se muestra la imagen de articulos, añado padding izquierdo a la etiqueta "Articulo".
            //Por lo demas queda alineado a la izquierda gracias al dock = left en la etiqueta, 
            //pero si incluyo este padding el texto comienza a 16 y coincide con el borde de la ficha de articulo
            if (!pnlContenedorImagen.Visible) lblArticulo.Padding = new Padding(7, 0, 0, 0);
        }

        private void RecargarInterfaz()
        {
            // Añado este evento en recarga porque se creo un bug cuando pasaba X veces por el mismo sitio.
            pnlFilasDatos.Resize -= pnlFilasDatos_Resize;
            pnlFilasDatos.Resize += pnlFilasDatos_Resize;
            pnlFilasDatos.Controls.Clear();

            // Configuration is read again on every reload, so changes to visibility, labels or
            // proportions take effect.
            datosGenerales = Modelo.Configuracion.VisualizacionArticulo.CargarConfiguracion(contextoUsu);
            CrearCamposDatosGenerales();
        }

        private void CrearCamposDatosGenerales()
        {
            foreach (VisualizacionArticulo.CamposArticulo campoCod in datosGenerales.Keys)
            {
                CampoFicha campoConfig = datosGenerales[campoCod];
                string name = campoCod.ToString();
                if (controles.ContainsKey(campoCod) && this.Controls.ContainsKey(name))
                {
                    //Ocultar controles que no sean visibles pero sin eliminarlos de la lista de controles para poder obtener sus valores
                    if (campoConfig.visible) controles[campoCod].SendToBack();
                    else controles[campoCod].Visible = false;
                    continue;
                }

                MNCampo c = new MNCampo(campoConfig.etiqueta,
                                        campoConfig.tipo,
                                        ObtenerConfiguracion.OcultarBordesFicha
                                        );
                c.Width = CalcularTamanoCampo(campoConfig.proporcion);
                c.Name = name;
                // Hidden fields are still created and registered so their values stay readable.
                c.Visible = campoConfig.visible;

                controles[campoCod] = c;

                SetPropiedadesControl(campoCod, c);
                pnlFilasDatos.Controls.Add(c);
                // Keeps each new field last in the collection, so the flow follows the order of
                // datosGenerales keys.
                c.SendToBack();
            }


            pnlContenedorImagen.Visible = true;
        }

        /// <summary>
        /// Four unit columns share the width minus 70, with 8 px between units. For a width of 870
        /// each unit is (870-70)/4 = 200. Proporcion 2 gives 408 and proporcion 4 gives 824.
        /// Integer division truncates.
        /// </summary>
        private int CalcularTamanoCampo(int proporcion)
        {
            // Calculo la proporción de 1, y luego la escalo
            int longCampo1 = (pnlFilasDatos.Width - 70) / 4;
            return (longCampo1 * proporcion) + ((proporcion - 1) * 8);
        }

        /// <summary>
        /// Modifica las propiedades y eventos de un control según el nombre.
        /// </summary>
        /// <param name="nombre"></param>
        /// <param name="campo"></param>
        private void SetPropiedadesControl(VisualizacionArticulo.CamposArticulo nombre, MNCampo campo)
        {
            switch (nombre)
            {
                case VisualizacionArticulo.CamposArticulo.referencia:
                    campo.MaxLength = 50;
                    break;
                case VisualizacionArticulo.CamposArticulo.descripcion:
                    campo.MaxLength = 255;
                    break;
                case VisualizacionArticulo.CamposArticulo.nomfamilia:
                case VisualizacionArticulo.CamposArticulo.nomsubfamilia:
                case VisualizacionArticulo.CamposArticulo.descatalogado:
                    campo.MaxLength = nombre == VisualizacionArticulo.CamposArticulo.nomsubfamilia ? 150 : 50;
                    // CargarDatos casts Tag to ComboFichaHandler, so Tag must hold that delegate
                    // or null.
                    campo.Tag = new ComboFichaHandler(InicializarCombos);
                    break;
                case VisualizacionArticulo.CamposArticulo.codigobarras:
                    //Si es un nuevo artículo y vengo de escaneo de código de barras, impido modificar el campo
                    //para evitar problemas con el código (letras, etc)
                    if (esAlta && codigoBarrasAlta != null)
                    {
                        campo.SoloLectura = true;
                        campo.TabStop = false;
                    }
                    break;
                case VisualizacionArticulo.CamposArticulo.nombreproveedor:
                case VisualizacionArticulo.CamposArticulo.iva:
                    campo.SoloLectura = true;
                    campo.TabStop = false;
                    break;
                case VisualizacionArticulo.CamposArticulo.preciocoste:
                case VisualizacionArticulo.CamposArticulo.preciovenSI:
                case VisualizacionArticulo.CamposArticulo.preciovenI:
                    campo.CampoTexto.Properties.Mask.EditMask = "n2";
                    campo.CampoTexto.Properties.Mask.UseMaskAsDisplayFormat = true;
                    campo.CampoTexto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    // Leaving a price field pushes its value to the calculator, which raises
                    // PrecioRecalculado to refresh the other price fields.
                    if (nombre == VisualizacionArticulo.CamposArticulo.preciocoste) campo.CampoTexto.Leave += mnPrecioCoste_Leave;
                    else if (nombre == VisualizacionArticulo.CamposArticulo.preciovenSI) campo.CampoTexto.Leave += mnPrecioSI_Leave;
                    else if (nombre == VisualizacionArticulo.CamposArticulo.preciovenI) campo.CampoTexto.Leave += mnPrecioIva_Leave;
                    break;
                case VisualizacionArticulo.CamposArticulo.tipomargen:
                    campo.Tag = new ComboFichaHandler(InicializarCombos);
                    break;
                case VisualizacionArticulo.CamposArticulo.pormargen:
                    campo.CampoNumeroNoEntero.Leave += mnPorMargen_Leave;
                    break;
            }
        }

        /// <summary>
        /// Retorna un determinado campo en los datos generales segun el código de 
        /// los datos
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private MNCampo ObtenerCampo(VisualizacionArticulo.CamposArticulo campo)
        {
            return controles.ContainsKey(campo) ? controles[campo] : null;
        }


        private void InicializarCombos(MNCampo campo, object param)
        {
            MNComboBox c = campo.CampoCombo;
            c.SetAsDropDownListWithWhiteBackGround(10.5f);

            // Works only because each field's Name is set to its enum member name in
            // CrearCamposDatosGenerales.
            VisualizacionArticulo.CamposArticulo nombre = (VisualizacionArticulo.CamposArticulo)Enum.Parse(typeof(VisualizacionArticulo.CamposArticulo), campo.Name);
            switch (nombre)
            {
                case VisualizacionArticulo.CamposArticulo.nomfamilia:
                    DataTable dt = ServicioArticulos.ObtenerFamiliasArticulos(contextoUsu);
                    c.AsignarDataSource(dt, "id", "nombre");

                    // Subscribed before SelectedValue is set, so a changed selection loads the
                    // subfamily list through CambiarFamilia. A missing family becomes -1.
                    c.SelectedIndexChanged += CambiarFamilia;
                    c.OnAnhadirElementoCombo += EditarFamilias;
                    c.SelectedValue = articulo.idfamilia ?? -1;
                    campo.crearContextMenu("Modificar Selección", EditarFamilias);
                    break;
                case VisualizacionArticulo.CamposArticulo.nomsubfamilia:
                    //Leemos en CargarValoresSubfamilia
                    MNCampo campoFamilia = ObtenerCampo(VisualizacionArticulo.CamposArticulo.nomfamilia);
                    if (campoFamilia != null) CargarValoresSubfamilia(campoFamilia, campo);
                    c.SelectedValue = articulo.idsubfamilia ?? -1;
                    c.OnAnhadirElementoCombo += EditarSubfamilias;
                    campo.crearContextMenu("Modificar Selección", EditarSubfamilias);
                    break;
                case VisualizacionArticulo.CamposArticulo.descatalogado:
                    List<String> descatalogado = new List<string>() { "Activo", "Descatalogado" };
                    c.AsignarDataSource(descatalogado);
                    c.SelectedIndex = (articulo.descatalogado ?? 0) > 0 ? 1 : 0;
                    break;
                case VisualizacionArticulo.CamposArticulo.tipomargen:
                    c.AsignarDataSource(new List<string>() { "Directo", "Indirecto" });
                    c.SelectedIndex = (articulo.tipomargen ?? 0) > 0 ? 1 : 0;
                    // Removing before adding keeps a single handler if the combo is initialised
                    // again.
                    c.SelectedIndexChanged -= mnTipoMargen_SelectedIndexChanged;
                    c.SelectedIndexChanged += mnTipoMargen_SelectedIndexChanged;
                    break;
            }
        }

        private void CargarCamposCalculados(VisualizacionArticulo.CamposArticulo nombre, articulos articulo)
        {
            MNCampo campo = ObtenerCampo(nombre);
            if (campo == null) return;
            switch (nombre)
            {
                case VisualizacionArticulo.CamposArticulo.nombreproveedor:
                    string nombreProveedor = null;
                    if (articulo.codprove.HasValue)
                    {
                        // Requires contextoUsu to be a ContextoCom, otherwise the cast throws.
                        // Without codprove the field is left empty.
                        var valorParaNombre = ServicioClientes.ObtenerCampoCliente(((ContextoCom)contextoUsu).instancia, contextoUsu.numEmpresa, articulo.codprove.Value, "snombrecli");
                        nombreProveedor = Convert.ToString(valorParaNombre);
                    }
                    campo.Valor = nombreProveedor; ;
                    break;
                default:
                    return;
            }
        }

        public delegate void ParentResizingHandler(object sender);
        public ParentResizingHandler ParentResizing;

        private void RedimensionarParent()
        {
            //Calculo la posición inferior relativa de todos los controles
            int posBorde = pnlFilasDatos.Controls.OfType<Control>().Max(control => (control.Location.Y + control.Height));

            //Tomo la posición inferior máxima entre ese borde y el picturebox de imagen de artículo
            posBorde = Math.Max(posBorde, pnlImagen.Location.Y + pnlImagen.Height);

            //Establezco el mínimo del tamaño del panel contenedor de datos generales acorde ambos elementos
            //y la altura del panel de cabecera
            MinimumSize = new Size(MinimumSize.Width, posBorde + pnlCabecera.Height + 20);

            //Si alguien se está suscribiendo a este evento, rebotamos hacia arriba llamada al delegado,
            ParentResizing?.Invoke(this);
        }

        /// <summary>
        /// Carga los códigos de subfamilias que corresponden a la familia seleccionada
        /// y los inserta por orden en el combobox indicado
        /// </summary>
        /// <param name="familia"></param>
        /// <param name="subfamilia"></param>
        private void CargarValoresSubfamilia(MNCampo familia, MNCampo subfamilia)
        {
            int nFila = (int)(familia.CampoCombo.SelectedValue ?? -1);
            cacheSubFamilias = cacheSubFamilias ?? new Dictionary<int, DataTable>();
            // One list per family code, kept for the life of the panel. Code -1 (no family) is
            // cached like any other.
            if (!cacheSubFamilias.ContainsKey(nFila)) cacheSubFamilias.Add(nFila, ServicioArticulos.ObtenerSubfamiliasArticulos(contextoUsu, nFila));
            subfamilia.CampoCombo.AsignarDataSource(cacheSubFamilias[nFila], "id", "nombre");
        }

        /// <summary>
        /// Pushes all four calculator values back to the form, skipping fields that have no
        /// control.
        /// </summary>
        private void PrecioRecalculado()
        {
            MNCampo campo = ObtenerCampo(VisualizacionArticulo.CamposArticulo.preciocoste);
            if (campo != null) campo.Valor = calculoPrecio.PrecioCoste;
            campo = ObtenerCampo(VisualizacionArticulo.CamposArticulo.preciovenSI);
            if (campo != null) campo.Valor = calculoPrecio.PrecioSI;
            campo = ObtenerCampo(VisualizacionArticulo.CamposArticulo.preciovenI);
            if (campo != null) campo.Valor = calculoPrecio.PrecioIva;
            campo = ObtenerCampo(VisualizacionArticulo.CamposArticulo.pormargen);
            if (campo != null) campo.Valor = calculoPrecio.PorMargen;

        }

        private void pnlFilasDatos_Resize(object sender, EventArgs e)
        {
            foreach (Control control in pnlFilasDatos.Controls)
            {
                // Every control in pnlFilasDatos must be named after a key of datosGenerales,
                // otherwise Enum.Parse or the dictionary lookup throws.
                control.Width = CalcularTamanoCampo(datosGenerales[(VisualizacionArticulo.CamposArticulo)Enum.Parse(typeof(VisualizacionArticulo.CamposArticulo), control.Name)].proporcion);
                control.Invalidate();
            }
            this.Refresh();
        }

        private void CambiarFamilia(object sender, EventArgs e)
        {
            MNCampo subfamilia = ObtenerCampo(VisualizacionArticulo.CamposArticulo.nomsubfamilia);
            if (subfamilia == null) return;
            MNCampo familia = ObtenerCampo(VisualizacionArticulo.CamposArticulo.nomfamilia);
            if (familia == null) return;
            CargarValoresSubfamilia(familia, subfamilia);
        }

        private void EditarFamilias(object sender, EventArgs e)
        {
            MNCampo familia = ObtenerCampo(VisualizacionArticulo.CamposArticulo.nomfamilia);
            // Taken before the dialog because rebinding the data source replaces the current
            // selection.
            object codFamilia = familia.CampoCombo.SelectedValue;
            using (frmFamiliasArticulo ff = new frmFamiliasArticulo(contextoUsu, null, null))
            {
                ff.ShowDialog();
                if (ff.modificado)
                {
                    // Recargamos el combo y cargamos el recargado
                    DataTable dt = ServicioArticulos.ObtenerFamiliasArticulos(contextoUsu);
                    // Detached while rebinding and restoring the previous family, so this does not
                    // reload the subfamily list and lose its selection.
                    familia.CampoCombo.SelectedIndexChanged -= CambiarFamilia;
                    familia.CampoCombo.AsignarDataSource(dt, "id", "nombre");
                    familia.CampoCombo.SelectedValue = codFamilia;
                    familia.CampoCombo.SelectedIndexChanged += CambiarFamilia;
                }
            }
        }

        private void EditarSubfamilias(object sender, EventArgs e)
        {
            MNCampo familia = ObtenerCampo(VisualizacionArticulo.CamposArticulo.nomfamilia);
            if (familia == null) return;
            int codFamilia = (int?)familia.CampoCombo.SelectedValue ?? -1;
            // Editing subfamilies needs a selected family. A code below 1, including -1 for none,
            // returns without opening the dialog.
            if (codFamilia < 1) return;

            //Guardo valor seleccionado actualmente en subfamilia.
            string nombreFamilia = Convert.ToString(familia.Valor);
            MNCampo subfamilia = ObtenerCampo(VisualizacionArticulo.CamposArticulo.nomsubfamilia);
            object codSubfamilia = subfamilia.CampoCombo.SelectedValue;

            using (frmFamiliasArticulo ff = new frmFamiliasArticulo(contextoUsu, codFamilia, nombreFamilia))
            {
                ff.ShowDialog();
                if (ff.modificado)
                {
                    // Recargamos el combo y cargamos el recargado
                    cacheSubFamilias?.Remove(codFamilia);
                    CargarValoresSubfamilia(familia, subfamilia);

                    //Indicamos de nuevo el valor de subfamilia seleccionado
                    //Si este artículo se creó anteriormente y su subfamilia ya no existe,
                    //el combo seleccionará la primera subfamilia de la lista o dejará vacío si no hay ninguno.
                    if (codSubfamilia != null) subfamilia.CampoCombo.SelectedValue = codSubfamilia;
                }
            }
        }

        private void mnPrecioCoste_Leave(object sender, EventArgs e)
        {
            MNTextEdit campo = (MNTextEdit)sender;
            // An empty field is sent to the calculator as 0.
            calculoPrecio.PrecioCoste = (decimal?)campo.ValorInterno ?? 0;
        }

        private void mnPrecioSI_Leave(object sender, EventArgs e)
        {
            MNTextEdit campo = (MNTextEdit)sender;
            calculoPrecio.PrecioSI = (decimal?)campo.ValorInterno ?? 0;
        }

        private void mnPrecioIva_Leave(object sender, EventArgs e)
        {
            MNTextEdit campo = (MNTextEdit)sender;
            calculoPrecio.PrecioIva = (decimal?)campo.ValorInterno ?? 0;
        }

        private void mnTipoMargen_SelectedIndexChanged(object sender, EventArgs e)
        {
            MNComboBox campo = (MNComboBox)sender;
            // Index 1 is "Indirecto".
            calculoPrecio.MargenIndirecto = campo.SelectedIndex > 0;
        }

        private void mnPorMargen_Leave(object sender, EventArgs e)
        {
            MNNumEdit campo = (MNNumEdit)sender;
            calculoPrecio.PorMargen = campo.DecimalValue;
        }

    }
}
