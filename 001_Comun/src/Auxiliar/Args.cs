/*
 * Parses command-line text of the form --name or --name=value and assigns each match to a public
 * property of the same name on the derived instance, using reflection. The array constructor joins
 * its items with spaces and passes the result to the string constructor. Only bool and string
 * properties are set, and other property types are ignored. Matches are applied in order, so a
 * later occurrence of a name overwrites an earlier one.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Text.RegularExpressions;

namespace Comun.Auxiliar
{
    /*
     La forma de enviarle los argumentos es de la siguiente forma:
     exe --propiedad1 --propiedad2=valor
    
     notas (propiedades bool): 
        --propiedad1      => true
        --propiedad1=1    => true
        --propiedad1=5    => false
        --propiedad1=asdf => false
     */
    public abstract class Args
    {
        /// <summary>
        /// Group 1 captures the name and group 2 the value, and the value stops at the first
        /// non-word character.
        /// </summary>
        private String PATRON_ENTRADA = @"\s*\-\-(\w+)\=*([\w\d]*)";

        public Args() { }
        /// <summary>
        /// A null array becomes an empty string, so the string constructor returns at once.
        /// </summary>
        public Args(string[] parametros) : this(String.Join(" ", parametros ?? new string[] { })) { }
        public Args(string parametros)
        {
            if (String.IsNullOrWhiteSpace(parametros)) return;

            MatchCollection listado = Regex.Matches(parametros, PATRON_ENTRADA);
            foreach (Match match in listado)
            {
                if (!match.Success || match.Groups.Count < 3) continue;

                // The lookup is case-sensitive on the runtime type, and names with no such
                // property are skipped.
                PropertyInfo property = this.GetType().GetProperty(match.Groups[1].Value);
                if (property != null)
                {
                    if (property.PropertyType == typeof(bool))
                    {
                        if (String.IsNullOrWhiteSpace(match.Groups[2].Value)) property.SetValue(this, true);
                        else
                        {
                            int integer = 0;
                            // A value such as "01" parses to 1, so it also sets true.
                            if (int.TryParse(match.Groups[2].Value, out integer))
                                property.SetValue(this, (integer == 1));
                            else
                                property.SetValue(this, false);
                        }
                    }
                    else if (property.PropertyType == typeof(string))
                    {
                        // An empty value leaves the property's current string unchanged.
                        if (!String.IsNullOrWhiteSpace(match.Groups[2].Value))
                            property.SetValue(this, match.Groups[2].Value);
                    }
                }
            }
        }
    }
}
