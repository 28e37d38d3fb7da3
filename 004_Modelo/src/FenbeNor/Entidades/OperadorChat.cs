/*
 * Chat participant built from a data row with its code, name and optional avatar path. Its code is
 * the image code, so every instance for the same operator shares one cached avatar.
 */
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using System;
using System.Data;

namespace Modelo.FenbeNor.Entidades
{
    [Serializable]
    public class OperadorChat : ImagenOperador
    {

        public int Codope { get; set; }
        public string NombreOperador { get; set; }
        public string InicialOperador
        {
            get
            {
                // The setter's value is only used to detect the new-group marker, which shows a
                // blank initial; any other value is ignored, and the first letter of the name is
                // used instead.
                if (_inicialNombre == "<NUEVO GRUPO>") return " ";
                return NombreOperador?.Length > 0 ? NombreOperador?.Substring(0, 1) : "";
            }
            set => _inicialNombre = value;
        }

        public override string NombreBase => NombreOperador;
        public override int CodigoImagen => Codope;
        private string _inicialNombre = null;

        public static OperadorChat FromDataRow(string instancia, int numEmpresa, DataRow fila)
        {
            var propiedadesMascara = Modelo.Entidades.propiedadesAdjun.ETipoRuta.Clásica;
            // The attachments folder is looked up again for every row.
            var rutaFicheros = ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, propiedadesMascara);

            var operador = new OperadorChat
            {
                NombreOperador = FactoriaConexionSqlServer.getNullableString(fila["operador"]),
                Codope = (int)fila["Codope"],
            };
            var rutaImagen = FactoriaConexionSqlServer.getNullableString(fila["imagen"]);
            if (!string.IsNullOrWhiteSpace(rutaImagen))
            {
                // The stored image path is relative to the attachments folder; a blank value
                // leaves RutaImagen unset, so the letter avatar is used.
                operador.RutaImagen = Conversores.Ficheros.PathCombine(rutaFicheros, rutaImagen);
            }

            return operador;
        }
    }
}
