/*
 * Shows, in a grid list built on MNElementList, the personal-file records of one numbered type (1
 * to 5 and 7 to 10) that are linked to an expediente, and lets the user add, remove and edit those
 * links. CargarDatos(contexto, ...) must be called first: it stores the company context, the type
 * number, the expediente keys and an optional follow-up date and line, and then Inicializar builds
 * the columns, loads the table and wires the context menu. The type number, and whether fechaact
 * is null, pick the column layout, the data query, the selection dialog and the Alta or Baja
 * helper that is used. With no date (plain mode) the helpers call the storage service at once.
 * With a follow-up date they only change tabla. Removals of stored links are also queued in two
 * lists, which grabarCambiosRelacionExpperD1 and grabarCambiosRelacionSegexpperd1 replay when the
 * caller saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Comun.Seleccion;
using Modelo;
using Comun.AppContext;
using Modelo.Contexto;
using Comun.Auxiliar;
using System.ComponentModel;
using System.Configuration;
using Modelo.Entidades;
using Controles.IxraLix;
using Comun.Juridico;
using Comun.Vehiculos;
using Modelo.Configuracion;
using Modelo.Gestor;
using Modelo.Servicios.ServicioFicheros;
using Modelo.DAOs.Factorias;
using System.Data.SqlClient;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaPersoX : MNElementList
    {
        #region Variables

        /// <summary>
        /// Type number set by CargarDatos; every switch in the class keys on it. Only 1 to 5 and 7
        /// to 10 have cases, so any other number gives an empty column list, a null data table and
        /// no add action. Removal then just reloads, and editing falls back to the Entidad file
        /// kind.
        /// </summary>
        int numeroPerso;
        /// <summary>
        /// Expediente number and, below, its year; CargarDatos defaults both to -1, and
        /// EsExpediente is set only when neither is -1.
        /// </summary>
        int inumexp;
        int iyear;
        /// <summary>
        /// Null selects plain mode, where adds and removes reach storage at once. A value selects
        /// follow-up mode, with the wider column set and saving deferred to the grabarCambios
        /// methods.
        /// </summary>
        DateTime? fechaact = null;
        /// <summary>
        /// Line of the follow-up entry this panel edits. CargarDatosExternos resets it to -1, and
        /// after that BajaInmueblesRelacionadosConSegExp no longer queues removals.
        /// </summary>
        int linea;
        /// <summary>
        /// True only after CargarDatos received both an expediente number and a year other than -1.
        /// While false, the CargarDatos override returns null and Altas and EliminarElemento only
        /// reload the table.
        /// </summary>
        bool EsExpediente = false;
        #endregion


        #region Variables Privadas
        /// <summary>
        /// Follow-up links removed from the grid, replayed by grabarCambiosRelacionSegexpperd1
        /// through desasociarBienSegexpRelExpperD1.
        /// </summary>
        List<TuplaSegexprelexpperd1> listaEliminarSegexpperD1 = new List<TuplaSegexprelexpperd1>();
        /// <summary>
        /// Stored links removed from the grid (only rows whose line is not -1), replayed as
        /// deletions by grabarCambiosRelacionExpperD1.
        /// </summary>
        List<Tuplaexpperd1> listaEliminarExpperD1 = new List<Tuplaexpperd1>();
        #endregion

        #region Estructuras
        /// <summary>
        /// Full key of a follow-up link: the panel's own expediente, year, date and line, followed
        /// by the related expediente, year, line and code, in the same order
        /// desasociarBienSegexpRelExpperD1 takes them.
        /// </summary>
        private struct TuplaSegexprelexpperd1
        {
            public int inumexp;
            public int iyear;
            public DateTime dfechaact;
            public int linea;
            public int inumexprel;
            public int iyearrel;
            public int linearel;
            public int codigorel;

            public TuplaSegexprelexpperd1(int inumexp, int iyear, DateTime dfechaact, int linea, int inumexprel, int iyearrel, int linearel, int codigorel)
            {
                this.inumexp = inumexp;
                this.iyear = iyear;
                this.dfechaact = dfechaact;
                this.linea = linea;
                this.inumexprel = inumexprel;
                this.iyearrel = iyearrel;
                this.linearel = linearel;
                this.codigorel = codigorel;
            }
        }



        /// <summary>
        /// Key of a link between an expediente and a personal-file record.
        /// BajaInmueblesRelacionados and BajaFicheroLibreRelacionado fill inumexprel and iyearrel
        /// with the panel's own inumexp and iyear, and grabarCambiosRelacionExpperD1 reads only
        /// linearel and codigorel back.
        /// </summary>
        private struct Tuplaexpperd1
        {
            public int inumexprel;
            public int iyearrel;
            public int linearel;
            public int codigorel;

            public Tuplaexpperd1(int inumexprel, int iyearrel, int linearel, int codigorel)
            {
                this.inumexprel = inumexprel;
                this.iyearrel = iyearrel;
                this.linearel = linearel;
                this.codigorel = codigorel;
            }
        }

        #endregion



        #region Propiedades

        /// <summary>
        /// Grid button style; starts as text only.
        /// </summary>
        private Disenho.EstiloBotones _estiloBotonesGrid = Disenho.EstiloBotones.SoloTexto;
        public Disenho.EstiloBotones EstiloBotonesGrid
        {
            get
            {
                return _estiloBotonesGrid;
            }
            set
            {
                // Only an actual change of style triggers the visibility update below.
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Reassigning the current value reapplies visibility, so the panel that
                    // matches the new style becomes the shown one.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        private bool _mostrarBotonesGrid = true;

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return _mostrarBotonesGrid;
            }
            set
            {
                // At most one of the two button panels is visible. SoloImagen uses
                // pnlBotonesGridImagen and every other style uses pnlBotonesGrid, and the other
                // panel is always hidden. Example: style SoloTexto with value true shows
                // pnlBotonesGrid and hides pnlBotonesGridImagen.
                switch (_estiloBotonesGrid)
                {
                    case Disenho.EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                // Stored after the panels are set, so the EstiloBotonesGrid setter can replay it.
                _mostrarBotonesGrid = value;
            }
        }

        /// <summary>
        /// Passed as the argument of CargarTabla when Inicializar runs.
        /// </summary>
        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        [DefaultValue(true)]
        public Boolean HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set
            {
                _habilitarEdicion = value;
            }
        }
        private Boolean _habilitarEdicion = true;
        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the designer controls; nothing is loaded until CargarDatos(contexto, ...)
        /// supplies the context and keys.
        /// </summary>
        public pnlPestañaPersoX()
        {
            InitializeComponent();
        }

        #endregion

        #region Funciones

        /// <summary>
        /// Called from CargarDatos after the context and keys are stored, because column building
        /// and loading read numeroPerso, fechaact and EsExpediente. The columns are defined before
        /// the table is loaded.
        /// </summary>
        private void Inicializar()
        {
            CrearRejilla();
            CargarTabla(RecargarSiempre);
            DeshabilitarEdicion();

            // Each call attaches another set of click handlers, so calling CargarDatos twice on
            // the same instance makes every menu click run its action twice.
            ConfigurarMenuContextual();

            _ignorarValidacionPKs = true;
            MostrarBotonModificar = false;
        }


        /// <summary>
        /// Builds the column list for the current type and mode, then passes it to the base
        /// CrearRejilla with the layout file name and "descripcion". The follow-up layouts carry
        /// the hidden key columns inumexprel, inumexp, linearel, iyear and linea, which the
        /// selection getters and crearExpperd1 read.
        /// </summary>
        private void CrearRejilla()
        {
            string nombreFichero = null;
            // Layout file name exists only for an expediente panel. For example, numeroPerso 2
            // gives Comun\EditarPerso2\gridPerso2; otherwise it stays null.
            if (EsExpediente)
                nombreFichero = "Comun\\EditarPerso" + numeroPerso + "\\gridPerso" + numeroPerso;
            // The otrostexto columns take this flag and the otrosfecha columns take the next one.
            // A missing key, or any value other than "1", gives false.
            bool persoXotrosTexto = (Convert.ToString(ConfigurationManager.AppSettings["persoXotrosTexto"]) == "1");
            bool persoXotrosFecha = (Convert.ToString(ConfigurationManager.AppSettings["persoXotrosFecha"]) == "1");
      
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // Types 1, 2 and 7 to 10 switch layout on fechaact. Types 3, 4 and 5 have a single
            // layout each. Any other number leaves the list empty.
            switch (numeroPerso)
            {
                case 1:
                    // Type 1 follow-up layout: the related expediente's data, labels for perso5
                    // and perso18 to perso21 from table FormPer1, and then the otrosnum, estado,
                    // otrostexto and otrosfecha fields of expperD1, which crearExpperd1 later
                    // reads back.
                    if (fechaact.HasValue)
                    {
                        columnas.Add(new ColumnaGridTexto("Codigo", "codigo", 50));
                        columnas.Add(new ColumnaGridTexto("Descripcion", "descripcion", 100));
                        columnas.Add(new ColumnaGridTexto("Numero Exp.", "expediente", 50));
                        columnas.Add(new ColumnaGridTexto("Año", "year", 40));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer1", "Perso5FormPerX|0", 1, "perso5"), "perso5", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer1", "Perso18FormPerX|0", 1), "perso18", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer1", "Perso19FormPerX|0", 1), "perso19", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer1", "Perso20FormPerX|0", 1), "perso20", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer1", "Perso21FormPerX|0", 1), "perso21", 80, true, false));
                        columnas.Add(new ColumnaGridTexto("Referencia Cliente", "refCliente", 40));
                        columnas.Add(new ColumnaGridTexto("Tercero Principal", "tercero", 100));
                        columnas.Add(new ColumnaGridTexto("Tipo Exp.", "tipoexpediente", 80));
                        columnas.Add(new ColumnaGridTexto("", "inumexprel", 30, false));//Columna oculta
                        columnas.Add(new ColumnaGridTexto("", "inumexp", 30, false));//Columna Oculta
                        columnas.Add(new ColumnaGridTexto("", "linearel", 50, false));//Columna oculta
                        columnas.Add(new ColumnaGridTexto("", "iyear", 30, false));//Columna Oculta
                        columnas.Add(new ColumnaGridTexto("", "linea", 50, false));//Columna Oculta

                        // Numeric columns use format "0.00"; because their names contain
                        // "otrosnum", GridEditingControlShowing limits which keys can be typed
                        // into them.
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum1", "otrosnum1"), "otrosnum1", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum2", "otrosnum2"), "otrosnum2", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum3", "otrosnum3"), "otrosnum3", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum4", "otrosnum4"), "otrosnum4", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum5", "otrosnum5"), "otrosnum5", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum6", "otrosnum6"), "otrosnum6", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosnum7", "otrosnum7"), "otrosnum7", 80, true, false, "0.00"));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("estado1", "estado1"), "estado1", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("estado2", "estado2"), "estado2", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("estado3", "estado3"), "estado3", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("estado4", "estado4"), "estado4", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("estado5", "estado5"), "estado5", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("estado6", "estado6"), "estado6", 80, true, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto1", "otrostexto1"), "otrostexto1", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto2", "otrostexto2"), "otrostexto2", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto3", "otrostexto3"), "otrostexto3", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto4", "otrostexto4"), "otrostexto4", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto5", "otrostexto5"), "otrostexto5", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto6", "otrostexto6"), "otrostexto6", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrostexto7", "otrostexto7"), "otrostexto7", 80, persoXotrosTexto, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha1", "otrosfecha1"), "otrosfecha1", 80, persoXotrosFecha));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha2", "otrosfecha2"), "otrosfecha2", 80, persoXotrosFecha));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha3", "otrosfecha3"), "otrosfecha3", 80, persoXotrosFecha));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha4", "otrosfecha4"), "otrosfecha4", 80, persoXotrosFecha));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha5", "otrosfecha5"), "otrosfecha5", 80, persoXotrosFecha));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha6", "otrosfecha6"), "otrosfecha6", 80, persoXotrosFecha));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("otrosfecha7", "otrosfecha7"), "otrosfecha7", 80, persoXotrosFecha));
                    }
                    else
                    {
                        // Type 1 plain layout lists the record's own Perso fields; IBAN, address
                        // details, extra phones, web page, the registration date and the numeric
                        // fields are added as hidden columns.
                        columnas.Add(new ColumnaGridTexto("Núm.Inmueble", "codigo", 50));
                        columnas.Add(new ColumnaGridTexto("Descripción", "Perso1", 150));
                        columnas.Add(new ColumnaGridTexto("Dirección", "Perso6", 50));
                        columnas.Add(new ColumnaGridTexto("Teléfono1", "Perso3", 50));
                        columnas.Add(new ColumnaGridTexto("Móvil", "Perso13", 50));
                        columnas.Add(new ColumnaGridTexto("Fax", "Perso4", 50));
                        columnas.Add(new ColumnaGridTexto("Correo Electrónico", "Perso14", 50));
                        columnas.Add(new ColumnaGridTexto("NIF/CIF", "Perso2", 50));
                        columnas.Add(new ColumnaGridTexto("IBAN", "Perso5", 50, false));
                        columnas.Add(new ColumnaGridTexto("Población", "Perso7", 50, false));
                        columnas.Add(new ColumnaGridTexto("Código Postal", "Perso8", 50, false));
                        columnas.Add(new ColumnaGridTexto("Provincia", "Perso9", 50, false));
                        columnas.Add(new ColumnaGridTexto("Nacionalidad", "Perso10", 50, false));
                        columnas.Add(new ColumnaGridTexto("Teléfono2", "Perso11", 50, false));
                        columnas.Add(new ColumnaGridTexto("Teléfono3", "Perso12", 50, false));
                        columnas.Add(new ColumnaGridTexto("Página Web", "Perso15", 50, false));
                        columnas.Add(new ColumnaGridFecha("Fecha Alta", "fechaalta", 80, false));
                        columnas.Add(new ColumnaGridTexto("Num1", "PersoNum1", 50, false));
                        columnas.Add(new ColumnaGridTexto("Num2", "PersoNum2", 50, false));
                        columnas.Add(new ColumnaGridTexto("Num3", "PersoNum3", 50, false));
                        columnas.Add(new ColumnaGridTexto("Num4", "PersoNum4", 50, false));
                        columnas.Add(new ColumnaGridTexto("Num5", "PersoNum5", 50, false));
                        columnas.Add(new ColumnaGridTexto("", "linea", 80, false));
                    }
                    break;
                case 2:
                    // Type 2 follow-up layout: the same key columns as type 1, but perso5 is the
                    // only extra field.
                    if (fechaact.HasValue)
                    {
                        columnas.Add(new ColumnaGridTexto("Codigo", "codigo", 50));
                        columnas.Add(new ColumnaGridTexto("Descripcion", "descripcion", 100));
                        columnas.Add(new ColumnaGridTexto("Numero Exp.", "expediente", 50));
                        columnas.Add(new ColumnaGridTexto("Año", "year", 40));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso5FormPerX|0", 1, "perso5"), "perso5", 80, true, false));
                        columnas.Add(new ColumnaGridTexto("Referencia Cliente", "refCliente", 40));
                        columnas.Add(new ColumnaGridTexto("Tercero Principal", "tercero", 100));
                        columnas.Add(new ColumnaGridTexto("Tipo Exp.", "tipoexpediente", 80));
                        columnas.Add(new ColumnaGridTexto("", "inumexprel", 30, false));//Columna oculta
                        columnas.Add(new ColumnaGridTexto("", "inumexp", 30, false));//Columna Oculta
                        columnas.Add(new ColumnaGridTexto("", "linearel", 50, false));//Columna oculta
                        columnas.Add(new ColumnaGridTexto("", "iyear", 30, false));//Columna Oculta
                        columnas.Add(new ColumnaGridTexto("", "linea", 50, false));//Columna Oculta
                    }
                    else
                    {
                        // Type 2 plain layout: labels come from table FormPer2 with key suffix |1,
                        // with the field name passed as the last argument; codigo and linea are
                        // hidden.
                        columnas.Add(new ColumnaGridTexto("", "codigo", 50, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso1FormPerX|1", 1, "perso1"), "perso1", 100));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso2FormPerX|1", 1, "perso2"), "perso2", 50));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso3FormPerX|1", 1, "perso3"), "perso3", 40));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso4FormPerX|1", 1, "perso4"), "perso4", 40, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso5FormPerX|1", 1, "perso5"), "perso5", 100, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso6FormPerX|1", 1, "perso6"), "perso6", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso7FormPerX|1", 1, "perso7"), "perso7", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso8FormPerX|1", 1, "perso8"), "perso8", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso9FormPerX|1", 1, "perso9"), "perso9", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso10FormPerX|1", 1, "perso10"), "perso10", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso11FormPerX|1", 1, "perso11"), "perso11", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso12FormPerX|1", 1, "perso12"), "perso12", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso13FormPerX|1", 1, "perso13"), "perso13", 80));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso14FormPerX|1", 1, "perso14"), "perso14", 80));
                        columnas.Add(new ColumnaGridTexto(Etiqueta("FormPer2", "Perso15FormPerX|1", 1, "perso15"), "perso15", 80, false));
                        columnas.Add(new ColumnaGridTexto("", "linea", 80, false));

                    }
                    break;

                // Type 4 has one layout whatever fechaact is; its personum and PersoFecha1 fields
                // are the ones AltaVehiculoRelacionado fills.
                case 4:
                    columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
                    columnas.Add(new ColumnaGridTexto("", "linea", 80, false));
                    columnas.Add(new ColumnaGridTexto("Marca", "Perso2", 150));
                    columnas.Add(new ColumnaGridTexto("Modelo", "Perso3", 150));
                    columnas.Add(new ColumnaGridTexto("Matrícula", "Perso1", 50));
                    columnas.Add(new ColumnaGridTexto("Fecha Matrícula", "PersoFecha1", 50));
                    columnas.Add(new ColumnaGridTexto("Todo Riesgo", "Perso5", 50));
                    columnas.Add(new ColumnaGridTexto("Franquicia", "Perso4", 50));
                    columnas.Add(new ColumnaGridTexto("Presupuesto Reparación", "personum4", 50, false));
                    columnas.Add(new ColumnaGridTexto("Factura Reparación", "personum5", 50, false));
                    columnas.Add(new ColumnaGridTexto("Valor de Mercado", "personum3", 50, false));
                    columnas.Add(new ColumnaGridTexto("Valor Venal", "personum1", 50, false));
                    columnas.Add(new ColumnaGridTexto("Valor Restos", "personum2", 50, false));
                    break;
                // Types 3 and 5 share one layout. Its estado column is filled by
                // AltaFicheroLibreRelacionado for type 5.
                case 3:
                case 5:
                    columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
                    columnas.Add(new ColumnaGridTexto("", "linea", 80, false));
                    columnas.Add(new ColumnaGridTexto("Nombre", "Perso1", 150));
                    columnas.Add(new ColumnaGridTexto("NIF/CIF", "Perso2", 150));
                    columnas.Add(new ColumnaGridTexto("Teléfono 1", "Perso3", 80));
                    columnas.Add(new ColumnaGridTexto("Fax", "Perso4", 80));
                    columnas.Add(new ColumnaGridTexto("Dirección", "Perso6", 80));
                    columnas.Add(new ColumnaGridTexto("Población", "Perso7", 80));
                    columnas.Add(new ColumnaGridTexto("Código Postal", "Perso8", 80));
                    columnas.Add(new ColumnaGridTexto("Provincia", "Perso9", 80));
                    columnas.Add(new ColumnaGridTexto("Nacionalidad", "Perso10", 80));
                    columnas.Add(new ColumnaGridTexto("Teléfono 2", "Perso11", 80));
                    columnas.Add(new ColumnaGridTexto("Teléfono 3", "Perso12", 80));
                    columnas.Add(new ColumnaGridTexto("Móvil", "Perso13", 80));
                    columnas.Add(new ColumnaGridTexto("Correo Electrónico", "Perso14", 80));
                    columnas.Add(new ColumnaGridTexto("Página Web", "Perso15", 80));
                    columnas.Add(new ColumnaGridTexto("Estado", "estado", 80));
                    break;
                case 7:
                case 8:
                case 9:
                case 10:
                    // Label table and key suffix come from the type number: numeroPerso 8 gives
                    // table FormPer8 and keys such as Perso1FormPerX|7.
                    string nombreFormulario = "FormPer" + numeroPerso;
                    int codigoEtiqueta = numeroPerso - 1;
                    if (fechaact.HasValue)
                    {
                        columnas.Add(new ColumnaGridTexto("Codigo", "codigo", 50));
                        columnas.Add(new ColumnaGridTexto("Descripcion", "descripcion", 100));
                        columnas.Add(new ColumnaGridTexto("Numero Exp.", "expediente", 50));
                        columnas.Add(new ColumnaGridTexto("Año", "year", 40));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso5FormPerX|0", 1, "perso5"), "perso5", 80, true, false));
                        columnas.Add(new ColumnaGridTexto("Referencia Cliente", "refCliente", 40));
                        columnas.Add(new ColumnaGridTexto("Tercero Principal", "tercero", 100));
                        columnas.Add(new ColumnaGridTexto("Tipo Exp.", "tipoexpediente", 80));
                        columnas.Add(new ColumnaGridTexto("", "inumexprel", 30, false));//Columna oculta
                        columnas.Add(new ColumnaGridTexto("", "inumexp", 30, false));//Columna Oculta
                        columnas.Add(new ColumnaGridTexto("", "linearel", 50, false));//Columna oculta
                        columnas.Add(new ColumnaGridTexto("", "iyear", 30, false));//Columna Oculta
                        columnas.Add(new ColumnaGridTexto("", "linea", 50, false));//Columna Oculta
                    }
                    else
                    {
                        // Plain layout for types 7 to 10: perso5 has a fixed IBAN header, perso13
                        // has a fixed Móvil header, and there is no perso10 column.
                        columnas.Add(new ColumnaGridTexto("", "codigo", 50, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso1FormPerX|" + codigoEtiqueta.ToString(), 1, "perso1"), "perso1", 100));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso2FormPerX|" + codigoEtiqueta.ToString(), 1, "perso2"), "perso2", 50));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso3FormPerX|" + codigoEtiqueta.ToString(), 1, "perso3"), "perso3", 40));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso4FormPerX|" + codigoEtiqueta.ToString(), 1, "perso4"), "perso4", 40, false));
                        columnas.Add(new ColumnaGridTexto("IBAN", "perso5", 150, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso6FormPerX|" + codigoEtiqueta.ToString(), 1, "perso6"), "perso6", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso7FormPerX|" + codigoEtiqueta.ToString(), 1, "perso7"), "perso7", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso8FormPerX|" + codigoEtiqueta.ToString(), 1, "perso8"), "perso8", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso9FormPerX|" + codigoEtiqueta.ToString(), 1, "perso9"), "perso9", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso11FormPerX|" + codigoEtiqueta.ToString(), 1, "perso11"), "perso11", 80, false));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso12FormPerX|" + codigoEtiqueta.ToString(), 1, "perso12"), "perso12", 80, false));
                        columnas.Add(new ColumnaGridTexto("Móvil", "perso13", 80));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso14FormPerX|" + codigoEtiqueta.ToString(), 1, "perso14"), "perso14", 80));
                        columnas.Add(new ColumnaGridTexto(Etiqueta(nombreFormulario, "Perso15FormPerX|" + codigoEtiqueta.ToString(), 1, "perso15"), "perso15", 80, false));
                        columnas.Add(new ColumnaGridTexto("", "linea", 80, false));
                    }
                    break;
            }

            CrearRejilla(columnas, nombreFichero, "descripcion");
        }

        /// <summary>
        /// Shortcut for labels of table expperD1 with type 2. For example, Etiqueta("estado1",
        /// "estado1") calls ObtenerEtiqueta(_instancia, _numEmpresa, "expperD1", "estado1", 2,
        /// "estado1").
        /// </summary>
        private string Etiqueta(string campoTexto, string campo = null)
        {
            return Etiqueta("expperD1", campoTexto, 2, campo);
        }

        /// <summary>
        /// Resolves a column header through Etiquetas.ObtenerEtiqueta using the company context
        /// that CargarDatos stores, so it can only give proper results after that call.
        /// </summary>
        private string Etiqueta(string tabla, string campoTexto, int tipo, string campo = null)
        {
            return Modelo.Gestor.Etiquetas.ObtenerEtiqueta(_instancia, _numEmpresa, tabla, campoTexto, tipo, campo);
        }

        /// <summary>
        /// Chooses the query that fills the grid table. Returns null when the panel is not tied to
        /// an expediente or numeroPerso has no case.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            DataTable dt = null;
            switch (numeroPerso)
            {
                case 1:
                    if (EsExpediente)
                    { 
                        // Plain type 1 reads the records linked to the expediente, the same call
                        // that types 2 to 10 use.
                        if (!fechaact.HasValue)
                        {
                            dt = ServicioExpedientes.obtenerFicheroPersonalExpedientes(_instancia, _numEmpresa, numeroPerso, inumexp, iyear);
                        }
                        else
                        {
                            // Year 1 is the year of DateTime.MinValue, so a default date queries
                            // with DateTime.Now and line -1. Any other date is passed through
                            // together with the panel's linea.
                            if (fechaact.Value.Year == 1)
                            {
                                dt = ServicioFicherosPersonales.infoFicherosPersonalesAndExpRelDeExpediente(_instancia, _numEmpresa, inumexp, iyear, DateTime.Now, -1);
                            }
                            else
                                dt = ServicioFicherosPersonales.infoFicherosPersonalesAndExpRelDeExpediente(_instancia, _numEmpresa, inumexp, iyear, Convert.ToDateTime(fechaact), linea);
                        }
                    }
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 7:
                case 8:
                case 9:
                case 10:
                    if (EsExpediente)
                    {
                        dt = ServicioExpedientes.obtenerFicheroPersonalExpedientes(_instancia, _numEmpresa, numeroPerso, inumexp, iyear);
                    }
                    break;

            }
            return dt;
        }

        /// <summary>
        /// The -1 passed to getElementoGrid is the value that ModificarElemento's codigo &gt;= 0
        /// check rejects as no selection.
        /// </summary>
        int getCodigoSeleccionado()
        {
            Int32 codigo = getElementoGrid<Int32>("codigo", -1);
            return codigo;
        }
        /// <summary>
        /// Related expediente number, taken from the hidden inumexprel column of the follow-up
        /// layout.
        /// </summary>
        int getInumexpSeleccionado()
        {
            Int32 inume = getElementoGrid<Int32>("inumexprel", -1);
            return inume;
        }
        /// <summary>
        /// Reads the visible year column, which in the follow-up layout holds the related
        /// expediente's year; the hidden iyear column is not used here.
        /// </summary>
        int getIyearSeleccionado()
        {
            Int32 year = getElementoGrid<Int32>("year", -1);
            return year;
        }
        /// <summary>
        /// Plain rows keep their line in linea and follow-up rows keep it in linearel, so the
        /// column read follows fechaact. New plain rows carry -1 here.
        /// </summary>
        int getLineaSeleccionada()
        {
            if (!fechaact.HasValue)
                return getElementoGrid<Int32>("linea", -1);
            else
                return getElementoGrid<Int32>("linearel", -1);
        }

        /// <summary>
        /// Opens the selection dialog that fits the type and mode. On OK, an expediente panel adds
        /// the choice through the type's Alta helper and refreshes the grid. A panel without an
        /// expediente only reloads the table.
        /// </summary>
        protected override void Altas()
        {

            switch (numeroPerso) { 
                case 1:
                    if (!fechaact.HasValue)
                    {//Numero Perso Normal
                        // Single selection: idSeleccionado is the code that is added.
                        frmSeleccionarFichero f = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmuebles);
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            if (EsExpediente)
                            {
                                AltaInmueblesRelacionados(f.idSeleccionado, inumexp, iyear);
                                GridRefresh();
                            }
                            else
                            {
                                CargarTabla(true);
                            }
                        }
                    }
                    else
                    {//Numero Perso de Expediente
                        // Follow-up mode picks a record together with the expediente it belongs
                        // to. The add therefore receives the selected code, expediente number and
                        // year instead of the panel's own.
                        frmSeleccionarPersoX f = new frmSeleccionarPersoX(bco, Seleccion.TipoPersoX.Perso1, inumexp, iyear, false);
                        if (f.ShowDialog(this) == DialogResult.OK)
                        {
                            if (EsExpediente)
                            {
                                AltaInmueblesRelacionadosConSegExp(f.codSeleccionado, f.inumexpSeleccionado, f.iyearSeleccionado);
                                GridRefresh();
                            }
                            else
                            {
                                CargarTabla(true);
                            }
                        }
                    }
                    break;
                case 2:
                    frmSeleccionarFichero f2 = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Entidad);
                    if (f2.ShowDialog() == DialogResult.OK)
                    {
                        if (EsExpediente)
                        {
                            // Only the first code of listaSeleccionados is added, because the
                            // return inside the loop leaves Altas after it. With an empty list the
                            // loop body never runs and the table is reloaded instead.
                            foreach (int fichero in f2.listaSeleccionados)
                            {
                                AltaPersoRelacionada(fichero, inumexp, iyear);
                                GridRefresh();
                                return;
                            }
                        }
                        CargarTabla(true);
                    }
                    break;
                case 3:
                    frmSeleccionarFichero f3 = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado);
                    if (f3.ShowDialog() == DialogResult.OK)
                    {
                        if (EsExpediente)
                        {
                            foreach (int fichero in f3.listaSeleccionados)
                            {
                                // Type 3 reuses AltaPersoRelacionada with numPerso 3 instead of
                                // its default 2.
                                AltaPersoRelacionada(fichero, inumexp, iyear, 3);
                                GridRefresh();
                                return;
                            }
                        }
                        CargarTabla(true);
                    }
                    break;
                case 4:
                    frmSeleccionarFichero f4 = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Vehiculos);
                    if (f4.ShowDialog() == DialogResult.OK)
                    {
                        if (EsExpediente)
                        {
                            foreach (int fichero in f4.listaSeleccionados)
                            {
                                // Vehicles go through AltaVehiculoRelacionado, which also copies
                                // the numeric and date fields.
                                AltaVehiculoRelacionado(fichero, inumexp, iyear);
                                GridRefresh();
                                return;
                            }
                        }
                        CargarTabla(true);
                    }
                    break;

                case 5:
                    // Plain type 5 picks from the Abogados file. Follow-up mode uses
                    // frmSeleccionarPersoX, but then passes only the chosen code, with the panel's
                    // own expediente number and year.
                    if (!fechaact.HasValue)
                    {
                        frmSeleccionarFichero f5 = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados);
                        if (f5.ShowDialog() == DialogResult.OK)
                        {
                            if (EsExpediente)
                            {
                                AltaFicheroLibreRelacionado(f5.idSeleccionado, inumexp, iyear, 5);
                                GridRefresh();
                            }
                            else
                            {
                                CargarTabla(true);
                            }
                        }
                    }
                    else
                    {
                        frmSeleccionarPersoX f51 = new frmSeleccionarPersoX(bco, Seleccion.TipoPersoX.Perso5, inumexp, iyear, false);
                        if (f51.ShowDialog(this) == DialogResult.OK)
                        {
                            if (EsExpediente)
                            {
                                // Type 5 keeps the plain layout columns, so the selected record is
                                // added with the plain type 5 add.
                                AltaFicheroLibreRelacionado(f51.codSeleccionado, inumexp, iyear, 5);
                                GridRefresh();
                            }
                            else
                            {
                                CargarTabla(true);
                            }
                        }
                    }
                    break;

                case 7:
                case 8:
                case 9:
                case 10:
                    // ObtenerTipoFicheroNumPerso maps the type number to the file kind that the
                    // dialog lists.
                    frmSeleccionarFichero f7 = new frmSeleccionarFichero(bco, Modelo.Servicios.ServicioFicheros.ServicioFicheros.ObtenerTipoFicheroNumPerso(numeroPerso));
                    if (f7.ShowDialog() == DialogResult.OK)
                    {
                        if (EsExpediente)
                        {
                            foreach (int fichero in f7.listaSeleccionados)
                            {
                                AltaFicheroLibreRelacionado(fichero, inumexp, iyear, numeroPerso);
                                GridRefresh();
                                return;
                            }
                        }
                        CargarTabla(true);
                    }
                    break; 
            }

        }


        /// <summary>
        /// Removes the selected link. For type 1 on an expediente it first checks that tabla has a
        /// row with the selected keys; if so, the matching Baja helper removes the selected row and
        /// the method returns. Otherwise control falls through to a reload.
        /// </summary>
        protected override void EliminarElemento()
        {

            switch (numeroPerso)
            {
                case 1:
                    //Comprobar si es perso de seguimiento
                    Int32 numexpAux = -1;
                    // Both keys stay -1 in plain mode, where only linea and codigo are checked.
                    Int32 iyearAux = -1;

                    if (fechaact.HasValue)
                    {
                        numexpAux = getInumexpSeleccionado();
                        iyearAux = getIyearSeleccionado();
                    }

                    // This local hides the field linea for the rest of the method;
                    // BajaInmueblesRelacionadosConSegExp checks the field.
                    int linea = getLineaSeleccionada();
                    int codigo = getCodigoSeleccionado();

                    if (EsExpediente)
                    {
                        //Operacion sobre perso normal
                        if (!fechaact.HasValue)
                        {//Baja perso normal
                            // Field<int> throws on a DBNull cell, so every row must hold codigo
                            // and linea. A row added in this session has linea -1 and still
                            // matches when it is selected.
                            if (tabla.AsEnumerable().Where(x => x.Field<int>("codigo") == codigo && x.Field<int>("linea") == linea).Count() > 0)
                            {
                                BajaInmueblesRelacionados(linea, codigo);
                                return;
                            }
                        }
                        else
                        {//Baja perso seguimiento
                            // Follow-up rows match on related expediente number, year and
                            // linearel; the code is not part of this check.
                            if (tabla.AsEnumerable().Where(x => x.Field<int>("inumexprel") == numexpAux && x.Field<int>("year") == iyearAux && x.Field<int>("linearel") == linea).Count() > 0)
                            {
                                BajaInmueblesRelacionadosConSegExp(numexpAux, iyearAux, linea, codigo);
                                return;
                            }
                        }
                    }
                    break;

                case 2:
                case 3:
                case 4:
                case 5:
                case 7:
                case 8:
                case 9:
                case 10:
                    if (EsExpediente)
                    {
                        // Types 2 to 10 skip the existence check and remove the selected row
                        // directly.
                        int linea2 = getLineaSeleccionada();
                        int codigo2 = getCodigoSeleccionado();
                        BajaFicheroLibreRelacionado(linea2, codigo2, numeroPerso);
                        return;
                    }
                    break;
            }
            // Reached when the panel has no expediente, numeroPerso has no case, or the type 1
            // check finds no matching row.
            CargarTabla(true);

        }



        /// <summary>
        /// Opens the editor for the selected record and reloads the table only when the editor
        /// returns OK.
        /// </summary>
        protected override void ModificarElemento()
        {
            int codigo = getCodigoSeleccionado();

            Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipo;
            // Maps the type number to the file kind for frmEditarJuridico; numbers without a case,
            // such as 6, use Entidad.
            switch (numeroPerso)
            {
                case 1:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmuebles;
                    break;
                case 2:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Entidad;
                    break;
                case 3:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado;
                    break;
                case 4:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Vehiculos;
                    break;
                case 5:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados;
                    break;
                case 7:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados;
                    break;
                case 8:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores;
                    break;
                case 9:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Notarías;
                    break;
                case 10:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.registropublico;
                    break;
                default:
                    tipo = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Entidad;
                    break;

            }


            if (codigo >= 0)
            {
                bool Mod = false;

                // Type 4 opens the vehicle editor, which takes no file kind, so tipo is used only
                // by the other branch.
                if (numeroPerso == 4)
                {
                    frmEditarVehiculo f2 = new frmEditarVehiculo(bco, codigo);
                    Mod = (f2.ShowDialog(this) == DialogResult.OK);
                }
                else
                {
                    frmEditarJuridico f2 = new frmEditarJuridico(bco, tipo, codigo);
                    Mod = (f2.ShowDialog(this) == DialogResult.OK);
                }
                if (Mod)
                    CargarTabla(true);
            }
        }

        /// <summary>
        /// Looks up the type 1 record by code and rejects it, with a message, when the lookup
        /// returns null or tabla already holds that code. Otherwise it appends a row with linea -1,
        /// which the Baja helpers read as a row with nothing to queue.
        /// </summary>
        private void AltaInmueblesRelacionados(int codigo, int inumexp, int iyear)
        {
            Modelo.Entidades.persoX inmueble = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(_instancia, _numEmpresa, codigo, 1);
            if (inmueble == null)
                MessageBox.Show("No se ha podido recuperar el Objeto", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (tabla.AsEnumerable().Where(x => x.Field<Int32>("codigo") == codigo).Count() > 0)
                MessageBox.Show("Ya se añadio el objeto a la actuacion", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                DataRow dr = tabla.NewRow();
                dr["codigo"] = inmueble.Codigo;
                dr["perso1"] = inmueble.Perso1;
                dr["perso2"] = inmueble.Perso2;
                dr["perso3"] = inmueble.Perso3;
                dr["perso4"] = inmueble.Perso4;
                dr["perso5"] = inmueble.Perso5;
                dr["perso6"] = inmueble.Perso6;
                dr["perso7"] = inmueble.Perso7;
                dr["perso8"] = inmueble.Perso8;
                dr["perso9"] = inmueble.Perso9;
                dr["perso10"] = inmueble.Perso10;
                dr["perso11"] = inmueble.Perso11;
                dr["perso12"] = inmueble.Perso12;
                dr["perso13"] = inmueble.Perso13;
                dr["perso14"] = inmueble.Perso14;
                dr["perso15"] = inmueble.Perso15;
                // Numeric fields are set only when present; otherwise the cell keeps the value
                // NewRow gave it.
                if (inmueble.PersoNum1.HasValue)
                    dr["PersoNum1"] = inmueble.PersoNum1;
                if (inmueble.PersoNum2.HasValue)
                    dr["PersoNum2"] = inmueble.PersoNum2;
                if (inmueble.PersoNum3.HasValue)
                    dr["PersoNum3"] = inmueble.PersoNum3;
                if (inmueble.PersoNum4.HasValue)
                    dr["PersoNum4"] = inmueble.PersoNum4;
                if (inmueble.PersoNum5.HasValue)
                    dr["PersoNum5"] = inmueble.PersoNum5;

                dr["linea"] = -1;


                tabla.Rows.Add(dr);
                // The only caller runs in plain mode, so the link is written to storage as soon as
                // the row is added.
                if (!fechaact.HasValue)
                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(_instancia, _numEmpresa, inumexp, iyear, inmueble.Codigo,1);
            }
        }

        /// <summary>
        /// Follow-up add: loads the record with its expediente data and copies the first returned
        /// row into tabla. Nothing is stored here; grabarCambiosRelacionSegexpperd1 saves the row
        /// later.
        /// </summary>
        private void AltaInmueblesRelacionadosConSegExp(int codigo, int inumexp, int iyear)
        {
            DataTable dt = Modelo.Factorias.Servicios.ServicioFicherosPersonales.infoFicheroPersonalAndExpRel(_instancia, _numEmpresa, inumexp, iyear, codigo);
            // Zero rows means the record could not be found. Duplicates are judged by related
            // expediente, year and code, so the same code linked through two expedientes can
            // appear twice.
            if (dt.Rows.Count == 0)
                MessageBox.Show("No se ha podido recuperar el Objeto", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (tabla.AsEnumerable().Where(x => x.Field<Int32>("inumexprel") == inumexp && x.Field<Int32>("year") == iyear && x.Field<Int32>("codigo") == codigo).Count() > 0)
                MessageBox.Show("Ya se añadio el objeto a la actuacion", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                DataRow dr = tabla.NewRow();
                DataRow dr58 = dt.Rows[0];
                dr["codigo"] = dr58["codigo"];
                dr["descripcion"] = dr58["descripcion"];
                dr["perso5"] = dr58["perso5"];
                dr["expediente"] = dr58["expediente"];
                dr["year"] = dr58["year"];
                dr["refCliente"] = dr58["refCliente"];
                dr["tercero"] = dr58["tercero"];
                dr["tipoexpediente"] = dr58["tipoexpediente"];
                dr["inumexprel"] = dr58["inumexprel"];
                // inumexp and iyear here are the parameters (the expediente chosen in
                // frmSeleccionarPersoX), which hide the fields of the same names.
                dr["inumexp"] = inumexp;
                dr["iyear"] = iyear;
                dr["linearel"] = dr58["linearel"];
                // The otrostexto and otrosfecha columns are not copied and keep NewRow's values;
                // crearExpperd1 later turns a DBNull text into an empty string.
                dr["estado1"] = dr58["estado1"];
                dr["estado2"] = dr58["estado2"];
                dr["estado3"] = dr58["estado3"];
                dr["estado4"] = dr58["estado4"];
                dr["estado5"] = dr58["estado5"];
                dr["estado6"] = dr58["estado6"];
                dr["otrosnum1"] = dr58["otrosnum1"];
                dr["otrosnum2"] = dr58["otrosnum2"];
                dr["otrosnum3"] = dr58["otrosnum3"];
                dr["otrosnum4"] = dr58["otrosnum4"];
                dr["otrosnum5"] = dr58["otrosnum5"];
                dr["otrosnum6"] = dr58["otrosnum6"];
                dr["otrosnum7"] = dr58["otrosnum7"];
                dr["perso18"] = dr58["perso18"];
                dr["perso19"] = dr58["perso19"];
                dr["perso20"] = dr58["perso20"];
                dr["perso21"] = dr58["perso21"];
                tabla.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Queues a stored link (linearel not -1) for grabarCambiosRelacionExpperD1 and removes the
        /// grid's selected row from tabla. In plain mode it also deletes the link at once, with
        /// type 1.
        /// </summary>
        private void BajaInmueblesRelacionados(int linearel, int codigorel)
        {
            if (linearel != -1)
            {
                listaEliminarExpperD1.Add(new Tuplaexpperd1(inumexp, iyear, linearel, codigorel));
            }
            // The row removed is the selected grid row, not one looked up by linearel and
            // codigorel; EliminarElemento has already checked that a matching row exists.
            tabla.Rows.Remove(this.GetFilaSeleccionada().Row);
            GridRefresh();
            if (!fechaact.HasValue)
                Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarEnlaceFicheroPersonalExpediente(_instancia, _numEmpresa, inumexp, iyear, linearel,1,codigorel);

        }
        /// <summary>
        /// Follow-up removal: queues the full key for grabarCambiosRelacionSegexpperd1 and removes
        /// the selected row. Nothing is deleted in storage here.
        /// </summary>
        private void BajaInmueblesRelacionadosConSegExp(int inumexprel, int iyearrel, int linearel, int codigorel)
        {
            // Tests the field linea, the panel's own follow-up line, not the linearel parameter.
            // After CargarDatosExternos it is -1, so nothing is queued.
            if (linea != -1)
            {
                // The only caller runs in follow-up mode, so fechaact has a value when it is
                // converted here.
                listaEliminarSegexpperD1.Add(new TuplaSegexprelexpperd1(inumexp, iyear, Convert.ToDateTime(fechaact), linea, inumexprel, iyearrel, linearel, codigorel));
            }
            tabla.Rows.Remove(this.GetFilaSeleccionada().Row);
            GridRefresh();
        }



        /// <summary>
        /// Adds a record of type numPerso (2 unless another is given) by copying its fifteen Perso
        /// fields into a new row with linea -1. A failed lookup or a code already in tabla is
        /// rejected with a message.
        /// </summary>
        private void AltaPersoRelacionada(int codigo, int inumexp, int iyear, int numPerso = 2)
        {
            Modelo.Entidades.persoX perso = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(_instancia, _numEmpresa, codigo, numPerso);
            if (perso == null)
                MessageBox.Show("No se ha podido recuperar el Objeto", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (tabla.AsEnumerable().Where(x => x.Field<Int32>("codigo") == codigo).Count() > 0)
                MessageBox.Show("Ya se añadio el objeto a la actuacion", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                DataRow dr = tabla.NewRow();
                dr["codigo"] = perso.Codigo;
                dr["perso1"] = perso.Perso1;
                dr["perso2"] = perso.Perso2;
                dr["perso3"] = perso.Perso3;
                dr["perso4"] = perso.Perso4;
                dr["perso5"] = perso.Perso5;
                dr["perso6"] = perso.Perso6;
                dr["perso7"] = perso.Perso7;
                dr["perso8"] = perso.Perso8;
                dr["perso9"] = perso.Perso9;
                dr["perso10"] = perso.Perso10;
                dr["perso11"] = perso.Perso11;
                dr["perso12"] = perso.Perso12;
                dr["perso13"] = perso.Perso13;
                dr["perso14"] = perso.Perso14;
                dr["perso15"] = perso.Perso15;
                dr["linea"] = -1;

                tabla.Rows.Add(dr);
                // Plain mode writes the link at once, under the same type number used for the
                // lookup.
                if (!fechaact.HasValue)
                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(_instancia, _numEmpresa, inumexp, iyear, perso.Codigo, numPerso);
            }
        }

        /// <summary>
        /// Shared add for types 5 and 7 to 10. It uses the same lookup, duplicate check and row
        /// copy as the other Alta helpers, also copies estado, and words its messages from the file
        /// kind's label.
        /// </summary>
        private void AltaFicheroLibreRelacionado(int codigo, int inumexp, int iyear, int ficheroPerso)
        {
            Modelo.Entidades.persoX fichero = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(_instancia, _numEmpresa, codigo, ficheroPerso);
            // Gender agreement for the messages: type 5 gets "La" and ending "a", every other type
            // gets "El" and "o". So a type 5 duplicate reads "La " + label + " ya está añadida en
            // el expediente.".
            string letra = (ficheroPerso==5)? "a" : "o";
            string articulo = (ficheroPerso == 5) ? "La" : "El";

            string nombreTablaDesdeTipoFichero = "";
            // When the type maps to no file kind, the label stays empty and the generic Objeto
            // messages are shown instead.
            Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero? tipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.ObtenerTipoFicheroPersoX(ficheroPerso);
            if (tipoFichero.HasValue)
                nombreTablaDesdeTipoFichero = Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(tipoFichero.Value, false).ToLower();
            
            if (fichero == null)
            {
                if (!string.IsNullOrEmpty(nombreTablaDesdeTipoFichero))
                    MessageBox.Show(string.Format("No se ha podido recuperar {0} {1}.", articulo, nombreTablaDesdeTipoFichero), string.Format("Añadir {0}", nombreTablaDesdeTipoFichero), MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("No se ha podido recuperar el Objeto", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (tabla.AsEnumerable().Where(x => x.Field<Int32>("codigo") == codigo).Count() > 0)
            {
                if (!string.IsNullOrEmpty(nombreTablaDesdeTipoFichero))
                    MessageBox.Show(string.Format("{0} {1} ya está añadid{2} en el expediente.", articulo, nombreTablaDesdeTipoFichero, letra), string.Format("Añadir {0}", nombreTablaDesdeTipoFichero), MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Ya se añadio el objeto a la actuacion", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DataRow dr = tabla.NewRow();
                dr["codigo"] = fichero.Codigo;
                dr["perso1"] = fichero.Perso1;
                dr["perso2"] = fichero.Perso2;
                dr["perso3"] = fichero.Perso3;
                dr["perso4"] = fichero.Perso4;
                dr["perso5"] = fichero.Perso5;
                dr["perso6"] = fichero.Perso6;
                dr["perso7"] = fichero.Perso7;
                dr["perso8"] = fichero.Perso8;
                dr["perso9"] = fichero.Perso9;
                dr["perso10"] = fichero.Perso10;
                dr["perso11"] = fichero.Perso11;
                dr["perso12"] = fichero.Perso12;
                dr["perso13"] = fichero.Perso13;
                dr["perso14"] = fichero.Perso14;
                dr["perso15"] = fichero.Perso15;
                // estado is copied here but not by AltaPersoRelacionada.
                dr["estado"] = fichero.estado;
                dr["linea"] = -1;

                tabla.Rows.Add(dr);
                if (!fechaact.HasValue)
                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(_instancia, _numEmpresa, inumexp, iyear, fichero.Codigo, ficheroPerso);
            }
        }

        /// <summary>
        /// Queues stored links for grabarCambiosRelacionExpperD1, removes the selected row, and in
        /// plain mode deletes the link immediately under ficheroPerso. The queued tuple keeps no
        /// type number, and grabarCambiosRelacionExpperD1 replays it with type 1.
        /// </summary>
        private void BajaFicheroLibreRelacionado(int linearel, int codigorel, int ficheroPerso)
        {
            // Rows added in this session carry -1 and are not queued.
            if(linearel!=-1)
                listaEliminarExpperD1.Add(new Tuplaexpperd1(inumexp, iyear, linearel,codigorel));
            tabla.Rows.Remove(this.GetFilaSeleccionada().Row);
            GridRefresh();
            if (!fechaact.HasValue)
                Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarEnlaceFicheroPersonalExpediente(_instancia, _numEmpresa, inumexp, iyear, linearel, ficheroPerso, codigorel);
        }

        /// <summary>
        /// Type 4 add. Unlike AltaInmueblesRelacionados, it writes DBNull explicitly for each
        /// missing number or date, so every cell of the new row is set.
        /// </summary>
        private void AltaVehiculoRelacionado(int codigo, int inumexp, int iyear)
        {
            Modelo.Entidades.persoX vehiculo4 = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(_instancia, _numEmpresa, codigo, 4);
            if (vehiculo4 == null)
                MessageBox.Show("No se ha podido recuperar el vehículo", "Añadir Vehículo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (tabla.AsEnumerable().Where(x => x.Field<Int32>("codigo") == codigo).Count() > 0)
                MessageBox.Show("El vehículo ya está añadido en el expediente", "Añadir Vehículo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                DataRow dr = tabla.NewRow();
                dr["codigo"] = vehiculo4.Codigo;
                dr["perso1"] = vehiculo4.Perso1;
                dr["perso2"] = vehiculo4.Perso2;
                dr["perso3"] = vehiculo4.Perso3;
                dr["perso4"] = vehiculo4.Perso4;
                dr["perso5"] = vehiculo4.Perso5;
                dr["perso6"] = vehiculo4.Perso6;
                dr["perso7"] = vehiculo4.Perso7;
                dr["perso8"] = vehiculo4.Perso8;
                dr["perso9"] = vehiculo4.Perso9;
                dr["perso10"] = vehiculo4.Perso10;
                dr["perso11"] = vehiculo4.Perso11;
                dr["perso12"] = vehiculo4.Perso12;
                dr["perso13"] = vehiculo4.Perso13;
                dr["perso14"] = vehiculo4.Perso14;
                dr["perso15"] = vehiculo4.Perso15;
                if (!vehiculo4.PersoNum1.HasValue)
                    dr["personum1"] = DBNull.Value;
                else
                    dr["personum1"] = vehiculo4.PersoNum1;
                if (!vehiculo4.PersoNum2.HasValue)
                    dr["personum2"] = DBNull.Value;
                else
                    dr["personum2"] = vehiculo4.PersoNum2;
                if (!vehiculo4.PersoNum3.HasValue)
                    dr["personum3"] = DBNull.Value;
                else
                    dr["personum3"] = vehiculo4.PersoNum3;
                if (!vehiculo4.PersoNum4.HasValue)
                    dr["personum4"] = DBNull.Value;
                else
                    dr["personum4"] = vehiculo4.PersoNum4;
                if (!vehiculo4.PersoNum5.HasValue)
                    dr["personum5"] = DBNull.Value;
                else
                    dr["personum5"] = vehiculo4.PersoNum5;
                if (!vehiculo4.PersoFecha1.HasValue)
                    dr["persofecha1"] = DBNull.Value;
                else
                    dr["persofecha1"] = vehiculo4.PersoFecha1;
                dr["linea"] = -1;

                tabla.Rows.Add(dr);
                if (!fechaact.HasValue)
                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.anhadirFicheroPersonalAExpediente(_instancia, _numEmpresa, inumexp, iyear, vehiculo4.Codigo, 4);
            }
        }

        /// <summary>
        /// Turns a follow-up row into an expperDX keyed by the related expediente: inumexprel, year
        /// and linearel become INumExp, IYear and Linea. Convert.ToInt32 throws on DBNull, so these
        /// columns and codigo must be filled. A DBNull text becomes an empty string through
        /// ToString, and numbers and dates go through the nullable helpers of
        /// FactoriaConexionSqlServer.
        /// </summary>
        private Modelo.Entidades.expperDX crearExpperd1(DataRow dt)
        {
            Modelo.Entidades.expperDX p1 = new Modelo.Entidades.expperDX();

            p1.Codigo = Convert.ToInt32(dt["codigo"]);
            p1.INumExp = Convert.ToInt32(dt["inumexprel"]);
            p1.IYear = Convert.ToInt32(dt["year"]);
            p1.Linea = Convert.ToInt32(dt["linearel"]);
            p1.estado1 = dt["estado1"].ToString();
            p1.estado2 = dt["estado2"].ToString();
            p1.estado3 = dt["estado3"].ToString();
            p1.estado4 = dt["estado4"].ToString();
            p1.estado5 = dt["estado5"].ToString();
            p1.estado6 = dt["estado6"].ToString();
            p1.otrosnum1 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum1"]);
            p1.otrosnum2 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum2"]);
            p1.otrosnum3 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum3"]);
            p1.otrosnum4 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum4"]);
            p1.otrosnum5 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum5"]);
            p1.otrosnum6 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum6"]);
            p1.otrosnum7 = FactoriaConexionSqlServer.getNullableDecimal(dt["otrosnum7"]);
            p1.otrostexto1 = dt["otrostexto1"].ToString();
            p1.otrostexto2 = dt["otrostexto2"].ToString();
            p1.otrostexto3 = dt["otrostexto3"].ToString();
            p1.otrostexto4 = dt["otrostexto4"].ToString();
            p1.otrostexto5 = dt["otrostexto5"].ToString();
            p1.otrostexto6 = dt["otrostexto6"].ToString();
            p1.otrostexto7 = dt["otrostexto7"].ToString();
            p1.otrosfecha1 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha1"]);
            p1.otrosfecha2 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha2"]);
            p1.otrosfecha3 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha3"]);
            p1.otrosfecha4 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha4"]);
            p1.otrosfecha5 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha5"]);
            p1.otrosfecha6 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha6"]);
            p1.otrosfecha7 = FactoriaConexionSqlServer.getNullableDateTime(dt["otrosfecha7"]);
            return p1;
        }
        /// <summary>
        /// Always saves under type 1, so both grabarCambios methods store their rows as type 1
        /// links.
        /// </summary>
        private void instertarActualizarExpperD1(string instancia, int numEmpresa, Modelo.Entidades.expperDX p1)
        {
                ServicioFicherosPersonales.anhadirActualizarFicheroPersonalAExpediente(instancia, numEmpresa, p1, 1);
        }

        /// <summary>
        /// Wires the three menu items to the base Altas, Bajas and Modificar actions and fills the
        /// {0} in their designer texts with the title for numeroPerso. After the first call the
        /// placeholder is gone, so later calls leave the texts unchanged.
        /// </summary>
        private void ConfigurarMenuContextual()
        {
            mnuAlta.Click += (s, e) => { Altas(); };
            mnuBaja.Click += (s, e) => { Bajas(); };
            mnuModificar.Click += (s, e) => { Modificar(); };

            // TituloFormPerX is indexed by the type number, so it must have an entry for
            // numeroPerso.
            string nombre = AppContext.AppContext.EtiquetasIni.TituloFormPerX[this.numeroPerso];
            mnuAlta.Text = string.Format(mnuAlta.Text, nombre);
            mnuBaja.Text = string.Format(mnuBaja.Text, nombre);
            mnuModificar.Text = string.Format(mnuModificar.Text, nombre);
        }

        /// <summary>
        /// Entry point: stores the user context and company keys, the type, the expediente keys,
        /// the date and the line, then builds and loads the panel. When called with only contexto
        /// and numeroPerso, the keys stay -1, EsExpediente stays false and the data load gets null.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int numeroPerso, int inumexp = -1, int iyear = -1, DateTime? fechaact = null, int linea = -1)
        {
            this.bco = contexto;
            this._instancia = contexto.instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._operador = contexto.operador;

            this.numeroPerso = numeroPerso;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.fechaact = fechaact;
            this.linea = linea;
            // Both keys must differ from -1; for example, inumexp 120 with iyear -1 still leaves
            // EsExpediente false. Nothing here sets it back to false.
            if ((inumexp != -1) && (iyear != -1))
                EsExpediente = true;
            Inicializar();
        }
        /// <summary>
        /// Loads a table supplied by the caller instead of querying. linea is reset to -1 first, so
        /// follow-up removals on that data are no longer queued.
        /// </summary>
        public void CargarDatosExternos(DataTable datos)
        {
            linea = -1;
            base.CargarDatosExternos(datos);
        }

        /// <summary>
        /// Saves type 1 links: replays the queued deletions with the panel's inumexp and iyear,
        /// then upserts every row still in tabla through crearExpperd1, so tabla must have the
        /// follow-up columns that method reads. The queue is not emptied here.
        /// </summary>
        public void grabarCambiosRelacionExpperD1(string instancia, int numEmpresa)
        {
            if (listaEliminarExpperD1.Count > 0)
            {
                foreach (var item in listaEliminarExpperD1)
                {
                    Modelo.Factorias.Servicios.ServicioFicherosPersonales.borrarEnlaceFicheroPersonalExpediente(instancia, numEmpresa, inumexp, iyear, item.linearel, 1, item.codigorel);
                }
            }
            // Every remaining row is written, whether it changed or not.
            foreach (DataRow item in tabla.Rows)
            {
                Modelo.Entidades.expperDX p1 = this.crearExpperd1(item);
                this.instertarActualizarExpperD1(instancia, numEmpresa, p1);
            }
        }
        /// <summary>
        /// Saves the follow-up links of one entry, given by the inumexp, iyear, fecha and linea
        /// parameters, which hide the fields. First it undoes each queued association using the key
        /// stored in its tuple; then it upserts every row and associates it with that entry.
        /// </summary>
        public void grabarCambiosRelacionSegexpperd1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            if (listaEliminarSegexpperD1.Count > 0)
            {
                foreach (var item in listaEliminarSegexpperD1)
                {
                    Modelo.Factorias.Servicios.ServicioHistorial.desasociarBienSegexpRelExpperD1(instancia, numEmpresa, item.inumexp, item.iyear, item.dfechaact, item.linea, item.inumexprel, item.iyearrel, item.linearel, item.codigorel);

                }
            }

            foreach (DataRow item in tabla.Rows)
            {
                Modelo.Entidades.expperDX p1 = this.crearExpperd1(item);
                instertarActualizarExpperD1(instancia, numEmpresa, p1);
                // Values are read by column position 8, 4, 9 and 0, so the column order of the
                // loaded table must not change.
                Modelo.Factorias.Servicios.ServicioHistorial.asociarBienSegexpRelExpperD1(instancia, numEmpresa, inumexp, iyear, fecha, linea, Convert.ToInt32(item[8]), Convert.ToInt32(item[4]), Convert.ToInt32(item[9]),Convert.ToInt32(item[0]));
            }

        }
        /// <summary>
        /// Returns a separate table with the same schema and rows, or null when no table was ever
        /// loaded. ImportRow keeps each row's values and state, and later edits to tabla do not
        /// touch the copy.
        /// </summary>
        public DataTable obtenerCopiaDatos()
        {
            DataTable dtaux = null;
            if (tabla != null)
            {//No ha entrado nunca y se guarda expediente
                dtaux = tabla.Clone();
                foreach (DataRow row in tabla.Rows)
                    dtaux.ImportRow(row);
            }
            return dtaux;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// DataGridView reuses its editing TextBox across cells, so the key filter is detached
        /// first and attached again only for columns whose name contains "otrosnum". Without the
        /// removal, a text column edited after a numeric one would keep the filter, and repeated
        /// edits would stack handlers.
        /// </summary>
        protected override void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            GarraNix dgv = (sender as GarraNix);
            // Desuscribir el evento existente, si existe
            e.Control.KeyPress -= new KeyPressEventHandler(grid_KeyPress);

            // Obtener el nombre de la columna que se eta editando
            string columnName = dgv.Columns[dgv.CurrentCell.ColumnIndex].Name;

            // Substring match covers otrosnum1 to otrosnum7.
            if (columnName.Contains("otrosnum"))
            {

                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(grid_KeyPress);
                }
            }
        }

        /// <summary>
        /// Lets through control keys, digits and one decimal separator typed as '.', which is
        /// turned into ','. A typed ',' is blocked by the first test, since only '.' passes it, and
        /// later tests only ever set Handled to true. Examples: text "12" plus '.' gives "12,";
        /// text "12,5" plus '.' is blocked as a second comma; empty text plus '.' is blocked.
        /// </summary>
        void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                e.Handled = true;
            //Si es un punto, lo pasamos a coma
            if (e.KeyChar == '.')
                e.KeyChar = ',';
            // only allow one ','
            if (e.KeyChar == ',' && (sender as TextBox).Text.IndexOf(',') > -1)
                e.Handled = true;
            // Blocks a leading comma. Only the text length is checked, not the caret position.
            if (e.KeyChar == ',' && (sender as TextBox).Text.Length <= 0)
                e.Handled = true;

        }


        /// <summary>
        /// A right click opens the context menu at the screen cursor position. Baja and Modificar
        /// are enabled only when a row is selected, while Alta stays enabled.
        /// </summary>
        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Boolean haySeleccionado = GetFilaSeleccionada() != null;
                mnuBaja.Enabled = haySeleccionado;
                mnuModificar.Enabled = haySeleccionado;
                menuContextual.Show(Cursor.Position);
            }
        }

        #endregion




    }

}
