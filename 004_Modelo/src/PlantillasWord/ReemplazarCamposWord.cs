/*
 * Fills a Word template with data and returns the saved result. The SustituirWord overloads build
 * or accept a parameter list and open the template through an interop-backed or DevExpress-backed
 * document, chosen by configuration. They hand it to Sustituir, which walks the document's fields
 * from the highest index down, runs each field's configured query and replaces the field with
 * text, a photo or a barcode, gathering table columns to write at the end. Rows or an image set on
 * the DatosSinMacro properties are then appended, and the document is saved to a temporary path
 * and read back as bytes. MergeDocumentos joins existing files into a new temporary document.
 */
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Plantillas;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Plantillas;
using Modelo.PlantillasWord.Auxiliar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Modelo.PlantillasWord
{
    public class ReemplazarCamposWord
    {
        /// <summary>
        /// Passed as the size argument to CodBarras.ObtenerImage when a CVE field is drawn as a
        /// barcode.
        /// </summary>
        private const int NUM_PIXELS_BARRAS = 40;

        /// <summary>
        /// How a field's value is put into the document, as chosen by GetTipoInsercion. Texto is
        /// written as text, FotoFicha as an image. CodBarras is drawn as a barcode image.
        /// CodGrafico only affects table columns, where the value is resolved through
        /// devolverValorImagenCodGrafico.
        /// </summary>
        public enum TipoValor
        {
            Texto,
            FotoFicha,
            CodBarras,
            CodGrafico,

        }
        /// <summary>
        /// Extra rows appended as a table after substitution when the table has at least one row.
        /// The same table is also given to the document's constructor.
        /// </summary>
        public DataTable DatosSinMacro { get; set; } = null;
        /// <summary>
        /// Image appended after substitution whenever it is set, independent of DatosSinMacro.
        /// </summary>
        public Image DatosSinMacroImage { get; set; } = null;

        /// <summary>
        /// Builds the query parameters from icod and iyear through getParametros, then delegates to
        /// the overload that takes a parameter list.
        /// </summary>
        public Tuple<byte[], string> SustituirWord(string instancia, int numEmpresa, config configuracion, string rutaPlantilla, int idPlantilla, 
            tipoPlantilla tipoPlantilla, int icod, int iyear, 
            List<string> datosSeleccion = null, bool html = false, string nombreCajaTexto = "", List<string> datosAux = null, 
            bool crearCabeceraTabla = true, bool esPestanaTratamiento = false, bool esRutaCompleta = false )
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros = getParametros(instancia, numEmpresa, tipoPlantilla, icod, iyear);
            return SustituirWord(instancia, numEmpresa, configuracion, rutaPlantilla, idPlantilla, tipoPlantilla, listaParametros, datosSeleccion,
                html, nombreCajaTexto, datosAux, crearCabeceraTabla, esPestanaTratamiento, esRutaCompleta);
        }
        
        /// <summary>
        /// Only whether tipoPestana equals Tratamiento is passed on. The template path is resolved
        /// relative to the instance because esRutaCompleta keeps its default of false.
        /// </summary>
        public Tuple<byte[], string> SustituirWord(string instancia, int numEmpresa, config configuracion, string rutaPlantilla, int idPlantilla,
            tipoPlantilla tipoPlantilla, int icod, int iyear, List<string> datosSeleccion, bool html, string nombreCajaTexto, List<string> datosAux,
            bool crearCabeceraTabla, AuxDocWord.tipoPestanaImp tipoPestana, Modelo.MicrosoftGraph.Context.MNGraphContext graphContext)
        {
            return SustituirWord(instancia, numEmpresa, configuracion, rutaPlantilla, idPlantilla, tipoPlantilla, icod, iyear, datosSeleccion, html,
                nombreCajaTexto, datosAux, crearCabeceraTabla, tipoPestana == AuxDocWord.tipoPestanaImp.Tratamiento);
        }

        /// <summary>
        /// Forwards with an empty text box name and no auxiliary data.
        /// </summary>
        public Tuple<byte[], string> SustituirWord(string instancia, int numEmpresa, config configuracion, string rutaPlantilla, int idPlantilla, tipoPlantilla tipoPlantilla,
            List<Parametro> listaParametros, List<string> datosSeleccion, bool html, Modelo.MicrosoftGraph.Context.MNGraphContext graphContext, bool crearCabecera = true)
        {
            return SustituirWord(instancia, numEmpresa, configuracion, rutaPlantilla, idPlantilla, tipoPlantilla, listaParametros, datosSeleccion, html,
                "", null, crearCabecera);
        }

        /// <summary>
        /// Returns the saved document's bytes together with the temporary path it was written to.
        /// The bytes stay null if the template copy, the opening or the substitution fails, but the
        /// path is returned in every case.
        /// </summary>
        public Tuple<byte[],string> SustituirWord(string instancia, int numEmpresa, config configuracion, string rutaPlantilla, int idPlantilla, tipoPlantilla tipoPlantilla,
            List<Parametro> listaParametros,
            List<string> datosSeleccion = null, bool html = false, string nombreCajaTexto = "", List<string> datosAux = null, bool crearCabeceraTabla = true, bool esPestanaTratamiento = false,
            bool esRutaCompleta = false, bool impresionDesdeCuenta = false)
        {
            bool usarInterop = ObtenerConfiguracion.PlantillasUsarInterop;            
            byte[] arrayBytes = null;
            bool isValido = true;
            IDocumentoWord documento = null;
            // The output name is built from the parameters, the template and the configuration,
            // and becomes the file name inside the temporary folder where the result is saved.
            string nombreFicheroDestino = AuxDocWord.getNombreDoc(instancia, numEmpresa,listaParametros, rutaPlantilla, configuracion, nombreCajaTexto, tipoPlantilla, impresionDesdeCuenta);
            string rutaFicheroTemporalDestino = AuxDocWord.getRutaFicheroTemporal(nombreFicheroDestino);
            string rutaAbsFichero = string.Empty;

            // With esRutaCompleta the caller supplies an absolute template path. Otherwise the
            // path is resolved against the instance.
            if (!esRutaCompleta)
                rutaAbsFichero = AuxDocWord.getRutaPlantilla(instancia, rutaPlantilla);
            else
                rutaAbsFichero = rutaPlantilla;

            // On the interop path the template is first copied to the temporary destination, and
            // the copy is what gets opened and edited. The DevExpress path opens the template path
            // directly and writes to the destination only when Cerrar is called; isValido stays
            // true there.
            if (usarInterop)
            {
                isValido = AuxDocWord.copiarFicheroTemporal(rutaAbsFichero, rutaFicheroTemporalDestino);
                documento = new DocumentoWordInterop(rutaFicheroTemporalDestino, DatosSinMacro);
            }
            else
            {
                documento = new DocumentoWordDevExpress(rutaAbsFichero, DatosSinMacro);
            }

            if (isValido)
            {
                if (documento.Abrir())
                {
                    // A null ComasNombres setting counts as 0, so name reordering is enabled only
                    // for positive values.
                    if (Sustituir(instancia, numEmpresa, documento, idPlantilla, tipoPlantilla, listaParametros, datosSeleccion, datosAux,
                         (configuracion.ComasNombres ?? 0) > 0, esPestanaTratamiento))
                    {

                        // Extra content is appended only after substitution succeeds, so the
                        // appended table and image are not themselves treated as fields.
                        if (DatosSinMacro != null && DatosSinMacro.Rows.Count > 0)
                        {
                            var esImagen = EsUnaImagen();
                            documento.InsertarTabla(crearCabeceraTabla, esImagen);
                        }

                        if (DatosSinMacroImage != null)
                        {
                            documento.InsertarImagen(DatosSinMacroImage);
                        }

                        // Cerrar must run before the bytes are read, because it is what writes the
                        // destination file (optionally as HTML).
                        documento.Cerrar(html, rutaFicheroTemporalDestino);

                        arrayBytes = Ficheros.FileToByteArray(rutaFicheroTemporalDestino);
                    }
                }
            }

            return new Tuple<byte[], string>(arrayBytes, rutaFicheroTemporalDestino);
        }

        /// <summary>
        /// Decides whether the appended table holds image file paths by checking the extension
        /// case-insensitively. For example, "foto.PNG" gives ".png" and returns true, "informe.pdf"
        /// returns false, and a value with no extension gives an empty extension and returns false.
        /// The caller only reaches this when at least one row exists.
        /// </summary>
        private bool EsUnaImagen()
        {
            List<string> extensiones = new List<string> { ".bmp", ".gif", ".jpg", ".jpeg", ".png" };
            // Only the first row, first column is checked. A value that is not a string, or a
            // null value, counts as not an image.
            var campo = DatosSinMacro.Rows[0][0] as string;
            var extension = Path.GetExtension(campo ?? string.Empty).ToLower();

            if (string.IsNullOrEmpty(extension))
                return false;

            return extensiones.Contains(extension);
        }

        /// <summary>
        /// Upper-cases the field name. Names containing V_IMAGEN become CodGrafico when the query
        /// is one of four line or treatment queries (compared in lower case), and FotoFicha
        /// otherwise. For example, field "v_imagen" with query "QryTratamiento" gives CodGrafico.
        /// The exact name "CVE" gives CodBarras, and everything else is Texto. Without a query,
        /// CodGrafico is never returned.
        /// </summary>
        private TipoValor GetTipoInsercion(camposdctoAux campoDcto, string query = "")
        {
            var campo = campoDcto.campo.ToUpper();
            if (campo.IndexOf("V_IMAGEN")>-1)
            {
                if (query.ToLower() == "qrylinefacthono" || query.ToLower() == "qrylineprofhono" || query.ToLower()== "qrytratamiento" || query.ToLower() == "qrylinefactagrupatratamiento" )
                    return TipoValor.CodGrafico;
                else
                    return TipoValor.FotoFicha;
            }            
            else if (campo == "CVE")
                return TipoValor.CodBarras;
            else
                return TipoValor.Texto;
        }

        /// <summary>
        /// Replaces every field that has a configured entry for this template and returns false if
        /// any exception occurs. Single fields are replaced immediately. Table fields are grouped
        /// by table index and written in a second pass. Queries and their results are cached per
        /// table id in the two dictionaries, so fields sharing a table run its query once.
        /// </summary>
        private bool Sustituir(string instancia,int numEmpresa, IDocumentoWord documento, int idPlantilla, tipoPlantilla tipoPlantilla, List<Parametro> listaParametros,
            List<string> datosSeleccion = null, List<string> datosAux = null, bool comasNombres = false,
            bool esPestanaTratamiento = false)
        {
            bool esCorrecta = true;
            Dictionary<int, querydcto> diccQueryDcto = new Dictionary<int, querydcto>();      // Agilización al comprobar si una tabla ya ha sido insertado antes en diccDatos. Clave id_tabla
            Dictionary<int, DataTable> dicc = new Dictionary<int, DataTable>();            // Agilización al buscar datos a insertar en doc. Clave id_tabla
            List<DatosTabla> LDT = new List<DatosTabla>();

            querydcto quer = null;

            DataTable dt = null;
            // Read before any replacement, so entries whose index is above the original field
            // count are skipped.
            var numCampos = documento.NumeroDeCampos;

            try
            {
                // Ordenar por campo de mayor a menor para imprimir el documento (Fundamental para no perder referencias a los campos y cambiarlos de orden)
                var CCW = documento.ObtenerCampos().OrderByDescending(x => x.indice).ToList();
                // Configured field entries for this template, matched to document fields by index.
                var listado = ServicioPlantillas.buscarCamposdctoAux(instancia, numEmpresa, idPlantilla);

                foreach (CampoWord campo in CCW)
                {
                    // Document fields with no configured entry are left as they are.
                    var CD = listado.Where(x => x.indice == campo.indice).FirstOrDefault();
                    if (CD == null) continue;
                    //Buscar query


                    quer = AuxDocWord.obtenerQueryDcto(instancia, numEmpresa, CD.id_linedcto,CD.id_tabla,  diccQueryDcto);
                    if (quer == null){
                        continue;
                    }

                    if (String.IsNullOrEmpty(quer.query)) continue;


                    string qConsulta = "";
                    // Parameters written with a colon are converted to the @ form, for example
                    // ":icodcli" becomes "@icodcli". A null or empty consulta leaves an empty
                    // string.
                    if (!String.IsNullOrEmpty(quer.consulta))  qConsulta = quer.consulta.Replace(':', '@');

                    dt = AuxDocWord.obtenerDatosConsulta(instancia, numEmpresa, CD.id_tabla, qConsulta, dicc, quer, listaParametros, datosSeleccion, datosAux, esPestanaTratamiento);
                                        
                    if (dt == null) continue;



                    if (CD.indice > numCampos) continue;


                    // Each table field adds itself to Campos and one list of values, one per
                    // result row, to Valores. This keeps both lists of a DatosTabla parallel by
                    // position.
                    if (CD.esTabla)
                    {
                        //Añadimos a la tabla
                        var itabla = CD.itabla.Value;
                        DatosTabla TD = LDT.FirstOrDefault(x => x.indice == itabla);
                        if (TD == null)
                        {
                            TD = new DatosTabla(itabla);
                            LDT.Add(TD);
                        }
                        TD.Campos.Add(campo);
                        List<string> valores = new List<string>();
                        foreach (DataRow rows in dt.Rows)
                        {
                            string value = "";
                            // The query name is passed here, so image fields inside table rows can
                            // resolve to CodGrafico.
                            TipoValor valorAuxiliar = GetTipoInsercion(CD, quer.query);

                            if (valorAuxiliar == TipoValor.CodGrafico)
                            {
                                if (rows.Table.Columns.Contains("codgrafico"))
                                {
                                    // A null codgrafico becomes -1, which leaves the cell empty. A
                                    // missing codgrafico column also leaves the cell empty.
                                    var codGrafico = rows["codgrafico"] != DBNull.Value ? Convert.ToInt32(rows["codgrafico"]) : -1;

                                    if (codGrafico > -1)
                                        value = AuxDocWord.devolverValorImagenCodGrafico(instancia, numEmpresa, CD.campo, codGrafico);
                                }

                                valores.Add(value ?? "");
                            }
                            else
                                valores.Add(AuxDocWord.devolverValor(rows[CD.campo], CD.campo) ?? "");
                        }
                        TD.Valores.Add(valores);

                    }
                    else//Añadimos a un campo
                    {
                        string valor = "";
                        TipoValor tipoValor = GetTipoInsercion(CD);

                        // When the query returns no rows, valor stays empty and the field is still
                        // replaced, so the field is cleared.
                        if (dt.Rows.Count > 0)
                        {

                            int indice = 0;
                            bool correcto = true;
                            if (tipoValor == TipoValor.FotoFicha)
                            {
                                tipoValor = TipoValor.FotoFicha;
                                int key = -1;

                                // The photo key comes from the first parameter and is used only
                                // when that parameter's name contains icodcli. Client-type
                                // templates, for which getParametros adds icodcli first, get the
                                // photo. For Recetas the first parameter is "id", so the photo
                                // value stays empty.
                                string nomParametro = listaParametros[0].nombre.ToString();
                                if (nomParametro.ToLower().IndexOf("icodcli") > -1)
                                {
                                    key = (int)listaParametros[0].valor;
                                    valor = AuxDocWord.devolverValorImagen(instancia, numEmpresa, CD.campo, key);
                                }
                                else
                                    valor = "";
                            }
                            else
                            {
                                // numero is a 1-based row selector. With 5 rows, numero 3 reads
                                // row index 2, while numero 6 leaves the value empty. Without
                                // numero, the first row is used.
                                if (CD.numero.HasValue)
                                {
                                    if (CD.numero <= dt.Rows.Count)
                                        indice = (int)CD.numero - 1;
                                    else
                                        correcto = false;
                                }

                                if (correcto)
                                    valor = AuxDocWord.devolverValor(dt.Rows[indice][CD.campo], CD.campo);

                                // addecuaciones para nombres con una coma
                                if (comasNombres)
                                    valor = CorregirNombresConComa(CD, valor);
                            }

                        }

                        // FotoFicha inserts an image from valor, and CodBarras draws valor as a
                        // barcode. A blank barcode value falls back to plain text, so the field is
                        // still cleared.
                        switch (tipoValor)
                        {
                            case TipoValor.FotoFicha:
                                documento.ReemplazarImagen(campo, valor);
                                break;
                            case TipoValor.CodBarras:
                                if (!string.IsNullOrWhiteSpace(valor))
                                {
                                    Image image = CodBarras.ObtenerImage(valor ?? "", NUM_PIXELS_BARRAS, true);
                                    documento.ReemplazarImagen(campo, image);
                                }
                                else
                                {
                                    documento.ReemplazarCampo(campo, valor);
                                }
                                
                                break;
                            default:
                                documento.ReemplazarCampo(campo, valor);
                                break;
                        }
                    }
                }

                // Insertar tablas
                foreach (DatosTabla dt2 in LDT)
                {

                    var campos = dt2.Campos;
                    var valores = dt2.Valores;
                    documento.ReemplazarTabla(dt2.indice, campos, valores);
                }
            }
            catch (Exception ex)
            {
                esCorrecta = false;
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                MessageBox.Show($"Error al reemplazar macros de plantillas.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return esCorrecta;
        }


        /// <summary>
        /// Maps icod and iyear to named query parameters for each template type. For several types
        /// iyear carries a record id rather than a year. Order matters, because Sustituir reads the
        /// first parameter for client photos. PersonasAtendidas and any type not listed return an
        /// empty list.
        /// </summary>
        private List<Parametro> getParametros(string instancia, int numEmpresa, tipoPlantilla tipoPlantilla, int icod, int iyear)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            switch (tipoPlantilla)
            {
                case tipoPlantilla.Clientes:
                case tipoPlantilla.Pacientes:
                case tipoPlantilla.Alumnos:
                    listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icod));
                    break;
                case tipoPlantilla.Expedientes:
                    listaParametros.Add(new Parametro(DbType.Int32, "inumexp", icod));
                    listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
                    break;
                case tipoPlantilla.Recetas:
                    listaParametros.Add(new Parametro(DbType.Int32, "id", iyear));
                    listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icod));

                    // For a prescription id above zero, the stored prescription adds id_xml (only
                    // when positive) and icodsubusu.
                    if (iyear > 0)
                    {
                        recetasMedicas recetaMedica = ServicioRecetasMedicas.buscarRecetaMedica(instancia, numEmpresa, iyear);
                        if (recetaMedica != null)
                        {
                            if (recetaMedica.id_recetaXML > 0)
                                listaParametros.Add(new Parametro(DbType.Int32, "id_xml", recetaMedica.id_recetaXML));
                            listaParametros.Add(new Parametro(DbType.Int32, "icodsubusu", recetaMedica.icodusu));
                        }
                    }

                    break;
                case tipoPlantilla.PersonasAtendidas:
                    break;
                case tipoPlantilla.Oportunidades:
                    listaParametros.Add(new Parametro(DbType.Int32, "icodopor", iyear));
                    listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icod));
                    break;
                case tipoPlantilla.CobrosGeneral:
                case tipoPlantilla.Bonos:
                    listaParametros.Add(new Parametro(DbType.Int32, "id", iyear));
                    listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icod));
                    break;
                case tipoPlantilla.Odontogramas:
                    listaParametros.Add(new Parametro(DbType.Int32, "idsegodont", iyear));
                    listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icod));
                    break;
              
            }

            return listaParametros;
        }

        /// <summary>
        /// Creates a temporary file, renames it with a .doc extension (the name adjusted by
        /// Ficheros.calcularNombreFichero) and merges the given files into it. It returns that path
        /// if the file exists afterwards and opens it with the associated application when
        /// abrirDocumento is true. Otherwise it returns null.
        /// </summary>
        public string MergeDocumentos(List<string> filePaths, bool abrirDocumento)
        {
            string ficheroTemporal = Path.GetTempFileName();
            string ficheroConRutaCompleta = Path.ChangeExtension(ficheroTemporal, ".doc");
            ficheroConRutaCompleta = Ficheros.calcularNombreFichero(ficheroConRutaCompleta);

            Ficheros.renombrarFichero(ficheroTemporal, ficheroConRutaCompleta);
            IDocumentoWord documento = null;
            if (ObtenerConfiguracion.PlantillasUsarInterop)
                documento = new DocumentoWordInterop(ficheroConRutaCompleta, null);
            else
                documento = new DocumentoWordDevExpress(ficheroConRutaCompleta, null);

            documento.MergeDocs(filePaths);

            if (File.Exists(ficheroConRutaCompleta))
            {
                if (abrirDocumento)
                    System.Diagnostics.Process.Start(ficheroConRutaCompleta);

                return ficheroConRutaCompleta;
            }

            return null;
        }

        /// <summary>
        /// Turns "Surname, Given" into "Given Surname" for non-table fields whose name contains
        /// lower-case "nombre". Values with no comma or more than one comma are returned unchanged,
        /// and null becomes an empty string.
        /// </summary>
        private string CorregirNombresConComa(camposdctoAux campo, string valorActual)
        {
            valorActual = valorActual ?? string.Empty;

            if (!campo.esTabla && campo.campo.Contains("nombre") && valorActual.Contains(","))
            {
                string[] valores = valorActual.Split(',');
                if (valores.Length == 2)
                    valorActual = valores[1].Trim() + " " + valores[0].Trim();
            }
            return valorActual;
        }
    }
}
