using Controles;

using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MNStyle = Controles.IxraLix;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Wires the country, province, town and postal-code fields so that each one filters the
    /// others. Any of the fields may be null, and its part is then skipped. The instance lives only
    /// through the event handlers it attaches to the controls.
    /// </summary>
    public class GestionGeografica
    {
        #region "ATRIBUTOS"

        /// <summary>
        /// Campo del combo de poblaciones datos
        /// </summary>
        private readonly MNCampo _poblacion;

        /// <summary>
        /// Campo del combo de provincias datos
        /// </summary>
        private readonly MNCampo _provincia;

        /// <summary>
        /// Campo del combo de códigos postales datos
        /// </summary>
        private readonly MNCampo _codigoPostal;

        /// <summary>
        /// Campo del combo de países datos
        /// </summary>
        private readonly MNCampo _pais;

        /// <summary>
        /// Instancia de la aplicación
        /// </summary>
        private readonly string _instancia;

        /// <summary>
        /// Filtro de prioridad con el código postal activo
        /// </summary>
        private bool _filtroCodPostalActivo;

        /// <summary>
        /// Si se ha inicializado el combo de países
        /// </summary>
        private bool _paisInicializado = false;

        /// <summary>
        /// ID del país cuyas provincias están cargadas en las provincias
        /// </summary>
        private int _idPaisProvinciasCargadas = -1;

        /// <summary>
        /// ID del país cuyas poblaciones están cargadas en las poblaciones
        /// </summary>
        private int _idPaisPoblacionesCargadas = -1;

        /// <summary>
        /// Provincia sobre la que se filtran las poblaciones
        /// </summary>
        private int _idProvinciaPoblacionesFiltradas = -1;
        
        /// <summary>
        /// Último cod postal que el usuario escribió, guardado al hacer el focus sobre el campo de texto
        /// </summary>
        private string _codpostalAnterior;

        /// <summary>
        /// Tabla de provincias datos
        /// </summary>
        private DataTable _provincias;

        /// <summary>
        /// Tabla de paises datos
        /// </summary>
        private DataTable _paises = null;

        /// <summary>
        /// Tabla de poblaciones datos
        /// </summary>
        private DataTable _poblaciones = null;

        /// <summary>
        /// Id pais por defecto
        /// </summary>
        private int? _idpaisDefaultCountry;

        #endregion

        #region "PROPIEDADES"

        /// <summary>
        /// Tabla de provincias datos
        /// </summary>
        private DataTable Provincias
        {
            // Provinces are cached per country. The table is fetched again only when the selected
            // country id differs from the loaded one, and the starting value of -1 forces the
            // first load.
            get
            {
                int idpais = GetIdPaisSeleccionado();
                if (idpais != _idPaisProvinciasCargadas)
                {
                    _provincias = ServicioComun.ObtenerListaProvincias(_instancia, idpais);
                    _idPaisProvinciasCargadas = idpais;
                }

                return _provincias;
            }
        }

        /// <summary>
        /// Tabla de paises datos
        /// </summary>
        private DataTable Paises
        {
            // Countries are fetched once and kept for the life of the instance.
            get { return _paises ?? (_paises = ServicioComun.ObtenerListaPaises(_instancia)); }
        }

        /// <summary>
        /// Tabla de poblaciones datos
        /// </summary>
        private DataTable Poblaciones
        {
            get
            {
                // This uses the same per-country cache as Provincias. A freshly fetched table has
                // no RowFilter, while the cached one keeps the last filter set by
                // AuxCargarPoblaciones.
                int idpais = GetIdPaisSeleccionado();
                if(idpais != _idPaisPoblacionesCargadas)
                {
                    _poblaciones = ServicioComun.obtenerPoblaciones(_instancia, idPais:idpais);
                    _idPaisPoblacionesCargadas = idpais;
                }

                return _poblaciones;

            }
        }

        /// <summary>
        /// Id pais por defecto
        /// </summary>
        private int IdpaisDefaultCountry
        {
            get
            {
                // The default country id is looked up once by its DEFAULT_COUNTRY name and then
                // cached.
                if (!_idpaisDefaultCountry.HasValue)
                    _idpaisDefaultCountry = ServicioComun.ObtenerIdPais(_instancia, ServicioComun.DEFAULT_COUNTRY);
                return _idpaisDefaultCountry.Value;
            }
        }

        #endregion

        #region "MÉTODOS"

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instancia">String con la instancia</param>
        /// <param name="poblacion">Campo de poblacion</param>
        /// <param name="provincia">Campo de provincia</param>
        /// <param name="codigoPostal">Campo de codigo postal</param>
        /// <param name="pais">Campo de pais</param>
        private GestionGeografica(string instancia, MNCampo poblacion, MNCampo provincia, MNCampo codigoPostal, MNCampo pais)
        {
            _instancia = instancia;
            _poblacion = poblacion;
            _provincia = provincia;
            _codigoPostal = codigoPostal;
            _pais = pais;
        }

        /// <summary>
        /// Carga los datos y eventos para comportamiento de los combos de datos geográficos
        /// </summary>
        /// <param name="instancia">String con la instancia de la bd</param>
        /// <param name="poblacion">MNCampo de poblaciones</param>
        /// <param name="provincia">MNCampo de provincias</param>
        /// <param name="codigoPostal">MNCampo de códigos postales</param>
        /// <param name="pais">MNCampo de países</param>
        public static void InicializarDatosGeograficos(string instancia, MNCampo poblacion, MNCampo provincia, MNCampo codigoPostal, MNCampo pais = null)
        {
            // Nothing holds the instance except the handlers that CargarDatosyEventosCampos
            // attaches.
            GestionGeografica gestora = new GestionGeografica(instancia, poblacion, provincia, codigoPostal, pais);
            gestora.CargarDatosyEventosCampos();
        }

        /// <summary>
        /// Configuración básica de los comboboxes de tablas
        /// </summary>
        /// <param name="combo">ListControl a inicializar</param>
        private static void InicializarCombo(ListControl combo)
        {
            // Every geographic table bound here must have "id" and "nombre" columns.
            combo.ValueMember = "id";
            combo.DisplayMember = "nombre";
        }

        /// <summary>
        /// Esta función devuelve el id o atributo "campoObtener" de un texto específico en la columna "nombre" de una tabla.
        /// </summary>
        /// <param name="table">Tabla donde se obtendrá de</param>
        /// <param name="texto">Nombre de la fila donde queremos coger los datos</param>
        /// <param name="valorDefecto">Valor por defecto a devolver en caso de no encontrar coincidencia</param>
        /// <param name="campoObtener">Campo del que se quiere obtener el valor (por defecto "id")</param>
        /// <returns>Id nombre</returns>
        private static T AuxGetId<T>(DataTable table, string texto, T valorDefecto, string campoObtener = "id")
        {
            // The rows are scanned in order and the name is compared ignoring case under the
            // current culture. With duplicate names, the first row wins.
            foreach (DataRow dr in table.Rows)
            {
                if (string.Equals(dr.Field<string>("nombre"), texto, StringComparison.CurrentCultureIgnoreCase))
                    return dr.Field<T>(campoObtener);
            }
            return valorDefecto;
        }

        /// <summary>
        /// Carga las poblaciones, provincias y códigos postales datos, y establece el comportamiento de los comboboxes
        /// </summary>
        private void CargarDatosyEventosCampos()
        {
            #region PAIS

            if (_pais != null)
            {
                // The field is forced to a data-table combo, because the handlers below use
                // CampoCombo.
                if (_pais.Tipo != TipoCampo.TablaDatos)
                    _pais.Tipo = TipoCampo.TablaDatos;

                // Al abrir el combo por primera vez se cargan todos
                _pais.CampoCombo.DropDown += (s, e) =>
                {
                    if (!_paisInicializado)
                        InicializarComboPais();
                };

                // Desactivar el filtro de CP si seleccionamos un pais
                _pais.CampoCombo.SelectedIndexChanged += (s, e) =>
                {
                    _filtroCodPostalActivo = false;
                };
            }
            #endregion

            #region PROVINCIA
            if (_provincia != null)
            {
                if (_provincia.Tipo != TipoCampo.TablaDatos)
                    _provincia.Tipo = TipoCampo.TablaDatos;

                _provincia.CampoCombo.DropDown += (s, e) =>
                {
                    //si cambia el pais seleccionado, cargamos las provincias del nuevo pais seleccionado
                    //si no están cargadas tambien recargamos
                    if (_idPaisProvinciasCargadas != GetIdPaisSeleccionado() ||  _provincia.CampoCombo.DataSource != Provincias)
                        RecargarComboProvincias("");
                };
            }

            #endregion

            #region POBLACIÓN

            if (_poblacion != null)
            {
                if (_poblacion.Tipo != TipoCampo.TablaDatos)
                    _poblacion.Tipo = TipoCampo.TablaDatos;

                _poblacion.CampoCombo.Leave += ComboPoblacion_OnExit;
                _poblacion.CampoCombo.DropDown += (s, e) =>
                {
                    // While the postal-code filter is on, the list filtered by postal code is kept
                    // instead of being refiltered by province.
                    if (!_filtroCodPostalActivo && ((_idProvinciaPoblacionesFiltradas != GetIdProvinciaSeleccionada()) || _idPaisPoblacionesCargadas != GetIdPaisSeleccionado()))
                        CargarPoblaciones();
                };
            }
            #endregion

            #region CÓDIGO POSTAL
            if (_codigoPostal != null)
            {
                // Enter and Leave compare the text of this box to detect whether the user edited
                // the code.
                if (_codigoPostal.Tipo != TipoCampo.TextBox)
                    _codigoPostal.Tipo = TipoCampo.TextBox;

                _codigoPostal.CampoTexto.Enter += codpostal_OnEnter;
                _codigoPostal.CampoTexto.Leave += codpostal_OnExit;
                _codigoPostal.MaxLength = 10;
            }
            #endregion
        }

        /// <summary>
        /// Aplica el filtro del código postal tanto a las poblaciones, si el código postal tiene poblaciones asociadas,
        /// como a las provincias, si el código postal pertenece a una provincia.
        /// En estos casos se mostrará un mensaje para decidir si se cambian las provincias o poblaciones que no se correspondan.
        /// </summary>
        /// <param name="codpostal">Código postal introducido</param>
        private void AplicarFiltroCodPostal(string codpostal)
        {
            MNStyle.MNComboBox mnPoblacion = _poblacion?.CampoCombo;
            MNStyle.MNComboBox mnProvincia = _provincia?.CampoCombo;

            if (mnPoblacion == null && mnProvincia == null) // Si no hay comboboxes no se ejecuta nada
                return;

            bool provSustituyeDiferente = false;
            bool pobSustituyeDiferente = false;

            Tuple<int, string> IdProvString = null;
            if (mnProvincia != null)
            {
                IdProvString = BuscarProvinciaPorCodPostal();
                provSustituyeDiferente = IdProvString != null && IdProvString.Item1 != GetIdProvinciaSeleccionada();   // Caso en el que la provincia no se corresponda con el cod postal
            }

            if (mnPoblacion != null)
            {
                // A value of -1 marks the province-based list as stale, so once the postal-code
                // filter is off the next drop-down refilters by province.
                _idProvinciaPoblacionesFiltradas = -1;
                _filtroCodPostalActivo = true;
                CargarPoblaciones();
                // A typed town name is looked up through table.Rows rather than the filtered view,
                // so the search covers every town of the country.
                string cpPobSeleccionada = GetCodPostalPoblacionSeleccionada();             // Caso en el que solo hay una población para el código postal introducido
                // Replacing the town is offered only when exactly one town matches the postal-code
                // prefix and its code differs from the current town's. For example, "28001"
                // filters to towns whose code starts with "28001".
                pobSustituyeDiferente = Poblaciones.DefaultView.Count == 1 && codpostal != cpPobSeleccionada;
            }

            // An empty field is filled without asking. Only a field that already holds text
            // triggers the question.
            bool sustituirPovincia = provSustituyeDiferente && !string.IsNullOrEmpty(mnProvincia.Text);
            bool sustituirPoblacion = pobSustituyeDiferente && !string.IsNullOrEmpty(mnPoblacion.Text);
            // When both fields differ, the message uses the plural forms "no se corresponden" and
            // "sustituirlas". Otherwise it uses the singular.
            string mensajeConfirmar = string.Format("La {0} no se corresponde{1} con el código postal actual. ¿Quiere sustituirla{2}?",
              sustituirPovincia & sustituirPoblacion ? "población y la provincia" : sustituirPovincia ? "provincia" : "población",
              sustituirPovincia & sustituirPoblacion ? "n" : "",
              sustituirPovincia & sustituirPoblacion ? "s" : "");

            // Answering No skips both replacements, including one that would have been filled
            // without asking.
            if ((sustituirPovincia || sustituirPoblacion) &&
                MessageBox.Show(mensajeConfirmar, "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Aplicar sustituciones
            if (pobSustituyeDiferente)
              mnPoblacion.Text = Convert.ToString(Poblaciones.DefaultView[0]["nombre"]);
            if (provSustituyeDiferente)
              mnProvincia.Text = IdProvString.Item2;
        }

        /// <summary>
        /// Busca si solo existe una provincia para el código postal introducido devolviendoselo si se cumple,
        /// si no, devuelve null
        /// </summary>
        /// <returns> Tuple (id,nombre) de la provincia</returns>
        private Tuple<int,string> BuscarProvinciaPorCodPostal()
        {
            string valorBusqueda = _codigoPostal?.CampoTexto.Text;

            // A null or empty postal code gives null.
            if (!(valorBusqueda?.Length > 0))
                return null;

            // Provinces are matched by the first two characters of the code against the "filtro"
            // column, with quotes doubled for DataTable expression syntax. For example, "46100"
            // becomes "filtro LIKE '46*'". Only a single match counts, and zero or several matches
            // give null.
            DataRow[] rows = Provincias.Select("filtro LIKE '" + valorBusqueda.Substring(0, Math.Min(2, valorBusqueda.Length)).Replace("'", "''") + "*'");
            if (rows.Length == 1)
                return new Tuple<int,string>(rows[0].Field<int>("id"),rows[0].Field<string>("nombre"));
            else
                return null;
        }

        /// <summary>
        /// Inicializa el combo de los países, trayéndose todos los países de la base de datos
        /// </summary>
        private void InicializarComboPais()
        {
            if (_pais == null)
                return;
            // The typed text is saved before binding and restored after clearing the selection, so
            // what the user wrote is kept.
            string txtbusqueda = _pais.CampoCombo.Text;
            InicializarCombo(_pais.CampoCombo);
            _pais.CampoCombo.DataSource = Paises;
            _pais.CampoCombo.SelectedIndex = -1;
            _pais.CampoCombo.Text = txtbusqueda;

            _paisInicializado = true;
        }

        /// <summary>
        /// Devuelve el país con el id o texto escritos en el combo de países
        /// </summary>
        private int GetIdPaisSeleccionado()
        {
            if (_pais != null)
            {
                MNStyle.MNComboBox mnPais = _pais.CampoCombo;
                // A bound selection wins. Otherwise the typed name is looked up. An empty text,
                // the default country's own name or an unknown name all give the default country
                // id.
                if (_pais.CampoCombo.SelectedValue != null)
                    return (int)_pais.CampoCombo.SelectedValue;
                else if (!string.IsNullOrEmpty(_pais.CampoCombo.Text) && _pais.CampoCombo.Text != ServicioComun.DEFAULT_COUNTRY)
                    return AuxGetId(Paises, _pais.CampoCombo.Text, IdpaisDefaultCountry, "id");
            }
            return IdpaisDefaultCountry;
        }

        /// <summary>
        /// Devuelve la provincia con el id o texto escritos en el combo de provincias
        /// </summary>
        private int GetIdProvinciaSeleccionada()
        {
            if (_provincia != null)
            {
                MNStyle.MNComboBox mnProvincia = _provincia.CampoCombo;
                // -1 means no province, either because nothing is selected or because the typed
                // name is not in the list.
                if (_provincia.CampoCombo.SelectedItem != null)
                    return ((DataRowView)_provincia.CampoCombo.SelectedItem).Row.Field<int>("id");
                else if (!string.IsNullOrEmpty(_provincia.CampoCombo.Text))
                    return AuxGetId(Provincias, mnProvincia.Text, -1, "id");
            }
            return -1;
        }

        /// <summary>
        /// Devuelve el codigo postal de la población con el id o texto escritos en el combo de problaciones
        /// </summary>
        private string GetCodPostalPoblacionSeleccionada()
        {
            MNStyle.MNComboBox mnPoblacion = _poblacion?.CampoCombo;
            if (mnPoblacion != null)
            {
                // Returns an empty string when there is no town or the name is not found.
                DataRowView selected = (DataRowView)mnPoblacion?.SelectedItem;
                if (selected != null)
                    return selected.Row.Field<string>("codpostal");
                else if (!string.IsNullOrEmpty(mnPoblacion.Text))
                {
                    return AuxGetId(Poblaciones, mnPoblacion.Text, string.Empty, "codpostal");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Recarga la tabla de poblaciones en el combo en función de la provincia y los 
        /// posibles códigos postales con el filtro
        /// </summary>
        private void CargarPoblaciones()
        {
            MNStyle.MNComboBox mnPoblacion = _poblacion?.CampoCombo;
            if (mnPoblacion == null)
                return;

            List<string> filtros = new List<string>();
            // The postal code takes priority, but only from two characters on. For example, "2"
            // falls back to the province, while "28" gives "codpostal LIKE '28*'".
            if(_codigoPostal != null && _filtroCodPostalActivo) // Se prioriza el cod postal
            {
                string codpostal = (string)_codigoPostal.Valor;
                if (codpostal?.Length >= 2)
                    filtros.Add("codpostal LIKE '" + codpostal.Replace("'", "''") + "*'");
            }
            if(filtros.Count == 0)
            {
                int idprovincia = GetIdProvinciaSeleccionada();
                if (idprovincia != -1)
                    filtros.Add("idprovincia = " + idprovincia);
                // Records which province the list was filtered by, -1 for none, so that DropDown
                // can tell when the list is stale.
                _idProvinciaPoblacionesFiltradas = idprovincia;
            }

            string txtbusqueda = _poblacion.CampoCombo.Text;
            if (filtros.Count > 0)
                AuxCargarPoblaciones(mnPoblacion, string.Join(" AND ", filtros.ToArray()));
            else
                _poblacion.CampoCombo.DataSource = null; // si no hay ni filtro con cod postal ni provincia seleccionada, no se cargan
            _poblacion.CampoCombo.SelectedIndex = -1;
            _poblacion.CampoCombo.Text = txtbusqueda;
        }

        /// <summary>
        /// Filtra la tabla de poblaciones mediante el RowFilter y la carga en el combo
        /// </summary>
        /// <param name="mnPoblacion">Combo de población</param>
        /// <param name="filtro">filtro a aplicar</param>
        private void AuxCargarPoblaciones(MNStyle.MNComboBox mnPoblacion, string filtro)
        {
            DataTable poblacionFiltrada = Poblaciones;
            // The filter is set on the shared cached table's DefaultView, so it also governs every
            // later read of Poblaciones.DefaultView, such as the count in AplicarFiltroCodPostal.
            poblacionFiltrada.DefaultView.RowFilter = filtro;
            
            InicializarCombo(mnPoblacion);
            mnPoblacion.DataSource = poblacionFiltrada;
        }

        /// <summary>
        /// Aplica el filtro en la tabla de provincias y la carga en el combo
        /// </summary>
        /// <param name="filtro">filtro a aplicar</param>
        private void RecargarComboProvincias(string filtro)
        {
            MNStyle.MNComboBox mnProvincia = _provincia?.CampoCombo;
            if (mnProvincia == null)
                return;

            string txtBusqueda = _provincia.CampoCombo.Text;
            DataTable provinciaFiltrada = Provincias;
            // The filter stays on the cached table. The only caller passes an empty filter, so the
            // full list for the country is shown.
            provinciaFiltrada.DefaultView.RowFilter = filtro;
            InicializarCombo(mnProvincia);
            mnProvincia.DataSource = provinciaFiltrada;
            mnProvincia.SelectedIndex = -1;
            mnProvincia.Text = txtBusqueda;
        }

        /// <summary>
        /// Carga el código postal en el correspondiente MNTextEdit en función del valor del combo
        /// de la población
        /// </summary>
        /// <param name="mnPoblacion">combo de la población</param>
        private void CargarCodPostalDesdePoblacion(MNStyle.MNComboBox mnPoblacion)
        {
            if (_codigoPostal != null)
            {
                // Only a bound selection fills the postal code, so a typed name that is not in the
                // list leaves it unchanged. A different non-empty code is replaced only after
                // confirmation, and an empty one is filled without asking.
                if (mnPoblacion.SelectedItem != null)
                {
                    string cpIntroducido = (string)_codigoPostal.Valor;
                    string cpPoblacion = (string)((DataRowView)mnPoblacion.SelectedItem).Row["codpostal"];
                    if (!string.IsNullOrEmpty(cpIntroducido) && cpIntroducido != cpPoblacion)
                        if (MessageBox.Show("El código postal no corresponde con la población seleccionada. ¿Quiere sustituirlo?",
                            "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    _codigoPostal.Valor = cpPoblacion;
                }
            }
        }

        /// <summary>
        /// Al hacer focus sobre el campo de texto, guarda el texto que tiene escrito.
        /// </summary>
        private void codpostal_OnEnter(object sender, EventArgs e)
        {
            // Recorded so that Leave can tell whether the code was edited.
            _codpostalAnterior = (sender as MNStyle.MNTextEdit)?.Text;
        }

        /// <summary>
        /// Aplica los filtros y reinicia el comportamiento del combobox de las poblaciones
        /// </summary>
        /// <param name="sender">Campo de texto del código postal</param>
        private void codpostal_OnExit(object sender, EventArgs e)
        {
           
            string text = (sender as MNStyle.MNTextEdit)?.Text;
            // Si no se ha modificado el texto no se vuelve a aplicar el filtro
            if (text == _codpostalAnterior && _idPaisPoblacionesCargadas == GetIdPaisSeleccionado())
                return;

            if (!string.IsNullOrEmpty(text))
            {
                AplicarFiltroCodPostal(text);
            }
            else if (string.IsNullOrEmpty(text) && _filtroCodPostalActivo)
            {
                //si estaba filtrado y se ha borrado el texto, eliminar el filtro
                _filtroCodPostalActivo = false;
            }
        }

        /// <summary>
        /// Evento de escape del combobox de población que carga el cod postal en el correspondiente campo.
        /// </summary>
        /// <param name="sender">Combo de población</param>
        private void ComboPoblacion_OnExit(object sender, EventArgs e)
        {
            // Leaving a non-empty town field fills the postal code from the selected town.
            if (!string.IsNullOrEmpty(((MNStyle.MNComboBox)sender).Text))
                CargarCodPostalDesdePoblacion((MNStyle.MNComboBox)sender);
        }

        #endregion
    }
}
