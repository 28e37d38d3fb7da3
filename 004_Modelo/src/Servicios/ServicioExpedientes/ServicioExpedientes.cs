/*
 * Service logic for case records ("expedientes"), kept as a partial class over data-access objects
 * taken from factories when each instance is built. Creating a case fills missing fields from the
 * case type, the note templates and the company's accounting accounts, stores it, then advances
 * the number counters and seeds its phases and document folders. Most other methods wrap a single
 * data-access call: they log any failure through LogManager and rethrow it, usually as a new
 * exception with a Spanish message. The purge path deletes collections, invoices, accounting
 * lines, documents and mail links before it removes the case itself. A case number and year can
 * also be packed into one 64-bit id and unpacked again.
 */
using PdfiumViewer;
using System;
using System.Data;

using System.Linq;
using Modelo.DAOs.ComunDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.ClientesDao;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.DAOs.BusquedaDao;
using System.Collections.Generic;
using Modelo.Auxiliar;
using System.IO;
using System.Management.Instrumentation;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioExpedientes.ServicioExpedientes;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Multiplier that packs a case number and a year into one id. The year takes the low four
        /// decimal digits, so it must stay between 0 and 9999 to round-trip.
        /// </summary>
        private const Int32 FACTOR_ID = 10000;

        /// <summary>
        /// Prefix for the names of tabs built at run time, one per case type.
        /// </summary>
        public const string TAB_DINAM = "pgTabExpDinam";  

        /// <summary>
        /// Packs number and year as number × 10000 + year. Example: case 25 of 2023 gives 25 ×
        /// 10000 + 2023 = 252023, which parseIdExpediente splits back into 25 and 2023.
        /// </summary>
        public  static Int64 getIdExpediente(int inumexp,int iyear)
        {
            return (Int64)(inumexp * FACTOR_ID) + (Int64)iyear;
        }

        #region Estados

        /// <summary>
        /// Enrollment status names compared against the case's status text. The end-of-course
        /// status begins with the same text as the enrolled status.
        /// </summary>
        public const string ESTADOMATRICULADO = "Matriculado";
        /// <summary>
        /// Instance-level list of course types that are treated as fixed; it holds the single entry
        /// "Curso".
        /// </summary>
        public readonly string[] TIPOS_CURSO_FIJOS = { "Curso" };
        public const string ESTADOFINDECURSO = "Matriculado. Fin de Curso";
        public const string ESTADORESERVADO = "Reservado";
        public const string ESTADOINTERESADO = "Interesado";
        public const string ESTADOPDTCAMBIO = "Pendiente Cambio";
        public const string ESTADOBAJA = "Baja";
        public const string ESTADOPENDIENTEDEMATRICULAR = "Pendiente de Matricular";
        #endregion

        /// <summary>
        /// Data-access objects resolved from the DAO factory once per service instance, and shared
        /// by every method of that instance.
        /// </summary>
        private ExpedientesDaoEntityFramework ExpedientesDao = Factorias.FactoriaDAOs.ExpedientesDAO;
        private ComunDaoSqlServer ComunDao = Factorias.FactoriaDAOs.ComunDAO;
        private BusquedaDaoSqlServer BusquedaDao = Factorias.FactoriaDAOs.BusquedaDAO;
        private ClientesDaoEntityFramework ClientesDao = Factorias.FactoriaDAOs.ClientesDAO;

        /// <summary>
        /// Monday to Friday, the days counted as teaching days.
        /// </summary>
        public static readonly List<DayOfWeek> diasLectivos = new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday };

        /// <summary>
        /// Maps from a string key to a list of status names. Each service instance starts with all
        /// six of them empty.
        /// </summary>
        private Dictionary<string, List<string>> _ESTADOS_CURSO_ALUMNO_ALL = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> _ESTADOS_CURSO_ALUMNO_OCUPACION = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> _ESTADOS_CURSO_PACIENTE_ALL = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> _ESTADOS_CURSO_PACIENTE_OCUPACION = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> _ESTADOS_CURSO_CLIENTE_ALL = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> _ESTADOS_CURSO_CLIENTE_OCUPACION = new Dictionary<string, List<string>>();

        /// <summary>
        /// Builds a tab name from the prefix plus the type's tipoexp1 value. For example, type 3
        /// gives "pgTabExpDinam3".
        /// </summary>
        public static string GetNombrePestañaDinamica (tipoexp pestaña)
        {
            return $"{TAB_DINAM}{pestaña.tipoexp1 }";
        }
       
        /// <summary>
        /// Matches any name that contains the prefix anywhere, not just at the start.
        /// </summary>
        public static bool EsPestanaDinamica(string name)
        {
            return name.Contains(TAB_DINAM);
        }

        /// <summary>
        /// Reverses getIdExpediente with integer division and remainder. Example: 252023 / 10000 =
        /// 25 is the number and 252023 % 10000 = 2023 is the year.
        /// </summary>
        public static void parseIdExpediente (long idExpediente, out int inumexp, out int iyear)
        {
            inumexp = (int)idExpediente / FACTOR_ID;
            iyear = (int)idExpediente % FACTOR_ID;
        }

        #region Metodos publicos

        /// <summary>
        /// Fills the case's gaps before storing it, then updates the counters, phases and folders.
        /// The configuration is loaded only when the caller passes none; callers that already hold
        /// it can pass it in and save that query.
        /// </summary>
        public int crearExpediente(string instancia, int numEmpresa, expedien expediente, config configuracion = null)
        {
            try
            {
                if (configuracion == null)
                    configuracion = this.ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);

                // A case without a registration date gets January 1 of its own year. For example,
                // iyear 2024 gives 2024-01-01.
                if (!expediente.dfechaalta.HasValue)
                    expediente.dfechaalta = new DateTime(expediente.iyear, 1, 1);

                if (expediente.estado == null)
                    expediente.estado = "Abierto";

                // A missing type becomes type 1. The later steps depend on this: they read
                // itipoexp.Value for the type lookup and the predefined phases.
                if (expediente.itipoexp == null)
                    expediente.itipoexp = 1;

                Boolean usarValoresDefecto = false;

                // The type's defaults are used when any one of subject, procedure or description
                // is missing, or when number lookup returns -1.
                if (expediente.itipoasunto == null || expediente.codproce == null ||
                    expediente.descripcion == null)
                {
                    usarValoresDefecto = true;
                }

                if (expediente.expediente == null)
                {
                    // A case without a number takes the one chosen by
                    // obtenerNumeroMaximoExpediente for its type; a result of -1 sends the case
                    // down the defaults path.
                    expediente.expediente = obtenerNumeroMaximoExpediente(instancia, numEmpresa, expediente.itipoexp);
                    if (expediente.expediente == -1)
                    {
                        usarValoresDefecto = true;
                    }
                }

                // On the defaults path, only subject, procedure, description and number are filled
                // when empty. Every field from the subsidy code to the login key is copied from
                // the type unconditionally, and replaces whatever the caller had set.
                if (usarValoresDefecto)
                {
                    // A type that does not exist (a company with no case types yet) has no defaults to give.
                    tipoexp tipo = obtenerTipoExpediente(instancia, numEmpresa, expediente.itipoexp.Value) ?? new tipoexp();

                    if (expediente.itipoasunto == null) expediente.itipoasunto = tipo.itipoasun;
                    if (expediente.codproce == null) expediente.codproce = tipo.itipoprocedi;
                    if (expediente.descripcion == null) expediente.descripcion = tipo.descripcionexp;
                    if (expediente.expediente == null) expediente.expediente = tipo.contador;

                    expediente.codigobonificacion = tipo.codigobonificacion;
                    expediente.horaspresencial = tipo.horaspresencial;
                    expediente.horaspromocion = tipo.horaspromocion;
                    expediente.horastotal = tipo.horastotal;
                    expediente.tipo = tipo.tipo;
                    expediente.tipoaccion = tipo.tipoaccion;
                    expediente.grupo = tipo.grupo;
                    expediente.nivel = tipo.nivel;
                    expediente.modalidad = tipo.modalidad;
                    expediente.areaprofesional = tipo.areaprofesional;
                    expediente.objetivos = tipo.objetivos;
                    expediente.observaciones = tipo.observaciones;
                    expediente.contenidos = tipo.contenidos;
                    expediente.bexportarxml = tipo.bexportarxml;
                    expediente.promocion = tipo.promocion;
                    expediente.horasformacion = tipo.horasformacion;

                    expediente.url = tipo.url;
                    expediente.usuario = tipo.usuario;
                    expediente.clave = tipo.clave;
                }

                // Note templates and accounts are filled in before Create, so they are stored in
                // the same insert.
                this.AsignarNotasPlantilla(instancia, numEmpresa, configuracion, expediente);
                this.AsignarCuentas(instancia, numEmpresa, expediente);

                int retorno = this.ExpedientesDao.Create(instancia, numEmpresa, expediente);

                // A null ContadoresAuto counts as 1, and in that case no counter is touched here.
                // Otherwise a null or 0 ContExh advances the company-wide counter, and any other
                // value advances the counter of this case's type. Both store the case number plus
                // one, so case 57 leaves 58 as the next number.
                if ((configuracion.ContadoresAuto ?? 1) != 1)
                {
                    if ((configuracion.ContExh ?? 0) == 0)// Configuración Clásica. No hay contador de expedientes por tipo de expediente.
                    {
                        configuracion.INumExp = expediente.expediente.Value + 1;
                        this.ComunDao.actualizarContadoresConfiguracionEmpresa(instancia, numEmpresa, configuracion);
                    }
                    else if (expediente.itipoexp != null)
                    {
                        this.ExpedientesDao.actualizarContadorTipoExpediente(instancia, numEmpresa, expediente.itipoexp.Value, expediente.expediente.Value + 1);
                    }
                }

                // Each predefined phase row of the type becomes a follow-up phase of the new case.
                // Elapsed time starts at 0 and the case's sub-user is copied.
                DataTable fases = Modelo.Factorias.Servicios.ServicioFases.obtenerFasesExpedientePredef(instancia, numEmpresa, expediente.itipoexp.Value);

                if (fases.Rows.Count > 0)
                {
                    segfase fase = new segfase();
                    fase.inumexp = expediente.inumexp;
                    fase.iyear = expediente.iyear;
                    fase.tiempoprevisto = 0;
                    fase.icodsubusu = expediente.codsubusu;
                    fase.principal = 1;

                    foreach (DataRow row in fases.Rows)
                    {
                        fase.fase = row["descripcion"].ToString();
                        fase.tipo = row["tipo"].ToString();
                        Modelo.Factorias.Servicios.ServicioFases.crearSegfase(instancia, numEmpresa, fase);
                        // Only the first phase created is marked as the main phase; principal
                        // drops to 0 for every row after it.
                        if (fase.principal == 1)
                            fase.principal = 0;
                    }
                }


                // When document types are enabled, the predefined folder tree is copied into the
                // case. The configuration flag decides whether that tree is the one per case type.
                if (configuracion.bvertipodoc == 1)
                    Modelo.Factorias.Servicios.servicioCarpetasDoc.CopiarArbolPredefinidoAExpediente(instancia, numEmpresa, expediente, configuracion.ArbolCarpetasPredefPorTipoExp);

                return retorno;
            }
            catch (Exception e)
            {
                // The full exception is logged, and the rethrown one keeps it as its inner
                // exception, so the original cause stays available to callers.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un expediente", e);
            }
        }

        /// <summary>
        /// Creates the case through the normal path, then stores the value returned by Create,
        /// together with the case year, as the data-protection case counter. BuscarExpedienteLOPD
        /// later reads that counter back.
        /// </summary>
        public int CrearExpLOPD(string instancia, int numEmpresa, expedien expLopd)
        {
            int retorno = this.crearExpediente(instancia, numEmpresa, expLopd);
            ExpedientesDao.GuardarContadorExpLOPD(instancia, numEmpresa, retorno, expLopd.iyear);
            return retorno;
        }

        /// <summary>
        /// Reports whether any case uses the given status name. Any failure is logged and rethrown
        /// without the original exception attached.
        /// </summary>
        public bool EstadoEnUso(string instancia, int numEmpresa, string estado)
        {
            try
            {
                return this.ExpedientesDao.EstadoEnUso(instancia, numEmpresa, estado);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Excepción no contemplada: " + e.ToString());
                throw new Exception("Error al obtener clientes.");
            }
        }

        /// <summary>
        /// Fills empty note fields from templates and keeps what is already written. It returns at
        /// once when all six note fields have content, which saves the template query.
        /// </summary>
        public void AsignarNotasPlantilla(string instancia, int numEmpresa, config configuracion, expedien expediente)
        {
            if (!Cadenas.strVacio(expediente.notas) && !Cadenas.strVacio(expediente.notas2) && !Cadenas.strVacio(expediente.notas3) && !Cadenas.strVacio(expediente.notas4)
                && !Cadenas.strVacio(expediente.notas5) && !Cadenas.strVacio(expediente.notas6))
                return;

            DataTable plantillasNotas = null;
            string plantilla;

            // The all-cases templates apply when baplicatodosexp is 1. Otherwise the templates of
            // the case's type apply, and a case without a type gets none.
            if (configuracion.baplicatodosexp == 1)
                plantillasNotas = Modelo.Factorias.Servicios.ServicioPlantillasNotas.ObtenerPlantillasNotasDeExpediente(instancia, numEmpresa);
            else if (expediente.itipoexp.HasValue)
                plantillasNotas = Modelo.Factorias.Servicios.ServicioPlantillasNotas.ObtenerPlantillasNotasDeTipoDeExpediente(instancia, numEmpresa, expediente.itipoexp.Value);

            if (plantillasNotas == null)
                return;

            foreach (DataRow row in plantillasNotas.Rows)
            {
                // A null template turns into an empty string, which the checks below then skip.
                if (row["plantilla"] is DBNull) plantilla = string.Empty;
                else plantilla = (string)row["plantilla"];

                // The index column selects the field: 0 is notas and 1 to 5 are notas2 to notas6.
                // Any other index is ignored. A template is written only when its slot is empty
                // and the template itself is not empty.
                switch ((int)row["indice"])
                {
                    case 0:
                        if (Cadenas.strVacio(expediente.notas) && (!Cadenas.strVacio(plantilla)))
                        {
                            expediente.notas = plantilla;
                        }
                        break;
                    case 1:
                        if (Cadenas.strVacio(expediente.notas2) && (!Cadenas.strVacio(plantilla)))
                        {
                            expediente.notas2 = plantilla;
                        }
                        break;
                    case 2:
                        if (Cadenas.strVacio(expediente.notas3) && (!Cadenas.strVacio(plantilla)))
                        {
                            expediente.notas3 = plantilla;
                        }
                        break;
                    case 3:
                        if (Cadenas.strVacio(expediente.notas4) && (!Cadenas.strVacio(plantilla)))
                        {
                            expediente.notas4 = plantilla;
                        }
                        break;
                    case 4:
                        if (Cadenas.strVacio(expediente.notas5) && (!Cadenas.strVacio(plantilla)))
                        {
                            expediente.notas5 = plantilla;
                        }
                        break;
                    case 5:
                        if (Cadenas.strVacio(expediente.notas6) && (!Cadenas.strVacio(plantilla)))
                        {
                            expediente.notas6 = plantilla;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fills only the accounting accounts that are still empty, using the company configuration
        /// for the last exercise available up to the current year. Values the caller set are kept.
        /// The withholding-tax account is not set by this method.
        /// </summary>
        private void AsignarCuentas(string instancia, int numEmpresa, expedien expediente)
        {
            int ejercicio = Modelo.Factorias.FactoriaDAOs.ComunDAO.obtenerUltimoEjercicioDisponible(instancia,
                    numEmpresa, DateTime.Now.Year);
            config configuracion = Modelo.Factorias.FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            int digigrupo = configuracion.digigrupo;
            int digisubgrupo = configuracion.digisubgrupo;
            cueconta cuentaContable = Modelo.Factorias.FactoriaDAOs.ConfigCuentasContables.Find(instancia, numEmpresa, ejercicio);

            // If the configuration has no supplies account, a fallback is built from "561" padded
            // with zeros to digigrupo + digisubgrupo digits. Example: 4 and 4 give "561" plus 4 -
            // 3 + 4 = 5 zeros, which is "56100000".
            if (string.IsNullOrEmpty(expediente.ctaprovgast))
                expediente.ctaprovgast = string.IsNullOrEmpty(cuentaContable.provsupl) ? "561" + new string('0', digigrupo - 3 + digisubgrupo)
                                                                                        : cuentaContable.provsupl;
            // The sales account uses the same padding rule with "705". With 4 and 4 digits that
            // gives "70500000".
            if (string.IsNullOrEmpty(expediente.ctaventas))
                expediente.ctaventas = string.IsNullOrEmpty(cuentaContable.derechos) ? "705" + new string('0', digigrupo - 3 + digisubgrupo)
                                                                                      : cuentaContable.derechos;
            if (string.IsNullOrEmpty(expediente.ctabancocaja))
                expediente.ctabancocaja = cuentaContable.contprsu;
            if (string.IsNullOrEmpty(expediente.ctaimpagado))
                expediente.ctaimpagado = cuentaContable.Impagados;
            // The VAT account and the VAT rate are set together, and only when a rate can be found
            // for the configured VAT account in that exercise. If no rate is found, both stay
            // empty.
            if (string.IsNullOrEmpty(expediente.ctaiva))
            {
                double? valorIva = Modelo.Factorias.FactoriaDAOs.CuentasContables.getIvaFromCuentaIva(instancia, numEmpresa, cuentaContable.iva, ejercicio);
                if (valorIva != null)
                {
                    expediente.ctaiva = cuentaContable.iva;
                    expediente.iva = Convert.ToDecimal(valorIva.Value);
                }
            }
            if (string.IsNullOrEmpty(expediente.ctacobroexp))
                expediente.ctacobroexp = cuentaContable.contfact;
        }

        /// <summary>
        /// Sets the given collaborator as the main one for the case and returns the DAO's result. A
        /// failure is logged and rethrown with its original stack.
        /// </summary>
        public bool AsignarColaboradorPrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int icod)
        {
            try
            {
                return this.ExpedientesDao.AsignarColaboradorPrincipal(instancia, numEmpresa, inumexp, iyear, icod);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Loads the client and applies that client's accounts to the case.
        /// </summary>
        public void AsignarCuentas(string instancia, int numEmpresa, expedien expediente, int icodcli)
        {
            AsignarCuentas(instancia, numEmpresa, expediente, Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true));
        }

        /// <summary>
        /// Unlike the configuration-based fill, this overload overwrites the case's accounts
        /// whenever the client has a non-empty value. VAT and withholding tax are each copied
        /// together with their rate, so an account and its percentage never come from different
        /// sources.
        /// </summary>
        private void AsignarCuentas(string instancia, int numEmpresa, expedien expediente, clientes cliente)
        {
            if (!String.IsNullOrEmpty(cliente.CtaProvSupl))
                expediente.ctaprovgast = cliente.CtaProvSupl;

            if (!String.IsNullOrEmpty(cliente.ctaventas))
                expediente.ctaventas = cliente.ctaventas;

            if (!String.IsNullOrEmpty(cliente.ctabancocaja))
                expediente.ctabancocaja = cliente.ctabancocaja;

            if (!String.IsNullOrEmpty(cliente.ctaimpagado))
                expediente.ctaimpagado = cliente.ctaimpagado;

            if (!String.IsNullOrEmpty(cliente.ctaiva))
            {
                expediente.ctaiva = cliente.ctaiva;
                expediente.iva = cliente.iva;
            }

            if (!String.IsNullOrEmpty(cliente.ctairpf))
            {
                expediente.ctairpf = cliente.ctairpf;
                expediente.irpf = cliente.irpf;
            }
        }

        /// <summary>
        /// Reads the number and year from the key by their column names and performs the normal
        /// lookup, which throws if the case does not exist.
        /// </summary>
        public expedien buscarExpediente(string instancia, int numEmpresa, Modelo.Entidades.KeyManager.Key<expedien> key)
        {
            return buscarExpediente(instancia, numEmpresa, key.getInt("inumexp"), key.getInt("iyear"));
        }
        /// <summary>
        /// With throwIfNotExists false, the DAO may return no case instead of throwing. Not-found
        /// errors come back as a new InstanceNotFoundException with a short message, so callers can
        /// still catch them by type. Every other error becomes a plain Exception.
        /// </summary>
        public expedien buscarExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool throwIfNotExists = true)
        {
            try
            {
                return ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, throwIfNotExists);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new InstanceNotFoundException("Expediente no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el expediente");
            }
        }

        /// <summary>
        /// Unlike buscarExpediente, a not-found error here is rethrown as a plain Exception, so
        /// callers cannot tell it apart from other failures by its type.
        /// </summary>
        public void actualizarExpediente(string instancia, int numEmpresa, expedien expediente)
        {
            try
            {
                ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar el expediente");
            }
        }

        public DataTable obtenerExpedientesCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ExpedientesDao.obtenerExpedientesCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los expedientes del cliente");
            }
        }

        /// <summary>
        /// Finds the data-protection case from the two counters that CrearExpLOPD stores. Passing
        /// false means a missing case does not itself throw, and any failure arrives as one generic
        /// Exception.
        /// </summary>
        internal expedien BuscarExpedienteLOPD(string instancia, int numEmpresa)
        {
            try
            {
                configcontadores configNumexp = Modelo.Factorias.Servicios.ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, "inumexpLOPD");
                configcontadores configYear = Modelo.Factorias.Servicios.ServicioConfigContadores.buscarConfigcontadores(instancia, numEmpresa, "iyearLOPD");

                return buscarExpediente(instancia, numEmpresa, configNumexp.valor, configYear.valor, false);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Exp LOPD: " + e.ToString());
                throw new Exception("Se ha producido un error al buscar el expediente LOPD.");
            }
        }

        /// <summary>
        /// Returns the description, or "number/year" such as "25/2023" if the lookup returns no
        /// case. The lookup runs with throwIfNotExists left at true.
        /// </summary>
        public string GetDescripcionExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            expedien expediente = this.buscarExpediente (instancia, numEmpresa, inumexp, iyear);
            if (expediente != null)
                return expediente.descripcion;
            return inumexp.ToString() + "/" + iyear.ToString();
        }


        /// <summary>
        /// Builds the duplicate filter from the case and the configuration code. An empty filter
        /// skips the query and yields "". When the DAO reports a match, the result names the fields
        /// involved. Errors while the filter is being built happen outside the try, so they are not
        /// logged here.
        /// </summary>
        public string hayExpedienteDuplicado(string instancia, int numEmpresa, expedien expediente, int configuracion)
        {
            FiltroDuplicados filtro = AuxFichasDuplicadas.FilterBuild(expediente, configuracion, AuxFichasDuplicadas.entidadesFiltro.Expediente);
           
            try
            {
                string retorno = "";
                
                if (!string.IsNullOrEmpty(filtro.filtro))
                {
                    Boolean todos_nulos = ExpedientesDao.hayExpedienteDuplicado(instancia, numEmpresa, filtro);
                    if (todos_nulos)
                    {
                        retorno = obtenerRetornoDuplicado(configuracion);
                    }
                }
               
                return retorno;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar detectar duplicados");
            }
        }

        /// <summary>
        /// Maps the duplicate-check code to field names. 3, 5 and 9 are single fields. The pairs
        /// 6/7, 10/11 and 12/13 join two fields, with the odd code using " y" and the even one "
        /// ó". Example: 7 gives " Descripción y Ref. Cliente". Any other code gives "".
        /// </summary>
        private string obtenerRetornoDuplicado(int configuracion)
        {
            string retorno = "";
            switch (configuracion)
            {
                case 3:
                    retorno = " Descripción";
                    break;
                case 5:
                    retorno = " Ref. Cliente";
                    break;
                case 9:
                    retorno = " Ref. Propia";
                    break;
                case 6:case 7:
                    retorno = obtenerRetornoDuplicado(3) + (configuracion == 7 ? " y" : " ó") + obtenerRetornoDuplicado(5);
                    break;
                case 10: case 11:
                    retorno = obtenerRetornoDuplicado(3) + (configuracion == 11 ? " y" : " ó") + obtenerRetornoDuplicado(9);
                    break;
                case 12: case 13:
                    retorno = obtenerRetornoDuplicado(5) + (configuracion == 13 ? " y" : " ó") + obtenerRetornoDuplicado(9);
                    break;
                default:
                    retorno = "";
                    break;
            }
            return retorno;
        }


        /// <summary>
        /// Same lookup as buscarExpediente, but it returns a DataTable and always asks the DAO to
        /// throw when the case is missing.
        /// </summary>
        public DataTable buscarExpedienteDataTable(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.FindDataTable(instancia, numEmpresa, inumexp, iyear, true);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el expediente");
            }
        }

        /// <summary>
        /// Le pasamos la estructura donde le mandamos los campos y filtros que deben cumplir los expedientes y nos retorna las filas
        /// </summary>
        /// <param name="instancia">código de la empresa</param>
        /// <param name="numEmpresa">número de la empresa</param>
        /// <param name="param">Estructura de filtros y campos que nos retorna de los expedientes</param>
        public DataTable obtenerExpedientesFiltrado(string instancia, int numEmpresa, expbusc param)
        {
            return obtenerExpedientesFiltrado(instancia, numEmpresa, param, null);
        }

        /// <summary>
        /// Passes the search structure and the optional list of centres to the search DAO. Failures
        /// are logged and rethrown unchanged.
        /// </summary>
        public DataTable obtenerExpedientesFiltrado(string instancia, int numEmpresa, expbusc param, List<int> filtroCentros)
        {
            try
            {
                DataTable dt = BusquedaDao.obtenerExpedientes (instancia, numEmpresa, param, filtroCentros);

                return dt;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Le pasamos los campos que necesitamos y el filtro y nos retorna un arreglo de arreglos con los valores de cada fila
        /// </summary>
        /// <param name="instancia">código de la empresa</param>
        /// <param name="numEmpresa">número de la empresa</param>
        /// <param name="campos">array con el nombre de los campos que queremos saber</param>
        /// <param name="where">filtro con lo que queremos realizar la busqueda</param>
        /// <returns>Retorna los valores de las filas encontradas</returns>
        public object[][] obtenerExpedientesFiltro(string instancia, int numEmpresa, string[] campos, string where)
        {
            try
            {
                // The column list and the where text go to the DAO exactly as given.
                DataTable dt = ExpedientesDao.obtenerExpedientesCampos(instancia, numEmpresa, campos, where);
               
                // Each row becomes its ItemArray, with values in the DataTable's column order. No
                // rows give an empty array.
                object[][] ret =  dt.Rows.Cast<DataRow>().Select(x => x.ItemArray).ToArray();
                return ret;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Asks the DAO whether the case may be deleted. Any failure becomes a generic Exception.
        /// </summary>
        public Boolean comprobarSiSePuedeBorrar(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ExpedientesDao.comprobarSiSePuedeBorrar(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al comprobar si se puede borrar un expediente");
            }
        }

        /// <summary>
        /// Not-found and other errors both come back as plain Exceptions, each with its own
        /// message.
        /// </summary>
        public void borrarExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                ExpedientesDao.Remove(instancia, numEmpresa, inumexp, iyear);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar el expediente");
            }
        }

        /// <summary>
        /// Deletes the case together with everything hanging from it, and returns true when it
        /// does. Nothing is done, and the result is false, when the case has a locked journal or
        /// locked collection forecasts. Only InstanceNotFoundException is caught, and it also gives
        /// false; any other error propagates to the caller.
        /// </summary>
        public bool borrarExpedienteDepuracion(string instancia, int numEmpresa, config configuracion, Operador operador, int inumexp, int iyear)
        {
            try
            {
                if (!Modelo.Factorias.Servicios.ServicioFacturacion.ExpedienteConDiarioBloqueado(instancia, numEmpresa, inumexp, iyear) &&
                    !Modelo.Factorias.Servicios.ServicioCobros.tienePrevisionCobroBloqueadasExpedientes(instancia, numEmpresa, inumexp, iyear))
                {
                    DataTable dtPrevisionesCobroExpediente = Modelo.Factorias.Servicios.ServicioCobros.obtenerPrevisionesCobroExpediente(instancia, numEmpresa, inumexp, iyear);
                    // For each collection forecast, the linked unpaid return and then the linked
                    // payment are removed when all their key columns are present. After that the
                    // forecast itself is removed.
                    foreach (DataRow drPrevisionCobroExpediente in dtPrevisionesCobroExpediente.Rows)
                    {
                        if (drPrevisionCobroExpediente["inumfactura"] != DBNull.Value && drPrevisionCobroExpediente["yearfact"] != DBNull.Value && drPrevisionCobroExpediente["lineaimpagado"] != DBNull.Value && drPrevisionCobroExpediente["subusufact"] != DBNull.Value
                         && drPrevisionCobroExpediente["serie"] != DBNull.Value && drPrevisionCobroExpediente["fechaimpagado"] != DBNull.Value && drPrevisionCobroExpediente["asientoimpagado"] != DBNull.Value)
                        {
                            
                            fradevol drDevolucion = Modelo.Factorias.Servicios.ServicioCobros.buscarFradevol(instancia, numEmpresa,
                                 Convert.ToInt32(drPrevisionCobroExpediente["yearfact"]), Convert.ToInt32(drPrevisionCobroExpediente["inumfactura"]),
                                 Convert.ToInt32(drPrevisionCobroExpediente["subusufact"]), Convert.ToDateTime(drPrevisionCobroExpediente["fechaimpagado"]),
                                 Convert.ToInt32(drPrevisionCobroExpediente["asientoimpagado"]), Convert.ToInt32(drPrevisionCobroExpediente["lineaimpagado"]),
                                 Convert.ToString(drPrevisionCobroExpediente["serie"]));

                            if (drDevolucion != null)
                            {
                                // A journal entry is deleted only when its number and year are
                                // present and the posted flag is "S".
                                if (drPrevisionCobroExpediente["asientoimpagado"] != DBNull.Value && drPrevisionCobroExpediente["yearcontaimpagado"] != DBNull.Value && (string)drPrevisionCobroExpediente["diarioimpagado"] == "S")
                                    Modelo.Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, Convert.ToInt32(drPrevisionCobroExpediente["asientoimpagado"]), Convert.ToInt32(drPrevisionCobroExpediente["yearcontaimpagado"]), true);
                               
                                // The case account line that records the unpaid amount is removed
                                // before the return itself.
                                cuenexpe CuentaImpagado = Modelo.Factorias.Servicios.ServicioCobros.obtenerCuentaDeImpagadoExpediente(instancia, numEmpresa, drDevolucion);
                                if (CuentaImpagado != null)
                                {
                                    Modelo.Factorias.Servicios.ServicioFacturacion.BorrarCuentasExpedientes(instancia, numEmpresa, CuentaImpagado.inumexp, CuentaImpagado.iyear, CuentaImpagado.dfecha, CuentaImpagado.linea);
                                }
                              
                                Modelo.Factorias.Servicios.ServicioCobros.eliminarFradevol(instancia, numEmpresa, drDevolucion.yearfact, drDevolucion.inumfactura, drDevolucion.codsubusu, drDevolucion.fecha, drDevolucion.asientodev, drDevolucion.linea, drDevolucion.serie);
                            }
                        }

                        if (drPrevisionCobroExpediente["inumfactura"] != DBNull.Value && drPrevisionCobroExpediente["yearfact"] != DBNull.Value && drPrevisionCobroExpediente["lineacobro"] != DBNull.Value && drPrevisionCobroExpediente["subusufact"] != DBNull.Value
                         && drPrevisionCobroExpediente["serie"] != DBNull.Value && drPrevisionCobroExpediente["fechacobro"] != DBNull.Value)
                        {
                                                     
                            fracobro drCobro = Modelo.Factorias.Servicios.ServicioCobros.buscarCobro(instancia, numEmpresa,
                                 Convert.ToInt32(drPrevisionCobroExpediente["yearfact"]), Convert.ToInt32(drPrevisionCobroExpediente["inumfactura"]),
                                 Convert.ToInt32(drPrevisionCobroExpediente["subusufact"]), Convert.ToDateTime(drPrevisionCobroExpediente["fechacobro"]),
                                 Convert.ToInt32(drPrevisionCobroExpediente["lineacobro"]), Convert.ToString(drPrevisionCobroExpediente["serie"]));

                            if (drCobro != null)
                            {                                
                                // A payment posted to the journal first has its entry deleted, and
                                // is then removed.
                                if (drPrevisionCobroExpediente["asientocobro"] != DBNull.Value && drPrevisionCobroExpediente["yearcontacobro"] != DBNull.Value && (string)drPrevisionCobroExpediente["diariocobro"] == "S")
                                    Modelo.Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, Convert.ToInt32(drPrevisionCobroExpediente["asientocobro"]), Convert.ToInt32(drPrevisionCobroExpediente["yearcontacobro"]), true);

                                Modelo.Factorias.Servicios.ServicioCobros.auxEliminarCobroExpediente(instancia, numEmpresa, drCobro);
                            }
                           
                        }                       
                        
                        Modelo.Factorias.FactoriaDAOs.CobrosDAO.eliminarPrevisionCobro(instancia, numEmpresa, Convert.ToInt32(drPrevisionCobroExpediente["id"]));

                        // The receipt check runs with the forecast id after the forecast has been
                        // removed. A receipt is deleted only when that check reports it has not
                        // been remitted.
                        if (Modelo.Factorias.FactoriaDAOs.CobrosDAO.previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, Convert.ToInt32(drPrevisionCobroExpediente["id"])))
                        {
                            Modelo.Factorias.Servicios.ServicioRecibos.eliminarReciboDePrevision(instancia, numEmpresa, Convert.ToInt32(drPrevisionCobroExpediente["id"]));
                        }
                    }

                    // Invoices and proformas that originate from this case are deleted. All the
                    // boolean options are passed as true.
                    DataTable dtFactura = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaFacturasExpedienteOrigenExp(instancia, numEmpresa, inumexp, iyear, null, false, null);

                    foreach (DataRow drFactura in dtFactura.Rows)
                    {
                       Modelo.Factorias.Servicios.ServicioFacturacion.eliminarFactura(instancia, numEmpresa, Convert.ToInt32(drFactura["inumfactura"]), Convert.ToInt32(drFactura["yearfact"]),
                                                                                      Convert.ToInt32(drFactura["codsubusu"]), drFactura["serie"].ToString(), true, true, true);
                    }

                    DataTable dtProformas = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerListaProformasExpedienteOrigenExp(instancia, numEmpresa, inumexp, iyear, null, null);
                    foreach (DataRow drProforma in dtProformas.Rows)
                        Modelo.Factorias.Servicios.ServicioFacturacion.eliminarProforma(instancia, numEmpresa, (int)drProforma["inumfactura"], (int)drProforma["yearfact"], (int)drProforma["codsubusu"], (int)drProforma["tipoprof"], true, true);

                    // The case's account lines are removed one by one, and any journal entry they
                    // posted with flag "S" goes first.
                    DataTable dtCuentaExp = Modelo.Factorias.Servicios.ServicioCobros.obtenerListaCuentasExpedientes(instancia, numEmpresa, inumexp, iyear);
                    foreach (DataRow drCueexp in dtCuentaExp.Rows)
                    {
                        if (drCueexp["asiento"] != DBNull.Value && drCueexp["yearconta"] != DBNull.Value && (string)drCueexp["diario"] == "S")
                            Modelo.Factorias.FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, Convert.ToInt32(drCueexp["asiento"]), Convert.ToInt32(drCueexp["yearconta"]), true);

                        Modelo.Factorias.Servicios.ServicioFacturacion.BorrarCuentasExpedientes(instancia, numEmpresa, inumexp, iyear, Convert.ToDateTime(drCueexp["dfecha"]), Convert.ToInt32(drCueexp["linea"]));                        
                    }

                    // A lock on the record is released under the given operator's name before the
                    // case is deleted.
                    if (Modelo.Factorias.Servicios.ServicioBloqueoFicha.fichaExpedienteBloqueada(instancia, numEmpresa, configuracion, inumexp, iyear))
                        Modelo.Factorias.Servicios.ServicioBloqueoFicha.liberarFichaExpediente(instancia, numEmpresa, inumexp, iyear, operador.Operador1);

                    DataTable dtDocumentos = Modelo.Factorias.Servicios.ServicioDocumentos.obtenerDocumentosExpediente(instancia, numEmpresa, inumexp, iyear, false);

                    foreach (DataRow drDoc in dtDocumentos.Rows)
                    {
                        Modelo.Factorias.Servicios.ServicioDocumentos.borrarDocumento(instancia, numEmpresa, Convert.ToInt32(drDoc["id"]));
                    }

                    // Mail messages linked to the case's actions are only unlinked from the
                    // history, not deleted. The type argument 1 marks the owner as a case.
                    DataTable dtActuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, false);
                    foreach (DataRow drAct in dtActuaciones.Rows)
                    {
                        DataTable dtMail = Modelo.Factorias.Servicios.ServicioCorreo.obtenerFichasMensajeAsociado(instancia, numEmpresa, 1, inumexp, iyear, Convert.ToDateTime(drAct["dfechaact"]), Convert.ToInt32(drAct["linea"]));
                        foreach (DataRow drMail in dtMail.Rows)
                            Modelo.Factorias.Servicios.ServicioCorreo.desvincularMensajeDeHistorial(instancia, Convert.ToInt32(drMail["idmail"]), false);
                    }

                    // The case itself is deleted last, through the factory's service instance,
                    // after all its dependent records are gone.
                    Modelo.Factorias.Servicios.ServicioExpedientes.borrarExpediente(instancia, numEmpresa, inumexp, iyear);
                   
                    return true;
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
            return false;
        }

        /// <summary>
        /// True when the case has documents or actions; the action check runs only if no documents
        /// were found. Any error gives false instead of throwing.
        /// </summary>
        public bool ContieneDocumentosActuaciones(string instancia, int numEmpresa, int inumexp, int iyear)
        {

            try
            {
                return ExpedientesDao.contieneDocumentos(instancia, numEmpresa, inumexp, iyear) ||
                        ExpedientesDao.contieneActuaciones(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception)
            {
                return false;
            }
           
        }

        #endregion
    }
}
