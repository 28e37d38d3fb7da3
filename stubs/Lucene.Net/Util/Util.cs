// Stand-in for Lucene.Net 3.0.3's Lucene.Net.Util (Version, AttributeSource, IAttribute, Attribute).
using System;
using System.Collections.Generic;
using Lucene.Net.Analysis.Tokenattributes;

namespace Lucene.Net.Util
{
    public enum Version
    {
        LUCENE_20,
        LUCENE_21,
        LUCENE_22,
        LUCENE_23,
        LUCENE_24,
        LUCENE_29,
        LUCENE_30,
        LUCENE_CURRENT
    }

    public interface IAttribute
    {
    }

    public abstract class Attribute : IAttribute
    {
        public abstract void Clear();
    }

    public class AttributeSource
    {
        public class AttributeFactory
        {
            public static readonly AttributeFactory DEFAULT_ATTRIBUTE_FACTORY = new AttributeFactory();

            public virtual Attribute CreateAttributeInstance<T>() where T : IAttribute
            {
                // Only ITermAttribute can be created; any other type throws here, whereas
                // Lucene.Net 3.0.3 finds the implementing class for each attribute interface.
                if (typeof(T) == typeof(ITermAttribute)) return new TermAttribute();
                throw new ArgumentException("Could not find implementing class for " + typeof(T).Name);
            }
        }

        private readonly Dictionary<Type, Attribute> attributes;
        private readonly AttributeFactory factory;

        public AttributeSource() : this(AttributeFactory.DEFAULT_ATTRIBUTE_FACTORY)
        {
        }

        public AttributeSource(AttributeSource input)
        {
            if (input == null) throw new ArgumentException("input AttributeSource must not be null");
            attributes = input.attributes;
            factory = input.factory;
        }

        public AttributeSource(AttributeFactory factory)
        {
            attributes = new Dictionary<Type, Attribute>();
            this.factory = factory;
        }

        public virtual AttributeFactory Factory
        {
            get { return factory; }
        }

        public virtual T AddAttribute<T>() where T : IAttribute
        {
            Attribute att;
            if (!attributes.TryGetValue(typeof(T), out att))
            {
                // Registered under T alone; Lucene.Net 3.0.3 also registers every other attribute
                // interface the instance implements.
                att = factory.CreateAttributeInstance<T>();
                attributes.Add(typeof(T), att);
            }
            return (T)(IAttribute)att;
        }

        public virtual bool HasAttribute<T>() where T : IAttribute
        {
            return attributes.ContainsKey(typeof(T));
        }

        public virtual void ClearAttributes()
        {
            foreach (Attribute att in attributes.Values) att.Clear();
        }
    }
}
