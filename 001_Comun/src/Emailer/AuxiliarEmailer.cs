/*
 * Static helpers that turn a user's selection into an EnvioDatosEmailer for the mailing form. The
 * selection can be a search-window table, grid rows, or a stored marketing campaign, and each
 * selected recipient becomes an item holding a company, a client code and one key per template
 * entity. For a campaign, ObtenerEnvioDatosFromCampaña first finds the campaign's query.
 * ObtenerDatosConsulta then reloads that query's table, ObtenerSeleccionCampaña narrows it to the
 * stored codes, and ObtenerDatosCampañaEmailerDesdeGrid builds the items. GetCampoID,
 * GetEntidadPpalPlantilla and GetCampoSerieTipoProf map a module to the column names and entity
 * the other methods expect. CargarDatosModuloControl reloads recipient data for an already
 * prepared campaign, and ObtenerRuta resolves an attachment's file path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Comun.Auxiliar;
using Comun.Emailer.Forms;
using Comun.Gestor.Auxiliar;
using Modelo;
using Modelo.Conversores;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Gestor;
using Modelo.Servicios.ServicioFacturacion;
using Comun.Auxiliar.EnvioDatos.Emailer;
using System.Windows.Forms;
using Modelo.Configuracion;
using Comun.Firma_Electronica;

namespace Comun.Emailer
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// The class holds no fields, so every method works only from its arguments and the service
    /// calls it makes.
    /// </summary>
    public static class AuxiliarEmailer
    {
        /// <summary>
        /// Realiza toda la preparación de los datos necesarios antes de abrir el formulario para el envío de Email. 
        /// Para ello necesita de la selección de clientes actual de la ventana de búsqueda y el módulo.
        /// </summary>
        /// <param name="modulo">Módulo desde el que se ha solicitado el envío.</param>
        /// <param name="soloEscribirDatos">Si es true, solo escibe el fichero de datos para enviar, sin abrir el formulario de envío. Para enviar campaña directa entre otras cosas.</param>
        /// <param name="esBolsaTareas">Indica si la llamada se hizo desde bolsa de tareas</param>
        public static EnvioDatosEmailer EnviarCampañaMailing(string instancia, int numEmpresa, Operador operador,
            ModulosControl modulo, int idConsulta, int idGrupo, DataTable tabla,
            Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente? obtenerAsociados = null, Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.AdjuntosEmailer tipoAdjunto = Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.AdjuntosEmailer.ConAdjuntos,
            bool soloEscribirDatos = false, bool esBolsaTareas = false)
        {
            // A null table and a table with no rows both return null, which is the same result as
            // a campaign rejected for mixing companies further down.
            if ((tabla?.Rows.Count ?? 0) < 1) return null;

            // The template subnode depends on the module and on whether the call came from the
            // task pool. It is fixed once for the whole campaign, so every item shares it.
            string subnodoPlantillas = GestorClaves.ObtenerSubnodoPlantillas(modulo, esBolsaTareas);

            EnvioDatosEmailer datosCampaña = new EnvioDatosEmailer(operador, subnodoPlantillas) { IdConsulta = idConsulta };
            // Each row may carry its own company in an empresaBD column. When that column is
            // missing or holds DBNull, the caller's numEmpresa is used. This is how rows from
            // several companies can reach the check after the loop.
            foreach (DataRow datosCliente in tabla.Rows)
            {
                //Obtenemos cliente/no cliente
                int empresa = datosCliente.Table.Columns.Contains("empresaBD") && datosCliente["empresaBD"] != DBNull.Value ? Convert.ToInt32(datosCliente["empresaBD"]) : numEmpresa;
                List<int> icodclis;
                // Without obtenerAsociados, each row yields exactly one recipient code. With it,
                // the row expands into the associated clients of the given type, which may be
                // none, one or several.
                if (obtenerAsociados == null)
                {
                    icodclis = new List<int>() { GestorClaves.ObtenerIcodcliDestinatario(instancia, operador, datosCliente, empresa, modulo) };
                }
                else
                {
                    icodclis = GestorClaves.ObtenerIcodclisAsociadosDestinatario(instancia, modulo, datosCliente, empresa, obtenerAsociados.Value);
                }
                foreach (int icodcli in icodclis)
                {

                    // Keys are looked up per recipient code, so a row expanded into three
                    // associated clients gives three separate items, each with its own key set.
                    Dictionary<EntidadPlantilla, Key> keys = GestorClaves.ObtenerClavesEntidadesPlantilla(instancia, empresa, modulo, idGrupo, datosCliente, icodcli, esBolsaTareas);
                    // Recipients for which no template key was resolved are left out instead of
                    // being added as empty items.
                    if (keys.Count > 0) datosCampaña.AddItem(new EnvioDatosItemEmailer(empresa, icodcli, keys));
                }

            }
            // The mixed-company check runs only after all rows are gathered. A single row from
            // another company discards the whole batch and shows a warning instead of building a
            // partial campaign.
            if (datosCampaña.DestinatariosDiferentesEmpresas)
            {
                MessageBoxHelper.ShowWarning("No se puede crear una campaña de mailing con clientes pertenecientes a diferentes empresas. Seleccione clientes de una única empresa y vuelva a intentarlo");
                return null;
            }
            // With soloEscribirDatos, the prepared data is returned without calling the sender.
            // Otherwise the sender runs first and the same object is returned afterwards.
            if (soloEscribirDatos) return datosCampaña;
            EnviarDatos.EnviarCampañaMailing(operador, (int)modulo, datosCampaña, tipoAdjunto);
            return datosCampaña;

        }


        /// <summary>
        /// Recupera una lista de datosCliente en formato de ventana de búsqueda interno desde una selección de un grid.
        /// </summary>
        public static EnvioDatosEmailer ObtenerDatosCampañaEmailerDesdeGrid(string instancia, int numEmpresa, ModulosControl modulo, Operador operador, string subNodoPlantillas, DataRow[] datosSeleccionados, string campoID = "id", EntidadPlantilla eplantilla = EntidadPlantilla.cliente, string nombreFichero = null)
        {

            // Each selected row adds at most one item, in selection order. Unlike
            // EnviarCampañaMailing, rows are never expanded into associated clients here.
            EnvioDatosEmailer datosCampaña = new EnvioDatosEmailer(operador, subNodoPlantillas);
            foreach (DataRow datosCliente in datosSeleccionados)
            {
                // The cast unboxes directly, so the icodcli column must hold Int32 values. The
                // client key built from it is tagged with the "clientes" table and reused by most
                // branches below.
                int icodcli = (int)datosCliente["icodcli"];
                Key keyCliente = new Key("icodcli", icodcli);
                keyCliente.SetTableField("clientes");
                EnvioDatosItemEmailer datosCampañaCliente = null;

                // The Oportunidades, Asesoria and Generico_Cobros branches store their second key
                // under eplantilla. Collection initializers call Add, so leaving eplantilla at its
                // default of cliente makes Add throw ArgumentException for the duplicate key.
                switch (modulo)
                {
                    case ModulosControl.Expedientes:
                        {
                            // Only open files get the expediente key. A row whose estado is
                            // "Cerrado" or "Baja" still becomes a recipient, but with the client
                            // key alone, so its templates cannot draw expediente data.
                            if (datosCliente["estado"].ToString() != "Cerrado" && datosCliente["estado"].ToString() != "Baja")
                            {
                                int inumexp = (int)datosCliente["inumexp"];
                                int iyear = (int)datosCliente["iyear"];
                                datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                    { EntidadPlantilla.expediente, new Key<expedien>(inumexp, iyear).ConvertToKey() } });
                                datosCampaña.AddItem(datosCampañaCliente);
                            }
                            else
                            {
                                datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente } });
                                datosCampaña.AddItem(datosCampañaCliente);
                            }
                        }
                        break;
                    case ModulosControl.Oportunidades:
                        {
                            int icodOpor = (int)datosCliente[campoID];
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                    { eplantilla, new Key<oporcli>(icodOpor).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                    case ModulosControl.Asesoria:
                        {
                            int id = (int)datosCliente[campoID];
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                    { eplantilla, new Key<clientesobligdetalles>(id).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                    case ModulosControl.Generico_Cobros:
                        {
                            int id = (int)datosCliente[campoID];
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                    { eplantilla, new Key<prevcobros>(id).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                    case ModulosControl.Facturacion:
                        {
                            int inumfactura = (int)datosCliente["inumfactura"];
                            int yearfact = (int)datosCliente["yearfact"];
                            int subusu = (int)datosCliente["codsubusu"];
                            // The series text completes the four-part invoice key made of number,
                            // year, subuser and series.
                            string serie = datosCliente["serie"].ToString();
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                    { EntidadPlantilla.Facturas, new Key<facturas>(inumfactura, yearfact, subusu, serie).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                    case ModulosControl.Proformas:
                        {
                            int inumfactura = (int)datosCliente["inumfactura"];
                            int yearfact = (int)datosCliente["yearfact"];
                            int subusu = (int)datosCliente["codsubusu"];
                            // Proformas use the proforma type text where invoices use the series,
                            // yet they are filed under the same Facturas entity.
                            string tipo = datosCliente["tipoprof"].ToString();
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                    { EntidadPlantilla.Facturas, new Key<proforma>(inumfactura, yearfact, subusu, tipo).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;

                    // FirmaOnline is a value of the nested enum cast into ModulosControl. Its item
                    // carries only the attachment-properties key, with no client key.
                    case (ModulosControl)ModulosEspeciales.FirmaOnline:
                        {
                            int idAdjun = Convert.ToInt32(datosCliente["idAdjun"]);
                            int idAdjunOrigen = Convert.ToInt32(datosCliente["idAdjunOrigen"]);
                            int idTablaOrigen = Convert.ToInt32(datosCliente["idTablaOrigen"]);
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                    new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.propiedadesAdjun, new Key<propiedadesAdjun>(idAdjun, idAdjunOrigen, idTablaOrigen).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                    case ModulosControl.Bibliogestor:
                        {
                            // icodcli is read again with Convert.ToInt32, which accepts any
                            // convertible numeric type. The adjuntos key combines it with the
                            // attachment and table ids.
                            icodcli = Convert.ToInt32(datosCliente["icodcli"]);
                            int idAdjunto = Convert.ToInt32(datosCliente["idAdjunto"]);
                            int idTabla = Convert.ToInt32(datosCliente["idTabla"]);
                            datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                           new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.adjuntos, new Key<IAdjunto>(icodcli, idAdjunto, idTabla).ConvertToKey() } });
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                    default:
                        {
                            // Contacts are recognised only by nombreFichero matching the enum name
                            // "Contactos". The shared client key is then retagged to the
                            // "contacto" table and stored under the Contacto entity.
                            if (nombreFichero == ModulosEspeciales.Contactos.ToString())
                            {
                                keyCliente.SetTableField("contacto");
                                datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                        new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.Contacto, keyCliente }});

                            }
                            else
                            {
                                // Every other module sends the client together with its
                                // profile-values key.
                                Key keyValoresPerfil = new Key<cliValoresPerfil>(icodcli).ConvertToKey();

                                datosCampañaCliente = new EnvioDatosItemEmailer(numEmpresa, icodcli,
                                        new Dictionary<EntidadPlantilla, Key> { { EntidadPlantilla.cliente, keyCliente },
                                        { EntidadPlantilla.ValoresPerfil,keyValoresPerfil } });
                            }
                            datosCampaña.AddItem(datosCampañaCliente);
                        }
                        break;
                }

            }
            return datosCampaña;

        }
        /// <summary>
        /// The mapping matches the keys created by ObtenerDatosCampañaEmailerDesdeGrid: Facturacion
        /// and Proformas both give Facturas. Any module not listed, Contactos included, gives
        /// cliente.
        /// </summary>
        public static EntidadPlantilla GetEntidadPpalPlantilla(ModulosControl moduloOrigen)
        {
            if (moduloOrigen == ModulosControl.Expedientes)
                return EntidadPlantilla.expediente;
            else if (moduloOrigen == ModulosControl.Oportunidades)
                return EntidadPlantilla.Oportunidades;
            else if (moduloOrigen == ModulosControl.Asesoria)
                return EntidadPlantilla.Obligacion;
            else if (moduloOrigen == ModulosControl.Generico_Cobros)
                return EntidadPlantilla.Cobro;
            else if (moduloOrigen.EsModulo(ModulosControl.Facturacion, ModulosControl.Proformas))
                return EntidadPlantilla.Facturas;
            else if (moduloOrigen == ModulosControl.Bibliogestor)
                return EntidadPlantilla.adjuntos;
            else if (moduloOrigen == (ModulosControl)ModulosEspeciales.FirmaOnline)
                return EntidadPlantilla.propiedadesAdjun;
            else return EntidadPlantilla.cliente;
        }
        /// <summary>
        /// Para campañas generadas desde marketinc. Obtiene los datirs seleccionados en el grid y los convierte en un EnvioDatosEmailer.
        /// </summary>
        public static EnvioDatosEmailer ObtenerEnvioDatosFromCampaña(Modelo.Contexto.ContextoUsu contextoUsu, campanaemailer campaña, consulta.ETipoConsulta tipoConsulta,
            out consulta consulta, out string error)
        {
            const string MENSAJE_ERROR_PROPIEDAD = "No se han podido cargar los datos de la campaña.";
            consulta = null;
            // Both outs are set before any return. A successful call therefore leaves error as ""
            // and consulta set to the query that was used.
            error = "";

            if (campaña == null)
            {
                error = MENSAJE_ERROR_PROPIEDAD;
                return null;
            }

            // The user context must actually be a ContextoCom, or this cast throws
            // InvalidCastException.
            string instancia = ((Modelo.Contexto.ContextoCom)contextoUsu).instancia;
            var consultas = ServicioGestorConsultas.ObtenerConsultasCampaña(instancia, campaña.id, tipoConsulta);

            // Only the first query returned for this campaign and query type is used. A null or
            // empty list ends with the generic error.
            if ((consultas?.Count ?? 0) > 0)
                consulta = consultas[0];
            else
            {
                error = MENSAJE_ERROR_PROPIEDAD;
                return null;
            }
            // The stored manager type is one higher than the module value; for example,
            // idtipogestor 4 gives module value 3.
            ModulosControl modulo = (ModulosControl)(consulta.idtipogestor - 1);
            DataTable tabla = ObtenerDatosConsulta(contextoUsu, consulta);
            DataRow[] rows = null;

            // A missing seleccionMultiple counts as true, so rows are filtered by the campaign's
            // stored codes. Only an explicit false takes every row of the query result.
            if (campaña.seleccionMultiple ?? true)
                rows = ObtenerSeleccionCampaña(instancia, campaña.id, tabla, modulo, GetCampoID(modulo));
            else if (tabla != null && tabla.Rows.Count>0)
                rows = tabla.Rows.Cast<DataRow>().ToArray();

            // rows stays null when the stored selection is empty, or when the table is null or
            // empty under an explicit false. An empty array from the filter passes this check and
            // yields a campaign with no items.
            if (rows == null)
            {
                error = "No se ha podido recuperar la selección de destinatarios para la Campaña";
                return null;
            }

            // The template subnode is passed empty, and campaña.usuario fills the company-number
            // parameter. GetEntidadPpalPlantilla supplies eplantilla, so the modules that use it
            // get Oportunidades, Obligacion or Cobro rather than a second cliente key.
            return ObtenerDatosCampañaEmailerDesdeGrid(instancia, campaña.usuario, modulo, contextoUsu.operador, string.Empty,
                rows, GetCampoID(modulo), GetEntidadPpalPlantilla(modulo));


        }

        /// <summary>
        /// Client submodules key their rows by icodcli, Oportunidades by icodopor, and every other
        /// module by id. The result feeds both the campaign filter and item building.
        /// </summary>
        public static string GetCampoID(ModulosControl modulo)
        {
            string campoID = "id";
            if (modulo.EsSubmoduloClientes()) campoID = "icodcli";
            else if(modulo == ModulosControl.Oportunidades)   campoID = "icodopor";
            else campoID = "id";

            return campoID;
        }
        /// <summary>
        /// Returns the column that completes the invoice key when codes are rebuilt from grid rows.
        /// It is null for every module other than Facturacion and Proformas.
        /// </summary>
        public static string GetCampoSerieTipoProf(ModulosControl modulo)
        {
            if (modulo == ModulosControl.Facturacion)
                return "serie";
            else if (modulo == ModulosControl.Proformas)
                return "tipoprof";
            else return null;
        }


        private static string GetCodigoFactura(int inumfactura, int yearfact, int subusu, string serie)
        {
            // With inumfactura 3, yearfact 5 and subusu 2, the sum is 3000000 + 20000 + 5 =
            // 3020005, which becomes "A3020005" for series "A". Stored codes and grid rows both
            // pass through this method, so a match is a string equality.
            double codigo = yearfact + subusu * 10000 + inumfactura * 1000000;
            return serie + codigo;
        }
        /// <summary>
        /// Obtiene un subconjunto de datarrows de una tabal a partir de la selección de registros de una campaña.
        /// </summary>
        public static DataRow[] ObtenerSeleccionCampaña(string instancia, int idCampaña, DataTable tabla, ModulosControl modulo, string campoID = "id")
        {
            // A null or empty stored list returns null, which ObtenerEnvioDatosFromCampaña reports
            // as a failed selection.
            List<codigosCampana> lista = ServicioEmailer.ObtenerCodigosCampaña(instancia, idCampaña);
            if ((lista?.Count ?? 0) == 0) return null;


            // Single-integer modules compare the stored code with the row's ID column. The column
            // is read through string interpolation and Convert.ToInt32, so other numeric column
            // types still compare as ints.
            if (modulo.EsSubmoduloClientes() || modulo.EsModulo(ModulosControl.Generico_Cobros, ModulosControl.Oportunidades))
            {
                List<int> listaCodigoSeleccion = lista?.Select(x => x.codigo).ToList();
                if ((listaCodigoSeleccion?.Count ?? 0) > 0)
                    return tabla.Rows.Cast<DataRow>().Where(x => listaCodigoSeleccion.Contains(Convert.ToInt32($"{x[GetCampoID(modulo)]}"))).ToArray();
            }

            else if (modulo.EsModulo(ModulosControl.Facturacion, ModulosControl.Proformas))
            {
                // For invoices and proformas, the stored code holds the invoice number. iyear and
                // codsubusu must have values, because .Value on an empty nullable throws
                // InvalidOperationException.
                List<string> listaIcodcliSeleccion = lista?.Select(x =>
                    {
                        return GetCodigoFactura(x.codigo, x.iyear.Value, x.codsubusu.Value, x.serie);
                    }).ToList();

                // Each row's code is rebuilt from inumfactura, yearfact, codsubusu and the series
                // or proforma-type column, then looked up in the stored strings.
                if ((listaIcodcliSeleccion?.Count ?? 0) > 0)
                    return tabla.Rows.Cast<DataRow>().Where(x => listaIcodcliSeleccion.Contains(GetCodigoFactura(Convert.ToInt32($"{x["inumfactura"]}"),
                    Convert.ToInt32(string.Concat(x["yearfact"])), Convert.ToInt32(string.Concat(x["codsubusu"])), x[GetCampoSerieTipoProf(modulo)]?.ToString()))).ToArray();
            }
            // Modules outside both branches get an empty array, not null, so they pass the
            // caller's null check with no rows.
            return new DataRow[0];
        }


        public static System.Data.DataTable ObtenerDatosConsulta(Modelo.Contexto.ContextoUsu contextoUsu, Modelo.Entidades.consulta consulta)
        {
            // A missing period counts as 0 and missing dates count as today.
            // ObtenerFechasPeriodicidad then derives the actual desde and hasta for that period.
            GestorContextoSinCache.ObtenerFechasPeriodicidad((Modelo.Entidades.consulta.TipoPeriodo)(consulta.periodo ?? 0), consulta.desde ?? DateTime.Today, consulta.hasta ?? DateTime.Today,
                out DateTime desde, out DateTime hasta);
            // mantenerFecha is stored as a number, and any nonzero value means true.
            var mantenerFecha = Convert.ToBoolean(consulta.mantenerFecha ?? 0);
            // The manager falls back to user 0 when Codusu is null. However, CargarDatos below
            // reads idgrupo.Value and Codusu.Value, so the query needs both set or
            // InvalidOperationException is thrown.
            GestorContextoSinCache gestorCache = new GestorContextoSinCache(contextoUsu, consulta.idtipogestor, consulta.Codusu ?? 0);
            return gestorCache.CargarDatos(consulta, consulta.idgrupo.Value, consulta.Codusu.Value, desde, hasta, mantenerFecha);
        }

        public static DataTable CargarDatosModuloControl(string instancia, int numEmpresa, ModulosControl moduloOrigen, EnvioDatosEmailer datosCampaña,
            List<int> listaIcodclis, ClaseCuenta tipoAdjuntoSel, bool soloPDF = false, string campoID = "id")
        {
            DataTable tabla;
            string tablaAdj = "";
            List<string> listaCampoAdj = new List<string>();
            // Each branch fixes the extra columns and the source table for the service call.
            // Expedientes, Facturacion, Proformas, Bibliogestor and FirmaOnline pass composite
            // ids. Oportunidades, Asesoria and Generico_Cobros pass single ints taken from the
            // campaign items for their entity.
            if (moduloOrigen == ModulosControl.Expedientes)
            {
                listaCampoAdj.AddRange(new List<string>() { "inumexp", "iyear", "descripcion", "estado" });
                // The ids are copied into a new list before being passed to the service.
                List<KeyValuePair<int, int>> expedientes = new List<KeyValuePair<int, int>>(datosCampaña.ObtenerIdsExpedientes());
                tablaAdj = "exclipro";
                // The table for all recipients is chosen from the type of the first client only.
                // With no clients it stays "exclipro".
                if (listaIcodclis.Count > 0)
                {
                    tablaAdj = ObtenerTablaCliente(ServicioClientes.ObtenerTipoCliente(instancia, numEmpresa, listaIcodclis[0]));
                }
                tabla = ServicioClientes.obtenerListaEmailer(instancia, numEmpresa, expedientes, listaIcodclis,
                    listaCampoAdj, tablaAdj, tipoAdjuntoSel, soloPDF);

            }
            else if (moduloOrigen == ModulosControl.Oportunidades)
            {
                listaCampoAdj.AddRange(new List<string>() { "icodopor", "oportunidad", "tipo", "estado", "etapa", "importecierre" });
                List<int> expedientes = new List<int>(datosCampaña.ObtenerIds(EntidadPlantilla.Oportunidades));
                tablaAdj = "oporcli";
                // Oportunidades pass true as the final argument, while Asesoria and
                // Generico_Cobros pass false.
                tabla = ServicioClientes.obtenerListaEmailer(instancia, numEmpresa, expedientes, listaIcodclis, listaCampoAdj, tablaAdj, campoID, tipoAdjuntoSel, soloPDF, true);
            }
            else if (moduloOrigen == ModulosControl.Asesoria)
            {
                listaCampoAdj.AddRange(new List<string>() { "id", "obligacion", "modelo", "fecha", "resultado" });
                bool adjun = false;
                List<int> obligaciones = new List<int>(datosCampaña.ObtenerIds(EntidadPlantilla.Obligacion));
                tablaAdj = "clientesobligdetalles";
                tabla = ServicioClientes.obtenerListaEmailer(instancia, numEmpresa, obligaciones, listaIcodclis, listaCampoAdj, tablaAdj, campoID, tipoAdjuntoSel, soloPDF, adjun);
            }
            else if (moduloOrigen == ModulosControl.Generico_Cobros)
            {
                listaCampoAdj.AddRange(new List<string>() { "id", "fecha", "concepto", "formapago", "total" });
                bool adjun = false;
                List<int> obligaciones = new List<int>(datosCampaña.ObtenerIds(EntidadPlantilla.Cobro));
                tablaAdj = "prevcobros";
                tabla = ServicioClientes.obtenerListaEmailer(instancia, numEmpresa, obligaciones, listaIcodclis, listaCampoAdj, tablaAdj, campoID, tipoAdjuntoSel, soloPDF, adjun);
            }
            else if (moduloOrigen == ModulosControl.Facturacion)
            {
                // The invoice and proforma branches differ only in the series versus proforma-type
                // column and the table name.
                listaCampoAdj.AddRange(new List<string>() { "inumfactura", "yearfact", "serie", "TotalEuro", "codsubusu", "iyearrelacionado", "inumexprelacionado" });
                List<object[]> expedientes = new List<object[]>(datosCampaña.ObtenerIdsFacturas());
                tablaAdj = "facturas";
                tabla = ServicioClientes.obtenerListaEmailerFacturas(instancia, numEmpresa, expedientes, listaIcodclis, listaCampoAdj, tablaAdj, tipoAdjuntoSel, soloPDF);
            }
            else if (moduloOrigen == ModulosControl.Proformas)
            {
                listaCampoAdj.AddRange(new List<string>() { "inumfactura", "yearfact", "tipoprof", "TotalEuro", "codsubusu", "iyearrelacionado", "inumexprelacionado" });
                List<object[]> expedientes = new List<object[]>(datosCampaña.ObtenerIdsFacturas());
                tablaAdj = "proforma";
                tabla = ServicioClientes.obtenerListaEmailerFacturas(instancia, numEmpresa, expedientes, listaIcodclis, listaCampoAdj, tablaAdj, tipoAdjuntoSel, soloPDF);
            }

            else if (moduloOrigen == ModulosControl.Bibliogestor)
            {
                // Bibliogestor and FirmaOnline look rows up by attachment ids, and neither
                // receives tipoAdjuntoSel or soloPDF.
                List<object[]> expedientes = new List<object[]>(datosCampaña.ObtenerIdsAdjuntos());
                tabla = ServicioClientes.obtenerListaEmailerAdjuntos(instancia, numEmpresa, expedientes);
            }
            else if (moduloOrigen == (ModulosControl)ModulosEspeciales.FirmaOnline)
            {
                List<object[]> expedientes = new List<object[]>(datosCampaña.ObtenerIdsFirmaOnline());
                tabla = FirmaElectronica.obtenerListaEmailerFirmaOnline(instancia, numEmpresa, expedientes, listaIcodclis);
            }
            else
                tabla = ServicioClientes.obtenerListaClientesEmailer(instancia, numEmpresa, listaIcodclis, tipoAdjuntoSel, soloPDF);
            return tabla;
        }



        /// <summary>
        /// Cliente and NoCliente map to "exclipro" and NoLabora maps to "expalumnos". Any other
        /// type falls back to "exclipro".
        /// </summary>
        public static string ObtenerTablaCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            switch (tipoCliente)
            {
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.NoCliente:
                    return "exclipro";

                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.NoLabora:
                    return "expalumnos";
            }
            return "exclipro";
        }

        /// <summary>
        /// Crea un DestinatarioCorreo para la lista de DestinatariosCorreo que tiene el formulario de envío de correo electrónico.
        /// </summary>
        private static frmEnviarRecibir.DestinatarioCorreo AnhadirDestinatarioCorreo(ModulosControl modulo,
            string campoID, EnvioDatosEmailer datosCampaña, EntidadPlantilla entidadPlantilla, string email, int icodcli, DataRow fila)
        {
            // Expedientes pass the file number and year. Facturacion and Proformas pass only
            // invoice number and year, without series or subuser. Oportunidades, Asesoria and
            // Generico_Cobros pass the ID column. Bibliogestor passes the attachment and table ids
            // without an entity. Other modules get a recipient with no entity reference.
            switch (modulo)
            {
                case ModulosControl.Expedientes:
                    return new frmEnviarRecibir.DestinatarioCorreo(email, icodcli,
                            datosCampaña, Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"]), entidadPlantilla);

                case ModulosControl.Oportunidades:
                case ModulosControl.Asesoria:
                case ModulosControl.Generico_Cobros:
                    return new frmEnviarRecibir.DestinatarioCorreo(email, icodcli, datosCampaña, Convert.ToInt32(fila[campoID]), entidadPlantilla);
                case ModulosControl.Facturacion:
                    return new frmEnviarRecibir.DestinatarioCorreo(email, icodcli,
                            datosCampaña, Convert.ToInt32(fila["inumfactura"]), Convert.ToInt32(fila["yearfact"]), entidadPlantilla);
                case ModulosControl.Proformas:
                    return new frmEnviarRecibir.DestinatarioCorreo(email, icodcli,
                            datosCampaña, Convert.ToInt32(fila["inumfactura"]), Convert.ToInt32(fila["yearfact"]), entidadPlantilla);
                               
                case ModulosControl.Bibliogestor:                    
                    return new frmEnviarRecibir.DestinatarioCorreo(email, icodcli, datosCampaña, Convert.ToInt32(fila["idAdjunto"]), Convert.ToInt32(fila["idTabla"]));
                default:
                    return new frmEnviarRecibir.DestinatarioCorreo(email, icodcli, datosCampaña);
            }
        }




        public static string ObtenerRuta(Modelo.Contexto.ContextoUsu contexto, DataRow row)
        {
            ObtenerConfiguracion.tipoDirectorio tipoRuta;
            // obtenerTipoCarpeta runs before the Link check, so it is called even for rows that
            // return early.
            string origen = row["origen"].ToString();
            tipoRuta = ServicioAdjuntos.obtenerTipoCarpeta(origen);

            string nombreFichero;
            // Rows from the database document store name the file by titulo, and every other
            // folder type uses nombreCarta.
            if (tipoRuta == ObtenerConfiguracion.tipoDirectorio.AlmacenDocumentosBBDD)
                nombreFichero = row["titulo"].ToString();
            else
                nombreFichero = row["nombreCarta"].ToString();

            // A "Link" origin returns nombreCarta as it stands, skipping the directory lookup and
            // path join below.
            if (origen == "Link") return row["nombreCarta"].ToString();


            propiedadesAdjun.ETipoRuta tipoDir = propiedadesAdjun.tipoRutaFromDataRow(row);
            // The context is cast to ContextoCom for its instance. The directory depends on
            // instance, company, origin and the route type read from the row.
            string directorioOrigen = ObtenerConfiguracion.directorio(((Modelo.Contexto.ContextoCom)contexto).instancia, contexto.numEmpresa, origen, tipoDir);
            return Ficheros.PathCombine(directorioOrigen, nombreFichero, true);


        }

        /// <summary>
        /// These values are cast into ModulosControl so that special sources can travel through the
        /// same module parameters, comparisons and switch statements as ordinary modules.
        /// </summary>
        public enum ModulosEspeciales
        {
            Contactos = 1000,
            FirmaOnline = 1001
        }
    }



}
