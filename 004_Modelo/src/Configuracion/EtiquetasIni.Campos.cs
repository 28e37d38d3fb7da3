/*
 * Holds the program's configurable label texts as shared static properties and loads the
 * etiquetas.ini file that supplies them. leerFichero reads the whole file into contenidoFichero, a
 * map from each lowercased section header line to that section's raw lines. parsearFichero
 * triggers that read on demand, then fills a caller's list of values by matching line prefixes
 * inside one section. vaciarFicheroMemoria drops the map, so a later parse reads the file again.
 * The static constructor runs cargarTodo before any member is first used, and every label property
 * is public and settable, so all code in the process shares one set of values.
 */
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Modelo.Configuracion
{
	public static partial class EtiquetasIni
	{
		#region Campos públicos y privados
		/// <summary>
		/// These labels are string arrays, not single strings; until some code assigns them they
		/// hold null, and their length is whatever the assigning code chose, so readers should not
		/// assume a size.
		/// </summary>
		public static String[] Clipersofecha2 { get; set; }
		public static String[] Clipersofecha3 { get; set; }
		public static String[] Clipersofecha4 { get; set; }
		public static String[] Clipersofecha5 { get; set; }
		public static String[] Clipersofecha9 { get; set; }
		public static String[] Clipersofecha7 { get; set; }
		public static String[] Clipersofecha6 { get; set; }
		public static String[] Cliperso79 { get; set; }
		public static String[] Cliperso78 { get; set; }
		public static String[] Cliperso77 { get; set; }
		public static String[] Cliperso76 { get; set; }
		public static String[] Cliperso75 { get; set; }
		public static String[] Cliperso74 { get; set; }
		public static String[] Clipersofecha8 { get; set; }
		/// <summary>
		/// Like every property in this region, these auto-properties have public setters, so any
		/// code in the process can replace a label after loading and all later readers see the new
		/// value.
		/// </summary>
		public static String[] ClipersX_PERSO1 { get; set; }
		public static String[] ClipersX_PERSO2 { get; set; }
		public static String[] ClipersX_PERSO3 { get; set; }
		public static String[] ClipersX_PERSO4 { get; set; }
		public static String[] ClipersX_PERSO5 { get; set; }
		public static String[] ClipersX_PERSO6 { get; set; }
		public static String[] ClipersX_PERSO7 { get; set; }
		public static String[] ClipersX_PERSO8 { get; set; }
		public static String[] ClipersX_PERSO9 { get; set; }
		public static String[] ClipersX_PERSO10 { get; set; }
		public static String[] ClipersX_PERSO11 { get; set; }
		public static String[] ClipersX_PERSO12 { get; set; }
		public static String[] ClipersX_PERSO13 { get; set; }
		public static String[] ClipersX_PERSO14 { get; set; }
		public static String[] ClipersX_PERSO15 { get; set; }
		public static String[] ClipersX_PERSO16 { get; set; }
		public static String[] ClipersX_PERSO17 { get; set; }
		public static String[] ClipersX_PERSO18 { get; set; }
		public static String[] ClipersX_PERSO19 { get; set; }
		public static String[] ClipersX_PERSO20 { get; set; }
		public static String[] ClipersX_PERSOFECHA1 { get; set; }
		public static String[] ClipersX_PERSOFECHA2 { get; set; }
		public static String[] ClipersX_PERSOFECHA3 { get; set; }
		/// <summary>
		/// Single-string labels start as null until assigned; code that shows them should be ready
		/// for null if loading never set a value.
		/// </summary>
		public static String ExpTitulo { get; set; }
		public static String ExpTitulo2 { get; set; }
		public static String ExpEstado { get; set; }
		public static String ExpActual { get; set; }
		public static String ExpAmpliada { get; set; }
		public static String Expcampo21 { get; set; }
		public static String Expcampo22 { get; set; }
		public static String Expcampo23 { get; set; }
		public static String Expcampo24 { get; set; }
		public static String Expcampo25 { get; set; }
		public static String Expcampo26 { get; set; }
		public static String Expcampo27 { get; set; }
		public static String Expcampo28 { get; set; }
		public static String Expcampo29 { get; set; }
		public static String Expcampo30 { get; set; }
		public static String Expcampo31 { get; set; }
		public static String Expcampo32 { get; set; }
		public static String Expcampo33 { get; set; }
		public static String Expcampo34 { get; set; }
		public static String Expcampofecha13 { get; set; }
		public static String Expcampofecha14 { get; set; }
		public static String Expcampofecha15 { get; set; }
		public static String Expcampofecha16 { get; set; }
		public static String Expcampofecha17 { get; set; }
		public static String Expcampofecha18 { get; set; }
		public static String Expcampofecha19 { get; set; }
		public static String ExpNotas { get; set; }
		public static String ExpNotas1 { get; set; }
		public static String ExpNotas2 { get; set; }
		public static String ExpNotas3 { get; set; }
		public static String ExpNotas4 { get; set; }
		public static String ExpNotas5 { get; set; }
		public static String ExpPestaña1 { get; set; }
		public static String ExpPestaña2 { get; set; }
		public static String ExpPestaña3 { get; set; }
		public static String ExpPestaña4 { get; set; }
		public static String ExpPestaña5 { get; set; }
		public static String ExpPestaña6 { get; set; }
		public static String ExpPestaña7 { get; set; }
		public static String ExpIntervinientes { get; set; }
		public static String ExpCampo1 { get; set; }
		public static String ExpCampo2 { get; set; }
		public static String ExpCampo3 { get; set; }
		public static String ExpCampo4 { get; set; }
		public static String ExpCampo5 { get; set; }
		public static String ExpCampo6 { get; set; }
		public static String ExpCampo7 { get; set; }
		public static String ExpCampo8 { get; set; }
		public static String ExpCampo9 { get; set; }
		public static String ExpCampo10 { get; set; }
		public static String ExpCampo11 { get; set; }
		public static String ExpCampo12 { get; set; }
		public static String ExpCampo13 { get; set; }
		public static String ExpCampo14 { get; set; }
		public static String ExpCampo15 { get; set; }
		public static String ExpCampo16 { get; set; }
		public static String ExpCampo17 { get; set; }
		public static String ExpCampo18 { get; set; }
		public static String ExpCampo19 { get; set; }
		public static String ExpCampo20 { get; set; }
		public static String ExpCampoFecha1 { get; set; }
		public static String ExpCampoFecha2 { get; set; }
		public static String ExpCampoFecha3 { get; set; }
		public static String ExpCampoFecha4 { get; set; }
		public static String ExpCampoFecha5 { get; set; }
		public static String ExpCampoFecha6 { get; set; }
		public static String ExpCampoFecha7 { get; set; }
		public static String ExpCampoFecha8 { get; set; }
		public static String ExpPestañaEmp { get; set; }
		public static String ExpDir { get; set; }
		public static String ExpPob { get; set; }
		public static String ExpMun { get; set; }
		public static String ExpCp { get; set; }
		public static String ExpProv { get; set; }
		public static String ExpPais { get; set; }
		public static String Expfencargo { get; set; }
		public static String Expfvisado { get; set; }
		public static String Expflicencia { get; set; }
		public static String Expfcomienzo { get; set; }
		public static String Expffinal { get; set; }
		public static String Expfcierre { get; set; }
		public static String ExpcostefinArq { get; set; }
		public static String Label135 { get; set; }
		public static String Label146 { get; set; }
		public static String Label140 { get; set; }
		public static String ExpInf { get; set; }
		public static String Expcampotipo1 { get; set; }
		public static String Expcampotipo2 { get; set; }
		public static String Expcampotipo3 { get; set; }
		public static String Expcampotipo4 { get; set; }
		public static String Expcampotipo5 { get; set; }
		public static String Expcampotipo6 { get; set; }
		public static String Expcampotipo7 { get; set; }
		public static String Expcampofechatipo1 { get; set; }
		public static String Expcampofechatipo2 { get; set; }
		public static String Expcampofechatipo3 { get; set; }
		public static String ExpRefCli { get; set; }
		public static String ExpNumExp { get; set; }
		public static String ExpRefProp { get; set; }
		public static String ExpDescripcionExp { get; set; }
		public static String ExpCuantiaPral { get; set; }
		public static String ExpInter { get; set; }
		public static String ExpCostas { get; set; }
		public static String ExpCuantiaTotal { get; set; }
		/// <summary>
		/// These form-label arrays follow the same rule as the array labels above: null until
		/// assigned, with no size fixed here.
		/// </summary>
		public static String[] TituloFormPerX { get; set; }
		public static String[] Perso1FormPerX { get; set; }
		public static String[] Perso2FormPerX { get; set; }
		public static String[] Perso3FormPerX { get; set; }
		public static String[] Perso4FormPerX { get; set; }
		public static String[] Perso5FormPerX { get; set; }
		public static String[] Perso6FormPerX { get; set; }
		public static String[] Perso7FormPerX { get; set; }
		public static String[] Perso8FormPerX { get; set; }
		public static String[] Perso9FormPerX { get; set; }
		public static String[] Perso10FormPerX { get; set; }
		public static String[] Perso11FormPerX { get; set; }
		public static String[] Perso12FormPerX { get; set; }
		public static String[] Perso13FormPerX { get; set; }
		public static String[] Perso14FormPerX { get; set; }
		public static String[] Perso15FormPerX { get; set; }
		public static String[] Perso18FormPerX { get; set; }
		public static String[] Perso19FormPerX { get; set; }
		public static String[] Perso20FormPerX { get; set; }
		public static String[] Perso21FormPerX { get; set; }
		public static String[] NotasFormPerX { get; set; }
		public static String[] TituloFormExpPersoX { get; set; }
		public static String[] TituloFormCliPersoX { get; set; }
		public static String SegPanel1 { get; set; }
		public static String SegPanel2 { get; set; }
		public static String SegPanel3 { get; set; }
		public static String SegCampofecha1 { get; set; }
		public static String SegCampofecha2 { get; set; }
		public static String SegCampofecha3 { get; set; }
		public static String SegCampofecha4 { get; set; }
		public static String SegCampofecha5 { get; set; }
		public static String SegCampofecha6 { get; set; }
		public static String SegCampofecha7 { get; set; }
		public static String SegCampofecha8 { get; set; }
		public static String SegCampofecha9 { get; set; }
		public static String SegCampofecha10 { get; set; }
		public static String SegCampofecha11 { get; set; }
		public static String SegCampofecha12 { get; set; }
		public static String SegCampofecha13 { get; set; }
		public static String SegCampofecha14 { get; set; }
		public static String SegCampofecha15 { get; set; }
		public static String SegCampofecha16 { get; set; }
		public static String SegCampofecha17 { get; set; }
		public static String SegCampofecha18 { get; set; }
		public static String SegCampo1 { get; set; }
		public static String SegCampo2 { get; set; }
		public static String SegCampo3 { get; set; }
		public static String SegCampo4 { get; set; }
		public static String SegCampo5 { get; set; }
		public static String SegCampo6 { get; set; }
		public static String SegCampo7 { get; set; }
		public static String SegCampo8 { get; set; }
		public static String SegCampo9 { get; set; }
		public static String SegCampo10 { get; set; }
		public static String SegCampo11 { get; set; }
		public static String SegCampo12 { get; set; }
		public static String SegCampo13 { get; set; }
		public static String SegCampo14 { get; set; }
		public static String SegCampo15 { get; set; }
		public static String SegCampo16 { get; set; }
		public static String SegCampo17 { get; set; }
		public static String SegCampo18 { get; set; }
		public static String SegCampo19 { get; set; }
		public static String SegCampo20 { get; set; }
		public static String SegCampo21 { get; set; }
		public static String SegCampo22 { get; set; }
		public static String SegCampo23 { get; set; }
		public static String SegCampo24 { get; set; }
		public static String SegCampo25 { get; set; }
		public static String SegCampo26 { get; set; }
		public static String SegCampo27 { get; set; }
		public static String Segestado { get; set; }
		public static String Segestado2 { get; set; }
		public static String Segestado3 { get; set; }
		public static String Segestado4 { get; set; }
		public static String Segestado5 { get; set; }
		public static String Segestado6 { get; set; }
		public static String Segestado7 { get; set; }
		public static String Segestado8 { get; set; }
		public static String Segestado9 { get; set; }
		public static String Segestado10 { get; set; }
		public static String Segestado11 { get; set; }
		public static String Segestado12 { get; set; }
		public static String SegPlanIndividual { get; set; }
		/// <summary>
		/// The note labels for this group are arrays, unlike the single-string note labels of the
		/// other groups further down.
		/// </summary>
		public static String[] SegNotas { get; set; }
		public static String[] SegNotas1 { get; set; }
		public static String[] SegNotas2 { get; set; }
		public static String[] SegNotas3 { get; set; }
		public static String[] SegNotas4 { get; set; }
		public static String[] SegNotas5 { get; set; }
		public static String VenCampoFecha1 { get; set; }
		public static String VenCampoFecha2 { get; set; }
		public static String VenCampo1 { get; set; }
		public static String VenCampo2 { get; set; }
		public static String VenCampo3 { get; set; }
		public static String VenCampo4 { get; set; }
		public static String ObliCampo1 { get; set; }
		public static String ObliCampo2 { get; set; }
		public static String ObliCampo3 { get; set; }
		public static String ObliCampo4 { get; set; }
		public static String ObliCampo5 { get; set; }
		public static String ObliCampo6 { get; set; }
		public static String ObliTipo { get; set; }
		public static String ObliCodigo { get; set; }
		public static String oporCampoNum1 { get; set; }
		public static String oporCampoNum2 { get; set; }
		public static String oporCampoNum3 { get; set; }
		public static String oporCampoNum4 { get; set; }
		public static String oporCampoNum5 { get; set; }
		public static String oporCampo1 { get; set; }
		public static String oporCampo2 { get; set; }
		public static String oporCampo3 { get; set; }
		public static String oporCampo4 { get; set; }
		public static String oporCampo5 { get; set; }
		public static String oporCampo6 { get; set; }
		public static String oporCampo7 { get; set; }
		public static String oporCampo8 { get; set; }
		public static String oporCampo9 { get; set; }
		public static String oporCampo10 { get; set; }
		public static String oporCampo11 { get; set; }
		public static String oporCampo12 { get; set; }
		public static String oporCampo13 { get; set; }
		public static String oporCampo14 { get; set; }
		public static String oporCampo15 { get; set; }
		public static String oporCampo16 { get; set; }
		public static String oporCampo17 { get; set; }
		public static String oporCampo18 { get; set; }
		public static String oporCampo19 { get; set; }
		public static String oporCampo20 { get; set; }
		public static String oporCampo21 { get; set; }
		public static String oporNotas { get; set; }
		public static String oporNotas1 { get; set; }
		public static String oporNotas2 { get; set; }
		public static String oporNotas3 { get; set; }
		public static String oporNotas4 { get; set; }
		public static String oporNotas5 { get; set; }
		public static String tareasNotas { get; set; }
		public static String tareasNotas1 { get; set; }
		public static String tareasNotas2 { get; set; }
		public static String tareasNotas3 { get; set; }
		public static String tareasNotas4 { get; set; }
		public static String tareasNotas5 { get; set; }
		public static String tareasIntervinientes { get; set; }
		public static String TareaSg { get; set; }
		public static String recobrosNotas { get; set; }
		public static String recobrosNotas1 { get; set; }
		public static String recobrosNotas2 { get; set; }
		public static String recobrosNotas3 { get; set; }
		public static String recobrosNotas4 { get; set; }
		public static String recobrosNotas5 { get; set; }
		public static String pedidosNotas { get; set; }
		public static String pedidosNotas1 { get; set; }
		public static String pedidosNotas2 { get; set; }
		public static String pedidosNotas3 { get; set; }
		public static String pedidosNotas4 { get; set; }
		public static String pedidosNotas5 { get; set; }
		public static String oporCampoFecha1 { get; set; }
		public static String oporCampoFecha2 { get; set; }
		public static String oporCampoFecha3 { get; set; }
		public static String oporCampoFecha4 { get; set; }
		public static String oporCampoFecha5 { get; set; }
		public static String oporCampoFecha6 { get; set; }
		public static String oporCampoFecha7 { get; set; }
		public static String oporCampoFecha8 { get; set; }
		public static String Tipologia1 { get; set; }
		public static String Tipologia2 { get; set; }
		public static String Tipologia3 { get; set; }
		public static String campolibreproforma1 { get; set; }
		public static String campolibreproforma2 { get; set; }
		public static String campolibreproforma3 { get; set; }
		public static String campolibreproforma4 { get; set; }
		public static String campolibreproforma5 { get; set; }
		public static String CueCampo1 { get; set; }
		public static String CueCampo2 { get; set; }
		public static String CueCampo3 { get; set; }
		public static String CueCampo4 { get; set; }
		public static String CueCampo5 { get; set; }
		public static String CueCampoFecha1 { get; set; }
		public static String CueCampoFecha2 { get; set; }
		public static String CueCampoFecha3 { get; set; }
		public static String CuePrevi { get; set; }
		public static String CuePrevi1 { get; set; }
		public static String CuePrevi2 { get; set; }
		public static String CuePrevi3 { get; set; }
		public static String CliPersTitulo { get; set; }
		public static String CliPer1 { get; set; }
		public static String CliPer2 { get; set; }
		public static String CliPer3 { get; set; }
		public static String CliPer4 { get; set; }
		public static String CliPer5 { get; set; }
		public static String CliPer6 { get; set; }
		public static String CliPer7 { get; set; }
		public static String CliPer8 { get; set; }
		public static String CliPer9 { get; set; }
		public static String CliPer10 { get; set; }
		public static String CliPer11 { get; set; }
		public static String CliPer12 { get; set; }
		public static String CliPer13 { get; set; }
		public static String CliPer14 { get; set; }
		public static String CliPer15 { get; set; }
		public static String CliPer16 { get; set; }
		public static String CliPer17 { get; set; }
		public static String CliPer18 { get; set; }
		public static String CliPer19 { get; set; }
		public static String CliPer20 { get; set; }
		public static String CliPer21 { get; set; }
		public static String CliPer22 { get; set; }
		public static String CliPer23 { get; set; }
		public static String CliPer24 { get; set; }
		public static String CliPer25 { get; set; }
		public static String CliPerFecha1 { get; set; }
		public static String CliPerFecha2 { get; set; }
		public static String CliPerFecha3 { get; set; }
		public static String CliPerFecha4 { get; set; }
		public static String CliPerFecha5 { get; set; }
		public static String CliPerFecha6 { get; set; }
		public static String CliPersologic7 { get; set; }
		public static String CliPerNum6 { get; set; }
		public static String CliPerNum7 { get; set; }
		public static String CliPerNum8 { get; set; }
		public static String CliPerNum9 { get; set; }
		public static String CliPerNum10 { get; set; }
		public static String Clidosis { get; set; }
		public static String Clidonde { get; set; }
		public static String ContrarioTituloPlural { get; set; }
		public static String ContrarioTituloSingular { get; set; }
		public static String AbogadoTituloPlural { get; set; }
		public static String AbogadoTituloSingular { get; set; }
		public static String ProcuradorTituloPlural { get; set; }
		public static String ProcuradorTituloSingular { get; set; }
		public static String JuzgadoTituloPlural { get; set; }
		public static String JuzgadoTituloSingular { get; set; }
		public static String OrganismosTituloPlural { get; set; }
		public static String OrganismoTituloSingular { get; set; }
		public static String TituloFormCorConPral { get; set; }
		public static String FormCorConPral_Titulo2 { get; set; }
		public static String FormCorConPral_ContactNombre { get; set; }
		public static String FormCorConPral_ContactNif { get; set; }
		public static String FormCorConPral_ContactDir { get; set; }
		public static String FormCorConPral_ContactPob { get; set; }
		public static String FormCorConPral_ContactCueProv { get; set; }
		public static String FormCorConPral_ContactCP { get; set; }
		public static String FormCorConPral_ContactProv { get; set; }
		public static String FormCorConPral_ContactNaciona { get; set; }
		public static String FormCorConPral_ContactTel1 { get; set; }
		public static String FormCorConPral_ContactTel2 { get; set; }
		public static String FormCorConPral_ContactTel3 { get; set; }
		public static String FormCorConPral_ContactCorreo { get; set; }
		public static String FormCorConPral_ContactFax { get; set; }
		public static String FormCorConPral_ContactTelMovil { get; set; }
		public static String FormCorConPral_ContactWeb { get; set; }
		public static String FormCorConPral_ContacNotas { get; set; }
		public static String FormCorConPral_ContacPerso1 { get; set; }
		public static String BancosNotas { get; set; }
		public static String FacNotas { get; set; }
		public static String FacNotas1 { get; set; }
		public static String FacNotas2 { get; set; }
		public static String FacNotas3 { get; set; }
		public static String FacNotas4 { get; set; }
		public static String FacNotas5 { get; set; }
		public static String FacNotas6 { get; set; }
		public static String TituloFormPer1 { get; set; }
		public static String TituloFormColPral { get; set; }
		public static String TituloFormTipAsu { get; set; }
		public static String TituloFormProced { get; set; }
		public static String TipExpTitulo { get; set; }
		public static String TipExpTitulo2 { get; set; }
		public static String TipExpDescripcion { get; set; }
		public static String Segpreciocoste { get; set; }
		public static String Segfcostemateriales { get; set; }
		public static String Segfcosteamortizacion { get; set; }
		public static String Segfcosteterceros { get; set; }
		public static String Segfcosteotros { get; set; }
		public static String Segfcampolibre6 { get; set; }
		public static String Segfcampolibre7 { get; set; }
		public static String Segfcampolibre8 { get; set; }
		public static String Segfcampolibre9 { get; set; }
		public static String Segfcampolibre10 { get; set; }
		public static String Segfcostetotalprecio { get; set; }
		public static String Segfcostetotalcoste { get; set; }
		public static String Segfcostetotalbeneficio { get; set; }
		public static String Segfcosteporbeneficio { get; set; }
		public static String Segaplicarcoste { get; set; }
		public static String clie_subcli { get; set; }
		public static String PeopleSoft { get; set; }


		#region Propiedades que UTILIZA PESTANIAS DE CLIENTE
		/// <summary>
		/// Read-only and computed on every read instead of being stored, so it always reflects what
		/// etiquetaPorTipoCliente returns at that moment.
		/// </summary>
		public static String TipoAlumno
		{
			get
			{
				// The client-type label for the Alumno value is wrapped in the fixed prefix "Tipo
				// ", so a label of "Alumno" reads as "Tipo Alumno".
				return String.Format("Tipo {0}", etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Alumno, false));
			}
		}


		#endregion
		#endregion

		#region Carga del fichero Etiquetas.ini
		/// <summary>
		/// Reads etiquetas.ini line by line and groups the lines by the section header above them;
		/// if the file is absent it only logs a warning and leaves an empty map.
		/// </summary>
		private static void leerFichero()
		{
			// The file name is appended straight onto the directory string with no separator
			// added, so the directory value must already end with one.
			String ficheroEtiquetas = ObtenerConfiguracion.DirectorioPlanJuridico() + "etiquetas.ini";
			// A new, empty map is created before the existence check, so a missing file still
			// leaves contenidoFichero non-null and parsearFichero will not try to read again until
			// vaciarFicheroMemoria sets it back to null.
			contenidoFichero = new Dictionary<string, List<string>>();

			if (File.Exists(ficheroEtiquetas))
			{
				// The bytes are decoded as UTF-7, in which a '+' opens an encoded run, so the file
				// must be written to that encoding for its text to come through as intended.
				using (StreamReader sr = new StreamReader(ficheroEtiquetas, Encoding.UTF7))
				{
					String linea;
					String tituloActual = null;
					while (!sr.EndOfStream)
					{
						// ReadLine strips the line terminator; everything else is kept verbatim,
						// so blank lines and any other lines inside a section are stored as values
						// too.
						linea = sr.ReadLine();
						// Only a '[' in the very first column marks a header; a header line with
						// leading spaces is treated as an ordinary line of the current section.
						if (linea.StartsWith("["))
						{
							// The key is the entire header line lowercased, brackets and any
							// trailing characters included, so "[Expedientes]" is stored as
							// "[expedientes]" and callers must pass the bracketed name.
							tituloActual = linea.ToLower();
							// A section that appears twice is merged: its later lines are appended
							// to the list created at the first occurrence, in file order.
							if (!contenidoFichero.ContainsKey(tituloActual))
							{
								contenidoFichero.Add(tituloActual, new List<string>());
							}
						}
						else
						{
							// Lines that come before the first header have no section and are
							// dropped; once a header has been seen, tituloActual always begins
							// with '[', so it is never empty again.
							if (!String.IsNullOrEmpty(tituloActual))
							{
								contenidoFichero[tituloActual].Add(linea);
							}
						}
					}
				}
			}
			else
			{
				// The missing file is not an error: the map stays empty, every section lookup
				// misses, and callers keep whatever values they passed in.
				LogManager.RecordMessage("No se encuentra el fichero " + ficheroEtiquetas, LogManager.MessageType.WARNING);
			}
		}

		/// <summary>
		/// Releases the loaded file contents. It must only run after a read has created the map,
		/// because Clear is called on contenidoFichero directly.
		/// </summary>
		private static void vaciarFicheroMemoria()
		{
			contenidoFichero.Clear();
			// Setting the field to null, not just clearing it, is what makes the next
			// parsearFichero call read the file from disk again.
			contenidoFichero = null;
		}

		/// <summary>
		/// Fills lista in place from one section: for each slot i, nombres[i] is the line prefix to
		/// look for, and the text after that prefix becomes the slot's value. Slots with no
		/// matching line keep the value the caller put there, so lista doubles as the defaults.
		/// nombres must have at least lista.Count entries. Example: with nombres[0] = "Titulo=" and
		/// the line "titulo=Expedientes" in the section, lista[0] becomes "Expedientes".
		/// </summary>
		private static List<String> parsearFichero(List<String> lista, List<String> nombres, String nombreSeccion)
		{
			// The file is loaded lazily on first use, or again after vaciarFicheroMemoria has
			// discarded it.
			if (contenidoFichero == null)
				leerFichero();

			// Lowercased the same way as the stored header keys, so the section match ignores case
			// but still needs the full bracketed header text.
			nombreSeccion = nombreSeccion.ToLower();
			// An unknown section leaves the list untouched and returns it as given.
			if (contenidoFichero.ContainsKey(nombreSeccion))
			{
				// Lines are visited in file order, so when several lines match the same prefix,
				// the last one wins.
				foreach (String linea in contenidoFichero[nombreSeccion])
				{
					// Every prefix is tested against every line with no early exit, so one line
					// can fill several slots if one prefix is itself the start of another.
					for (int i = 0; i < lista.Count; i++)
					{
						// The length check keeps Substring from throwing
						// ArgumentOutOfRangeException on lines shorter than the prefix.
						if (linea.Length >= nombres[i].Length)
						{
							// The prefix comparison ignores case under the current culture, so
							// "TITULO=" and "titulo=" both match the prefix "Titulo=".
							if (linea.Substring(0, nombres[i].Length).Equals(nombres[i], StringComparison.CurrentCultureIgnoreCase))
							{
								// The value is the rest of the line after the prefix, kept
								// untrimmed, so "Titulo=Expedientes " yields "Expedientes " with
								// its trailing space.
								lista[i] = linea.Substring(nombres[i].Length, linea.Length - nombres[i].Length);
							}
						}
					}
				}
			}
			// The same list instance passed in is returned, already modified.
			return lista;
		}
		#endregion

		/// <summary>
		/// The runtime runs this once per process, before the first access to any member of the
		/// class, so the labels are loaded before anyone reads them.
		/// </summary>
		static EtiquetasIni()
		{
			// If this call throws, the runtime wraps the error in a TypeInitializationException,
			// and every later use of the class fails with that exception.
			cargarTodo();
		}
	}
}
