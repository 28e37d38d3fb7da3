/*
 * Represents a record key as parallel arrays of field names and values, and turns it into a SQL
 * WHERE fragment plus a matching parameter list. Key<T> takes its field names from T's primary key
 * attributes, so callers pass only the values. ConvertToKey and ConvertToGenericKey move between
 * the typed and untyped forms, carrying T in the tipo field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades.KeyManager
{
    public class Key : IEnumerable<KeyValuePair<string, object>>
    {
        protected readonly string[] campos;
        /// <summary>
        /// Readonly fixes only the array reference; its elements can still be changed, and the
        /// conversions below share the same arrays.
        /// </summary>
        public readonly object[] valores;
        protected readonly Type tipo;

        public Key(string[] campos, object[] valores)
        {
            // Both arrays are required and must have the same length, since fields and values pair
            // by position.
            if (campos == null || valores == null || campos.Length != valores.Length)
                throw new ArgumentException("El número de campos y valores de la clave no coincide");
            this.campos = campos;
            this.valores = valores;
        }

        public Key(string[] campos, object[] valores, Type tipo) : this(campos, valores)
        {
            this.tipo = tipo;
        }

        /// <summary>
        /// The Key&lt;T&gt; of the entity this key was made from; the key itself if it was built without one.
        /// </summary>
        public Key ConvertToGenericKey()
        {
            if (tipo == null)
                return this;
            // Builds Key<tipo> through its (string[], object[]) constructor with the same arrays,
            // so the result lists the same fields and values.
            return (Key)typeof(Key<>).MakeGenericType(tipo).GetConstructor(new[] { typeof(string[]), typeof(object[]) }).Invoke(new object[] { campos, valores });
        }

        public object this[string campo]
        {
            get
            {
                // Finds the first field matching without regard to case. An unknown name throws
                // KeyNotFoundException rather than returning null.
                int posicion = Array.FindIndex(campos, x => string.Equals(x, campo, StringComparison.OrdinalIgnoreCase));
                if (posicion < 0)
                    throw new KeyNotFoundException(campo);
                return valores[posicion];
            }
        }

        public int getInt(string campo)
        {
            // Convert.ToInt32 turns a null value into 0 and throws when the value can't be
            // converted.
            return Convert.ToInt32(this[campo]);
        }

        public string getString(string campo)
        {
            return Convert.ToString(this[campo]);
        }

        public DateTime getDate(string campo)
        {
            return Convert.ToDateTime(this[campo]);
        }

        public string CreateWhere()
        {
            // With fields Codigo and linea this gives "Codigo = @Codigo AND linea = @linea"; the
            // names go in unquoted.
            return string.Join(" AND ", campos.Select(x => string.Format("{0} = @{0}", x)).ToArray());
        }

        public List<Parametro> CreateParams()
        {
            // Makes one Parametro per field, named after it and in the same order as the
            // placeholders from CreateWhere.
            return this.Select(x => new Parametro(x.Key, x.Value)).ToList();
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            for (int i = 0; i < campos.Length; i++)
                yield return new KeyValuePair<string, object>(campos[i], valores[i]);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Key<T> : Key
    {
        public Key(string[] campos, object[] valores) : base(campos, valores)
        {
        }

        /// <summary>
        /// Values must follow PrimaryKeyOrder. For example, Key&lt;PersXadj&gt;(5, 1, fecha) pairs
        /// 5 with Codigo and 1 with linea, and a wrong count throws ArgumentException.
        /// </summary>
        public Key(params object[] valores) : base(EntidadesReflector.ObtenerCamposClave(typeof(T)), valores)
        {
        }

        public Key ConvertToKey()
        {
            // Records typeof(T) so that ConvertToGenericKey can later rebuild this same Key<T>.
            return new Key(campos, valores, typeof(T));
        }
    }
}
