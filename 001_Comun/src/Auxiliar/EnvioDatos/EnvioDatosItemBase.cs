/*
 * Builds, for one recipient of a data send, the set of objects that fill a template. The
 * constructor stores the company number, a recipient id, a map from template entity to record key,
 * and an empty custom field map. ObtenerObjetosItem walks that key map and resolves each key
 * through a static lookup service for its record type, always scoped by the instance name and
 * Empresa. It returns one dictionary holding the lookup results, a print timestamp, CRM indicator
 * fields and the custom fields. Custom fields must be added with AddCustomField before
 * ObtenerObjetosItem runs, because they are read only at the end of that call.
 */
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Comun.Auxiliar.EnvioDatos
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// One data-send item that resolves its own template data on demand; nothing is looked up until
    /// ObtenerObjetosItem is called, so each call queries the services again and sees current data.
    /// </summary>
    public class EnvioDatosItemBase : IEnvioDatosItem
    {
        /// <summary>
        /// Company number passed as the company argument of every service lookup in
        /// ObtenerObjetosItem.
        /// </summary>
        public int Empresa { get; set; }
        public int IdDestinatario { get; set; }
        /// <summary>
        /// Template entity mapped to the key of the record that fills it; a null key is skipped,
        /// and a null dictionary makes the foreach in ObtenerObjetosItem throw
        /// NullReferenceException.
        /// </summary>
        public Dictionary<EntidadPlantilla, Key> ClavesEntidadesPlantilla { get; set; }
        /// <summary>
        /// Field name to value, merged into the CustomField entry of the result; if set to null,
        /// ObtenerObjetosItem skips it but AddCustomField throws NullReferenceException.
        /// </summary>
        public Dictionary<string, string> CustomFields { get; set; }


        /// <summary>
        /// Keeps clavesEntPlan by reference, so entries the caller adds or removes afterwards are
        /// seen by the next ObtenerObjetosItem call.
        /// </summary>
        public EnvioDatosItemBase(int numempresa, int icodcli, Dictionary<EntidadPlantilla, Key> clavesEntPlan)
        {
            this.Empresa = numempresa;
            this.IdDestinatario = icodcli;
            this.ClavesEntidadesPlantilla = clavesEntPlan;
            this.CustomFields = new Dictionary<string, string>();
        }


        /// <summary>
        /// Returns one entry per template entity, plus FechaImpresion, plus IndicadoresCRMCli and CustomField when they
        /// apply. Entries are added with Add, which throws on a duplicate key. So
        /// ClavesEntidadesPlantilla must not also carry FechaImpresion, IndicadoresCRMCli or CustomField.
        /// </summary>
        public Dictionary<EntidadPlantilla, Object> ObtenerObjetosItem(String instancia)
        {
            // Filled in loop order, with FechaImpresion first; the values have mixed types
            // (entities, lists), hence Object.
            Dictionary<EntidadPlantilla, Object> salida = new Dictionary<EntidadPlantilla, Object>();

            // Local time taken once per call, so two calls on the same item give two different
            // timestamps.
            salida.Add(EntidadPlantilla.FechaImpresion, DateTime.Now);

            foreach (var clave in this.ClavesEntidadesPlantilla)
            {
                // A null key leaves the entity out of the result entirely, unlike a failed lookup,
                // which usually stores an empty placeholder object.
                if (clave.Value == null)
                    continue;
                // ConvertToGenericKey turns the untyped key into a typed Key<T>; the chain of type
                // tests below picks the lookup by T, and a T matched by no branch adds nothing for
                // that entity.
                Object dato = clave.Value.ConvertToGenericKey();
                // In this branch a null result or any exception both yield new clientes(), so the
                // entity always receives a non-null object.
                if (dato is Key<clientes>)
                {
                    try
                    {
                        Key<clientes> kcli = (Key<clientes>)dato;
                        clientes cli = ServicioClientes.buscarCliente(instancia, this.Empresa, kcli.getInt(clientes._Fields.icodcli.ToString()), false);
                        salida.Add(clave.Key, cli != null ? cli : new clientes());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new clientes());
                    }
                }
                else if (dato is Key<expedien>)
                {
                    try
                    {
                        Key<expedien> kexp = (Key<expedien>)dato;
                        // Declared as Object because the same expedien key fills three kinds of
                        // slot with different value types, chosen by the template entity in the
                        // switch.
                        Object expExpedien;

                        // Casos especiales para plantillas
                        switch (clave.Key)
                        {
                            case EntidadPlantilla.CLIENTE:
                                // For the CLIENTE slot the key selects the clients linked to the
                                // case, filtered to the Cliente client type, not the case record
                                // itself.
                                expExpedien = ServicioExpedientes.obtenerClientesExpediente(instancia, this.Empresa,
                                    kexp.getInt(expedien._Fields.inumexp.ToString()),
                                    kexp.getInt(expedien._Fields.iyear.ToString()),
                                    Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                                break;


                            case EntidadPlantilla.CONTRARIO:
                                // For the CONTRARIO slot the key selects the opposing parties of
                                // the case, through a lookup specific to templates.
                                expExpedien = ServicioExpedientes.GetClientesContrariosPlantilla(instancia, this.Empresa,
                                    kexp.getInt(expedien._Fields.inumexp.ToString()),
                                    kexp.getInt(expedien._Fields.iyear.ToString()));
                                break;


                            default:
                                // Any other entity backed by an expedien key gets the case record
                                // found by number and year.
                                expExpedien = ServicioExpedientes.buscarExpediente(instancia, this.Empresa,
                                    kexp.getInt(expedien._Fields.inumexp.ToString()),
                                    kexp.getInt(expedien._Fields.iyear.ToString()), true);
                                break;


                        }
                        // The placeholder is a new expedien for every slot, including CLIENTE and
                        // CONTRARIO, so a consumer of those slots can receive an expedien instead
                        // of the client lookup result.
                        salida.Add(clave.Key, expExpedien != null ? expExpedien : new expedien());

                    }
                    catch
                    {
                        salida.Add(clave.Key, new expedien());
                    }
                }
                else if (dato is Key<segcli>)
                {
                    try
                    {
                        Key<segcli> kact = (Key<segcli>)dato;
                        // Client activity is identified by client code, activity date and line
                        // number together; the result is stored as returned, with no substitution
                        // when it is null.
                        segcli act = ServicioHistorial.buscarActuacionCliente(instancia, this.Empresa,
                            kact.getInt(segcli._Fields.icodcli.ToString()),
                            kact.getDate(segcli._Fields.dfechaact.ToString()),
                            kact.getInt(segcli._Fields.linea.ToString()), true, false);
                        salida.Add(clave.Key, act);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new segcli());
                    }
                }
                else if (dato is Key<segexp>)
                {
                    try
                    {
                        Key<segexp> kact = (Key<segexp>)dato;
                        // Case activity adds case number and year to the date and line; as with
                        // segcli, the returned value is stored unchanged.
                        segexp act = ServicioHistorial.buscarActuacionExpediente(instancia, this.Empresa,
                            kact.getInt(segexp._Fields.inumexp.ToString()),
                            kact.getInt(segexp._Fields.iyear.ToString()),
                            kact.getDate(segexp._Fields.dfechaact.ToString()),
                            kact.getInt(segexp._Fields.linea.ToString()), true, false);
                        salida.Add(clave.Key, act);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new segexp());
                    }
                }
                else if (dato is Key<clientesobligdetalles>)
                {
                    try
                    {
                        Key<clientesobligdetalles> kob = (Key<clientesobligdetalles>)dato;
                        // Obligation detail looked up by id alone; stored as returned.
                        clientesobligdetalles ob = ServicioClientes.obtenerObligacionCliente(instancia, this.Empresa, kob.getInt(clientesobligdetalles._Fields.id.ToString()));
                        salida.Add(clave.Key, ob);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new clientesobligdetalles());
                    }
                }
                else if (dato is Key<bonos>)
                {
                    try
                    {
                        Key<bonos> kbono = (Key<bonos>)dato;
                        // Voucher looked up by id; a null result becomes an empty bonos.
                        bonos bono = ServicioBonos.buscarBonoCliente(instancia, this.Empresa, kbono.getInt(bonos._Fields.id.ToString()));
                        salida.Add(clave.Key, bono != null ? bono : new bonos());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new bonos());
                    }
                }
                else if (dato is Key<prevcobros>)
                {
                    try
                    {
                        Key<prevcobros> kid = (Key<prevcobros>)dato;
                        // Expected collection looked up by id; stored as returned, so null is not
                        // replaced here.
                        prevcobros prev = ServicioCobros.buscarPrevisionCobro(instancia, this.Empresa,
                            kid.getInt(prevcobros._Fields.id.ToString()), true);
                        salida.Add(clave.Key, prev);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new prevcobros());
                    }
                }
                else if (dato is Key<contacto>)
                {
                    try
                    {
                        Key<contacto> kcont = (Key<contacto>)dato;
                        // Contact looked up by contact code; stored as returned.
                        contacto cont = ServicioContactos.buscarContacto(instancia, this.Empresa, kcont.getInt(contacto._Fields.codcontacto.ToString()), true);
                        salida.Add(clave.Key, cont);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new contacto());
                    }
                }
                else if (dato is Key<abogados>)
                {
                    try
                    {
                        Key<abogados> kabo = (Key<abogados>)dato;
                        // Lawyer looked up by lawyer code; a null result becomes an empty
                        // abogados.
                        abogados abo = ServicioAbogados.buscarAbogado(instancia, this.Empresa, kabo.getInt(abogados._Fields.icodabo.ToString()));
                        salida.Add(clave.Key, abo != null ? abo : new abogados());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new abogados());
                    }
                }
                else if (dato is Key<procurad>)
                {
                    try
                    {
                        Key<procurad> kpro = (Key<procurad>)dato;
                        // Court representative looked up by its code; a null result becomes an
                        // empty procurad.
                        procurad pro = ServicioProcuradores.buscarProcurador(instancia, this.Empresa, kpro.getInt(procurad._Fields.icodpro.ToString()));
                        salida.Add(clave.Key, pro != null ? pro : new procurad());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new procurad());
                    }
                }
                else if (dato is Key<cliecont>)
                {
                    try
                    {
                        Key<cliecont> kcon = (Key<cliecont>)dato;
                        // Opposing party looked up by its code; a null result becomes an empty
                        // cliecont.
                        cliecont con = ServicioContrarios.buscarContrario(instancia, this.Empresa, kcon.getInt(cliecont._Fields.icodclicon.ToString()));
                        salida.Add(clave.Key, con != null ? con : new cliecont());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new cliecont());
                    }
                }
                else if (dato is Key<expropro>)
                {
                    try
                    {
                        Key<expropro> kexppro = (Key<expropro>)dato;
                        // This and the following link-row branches (exabopro, exclicon, exclipro,
                        // exprocon, exabocon) all locate a row by case number, year and line, and
                        // each turns a null result into an empty instance of its own type.
                        expropro exppro = ServicioAbogados.buscarExproproPorCodAbogado(instancia, this.Empresa,
                            kexppro.getInt(expropro._Fields.inumexp.ToString()),
                            kexppro.getInt(expropro._Fields.iyear.ToString()),
                            kexppro.getInt(expropro._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new expropro());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new expropro());
                    }
                }
                else if (dato is Key<exabopro>)
                {
                    try
                    {
                        Key<exabopro> kexppro = (Key<exabopro>)dato;
                        // Same three-part key as expropro, resolved through the court
                        // representative service.
                        exabopro exppro = ServicioProcuradores.buscarExaboproporCodProcurador(instancia, this.Empresa,
                            kexppro.getInt(exabopro._Fields.inumexp.ToString()),
                            kexppro.getInt(exabopro._Fields.iyear.ToString()),
                            kexppro.getInt(exabopro._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new exabopro());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new exabopro());
                    }
                }
                else if (dato is Key<exclicon>)
                {
                    try
                    {
                        Key<exclicon> kexppro = (Key<exclicon>)dato;
                        // Same three-part key, resolved through the opposing party service.
                        exclicon exppro = ServicioContrarios.buscarExcliconPorCodContrario(instancia, this.Empresa,
                            kexppro.getInt(exclicon._Fields.inumexp.ToString()),
                            kexppro.getInt(exclicon._Fields.iyear.ToString()),
                            kexppro.getInt(exclicon._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new exclicon());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new exclicon());
                    }
                }
                else if (dato is Key<juzgado>)
                {
                    try
                    {
                        Key<juzgado> kjuz = (Key<juzgado>)dato;
                        // Court looked up by court code; a null result becomes an empty juzgado.
                        juzgado juz = ServicioJuzgados.buscarJuzgado(instancia, this.Empresa, kjuz.getInt(juzgado._Fields.codjuzga.ToString()), true);
                        salida.Add(clave.Key, juz != null ? juz : new juzgado());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new juzgado());
                    }
                }
                else if (dato is Key<exclipro>)
                {
                    try
                    {
                        Key<exclipro> kexppro = (Key<exclipro>)dato;
                        // Same three-part key, resolved through the case service.
                        exclipro exppro = ServicioExpedientes.buscarExcliproPorCodCliente(instancia, this.Empresa,
                            kexppro.getInt(exclipro._Fields.inumexp.ToString()),
                            kexppro.getInt(exclipro._Fields.iyear.ToString()),
                            kexppro.getInt(exclipro._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new exclipro());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new exclipro());
                    }
                }
                else if (dato is Key<exprocon>)
                {
                    try
                    {
                        Key<exprocon> kexppro = (Key<exprocon>)dato;
                        // Same three-part key, resolved through the court representative service.
                        exprocon exppro = ServicioProcuradores.buscarExproconPorCodProcurador(instancia, this.Empresa,
                            kexppro.getInt(exprocon._Fields.inumexp.ToString()),
                            kexppro.getInt(exprocon._Fields.iyear.ToString()),
                            kexppro.getInt(exprocon._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new exprocon());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new exprocon());
                    }
                }
                else if (dato is Key<exabocon>)
                {
                    try
                    {
                        Key<exabocon> kexppro = (Key<exabocon>)dato;
                        // Same three-part key, resolved through the lawyer service.
                        exabocon exppro = ServicioAbogados.buscarExaboconPorCodAbogado(instancia, this.Empresa,
                            kexppro.getInt(exabocon._Fields.inumexp.ToString()),
                            kexppro.getInt(exabocon._Fields.iyear.ToString()),
                            kexppro.getInt(exabocon._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new exabocon());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new exabocon());
                    }
                }
                else if (dato is Key<segfase>)
                {
                    try
                    {
                        Key<segfase> kexppro = (Key<segfase>)dato;
                        // Phase tracking row looked up by id; a null result becomes an empty
                        // segfase.
                        segfase sf = ServicioFases.buscarSegfase(instancia, this.Empresa,
                            kexppro.getInt(segfase._Fields.id.ToString()));
                        salida.Add(clave.Key, sf != null ? sf : new segfase());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new segfase());
                    }
                }
                else if (dato is Key<expjuzga>)
                {
                    try
                    {
                        Key<expjuzga> kexppro = (Key<expjuzga>)dato;
                        // This key names the case number field numexp, not inumexp as the other
                        // link keys do; year and line complete it.
                        expjuzga exppro = ServicioJuzgados.obtenerEnlaceJuzgadoExpediente(instancia, this.Empresa,
                            kexppro.getInt(expjuzga._Fields.numexp.ToString()),
                            kexppro.getInt(expjuzga._Fields.iyear.ToString()),
                            kexppro.getInt(expjuzga._Fields.linea.ToString()));
                        salida.Add(clave.Key, exppro != null ? exppro : new expjuzga());
                    }
                    catch
                    {
                        salida.Add(clave.Key, new expjuzga());
                    }
                }
                else if (dato is Key<oporcli>)
                {
                    try
                    {
                        Key<oporcli> kop = (Key<oporcli>)dato;
                        // Opportunity looked up by its code; stored as returned.
                        oporcli op = ServicioOportunidades.buscarOportunidad(instancia, this.Empresa,
                            kop.getInt(oporcli._Fields.icodopor.ToString()), true);
                        salida.Add(clave.Key, op);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new oporcli());
                    }
                }
                else if (dato is Key<facturas>)
                {
                    try
                    {
                        Key<facturas> kfact = (Key<facturas>)dato;
                        // Invoice key has four parts, passed as year, invoice number, codsubusu
                        // and series in that order; stored as returned.
                        facturas f = ServicioFacturacion.obtenerFactura(instancia, this.Empresa,
                            kfact.getInt(facturas._Fields.yearfact.ToString()),
                            kfact.getInt(facturas._Fields.inumfactura.ToString()),
                            kfact.getInt(facturas._Fields.codsubusu.ToString()),
                            kfact.getString(facturas._Fields.serie.ToString()), false);
                        salida.Add(clave.Key, f);
                    }
                    catch
                    {
                        salida.Add(clave.Key, new facturas());
                    }
                }
                else if (dato is Key<cliValoresPerfil>)
                {
                    // Unlike the branches above there is no try here, so an exception from the
                    // profile lookup escapes ObtenerObjetosItem and the partly built result is
                    // lost; the empty list is only replaced by the lookup result.
                    List<KeyValuePair<int, string>> valoresPerfil = new List<KeyValuePair<int, string>>();
                    Key<cliValoresPerfil> kcli = (Key<cliValoresPerfil>)dato;
                    // Stored as a list of pairs keyed by int, not as an entity object; the null
                    // argument is passed through to the profile service.
                    valoresPerfil = ServicioPerfil.obtenerValoresPerfil(instancia, this.Empresa, kcli.getInt(cliValoresPerfil._Fields.icodcli.ToString()), null).ToList();
                    salida.Add(clave.Key, valoresPerfil);
                }
                else if (dato is Key<clientesresumen>)
                {
                    // Also outside any try, and the summary is stored as returned even when it is
                    // null.
                    Key<clientesresumen> kclir = (Key<clientesresumen>)dato;
                    clientesresumen cliresu = ServicioClientesResumen.buscarClientesresumen(instancia, this.Empresa, kclir.getInt(clientesresumen._Fields.icodcli.ToString()));
                    salida.Add(clave.Key, cliresu);

                    // Si WelleToCRM esta a true (CRM) almaceno información campos custom
                    if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                    {
                        List<KeyValuePair<string, string>> camposCrm = new List<KeyValuePair<string, string>>();

                        // One field lookup per configured CRM column, using the column name
                        // (campocrm.Value) as both the query field and the pair key, in the order
                        // the collection enumerates.
                        foreach (var campocrm in VisualizacionDatosClienteOportunidad.camposClienteCRM)
                        {
                            string campo = ServicioClientesResumen.buscarClientesResumenCampo(instancia, this.Empresa,
                                                                    kclir.getInt(clientesresumen._Fields.icodcli.ToString()), campocrm.Value);
                            camposCrm.Add(new KeyValuePair<string, string>(campocrm.Value, campo));
                        }

                        // añadimos la fecha de ultimo contacto
                        string camposinCRM = "fechaultimodatouso";
                        // Appended after the CRM columns, so it is always the last pair in the
                        // indicator list.
                        string fecha = ServicioClientesResumen.buscarClientesResumenCampo(instancia, this.Empresa,
                                                              kclir.getInt(clientesresumen._Fields.icodcli.ToString()), camposinCRM);
                        camposCrm.Add(new KeyValuePair<string, string>(camposinCRM, fecha));

                        // Only a clientesresumen key produces IndicadoresCRMCli. A second such key among
                        // the template entities would make this Add throw.
                        salida.Add(EntidadPlantilla.IndicadoresCRMCli, camposCrm);
                    }
                }
            }

            // Custom fields are merged into a single list under CustomField. An empty CustomFields adds
            // no CustomField entry at all.
            if (CustomFields != null)
            {
                // Example: CustomFields {"a":"1","b":"2"} gives the first pass storing this list
                // with ("a","1"), the second pass fetching the same list and adding ("b","2"), so
                // CustomField ends as [("a","1"),("b","2")].
                List<KeyValuePair<string, string>> datosCustom = new List<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, string> campo in CustomFields)
                {
                    // From the second field on, the entry is the list created in the else branch,
                    // so fields accumulate in the order CustomFields enumerates them. If a CustomField
                    // entry came from the loop above with another type, this cast throws
                    // InvalidCastException.
                    if (salida.ContainsKey(EntidadPlantilla.CustomField))
                    {
                        datosCustom = (List<KeyValuePair<string, string>>)salida[EntidadPlantilla.CustomField];
                        datosCustom.Add(campo);
                        salida[EntidadPlantilla.CustomField] = datosCustom;
                    }
                    else
                    {
                        datosCustom.Add(campo);
                        salida[EntidadPlantilla.CustomField] = datosCustom;
                    }
                }
            }

            // A new dictionary is built on every call; only the entity objects inside come from
            // the services.
            return salida;
        }


        /// <summary>
        /// First value wins: AddCustomField("x","1") then AddCustomField("x","2") keeps "1" with no
        /// error; a null key makes ContainsKey throw ArgumentNullException, and fields added after
        /// ObtenerObjetosItem only show up on its next call.
        /// </summary>
        public void AddCustomField(string key, string value)
        {
            if (!CustomFields.ContainsKey(key))
                CustomFields.Add(key, value);
        }


    }
}
