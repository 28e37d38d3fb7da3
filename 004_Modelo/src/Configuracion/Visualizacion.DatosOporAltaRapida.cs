/*
 * Holds the fixed tables that describe client and opportunity fields, and the logic that decides
 * which fields the quick-entry form offers. The tables pair enum ids with on-screen labels and
 * with data column names, split into general fields, indicators, usage indicators and a contact
 * field, all keyed by one enum. The quick-entry methods read the company's stored visualization
 * rows for the camposAltaRapida panel, keep the visible fields that DatosGenerales knows, then
 * trim them by entity type through OpcionesVisualizacion. Profile fields are matched to rows by
 * position, and ObtenerListaNombreCampos merges general and profile labels into one id-to-name
 * map.
 */
using System.Collections.Generic;
using System.Linq;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Modelo.Configuracion
{
	public static partial class Visualizacion
	{
		#region SubClases

		public partial class VisualizacionDatosClienteOportunidad
		{
			/// <summary>
			/// estos son los indicadores
			/// </summary>
			public static List<IdCampos> relacionIndicadores=new List<IdCampos>()
			                                                     {
				                                                     IdCampos.indiActuRealizadas,
				                                                     IdCampos.indiDiasSinActu,
				                                                     IdCampos.indiDormidoHistorial,

				                                                     IdCampos.indiTotalFacturacion,
				                                                     IdCampos.indiTotalCobrado,
				                                                     IdCampos.indiSaldoPendiente,
				                                                     IdCampos.indiSaldoVencidoNoCobrado,
				                                                     IdCampos.indiDiasDeMorosidad,
				                                                     IdCampos.indiDiasDesdeUltimoCobro,
				                                                     IdCampos.indiFechaProximoCobro,
				                                                     IdCampos.indiDormidoEconomico,
				                                                     IdCampos.indiDiasActivo,
				                                                     IdCampos.indiTotalBaseImponible,
				                                                     IdCampos.indiTiempoAct,
			                                                     };

			/// <summary>
			/// On-screen label for each general and indicator field, keyed by the field id. The
			/// same keys map to data columns in camposCliente, camposClienteResumen and
			/// camposClienteExt, so a field added here also needs an entry in one of those to be
			/// shown with data.
			/// </summary>
			public static Dictionary<CamposDatosClienteOportunidad, string> camposEtiqueta=new Dictionary
				                                                                              <CamposDatosClienteOportunidad,
					                                                                              string>()
				                                                                              {
					                                                                              {
						                                                                              // A collection initializer calls Add for every
						                                                                              // entry, so a repeated key throws ArgumentException
						                                                                              // while the static fields are being initialized.
						                                                                              // That error surfaces as TypeInitializationException
						                                                                              // the first time the class is used.
						                                                                              CamposDatosClienteOportunidad
							                                                                              .nif, "NIF/CIF"
					                                                                              },
					                                                                              {
						                                                                              // The label here and the column under the same key
						                                                                              // in camposCliente describe one field. For example,
						                                                                              // tipo is shown as "Tipo" and reads the column
						                                                                              // "tipofichero".
						                                                                              CamposDatosClienteOportunidad
							                                                                              .tipo, "Tipo"
					                                                                              },
					                                                                              {
						                                                                              // Dictionary enumeration order is not guaranteed. A
						                                                                              // screen that must list these fields in a fixed
						                                                                              // order has to sort them itself rather than rely on
						                                                                              // the order written here.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .estado, "Estado"
					                                                                              },
					                                                                              {
						                                                                              // The label and the column are independent. Changing
						                                                                              // "Nombre Comercial" alters only what is shown,
						                                                                              // while the column stays "snombreclicomercial".
						                                                                              CamposDatosClienteOportunidad
						                                                                              .nombrecomercial,
						                                                                              "Nombre Comercial"
					                                                                              },
					                                                                              {
						                                                                              // numero carries 200000, the lowest id in the
						                                                                              // general group. Its column in camposCliente is
						                                                                              // "codigo", not a name taken from the field.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .numero, "Número"
					                                                                              },
					                                                                              {
						                                                                              // fechanacimiento and edad are separate keys, each
						                                                                              // with its own column in camposCliente:
						                                                                              // "fechanacimiento" and "edad".
						                                                                              CamposDatosClienteOportunidad
						                                                                              .fechanacimiento,
						                                                                              "Fecha de Nacimiento"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .edad, "Edad"
					                                                                              },
					                                                                              {
						                                                                              // The column for nacionalidad is spelled the same as
						                                                                              // this label, "Nacionalidad", with a capital letter
						                                                                              // unlike most other columns. Editing the label
						                                                                              // leaves the column name as it is.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .nacionalidad,
						                                                                              "Nacionalidad"
					                                                                              },
					                                                                              {
						                                                                              // The alta and baja dates have separate labels. The
						                                                                              // baja column is written "fechaBaja", with a capital
						                                                                              // B.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .fechaalta,
						                                                                              "Fecha Alta Cliente"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .fechabaja,
						                                                                              "Fecha Baja Cliente"
					                                                                              },
					                                                                              {
						                                                                              // The address keys from poblacion to direccion use
						                                                                              // ids 200009 to 200012, plus 200020 for pais. They
						                                                                              // are therefore not one contiguous block of ids.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .poblacion,
						                                                                              "Población"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .provincia,
						                                                                              "Provincia"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .pais,
						                                                                              "País"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .codigopostal,
						                                                                              "Código Postal"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .direccion,
						                                                                              "Dirección"
					                                                                              },

					                                                                              {
						                                                                              // textoAlerta uses id 200034, well apart from the
						                                                                              // other general fields, and its column is
						                                                                              // "textoalerta".
						                                                                              CamposDatosClienteOportunidad
							                                                                              .textoAlerta,
						                                                                                "Alerta"
					                                                                              },



					                                                                              {
						                                                                              // The indicator entries start here. Every key from
						                                                                              // this one to indiTiempoAct also has a column in
						                                                                              // camposClienteResumen and a member of the same name
						                                                                              // in relacionIndicadores.
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiActuRealizadas, 
						                                                                              "Actuaciones realizadas"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiDiasSinActu, 
						                                                                              "Días sin actuaciones"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiDormidoHistorial, 
						                                                                              "Dormido historial"
					                                                                              },

					                                                                              {
						                                                                              // indiTotalFacturacion and indiTotalBaseImponible
						                                                                              // differ in label only by the "(b.i)" suffix. They
						                                                                              // read different columns: "totalFacturacion" and
						                                                                              // "totalBaseImponible".
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiTotalFacturacion, 
						                                                                              "Total facturado"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiTotalCobrado, 
						                                                                              "Total cobrado"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiSaldoPendiente,
						                                                                              "Saldo pendiente"
					                                                                              },
					                                                                              {
						                                                                              // The label is shorter than the key:
						                                                                              // indiSaldoVencidoNoCobrado is shown as "Saldo
						                                                                              // vencido" but reads the column
						                                                                              // "saldoVencidoNoCobrado".
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiSaldoVencidoNoCobrado,
						                                                                              "Saldo vencido"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiDiasDeMorosidad,
						                                                                              "Días morosidad"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiDiasDesdeUltimoCobro,
						                                                                              "Días último cobro"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiFechaProximoCobro,
						                                                                              "Fecha próximo cobro"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiDormidoEconomico,
						                                                                              "Dormido económico"
					                                                                              },
					                                                                              {
						                                                                              // The key name and the label differ: indiDiasActivo
						                                                                              // is shown as "Antigüedad" and reads the column
						                                                                              // "diasActivo".
						                                                                              CamposDatosClienteOportunidad
							                                                                              .indiDiasActivo,
						                                                                              "Antigüedad"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .indiTotalBaseImponible,
						                                                                              "Total facturado (b.i)"
					                                                                              },
					                                                                              {
						                                                                              // indiTiempoAct is the last indicator with a column
						                                                                              // in camposClienteResumen. Its id, 299019, lies
						                                                                              // between those of earlier indicators rather than
						                                                                              // after them.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .indiTiempoAct,
						                                                                              "Tiempo act. realizadas"
					                                                                              },
					                                                                              {
						                                                                              // The id of codcontacto, 600032, lies outside the
						                                                                              // 2000xx and 2990xx ranges used by every other key
						                                                                              // in this dictionary.
						                                                                              CamposDatosClienteOportunidad
							                                                                              .codcontacto,
						                                                                              "Contacto"
					                                                                              },
				                                                                              };

			/// <summary>
			/// Labels for the usage and tariff indicators, kept apart from camposEtiqueta. Their
			/// data columns are listed in camposClienteCRM.
			/// </summary>
			public static Dictionary<CamposDatosClienteOportunidad, string> camposEtiquetaCRM=new Dictionary
				                                                                                  <CamposDatosClienteOportunidad,
					                                                                                  string>()
				                                                                                  {
					                                                                                  {
						                                                                                  // The CRM labels follow one pattern, "Datos uso"
						                                                                                  // plus an area, but the columns in camposClienteCRM
						                                                                                  // do not always repeat that area. indiDatosUso
						                                                                                  // itself is labelled "Global" and reads
						                                                                                  // "datosusoResumen".
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUso,
						                                                                                  "Datos uso Global"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoAcceso,
						                                                                                  "Datos uso Acceso"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoCorreo,
						                                                                                  "Datos uso Correo"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoArchivo,
						                                                                                  "Datos uso Archivo"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoFichas,
						                                                                                  "Datos uso Fichas"
					                                                                                  },
					                                                                                  {
						                                                                                  // indiDatosUsoHistorial is labelled "Historial", but
						                                                                                  // its column is "datosusoTareas".
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoHistorial,
						                                                                                  "Datos uso Historial"
					                                                                                  },
					                                                                                  {
						                                                                                  // indiDatosUsoEconomico is labelled "Económico" and
						                                                                                  // reads the column "datosusoDinero".
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoEconomico,
						                                                                                  "Datos uso Económico"
					                                                                                  },
					                                                                                  {
						                                                                                  // The two amount entries close the CRM label set.
						                                                                                  // Their columns are "importeTarifa" and
						                                                                                  // "importeRenovacionUlt".
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiImporteTarifa,
						                                                                                  "Importe Tarifa"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiImporteRenovacionUltimo,
						                                                                                  "Importe Renovación Último"
					                                                                                  },
				                                                                                  };




			/// <summary>
			/// Data column for each general client field. Keys match camposEtiqueta; the value is a
			/// column name, not a label.
			/// </summary>
			public static Dictionary<CamposDatosClienteOportunidad, string> camposCliente=new Dictionary
				                                                                              <CamposDatosClienteOportunidad,
					                                                                              string>()
				                                                                              {
					                                                                              {
						                                                                              // Column names are plain strings, so a misspelled
						                                                                              // name compiles without error.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .nif, "snifcli"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .tipo, "tipofichero"
					                                                                              },
					                                                                              {
						                                                                              // estado reads "estadoCli", whose camel-case
						                                                                              // spelling differs from most of the all-lowercase
						                                                                              // columns here.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .estado, "estadoCli"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .nombrecomercial,
						                                                                              "snombreclicomercial"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .numero, "codigo"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .fechanacimiento,
						                                                                              "fechanacimiento"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .edad, "edad"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .nacionalidad,
						                                                                              "Nacionalidad"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .fechaalta,
						                                                                              "fechaalta"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .fechabaja,
						                                                                              "fechaBaja"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .poblacion,
						                                                                              "spoblacioncli"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .provincia,
						                                                                              "sprovinciacli"
					                                                                              },
					                                                                              {
						                                                                              // pais maps to "sNombrePais", which breaks the
						                                                                              // lowercase "s"-prefixed pattern of the address
						                                                                              // columns around it.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .pais,
						                                                                              "sNombrePais"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .codigopostal,
						                                                                              "scodpostalcli"
					                                                                              },
					                                                                              {
						                                                                              CamposDatosClienteOportunidad
						                                                                              .direccion,
						                                                                              "sdomiciliocli"
					                                                                              },

					                                                                              {
						                                                                              // textoalerta closes this table. Of the keys in
						                                                                              // camposEtiqueta, only the indicators and
						                                                                              // codcontacto have no entry here.
						                                                                              CamposDatosClienteOportunidad
						                                                                              .textoAlerta,
						                                                                              "textoalerta"
					                                                                              },


				                                                                              };

			/// <summary>
			/// Data columns for the indicator fields in relacionIndicadores, one entry per
			/// indicator, so the three collections share the same set of keys.
			/// </summary>
			public static Dictionary<CamposDatosClienteOportunidad, string> camposClienteResumen=new Dictionary
				                                                                                     <CamposDatosClienteOportunidad,
					                                                                                     string>()
				                                                                                     {
					                                                                                     {
						                                                                                     // Entries follow the same order as
						                                                                                     // relacionIndicadores, from indiActuRealizadas to
						                                                                                     // indiTiempoAct, so a missing or extra key stands
						                                                                                     // out when the two are compared.
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiActuRealizadas,
						                                                                                     "numActuaciones"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiDiasSinActu,
						                                                                                     "diasSinAct"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiDormidoHistorial,
						                                                                                     "dormidoHistorial"
					                                                                                     },

					                                                                                     {
						                                                                                     // indiTotalFacturacion keeps its place after the
						                                                                                     // activity indicators here, even though its id,
						                                                                                     // 299030, is higher than those of the entries that
						                                                                                     // follow.
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiTotalFacturacion,
						                                                                                     "totalFacturacion"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiTotalCobrado,
						                                                                                     "totalCobrado"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiSaldoPendiente,
						                                                                                     "saldoPendiente"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiSaldoVencidoNoCobrado,
						                                                                                     "saldoVencidoNoCobrado"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiDiasDeMorosidad,
						                                                                                     "diasMorosidad"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiDiasDesdeUltimoCobro,
						                                                                                     "diasUltimoCobro"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiFechaProximoCobro,
						                                                                                     "fechaProximoCobro"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiDormidoEconomico,
						                                                                                     "dormidoEconomico"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
							                                                                                     .indiDiasActivo,
						                                                                                     "diasActivo"
					                                                                                     },
					                                                                                     {
						                                                                                     CamposDatosClienteOportunidad
						                                                                                     .indiTotalBaseImponible,
						                                                                                     "totalBaseImponible"
					                                                                                     },
					                                                                                     {
						                                                                                     // tiempoAct is the final indicator column. Adding an
						                                                                                     // indicator means adding a key here, a label in
						                                                                                     // camposEtiqueta and a member in
						                                                                                     // relacionIndicadores.
						                                                                                     CamposDatosClienteOportunidad
						                                                                                     .indiTiempoAct,
						                                                                                     "tiempoAct"
					                                                                                     },

				                                                                                     };


			/// <summary>
			/// Data columns for the keys of camposEtiquetaCRM, one entry per key.
			/// </summary>
			public static Dictionary<CamposDatosClienteOportunidad, string> camposClienteCRM=new Dictionary
				                                                                                  <CamposDatosClienteOportunidad,
					                                                                                  string>()
				                                                                                  {
					                                                                                  {
						                                                                                  // Most columns here start with "datosuso" and then
						                                                                                  // name an area that may be spelled differently from
						                                                                                  // the key. For example, Correo becomes
						                                                                                  // "datosusoCorreos" and Archivo becomes
						                                                                                  // "datosusoArchivos".
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUso,
						                                                                                  "datosusoResumen"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoAcceso,
						                                                                                  "datosusoAcceso"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoCorreo,
						                                                                                  "datosusoCorreos"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoArchivo,
						                                                                                  "datosusoArchivos"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoFichas,
						                                                                                  "datosusoFichas"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoHistorial,
						                                                                                  "datosusoTareas"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiDatosUsoEconomico,
						                                                                                  "datosusoDinero"
					                                                                                  },
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiImporteTarifa,
						                                                                                  "importeTarifa"
					                                                                                  },
					                                                                                  {
						                                                                                  // "importeRenovacionUlt" shortens the key name. The
						                                                                                  // column text must match the data exactly, not the
						                                                                                  // enum member name.
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .indiImporteRenovacionUltimo,
						                                                                                  "importeRenovacionUlt"
					                                                                                  },
				                                                                                  };

			/// <summary>
			/// Holds only the contact field, the one key in camposEtiqueta that has no column in
			/// camposCliente or camposClienteResumen.
			/// </summary>
			public static Dictionary<CamposDatosClienteOportunidad, string> camposClienteExt=new Dictionary
				                                                                                  <CamposDatosClienteOportunidad,
					                                                                                  string>()
				                                                                                  {
					                                                                                  {
						                                                                                  CamposDatosClienteOportunidad
						                                                                                  .codcontacto,
						                                                                                  "codcontacto"
					                                                                                  },
				                                                                                  };

			/// <summary>
			/// Each member has an explicit number, and the numbers do not follow declaration order.
			/// Lookups go by the number, so moving a member does not change its id, but editing a
			/// number does.
			/// </summary>
			public  enum CamposDatosClienteOportunidad
			{
				/// <summary>
				/// nif is 200002. The general ids are scattered between 200000 and 200022, so a new
				/// general field must take a value not already used in this enum rather than the
				/// next number in line.
				/// </summary>
				nif=200002,
				tipo=200018,
				estado=200015,
				nombrecomercial=200019,

				/// <summary>
				/// numero, at 200000, is the lowest of the general ids even though it is declared
				/// fifth.
				/// </summary>
				numero=200000,
				fechanacimiento=200021,
				edad=200022,
				nacionalidad=200013,
				fechaalta=200016,
				fechabaja=200017,
				poblacion=200010,
				provincia=200012,
				pais=200020,
				codigopostal=200011,
				direccion=200009,
				
				/// <summary>
				/// textoAlerta jumps to 200034, leaving a gap after 200022 within the general
				/// group.
				/// </summary>
				textoAlerta=200034,

				/// <summary>
				/// Profile slot N has the id 500000 + N. For example, campoPerfil12 is 500012.
				/// </summary>
				campoPerfil1=500001,
				campoPerfil2=500002,
				campoPerfil3=500003,
				campoPerfil4=500004,
				campoPerfil5=500005,
				campoPerfil6=500006,
				campoPerfil7=500007,
				campoPerfil8=500008,
				campoPerfil9=500009,
				campoPerfil10=500010,
				campoPerfil11=500011,
				campoPerfil12=500012,
				campoPerfil13=500013,
				campoPerfil14=500014,
				campoPerfil15=500015,
				campoPerfil16=500016,
				campoPerfil17=500017,
				campoPerfil18=500018,
				campoPerfil19=500019,
				campoPerfil20=500020,
				campoPerfil21=500021,
				campoPerfil22=500022,
				campoPerfil23=500023,
				campoPerfil24=500024,
				campoPerfil25=500025,
				campoPerfil26=500026,
				campoPerfil27=500027,
				campoPerfil28=500028,
				campoPerfil29=500029,
				campoPerfil30=500030,
				campoPerfil31=500031,
				campoPerfil32=500032,
				campoPerfil33=500033,
				campoPerfil34=500034,
				campoPerfil35=500035,
				campoPerfil36=500036,
				campoPerfil37=500037,
				campoPerfil38=500038,
				campoPerfil39=500039,
				campoPerfil40=500040,

				campoPerfil41=500041,
				campoPerfil42=500042,
				campoPerfil43=500043,
				campoPerfil44=500044,
				/// <summary>
				/// campoPerfil45 is the last slot. A value such as 500046 still casts to this enum
				/// without error, but it matches no named member.
				/// </summary>
				campoPerfil45=500045,

				/// <summary>
				/// The activity indicators use 299000, 299002 and 299003. No member of this enum
				/// takes 299001.
				/// </summary>
				indiActuRealizadas = 299000,
				indiDiasSinActu = 299002,
				indiDormidoHistorial = 299003,

				/// <summary>
				/// This value sits outside the run 299005–299011 used by the members that follow
				/// it.
				/// </summary>
				indiTotalFacturacion = 299030,
				indiTotalCobrado = 299005,
				indiSaldoPendiente = 299006,
				indiSaldoVencidoNoCobrado = 299007,
				indiDiasDeMorosidad = 299008,
				indiDiasDesdeUltimoCobro = 299009,
				indiFechaProximoCobro = 299010,
				indiDormidoEconomico = 299011,
				/// <summary>
				/// indiDiasActivo (299024), indiTotalBaseImponible (299033) and indiTiempoAct
				/// (299019) do not follow declaration order either, so an id cannot be inferred
				/// from its position.
				/// </summary>
				indiDiasActivo = 299024,
				indiTotalBaseImponible=299033,
				indiTiempoAct = 299019,
				
				/// <summary>
				/// The 6000xx value sets codcontacto apart from the indicator ranges declared
				/// around it.
				/// </summary>
				codcontacto = 600032,

				/// <summary>
				/// The usage indicators take 299100–299106. The two amounts that follow go back to
				/// the 2990xx range.
				/// </summary>
				indiDatosUso = 299100,
				indiDatosUsoAcceso = 299101,
				indiDatosUsoCorreo = 299102,
				indiDatosUsoArchivo = 299103,
				indiDatosUsoFichas = 299104,
				indiDatosUsoHistorial = 299105,
				indiDatosUsoEconomico = 299106,
				/// <summary>
				/// indiImporteTarifa and indiImporteRenovacionUltimo take 299034 and 299035, just
				/// above the 299033 of indiTotalBaseImponible.
				/// </summary>
				indiImporteTarifa = 299034,
				indiImporteRenovacionUltimo = 299035,
				/// <summary>
				/// These four uppercase members use 209001 to 209004. None of them has a label or a
				/// column entry in the dictionaries above.
				/// </summary>
				EXPEDIENTE = 209001,
				AVISO_EXPEDIENTE = 209002,
				COMENTARIO = 209003,
				CONTACTO = 209004
			}
		}


		public partial class VisualizacionCamposAltaRapida
		{
			#region Métodos

			/// <summary>
			/// Builds the visible quick-entry fields for one company and then filters them by
			/// entity type. Only fields that are both marked visible and known in DatosGenerales
			/// are returned.
			/// </summary>
			public static Dictionary<CamposAltaRapida, CampoFicha> CargarConfiguracion(string instancia, int numEmpresa, Operador operador, config configuracion,TipoEntidadAltaRapida tipoEntidad)
			{
				// A new dictionary is built on every call, so the in-place removal done for
				// Cliente in OpcionesVisualizacion only touches this call's result.
				Dictionary<CamposAltaRapida, CampoFicha> datosVisualizacion = new Dictionary<CamposAltaRapida, CampoFicha>();

				// Rows are fetched for the quick-entry panel across all client types. Every entity
				// type therefore starts from the same stored set before OpcionesVisualizacion
				// trims it.
				List<visualizacion> datos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, Visualizacion
					                                                                                             .IdPaneles
					                                                                                             .
					                                                                                             camposAltaRapida
				                                                                     , ServicioClientes
					                                                                     .tipoCliente.Todos);

				// The stored rows are synced before they are read, so the loop below runs on the
				// synced list and not on the raw result of the search.
				datos = SincronizarVisualizacion(instancia, numEmpresa, Visualizacion.IdPaneles.camposAltaRapida,
				                                 datos, ServicioClientes.tipoCliente.Todos);

				// Example: rows for field A (visible, order 3), field B (hidden) and an id unknown
				// to DatosGenerales give one entry, A with orden 3.
				foreach (visualizacion vis in datos)
				{
					// The stored id is cast directly to the enum. An id with no matching field is
					// dropped by the ContainsKey check below.
					CamposAltaRapida campo = (CamposAltaRapida)vis.idCampo;

					// Hidden rows and ids that DatosGenerales does not know are skipped rather
					// than added with defaults.
					if (!vis.visible || !DatosGenerales.ContainsKey(campo))
						continue;

					// The label, type and other field settings come from DatosGenerales. Only
					// visible and orden are taken from the stored row.
					CampoFicha infoCampo = DatosGenerales[campo];
					// Hidden rows were skipped above, so the value written here is always true.
					infoCampo.visible = vis.visible;
					// The dictionary does not keep entries in orden sequence, so a caller that
					// needs the configured order must sort on this value.
					infoCampo.orden = vis.orden;

					// Add throws if two rows share the same id, so the list is expected to hold at
					// most one row per field.
					datosVisualizacion.Add(campo,infoCampo);
				}

				// The entity-type filter runs last, after visibility and order have been applied.
				return OpcionesVisualizacion(datosVisualizacion,tipoEntidad);

			}

			/// <summary>
			/// Passes its arguments straight to CargarConfiguracion and returns that result
			/// unchanged, so both names give the same fields.
			/// </summary>
			public static Dictionary<CamposAltaRapida, CampoFicha> CargarConfiguracionCamposAltaRapida(string instancia, int numEmpresa
				, Operador operador, config configuracion,TipoEntidadAltaRapida tipoEntidad)
			{
				Dictionary<CamposAltaRapida, CampoFicha> datos = CargarConfiguracion(instancia, numEmpresa, operador, configuracion,tipoEntidad);
				return datos;
			}

			/// <summary>
			/// Pairs each id in relacionCamposPerfil with the profile field at the same position.
			/// The profile list must therefore hold at least as many entries, in the same order. A
			/// field is returned only when a visualization row exists for its id and that row is
			/// visible.
			/// </summary>
			public static List<campoPerfil> CargarConfiguracionPerfil(string instancia, int numEmpresa, List<visualizacion> campos)
			{
				// The company's full profile field list is read once per call. Its order must line
				// up with relacionCamposPerfil for the positional pairing below to be correct.
				List<campoPerfil> camposPerfil =
					ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, false);
				List<campoPerfil> camposPerfilVisibles = new List<campoPerfil>();

				// This is the index into camposPerfil. It counts the ids processed so far, not the
				// fields added to the result.
				int camposAdded = 0;

				// relacionCamposPerfil fixes both which ids are checked and the order of the
				// returned list.
				foreach (IdCampos idCampo in relacionCamposPerfil)
				{
					// This is a positional lookup. The counter moves on for every id, even when
					// the field is skipped, so the pairing never shifts.
					campoPerfil camposPerfilTmp = camposPerfil[camposAdded];

					// Takes the first row with this id. A null result means the field has no
					// stored row, and it is left out.
					visualizacion visualizacionTmp =
						campos.FirstOrDefault(v => v.idCampo == idCampo);

					// Both the row and the profile entry must be present. A null slot in
					// camposPerfil drops the field even when its row is visible.
					if (visualizacionTmp != null && camposPerfilTmp != null)
					{
						// A row that exists but is hidden uses up its position without adding
						// anything to the result.
						if (visualizacionTmp.visible)
							camposPerfilVisibles.Add(camposPerfilTmp);
					}

					camposAdded++;
				}

				// Example: with ids A, B and C, and rows A visible, B hidden and no row for C,
				// only the profile field at position 0 is returned.
				return camposPerfilVisibles;
			}

			/// <summary>
			/// Reads the stored quick-entry rows without syncing them first, then keeps only the
			/// visible profile fields.
			/// </summary>
			public static List<campoPerfil> CargarConfiguracionPerfil(string instancia, int numEmpresa, Operador operador, config configuracion,TipoEntidadAltaRapida tipoEntidad)
			{
				// Uses the same panel and client-type filter as CargarConfiguracion, so both
				// methods read the same stored rows.
				List<visualizacion> datos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, Visualizacion
						                                                                                             .IdPaneles
						                                                                                             .
					                                                                                             camposAltaRapida
				                                                                     , ServicioClientes
					                                                                     .tipoCliente.Todos);
				
				// The rows go to the list-based overload, which does the positional pairing and
				// the visibility check.
				List<campoPerfil> datosPerfil = CargarConfiguracionPerfil(instancia, numEmpresa, datos);
				return datosPerfil;

			}

			/// <summary>
			/// Opciones disponibles de visualización de los campos
			/// </summary>
			/// <param name="datos"></param>
			/// <param name="tipoEntidad"></param>
			/// <returns>Opciones de visualización de los campos</returns>
			private static Dictionary<CamposAltaRapida, CampoFicha> OpcionesVisualizacion(
				Dictionary<CamposAltaRapida, CampoFicha> datos, TipoEntidadAltaRapida tipoEntidad)
			{
				// Cliente removes the opportunity fields from the dictionary it was given,
				// changing it in place. Expediente returns a new, empty dictionary, so no field is
				// offered. Any other type returns the input unchanged.
				switch (tipoEntidad)
				{
						// For Cliente, every field in CamposOportunidad is taken out, leaving only
						// the fields not listed there.
						case TipoEntidadAltaRapida.Cliente:
							CamposOportunidad.ForEach(c =>
							                          	{
																// Remove returns false and changes nothing when the
																// key is absent, so a field already dropped earlier
																// causes no error.
																datos.Remove(c);
							                          	});
							break;

						// Expediente gets no quick-entry fields at all, whatever the stored rows
						// say.
						case TipoEntidadAltaRapida.Expediente:
							// This assignment only replaces the local reference. The caller's
							// dictionary is left as it was.
							datos=new Dictionary<CamposAltaRapida, CampoFicha>();
							break;
				}

				// Callers must use this return value, because for Expediente it is a different
				// object from the argument.
				return datos;
			}

			/// <summary>
			///  Obtiene los campos de perfil y los relacionados con los datos generales
			/// </summary>
			/// <param name="instancia"></param>
			/// <param name="numEmpresa"></param>
			/// <param name="tipoEntidad"></param>
			/// <returns></returns>
			public static Dictionary<IdCampos, string> ObtenerListaNombreCampos(string instancia, int numEmpresa, TipoEntidadAltaRapida tipoEntidad,bool incluirCamposPerfil=true)
			{
				//configura un filtro segun la tipoEntidad para mostrar la visualización
				string codEntidad = tipoEntidad==TipoEntidadAltaRapida.Oportunidad?"0":tipoEntidad==TipoEntidadAltaRapida.Tarea?"1":"";
				// Labels are reloaded only for Oportunidad ("0") and Tarea ("1"). Every other type
				// keeps the labels already loaded.
				if(!string.IsNullOrEmpty(codEntidad)) CargarEtiquetas(instancia,codEntidad);
				
				// Datos generales
				Dictionary<IdCampos, string> datosGenerales = new Dictionary<IdCampos, string>();

				// The keys are cast from CamposAltaRapida to IdCampos, so both enums must give the
				// same field the same number.
				foreach (CamposAltaRapida campo in OpcionesVisualizacion(DatosGenerales, tipoEntidad).Keys)
					datosGenerales.Add((IdCampos) campo, DatosGenerales[campo].etiqueta);

				// Campos de perfil
				Dictionary<IdCampos, string> camposPerfil = new Dictionary<IdCampos, string>();

				// Example: for Expediente the general part is empty. With incluirCamposPerfil
				// false the method returns an empty map, and with it true it returns only profile
				// names.
				if (incluirCamposPerfil)
				{
					// Profile names are read for the quick-entry panel across all client types.
					// They are skipped when incluirCamposPerfil is false, which leaves an empty
					// set for the union below.
					camposPerfil = ObtenerListaNombreCamposPerfil(instancia, numEmpresa, IdPaneles.camposAltaRapida, null,
					                                              ServicioClientes.tipoCliente.Todos);
				}

				// Datos generales y campos de perfil
				Dictionary<IdCampos, string> datos = datosGenerales.Union(camposPerfil).ToDictionary(d => d.Key, d => d.Value);

                
                
				// Union compares whole key-value pairs. An id found in both sets with the same
				// label appears once, but the same id with two different labels reaches
				// ToDictionary twice and throws ArgumentException.
				return datos;
			}

			#endregion
		}
		#endregion

	}
}
