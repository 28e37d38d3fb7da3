/*
 * Builds what email templates need from one data row of a given module: the entity keys for the
 * template, the recipient's client code, the clients linked to a case, and the template subfolder
 * name. ObtenerClavesEntidadesPlantilla switches on the module and reads a column only after
 * checking that it exists and is not DBNull, with one exception in ADJUNTOS_CONSULTA. It then
 * either adds keys itself or hands the work to KeysPlantillasCorreo, whose KeysPlantillas
 * dictionary replaces the one built so far. ObtenerIcodcliDestinatario applies per-module rules
 * and falls back to the icodcli column.
 */
using Comun.PlantillasCorreo.Auxiliar;
using Modelo;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Gestor;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Gestor.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static class GestorClaves
    {
        /// <summary>
        /// Returns an empty dictionary when destinatario is zero or negative. Otherwise it starts
        /// with a CLIENTE key for destinatario and adds keys for the module; modules with no case
        /// return just that entry.
        /// </summary>
        public static Dictionary<EntidadPlantilla, Key> ObtenerClavesEntidadesPlantilla(string instancia, int numEmpresa, ModulosControl modulo, int idGrupo, DataRow row, int destinatario, bool esBolsaTareas)
        {
            var data = new Dictionary<EntidadPlantilla, Key>();
            if (destinatario <= 0)
                return data;

            data.Add(EntidadPlantilla.CLIENTE, new Key<clientes>(destinatario).ConvertToKey());
            // The -1 values mark "not read". In LOTES_FACTURAS_EMITIDAS they are overwritten
            // through TryParse out parameters.
            int numexped = -1;
            int anioexped = -1;
            int codcliDestinatario = -1;

            switch (modulo)
            {
                case ModulosControl.EXPEDIENTES:
                    if (row.Table.Columns.Contains("inumexp") && row["inumexp"] != DBNull.Value && row.Table.Columns.Contains("iyear") && row["iyear"] != DBNull.Value)
                    {
                        numexped = (int)row["inumexp"];
                        anioexped = (int)row["iyear"];
                        var kpeh = new Comun.PlantillasCorreo.Auxiliar.KeysPlantillasCorreo(instancia, numEmpresa, numexped, anioexped, destinatario)
                        {
                            OrigenPlantilla = Comun.PlantillasCorreo.Auxiliar.KeysPlantillasCorreo.OrigenPlantillaCorreo.Expedientes
                        };
                        kpeh.ObtenerKeysOrigenCorreo();
                        // This assignment replaces the whole dictionary, so the CLIENTE key added
                        // above survives only if KeysPlantillas itself contains one.
                        data = kpeh.KeysPlantillas;
                    }
                    break;
                case ModulosControl.Historial:
                case ModulosControl.ENVIO_NOTIFICACION:
                    // Passed by ref because the helper may swap in a new dictionary; if linea or
                    // dfechaact is missing, data keeps just the CLIENTE key.
                    auxAñadirKeyHistorial(instancia, numEmpresa, destinatario, ref data, row);
                    break;

                case ModulosControl.CLIENTES_OBLIGACIONES:
                    if (row.Table.Columns.Contains("id") && row["id"] != DBNull.Value)
                    {
                        int id = (int)row["id"];
                        data.Add(EntidadPlantilla.Obligacion, new Key<clientesobligdetalles>(id).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;

                case ModulosControl.CLIENTES_VENCIMIENTOS:
                    if (row.Table.Columns.Contains("id") && row["id"] != DBNull.Value)
                    {
                        int id = (int)row["id"];
                        data.Add(EntidadPlantilla.Vencimiento, new Key<clivencimientos>(id).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                case ModulosControl.PREVCOBROS:
                    if (row.Table.Columns.Contains("id") && row["id"] != DBNull.Value)
                    {
                        int id = (int)row["id"];
                        data.Add(EntidadPlantilla.Cobro, new Key<prevcobros>(id).ConvertToKey());
                        data.Add(EntidadPlantilla.Cobro, new Key<prevcobros>(id).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                case ModulosControl.BONOS:
                    if (row.Table.Columns.Contains("id") && row["id"] != DBNull.Value)
                    {
                        int id = (int)row["id"];
                        data.Add(EntidadPlantilla.Bono, new Key<bonos>(id).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                case ModulosControl.Oportunidades:
                case ModulosControl.OPORTUNIDADES_HIST:
                case ModulosControl.DESPACHO_OPORTUNIDADES:
                    if (row.Table.Columns.Contains("icodopor") && row["icodopor"] != DBNull.Value)
                    {
                        int icodopor = (int)row["icodopor"];
                        data.Add(EntidadPlantilla.OPORTUNIDAD, new Key<oporcli>(icodopor).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                case ModulosControl.Facturas:
                    if (row.Table.Columns.Contains("inumfactura") && row["inumfactura"] != DBNull.Value && row.Table.Columns.Contains("yearfact") && row["yearfact"] != DBNull.Value)
                    {
                        int numfactura = (int)row["inumfactura"];
                        int yearfactura = (int)row["yearfact"];
                        // Unlike inumfactura and yearfact, codsubusu and serie are read without a
                        // column check, so the row must carry them. The key has four parts:
                        // number, year, codsubusu and serie.
                        int codsubusu = (int)row["codsubusu"];
                        string serie = row["serie"].ToString();
                        data.Add(EntidadPlantilla.FACTURA, new Key<facturas>(numfactura, yearfactura, codsubusu, serie).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                case ModulosControl.Proformas:
                    if (row.Table.Columns.Contains("inumfactura") && row["inumfactura"] != DBNull.Value && row.Table.Columns.Contains("yearfact") && row["yearfact"] != DBNull.Value)
                    {
                        int numfactura = (int)row["inumfactura"];
                        int yearfactura = (int)row["yearfact"];
                        int codsubusu = (int)row["codsubusu"];
                        string tipoProf = row["tipoprof"].ToString();
                        // Proformas fill the same FACTURA slot, but with a proforma key whose
                        // fourth part is tipoprof instead of serie.
                        data.Add(EntidadPlantilla.FACTURA, new Key<proforma>(numfactura, yearfactura, codsubusu, tipoProf).ConvertToKey());
                        AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                 case ModulosControl.CONTROLSTOCKRECURSO:
                    AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    break;
                case ModulosControl.TIMELINE_EXPEDIENTE:
                case ModulosControl.TIMELINE_CLIENTE:
                case ModulosControl.TIMELINE_COMERCIAL:
                case ModulosControl.RELACIONES_COMERCIALES:
                    AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    break;
                case ModulosControl.TIMELINE_ASESOR:
                    // Rows of group 87 get the history treatment. Task-pool rows jump to the
                    // opportunities branch and need an icodopor column. All other rows only get
                    // client keys.
                    if(idGrupo == 87) auxAñadirKeyHistorial(instancia, numEmpresa, destinatario, ref data, row);
                    else if( esBolsaTareas) goto case ModulosControl.Oportunidades;
                    else
                    {
                        // destinatario was already checked to be positive at the top, so the
                        // overload taking destinatario is the one reached here.
                        if (destinatario > 0) AuxPlantillasCorreo.AnhadirKeyClientes(data, destinatario);
                        else AuxPlantillasCorreo.AnhadirKeyClientes(data, row);
                    }
                    break;
                case ModulosControl.LOTES_FACTURAS_EMITIDAS:
                    // Uses TryParse on the text form, so any stored type whose text is an integer
                    // is accepted, and both parts must be positive. Because of short-circuiting,
                    // anioexped keeps -1 when numexped fails. Example: inumexp "125" and iyear "7"
                    // give an expedien key (125, 7), while inumexp "0" adds nothing.
                    bool add = row.Table.Columns.Contains("inumexp")
                        && row["inumexp"] != DBNull.Value
                        && int.TryParse(row["inumexp"]?.ToString(), out numexped) && numexped > 0
                        && row.Table.Columns.Contains("iyear")
                        && row["iyear"] != DBNull.Value
                        && int.TryParse(row["iyear"]?.ToString(), out anioexped) && anioexped > 0;
                    if (add)
                        data.Add(EntidadPlantilla.FichaExpediente, new Key<expedien>(numexped, anioexped).ConvertToKey());
                    break;
                case ModulosControl.ADJUNTOS_CONSULTA:
                    // These three columns are converted without any existence or DBNull check, so
                    // they must be present and hold convertible values. Convert.ToInt32 throws on
                    // DBNull.
                    codcliDestinatario = Convert.ToInt32(row["icodcli"]);
                    var idAdjunto = Convert.ToInt32(row["idAdjunto"]);
                    var idTabla = Convert.ToInt32(row["idTabla"]);
                    data.Add(EntidadPlantilla.Documento, new Key<IAdjunto>(codcliDestinatario, idAdjunto, idTabla).ConvertToKey());
                    break;
            }

            return data;
        }

        /// <summary>
        /// Does nothing unless both linea and dfechaact are present. If case number and year are
        /// also present, the origin is Expedientes. Otherwise it is Clientes, using icodcli, or -1
        /// when that column is absent.
        /// </summary>
        static void auxAñadirKeyHistorial(string instancia, int numEmpresa, int destinatario, ref Dictionary<EntidadPlantilla, Key> data, DataRow row)
        {
            int numexped = -1;
            int anioexped = -1;
            int codcli = -1;
            bool esExpedientePresente = false;

            if (row.Table.Columns.Contains("linea") && row["linea"] != DBNull.Value&& row.Table.Columns.Contains("dfechaact") && row["dfechaact"] != DBNull.Value)
            {
                int linea = (int)row["linea"];
                DateTime dfechaact = (DateTime)row["dfechaact"];
                if (row.Table.Columns.Contains("inumexp") && row["inumexp"] != DBNull.Value && row.Table.Columns.Contains("iyear") && row["iyear"] != DBNull.Value)
                {
                    numexped = (int)row["inumexp"];
                    anioexped = (int)row["iyear"];
                    esExpedientePresente = true;
                }
                else if (row.Table.Columns.Contains("icodcli") && row["icodcli"] != DBNull.Value)
                {
                    codcli = (int)row["icodcli"];
                }

                // The third constructor argument carries either the case number or the client
                // code, depending on the origin chosen below; in the client case, anioexped stays
                // -1.
                var kpeh = new Comun.PlantillasCorreo.Auxiliar.KeysPlantillasCorreo(instancia, numEmpresa, esExpedientePresente ? numexped : codcli, anioexped, destinatario, linea, dfechaact)
                {
                    OrigenPlantilla = esExpedientePresente ? Comun.PlantillasCorreo.Auxiliar.KeysPlantillasCorreo.OrigenPlantillaCorreo.Expedientes : Comun.PlantillasCorreo.Auxiliar.KeysPlantillasCorreo.OrigenPlantillaCorreo.Clientes
                };
                kpeh.ObtenerKeysOrigenCorreo();
                // The dictionary produced by KeysPlantillasCorreo replaces the caller's one
                // through the ref parameter.
                data = kpeh.KeysPlantillas;
            }
        }

        /// <summary>
        /// Only EXPEDIENTES produces results, and only when case number and year are present; every
        /// other module gets an empty list. Each icodcli comes from the clients that
        /// ServicioExpedientes returns for that case, filtered by tipoAsociados.
        /// </summary>
        public static List<int> ObtenerIcodclisAsociadosDestinatario(string instancia, ModulosControl modulo, DataRow row, int empresa, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoAsociados)
        {
            List<int> lstIcodclisAsociados = new List<int>();

            switch (modulo)
            {
                case ModulosControl.EXPEDIENTES:
                    if (row.Table.Columns.Contains("inumexp") && row["inumexp"] != DBNull.Value && row.Table.Columns.Contains("iyear") && row["iyear"] != DBNull.Value)
                    {
                        int numexped = (int)row["inumexp"];
                        int anioexped = (int)row["iyear"];

                        DataTable dtClientesAsociados = ServicioExpedientes.obtenerClientesExpediente(instancia, empresa, numexped, anioexped, tipoAsociados);
                        foreach (DataRow rowCliAsoc in dtClientesAsociados.Rows)
                            lstIcodclisAsociados.Add(Convert.ToInt32(rowCliAsoc["icodcli"]));
                    }
                    break;
            }

            return lstIcodclisAsociados;
        }


        /// <summary>
        /// Returns an empty string for modules not listed. TIMELINE_ASESOR maps to "Oportunidades"
        /// only when esBolsaTareas is set, which matches the goto in
        /// ObtenerClavesEntidadesPlantilla that treats task-pool rows as opportunities.
        /// </summary>
        public static string ObtenerSubnodoPlantillas(ModulosControl modulo, bool esBolsaTareas = false)
        {
            string nombreSubnodo = string.Empty;

            switch (modulo)
            {
                case ModulosControl.CLIENTES_OBLIGACIONES:
                    nombreSubnodo = "Obligaciones";
                    break;
                case ModulosControl.CLIENTES_VENCIMIENTOS:
                    nombreSubnodo = "Vencimientos";
                    break;
                case ModulosControl.ENVIO_NOTIFICACION:
                case ModulosControl.Historial:
                    nombreSubnodo = "Historial";
                    break;
                case ModulosControl.EXPEDIENTES:
                    nombreSubnodo = "Expedientes";
                    break;
                case ModulosControl.CLIENTES:
                case ModulosControl.POTENCIALES:
                    nombreSubnodo = "Clientes/Potenciales";
                    break;
                case ModulosControl.BONOS:
                    nombreSubnodo = "Bonos";
                    break;
                case ModulosControl.PREVCOBROS:
                    nombreSubnodo = "Cobros";
                    break;
                case ModulosControl.Oportunidades:
                case ModulosControl.COL_OPORTUNIDADES:
                case ModulosControl.OPORTUNIDADES_HIST:
                case ModulosControl.DESPACHO_OPORTUNIDADES:
                    nombreSubnodo = "Oportunidades";
                    break;
                case ModulosControl.Facturas:
                    nombreSubnodo = "Facturas";
                    break;
                case ModulosControl.TIMELINE_ASESOR:
                    if (esBolsaTareas)
                        nombreSubnodo = "Oportunidades";
                    break;
            }

            return nombreSubnodo;
        }

        /// <summary>
        /// Returns -1 when no rule finds a value. Callers can also get 0: a Historial case without
        /// a client gives 0, and so does a non-numeric ControlStock value, because TryParse sets
        /// its out value to 0 on failure.
        /// </summary>
        public static int ObtenerIcodcliDestinatario(string instancia, Operador operador, DataRow row, int empresa, ModulosControl modulo)
        {
            int result = -1;
            string columnaNumexped = "inumexp";
            string columnaAnioexped = "iyear";


            switch (modulo)
            {
                case ModulosControl.EXPEDIENTES:
                    {
                        string colCodcliente = "codcliente";
                        if (row.Table.Columns.Contains(colCodcliente) && row[colCodcliente] != DBNull.Value)
                        {
                            result = (int)row[colCodcliente];
                        }
                        break;
                    }
                case ModulosControl.Historial:
                case ModulosControl.ENVIO_NOTIFICACION:
                    {
                        if (row.Table.Columns.Contains(columnaNumexped) && row[columnaNumexped] != DBNull.Value && row.Table.Columns.Contains(columnaAnioexped) && row[columnaAnioexped] != DBNull.Value)
                        {
                            int numexped =  (int)row[columnaNumexped];
                            int anioexped = (int)row[columnaAnioexped];
                            // The case number and year from the row are used to load the case, and
                            // its client is taken as the recipient. icodcli is used only when the
                            // row has no complete case reference.
                            var exped = ServicioExpedientes.buscarExpediente(instancia, empresa, numexped, anioexped, true);
                            result = exped.codcliente ?? 0; // Si el codcliente = null pondría 0 . 
                        }
                        else if (row.Table.Columns.Contains("icodcli") && row["icodcli"] != DBNull.Value)
                        {
                            result = (int)row["icodcli"];
                        }
                        break;
                    }
                case ModulosControl.ControlStock:
                    {
                        // The column is looked up without a Contains check, so the chosen column
                        // must exist in the table.
                        string colName = ObtenerColumnaIcodcliEnControlStock(row);  
                        object value = row[colName];
                        if (value != null && value != DBNull.Value)
                            Int32.TryParse(value.ToString(), out result);
                    }
                    break;

                case ModulosControl.Proformas:
                case ModulosControl.Facturas:
                    // Only rows whose origen is "cli" yield a value, read from the inumexp column;
                    // any other origin leaves -1.
                    if (row.Table.Columns.Contains("origen"))
                    {
                        string origen = (string)row["origen"];
                        if (origen == "cli")
                            result = (int)row["inumexp"]; // esta columna está chapuzeada.
                    }
                    break;
                case ModulosControl.TIMELINE_ASESOR:
                    // The operator's codtrabajador is preferred, and the service lookup is used
                    // when it has no value. The row's icodcli is used only if the result is still
                    // negative, for example when operador is null.
                    if(operador != null)
                    {
                        if (((int?)operador.codtrabajador).HasValue)
                        {
                            result = ((int?)operador.codtrabajador).Value;
                        }
                        else result = ServicioOperador.obtenerCodTrabajadorOperador(instancia, operador.CodOpe, empresa);
                    }

                    if (result < 0)
                        if (row.Table.Columns.Contains("icodcli") && row["icodcli"] != DBNull.Value)
                        {
                            result = (int)row["icodcli"];
                        }
                    break;
                // Every module without its own rule uses the icodcli column when present.
                default:
                    if (row.Table.Columns.Contains("icodcli") && row["icodcli"] != DBNull.Value)
                    {
                        result = (int)row["icodcli"];
                    }
                    break;
            }
            return result;
        }

        private static string ObtenerColumnaIcodcliEnControlStock(DataRow fila) {
            string result;
            // Only Entrada rows that have a codprove column use codprove; everything else uses
            // cliprov. A DBNull tipo converts to an empty string, so it also falls to cliprov.
            if (fila.Table.Columns.Contains("codprove") && fila.Table.Columns.Contains("tipo") && Convert.ToString(fila["tipo"]) == "Entrada") {
                result = "codprove";
            } else {
                result = "cliprov";
            }
            return result;
        }
    }
}
