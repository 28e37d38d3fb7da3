/*
 * Builds the Spanish display labels the program shows for clients, third parties, files, dates and
 * similar items. It picks the wording from the program edition in
 * ObtenerConfiguracion.versionPrograma, from the static title arrays such as CliTitulo (plural)
 * and CliTitulo2 (singular), and from config entities passed in. Most Etiq methods work out both
 * forms on their first call and keep them in private static fields. Those arrays and the edition
 * must therefore be in place before the first call, and later changes to them are not picked up.
 * The tax-id label is cached per instance and company in a nested dictionary, filled from services
 * on a miss and cleared by two eviction methods. The many static properties at the end only hold
 * values that other code assigns and reads.
 */
using System;
using System.Collections.Generic;
using Modelo.Clases;
using Modelo.Entidades;

namespace Modelo.Configuracion
{
    public static partial class EtiquetasIni
    {
        /// <summary>
        /// Two-level cache for NifCif. The outer key is the instance name, with null stored as "".
        /// The inner key is the company number, and the value is the label already resolved for
        /// that company.
        /// </summary>
        private static Dictionary<string, Dictionary<int, string>> etiquetasNifCif =
            new Dictionary<string, Dictionary<int, string>>();
        /// <summary>
        /// Each pair stays null until its Etiq method first runs. After that the stored values are
        /// returned as they are and not worked out again.
        /// </summary>
        private static string etiqPlanTrabajo, etiqPlanTrabajoPlural;
        private static string etiqExpedientes, etiqExpedientesPlural;
        private static string etiqClientes, etiqClientesPlural;
        private static string etiqTerceros, etiqTercerosPlural;
        private static string etiqMascotas, etiqMascotasPlural;
        private static string etiqTerceraEdad, etiqTerceraEdadPlural;
        private static string etiqFinanciador, etiqFinanciadorPlural;
        private static string etiqAsegurador, etiqAseguradorPlural;
        private static string etiqGrupoVencimiento, etiqGrupoVencimientoPlural;
        private static string etiqAula, etiqAulaPlural;
        private static string etiqFechaAlta, etiqFechaCorta, etiqFechaAltaPlural;
        private static Dictionary<string, List<string>> contenidoFichero;

        /// <summary>
        /// Returns the tax-id label for one company. On a cache hit it returns the stored text. On
        /// a miss it loads the company and asks for the label of the company's country. With no
        /// country it returns "NIF/CIF." without caching it, so the next call queries again. An
        /// empty or null country label also falls back to "NIF/CIF.", but that fallback is cached.
        /// Example: company 3 with a country whose label is "NIE" stores 3 → "NIE", and later calls
        /// return it without a service call.
        /// </summary>
        public static string NifCif(string instancia, int numEmpresa)
        {
            // A null instance can't be a Dictionary key, so it is mapped to "". The two eviction
            // methods do the same, so they hit the same cache entry.
            if (instancia == null) instancia = "";
            // Always returns an inner dictionary, creating an empty one for an unseen instance, so
            // the lookup below never meets a missing key.
            Dictionary<int, string> dictEmpresa = etiqNifCifInstancia(instancia);
            if (dictEmpresa.ContainsKey(numEmpresa))
                return dictEmpresa[numEmpresa];
            else
            {
                string nifLargo = "NIF/CIF.";
                Entidades.director empresa = Factorias.Servicios.ServicioComun.buscarEmpresa(instancia, numEmpresa);
                // A company with no country gets the generic label, and nothing is stored for it.
                if (empresa.idPais == null)
                    return nifLargo;
                string etiqNifCif = Factorias.Servicios.ServicioComun.obtenerEtiquetaNifPais(instancia, empresa.idPais.Value);
                string resultado = string.IsNullOrEmpty(etiqNifCif) ? nifLargo : etiqNifCif;
                // Storing the result here is what lets later calls skip both service lookups.
                dictEmpresa[numEmpresa] = resultado;
                return resultado;
            }
        }
        /// <summary>
        /// Get-or-create: the first request for an instance adds an empty inner dictionary under
        /// that key and returns it. Every later request returns that same dictionary.
        /// </summary>
        private static Dictionary<int, string> etiqNifCifInstancia(string instancia)
        {
            Dictionary<int, string> dictEmpresa;
            if (etiquetasNifCif.ContainsKey(instancia))
                dictEmpresa = etiquetasNifCif[instancia];
            else
            {
                dictEmpresa = new Dictionary<int, string>();
                etiquetasNifCif.Add(instancia, dictEmpresa);
            }
            return dictEmpresa;
        }
        /// <summary>
        /// Drops every cached label of one instance, so the next NifCif call for any of its
        /// companies goes back to the services.
        /// </summary>
        public static void eliminarCacheInstanciaEtiqNifCif(string instancia)
        {
            if (instancia == null) instancia = "";
            if(etiquetasNifCif.ContainsKey(instancia))
                etiquetasNifCif.Remove(instancia);
        }
        /// <summary>
        /// Drops the cached label of a single company. Because it goes through etiqNifCifInstancia,
        /// an instance not seen before gets an empty entry added.
        /// </summary>
        public static void eliminarCacheEmpresaEtiqNifCif(string instancia, int numEmpresa)
        {
            if (instancia == null) instancia = "";
            Dictionary<int, string> dictEmpresa = etiqNifCifInstancia(instancia);
            if (dictEmpresa.ContainsKey(numEmpresa))
                dictEmpresa.Remove(numEmpresa);
        }

        /// <summary>
        /// Both forms start from the same SegPlanIndividual text, so a configured value is used
        /// unchanged for singular and plural. If it is null or empty, the CRMONG and CRMResidencias
        /// editions get "PIA"/"PIAS" and every other edition gets "Plan de Trabajo"/"Planes de
        /// Trabajo". After that both fields are non-null and the block never runs again.
        /// </summary>
        public static string EtiqPlanTrabajo(bool plural)
        {
            if (etiqPlanTrabajo == null || etiqPlanTrabajoPlural == null)
            {
                etiqPlanTrabajo = SegPlanIndividual;
                etiqPlanTrabajoPlural = SegPlanIndividual;
                if (String.IsNullOrEmpty(etiqPlanTrabajo)) 
                    etiqPlanTrabajo = ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMONG && ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMResidencias ? "Plan de Trabajo" : "PIA";
                if (String.IsNullOrEmpty(etiqPlanTrabajoPlural))
                    etiqPlanTrabajoPlural = ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMONG && ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMResidencias ? "Planes de Trabajo" : "PIAS";
            }
            return (plural ? etiqPlanTrabajoPlural : etiqPlanTrabajo);
        }

        /// <summary>
        /// Only the singular field is tested, so both forms are set together on the first call.
        /// Editions other than CRMONG and CRMResidencias take ExpTitulo2 for the singular and
        /// ExpTitulo for the plural. Those two editions get fixed project/service texts. If
        /// ExpTitulo2 is null, the block runs again on the next call.
        /// </summary>
        public static string EtiqExpedientes(bool plural)
        {
            if (etiqExpedientes == null)
            {
                etiqExpedientes = ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMONG && ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMResidencias ? ExpTitulo2 : "Exp.Proyecto / Servicio";
                etiqExpedientesPlural = ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMONG && ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMResidencias ? ExpTitulo : "Exp.Proyectos / Servicios";
            }
            return (plural ? etiqExpedientesPlural : etiqExpedientes);
        }
        /// <summary>
        /// Property form that always gives the plural label.
        /// </summary>
        public static string EtiqExpedientesProp
        {
            get
            {
                return EtiqExpedientes(true);
            }
        }

        /// <summary>
        /// Devuelve la etiqueta plural o singular según el tipo de fichero
        /// </summary>
        /// <param name="tipo">Tipo de fichero</param>
        /// <param name="plural">true --> plural</param>
        /// <returns></returns>
        public static string EtiquetaPorTipoFichero(Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipo, bool plural)
        {
            // Returns a fixed Spanish noun for each file type, in the chosen number.
            switch (tipo)
            {
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores:
                    return plural ? "Colaboradores" : "Colaborador";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    return plural ? "Contrarios" : "Contrario";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                    return plural ? "Abogados" : "Abogado";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    return plural ? "Procuradores" : "Procurador";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados:
                    return plural ? "Juzgados" : "Juzgado";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Poderes:
                    return plural ? "Poderes" : "Poder";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contactos:
                    return plural ? "Contactos" : "Contacto";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo:
                    return plural ? "Organismos" : "Organismo";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Asegurado:
                    return plural ? "Asegurados" : "Asegurado";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos:
                    return plural ? "Peritos" : "Perito";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Personal:
                    return plural ? "Personal" : "Personales";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Notarías:
                    return plural ? "Notarías" : "Notaría";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.CompaniaSeguros:
                    return plural ? "Compañías de seguros" : "Compañía de seguros";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre:
                    return plural ? "Ficheros Libres" : "Fichero Libre";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre1:
                    return plural ? "Ficheros Libres 1" : "Fichero Libre 1";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre2:
                    return plural ? "Ficheros Libres 2" : "Fichero Libre 2";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.FicheroLibre3:
                    return plural ? "Ficheros Libres 3" : "Fichero Libre 3";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes:
                    return plural ? "Colitigantes" : "Colitigante";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Bancos:
                    return plural ? "Bancos" : "Banco";
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmobiliarias:
                    return plural ? "Inmobiliarias" : "Inmobiliaria";
                // These four types, like any value not listed, break out of the switch and get the
                // empty string below.
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.TipoAsunto:
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.TipoProcedimiento:
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres:
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Inmuebles:
                    break;
            }
            return "";
        }
        public static Generos GeneroPorTipoCliente(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            switch(tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos:
                    return Generos.Neutro; 
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    return Generos.Masc;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMONG) return Generos.Fem;
                    return Generos.Masc;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                    return Generos.Fem;
            }
            return Generos.Masc;
        }
        ///El diccionario es pareja de los términos masculinos con los femeninos
        public static Dictionary<string, string> PalabrasPorGeneroPorTipoCliente(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            switch (GeneroPorTipoCliente(tipo))
            {
                case Generos.Masc:
                    dict.Add("o", "o");
                    dict.Add("al", "al");
                    dict.Add("los", "los");
                    dict.Add("Los", "Los");
                    dict.Add("El", "El");
                    dict.Add("el", "el");
                    dict.Add("del", "del");
                    dict.Add("este", "este");
                    break;
                case Generos.Fem:
                    dict.Add("o", "a");
                    dict.Add("al", "a la");
                    dict.Add("los", "las");
                    dict.Add("Los", "Las");
                    dict.Add("El", "La");
                    dict.Add("el", "la");
                    dict.Add("del", "de la");
                    dict.Add("este", "esta");
                    break;
            }
            // The label entries are added for every gender, so "clientes" and "cliente" are always
            // present, even when the switch added nothing.
            dict.Add("clientes", etiquetaPorTipoCliente(tipo, true));
            dict.Add("cliente", etiquetaPorTipoCliente(tipo, false));
            return dict;
        }
        /// <summary>
        /// Devuelve la etiqueta plural o singular según el tipo de cliente
        /// </summary>
        /// <param name="tipo">Tipo de cliente</param>
        /// <param name="plural">true --> plural</param>
        /// <returns></returns>
        public static string etiquetaPorTipoCliente(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, bool plural)
        {
            switch (tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    return EtiqTerceros(plural);
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    return EtiqMascotas(plural);
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                    return EtiqFinanciador(plural);
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                    return EtiqTerceraEdad(plural);
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    return plural ? "Trabajadores" : tipo.ToString();
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    return EtiqPotenciales(plural);
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return plural ? "Pacientes" : tipo.ToString();
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return plural ? "Alumnos" : tipo.ToString();
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    return plural ? "Compañías" : tipo.ToString();
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                    return EtiqAsegurador(plural);
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                    return plural ? "Proveedores" : tipo.ToString();
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                    return plural ? "Voluntarios" : tipo.ToString();
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos:
                    return "Todos";
                default:
                    return EtiqClientes(plural);
            }
           
        }
        /// <summary>
        /// Reads element 0 of CliTitulo2 (singular) and CliTitulo (plural). Both arrays must be
        /// assigned and hold at least one element before the first call, or an exception is thrown.
        /// If CliTitulo2[0] is null, this block runs again on the next call.
        /// </summary>
        public static string EtiqClientes(bool plural)
        {
            if (etiqClientes == null)
            {
                etiqClientes = CliTitulo2[0];
                etiqClientesPlural = CliTitulo[0];
            }
            return (plural ? etiqClientesPlural : etiqClientes);
        }
        /// <summary>
        /// Convenience properties from here on build fixed phrases around the cached client label.
        /// </summary>
        public static string EtiqClientesProp
        {
            get
            {
                return EtiqClientes(true);
            }
        }
        public static string EtiqClienteProp
        {
            get
            {
                return EtiqClientes(false);
            }
        }
        /// <summary>
        /// Example: with a singular label of "Paciente" this gives "Nombre Paciente".
        /// </summary>
        public static string EtiqNombreClienteProp
        {
            get
            {
                return "Nombre " + EtiqClientes(false);
            }
        }
        public static string EtiqClientePrincipal
        {
            get
            {
                return EtiqClientes(false) + " Principal";
            }
        }
        public static string EtiqNumCliente
        {
            get
            {
                return "Nº " + EtiqClientes(false);
            }
        }
        public static string EtiqTipoCliente { get { return "Tipo " + EtiqClientes(false); } }

        public static string CliRefCli
        {
            get
            {
                return "Ref. " + EtiqClientes(false);
            }
        }
        /// <summary>
        /// Starts from edition defaults: "Tercero"/"Terceros" in general, or "Grupo de
        /// Interés"/"Grupos de Interés" for CRMONG and CRMResidencias. Element 3 of the title
        /// arrays then replaces each form, unless that element is empty by
        /// Conversores.Cadenas.strVacio or equals the generic "Cliente"/"Clientes". Example:
        /// CliTitulo2[3] = "Cliente" keeps "Tercero", while "Socio" would be used as the label.
        /// </summary>
        public static string EtiqTerceros(bool plural)
        {
            if (etiqTerceros == null)
            {
                etiqTerceros = ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMONG && ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMResidencias ? "Tercero" : "Grupo de Interés"; 
                etiqTercerosPlural = ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMONG && ObtenerConfiguracion.versionPrograma != ObtenerConfiguracion.version.CRMResidencias ? "Terceros" : "Grupos de Interés"; 
                etiqTerceros = !Conversores.Cadenas.strVacio(CliTitulo2[3]) && CliTitulo2[3] != "Cliente" ? CliTitulo2[3] : etiqTerceros;
                etiqTercerosPlural = !Conversores.Cadenas.strVacio(CliTitulo[3]) && CliTitulo[3] != "Clientes" ? CliTitulo[3] : etiqTercerosPlural;
            }
            return (plural ? etiqTercerosPlural : etiqTerceros);
        }
        /// <summary>
        /// The properties below wrap EtiqTerceros, adding fixed prefixes or suffixes to its
        /// singular or plural form.
        /// </summary>
        public static string EtiqTerceroProp
        {
            get
            {
                return EtiqTerceros(false);
            }
        }
        public static string EtiqTercerosProp
        {
            get
            {
                return EtiqTerceros(true);
            }
        }
        public static string EtiqNumTerceroProp
        {
            get
            {
                return "Nº " + EtiqTerceros(false);
            }
        }
        public static string EtiqTerceroPrincipalProp
        {
            get
            {
                return EtiqTerceros(false) + " Principal";
            }
        }
        public static string EtiqTerceroAsociadoProp
        {
            get
            {
                return EtiqTerceros(false) + " Asociado";
            }
        }
        public static string EtiqTipoTerceroProp
        {
            get
            {
                return "Tipo " + EtiqTerceros(false);
            }
        }
        public static string EtiqTerceroActProp
        {
            get
            {
                return EtiqTerceros(false) + " Actuación";
            }
        }
        /// <summary>
        /// Takes element 7 of the title arrays. When the singular equals "cliente" in any letter
        /// case, both forms are replaced by edition: Tutor/Tutores for CRMONG, Familiar/Familiares
        /// for CRMResidencias, and Mascota/Mascotas otherwise. Only the singular is checked, and
        /// CliTitulo2[7] must not be null, since ToLower is called on it.
        /// </summary>
        public static string EtiqMascotas(bool plural)
        {
            if (etiqMascotas == null)
            {
                etiqMascotasPlural = CliTitulo[7];
                etiqMascotas = CliTitulo2[7];
                if (etiqMascotas.ToLower() == "cliente")
                {
                    if(ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMONG)
                    {
                        etiqMascotas = "Tutor";
                        etiqMascotasPlural = "Tutores";
                    }
                    else if(ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMResidencias)
                    {
                        etiqMascotas = "Familiar";
                        etiqMascotasPlural = "Familiares";
                    }
                    else
                    {
                        etiqMascotas = "Mascota";
                        etiqMascotasPlural = "Mascotas";
                    }
                }
            }
            return (plural ? etiqMascotasPlural : etiqMascotas);
        }
        public static string EtiqMascotasProp
        {
            get
            {
                return EtiqMascotas(true);
            }
        }

        /// <summary>
        /// The same text serves as both singular and plural.
        /// </summary>
        public static string EtiqTerceraEdad(bool plural)
        {
            if (etiqTerceraEdad == null)
            {
                etiqTerceraEdad = etiqTerceraEdadPlural = "Tercera Edad";
            }
            return (plural ? etiqTerceraEdadPlural : etiqTerceraEdad);
        }

        public static string EtiqFinanciador(bool plural)
        {
            if (etiqFinanciador == null)
            {
                etiqFinanciador = "Financiador";
                etiqFinanciadorPlural = "Financiadores";
            }
            return (plural ? etiqFinanciadorPlural : etiqFinanciador);
        }

        public static string EtiqAsegurador(bool plural)
        {
            if (etiqAsegurador == null)
            {
                etiqAsegurador = "Aseguradora";
                etiqAseguradorPlural = "Aseguradoras";
            }
            return (plural ? etiqAseguradorPlural : etiqAsegurador);
        }


        /// <summary>
        /// Not cached, so the config passed in is read on every call. A non-empty persohono is used
        /// as given. Otherwise the edition picks the word: Prestación for the consulting, clinic
        /// and similar CRM editions, Derecho for procuradores, Servicio for the ERP, distribution
        /// and maintenance editions, and Honorario for the rest. The plural goes through
        /// ponerPlural, then the first letter is upper-cased.
        /// </summary>
        public static string EtiqHonorarios(Entidades.config configuracion, bool plural)
        {
            string perso;
            if (!String.IsNullOrEmpty(configuracion.persohono))
                perso = configuracion.persohono;
            else
            {
                switch (ObtenerConfiguracion.versionPrograma)
                {
                    case ObtenerConfiguracion.version.CRMgenerico:
                    case ObtenerConfiguracion.version.CRMconsulting:
                    case ObtenerConfiguracion.version.CRMingenieros:
                    case ObtenerConfiguracion.version.CRMarquitectos:
                    case ObtenerConfiguracion.version.CRMclinicas:
                    case ObtenerConfiguracion.version.CRMONG:
                    case ObtenerConfiguracion.version.CRMResidencias:
                        perso = "Prestación";
                        break;
                    case ObtenerConfiguracion.version.procuradores:
                        perso = "Derecho";
                        break;
                    case ObtenerConfiguracion.version.CRMERP:
                    case ObtenerConfiguracion.version.CRMDistribución:
                    case ObtenerConfiguracion.version.CRMServiciosYMantenimiento:
                        perso = "Servicio";
                        break;
                    default:
                        perso = "Honorario";
                        break;
                }
            }
            return Conversores.Cadenas.primeraMayúscula(plural ? Conversores.Cadenas.ponerPlural(perso) : perso);
        }

        /// <summary>
        /// Same pattern as EtiqHonorarios: a non-empty persoArt wins over the default "Artículo".
        /// The result is worked out on every call.
        /// </summary>
        public static string EtiqArticulos(Entidades.config configuracion, bool plural)
        {
            string perso;
            if (!String.IsNullOrEmpty(configuracion.persoArt))
                perso = configuracion.persoArt;
            else
                perso = "Artículo";
            return Conversores.Cadenas.primeraMayúscula(plural ? Conversores.Cadenas.ponerPlural(perso) : perso);
        }

        /// <summary>
        /// Cached on the first call, so only the config of that first call counts, and later
        /// configs are ignored. A null bversegven counts as 0. Only the value 1 gives
        /// "Ramo"/"Ramos"; anything else gives "Grupo"/"Grupos".
        /// </summary>
        public static string EtiqGrupoVencimiento(Entidades.config configuracion, bool plural)
        {
            if (etiqGrupoVencimiento == null)
            {
                etiqGrupoVencimiento = ((configuracion.bversegven ?? 0) == 1) ? "Ramo" : "Grupo";
                etiqGrupoVencimientoPlural = ((configuracion.bversegven ?? 0) == 1) ? "Ramos" : "Grupos";
            }
            return (plural ? etiqGrupoVencimientoPlural : etiqGrupoVencimiento);
        }
        /// <summary>
        /// Passes a config with bversegven = 1, so it yields "Ramo" when it fills the cache. If an
        /// earlier EtiqGrupoVencimiento call already cached "Grupo", that cached value is returned
        /// instead.
        /// </summary>
        public static string EtiqGrupoVencimientoProp
        {
            get
            {
                Entidades.config configuracion = new config();
                configuracion.bversegven = 1;
                return EtiqGrupoVencimiento(configuracion, false);
            }
        }


        /// <summary>
        /// Clinic editions (by esVersionClinica) and CRMResidencias say "Recurso"/"Recursos". All
        /// other editions say "Aula"/"Aulas".
        /// </summary>
        public static string EtiqAula(bool plural)
        {
            if (etiqAula == null)
            {
                etiqAula = ObtenerConfiguracion.esVersionClinica(ObtenerConfiguracion.versionPrograma) || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMResidencias ? "Recurso" : "Aula";
                etiqAulaPlural = ObtenerConfiguracion.esVersionClinica(ObtenerConfiguracion.versionPrograma) || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMResidencias ? "Recursos" : "Aulas";
            }
            return (plural ? etiqAulaPlural : etiqAula);
        }

        /// <summary>
        /// All three texts are cached together on the first call. corta takes priority over plural,
        /// so asking for both returns the short form "F. Alta", or "F. Notificación" for the
        /// procuradores edition.
        /// </summary>
        public static string EtiqFechaAlta(bool plural, bool corta)
        {
            if (etiqFechaAlta == null)
            {
                etiqFechaAlta = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.procuradores ? "Fecha Notificación" : "Fecha Alta";
                etiqFechaAltaPlural = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.procuradores ? "Fechas Notificación" : "Fechas Alta";
                etiqFechaCorta = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.procuradores ? "F. Notificación" : "F. Alta";
            }
            return corta ? etiqFechaCorta : plural ? etiqFechaAltaPlural : etiqFechaAlta;
        }

        /// <summary>
        /// Not cached: element 2 of the title arrays is read on each call, with fixed defaults when
        /// it is null or empty.
        /// </summary>
        public static string EtiqPotenciales(bool plural)
        {
            if (plural)
                return String.IsNullOrEmpty(CliTitulo[2]) ? "Potenciales" : CliTitulo[2];
            else
                return String.IsNullOrEmpty(CliTitulo2[2]) ? "Potencial" : CliTitulo2[2];
        }

        /// <summary>
        /// Gives the same text as EtiqFechaAlta(false, false), but computed on each access without
        /// touching the shared cache.
        /// </summary>
        public static string EtiqFechaAltaActuacion
        {
            get
            {
                return ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.procuradores ? "Fecha Notificación" : "Fecha Alta";
            }
        }


        /// <summary>
        /// Uses the first configured fax label, or "Fax" when the array is empty. The array itself
        /// must not be null.
        /// </summary>
        public static string EtiqCliFax
        {
            get
            {
                return CliFax.Length > 0 ? CliFax[0] : "Fax";
            }
        }
        /// <summary>
        /// Static values with no logic in this class: each property returns whatever was last
        /// assigned to it.
        /// </summary>
        public static string ver3dat { get; set; }
        public static string ver4dat { get; set; }
        public static string ver5dat { get; set; }
        public static string ver6dat { get; set; }
        public static string ver7dat { get; set; }
        public static string ver8dat { get; set; }
        public static string ver9dat { get; set; }

        public static string verConsdat { get; set; }
        public static string verCRMdat { get; set; }
        public static int codigoVersion { get; set; }
        public static string cue_salant { get; set; }
        [Obsolete]
        public static string ver_exp { get; set; }
        public static string banc_con { get; set; }
        public static string ver_opor { get; set; }
        public static string mod6dat { get; set; }
        public static string mod7dat { get; set; }
        public static string ver_factu { get; set; }
        public static string modmura { get; set; }
        public static string moddespachos { get; set; }
        public static string ctracc { get; set; }
        public static string ver_scan { get; set; }
        public static string ver_hints { get; set; }
        public static string bAnt303 { get; set; }

        public static string Public_Web { get; set; }

        public static string mescobrosper { get; set; }

        public static string bconta { get; set; }

        public static string clipot { get; set; }

        public static string codjuzga { get; set; }

        public static string expe_con { get; set; }

        public static string expe_seg { get; set; }

        public static string expe_rec { get; set; }

        public static string expe_perso1 { get; set; }

        public static string expe_perso2 { get; set; }

        public static string expe_perso3 { get; set; }

        public static string expe_perso4 { get; set; }

        public static string expe_perso5 { get; set; }

        public static string codper1 { get; set; }

        public static string codper2 { get; set; }

        public static string codper3 { get; set; }

        public static string codper4 { get; set; }

        public static string codper5 { get; set; }

        public static string codper6 { get; set; }

        public static string codper7 { get; set; }

        public static string codper8 { get; set; }

        public static string codper9 { get; set; }

        public static string codper10 { get; set; }

        public static string cli_colab { get; set; }

        public static string igu_grupo2 { get; set; }

        public static string igu_grupo3 { get; set; }

        public static string igu_grupo4 { get; set; }

        public static string igu_grupo5 { get; set; }

        public static string igu_grupo6 { get; set; }

        public static string cli_perso1 { get; set; }

        public static string cli_perso2 { get; set; }

        public static string cli_perso3 { get; set; }

        public static string cli_perso4 { get; set; }

        public static string cli_perso5 { get; set; }

        public static string cli_perso6 { get; set; }

        public static string cli_perso7 { get; set; }

        public static string welleto { get; set; }

        public static string Pode_abo { get; set; }

        public static string Pode_pro { get; set; }

        public static string cola_con { get; set; }

        public static string bimpfactpersonalizado { get; set; }

        [Obsolete("Intentar usar config.VerTerceros pasándole el operador")]
        public static string ver_otros { get; set; }

        public static string ver_orden { get; set; }

        public static string aloha { get; set; }

        public static string clipers5 { get; set; }

        public static string codvar { get; set; }

        public static string vistanet { get; set; }

        public static string GrupoPatin { get; set; }

        public static string ruta_eSignatureOffice { get; set; }

        public static string plan_web { get; set; }

        /// <summary>
        /// Title arrays read by the methods above. Index 0 is the client label, index 2 the
        /// potential-client label, index 3 the third-party label and index 7 the pet, tutor or
        /// family label. CliTitulo holds the plural forms and CliTitulo2 the singular ones.
        /// </summary>
        public static string[] CliTitulo { get; set; }
        public static string[] CliTitulo2 { get; set; }
        public static string[] CliAmpliada { get; set; }
        public static string[] CliPestaña1 { get; set; }
        public static string[] CliPestaña2 { get; set; }
        public static string[] CliNie { get; set; }
        public static string[] CliPasaporte { get; set; }
        public static string[] CliTarjetaresidencia { get; set; }
        public static string[] CliCampo21 { get; set; }
        public static string[] CliCampo22 { get; set; }
        public static string[] CliCampo23 { get; set; }
        public static string[] CliCampo24 { get; set; }
        public static string[] CliOrigen { get; set; }
        public static string[] CliZona { get; set; }
        public static string[] CliEmpresa { get; set; }
        public static string[] CliDepartamento { get; set; }
        public static string[] CliCargo { get; set; }
        public static string[] Clinumempleados { get; set; }
        public static string[] CliSector { get; set; }
        public static string[] CliFechanacimiento { get; set; }
        public static string[] CliFechapermiso { get; set; }
        public static string[] CliCampoFecha9 { get; set; }
        public static string[] CliCampoFecha10 { get; set; }
        public static string[] CliCampoFecha11 { get; set; }
        public static string[] CliCampoFecha12 { get; set; }
        public static string[] CliCampofecha13 { get; set; }
        public static string[] CliNotas { get; set; }
        public static string[] CliNotas1 { get; set; }
        public static string[] CliNotas2 { get; set; }
        public static string[] CliNotas3 { get; set; }
        public static string[] CliNotas4 { get; set; }
        public static string[] CliNotas5 { get; set; }
        public static string[] CliEstado2 { get; set; }
        public static string[] CliEstado3 { get; set; }
        public static string[] CliEstado4 { get; set; }
        public static string[] CliNombre { get; set; }
        public static string[] CliTelefono { get; set; }
        public static string[] CliTelefono2 { get; set; }
        public static string[] CliTelefono3 { get; set; }
        /// <summary>
        /// EtiqCliFax reads only its first element.
        /// </summary>
        public static string[] CliFax { get; set; }
        public static string[] CliNif { get; set; }
        public static string[] CliCampo1 { get; set; }
        public static string[] CliCampo2 { get; set; }
        public static string[] CliCampo3 { get; set; }
        public static string[] CliCampo4 { get; set; }
        public static string[] CliCampo5 { get; set; }
        public static string[] CliCampo6 { get; set; }
        public static string[] CliCampo7 { get; set; }
        public static string[] CliCampo8 { get; set; }
        public static string[] CliCampo9 { get; set; }
        public static string[] CliCampo10 { get; set; }
        public static string[] CliCampo11 { get; set; }
        public static string[] CliCampo12 { get; set; }
        public static string[] CliCampo13 { get; set; }
        public static string[] CliCampo14 { get; set; }
        public static string[] CliCampo15 { get; set; }
        public static string[] CliCampo16 { get; set; }
        public static string[] CliCampo17 { get; set; }
        public static string[] CliCampo18 { get; set; }
        public static string[] CliCampo19 { get; set; }
        public static string[] CliCampo20 { get; set; }
        public static string[] CliCampoFecha1 { get; set; }
        public static string[] CliCampoFecha2 { get; set; }
        public static string[] CliCampoFecha3 { get; set; }
        public static string[] CliCampoFecha4 { get; set; }
        public static string[] CliCampoFecha5 { get; set; }
        public static string[] CliCampoFecha6 { get; set; }
        public static string[] CliCampoFecha7 { get; set; }
        public static string[] CliCampoFecha8 { get; set; }
        public static string[] Cliperso83 { get; set; }
        public static string[] Cliperso84 { get; set; }
        public static string[] Cliperso85 { get; set; }
        public static string[] Cliperso86 { get; set; }
        public static string[] Cliperso87 { get; set; }
        public static string[] Cliperso88 { get; set; }
    }
}
