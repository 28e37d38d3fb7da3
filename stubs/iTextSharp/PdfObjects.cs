// Stand-in for iTextSharp.text.pdf's object model (PdfObject, PdfName, PdfString, PdfDate,
// PdfDictionary, PdfArray, PdfStream, PRStream, PdfIndirectReference, PRIndirectReference,
// PdfIndirectObject, PdfSignature, PdfICCBased, ICC_Profile): wrappers of iTextSharp.LGPLv2.Core's.
extern alias LGPL;
using System;
using L = LGPL::iTextSharp.text.pdf;

namespace iTextSharp.text.pdf
{
    public class PdfObject
    {
        internal readonly L.PdfObject obj;

        internal PdfObject(L.PdfObject obj)
        {
            this.obj = obj;
        }

        public bool IsStream()
        {
            return obj.IsStream();
        }

        public override string ToString()
        {
            return obj.ToString();
        }

        internal static PdfObject Envolver(L.PdfObject o)
        {
            if (o == null) return null;
            if (o is L.PrStream) return new PRStream((L.PrStream)o);
            if (o is L.PdfStream) return new PdfStream((L.PdfStream)o);
            if (o is L.PdfDictionary) return new PdfDictionary((L.PdfDictionary)o);
            if (o is L.PrIndirectReference) return new PRIndirectReference((L.PrIndirectReference)o);
            if (o is L.PdfIndirectReference) return new PdfIndirectReference((L.PdfIndirectReference)o);
            if (o is L.PdfName) return new PdfName((L.PdfName)o);
            if (o is L.PdfString) return new PdfString((L.PdfString)o);
            if (o is L.PdfArray) return new PdfArray((L.PdfArray)o);
            // Numbers, booleans, nulls and any other kinds come back as a plain PdfObject, unlike
            // iTextSharp, where each keeps its own subclass, so type tests on the result only
            // match the cases listed above.
            return new PdfObject(o);
        }
    }

    public class PdfName : PdfObject
    {
        public static readonly PdfName ADOBE_PPKLITE = new PdfName(L.PdfName.AdobePpklite);
        public static readonly PdfName ALTERNATE = new PdfName(L.PdfName.Alternate);
        public static readonly PdfName AUTHOR = new PdfName(L.PdfName.Author);
        public static readonly PdfName CONTENTS = new PdfName(L.PdfName.Contents);
        public static readonly PdfName CREATIONDATE = new PdfName(L.PdfName.Creationdate);
        public static readonly PdfName CREATOR = new PdfName(L.PdfName.Creator);
        public static readonly PdfName CREATORINFO = new PdfName(L.PdfName.Creatorinfo);
        public static readonly PdfName DESTOUTPUTPROFILE = new PdfName(L.PdfName.Destoutputprofile);
        public static readonly PdfName GTS_PDFA1 = new PdfName(L.PdfName.GtsPdfa1);
        public static readonly PdfName INFO = new PdfName(L.PdfName.Info);
        public static readonly PdfName OUTPUTCONDITIONIDENTIFIER = new PdfName(L.PdfName.Outputconditionidentifier);
        public static readonly PdfName OUTPUTINTENT = new PdfName(L.PdfName.Outputintent);
        public static readonly PdfName OUTPUTINTENTS = new PdfName(L.PdfName.Outputintents);
        public static readonly PdfName PRODUCER = new PdfName(L.PdfName.Producer);
        public static readonly PdfName S = new PdfName(L.PdfName.S);

        internal PdfName(L.PdfName name) : base(name)
        {
        }

        public PdfName(string name) : base(new L.PdfName(name))
        {
        }

        internal L.PdfName Nombre
        {
            get { return (L.PdfName)obj; }
        }

        public override bool Equals(object obj)
        {
            return obj is PdfName && Nombre.Equals(((PdfName)obj).Nombre);
        }

        public override int GetHashCode()
        {
            return Nombre.GetHashCode();
        }
    }

    public class PdfString : PdfObject
    {
        internal PdfString(L.PdfString s) : base(s)
        {
        }

        public PdfString(string value) : base(new L.PdfString(value))
        {
        }

        public PdfString(byte[] bytes) : base(new L.PdfString(bytes))
        {
        }

        public PdfString SetHexWriting(bool hexWriting)
        {
            ((L.PdfString)obj).SetHexWriting(hexWriting);
            return this;
        }
    }

    public class PdfDate : PdfString
    {
        public PdfDate(DateTime d) : base(new L.PdfDate(d))
        {
        }
    }

    public class PdfDictionary : PdfObject
    {
        internal PdfDictionary(L.PdfDictionary d) : base(d)
        {
        }

        public PdfDictionary() : base(new L.PdfDictionary())
        {
        }

        public PdfDictionary(PdfName type) : base(new L.PdfDictionary(type.Nombre))
        {
        }

        internal L.PdfDictionary Dic
        {
            get { return (L.PdfDictionary)obj; }
        }

        public void Put(PdfName key, PdfObject value)
        {
            Dic.Put(key.Nombre, value == null ? null : value.obj);
        }

        public PdfObject Get(PdfName key)
        {
            // Every call wraps the stored value in a new object, so the result is never the same
            // instance that was given to Put, unlike iTextSharp; only PdfName overrides Equals, so
            // compare other values by content.
            return Envolver(Dic.Get(key.Nombre));
        }

        public PdfDictionary GetAsDict(PdfName key)
        {
            L.PdfDictionary d = Dic.GetAsDict(key.Nombre);
            return d == null ? null : new PdfDictionary(d);
        }

        public void Remove(PdfName key)
        {
            Dic.Remove(key.Nombre);
        }
    }

    public class PdfArray : PdfObject
    {
        internal PdfArray(L.PdfArray a) : base(a)
        {
        }

        public PdfArray(PdfObject obj) : base(new L.PdfArray(obj.obj))
        {
        }
    }

    public class PdfStream : PdfDictionary
    {
        internal PdfStream(L.PdfStream s) : base(s)
        {
        }
    }

    public class PRStream : PdfStream
    {
        internal PRStream(L.PrStream s) : base(s)
        {
        }
    }

    public class PdfIndirectReference : PdfObject
    {
        internal PdfIndirectReference(L.PdfIndirectReference r) : base(r)
        {
        }

        public int Number
        {
            get { return ((L.PdfIndirectReference)obj).Number; }
        }
    }

    public class PRIndirectReference : PdfIndirectReference
    {
        internal PRIndirectReference(L.PrIndirectReference r) : base(r)
        {
        }
    }

    public class PdfIndirectObject
    {
        private readonly L.PdfIndirectObject objeto;

        internal PdfIndirectObject(L.PdfIndirectObject objeto)
        {
            this.objeto = objeto;
        }

        public PdfIndirectReference IndirectReference
        {
            // Each read gives a new wrapper, so two reads are not reference-equal.
            get { return new PdfIndirectReference(objeto.IndirectReference); }
        }
    }

    public class PdfSignature : PdfDictionary
    {
        public PdfSignature(PdfName filter, PdfName subFilter) : base(new L.PdfSignature(filter.Nombre, subFilter.Nombre))
        {
        }

        private L.PdfSignature Firma
        {
            get { return (L.PdfSignature)obj; }
        }

        public PdfDate Date
        {
            set { Firma.Date = (L.PdfDate)value.obj; }
        }

        public string Name
        {
            set { Firma.Name = value; }
        }

        public string Reason
        {
            set { Firma.Reason = value; }
        }

        public string Location
        {
            set { Firma.Location = value; }
        }
    }

    public class ICC_Profile
    {
        internal readonly L.IccProfile perfil;

        private ICC_Profile(L.IccProfile perfil)
        {
            this.perfil = perfil;
        }

        public static ICC_Profile GetInstance(byte[] data)
        {
            return new ICC_Profile(L.IccProfile.GetInstance(data));
        }

        public static ICC_Profile GetInstance(System.IO.Stream file)
        {
            return new ICC_Profile(L.IccProfile.GetInstance(file));
        }
    }

    public class PdfICCBased : PdfStream
    {
        public PdfICCBased(ICC_Profile profile) : base(new L.PdfIccBased(profile.perfil))
        {
        }
    }
}
