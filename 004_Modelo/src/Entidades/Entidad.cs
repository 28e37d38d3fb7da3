/*
 * Base for entities that compare by concrete type and id, plus two attributes that tie a class to
 * a table name and a property to a column name. The equality operator, both Equals overloads and
 * GetHashCode all key on the same type-and-id pair, so equal entities hash alike.
 */
namespace Modelo.Entidades {
    using System;

    public abstract class Entidad : IEquatable<Entidad> {
        /// <summary>
        /// The setter is internal, so only code in this assembly can assign the id.
        /// </summary>
        public virtual Int32 id { get; internal set; }

        public static Boolean operator ==(Entidad a, Entidad b) {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null) || ReferenceEquals(a, b) && ReferenceEquals(b, null))
                return false;
            // Two objects of different subclasses, both with id 5, are unequal. Two unsaved
            // instances of the same subclass, both with id 0, compare equal.
            return (a.GetType() == b.GetType()) && (a.id == b.id);
        }

        public static Boolean operator !=(Entidad a, Entidad b) {
            return !(a == b);
        }

        public Boolean Equals(Entidad other) {
            return this == other;
        }

        public override bool Equals(Object obj) {
            if (obj is Entidad)
                return Equals((Entidad)obj);
            return false;
        }

        public override Int32 GetHashCode() {
            // For a queryperso with id 7 this hashes the string "queryperso##7".
            return String.Format("{0}##{1}", this.GetType().Name, this.id).GetHashCode();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class EntidadClaseAttribute : Attribute {
        public String Tabla { get; private set; }

        public EntidadClaseAttribute(String tabla) {
            this.Tabla = tabla;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class EntidadCampoAttribute : Attribute {
        public String Nombre { get; private set; }
        /// <summary>
        /// ReadOnly is a named attribute argument and is false unless set.
        /// </summary>
        public Boolean ReadOnly { get; set; }

        public EntidadCampoAttribute(String nombre) {
            this.Nombre = nombre;
        }
    }
}
