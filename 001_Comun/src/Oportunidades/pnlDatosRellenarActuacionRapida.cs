using Comun.AppContext;
using Comun.Auxiliar;
using Controles;

using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Oportunidades
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosRellenarActuacionRapida : UserControl
    {
        #region constantes

        private const string ETAPA_COMBOVALORES = "etapa";
        private const string PREFIJO_CAMPOS_PERFIL = "cp";
        private const string COMBOVALORES_PERFIL = "Perfil";

        #endregion

        #region atributos

        private Dictionary<VisualizacionCamposAltaRapida.CamposAltaRapida, CampoFicha> _datosGenerales;
        private List<campoPerfil> _camposPerfilAltaRapida;
        private TipoEntidadAltaRapida _tipo;
        private int? _icodcli;
        private int? _icodopor;
        private clientes _Cliente;
        private oporcli _Oportunidad;

        #endregion

        #region propiedades

        /// <summary>
        /// Contiene el modelo clientes cargado con _icodcli
        /// </summary>
        public clientes Cliente
        {
            get
            {
                // The customer loads once, on first read, and only for a positive code. Later
                // reads return the cached object.
                return (_icodcli.HasValue && _icodcli.Value > 0 && _Cliente == null) ? _Cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, _icodcli.Value, false) : _Cliente;
            }
        }

        /// <summary>
        /// Contiene el modelo oporcli cargado con _icodopor
        /// </summary>
        private oporcli Oportunidad
        {
            get
            {
                // The opportunity loads once, on first read, and only for a positive code. Later
                // reads return the cached object.
                return (_icodopor.HasValue && _icodopor.Value > 0 && _Oportunidad == null) ? _Oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor.Value, true) : _Oportunidad;
            }
        }

        /// <summary>
        /// Nos indica si tenemos algún campo
        /// </summary>
        public bool TieneCamposCargados
        {
            get
            {
                // Counts visible fields from both groups, so hidden-only configurations report
                // false.
                return _controles.Where(c => c.Value.Visible).Count() > 0 || _controlesPerfilAltaRapida.Where(c => c.Value.Visible).Count() > 0;
            }
        }

        /// <summary>
        /// Contiene el tamaño optimo para mostrar el panel
        /// </summary>
        public int AltoOptimo
        {
            get 
            {
                int tamaño1 = 0;
                int tamaño2 = 0;

                if (TieneCamposCargados)
                {
                    //Datos del sistema
                    if (_controles.Any(c => c.Value.Visible))
                    {
                        //Establecemos el alto del panel en el último campo visible
                        MNCampo control = _controles.Where(c => c.Value.Visible).Last().Value;
                        // Location is relative to pnlDatos, which sits below the docked label,
                        // hence the added lblEtiqueta.Height. Example: last field at Y 40, height
                        // 21, vertical margin 6, Margin.Bottom 3, label 19 gives 89.
                        tamaño1 = control.Location.Y + control.Height + control.Margin.Vertical + Margin.Bottom + lblEtiqueta.Height;
                    }

                    if (_controlesPerfilAltaRapida.Count > 0)
                    {
                        //Establecemos el alto del panel en el último campo visible
                        MNCampo control = _controlesPerfilAltaRapida.Where(c => c.Value.Visible).Last().Value;
                        tamaño2 = control.Location.Y + control.Height + control.Margin.Vertical + Margin.Bottom + lblEtiqueta.Height;
                    }
                }

                // System and profile fields share pnlDatos, so the taller of the two bottoms sets
                // the height. If no field is visible, both stay 0.
                return tamaño1 > tamaño2 ? tamaño1 : tamaño2;
            }
        }

        #endregion

        #region variables

        /// <summary>
        /// These are read from AppContext when the panel is built. Later changes there are not
        /// seen.
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        private config _configuracion = AppContext.AppContext.configuracion;
        /// <summary>
        /// This is filled on first use by GetComboValoresCache and shared by every profile combo of
        /// this panel.
        /// </summary>
        private DataTable _combovalores = null;


        Dictionary<VisualizacionCamposAltaRapida.CamposAltaRapida, MNCampo> _controles = new Dictionary<VisualizacionCamposAltaRapida.CamposAltaRapida, MNCampo>();
        Dictionary<string, MNCampo> _controlesPerfilAltaRapida = new Dictionary<string, MNCampo>();
        /// <summary>
        /// Indica si se han modificado los datos de la actuación, para saber si cargar la actuación al automático.
        /// </summary>
        private bool _datosModificados = false;

        #endregion

        #region constructores

        /// <summary>
        /// constructor
        /// </summary>
        public pnlDatosRellenarActuacionRapida()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Carga los campos en el formulario, recibe en código de cliente y el código de la oportunidad si se crea oportunidad
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="icodcli"></param>
        /// <param name="icodopor"></param>
        public void CargarDatos(TipoEntidadAltaRapida tipo, int icodcli, int? icodopor)
        {
            _tipo = tipo;
            _icodcli = icodcli;
            _icodopor = icodopor;
            RecargarInterfaz();
        }

        /// <summary>
        /// Vuelve a cargar la interfaz debido a cambios en tamaño
        /// </summary>
        private void RecargarInterfaz()
        {
            //Eliminamos los campos del panel
            pnlDatos.Controls.Clear();

            // Fresh maps mean layout and save only see the fields of the current load, matching
            // the cleared panel.
            _controles = new Dictionary<VisualizacionCamposAltaRapida.CamposAltaRapida, MNCampo>();
            _controlesPerfilAltaRapida = new Dictionary<string, MNCampo>();

            _datosGenerales = VisualizacionCamposAltaRapida.CargarConfiguracionCamposAltaRapida(_instancia, _numEmpresa, AppContext.AppContext.operador, AppContext.AppContext.configuracion, _tipo);
            _camposPerfilAltaRapida = VisualizacionCamposAltaRapida.CargarConfiguracionPerfil(_instancia, _numEmpresa, AppContext.AppContext.operador, AppContext.AppContext.configuracion, _tipo);
            CrearCampos();
            // This must come after CrearCampos, since AltoOptimo reads the positions of the new
            // controls.
            pnlDatos.Height = AltoOptimo;
        }

        /// <summary>
        /// Carga los campos en el formulario
        /// </summary>
        private void CrearCampos()
        {
            //ESCRITORIO
            foreach (VisualizacionCamposAltaRapida.CamposAltaRapida nombre in _datosGenerales.Keys)
            {
                CampoFicha cuadroDatos = _datosGenerales[nombre];
                // No control is created for this field, so ObtenerCampo returns null and Guardar
                // skips it.
                if (cuadroDatos.tipo == TipoCampo.undefined)
                {
                    //No se muestra el no disponible.
                    continue;
                }

                if (_controles.ContainsKey(nombre) && Controls.ContainsKey(nombre.ToString()))
                {
                    //Ya creado
                    //Le ponemos el visible que tiene en base de datos.
                    if (cuadroDatos.visible) _controles[nombre].SendToBack();
                    else _controles[nombre].Visible = false;
                }
                else
                {
                    MNCampo control = new MNCampo(cuadroDatos.etiqueta, cuadroDatos.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                    control.Width = CalcularTamañoCampo(cuadroDatos.proporcion);
                    control.Name = nombre.ToString();
                    control.Visible = cuadroDatos.visible;
                    _controles[nombre] = control;
                    CargarValor(nombre, control);
                    pnlDatos.Controls.Add(control);
                    // SendToBack moves the control to the end of the Controls collection. The flow
                    // panel lays out in collection order, so fields appear in the order of
                    // _datosGenerales.
                    control.SendToBack();
                }
            }

            //PERFIL
            //Introducimos los campos de perfil
            foreach (campoPerfil campo in _camposPerfilAltaRapida)
            {
                MNCampo control = CrearControlCampoPerfil(campo);
                // Keyed by label. A repeated label replaces the earlier entry, though both
                // controls stay in the panel.
                _controlesPerfilAltaRapida[campo.etiqueta] = control;
                pnlDatos.Controls.Add(control);
                control.SendToBack();
            }

            if (_camposPerfilAltaRapida.Count > 0)
            {
                // This runs after every profile control is added, because getControl only finds
                // controls already in the tree.
                CargarDatosPerfil();
            } 
        }

        /// <summary>
        /// Carga los valores en los campos que tienen relación con la bdd
        /// </summary>
        /// <param name="nombre"></param>
        /// <param name="campo"></param>
        private void CargarValor(VisualizacionCamposAltaRapida.CamposAltaRapida nombre, MNCampo campo)
        {
            // Only opportunity fields get a value here. Customer fields start empty.
            if (Oportunidad != null)
            {
                switch (nombre)
                {
                    case VisualizacionCamposAltaRapida.CamposAltaRapida.Etapa:
                        // The stage list is assigned before Valor so the current stage is among
                        // the items.
                        campo.CampoCombo.AsignarDataSource(ObtenerEtapaPorTipo());
                        campo.Valor = Oportunidad.etapa;
                        break;
                    case VisualizacionCamposAltaRapida.CamposAltaRapida.FechaSeguimiento:
                        campo.Valor = Oportunidad.fechaseguimiento;
                        break;
                    case VisualizacionCamposAltaRapida.CamposAltaRapida.HoraSeguimiento:
                        // Without a stored time the picker keeps its default value.
                        if (Oportunidad.horaseguimiento.HasValue) campo.CampoTiempo.Value = Oportunidad.horaseguimiento;
                        break;
                    case VisualizacionCamposAltaRapida.CamposAltaRapida.FechaCierre:
                        // The closing date is read from CampoFecha1 and the closing time from
                        // horapresupuesto. Guardar writes back to the same members.
                        campo.Valor = Oportunidad.CampoFecha1;
                        break;
                    case VisualizacionCamposAltaRapida.CamposAltaRapida.HoraCierre:
                        if (Oportunidad.horapresupuesto.HasValue) campo.CampoTiempo.Value = Oportunidad.horapresupuesto;
                        break;
                    case VisualizacionCamposAltaRapida.CamposAltaRapida.Progreso:
                        if (Oportunidad.porprogreso.HasValue) campo.Valor = Oportunidad.porprogreso;
                        break;
                }
            }
        }

        /// <summary>
        ///Asigna en valor al control, comprobando que no sea nulo
        /// </summary>
        /// <param name="control"></param>
        /// <param name="valor"></param>
        private void SetValor(MNCampo control, string valor)
        {
            if (control == null) return;

            if (control.Tipo == TipoCampo.fecha)
            {
                DateTime fecha;
                // Empty or unparsable text gives null. The time part is dropped, and parsing
                // follows the current culture.
                control.Valor = (DateTime.TryParse(valor, out fecha) ? (object)(fecha.Date) : null);
            }
            else
            {
                control.Valor = valor;
            }
        }

        /// <summary>
        /// Obtiene las etapas según el tipo de la oportunidad
        /// </summary>
        /// <returns></returns>
        private List<string> ObtenerEtapaPorTipo()
        {
            // This must give the same entity as Guardar, or the stage list and the stage lookup at
            // save time read different rows.
            string tipoEntidad = "oporcli";
            //SI SE CAMBIA EL CODIGO OBTENER AÑADIR UN IF
            if (_tipo == TipoEntidadAltaRapida.Tarea) tipoEntidad = "oporcliserv";

            // A null type becomes empty, which lets every stage row through the filter.
            string tipo = Oportunidad.tipo ?? "";

            DataTable datosTipo = ServicioComun.obtenerDatosComboValores(_instancia, tipoEntidad);
            List<string> resultado = new List<string>();

            //Añadimos sólo las etapas que sean de tipo nulo o del tipo seleccionando
            foreach (DataRow fila in datosTipo.Rows)
            {
                if (ETAPA_COMBOVALORES.Equals(fila["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                {
                    if ((tipo.Equals(fila["tipo"] as string, StringComparison.CurrentCultureIgnoreCase) || string.IsNullOrEmpty(tipo)) || ((fila["tipo"] != null && fila["tipo"].ToString() == "Todos")))
                        resultado.Add(fila["valor"].ToString());
                }
            }

            return resultado;
        }

        /// <summary>
        /// Evento que sucede cuando se sale del campo de texto, se comprueba si tiene el formato correcto (si tiene). (email)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CampoTexto_Leave(object sender, EventArgs e)
        {
            MNCampo control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.Correo);

            if (control != null && !String.IsNullOrEmpty(control.Valor.ToString()))
            {
                //Comprobamos que sea un correo
                if (!ValidarEmail(control.Valor.ToString()))
                    Comun.Auxiliar.MessageBoxHelper.ShowWarning("La dirección introducida no es una dirección de correo válida.");
            }
        }

        private bool ValidarEmail(string email)
        {
            try
            {
                System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(email);
                // MailAddress also accepts a display name with the address in angle brackets.
                // Requiring Address to equal the whole input rejects that form. A format error
                // thrown by the constructor lands in the catch and gives false.
                return m.Address == email;
            }
            catch { return false; }
        }

        /// <summary>
        /// Devuelve el control solicitado
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private MNCampo ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida campo)
        {
            return _controles.ContainsKey(campo) ? _controles[campo] : null;
        }

        /// <summary>
        /// Calculamos el tamaño del campo según la proporción que venga dada (max 24 / llegará en partes de 24: ej 12/24 ocupará medio campo.)
        /// </summary>
        /// <param name="proporcion"></param>
        /// <returns></returns>
        private int CalcularTamañoCampo(int proporcion)
        {
            // The width is split into 24 columns with integer division. Example: a width of 480
            // gives a base of 20, so proporcion 12 gives 234 and 24 gives 474. Any width from 480
            // to 503 gives that same base.
            int tamañoBase = (pnlDatos.Width) / 24;
            return (tamañoBase * proporcion) - 6;
        }

        /// <summary>
        /// Gardar los datos rellenos en los datos básicos
        /// </summary>
        public Boolean Guardar(Boolean autoguardado=false)
        {
            Boolean validado = true;

            //SI SE CAMBIA EL CODIGO OBTENER AÑADIR UN IF
            string tipoEntidad = "oporcli";
            // This must match ObtenerEtapaPorTipo so buscarCombovalores finds the stage that was
            // offered in the list.
            if (_tipo == TipoEntidadAltaRapida.Tarea) tipoEntidad = "oporcliserv";

            if (_controles.Where(c => c.Value.Visible).Count() > 0)
            {
                MNCampo control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.Correo);
                // True when there is no visible, filled-in email box. Otherwise an autosave skips
                // the format check and a manual save needs ValidarEmail to pass. Only a false
                // result stops the customer and opportunity from being written.
                validado= !(control != null && control.Visible && !string.IsNullOrEmpty(control.Text))|| ( autoguardado || ValidarEmail(control.Text));
                // Si el mail está validado o el control autoguardado esta activo, avanzamos
                if (validado)
                {
                    //Guardar datos empresa
                    // Read once: while no customer is found, every read of Cliente queries again.
                    clientes cliente = Cliente;
                    if (cliente != null && control != null && control.Visible && !string.IsNullOrEmpty(control.Text))
                    {
                        cliente.email = control.Text;
                        // El mail se guarda en las direcciones independientemente del usuario, no es necesario darle el atributo usuario
                        //y solo se guarda en caso de que no sea un guardado automatico
                        if(!autoguardado)  ServicioClientes.crearDireccionCorreo(_instancia, _numEmpresa, new diremailcli { email = cliente.email, principal = 1, icodcli = cliente.icodcli });
                    }

                    control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.Telefono1);
                    // An empty box leaves the stored value unchanged, so these fields cannot be
                    // cleared from this panel.
                    if (cliente != null && control != null && control.Visible && !string.IsNullOrEmpty(control.Text)) cliente.stelefonocli = control.Text;

                    control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.Movil);
                    if (cliente != null && control != null && control.Visible && !string.IsNullOrEmpty(control.Text)) cliente.smovilcli = control.Text;

                    //LLAMAMOS AL SERVICIO
                    if (cliente != null) ServicioClientes.actualizarCliente(_instancia, _numEmpresa, cliente);
               
                    //GESTION DE LA OPORTUNIDAD
                    if (Oportunidad != null)
                    {
                        control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.Etapa);
                        if (control != null && control.Visible && !string.IsNullOrEmpty(control.Text))
                        {
                            // This first check assigns rather than combines, so it replaces
                            // whatever an earlier Guardar left in the flag. The later checks only
                            // set the flag while it is still false.
                            _datosModificados = Oportunidad.etapa != control.Text;
                            Oportunidad.etapa = control.Text;
                            combovalores etapaSel = ServicioComun.buscarCombovalores(_instancia, tipoEntidad, ETAPA_COMBOVALORES, control.Text);
                            // A stage missing from combovalores is treated as "Abierta".
                            string estado = etapaSel !=null?etapaSel.estado:"Abierta";
                            _datosModificados = _datosModificados ?  _datosModificados : Oportunidad.estado != estado ;
                            Oportunidad.estado = estado;
                            // Closing fills fechacierre and hora only when they are empty, so a
                            // closing date that is already stored is kept.
                            if (estado == "Cerrada")
                            {
                                //En el caso de que el estado se cierra y participacion no tiene ninguna fecha o está vacía.
                                if (!Oportunidad.fechacierre.HasValue) Oportunidad.fechacierre = DateTime.Today;
                                // en el caso que la hora de participación no tenga ninguna fecha
                                if (!Oportunidad.hora.HasValue) Oportunidad.hora = Fechas.obtenerHoraEnDateTime(DateTime.Now);
                            }
                        }

                        control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.FechaSeguimiento);
                        // les comprobación el valor no sea nullo se ha agregado y solucionado el error
                        if  (control != null && control.Visible && control.Valor!=null )
                        {
                            // Valor must hold a DateTime here, or the cast throws.
                            _datosModificados = _datosModificados?  _datosModificados: Oportunidad.fechaseguimiento != (DateTime)control.Valor;
                            Oportunidad.fechaseguimiento = (DateTime)control.Valor;
                        }

                        control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.FechaCierre);
                        // les comprobación el valor no sea nullo se ha agregado y solucionado el error
                        if (control != null && control.Visible && control.Valor!=null)
                        {
                            _datosModificados = _datosModificados ? _datosModificados : Oportunidad.CampoFecha1 != (DateTime)control.Valor;
                            Oportunidad.CampoFecha1 = (DateTime)control.Valor;
                        }

                        control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.HoraSeguimiento);
                        // The time is stored only when the opportunity has a follow-up date.
                        if (control != null && control.Visible && control.CampoTiempo.Value != null && Oportunidad.fechaseguimiento!=null)
                        {
                            _datosModificados = _datosModificados ? _datosModificados : Oportunidad.horaseguimiento != Fechas.obtenerHoraEnDateTime(control.CampoTiempo.Value.Value);
                            Oportunidad.horaseguimiento = Fechas.obtenerHoraEnDateTime(control.CampoTiempo.Value.Value);
                        }

                        control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.HoraCierre);
                        // añadido el control de fecha cierre no null en horacierre
                        if (control != null && control.Visible && control.CampoTiempo.Value != null && Oportunidad.fechapresupuesto!=null)
                        {
                            _datosModificados = _datosModificados ? _datosModificados : Oportunidad.horapresupuesto != Fechas.obtenerHoraEnDateTime(control.CampoTiempo.Value.Value);
                            Oportunidad.horapresupuesto = Fechas.obtenerHoraEnDateTime(control.CampoTiempo.Value.Value);
                        }

                        control = ObtenerCampo(VisualizacionCamposAltaRapida.CamposAltaRapida.Progreso);
                        if (control != null && control.Visible && control.Valor != null)
                        {
                            // Valor must hold a boxed int here, or the cast throws.
                            _datosModificados = _datosModificados ? _datosModificados : Oportunidad.porprogreso != (int)control.Valor;
                            Oportunidad.porprogreso = (int)control.Valor;
                        }

                        // One update is sent after all fields are applied, whether or not anything
                        // changed.
                        ServicioOportunidades.ActualizarOportunidad(_instancia, _numEmpresa, _configuracion, Oportunidad);
                    }
                }
            }
            // This sits outside the email check, so profile values are stored even when
            // validation failed. It runs whether or not any system field is visible.
            GuardarDatosPerfil();
            return validado;
        }

        /// <summary>
        /// This reflects opportunity fields from the last Guardar only. Customer and profile values
        /// do not count.
        /// </summary>
        public bool DatosModificados()
        {
            return _datosModificados;
        }

        #region AltaRapida

        /// <summary>
        /// Cargar campos desde el enlace con la base datos.
        /// </summary>
        private void CargarDatosPerfil()
        {
            if (_icodcli.HasValue)
            {
                // obtenemos los valores del perfil
                Dictionary<int, string > datosPerfil = _icodcli != -1 ? ServicioPerfil.obtenerValoresPerfil(_instancia, _numEmpresa, Convert.ToInt32(_icodcli)) : new Dictionary<int, string>();
                foreach (var valorPerfil in datosPerfil)
                {
                    // Values are keyed by profile field id and located by control name. A stored
                    // id with no control gives null, which SetValor ignores.
                    MNCampo control = getControl(valorPerfil.Key);
                    SetValor(control, valorPerfil.Value);
                }
                
            }
        }

        public void GuardarDatosPerfil()
        {
            if (_icodcli.HasValue)
            {
                foreach (campoPerfil campo in _camposPerfilAltaRapida)
                {
                    MNCampo control = getControl(campo.id);

                    // Dates are rewritten as a short date in the current culture. An unparsable
                    // date keeps the raw text.
                    string valor = control.Valor?.ToString();

                    if (campo.Tipo == campoPerfil.TipoCampo.Fecha)
                    {
                        if (control.Valor != null)
                        {
                            DateTime fecha;
                            if (DateTime.TryParse(control.Valor.ToString(), out fecha)) valor = fecha.ToShortDateString();
                        }
                    }

                    // Multi-select combos are stored through the list-values service under
                    // CampoComboValores. Other fields are stored as profile values under the field
                    // id.
                    if (control != null)
                    {
                        //Guardamos en perfil si no es un combo multiple
                        if (campo.Tipo != campoPerfil.TipoCampo.SeleccionMultiple) ServicioPerfil.actualizarCliValor(_instancia, _numEmpresa, Convert.ToInt32(_icodcli), campo.id, valor, true);
                        //En el caso de comboMult.
                        else ServicioCliListaValores.ActualizarClilistavalores(_instancia, _numEmpresa, Convert.ToInt32(_icodcli), campo.CampoComboValores, valor);
                    }
                }
            }
        }

        #region campos perfil

        private MNCampo CrearControlCampoPerfil(campoPerfil campo)
        {
            MNCampo MnCampo = null;
            MnCampo = new MNCampo();
            // getControl finds the control by this name. Example: field id 7 becomes "cp7".
            MnCampo.Name = PREFIJO_CAMPOS_PERFIL + campo.id;
            MnCampo.Etiqueta = campo.etiqueta;
            MnCampo.MaxLength = 255;
            MnCampo.Tag = campo.columna;

            switch (campo.Tipo)
            {
                case campoPerfil.TipoCampo.Desplegable:
                    MnCampo.Tipo = TipoCampo.combo;
                    MnCampo.CampoCombo.Name = campo.CampoComboValores;
                    Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(_instancia, _numEmpresa, MnCampo, COMBOVALORES_PERFIL, campo.CampoComboValores, GetComboValoresCache(campo.CampoComboValores), TipoComboEditable.ComboValores, null, null);
                    break;
                case campoPerfil.TipoCampo.Fecha:
                    MnCampo.Tipo = TipoCampo.fecha;
                    break;
                case campoPerfil.TipoCampo.SeleccionMultiple:
                    MnCampo.Tipo = TipoCampo.ComboseleccionMultiple;
                    MnCampo.tipoToolTip = MNCampo.TipoToolTip.valorCampo;
                    MnCampo.crearContextMenu("Modificar Selección", (sender, args) =>
                    {
                        //Asignamos el valor (No lo guardamos ya que el cancelar no devuelve valor y si se le cancela a una se cancelan todas)
                        string valor = MnCampo.Valor.ToString();

                        frmSeleccionarComboValores frmSeleccionar = new frmSeleccionarComboValores(_instancia, _numEmpresa, COMBOVALORES_PERFIL, campo.CampoComboValores, null, null, false, false, "", "");

                        frmSeleccionar.ShowDialog();
                        // Reassigning the data source can reset the selection, so the value read
                        // before the dialog is restored afterwards.
                        IniciarlizarComboMultiple(MnCampo, COMBOVALORES_PERFIL, campo.CampoComboValores);


                        //Les colocamos los valores seleccionados
                        MnCampo.Valor = valor;
                    });
                    IniciarlizarComboMultiple(MnCampo, COMBOVALORES_PERFIL, campo.CampoComboValores);
                    break;
            }
            return MnCampo;
        }

        /// <summary>
        /// Obtiene los datos del combovalores pasado por parámetros
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private List<string> GetComboValoresCache(string campo)
        {
            //Obtenemos la tabla de valores
            if (_combovalores == null) _combovalores = ServicioComun.obtenerDatosComboValoresUsu(_instancia, _numEmpresa, COMBOVALORES_PERFIL, null, false);


            return MNComboBoxEditable.GetValoresFromCombovalores(_combovalores, campo);
        }

        /// <summary>
        /// Asigna un datos source a los combos multiples.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="tabla"></param>
        /// <param name="campo"></param>
        private void IniciarlizarComboMultiple(MNCampo control, string tabla, string campo)
        {
            //Asignamos el data source de la tabla
            control.CampoComboSeleccionMultiple.AsignarDataSource(GetComboValoresCache(campo));
        }

        /// <summary>
        /// Devuelve el control al que se le ha asignado el id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private MNCampo getControl(int id)
        {
            // This searches all nested children. Zero matches or more than one give null.
            Control[] result = this.Controls.Find(PREFIJO_CAMPOS_PERFIL + id, true);
            if (result.Length == 1) return result[0] as MNCampo;
            else return null;
        }

        #endregion

        #endregion

    }
}
