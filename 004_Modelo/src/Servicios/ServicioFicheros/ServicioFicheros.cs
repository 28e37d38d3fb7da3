/*
 * Copies a person-like record from one kind of file into another, or into the clients table, and
 * also copies a client into a file. CopiaFichero reads the source record through its factory
 * service into one set of neutral local strings. It then builds the destination entity from those
 * strings and creates it. CopiaClienteAFichero does the same, starting from a client entity it is
 * given. In both, the destination record is created first and its id is then used to write the
 * e-mail rows, through CrearDirecciones or, for clients, the client service. TipoFichero numbers
 * the file kinds, and the small mapping methods translate between it, persox numbers and
 * field-name strings.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Modelo.Servicios.ServicioCorreo;

namespace Modelo.Servicios.ServicioFicheros
{
    /// <summary>
    /// All members are static and the class keeps no fields. Each call works only through its
    /// arguments and the factory services it calls.
    /// </summary>
    public class ServicioFicheros
    {
        /// <summary>
        /// The first 21 members take implicit values 0 to 20 in declaration order, so Colaboradores
        /// is 0 and Talleres is 20. Inmuebles = 21 continues that run. The rest carry explicit
        /// values in two bands, 100–175 and 989–1057. Inserting or reordering a member among the
        /// first 21 would renumber it and every implicit member after it.
        /// </summary>
        public enum TipoFichero
        {
            /// <summary>
            /// Value 0 is the enum's default, so an unassigned TipoFichero reads as Colaboradores.
            /// </summary>
            Colaboradores,
            Contrarios,
            Abogados,
            Procuradores,
            Juzgados,
            Peritos,
            Poderes,
            Contactos,
            Notarías,
            Personal,
            Organismo,
            CompaniaSeguros,
            TipoAsunto,
            TipoProcedimiento,
            Colitigantes,
            Asegurado,
            FicheroLibre1,
            FicheroLibre2,
            FicheroLibre3,
            FicheroLibre,
            Talleres,

            /// <summary>
            /// 21 follows straight on Talleres (20), so no value is shared. Inmuebles,
            /// Inmobiliarias and Promotoras are also among the kinds that ObtenerTipoFicheroPersoX
            /// and TipoToNumPerso map to persox numbers.
            /// </summary>
            Inmuebles = 21,
            Inmobiliarias = 22,
            Promotoras = 23,

            /// <summary>
            /// This band runs without gaps from 989 up to Plantilla = 1057. It is declared before
            /// the 100–175 band, so declaration order here is not numeric order.
            /// </summary>
            CalificacionAlumno = 989,
            CalificacionCliente = 990,
            CalificacionExpedientes = 991,
            BuscadorDocManager = 992,
            ControlAsistencia = 993,
            AltaCliente = 994,
            VerFichaCliente = 995,
            AltaExpediente = 996,
            VerFichaExp = 997,
            BusquedaFicheros = 998,
            CierreCarcasaNet = 999,
            Bancos = 1000,
            VerFichaExpLOPD = 1001,
            Vehiculos = 1002,
            DalsaZa = 1003,
            LSSICorreo = 1004,
            LSSISMS = 1005,
            EnvioMailValoraciones = 1006,
            ConfigDocManager = 1007,
            PersonalizacionClientes = 1008,
            PersonalizacionPotenciales = 1009,
            PersonalizacionTrabajadores = 1010,
            PersonalizacionAlumnos = 1011,
            PersonalizacionPacientes = 1012,
            PersonalizacionAseguradoras = 1013,
            PersonalizacionTerceros = 1014, 
            PersonalizacionProveedores = 1015,
            PersonalizacionMascotas = 1016,
            PersonalizacionCompanias = 1017,
            PersonalizacionVoluntarios = 1018,
            PersonalizacionFinanciadores = 1019, 
            PersonalizacionTerceraEdad = 1020,
            PersonalizacionExpedientes = 1021,
            PersonalizacionHistorial = 1022,
            PersonalizacionOportunidades = 1023,
            OportunidadesPredefinidas = 1024,
            ActuacionesPredefinidas = 1025,
            CentrosPredefinidos = 1026,
            PlantillasCorreo = 1027,
            PlantillasAgenda = 1028,
            ActuacionesPredefinidasConRecordatorio = 1029,
            ActuacionesPredefinidasConInformeAutomatico = 1030,
            VerFichaExpCM = 1031,
            PlantillasPredef = 1032,
            TareasPredefinidasAtencionCliente = 1033,
            ConfigGeneralesAtencionCliente = 1034,
            NivelesPrivacidad = 1035,
            ActuacionRapidaAgenda = 1036,
            ArrastrarFicherosPlaju = 1037,
            Agenda = 1038,
            CopiaEscritorioCloud = 1039,
            EnvioCorreoFinJornadaLaboral = 1040,
            Permisos = 1041,
            ActuacionesPredefinidasConOpcionesAutomaticas = 1042,
            ActuacionesPredefinidasConValoracion = 1043,
            Remesas = 1044,
            InformesCM = 1045,
            HonorariosPredef = 1046,
            ChequeoNumNoCorrelativo = 1047,
            ChequeoFechaNoCorrelativo = 1048,
            ChequeoCtaFactEmiReci = 1049,
            CopiasSeguridadCloud = 1050,
            ChequeoCifCtaContable = 1051,
            ChequeoAsientos = 1052, 
            ChequeoDescuadreTotales = 1053,
            ChequeoDescuadreEntreFactyDiario = 1054,
            ModuloCreacionHistorial = 1055,
            Seguros = 1056,
            Plantilla = 1057,
            /// <summary>
            /// The 100–175 band jumps from 114 to 128 and from 160 to 171. None of its values
            /// collides with the implicit run or with the 989–1057 band.
            /// </summary>
            Clientes = 100,
            Alumnos = 101,
            Entidad = 102,
            PeritosPersonal = 103,
            poderesClientes = 104,
            poderesClientes2 = 105,
            personalGenerica = 106,
            Expedientes = 107,
            PROPIETARIOS = 108,
            PACIENTES = 109,
            Representante = 110,
            apuntes = 111,
            FORLEGAL = 112,
            registropublico = 113,
            Fisico = 114,
            FichLibre4 = 128,
            Peritaciones = 129,
            Solvencia = 130,
            arquitecto = 131,
            ingeniero = 132,
            ingenieroTecnico = 133,
            compania = 134,
            RepresentanteContrario = 135,
            Juzgados_andaluces = 136,
            Partidos_Judiciales = 137,
            CIAAsegurado = 138,
            CIAEntidad = 139,
            CIAJuzgado = 140,
            CIAMutua = 141,
            CIAPeritoAseguradora = 142,
            CIAOtrosCentros = 143,
            CompLitigios = 144,
            CiaEspecialidad = 145,
            Dgt = 146,
            Ministerio = 147,
            Isp = 148,
            gestoria_externa = 149,
            Tipos_Nacionalidad = 150,
            Tipos_Acontratado = 151,
            Tipos_Retencion = 152,
            Tipos_Tratamiento = 153,
            Marcas = 154,
            Modelos = 155,
            ColoresVehiculo = 156,
            Grupo = 157,
            Proveedor = 158,
            PalabrasClave = 159,
            Mediador = 160,
            NotariasPoderes = 171,
            Talleres_FicLibre = 172,
            Vehiculos_FicLibre = 173,
            Inmuebles_FicLibre = 174,
            Fichero_Perso_4 = 175
        }

        /// <summary>
        /// Función para obtener el <see cref="TipoFichero"/> de un NúmPerso de la tabla persox
        /// </summary>
        /// <param name="numPerso">NúmPerso de persox</param>
        /// <returns><see cref="TipoFichero"/> correspondiente al NúmPerso</returns>
        public static TipoFichero? ObtenerTipoFicheroPersoX(int numPerso)
        {
            // persox numbers 1–5 and 8–10 each map to a kind, while 6, 7 and any other number give
            // null. Example: 4 gives Vehiculos (1002). 7 gives null here, even though
            // TipoToNumPerso sends FicheroLibre to 7 and ObtenerTipoFicheroNumPerso maps 7 to
            // FicheroLibre.
            switch (numPerso)
            {
                case 1:
                    return TipoFichero.Inmuebles;
                case 2:
                    return TipoFichero.Notarías;
                case 3:
                    return TipoFichero.Promotoras;
                case 4:
                    return TipoFichero.Vehiculos;
                case 5:
                    return TipoFichero.Inmobiliarias;
                case 8:
                    return TipoFichero.FicheroLibre1;
                case 9:
                    return TipoFichero.FicheroLibre2;
                case 10:
                    return TipoFichero.FicheroLibre3;
                default:
                    // The nullable result lets the caller tell "no kind for this number" from a
                    // real kind, so callers must check HasValue before using it.
                    return null;
            }
        }

        /// <summary>
        /// Convierte un <see cref="TipoFichero"/>(enumerado) en el correspondiente número de la tabla persox
        /// </summary>
        /// <param name="tipo">Tipo de fichero que utilizaremos para la conversión</param>
        /// <returns>Número correspondiente de Persox y -1 si no hay ninguna correspondencia</returns>
        public static int TipoToNumPerso(TipoFichero tipo)
        {
            // This reverses ObtenerTipoFicheroPersoX for its eight pairs and adds FicheroLibre →
            // 7. Round-trip example: Promotoras gives 3, and 3 gives Promotoras again.
            switch (tipo)
            {
                case TipoFichero.Inmuebles:
                    return 1;
                case TipoFichero.Notarías:
                    return 2;
                case TipoFichero.Promotoras:
                    return 3;
                case TipoFichero.Vehiculos:
                    return 4;
                case TipoFichero.Inmobiliarias:
                    return 5;
                case TipoFichero.FicheroLibre:
                    return 7;
                case TipoFichero.FicheroLibre1:
                    return 8;
                case TipoFichero.FicheroLibre2:
                    return 9;
                case TipoFichero.FicheroLibre3:
                    return 10;
                // Talleres has its own label but breaks out just like default, so it also ends at
                // -1.
                case TipoFichero.Talleres:
                    break;
                default:
                    break;
            }

            // Reached for Talleres and for every kind without a persox number, such as Clientes or
            // Contactos.
            return -1;
        }

        /// <summary>
        /// Maps a file kind to a lowercase field-name string. Several kinds share "id" or "codigo",
        /// so the string alone does not identify the kind.
        /// </summary>
        public static string obtenerClaveFichero(TipoFichero tipo)
        {
            switch (tipo)
            {
                case TipoFichero.Colaboradores:
                    return "codcolab";
                case TipoFichero.Contrarios:
                    return "icodclicon";
                case TipoFichero.Abogados:
                    return "icodabo";
                case TipoFichero.Procuradores:
                    return "icodpro";
                case TipoFichero.Juzgados:
                    return "codjuzga";
                case TipoFichero.Poderes:
                    return "inumpoder";
                case TipoFichero.Contactos:
                    return "codcontacto";
                case TipoFichero.Organismo:
                    return "codorgan";
                case TipoFichero.Asegurado:
                    // Asegurado and Bancos both get "id", while each other kind above gets a name
                    // of its own.
                    return "id";
                case TipoFichero.Colitigantes:
                    return "codcolit";
                case TipoFichero.Bancos:
                    return "id";
                // Stacked labels: all thirteen kinds from Peritos to Vehiculos fall through to the
                // same "codigo" result.
                case TipoFichero.Peritos:
                case TipoFichero.Notarías:
                case TipoFichero.Personal:
                case TipoFichero.CompaniaSeguros:
                case TipoFichero.FicheroLibre1:
                case TipoFichero.FicheroLibre2:
                case TipoFichero.FicheroLibre3:
                case TipoFichero.FicheroLibre:
                case TipoFichero.Talleres:
                case TipoFichero.Inmuebles:
                case TipoFichero.Inmobiliarias:
                case TipoFichero.Promotoras:
                case TipoFichero.Vehiculos:
                    return "codigo";
                default:
                    break;
            }

            // Null for every kind without a case above, for example TipoAsunto or Clientes, so
            // callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Copia un fichero de origen a cualquier destino que puede ser tipo Clientes o tipo Fichero
        /// </summary>
        /// <param name="instancia">Instancia de carcasa</param>
        /// <param name="numEmpresa">Empresa de carcasa</param>
        /// <param name="nIdOrigen">Id de origen</param>
        /// <param name="tfTipoFicheroOrigen"><see cref="TipoFichero"/> del id de origen</param>
        /// <param name="tTipoDestino">Tipo de destino al que enviaremos los datos del objeto de origen</param>
        /// <returns>Id de cliente copiado o id de fichero copiado</returns>
        public static int CopiaFichero(string instancia, int numEmpresa, int nIdOrigen, TipoFichero tfTipoFicheroOrigen, object tTipoDestino)
        {
            string strClave = obtenerClaveFichero(tfTipoFicheroOrigen);
            // Holds the id returned by the destination's create call. It stays 0 when the
            // destination kind has no case, and 0 is also what the method returns for an
            // unsupported source.
            int nRdo = 0;
            // One neutral set of fields shared by both halves of the method. The source switch
            // fills only the fields its entity has, and the rest stay null and reach the
            // destination as null. Example: a Juzgados source never sets sNIF or sMovil, so a
            // client copied from it has null NIF and mobile.
            string sNombre = null, sDomicilio = null, sPoblacion = null, sProvincia = null, sCodPostal = null,
                sNIF = null, sTelefono = null, sFax = null, sMovil = null,
                sEmail1 = null, sWeb = null, sTelefono2 = null, sTelefono3 = null,
                sNotas = null, sNacionalidad = null, sCuenta = null,
                sPerso1 = null, sPerso2 = null, sPerso3 = null;
            // Stays null unless the source is Contactos, Abogados, Contrarios, Procuradores or
            // Colitigantes. That null is tested later to decide whether to build a one-row table
            // from sEmail1.
            DataTable diremails = null;
            //Obtenemos valores del tipo origen
            switch (tfTipoFicheroOrigen)
            {
                // Contactos and Juzgados are fetched with an extra true argument. Only these two
                // source kinds fill perso fields: Contactos sets sPerso3, and Juzgados sets
                // sPerso1 to sPerso3.
                case TipoFichero.Contactos:
                    contacto contacto = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, nIdOrigen, true);
                    sNombre = contacto.nombre;
                    sDomicilio = contacto.domicilio;
                    sPoblacion = contacto.poblacion;
                    sProvincia = contacto.provincia;
                    sCodPostal = contacto.codpostal;
                    sNIF = contacto.nif;
                    sTelefono = contacto.telefono1;
                    sFax = contacto.fax;
                    sMovil = contacto.movil;
                    sEmail1 = contacto.email1;
                    sWeb = contacto.pagweb;
                    sTelefono2 = contacto.telefono2;
                    sTelefono3 = contacto.telefono3;
                    sNotas = contacto.notas;
                    sNacionalidad = contacto.Nacionalidad;
                    sPerso3 = contacto.perso3;
                    // The e-mail list is keyed by the source id and the origin code of the source
                    // kind, so it is read before anything is created.
                    diremails = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremail(instancia, numEmpresa, (int)ServicioDiremail.TipoCorreo.Contacto, nIdOrigen);
                    break;
                // Abogados, Contrarios, Procuradores and Colitigantes read the same set of fields,
                // including the account. They differ only in column names and in the origin code
                // of their e-mail list.
                case TipoFichero.Abogados:
                    abogados abogado = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, nIdOrigen);
                    sNombre = abogado.snombreabo;
                    sDomicilio = abogado.sdomicilioabo;
                    sPoblacion = abogado.spoblacionabo;
                    sProvincia = abogado.sprovinciaabo;
                    sCodPostal = abogado.scodpostalabo;
                    sNIF = abogado.snifabo;
                    sTelefono = abogado.stelefonoabo;
                    sFax = abogado.sfaxabo;
                    sMovil = abogado.smovilabo;
                    sEmail1 = abogado.email;
                    sWeb = abogado.pagweb;
                    sTelefono2 = abogado.telefono2;
                    sTelefono3 = abogado.telefono3;
                    sNotas = abogado.notas;
                    sNacionalidad = abogado.Nacionalidad;
                    // The account is filled for Abogados, Contrarios, Procuradores, Colitigantes,
                    // Colaboradores and Inmobiliarias. Contactos and Juzgados leave sCuenta null,
                    // so a client copied from them gets no account and no bank row.
                    sCuenta = abogado.cuentabanco;
                    diremails = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremail(instancia, numEmpresa, (int)ServicioDiremail.TipoCorreo.Abogado, nIdOrigen);
                    break;
                case TipoFichero.Contrarios:
                    cliecont contrario = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, nIdOrigen);
                    sNombre = contrario.snombreclicon;
                    sDomicilio = contrario.domicilio;
                    sPoblacion = contrario.poblacion;
                    sProvincia = contrario.provincia;
                    sCodPostal = contrario.codpostal;
                    sNIF = contrario.nifclicon;
                    sTelefono = contrario.telefono;
                    sFax = contrario.fax;
                    sMovil = contrario.movil;
                    sEmail1 = contrario.email;
                    sWeb = contrario.pagweb;
                    sTelefono2 = contrario.telefono2;
                    sTelefono3 = contrario.telefono3;
                    sNotas = contrario.notas;
                    sNacionalidad = contrario.Nacionalidad;
                    sCuenta = contrario.CuentaBanco;
                    diremails = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremail(instancia, numEmpresa, (int)ServicioDiremail.TipoCorreo.Contrario, nIdOrigen);
                    break;
                case TipoFichero.Procuradores:
                    procurad procurador = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, nIdOrigen);
                    sNombre = procurador.snombrepro;
                    sDomicilio = procurador.sdomiciliopro;
                    sPoblacion = procurador.spoblacionpro;
                    sProvincia = procurador.sprovinciapro;
                    sCodPostal = procurador.scodpostalpro;
                    sNIF = procurador.snifpro;
                    sTelefono = procurador.stelefonopro;
                    sFax = procurador.sfaxpro;
                    sMovil = procurador.smovilpro;
                    sEmail1 = procurador.email;
                    sWeb = procurador.pagweb;
                    sTelefono2 = procurador.telefono2;
                    sTelefono3 = procurador.telefono3;
                    sNotas = procurador.notas;
                    sNacionalidad = procurador.Nacionalidad;
                    sCuenta = procurador.cuentabanco;
                    diremails = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremail(instancia, numEmpresa, (int)ServicioDiremail.TipoCorreo.Procurador, nIdOrigen);
                    break;
                // Courts are read without a NIF, mobile, account or e-mail list. Later, only a
                // non-empty sEmail1 can produce an e-mail row for the copy.
                case TipoFichero.Juzgados:
                    juzgado juzgado = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, nIdOrigen, true);
                    sNombre = juzgado.juzgado1;
                    sDomicilio = juzgado.direccion;
                    sPoblacion = juzgado.poblacionjuz;
                    sProvincia = juzgado.provincia;
                    sCodPostal = juzgado.codpostal;
                    sPerso1 = juzgado.perso1;
                    sPerso2 = juzgado.perso2;
                    sPerso3 = juzgado.perso3;
                    sTelefono = juzgado.telefono;
                    sFax = juzgado.fax;
                    sEmail1 = juzgado.email;
                    sWeb = juzgado.pagweb;
                    sTelefono2 = juzgado.telefono2;
                    sTelefono3 = juzgado.telefono3;
                    sNotas = juzgado.notas;
                    sNacionalidad = juzgado.nacionalidad;
                    break;
                case TipoFichero.Colitigantes:
                    colitiga colitiga = Modelo.Factorias.Servicios.ServicioColitigantes.buscarColitiga(instancia, numEmpresa, nIdOrigen);
                    sNombre = colitiga.snombrecol;
                    sDomicilio = colitiga.sdomiciliocol;
                    sPoblacion = colitiga.spoblacioncol;
                    sProvincia = colitiga.sprovinciacol;
                    sCodPostal = colitiga.scodpostalcol;
                    sNIF = colitiga.snifcol;
                    sTelefono = colitiga.stelefonocol;
                    sFax = colitiga.sfaxcol;
                    sMovil = colitiga.smovilcol;
                    sEmail1 = colitiga.email;
                    sWeb = colitiga.pagweb;
                    sTelefono2 = colitiga.telefono2;
                    sTelefono3 = colitiga.telefono3;
                    sNotas = colitiga.notas;
                    sNacionalidad = colitiga.Nacionalidad;
                    sCuenta = colitiga.cuentabanco;
                    diremails = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListaDiremail(instancia, numEmpresa, (int)ServicioDiremail.TipoCorreo.Colitigante, nIdOrigen);
                    break;
                // Colaboradores are also read without an e-mail list, so the single-address
                // fallback below applies to them.
                case TipoFichero.Colaboradores:
                    colabora colaborador = Modelo.Factorias.Servicios.ServicioColaboradores.buscarColaborador(instancia, numEmpresa, nIdOrigen);
                    sNombre = colaborador.snombrecol;
                    sDomicilio = colaborador.sdomiciliocol;
                    sPoblacion = colaborador.spoblacioncol;
                    sProvincia = colaborador.sprovinciacol;
                    sCodPostal = colaborador.scodpostalcol;
                    sNIF = colaborador.snifcol;
                    sTelefono = colaborador.stelefonocol;
                    sFax = colaborador.sfaxcol;
                    sMovil = colaborador.smovilcol;
                    sEmail1 = colaborador.email;
                    sWeb = colaborador.pagweb;
                    sTelefono2 = colaborador.telefono2;
                    sTelefono3 = colaborador.telefono3;
                    sNotas = colaborador.notas;
                    sNacionalidad = colaborador.Nacionalidad;
                    sCuenta = colaborador.cuentabanco;
                    break;
                case TipoFichero.Inmobiliarias:
                    // Inmobiliarias live in the persox table under number 5, the number
                    // TipoToNumPerso gives this kind. The Inmobiliarias destination case below
                    // reverses exactly this PersoN pairing, so a copy between two Inmobiliarias
                    // keeps every value in the same column.
                    persoX inmobiliaria = Modelo.Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, nIdOrigen, 5);
                    sNombre = inmobiliaria.Perso1;
                    sDomicilio = inmobiliaria.Perso6;
                    sPoblacion = inmobiliaria.Perso7;
                    sProvincia = inmobiliaria.Perso9;
                    sCodPostal = inmobiliaria.Perso8;
                    sNIF = inmobiliaria.Perso2;
                    sTelefono = inmobiliaria.Perso3;
                    sFax = inmobiliaria.Perso4;
                    sMovil = inmobiliaria.Perso13;
                    sEmail1 = inmobiliaria.Perso14;
                    sWeb = inmobiliaria.Perso15;
                    sTelefono2 = inmobiliaria.Perso11;
                    sTelefono3 = inmobiliaria.Perso12;
                    sNotas = inmobiliaria.notas;
                    sNacionalidad = inmobiliaria.Perso10;
                    sCuenta = inmobiliaria.Perso5;
                    break;
                default:
                    // Any other source kind, Peritos or Asegurado for example, returns 0 before
                    // anything is created.
                    return 0;
            }

            // tTipoDestino is typed object so that one parameter can carry either a TipoFichero or
            // a tipoCliente, and its runtime type picks the branch. It must not be null, because
            // GetType is called on it.
            if (tTipoDestino.GetType() == typeof(TipoFichero))
            {
                // The unboxing matches the exact type checked above. The switch below has no
                // default, so a destination kind without a case creates nothing and leaves nRdo at
                // 0.
                TipoFichero tipo = (TipoFichero)tTipoDestino;
                //Hacemos copia a destino de tipo fichero
                switch (tipo)
                {
                    // Each case copies the neutral fields into a new entity and keeps the id that
                    // its create service returns. Fields the destination lacks are dropped:
                    // sPerso1 and sPerso2 reach only Juzgados, and sCuenta reaches neither
                    // Contactos nor Juzgados.
                    case TipoFichero.Contactos:
                        Modelo.Entidades.contacto contactoFinal = new contacto();
                        contactoFinal.nombre = sNombre;
                        contactoFinal.domicilio = sDomicilio;
                        contactoFinal.poblacion = sPoblacion;
                        contactoFinal.provincia = sProvincia;
                        contactoFinal.codpostal = sCodPostal;
                        contactoFinal.nif = sNIF;
                        contactoFinal.telefono1 = sTelefono;
                        contactoFinal.fax = sFax;
                        contactoFinal.movil = sMovil;
                        contactoFinal.email1 = sEmail1;
                        contactoFinal.pagweb = sWeb;
                        contactoFinal.telefono2 = sTelefono2;
                        contactoFinal.telefono3 = sTelefono3;
                        contactoFinal.notas = sNotas;
                        contactoFinal.Nacionalidad = sNacionalidad;
                        contactoFinal.perso3 = sPerso3;
                        // This id is used below as the owner id of the new contact's e-mail rows.
                        nRdo = Modelo.Factorias.Servicios.ServicioContactos.crearContacto(instancia, numEmpresa, contactoFinal);
                        break;
                    case TipoFichero.Abogados:
                        abogados abogadoFinal = new abogados();
                        abogadoFinal.snombreabo = sNombre;
                        abogadoFinal.sdomicilioabo = sDomicilio;
                        abogadoFinal.spoblacionabo = sPoblacion;
                        abogadoFinal.sprovinciaabo = sProvincia;
                        abogadoFinal.scodpostalabo = sCodPostal;
                        abogadoFinal.snifabo = sNIF;
                        abogadoFinal.stelefonoabo = sTelefono;
                        abogadoFinal.sfaxabo = sFax;
                        abogadoFinal.smovilabo = sMovil;
                        abogadoFinal.email = sEmail1;
                        abogadoFinal.pagweb = sWeb;
                        abogadoFinal.telefono2 = sTelefono2;
                        abogadoFinal.telefono3 = sTelefono3;
                        abogadoFinal.notas = sNotas;
                        abogadoFinal.Nacionalidad = sNacionalidad;
                        abogadoFinal.cuentabanco = sCuenta;
                        nRdo = Modelo.Factorias.Servicios.ServicioAbogados.crearAbogado(instancia, numEmpresa, abogadoFinal);
                        break;
                    case TipoFichero.Contrarios:
                        cliecont contrarioFinal = new cliecont();
                        contrarioFinal.snombreclicon = sNombre;
                        contrarioFinal.domicilio = sDomicilio;
                        contrarioFinal.poblacion = sPoblacion;
                        contrarioFinal.provincia = sProvincia;
                        contrarioFinal.codpostal = sCodPostal;
                        contrarioFinal.nifclicon = sNIF;
                        contrarioFinal.telefono = sTelefono;
                        contrarioFinal.fax = sFax;
                        contrarioFinal.movil = sMovil;
                        contrarioFinal.email = sEmail1;
                        contrarioFinal.pagweb = sWeb;
                        contrarioFinal.telefono2 = sTelefono2;
                        contrarioFinal.telefono3 = sTelefono3;
                        contrarioFinal.notas = sNotas;
                        contrarioFinal.Nacionalidad = sNacionalidad;
                        contrarioFinal.CuentaBanco = sCuenta;
                        nRdo = Modelo.Factorias.Servicios.ServicioContrarios.crearContrario(instancia, numEmpresa, contrarioFinal);
                        break;
                    case TipoFichero.Procuradores:
                        procurad procuradorFinal = new procurad();
                        procuradorFinal.snombrepro = sNombre;
                        procuradorFinal.sdomiciliopro = sDomicilio;
                        procuradorFinal.spoblacionpro = sPoblacion;
                        procuradorFinal.sprovinciapro = sProvincia;
                        procuradorFinal.scodpostalpro = sCodPostal;
                        procuradorFinal.snifpro = sNIF;
                        procuradorFinal.stelefonopro = sTelefono;
                        procuradorFinal.sfaxpro = sFax;
                        procuradorFinal.smovilpro = sMovil;
                        procuradorFinal.email = sEmail1;
                        procuradorFinal.pagweb = sWeb;
                        procuradorFinal.telefono2 = sTelefono2;
                        procuradorFinal.telefono3 = sTelefono3;
                        procuradorFinal.notas = sNotas;
                        procuradorFinal.Nacionalidad = sNacionalidad;
                        procuradorFinal.cuentabanco = sCuenta;
                        nRdo = Modelo.Factorias.Servicios.ServicioProcuradores.crearProcurador(instancia, numEmpresa, procuradorFinal);
                        break;
                    // A court takes no NIF, mobile or account, so those values are lost when
                    // copying into Juzgados even if the source had them.
                    case TipoFichero.Juzgados:
                        juzgado juzgadoFinal = new juzgado();
                        juzgadoFinal.juzgado1 = sNombre;
                        juzgadoFinal.direccion = sDomicilio;
                        juzgadoFinal.poblacionjuz = sPoblacion;
                        juzgadoFinal.provincia = sProvincia;
                        juzgadoFinal.codpostal = sCodPostal;
                        juzgadoFinal.perso1 = sPerso1;
                        juzgadoFinal.perso2 = sPerso2;
                        juzgadoFinal.perso3 = sPerso3;
                        juzgadoFinal.telefono = sTelefono;
                        juzgadoFinal.fax = sFax;
                        juzgadoFinal.email = sEmail1;
                        juzgadoFinal.pagweb = sWeb;
                        juzgadoFinal.telefono2 = sTelefono2;
                        juzgadoFinal.telefono3 = sTelefono3;
                        juzgadoFinal.notas = sNotas;
                        juzgadoFinal.nacionalidad = sNacionalidad;
                        nRdo = Modelo.Factorias.Servicios.ServicioJuzgados.crearJuzgado(instancia, numEmpresa, juzgadoFinal);
                        break;
                    case TipoFichero.Colitigantes:
                        colitiga colitigaFinal = new colitiga();
                        colitigaFinal.snombrecol = sNombre;
                        colitigaFinal.sdomiciliocol = sDomicilio;
                        colitigaFinal.spoblacioncol = sPoblacion;
                        colitigaFinal.sprovinciacol = sProvincia;
                        colitigaFinal.scodpostalcol = sCodPostal;
                        colitigaFinal.snifcol = sNIF;
                        colitigaFinal.stelefonocol = sTelefono;
                        colitigaFinal.sfaxcol = sFax;
                        colitigaFinal.smovilcol = sMovil;
                        colitigaFinal.email = sEmail1;
                        colitigaFinal.pagweb = sWeb;
                        colitigaFinal.telefono2 = sTelefono2;
                        colitigaFinal.telefono3 = sTelefono3;
                        colitigaFinal.notas = sNotas;
                        colitigaFinal.Nacionalidad = sNacionalidad;
                        colitigaFinal.cuentabanco = sCuenta;
                        nRdo = Modelo.Factorias.Servicios.ServicioColitigantes.crearColitiga(instancia, numEmpresa, colitigaFinal);
                        break;
                    case TipoFichero.Colaboradores:
                        colabora colaboradorFinal = new colabora();
                        colaboradorFinal.snombrecol = sNombre;
                        colaboradorFinal.sdomiciliocol = sDomicilio;
                        colaboradorFinal.spoblacioncol = sPoblacion;
                        colaboradorFinal.sprovinciacol = sProvincia;
                        colaboradorFinal.scodpostalcol = sCodPostal;
                        colaboradorFinal.snifcol = sNIF;
                        colaboradorFinal.stelefonocol = sTelefono;
                        colaboradorFinal.sfaxcol = sFax;
                        colaboradorFinal.smovilcol = sMovil;
                        colaboradorFinal.email = sEmail1;
                        colaboradorFinal.pagweb = sWeb;
                        colaboradorFinal.telefono2 = sTelefono2;
                        colaboradorFinal.telefono3 = sTelefono3;
                        colaboradorFinal.notas = sNotas;
                        colaboradorFinal.Nacionalidad = sNacionalidad;
                        colaboradorFinal.cuentabanco = sCuenta;
                        nRdo = Modelo.Factorias.Servicios.ServicioColaboradores.crearColaborador(instancia, numEmpresa, colaboradorFinal);
                        break;
                    // Written to persox with number 5, the same number the Inmobiliarias source
                    // case reads from.
                    case TipoFichero.Inmobiliarias:
                        persoX inmobiliariaFinal = new persoX();
                        inmobiliariaFinal.Perso1 = sNombre;
                        inmobiliariaFinal.Perso6 = sDomicilio;
                        inmobiliariaFinal.Perso7 = sPoblacion;
                        inmobiliariaFinal.Perso9 = sProvincia;
                        inmobiliariaFinal.Perso8 = sCodPostal;
                        inmobiliariaFinal.Perso2 = sNIF;
                        inmobiliariaFinal.Perso3 = sTelefono;
                        inmobiliariaFinal.Perso4 = sFax;
                        inmobiliariaFinal.Perso13 = sMovil;
                        inmobiliariaFinal.Perso14 = sEmail1;
                        inmobiliariaFinal.Perso15 = sWeb;
                        inmobiliariaFinal.Perso11 = sTelefono2;
                        inmobiliariaFinal.Perso12 = sTelefono3;
                        inmobiliariaFinal.notas = sNotas;
                        inmobiliariaFinal.Perso10 = sNacionalidad;
                        inmobiliariaFinal.Perso5 = sCuenta;
                        nRdo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, inmobiliariaFinal, 5);
                        break;
                }

                // Only these five destination kinds get e-mail rows. Apart from Asegurado, they
                // are exactly the kinds that have their own origin code in CrearDirecciones.
                // Juzgados, Colaboradores and Inmobiliarias destinations keep only the single
                // address stored on the entity.
                if (tipo == TipoFichero.Contactos || tipo == TipoFichero.Abogados || tipo == TipoFichero.Contrarios || tipo == TipoFichero.Procuradores || tipo == TipoFichero.Colitigantes)
                {
                    // When the source gave no list but has a main e-mail, a one-row table is built
                    // in the shape CrearDirecciones reads: an Int16 "principal" column and a
                    // string "email" column. Example: a Colaboradores source with an address gives
                    // one row (1, that address).
                    if (diremails == null && !string.IsNullOrEmpty(sEmail1))
                    {
                        diremails = new DataTable();
                        DataColumn col = new DataColumn("principal", typeof(Int16));
                        diremails.Columns.Add(col);
                        col = new DataColumn("email", typeof(String));
                        diremails.Columns.Add(col);
                        DataRow row = diremails.NewRow();
                        
                        // Principal 1 marks the only address as the main one. With 1 in the first
                        // row, CrearDirecciones does not pass that row to
                        // CambiarEstadoPrincipalCorreo.
                        row[0] = 1;
                        row[1] = sEmail1;
                        diremails.Rows.Add(row);
                    }

                    // Still null only when the source had no list and sEmail1 was null or empty,
                    // and then no address rows are written. The owner id passed on is the one just
                    // returned by the create call.
                    if (diremails != null)
                        CrearDirecciones(instancia, numEmpresa, diremails, tipo, nRdo);
                }
            }
            else if(tTipoDestino.GetType() == typeof(tipoCliente)
                && (tipoCliente)tTipoDestino == 0
                || ((tipoCliente)tTipoDestino == tipoCliente.Trabajador
                || (tipoCliente)tTipoDestino == tipoCliente.Tercero
                || (tipoCliente)tTipoDestino == tipoCliente.Proveedor
                || (tipoCliente)tTipoDestino == tipoCliente.Potencial
                || (tipoCliente)tTipoDestino == tipoCliente.Alumno
                || (tipoCliente)tTipoDestino == tipoCliente.Paciente)
                || (tipoCliente)tTipoDestino == tipoCliente.Mutua)// Hacemos la copia a clientes
            {
                // Client branch, taken for tipoCliente value 0 and for Trabajador, Tercero,
                // Proveedor, Potencial, Alumno, Paciente and Mutua. The client is built from the
                // same neutral fields whatever the source kind was.
                Modelo.Entidades.clientes clienteFinal = new Modelo.Entidades.clientes();
                clienteFinal.snombrecli = sNombre;
                clienteFinal.sdomiciliocli = sDomicilio;
                clienteFinal.spoblacioncli = sPoblacion;
                clienteFinal.sprovinciacli = sProvincia;
                clienteFinal.scodpostalcli = sCodPostal;
                clienteFinal.Nacionalidad = sNacionalidad;
                clienteFinal.snifcli = sNIF;
                clienteFinal.stelefonocli = sTelefono;
                clienteFinal.smovilcli = sMovil;
                clienteFinal.sfaxcli = sFax;
                clienteFinal.email = sEmail1;
                clienteFinal.pagweb = sWeb;
                clienteFinal.telefono2 = sTelefono2;
                clienteFinal.telefono3 = sTelefono3;
                clienteFinal.notas = sNotas;
                // tipobd stores the client type as an integer, for example 0 for the first value
                // in the condition above. crearCliente also receives the typed value.
                clienteFinal.tipobd = (int)tTipoDestino;
                // An account made only of spaces counts as absent, so neither cuentabanco nor IBAN
                // is set and no bank row follows.
                if (!string.IsNullOrEmpty(sCuenta) && !string.IsNullOrEmpty(sCuenta.Trim()))
                {
                    // A value longer than 20 characters is treated as an IBAN, and its first four
                    // characters are cut off to get the account. Example: a 24-character value
                    // leaves its last 20 characters in cuentabanco and the whole string in IBAN.
                    if (sCuenta.Length > 20)
                    {
                        clienteFinal.cuentabanco = sCuenta.Substring(4);
                        clienteFinal.IBAN = sCuenta;
                    }
                    else
                    {
                        // A value of up to 20 characters is stored as the account unchanged, and
                        // the IBAN is derived from it by Conversores.Contabilidad.calcularIban.
                        clienteFinal.cuentabanco = sCuenta;
                        clienteFinal.IBAN = Conversores.Contabilidad.calcularIban(sCuenta);
                    }
                }
                // The client has to exist before its e-mail and bank rows, because both are keyed
                // by the id returned here.
                nRdo = Modelo.Factorias.Servicios.ServicioClientes.crearCliente(instancia, numEmpresa, clienteFinal, (tipoCliente)tTipoDestino);

                // Same one-row fallback as in the file branch. clienteFinal.email holds sEmail1,
                // so the test and the row use the same address.
                if (diremails == null && !string.IsNullOrEmpty(clienteFinal.email))
                {
                    diremails = new DataTable();
                    DataColumn col = new DataColumn("principal", typeof(Int16));
                    diremails.Columns.Add(col);
                    col = new DataColumn("email", typeof(String));
                    diremails.Columns.Add(col);
                    DataRow row = diremails.NewRow();

                    row[0] = 1;
                    row[1] = sEmail1;
                    diremails.Rows.Add(row);
                }

                if (diremails != null)
                {
                    // Client addresses go through the client service instead of CrearDirecciones.
                    // linea numbers them 1, 2, 3… in table order, and each row's principal value
                    // is copied as given.
                    int contador = 1;
                    foreach(DataRow r in diremails.Rows)
                    {
                        Modelo.Entidades.diremailcli diremailcli = new diremailcli();
                        diremailcli.email = r["email"].ToString();
                        diremailcli.icodcli = nRdo;
                        // The cell is unboxed as Int16?, which matches the Int16 column type of
                        // the fallback table built above.
                        diremailcli.principal = (Int16?)r["principal"];
                        diremailcli.linea = contador;
                        Modelo.Factorias.Servicios.ServicioClientes.crearDireccionCorreo(instancia, numEmpresa, diremailcli);
                        contador++;
                    }
                }

                // A bank row is added only when an account was set above. It reuses the account
                // and IBAN just computed, takes its BIC from calcularSwift using the account, and
                // is marked principal = 1 as the only bank created here.
                if (!string.IsNullOrEmpty(clienteFinal.cuentabanco))
                {
                    clibancos banco = new clibancos();
                    banco.IBAN = clienteFinal.IBAN;
                    banco.CuentaBanco = clienteFinal.cuentabanco;
                    banco.icodcli = nRdo;

                    banco.BicSwift = Conversores.Contabilidad.calcularSwift(instancia, banco.CuentaBanco);
                    banco.principal = 1;

                    Modelo.Factorias.Servicios.ServicioClientes.crearBanco(instancia, numEmpresa, banco);
                }
            }
            else
                return 0;

            // Returns the id from the destination's create call, or 0 when the destination kind
            // had no case.
            return nRdo;
        }

        /// <summary>
        /// Copia los datos de un cliente en un fichero de carcasa dado.
        /// </summary>
        /// <param name="instancia">Instancia de carcasa</param>
        /// <param name="numEmpresa">Empresa de carcasa</param>
        /// <param name="cliente">Cliente que queremos copiar</param>
        /// <param name="tipoFichero">Tipo de fichero al que queremos copiar datos</param>
        /// <returns>Id de registro creado</returns>
        public static int CopiaClienteAFichero(string instancia, int numEmpresa, Modelo.Entidades.clientes cliente, TipoFichero tipoFichero)
        {
            // A null client returns -1, the same value used for an unsupported destination kind,
            // so -1 means nothing was created. CopiaFichero uses 0 for that case instead.
            if (cliente == null)
                return -1;

            // The client's addresses are read once, by its id, before anything is created. They
            // are passed unchanged to CrearDirecciones for every destination.
            DataTable diremails = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, cliente.icodcli);

            // Starts at -1. Each supported case returns right after its own create and address
            // calls, so the final return is reached only for other kinds.
            int nRdo = -1;
            //Variables de datos:
            string sNombre = cliente.snombrecli;
            string sDomicilio = cliente.sdomiciliocli;
            string sPoblacion = cliente.spoblacioncli;
            string sProvincia = cliente.sprovinciacli;
            string sCodPostal = cliente.scodpostalcli;
            string sNIF = cliente.snifcli;
            string sTelefono = cliente.stelefonocli; 
            string sFax = cliente.sfaxcli;
            string sMovil = cliente.smovilcli;
                string sEmail1 = cliente.email;
            string sWeb = cliente.pagweb;
            string sTelefono2 = cliente.telefono2;
            string sTelefono3 = cliente.telefono3;
            string sNotas = cliente.notas;
            string sNacionalidad = cliente.Nacionalidad;
            string sCuenta = cliente.cuentabanco;
                // The IBAN is kept apart from the account because only the Inmobiliarias case
                // stores it.
                string sIBAN = cliente.IBAN;
            switch (tipoFichero)
            {
                // Contactos reads most fields straight from cliente, which gives the same values
                // as the locals. No account is copied to a contact.
                case TipoFichero.Contactos:
                    contacto contactoFinal = new contacto();
                    contactoFinal.nombre = cliente.snombrecli;
                    contactoFinal.domicilio = cliente.sdomiciliocli;
                    contactoFinal.poblacion = cliente.spoblacioncli;
                    contactoFinal.provincia = cliente.sprovinciacli;
                    contactoFinal.codpostal = cliente.scodpostalcli;
                    contactoFinal.nif = cliente.snifcli;
                    contactoFinal.telefono1 = cliente.stelefonocli;
                    contactoFinal.fax = cliente.sfaxcli;
                    contactoFinal.movil = cliente.smovilcli;
                    contactoFinal.email1 = cliente.email;
                    contactoFinal.pagweb = cliente.pagweb;
                    contactoFinal.telefono2 = cliente.telefono2;
                    contactoFinal.telefono3 = cliente.telefono3;
                    contactoFinal.notas = sNotas;
                    contactoFinal.Nacionalidad = sNacionalidad;
                    nRdo = Modelo.Factorias.Servicios.ServicioContactos.crearContacto(instancia, numEmpresa, contactoFinal);
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
                case TipoFichero.Abogados:
                    abogados abogadoFinal = new abogados();
                    abogadoFinal.snombreabo = sNombre;
                    abogadoFinal.sdomicilioabo = sDomicilio;
                    abogadoFinal.spoblacionabo = sPoblacion;
                    abogadoFinal.sprovinciaabo = sProvincia;
                    abogadoFinal.scodpostalabo = sCodPostal;
                    abogadoFinal.snifabo = sNIF;
                    abogadoFinal.stelefonoabo = sTelefono;
                    abogadoFinal.sfaxabo = sFax;
                    abogadoFinal.smovilabo = sMovil;
                    abogadoFinal.email = sEmail1;
                    abogadoFinal.pagweb = sWeb;
                    abogadoFinal.telefono2 = sTelefono2;
                    abogadoFinal.telefono3 = sTelefono3;
                    abogadoFinal.notas = sNotas;
                    abogadoFinal.Nacionalidad = sNacionalidad;
                    // Abogados, Contrarios, Procuradores and Colitigantes receive the plain
                    // account, not the IBAN.
                    abogadoFinal.cuentabanco = sCuenta;
                    nRdo = Modelo.Factorias.Servicios.ServicioAbogados.crearAbogado(instancia, numEmpresa, abogadoFinal);
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
                case TipoFichero.Contrarios:
                    cliecont contrarioFinal = new cliecont();
                    contrarioFinal.snombreclicon = sNombre;
                    contrarioFinal.domicilio = sDomicilio;
                    contrarioFinal.poblacion = sPoblacion;
                    contrarioFinal.provincia = sProvincia;
                    contrarioFinal.codpostal = sCodPostal;
                    contrarioFinal.nifclicon = sNIF;
                    contrarioFinal.telefono = sTelefono;
                    contrarioFinal.fax = sFax;
                    contrarioFinal.movil = sMovil;
                    contrarioFinal.email = sEmail1;
                    contrarioFinal.pagweb = sWeb;
                    contrarioFinal.telefono2 = sTelefono2;
                    contrarioFinal.telefono3 = sTelefono3;
                    contrarioFinal.notas = sNotas;
                    contrarioFinal.Nacionalidad = sNacionalidad;
                    contrarioFinal.CuentaBanco = sCuenta;
                    nRdo = Modelo.Factorias.Servicios.ServicioContrarios.crearContrario(instancia, numEmpresa, contrarioFinal);
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
                case TipoFichero.Procuradores:
                    procurad procuradorFinal = new procurad();
                    procuradorFinal.snombrepro = sNombre;
                    procuradorFinal.sdomiciliopro = sDomicilio;
                    procuradorFinal.spoblacionpro = sPoblacion;
                    procuradorFinal.sprovinciapro = sProvincia;
                    procuradorFinal.scodpostalpro = sCodPostal;
                    procuradorFinal.snifpro = sNIF;
                    procuradorFinal.stelefonopro = sTelefono;
                    procuradorFinal.sfaxpro = sFax;
                    procuradorFinal.smovilpro = sMovil;
                    procuradorFinal.email = sEmail1;
                    procuradorFinal.pagweb = sWeb;
                    procuradorFinal.telefono2 = sTelefono2;
                    procuradorFinal.telefono3 = sTelefono3;
                    procuradorFinal.notas = sNotas;
                    procuradorFinal.Nacionalidad = sNacionalidad;
                    procuradorFinal.cuentabanco = sCuenta;
                    nRdo = Modelo.Factorias.Servicios.ServicioProcuradores.crearProcurador(instancia, numEmpresa, procuradorFinal);
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
                case TipoFichero.Colitigantes:
                    Modelo.Entidades.colitiga colitigaFinal = new Modelo.Entidades.colitiga();
                    colitigaFinal.snombrecol = sNombre;
                    colitigaFinal.sdomiciliocol = sDomicilio;
                    colitigaFinal.spoblacioncol = sPoblacion;
                    colitigaFinal.sprovinciacol = sProvincia;
                    colitigaFinal.scodpostalcol = sCodPostal;
                    colitigaFinal.snifcol = sNIF;
                    colitigaFinal.stelefonocol = sTelefono;
                    colitigaFinal.sfaxcol = sFax;
                    colitigaFinal.smovilcol = sMovil;
                    colitigaFinal.email = sEmail1;
                    colitigaFinal.pagweb = sWeb;
                    colitigaFinal.telefono2 = sTelefono2;
                    colitigaFinal.telefono3 = sTelefono3;
                    colitigaFinal.notas = sNotas;
                    colitigaFinal.Nacionalidad = sNacionalidad;
                    colitigaFinal.cuentabanco = sCuenta;
                    nRdo = Modelo.Factorias.Servicios.ServicioColitigantes.crearColitiga(instancia, numEmpresa, colitigaFinal);
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
                // Asegurado is a destination only here, not in CopiaFichero. It gets no account,
                // and CrearDirecciones writes its addresses with the Asegurado origin code.
                case TipoFichero.Asegurado:
                    Asegurados asegurado = new Asegurados();
                    asegurado.nombre = sNombre;
                    asegurado.direccion = sDomicilio;
                    asegurado.poblacion = sPoblacion;
                    asegurado.provincia = sProvincia;
                    asegurado.codpostal = sCodPostal;
                    asegurado.nif = sNIF;
                    asegurado.telefono = sTelefono;
                    asegurado.fax = sFax;
                    asegurado.movil = sMovil;
                    asegurado.email = sEmail1;
                    asegurado.pagweb = sWeb;
                    asegurado.telefono2 = sTelefono2;
                    asegurado.telefono3 = sTelefono3;
                    asegurado.notas = sNotas;
                    asegurado.nacionalidad = sNacionalidad;
                    nRdo = Modelo.Factorias.Servicios.ServicioAsegurados.crearAsegurados(instancia, numEmpresa, asegurado);
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
                // Perso5 receives the IBAN instead of the account. When CopiaFichero reads it
                // back, a 24-character IBAN is longer than 20, so the client copy gets the last 20
                // characters as its account and the whole string as its IBAN.
                case TipoFichero.Inmobiliarias:
                    persoX inmobiliariaFinal = new persoX();
                    inmobiliariaFinal.Perso1 = cliente.snombrecli;
                    inmobiliariaFinal.Perso6 = cliente.sdomiciliocli;
                    inmobiliariaFinal.Perso7 = cliente.spoblacioncli;
                    inmobiliariaFinal.Perso9 = cliente.sprovinciacli;
                    inmobiliariaFinal.Perso8 = cliente.scodpostalcli;
                    inmobiliariaFinal.Perso2 = cliente.snifcli;
                    inmobiliariaFinal.Perso3 = cliente.stelefonocli;
                    inmobiliariaFinal.Perso4 = cliente.sfaxcli;
                    inmobiliariaFinal.Perso13 = cliente.smovilcli;
                    inmobiliariaFinal.Perso14 = cliente.email;
                    inmobiliariaFinal.Perso15 = cliente.pagweb;
                    inmobiliariaFinal.Perso11 = cliente.telefono2;
                    inmobiliariaFinal.Perso12 = cliente.telefono3;
                    inmobiliariaFinal.notas = cliente.notas;
                    inmobiliariaFinal.Perso10 = cliente.Nacionalidad;
                    inmobiliariaFinal.Perso5 = sIBAN;
                    nRdo = Modelo.Factorias.Servicios.ServicioFicherosPersonales.crearFicheroPersonal(instancia, numEmpresa, inmobiliariaFinal, 5);
                    // CrearDirecciones has no origin case for Inmobiliarias, so these addresses
                    // keep the default Cliente origin code.
                    CrearDirecciones(instancia, numEmpresa, diremails, tipoFichero, nRdo);
                    return nRdo;
            }
            // Kinds without a case here, Juzgados or Colaboradores for example, create nothing and
            // return -1.
            return -1;
        }

        /// <summary>
        /// Crea las direcciones de correo dado correos, tipofichero e identificador de base de datos carcasa
        /// </summary>
        /// <param name="instancia">Instancia de carcasa</param>
        /// <param name="numEmpresa">Empresa de carcasa</param>
        /// <param name="diremails">Tabla con las direcciones de correo a crear</param>
        /// <param name="tipofichero">Tipo de Fichero</param>
        /// <param name="idFichero">ID de registro del fichero</param>
        public static void CrearDirecciones(string instancia, int numEmpresa, DataTable diremails, TipoFichero tipofichero, int idFichero)
        {
            // Holds the first row's address when that row is not principal. It is the only address
            // ever passed to CambiarEstadoPrincipalCorreo.
            Modelo.Entidades.diremail diremailDefault = null;
            int contador = 0;
            // The initializer below reassigns this on every row, so the test after each insert
            // sees that row's own principal value.
            Int16 principal = 0;

            // Origin code stored with each address next to idFichero. It starts as Cliente and
            // stays Cliente for kinds without a case below, such as Inmobiliarias or
            // Colaboradores.
            ServicioDiremail.TipoCorreo tipoOrigen = ServicioDiremail.TipoCorreo.Cliente;
            switch (tipofichero)
            {
                case TipoFichero.Abogados:
                    tipoOrigen = ServicioDiremail.TipoCorreo.Abogado;
                    break;
                case TipoFichero.Contactos:
                    tipoOrigen = ServicioDiremail.TipoCorreo.Contacto;
                    break;
                case TipoFichero.Contrarios:
                    tipoOrigen = ServicioDiremail.TipoCorreo.Contrario;
                    break;
                case TipoFichero.Colitigantes:
                    tipoOrigen = ServicioDiremail.TipoCorreo.Colitigante;
                    break;
                case TipoFichero.Asegurado:
                    tipoOrigen = ServicioDiremail.TipoCorreo.Asegurado;
                    break;
                case TipoFichero.Procuradores:
                    tipoOrigen = ServicioDiremail.TipoCorreo.Procurador;
                    break;
                // Juzgados, Peritos and Poderes are empty labels that fall through to default, so
                // they also keep the Cliente origin.
                case TipoFichero.Juzgados:
                    // No se puede realizar esta acción, sabemos que no hay diremails en juzgados
                case TipoFichero.Peritos:
                    // No se puede realizar esta acción, sabemos que no hay diremails en Peritos
                case TipoFichero.Poderes:
                    // No se puede realizar esta acción, sabemos que no hay diremails en Poderes
                default:
                    break;
            }

            // diremails must not be null, because its Rows are read directly. It needs "principal"
            // and "email" columns. An empty table creates nothing and leaves diremailDefault null.
            foreach (DataRow row in diremails.Rows)
            {
                // codigo is the owner record's id, so this must run after that record has been
                // created.
                Modelo.Entidades.diremail direccion = new diremail()
                {
                    codigo = idFichero,
                    estado = "",
                    principal = principal = (Int16?)row["principal"] ?? 0,
                    origen = (int)tipoOrigen,
                    email = row["email"].ToString()
                };
                // The id returned by CrearDiremail is stored on the entity, so that the entity
                // passed to CambiarEstadoPrincipalCorreo after the loop carries it.
                direccion.id = Modelo.Factorias.Servicios.ServicioDiremail.CrearDiremail(instancia, numEmpresa, direccion);
                // Only the first row can be remembered. Example: rows (0, a) and (1, b) make the a
                // row the default. Rows (1, a) and (0, b) remember nothing, because the second row
                // has contador 1.
                if (contador == 0 && principal == 0)
                    diremailDefault = direccion;

                contador++;
            }

            // principal is already 0 on the remembered row. It is set again just before the
            // entity, now with its database id, goes to CambiarEstadoPrincipalCorreo.
            if (diremailDefault != null)
            {
                diremailDefault.principal = 0;
                Modelo.Factorias.Servicios.ServicioDiremail.CambiarEstadoPrincipalCorreo(instancia, numEmpresa, diremailDefault);
            }
        }

        /// <summary>
        /// Obtiene tipo de fichero a través del campo numpers de persox
        /// </summary>
        /// <param name="numPerso">Número de persox de donde obtener el tipo de fichero</param>
        /// <returns>Tipo de fichero, generalmente <see cref="TipoFichero.FicheroLibre1"/></returns>
        public static TipoFichero ObtenerTipoFicheroNumPerso(int numPerso)
        {
            // Unlike ObtenerTipoFicheroPersoX, this never returns null and knows only the free
            // files: 7, 8, 9 and 10 map to FicheroLibre, FicheroLibre1, FicheroLibre2 and
            // FicheroLibre3. Example: 5 gives FicheroLibre1 here but Inmobiliarias there.
            switch (numPerso)
            {
                case 8:
                    return TipoFichero.FicheroLibre1;
                case 9:
                    return TipoFichero.FicheroLibre2;
                case 10:
                    return TipoFichero.FicheroLibre3;
                case 7:
                    return TipoFichero.FicheroLibre;
                default:
                    // The default and 8 give the same result, so a caller cannot tell an unknown
                    // number from 8.
                    return TipoFichero.FicheroLibre1;
            }
        }
    }
}
