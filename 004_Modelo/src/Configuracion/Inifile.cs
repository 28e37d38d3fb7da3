using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Modelo.Configuracion 
{
	/// <summary>
	/// Thin wrapper over the Windows profile-string API plus a hand-written line parser for raw
	/// reads and writes.
	/// </summary>
	public class IniFile
	{
		
		public string path;
	 
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key,	string val, string filePath);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key,string def, StringBuilder retVal,int size, string filePath);
	 
        /// <summary>
        /// INIPath es la ruta completa del fichero Ini que se leera o escribira,
        /// incluyendo el directorio, el nombre del fichero y la extension.
        /// </summary>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }
	 
        /// <summary>
        /// Escribir una cadena en una seccion de un fichero
        /// </summary>
        /// <param name="Section">Nombre de la seccion en la que se escribira (entre corchetes)</param>
        /// <param name="Key">Nombre de la llave del valor (se separa por el signo = del valor)</param>
        /// <param name="Value">Valor que se escribira</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            try
            {
                WritePrivateProfileString(Section, Key, Value, this.path);
            }
            catch (DllNotFoundException)
            {
                // Mono has no kernel32: the file is written by hand.
                IniWriteRawValue(Section, Key, Value);
            }
        }

        /// <summary>
        /// Leer una cadena de un fichero
        /// </summary>
        /// <param name="Section">Nombre de la seccion en la que se buscara (entre corchetes)</param>
        /// <param name="Key">Nombre de la llave del valor (se separa por el signo = del valor)</param>
        /// <returns>El valor leido, o una cadena vacia si no existe</returns>
        public string IniReadValue(string Section, string Key)
        {
            // Values longer than 254 characters are cut off by the 255-character buffer.
            StringBuilder temp = new StringBuilder(255);
            // The empty default makes a missing section or key come back as "".
            try
            {
                int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            }
            catch (DllNotFoundException)
            {
                // Mono has no kernel32: the file is read as GetPrivateProfileString reads it.
                return LeerValorSeccion(Section, Key);
            }
            return temp.ToString();
        }

        /// <summary>
        /// Value of the key in the section (headings and keys ignoring case, blanks around the value
        /// trimmed), or "" when the file, section or key is missing.
        /// </summary>
        private string LeerValorSeccion(string Section, string Key)
        {
            if (!File.Exists(this.path)) return "";
            bool enSeccion = false;
            foreach (string linea in File.ReadAllLines(this.path, Encoding.Default))
            {
                string l = linea.Trim();
                int igual = l.IndexOf('=');
                if (l.StartsWith("["))
                    enSeccion = l.Equals("[" + Section + "]", StringComparison.OrdinalIgnoreCase);
                else if (enSeccion && igual > 0 && l.Substring(0, igual).Trim().Equals(Key, StringComparison.OrdinalIgnoreCase))
                    return l.Substring(igual + 1).Trim();
            }
            return "";
        }
        
        /// <summary>
        /// Escribe una cadena en un fichero
        /// </summary>
        /// <param name="Section">Nombre de la seccion en la que se escribira</param>
        /// <param name="Key">Nombre de la llave del valor (se separa por el signo = del valor)</param>
        /// <param name="Value">Valor que se escribira</param>
        public void IniWriteRawValue(string Section, string Key, string Value)
        {
            // Unlike IniWriteValue, this rewrites the file by hand in Encoding.Default and
            // compares headings and keys ignoring case.
            string SectionHeading = "["+Section+"]";

            //Si el archivo no existe crear el "esqueleto"
            if (!File.Exists(this.path))
		    {
                // A new file gets only the heading; HeadingExists then turns true in the scan, so
                // the heading is not written twice.
                using (StreamWriter sw = new StreamWriter(this.path))
                {
                    sw.WriteLine(SectionHeading);
                }
            }
            
            var NewLine = Key + "=" + Value;
            bool Match = false;
            bool HeadingExists = false;
            bool correctSection = false;
            int insertAt = -1;
            // Blank lines are skipped but kept, so rewriting the file preserves the original
            // layout.
            string[] lineas = File.ReadAllLines(this.path, Encoding.Default);
            for (int i = 0; i < lineas.Length ; i++)
            {
                if (!String.IsNullOrEmpty(lineas[i]))
                {
                    if (lineas[i].StartsWith("[")) 
                    {
                        if (lineas[i].Equals(SectionHeading, StringComparison.CurrentCultureIgnoreCase)) 
                        {
                            correctSection = true;
                            HeadingExists = true;
                            insertAt = i + 1;
                        }
                        else
                        {
                            correctSection = false;
                        }
                    }
                    else
                    {
                        if (correctSection)
                        {
                            insertAt = i + 1;
                            // Only the first matching key inside the right section is replaced;
                            // later duplicates stay unchanged.
                            if (lineas[i].StartsWith(Key + "=", StringComparison.CurrentCultureIgnoreCase))
                            {
                                lineas[i] = NewLine;
                                Match = true;
                                break;//Ya hemos sustituido la linea... no seguimos.
                            }
                        }
                    }
                }
            }
            
            if (!Match && HeadingExists)
            {
                var lista = new System.Collections.Generic.List<string>(lineas);
                lista.Insert(insertAt, NewLine);
                File.WriteAllLines(this.path, lista.ToArray(), Encoding.Default);
            }
            else if (!Match)
            {
                // Appending adds the heading and the key at the end of the file when the section
                // does not exist yet.
                using (StreamWriter sw = new StreamWriter(this.path, true, Encoding.Default)) 
                {
                    sw.WriteLine(SectionHeading);
    
                    sw.WriteLine(NewLine); 
                }
            }
            else
            {
                File.WriteAllLines(this.path, lineas, Encoding.Default);
            }
        }

        
        /// <summary>
        /// Lector secuencial de clave valor del INI
        /// </summary>
        /// <param name="Section">Nombre de la seccion en la que se buscara (entre corchetes)</param>
        /// <param name="Key">Nombre de la llave del valor (se separa por el signo = del valor)</param>
        /// <returns>El valor de la primera linea con la llave indicada, o null si no existe</returns>
        public String IniReadRawValue(string Section, string Key)
        {
            // Only lines inside Section count: the first one there that starts with Key= wins,
            // compared case-sensitively.
            using (StreamReader sr = new StreamReader(this.path, Encoding.Default))
            {
                bool enSeccion = false;
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    if (line.StartsWith("["))
                        enSeccion = line.Equals("[" + Section + "]", StringComparison.CurrentCultureIgnoreCase);
                    // A line that is exactly Key= has no longer length, so an empty value is
                    // skipped and null is returned.
                    if (enSeccion && line.Length>(Key.Length+1))
                    {
                        if (line.Substring(0, Key.Length + 1) == Key + "=")
                            return line.Substring(Key.Length + 1);
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Lector secuencial de clave valor del INI convertido al tipo indicado
        /// </summary>
        /// <param name="section">Nombre de la seccion en la que se buscara (entre corchetes)</param>
        /// <param name="key">Nombre de la llave del valor (se separa por el signo = del valor)</param>
        /// <returns>El valor convertido, o el valor por defecto si no existe</returns>
        public T IniReadRawValue<T>(string section, string key, T defaultValue)
        {
            var res = this.IniReadRawValue(section, key);
            Type tipo = typeof(T);
            // Missing and empty values both give defaultValue.
            if (String.IsNullOrEmpty(res)) return defaultValue;
            // Only "1", "true" and "True" count as true; "TRUE", "yes" and anything else become
            // false.
            if (tipo == typeof(Boolean))
            {
                switch (res)
                {
                    case "1":
                        res = "true";
                        break;
                    case "true":
                        res = "true";
                        break;
                    case "True":
                        res = "true";
                        break;
                    default:
                        res = "false";
                        break;
                }
            }
            return (T) Convert.ChangeType(res, tipo);
        }
	}
}
