/*
 * Prints a Word template for one client or case record. The four-argument constructor stores the
 * user context, the case-or-client flag, the code and the year. ImprimirPlantilla derives the
 * template type from those, maps it to a predefined template kind, and takes the company's
 * predefined template or lets the user pick one in frmSelecPlantilla. It then prints either
 * through WordHelper, optionally with an image grid, or through EnviarDatos, depending on the
 * company's busarplantillaswordnet setting. Every path reads contexto, which only the
 * four-argument constructor sets.
 */
using Comun.Adjuntos;
using Comun.PantillasWord;
using Comun.PlantillasWord.Auxiliar;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Plantillas;
using Modelo.PlantillasWord.Auxiliar;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.PlantillasWord
{
    using static Modelo.Factorias.Servicios;
    public class GestionPlantillasWord
    {
        private const int SinValor = -1;
        /// <summary>
        /// Source of the instance, company number and company configuration for every lookup; it
        /// stays null after the parameterless constructor.
        /// </summary>
        private ContextoUsu contexto;

        private string Instancia => contexto.instancia;
        private int NumeroDeEmpresa => contexto.numEmpresa;
        private Operador Operador => contexto.operador;
        private config ConfiguracionDeEmpresa => contexto.configuracion;

        /// <summary>
        /// True cuando es expediente, falso cuando es cliente
        /// </summary>
        internal bool EsExpediente { get; set; }

        /// <summary>
        /// Codigo del expediente o del cliente
        /// </summary>
        internal int Codigo { get; set; }

        /// <summary>
        /// Año del expediente (Varia segun el preferente)
        /// </summary>
        internal int AñoDelExpediente { get; set; }

        public GestionPlantillasWord()
        {
        }

        /// <summary>
        /// año defaults to -1 and is passed on unchanged to both print paths as the case year.
        /// </summary>
        public GestionPlantillasWord(ContextoUsu contexto, bool esExpediente, int codigo, int año = -1)
        {
            this.contexto = contexto;
            EsExpediente = esExpediente;
            Codigo = codigo;
            AñoDelExpediente = año;
        }

        /// <summary>
        /// Imprime la plantilla segun los datos obtenidos en la instancia de la clase GestionPlantillasWord y metiendo en la plantilla la ruta de imagenes que se recibe por parametro si la lista no es null
        /// rutaImagenes es una lista de rutas de imagenes, se colocaran siguiendo este orden: fila1: imagen1; imagen2; imagen3 fila 2: imagen4; imagen5; imagen6...
        /// 
        /// numeroDeColumnas es el numero de columnas por fila, en el ejemplo anterior seria 3
        /// </summary>
        public int ImprimirPlantilla(List<string> rutaImagenes = null, int numeroDeColumnas = 0)
        {
            PlantillaWordVO plantilla = new PlantillaWordVO();
            // Client records call ServicioClientes here to find the client's type; case records do
            // not.
            tipoPlantilla tipoDePlantilla = ObtenerTipoDePlantilla();
            tipoPlantillaPredef tipoPlantillaPredefinida = ObtenerTipoPlantillaPredefinida(tipoDePlantilla);

            // May open a modal dialog; if the user cancels, the returned Id is -1 and nothing is
            // printed.
            plantilla = SeleccionarPlantillaPredefinida(tipoPlantillaPredefinida);

            if (plantilla.Id != -1)
            {
                // Chooses between the WordHelper route, which receives the images and an
                // attachment type, and the EnviarDatos route, which ignores rutaImagenes and
                // numeroDeColumnas.
                if (ConfiguracionDeEmpresa.busarplantillaswordnet)
                {
                    // With images, a numeroDeColumnas below 1 falls back to the helper's default
                    // column count; the first image always goes to Imagen1.
                    if (rutaImagenes != null)
                    {
                        WordHelper.DatosExportacionWord = numeroDeColumnas > 0
                            ? CrearMatrizDeImagenes(rutaImagenes, numeroDeColumnas)
                            : CrearMatrizDeImagenes(rutaImagenes);
                    }
                    // Case templates get the dataclipdf attachment type, and every client-derived
                    // type gets dataprovpdf.
                    AdjuntosAuxiliar.TipoAdjunto tipoAdjunto = tipoDePlantilla == tipoPlantilla.Expediente
                        ? AdjuntosAuxiliar.TipoAdjunto.dataclipdf
                        : AdjuntosAuxiliar.TipoAdjunto.dataprovpdf;
                    // writeBlock is true only when the company's bImpDocpdf setting equals 1.
                    WordHelper.imprimirPlantilla(contexto, plantilla.Ruta, plantilla.Id, tipoDePlantilla, Codigo, AñoDelExpediente, tipoAdjunto,
                        writeBlock: ConfiguracionDeEmpresa.bImpDocpdf == 1);
                }
                else
                {
                    Comun.Auxiliar.EnviarDatos.ImprimirPlantilla(Codigo, plantilla.Id, idAnio: AñoDelExpediente, fromControlExpediente: -1);
                }
            }

            // Returns the template id used, or -1 when none was found or chosen, so callers can
            // tell whether a print was attempted.
            return plantilla.Id;
        }

        /// <summary>
        /// NO TOCAR
        /// </summary>
        DataTable CrearMatrizDeImagenes(List<string> rutaImagenes, int numeroDeColumnas = 1)
        {
            // Creates the columns Imagen1 to ImagenN, where N is numeroDeColumnas.
            DataTable matrizConImagenes = CrearDataTable(rutaImagenes.Count, numeroDeColumnas);

            int contadorDeColumnas = 1;
            DataRow nuevaFila = matrizConImagenes.NewRow();
            foreach (string rutaImagen in rutaImagenes)
            {
                // When the current row is full it is added and a new one is started before placing
                // the image. Example: 5 images in 3 columns give row 1 with Imagen1 to Imagen3 and
                // row 2 with Imagen1 and Imagen2, leaving Imagen3 unset.
                if (contadorDeColumnas > numeroDeColumnas)
                {
                    contadorDeColumnas = 1;
                    matrizConImagenes.Rows.Add(nuevaFila);
                    nuevaFila = matrizConImagenes.NewRow();
                }

                // Post-increment writes the current column and then moves the counter to the next
                // one.
                nuevaFila[$"Imagen{contadorDeColumnas++}"] = rutaImagen;
            }
            // The last, possibly partial, row is added after the loop; with an empty list this
            // adds one row with every column unset.
            matrizConImagenes.Rows.Add(nuevaFila);

            return matrizConImagenes;
        }

        /// <summary>
        /// NO TOCAR
        /// </summary>
        DataTable CrearDataTable(int elementos, int numeroDeColumnas)
        {
            DataTable matrizConImagenes = new DataTable();

            for (int i = 0; i < numeroDeColumnas; i++)
            {
                matrizConImagenes.Columns.Add($"Imagen{i + 1}", typeof(string));
            }

            return matrizConImagenes;
        }

        private PlantillaWordVO SeleccionarPlantillaPredefinida(tipoPlantillaPredef tipoDePlantillaPredefinida)
        {
            PlantillaWordVO plantilla = new PlantillaWordVO();

            // A non-null result here means the company has a predefined template, and no dialog is
            // shown.
            linedcto plantillaImprimir = AuxPlantillaPredef.imprimirConPlantillaPredefinida(Instancia, NumeroDeEmpresa, tipoDePlantillaPredefinida);

            if (plantillaImprimir != null)
            {
                plantilla.Id = plantillaImprimir.id;
                plantilla.Ruta = plantillaImprimir.plantilla;
            }
            else
            {
                frmSelecPlantilla ventanaSeleccionarPlantilla = new frmSelecPlantilla
                    (Instancia, NumeroDeEmpresa, new string[] { tipoDePlantillaPredefinida.ToString() }, false, 0, tipoDePlantillaPredefinida, null);

                // Cancelling returns a fresh PlantillaWordVO whose Id is -1, which
                // ImprimirPlantilla treats as nothing to print.
                if (ventanaSeleccionarPlantilla.ShowDialog() != DialogResult.OK) return new PlantillaWordVO();

                plantilla.Id = ventanaSeleccionarPlantilla.SelectedId();
                plantilla.Ruta = ventanaSeleccionarPlantilla.SelectedFile();
            }

            return plantilla;
        }

        private tipoPlantilla ObtenerTipoDePlantilla()
        {
            tipoPlantilla tipoDePlantilla = tipoPlantilla.Tipocli;
            // A case always uses the Expediente type, while a client's template type comes from
            // its client type via ServicioPlantillas.
            if (EsExpediente)
            {
                tipoDePlantilla = tipoPlantilla.Expediente;
            }
            else
            {
                tipoDePlantilla = ServicioPlantillas.GetTipoplantillaFromTipocliente(ServicioClientes.ObtenerTipoCliente(Instancia, NumeroDeEmpresa, Codigo));
            }

            return tipoDePlantilla;
        }

        /// <summary>
        /// tipos de plantilla predef Aux Word Definicion enum
        /// </summary>
        /// <param name="tipoDePlantilla"></param>
        /// <returns></returns>
        public tipoPlantillaPredef ObtenerTipoPlantillaPredefinida(tipoPlantilla tipoDePlantilla)
        {
            tipoPlantillaPredef tipoDePlantillaPredef = tipoPlantillaPredef.Ninguna;

            // EsExpediente takes precedence over the argument: a case always maps to
            // AsuntosExpedientes, whatever tipoDePlantilla holds.
            if (EsExpediente)
            {
                tipoDePlantillaPredef = tipoPlantillaPredef.AsuntosExpedientes;
            }
            else
            {
                switch (tipoDePlantilla)
                {
                    case tipoPlantilla.Alumnos:
                        tipoDePlantillaPredef = tipoPlantillaPredef.AlumnosClientes;
                        break;
                    case tipoPlantilla.Tipopacli:
                        tipoDePlantillaPredef = tipoPlantillaPredef.PacienteCliente;
                        break;
                    case tipoPlantilla.Trabajador:
                        tipoDePlantillaPredef = tipoPlantillaPredef.Trabajador;
                        break;
                    // Every other client template type, Tipocli included, uses the generic Cliente
                    // kind.
                    default:
                        tipoDePlantillaPredef = tipoPlantillaPredef.Cliente;
                        break;
                }
            }

            return tipoDePlantillaPredef;
        }
    }

    /// <summary>
    /// Result of template selection: Id stays -1 until a template is found or chosen, and Ruta is
    /// the file path handed to WordHelper.
    /// </summary>
    public class PlantillaWordVO
    {
        public string Ruta { get; set; }
        public TipoPlantilla Tipo { get; set; }
        public int Id { get; set; } = -1;
    }
}
