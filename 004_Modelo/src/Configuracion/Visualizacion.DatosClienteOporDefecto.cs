/*
 * Builds the starting field layout of the customer and opportunity data panel, stores it row by
 * row, and then reads the panel back from storage. VisualizacionDefecto picks one of two
 * hard-coded field lists by opportunity type and passes each entry to
 * ServicioVisualizacion.insertarVisualizacion. It then appends the fields enabled in the company
 * profile from ServicioPerfil and, under the WelleToCRM setting, adds CRM indicator rows for the
 * type strings "0" and "1". One running counter is shared by all three insert stages, so the order
 * of the stages fixes each row's position. Labels come from the camposEtiqueta and
 * camposEtiquetaCRM lookups, indexed by CamposDatosClienteOportunidad values, and from the
 * profile's own labels.
 */
using System.Collections.Generic;

using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOportunidades;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;
using ServicioOportunidades = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Modelo.Configuracion
{


    public static partial class Visualizacion
    {

         ///<summary>Clase que contendrá la visualización por defecto del panel datos cliente datos</summary>
        public partial class VisualizacionDatosClienteOportunidad
        {
            /// <summary>
            /// Stores the default layout of the customer and opportunity data panel for one
            /// instance and company, then returns the layout as read back. Rows are written in this
            /// order: the fixed fields, the enabled profile fields, and the CRM indicators when
            /// WelleToCRM is set. Positions count up from 0 across all of them.
            /// </summary>
            public static List<visualizacion> VisualizacionDefecto(string instancia, int numEmpresa,
                                                                   ServicioOportunidades.TipoOportunidad tipoOportunidad)
            {
                // Layout used for every opportunity type except Pedidos: 29 entries for the same
                // panel. The first nine, NIF through address, pass true as the last constructor
                // argument. The remaining 20 pass false, from trade name through the indicator
                // fields to the contact code at the end. Each label is fetched from camposEtiqueta
                // when the list is built, so a CamposDatosClienteOportunidad key that
                // camposEtiqueta lacks fails here, before anything is stored.
                List<visualizacion> lista = new List<visualizacion>{
                new visualizacion((Visualizacion.IdCampos.cliNif), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.nif], true),
                new visualizacion((Visualizacion.IdCampos.cliTipo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.tipo], true),
                new visualizacion((Visualizacion.IdCampos.cliEstado), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.estado], true),
                new visualizacion((Visualizacion.IdCampos.cliFechaAlta), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.fechaalta], true),
                new visualizacion((Visualizacion.IdCampos.cliPoblacion), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.poblacion], true),
                new visualizacion((Visualizacion.IdCampos.cliProvincia), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.provincia], true),
                new visualizacion((Visualizacion.IdCampos.cliCodPostal), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.codigopostal], true),
                new visualizacion((Visualizacion.IdCampos.cliPais), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.pais], true),
                new visualizacion((Visualizacion.IdCampos.cliDomicilio), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.direccion], true),
                new visualizacion((Visualizacion.IdCampos.cliNombreComercial), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.nombrecomercial], false),
                new visualizacion((Visualizacion.IdCampos.cliCodigo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.numero], false),
                new visualizacion((Visualizacion.IdCampos.cliFechaNacimiento), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.fechanacimiento], false),
                new visualizacion((Visualizacion.IdCampos.cliFechaBaja), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.fechabaja], false),
                new visualizacion((Visualizacion.IdCampos.cliTextoAlerta), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.textoAlerta], false),
                new visualizacion((Visualizacion.IdCampos.indiActuRealizadas), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiActuRealizadas], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasSinActu), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasSinActu], false),
                new visualizacion((Visualizacion.IdCampos.indiDormidoHistorial), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDormidoHistorial], false),
                new visualizacion((Visualizacion.IdCampos.indiTotalFacturacion), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiTotalFacturacion], false),
                new visualizacion((Visualizacion.IdCampos.indiTotalCobrado), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiTotalCobrado], false),
                new visualizacion((Visualizacion.IdCampos.indiSaldoPendiente), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiSaldoPendiente], false),
                new visualizacion((Visualizacion.IdCampos.indiSaldoVencidoNoCobrado), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiSaldoVencidoNoCobrado], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasDeMorosidad), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasDeMorosidad], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasDesdeUltimoCobro), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasDesdeUltimoCobro], false),
                new visualizacion((Visualizacion.IdCampos.indiFechaProximoCobro), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiFechaProximoCobro], false),
                new visualizacion((Visualizacion.IdCampos.indiDormidoEconomico), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDormidoEconomico], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasActivo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasActivo], false),
                new visualizacion((Visualizacion.IdCampos.indiTotalBaseImponible), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiTotalBaseImponible], false),
                new visualizacion((Visualizacion.IdCampos.indiTiempoAct), Visualizacion.IdPaneles.camposDatosClienteOportunidad, camposEtiqueta[CamposDatosClienteOportunidad.indiTiempoAct], false),
                new visualizacion(Visualizacion.IdCampos.cliCodigoContacto, Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                    camposEtiqueta[CamposDatosClienteOportunidad.codcontacto], false)
            };

                // Layout for Pedidos: the same 29 fields as the list above, in a different order
                // and with different flags. Contact code, status and alert text come first and
                // pass true. Every other field passes false, NIF and address included. Both lists
                // carry the same field set, so a field added to one has to be added to the other,
                // or the two types will store different fields.
                List<visualizacion> lista2 = new List<visualizacion>{
                new visualizacion(Visualizacion.IdCampos.cliCodigoContacto, Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                    camposEtiqueta[CamposDatosClienteOportunidad.codcontacto], true),
                new visualizacion((Visualizacion.IdCampos.cliEstado), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.estado], true),
                new visualizacion((Visualizacion.IdCampos.cliTextoAlerta), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.textoAlerta], true),

                new visualizacion((Visualizacion.IdCampos.cliNif), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.nif], false),
                new visualizacion((Visualizacion.IdCampos.cliTipo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.tipo], false),
                new visualizacion((Visualizacion.IdCampos.cliFechaAlta), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.fechaalta], false),
                new visualizacion((Visualizacion.IdCampos.cliPoblacion), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.poblacion], false),
                new visualizacion((Visualizacion.IdCampos.cliProvincia), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.provincia], false),
                new visualizacion((Visualizacion.IdCampos.cliCodPostal), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.codigopostal], false),
                new visualizacion((Visualizacion.IdCampos.cliPais), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.pais], false),
                new visualizacion((Visualizacion.IdCampos.cliDomicilio), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.direccion], false),
                new visualizacion((Visualizacion.IdCampos.cliNombreComercial), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.nombrecomercial], false),
                new visualizacion((Visualizacion.IdCampos.cliCodigo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.numero], false),
                new visualizacion((Visualizacion.IdCampos.cliFechaNacimiento), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.fechanacimiento], false),
                new visualizacion((Visualizacion.IdCampos.cliFechaBaja), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.fechabaja], false),
                new visualizacion((Visualizacion.IdCampos.indiActuRealizadas), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiActuRealizadas], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasSinActu), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasSinActu], false),
                new visualizacion((Visualizacion.IdCampos.indiDormidoHistorial), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDormidoHistorial], false),
                new visualizacion((Visualizacion.IdCampos.indiTotalFacturacion), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiTotalFacturacion], false),
                new visualizacion((Visualizacion.IdCampos.indiTotalCobrado), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiTotalCobrado], false),
                new visualizacion((Visualizacion.IdCampos.indiSaldoPendiente), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiSaldoPendiente], false),
                new visualizacion((Visualizacion.IdCampos.indiSaldoVencidoNoCobrado), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiSaldoVencidoNoCobrado], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasDeMorosidad), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasDeMorosidad], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasDesdeUltimoCobro), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasDesdeUltimoCobro], false),
                new visualizacion((Visualizacion.IdCampos.indiFechaProximoCobro), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiFechaProximoCobro], false),
                new visualizacion((Visualizacion.IdCampos.indiDormidoEconomico), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDormidoEconomico], false),
                new visualizacion((Visualizacion.IdCampos.indiDiasActivo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDiasActivo], false),
                new visualizacion((Visualizacion.IdCampos.indiTotalBaseImponible), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                            camposEtiqueta[VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiTotalBaseImponible], false),

                new visualizacion((Visualizacion.IdCampos.indiTiempoAct), Visualizacion.IdPaneles.camposDatosClienteOportunidad, camposEtiqueta[CamposDatosClienteOportunidad.indiTiempoAct], false),
            };

                // Both lists are built on every call, and only the choice of which one to store
                // depends on the type. Any value other than Pedidos falls through to the first
                // list, including values with no layout of their own.
                if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Pedidos) lista = lista2;
                // The type is stored as the decimal text of its enum's integer value. The same
                // string tags the fixed and profile rows and is passed to the final read.
                string sTipoOportunidad = ((int)tipoOportunidad).ToString();
                // Running position shared by the fixed fields, the profile fields and the CRM
                // indicators. It is never reset, so each stage starts where the previous one
                // stopped, and reordering the stages changes every later position.
                int contador = 0;

                // Entries are written in list order, so list order becomes position order. With
                // the Pedidos list, contact code is stored at position 0, status at 1 and alert
                // text at 2. With the other list, NIF is at 0 and the contact code at 28.
                foreach (visualizacion v in lista)
                {
                    ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, v.idCampo, v.idPanel, v.visible, contador, v.descripcion, ServicioClientes.tipoCliente.Todos, sTipoOportunidad);
                    // After the 29 fixed entries the counter stands at 29, the first position
                    // available to profile fields.
                    contador++;
                }

                // Campos de la tabla cliente
                int k = 0;
                // Profile entries are matched to field ids by index only: listaPerfil[k] pairs
                // with the k-th id in relacionCamposPerfil. Both sequences must therefore keep the
                // same order, and a profile list shorter than relacionCamposPerfil makes the
                // indexer throw partway through, after the fixed rows have already been stored.
                List<campoPerfil> listaPerfil = ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, false);

                // Iteration follows relacionCamposPerfil rather than the profile list, so profile
                // entries beyond its length are never looked at.
                foreach (Visualizacion.IdCampos idc in Visualizacion.relacionCamposPerfil)
                {
                    // Only profile fields whose visualizar value is above zero get a row. A value
                    // of zero or below skips the field without taking a position.
                    if (listaPerfil[k].visualizar > 0)
                    {
                        // Profile fields are always stored with a false flag, on the same panel
                        // and type as the fixed rows. They are labelled with the profile's
                        // etiqueta rather than a camposEtiqueta lookup.
                        ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idc, Visualizacion.IdPaneles.camposDatosClienteOportunidad, false, contador, listaPerfil[k].etiqueta, ServicioClientes.tipoCliente.Todos, sTipoOportunidad);
                        // Example: with three mapped ids whose visualizar values are 1, 0 and 2,
                        // the first and third are stored at positions 29 and 30, and the counter
                        // ends at 31.
                        contador++;
                    }
                    // k advances for every mapped id, stored or skipped, to stay aligned with
                    // relacionCamposPerfil. contador advances only after an insert, so the stored
                    // positions have no gaps.
                    k++;
                }

                // Parámetros CRM
                if (ObtenerConfiguracion.WelleToCRM)
                {

                    // Nine CRM usage, tariff and renewal indicators, all passing false, for the
                    // same panel. Their labels come from camposEtiquetaCRM rather than
                    // camposEtiqueta. The field ids for the last two use a lowercase indi prefix,
                    // while their label keys use indiImporte.
                    List<visualizacion> logitudTiempoAccSotv = new List<visualizacion>{
                    new visualizacion((Visualizacion.IdCampos.indiDatosUso), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                               camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUso], false),
                    new visualizacion((Visualizacion.IdCampos.indiDatosUsoAcceso), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUsoAcceso], false),
                    new visualizacion((Visualizacion.IdCampos.indiDatosUsoCorreo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUsoCorreo], false),
                    new visualizacion((Visualizacion.IdCampos.indiDatosUsoArchivo), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUsoArchivo], false),
                    new visualizacion((Visualizacion.IdCampos.indiDatosUsoFichas), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUsoFichas], false),
                    new visualizacion((Visualizacion.IdCampos.indiDatosUsoHistorial), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUsoHistorial], false),
                    new visualizacion((Visualizacion.IdCampos.indiDatosUsoEconomico), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiDatosUsoEconomico], false),
                    new visualizacion((Visualizacion.IdCampos.indiimporteTarifa), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiImporteTarifa], false),
                    new visualizacion((Visualizacion.IdCampos.indiimporteRenovacionUlt), Visualizacion.IdPaneles.camposDatosClienteOportunidad,
                                                       camposEtiquetaCRM[Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.indiImporteRenovacionUltimo], false)
                };

                    // These rows are tagged with the fixed strings "0" and "1" rather than with
                    // sTipoOportunidad. They are therefore written for both of those types on
                    // every call, whichever type was requested.
                    List<string> lsTipoOportunidad = new List<string>();
                    lsTipoOportunidad.Add("0");
                    lsTipoOportunidad.Add("1");

                    // The whole indicator set is repeated once per type string, giving 18 inserts.
                    // The counter keeps running between the two passes. With no profile fields,
                    // the "0" rows take positions 29 to 37 and the "1" rows take 38 to 46. Each
                    // enabled profile field shifts both ranges up by one.
                    foreach (string s in lsTipoOportunidad)
                    {
                        // The inner order follows the list above, so within each pass usage data
                        // comes first and the last-renewal amount comes last.
                        foreach (visualizacion v in logitudTiempoAccSotv)
                        {
                            ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, v.idCampo, v.idPanel, v.visible, contador, v.descripcion, ServicioClientes.tipoCliente.Todos, s);
                            // The increment is inside both loops, so no two CRM rows share a
                            // position, even across the two type strings.
                            contador++;
                        }
                    }
                }
                // The result is read back through buscarVisualizacion for this panel and
                // sTipoOportunidad, not returned from the lists built above. It therefore reflects
                // what was stored rather than the in-memory entries.
                return ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, Visualizacion.IdPaneles.camposDatosClienteOportunidad, sTipoOportunidad, null);
            }
        }
    }
}
