/*
 * Supplies the action-editing form's tab panels, its read-only views of the user context, a set of
 * cached lookups and the ways to create the form. Each panel property builds its control only
 * while its backing field is null, adds it to its tab page and sets its layout, then returns that
 * same instance on every later read. The properties for instance, company, operator and
 * configuration read the form's contexto on every access, so contexto must be set before any of
 * them or the visibility rules are used. Lookups such as the predefined action, the class action
 * type and the visibility settings call the service layer on first use and keep a non-null result.
 * The static factory methods choose a constructor by target: clients, files given as int arrays,
 * or opportunity-client pairs. Some of them then set fields on the new form before returning it.
 */
using Comun.Auxiliar;
using Comun.Expedientes.Pestañas;
using Comun.Historial;
using Comun.Historial.Pestañas;
using Comun.Pestañas;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraScheduler.iCalendar.Components;
using DevExpress.XtraScheduler.Services;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraTab;
using Modelo.Auxiliar;
using System.Resources;
using PdfiumViewer;
using Modelo.Plantillas;
using Comun.Auxiliar.Correo;
using Comun.Clientes.Auxiliar;
using System.Windows.Forms;
using Modelo.Contexto;
using Controles;
using System.Security.AccessControl;
using Control = System.Windows.Forms.Control;
using Comun.Clientes;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraCharts;
using DevExpress.Printing.ServiceModel;


using Formatting = Newtonsoft.Json.Formatting;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Formulario aplicación 
    /// </summary>
    public partial class frmEditarActuacion : Comun.Clientes.Auxiliar.MNMultipleForm, Comun.Auxiliar.IRefrescable
    {
        #region Campos Privados
        /// <summary>
        /// The notes panel is built on first read, not in the designer code. It is added to
        /// tabNotas6 before Dock is set to Fill, so it fills that tab. Its archive button is hidden
        /// and its maximized title is empty.
        /// </summary>
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6
        {
            get
            {
                if (_pnlPestañaNotas6 == null)
                {
                    this._pnlPestañaNotas6 = new Comun.Pestañas.pnlPestañaNotas();
                    this.tabNotas6.Controls.Add(this._pnlPestañaNotas6);
                    this._pnlPestañaNotas6.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaNotas6.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas6.mostrarBtnArchivar = false;
                    this._pnlPestañaNotas6.Name = "pnlPestañaNotas6";
                    this._pnlPestañaNotas6.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaNotas6.TabIndex = 49;
                    this._pnlPestañaNotas6.TituloNotasMaximizda = "";
                }
                return _pnlPestañaNotas6;
            }
        }
        /// <summary>
        /// The contacts panel is created lazily in tabContactos and starts with icodprincipal set
        /// to -1 instead of a real record code.
        /// </summary>
        private Comun.Contactos.pnlPestañaContactos pnlPestañaContactos
        {
            get
            {
                if (_pnlPestañaContactos == null)
                {
                    this._pnlPestañaContactos = new Comun.Contactos.pnlPestañaContactos();
                    this.tabContactos.Controls.Add(this._pnlPestañaContactos);
                    this._pnlPestañaContactos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaContactos.icodprincipal = -1;
                    this._pnlPestañaContactos.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaContactos.Name = "pnlPestañaContactos";
                    this._pnlPestañaContactos.Size = new System.Drawing.Size(830, 247);
                    this._pnlPestañaContactos.TabIndex = 0;
                }
                return _pnlPestañaContactos;
            }
        }
        /// <summary>
        /// The concepts panel is built on first read in tabConceptos. It has esEditarActuacion set
        /// to false and shows its grid buttons as images only.
        /// </summary>
        private Comun.Historial.Pestañas.pnlPestañaConceptos pnlPestañaConceptos
        {
            get
            {
                if (_pnlPestañaConceptos == null)
                {
                    this._pnlPestañaConceptos = new Comun.Historial.Pestañas.pnlPestañaConceptos();
                    this.tabConceptos.Controls.Add(this._pnlPestañaConceptos);
                    this._pnlPestañaConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaConceptos.esEditarActuacion = false;
                    this._pnlPestañaConceptos.EstiloBotonesGrid = Comun.Historial.Pestañas.pnlPestañaConceptos.EstiloBotones.SoloImagen;
                    this._pnlPestañaConceptos.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaConceptos.Name = "pnlPestañaConceptos";
                    this._pnlPestañaConceptos.Size = new System.Drawing.Size(830, 247);
                    this._pnlPestañaConceptos.TabIndex = 90;
                }
                return _pnlPestañaConceptos;
            }
        }
        /// <summary>
        /// The students, patients, third-party and clients panels share one panel type. Each has
        /// its own backing field and tab page, so reading one never creates or shares an instance
        /// with another.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaAlumnos
        {
            get
            {
                if (_pnlPestañaAlumnos == null)
                {
                    this._pnlPestañaAlumnos = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    this.tabAlumnos.Controls.Add(this._pnlPestañaAlumnos);
                    this._pnlPestañaAlumnos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaAlumnos.icodprincipal = -1;
                    this._pnlPestañaAlumnos.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaAlumnos.Name = "pnlPestañaAlumnos";
                    this._pnlPestañaAlumnos.Size = new System.Drawing.Size(830, 247);
                    this._pnlPestañaAlumnos.TabIndex = 0;
                }
                return _pnlPestañaAlumnos;
            }
        }
        /// <summary>
        /// Same lazy construction as the students panel, placed in tabPacientes with icodprincipal
        /// starting at -1.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaPacientes
        {
            get
            {
                if (_pnlPestañaPacientes == null)
                {
                    this._pnlPestañaPacientes = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    this.tabPacientes.Controls.Add(this._pnlPestañaPacientes);
                    this._pnlPestañaPacientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaPacientes.icodprincipal = -1;
                    this._pnlPestañaPacientes.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaPacientes.Name = "pnlPestañaPacientes";
                    this._pnlPestañaPacientes.Size = new System.Drawing.Size(830, 247);
                    this._pnlPestañaPacientes.TabIndex = 0;
                }
                return _pnlPestañaPacientes;
            }
        }
        /// <summary>
        /// Same lazy construction again, placed in tabTerceros with icodprincipal starting at -1.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaTerceros
        {
            get
            {
                if (_pnlPestañaTerceros == null)
                {
                    this._pnlPestañaTerceros = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    this.tabTerceros.Controls.Add(this._pnlPestañaTerceros);
                    this._pnlPestañaTerceros.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaTerceros.icodprincipal = -1;
                    this._pnlPestañaTerceros.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaTerceros.Name = "pnlPestañaTerceros";
                    this._pnlPestañaTerceros.Size = new System.Drawing.Size(830, 247);
                    this._pnlPestañaTerceros.TabIndex = 0;
                }
                return _pnlPestañaTerceros;
            }
        }
        /// <summary>
        /// The related-files panel starts with empty base and quick filters. It sets no Dock, so it
        /// keeps its fixed 828x249 size inside tabSegExpRelExp.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaExpedientes pnlPestañaExpRelacionados
        {
            get
            {
                if (_pnlPestañaExpRelacionados == null)
                {
                    this._pnlPestañaExpRelacionados = new Comun.Expedientes.Pestañas.pnlPestañaExpedientes();
                    this.tabSegExpRelExp.Controls.Add(this._pnlPestañaExpRelacionados);
                    this._pnlPestañaExpRelacionados.filtroBase = "";
                    this._pnlPestañaExpRelacionados.filtroRapido = "";
                    this._pnlPestañaExpRelacionados.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaExpRelacionados.Name = "pnlPestañaExpRelacionados";
                    this._pnlPestañaExpRelacionados.Size = new System.Drawing.Size(828, 249);
                    this._pnlPestañaExpRelacionados.TabIndex = 0;
                }
                return _pnlPestañaExpRelacionados;
            }
        }
        /// <summary>
        /// The custom-fields panel is created lazily in tabPersoX1 with image-only grid buttons and
        /// a fixed size, since no Dock is set.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaPersoX pnlPestañaPersox1
        {
            get
            {
                if (_pnlPestañaPersox1 == null)
                {
                    this._pnlPestañaPersox1 = new Comun.Expedientes.Pestañas.pnlPestañaPersoX();
                    this.tabPersoX1.Controls.Add(this._pnlPestañaPersox1);
                    this._pnlPestañaPersox1.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
                    this._pnlPestañaPersox1.Location = new System.Drawing.Point(3, 3);
                    this._pnlPestañaPersox1.Name = "pnlPestañaPersox1";
                    this._pnlPestañaPersox1.Size = new System.Drawing.Size(828, 249);
                    this._pnlPestañaPersox1.TabIndex = 0;
                }
                return _pnlPestañaPersox1;
            }
        }
        /// <summary>
        /// The reminders control is created with configuracion, instancia and Operador set to null
        /// and numEmpresa set to 0. Nothing here copies those values from the form's contexto, so
        /// whatever uses the control has to fill them first. It grows and shrinks with its content
        /// but keeps a minimum width of 791.
        /// </summary>
        private Recordatorios recordatorios1
        {
            get
            {
                if (_recordatorios1 == null)
                {
                    this._recordatorios1 = new Recordatorios();
                    this.tabRecordatorios.Controls.Add(this._recordatorios1);
                    this._recordatorios1.AutoScroll = true;
                    this._recordatorios1.AutoScrollMargin = new System.Drawing.Size(0, 10);
                    this._recordatorios1.AutoSize = true;
                    this._recordatorios1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this._recordatorios1.BackColor = System.Drawing.Color.White;
                    this._recordatorios1.configuracion = null;
                    this._recordatorios1.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._recordatorios1.instancia = null;
                    this._recordatorios1.Location = new System.Drawing.Point(0, 0);
                    this._recordatorios1.MinimumSize = new System.Drawing.Size(791, 0);
                    this._recordatorios1.Name = "recordatorios1";
                    this._recordatorios1.numEmpresa = 0;
                    this._recordatorios1.Operador = null;
                    this._recordatorios1.Size = new System.Drawing.Size(835, 219);
                    this._recordatorios1.TabIndex = 0;
                    this._recordatorios1.tipoPlantilla = default(Modelo.Plantillas.tipoPlantilla);
                }
                return _recordatorios1;
            }
        }
        /// <summary>
        /// The automatic reports panel scrolls its own content, with a 10-pixel bottom margin. It
        /// is not docked, so it keeps 834x210 inside tabInformes.
        /// </summary>
        private Comun.Historial.Pestañas.pnlInformesAutomaticos pnlInformesAutomaticosActuacion
        {
            get
            {
                if (_pnlInformesAutomaticosActuacion == null)
                {
                    this._pnlInformesAutomaticosActuacion = new Comun.Historial.Pestañas.pnlInformesAutomaticos();
                    this.tabInformes.Controls.Add(this._pnlInformesAutomaticosActuacion);
                    this._pnlInformesAutomaticosActuacion.AutoScroll = true;
                    this._pnlInformesAutomaticosActuacion.AutoScrollMargin = new System.Drawing.Size(0, 10);
                    this._pnlInformesAutomaticosActuacion.Location = new System.Drawing.Point(0, 0);
                    this._pnlInformesAutomaticosActuacion.Name = "pnlInformesAutomaticosActuacion";
                    this._pnlInformesAutomaticosActuacion.Size = new System.Drawing.Size(834, 210);
                    this._pnlInformesAutomaticosActuacion.TabIndex = 1;
                }
                return _pnlInformesAutomaticosActuacion;
            }
        }
        /// <summary>
        /// The clients panel is docked to fill tabClientes and starts with icodprincipal set to -1,
        /// like the other client-type panels.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaClientes
        {
            get
            {
                if (_pnlPestañaClientes == null)
                {
                    this._pnlPestañaClientes = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    this.tabClientes.Controls.Add(this._pnlPestañaClientes);
                    this._pnlPestañaClientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaClientes.icodprincipal = -1;
                    this._pnlPestañaClientes.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaClientes.Name = "pnlPestañaClientes";
                    this._pnlPestañaClientes.Size = new System.Drawing.Size(836, 253);
                    this._pnlPestañaClientes.TabIndex = 49;
                }
                return _pnlPestañaClientes;
            }
        }
        /// <summary>
        /// The ratings-request control sits at offset 2,13 in tabValoraciones with a fixed size. It
        /// is not docked.
        /// </summary>
        private SolicitudValoraciones solicitudValoracionesActuacionCliente
        {
            get
            {
                if (_solicitudValoracionesActuacionCliente == null)
                {
                    this._solicitudValoracionesActuacionCliente = new SolicitudValoraciones();
                    this.tabValoraciones.Controls.Add(this._solicitudValoracionesActuacionCliente);
                    this._solicitudValoracionesActuacionCliente.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    this._solicitudValoracionesActuacionCliente.Location = new System.Drawing.Point(2, 13);
                    this._solicitudValoracionesActuacionCliente.Name = "solicitudValoracionesActuacionCliente";
                    this._solicitudValoracionesActuacionCliente.Size = new System.Drawing.Size(832, 208);
                    this._solicitudValoracionesActuacionCliente.TabIndex = 2;
                }
                return _solicitudValoracionesActuacionCliente;
            }
        }
        /// <summary>
        /// The property name differs from its backing field, _pnlCostes. Anyone searching for the
        /// field must look for that name, not pnlCostesActu.
        /// </summary>
        private Comun.Historial.Pestañas.pnlCostes pnlCostesActu
        {
            get
            {
                if (_pnlCostes == null)
                {
                    this._pnlCostes = new Comun.Historial.Pestañas.pnlCostes();
                    this.tabCostes.Controls.Add(this._pnlCostes);
                    this._pnlCostes.AutoScroll = true;
                    this._pnlCostes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlCostes.Location = new System.Drawing.Point(0, 0);
                    this._pnlCostes.Name = "pnlCostes";
                    this._pnlCostes.Size = new System.Drawing.Size(836, 253);
                    this._pnlCostes.TabIndex = 143;
                }
                return _pnlCostes;
            }
        }
        #endregion

        #region Campos Publicos
        /// <summary>
        /// This is the action entity being edited. It can be null: actuacionPredefinida and
        /// VerCamposClase both guard against that before reading it.
        /// </summary>
        public Modelo.Entidades.IActuacion actuacion { get; set; }
        /// <summary>
        /// Outside code can read this but only the form itself can set it.
        /// </summary>
        public int linea { get; private set; }
        #endregion

        public bool grabarYSeguir { get; set; }

        private bool valorRealizadaOriginal { get; set; }
        /// <summary>
        /// These five properties read contexto again on each access and cache nothing, so a
        /// replaced contexto object is seen at once.
        /// </summary>
        private string instancia { get { return this.contexto.instancia; } }
        private int numEmpresa { get { return this.contexto.numEmpresa; } }
        private Modelo.Entidades.Operador operador { get { return this.contexto.operador; } }
        private Modelo.Entidades.config configuracion { get { return this.contexto.configuracion; } }
        private Modelo.Entidades.configgenerales configgen { get { return this.contexto.confGeneral; } }
        private DevExpress.XtraTab.XtraTabPage TabPrevio { get; set; }

        /// <summary>
        /// For opportunity forms this is the client code (Item2) of the first opportunity-client
        /// pair; otherwise it is the first entry of codigosCliente. With pairs [(7,42),(8,55)] it
        /// returns 42. An empty list throws: First() raises InvalidOperationException and the
        /// indexer raises ArgumentOutOfRangeException.
        /// </summary>
        private int FirstCodigoCliente
        {
            get
            {
                return this.esOportunidad ? this.codigosOportClient.First().Item2 : this.codigosCliente[0];
            }
        }

        /// <summary>
        /// This wraps the icodopor field, which the factory methods set directly on the new form.
        /// </summary>
        public int? Icodopor
        {
            get { return icodopor; }
            set { icodopor = value; }
        }

        /// <summary>
        /// The default action type for classes is fetched from the history service on first read. A
        /// null result is not stored, so a later read asks the service again.
        /// </summary>
        private string TipoActControlAsistencia
        {
            get
            {
                if (this._tipoActControlAsistencia == null)
                    this._tipoActControlAsistencia = ServicioHistorial.ObtenerTipoActuacionDefectoClases(
                        this.contexto);
                return this._tipoActControlAsistencia;
            }
        }

        /// <summary>
        /// The predefined action is loaded only when actuacion exists and has icodigoactupredef. It
        /// is looked up with the current instance and company codes. Setting this property to null
        /// clears the cached entity, so the next read loads it again from the current actuacion.
        /// </summary>
        private Modelo.Entidades.actuaci actuacionPredefinida
        {
            get
            {
                if (this._actuacionPredefinida == null && this.actuacion != null && this.actuacion.icodigoactupredef.HasValue)
                    this._actuacionPredefinida = ServicioHistorial.buscarActuacionPredefinida(
                        this.instancia,
                        this.numEmpresa,
                        this.actuacion.icodigoactupredef.Value);
                return this._actuacionPredefinida;
            }
            set
            {
                if (this._actuacionPredefinida != value)
                    this._actuacionPredefinida = value;
            }
        }

        /// <summary>
        /// This is a plain wrapper over tipoClase. The expediente factory passes a class type
        /// through to the constructor.
        /// </summary>
        public string TipoClase
        {
            get
            {
                return this.tipoClase;
            }
            set
            {
                this.tipoClase = value;
            }
        }

        /// <summary>
        /// The first value of the user combo list for "controlasistencia"/"tipoact" is taken as the
        /// class action type. If that value is an empty string, "Acción Formativa" is used instead.
        /// If the list has no entries, the field stays null, the property returns null and the next
        /// read queries again.
        /// </summary>
        internal string ActuacionPredefHorarioClases
        {
            get
            {
                if (_ActuacionPredefHorarioClases == null)
                {
                    var valores = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, "controlasistencia", "tipoact");
                    if (valores.Count > 0)
                        _ActuacionPredefHorarioClases = valores[0].valor;

                    if (_ActuacionPredefHorarioClases == "")
                        _ActuacionPredefHorarioClases = "Acción Formativa";
                }

                return _ActuacionPredefHorarioClases;
            }
        }

        /// <summary>
        /// The visibility rules are computed once from instance, configuration, general settings,
        /// operator and condicionalesAuxiliares. Later changes to any of these do not affect the
        /// cached result.
        /// </summary>
        private Modelo.Visibilidad.visibilidadHisto visibilidadHisto
        {
            get
            {
                if (this._visibilidadHisto == null)
                    this._visibilidadHisto = Modelo.Visibilidad.VisibilidadHistorial.ObtenerVisibilidad(
                        this.instancia, this.configuracion, this.configgen, this.operador, this.condicionalesAuxiliares);
                return this._visibilidadHisto;
            }
        }


        public int IdConsulta { get; set; }
        public int? codigoUsuario { get; set; }
        public string Descripcion
        {
            get
            {
                return descripcion;
            }
            set
            {
                descripcion = value;
            }
        }
        public string TipoActuacion
        {
            get
            {
                return tipoAct;
            }
            set
            {
                tipoAct = value;
            }
        }
        public bool Realizada
        {
            get
            {
                return realizada;
            }
            set
            {
                realizada = value;
            }
        }
        /// <summary>
        /// Reading this parses the text of the user number field with Convert.ToInt32. Empty or
        /// non-numeric text throws FormatException. Setting it writes the number back as text into
        /// the same field.
        /// </summary>
        public int Usuario
        {
            get
            {
                return Convert.ToInt32(mnTxtNumUsuario.CampoNumero.Text);
            }
            set
            {
                mnTxtNumUsuario.CampoNumero.Text = value.ToString();
            }
        }

        public int? UsuarioAgenda { get; set; }

        /// <summary>
        /// This is write-only: it ticks or clears the agenda checkbox directly and keeps no value
        /// of its own.
        /// </summary>
        public bool ForzarMarcaAgenda
        {
            set
            {
                this.mnChkAgenda.CampoCheck.Checked = value;
            }
        }
        public int? idBono { get; set; }

        /// <summary>
        /// Concepts count as enabled exactly when the configuration flag bversegclider is true.
        /// </summary>
        private bool conceptosActivados
        {
            get
            {
                return this.configuracion.bversegclider;
            }
        }

        public String[] FicherosAAñadir { get; set; }
        private Dictionary<String, Modelo.Entidades.propiedadesAdjun.ETipoRuta> FicherosAAñadirPredef { get; set; }

        //Autocompletado de las actuaciones predefinidas
        private Dictionary<String, Modelo.Entidades.actuaci> DescripcionesAutocompletado
        {
            // Each autocomplete getter runs the loader whenever its own backing field is null. The
            // loader is called again on every read until it sets that field.
            get
            {
                if (_DescripcionesAutocompletado == null)
                    CargarActuacionesPredefinidasAutocompletado();
                return _DescripcionesAutocompletado;
            }
        }

        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if (_TextosBusquedaDescripcion == null)
                    CargarActuacionesPredefinidasAutocompletado();
                return _TextosBusquedaDescripcion;
            }
        }

        /// <summary>
        /// File-based forms use the file-specific setting for the appointment status field; every
        /// other form uses the general setting.
        /// </summary>
        private bool VerCampoEstadoCita
        {
            get
            {
                return this.esExpediente ?
                    this.configuracion.bVerCampoEstadoCita_Expediente :
                    this.configuracion.bVerCampoEstadoCita;
            }
        }

        /// <summary>
        /// Class fields are shown only on file-based forms. The action type is taken from
        /// actuacion.tipo, then tipoAct, then the type combo text, and compared with
        /// ActuacionPredefHorarioClases. Example: with no actuacion, no tipoAct, combo text "Acción
        /// Formativa" and an empty configured value, the fallback makes the two match, so this
        /// returns true.
        /// </summary>
        private bool VerCamposClase
        {
            get
            {
                return this.esExpediente ?
                    (this.actuacion?.tipo ?? this.tipoAct ?? this.mnCbxTipoActuacion.CampoCombo.Text) ==
                    this.ActuacionPredefHorarioClases :
                    false;
            }
        }

        /// <summary>
        /// The rate field is only for forms not tied to files, and only when the configuration
        /// enables rate management.
        /// </summary>
        private bool VerCampoTarifa
        {
            get { return !this.esExpediente && this.configuracion.MostrarGestionTarifas; }
        }

        public event ActuacionGuardadaHandler ActuacionGuardada;

        /// <summary>
        /// All four conditions must hold: course control on, course session counting on, an
        /// individual attendance action, and at least one file code. Because &amp;&amp;
        /// short-circuits, esActuacionControlAsistenciaIndividual is not called when either
        /// configuration flag is off.
        /// </summary>
        private bool EsActuacionGestionIndividual
        {
            get
            {
                return this.configuracion.bcontrolcursos && this.configuracion.bcontadorsesionescurso &&
                    this.esActuacionControlAsistenciaIndividual() && this.codigosExp.Count > 0;
            }
        }


        #region Creación del formulario

        /// <summary>
        /// Builds a form for the given client codes, then sets icodopor and the created-actions
        /// notice flag on it before returning. These fields are set after construction, so the
        /// constructor cannot see them.
        /// </summary>
        public static frmEditarActuacion CrearFrmEditarActuacionCliente(
            Modelo.Contexto.ContextoUsu contexto,
            List<int> clientes,
            frmEditarActuacion.módulo modulo = módulo.GestorConsultas,
            int? icodopor = null,
            bool esGrabarYSeguir = false,
            bool esPlanIndividual = false,
            bool mostrarAvisoActusCreadas = false,
            bool realizada = false)
        {
            frmEditarActuacion frm = new frmEditarActuacion(contexto, clientes, modulo, esGrabarYSeguir, esPlanIndividual,
                realizada: realizada);
            frm.icodopor = icodopor;
            frm._mostrarAvisoActusCreadas = mostrarAvisoActusCreadas;
            return frm;
        }

        /// <summary>
        /// Files are passed as int arrays, and tipoClase and tipo go straight into the constructor.
        /// This factory does not set icodopor.
        /// </summary>
        public static frmEditarActuacion CrearFrmEditarActuacionExpediente(
            Modelo.Contexto.ContextoUsu contexto,
            List<int[]> expedientes,
            frmEditarActuacion.módulo modulo = módulo.GestorConsultas,
            bool esGrabarYSeguir = false,
            bool mostrarAvisoActusCreadas = false,
            string tipoClase = null,
            string tipo = null)
        {
            return new frmEditarActuacion(contexto, expedientes, modulo, esGrabarYSeguir, mostrarAvisoActusCreadas, tipoClase, tipo);
        }


        /// <summary>
        /// A single opportunity-client pair is handled as a one-client form. For [(10,200)], the
        /// client list is {200} and icodopor is 10. Two or more pairs, and also an empty list, go
        /// to the constructor that takes the whole list of pairs.
        /// </summary>
        public static frmEditarActuacion CrearFrmEditarActuacionOportunidades(
            Modelo.Contexto.ContextoUsu contexto,
            List<Tuple<int, int>> oportunidadesClientes,
            frmEditarActuacion.módulo modulo = módulo.GestorConsultas,
            bool esGrabarYSeguir = false,
            bool esPlanIndividual = false,
            bool mostrarAvisoActusCreadas = false,
            bool realizada = false)
        {
            frmEditarActuacion frm = null;
            // Only in the single-pair case is icodopor set from Item1. The multi-pair form keeps
            // the pairs themselves.
            if (oportunidadesClientes.Count == 1)
            {
                frm = new frmEditarActuacion(contexto, new List<int>() { oportunidadesClientes.First().Item2 },
                    modulo, esGrabarYSeguir, esPlanIndividual, realizada: realizada);
                frm.icodopor = oportunidadesClientes.First().Item1;
            }
            else
            {
                frm = new frmEditarActuacion(contexto, oportunidadesClientes, modulo, esGrabarYSeguir, esPlanIndividual, realizada: realizada);
            }
            // The notice flag is set after either branch, so both kinds of form get it.
            frm._mostrarAvisoActusCreadas = mostrarAvisoActusCreadas;
            return frm;
        }

        /// <summary>
        /// Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement 
        /// los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion),
        /// o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y
        /// complejidad de los constructores actuales
        /// </summary>
        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        public static frmEditarActuacion CrearFrmEditarActuacion(System.Windows.Forms.Control control, Modelo.Contexto.ContextoUsu contexto,
            string tipo, int codusu, DateTime fechaActuacion, string descripcion, bool realizada, bool agenda,
            bool esExpediente, int inumexp, int iyear, int icodcli,
            string horaInicio, string horaFin, string tiempo,
            bool esGrabarYSeguir = false, int? maxNumForm = null, string aula = null, bool crearactualmostrar = false)
        {
            // Forwards its arguments to the long positional constructor in the same order. Any
            // change to that constructor's parameter order must be matched here.
            return new frmEditarActuacion(contexto, tipo, codusu, fechaActuacion, descripcion, realizada, agenda, esExpediente,
                inumexp, iyear, icodcli, horaInicio, horaFin, tiempo, esGrabarYSeguir, aula, crearactualmostrar);
        }

        /// <summary>
        /// Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement 
        /// los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion),
        /// o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y
        /// complejidad de los constructores actuales
        /// </summary>
        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        public frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, int icodcli, bool soloRecobros, bool esGrabarYSeguir = false, bool esPlanIndividual = false, bool realizada = false)
            : this(contexto, icodcli, módulo.GestorConsultas, esGrabarYSeguir, false)
        {
            // The chained call passes false for realizada, so the field is set here from this
            // constructor's parameter. In plan mode the tabs menu is hidden and the PIA
            // configuration menu is shown; otherwise the reverse. The recovery-only flag is then
            // set to true.
            this.realizada = realizada;
            this.planTrabajo = esPlanIndividual;
            this.mnuPestanas.Visible = !planTrabajo;
            this.mnuConfiguracionPIA.Visible = planTrabajo;
            this.onlyRecobros = true;
        }

        /// <summary>
        /// Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement 
        /// los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion),
        /// o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y
        /// complejidad de los constructores actuales
        /// </summary>
        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        public frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, int icodcli, frmEditarActuacion.módulo modulo, bool esGrabarYSeguir = false, bool realizada = false) : this(contexto, new List<int>() { icodcli }, modulo, esGrabarYSeguir, false, false, realizada)
        {
            
        }
        #endregion
    }
}
