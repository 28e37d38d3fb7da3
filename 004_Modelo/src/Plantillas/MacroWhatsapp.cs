using System;
using System.ComponentModel;

namespace Modelo.Plantillas
{
    /// <summary>
    /// Es una macro del whatsapp donde se guardará sus propiedades. (POCO)
    /// </summary>
    public class MacroWhatsapp
    {
        /// <summary>
        /// Son las tablas que se podrán seleccionar en la aplicación.
        /// 
        /// Nota: esto está puesto así para poder hacer dinámico los campos que pertenecen a las entidades en cuestión.
        ///  para evitar añadir settings de más para tener en cuenta lo que se vaya añadiendo de macros en el futuro.
        /// </summary>
        public enum tablaOrigen
        {
            /// <summary>
            /// The Description text is what the user is shown. The enum member name is what
            /// identifies the entity.
            /// </summary>
            [Description("Cliente")]
            clientes,
            [Description("Actuación")]
            actuacion,
            [Description("Procurador")]
            procurador,
            [Description("Abogaod")]
            abogado
        }
        /// <summary>
        /// Texto que se mostrará el textbox que se mande.
        /// </summary>
        public String nombre;
        /// <summary>
        /// Campo de la base de datos al cual el colabora kleos hará referencia cuado la macro se guarde en el mensaje y el mensaje se mande para obtener el valor real.
        /// </summary>
        public String campo;
        /// <summary>
        /// El valor que se insertará en el textbox donde el colabora kleos se situe.
        /// </summary>
        public String valor
        {
            // The placeholder written into the message is the name in square brackets. For
            // example, nombre "Nombre" gives "[Nombre]". Two macros with the same nombre therefore
            // produce the same placeholder.
            get { return String.Format("[{0}]", nombre); }
        }
        /// <summary>
        /// Formato que tienen que tener los valores de dicha macro en el momento que se mande el mensaje.
        /// </summary>
        public String formato;
        /// <summary>
        /// Es una propiedad para tener en cuenta si la macro en cuestión es una macro predefinida o una macro creada por el usuario y no está en la BBDD.
        /// </summary>
        public Boolean personalizado;
        /// <summary>
        /// Says which entity, whether client, activity, solicitor or lawyer, supplies the value for
        /// campo when the message is sent.
        /// </summary>
        public tablaOrigen tipoEntidad;

        /// <summary>
        /// Crea una instancia de una macro del colabora
        /// </summary>
        /// <param name="nombre">El nombre de la propiedad y la cual también formará parte del valor.</param>
        /// <param name="campo">El nombre del campo al que se hace referencia en la BBDD.</param>
        /// <param name="tipoEntidad">El tipo de entidad de la cual se asu propiedad se le podrá dar un valor.</param>
        /// <param name="formato">El fomato en el cual se representará el valor de la propiedad.</param>
        /// <param name="personalizado">Es para tener en cuenta si esta propiedad no estaba directamente en la BBDD.</param>
        public MacroWhatsapp(String nombre, String campo, tablaOrigen tipoEntidad, String formato = null, Boolean personalizado = false)
        {
            // formato stays null and personalizado stays false unless they are passed in.
            this.nombre = nombre;
            this.campo = campo;
            this.tipoEntidad = tipoEntidad;
            this.formato = formato;
            this.personalizado = personalizado;
        }
    }
}
