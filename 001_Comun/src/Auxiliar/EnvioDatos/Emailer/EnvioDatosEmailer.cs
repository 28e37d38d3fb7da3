/*
 * Collects a batch of email recipients and answers queries over it; each item has a company
 * number, a recipient id and a dictionary of template entity keys. Items are added one by one to a
 * list kept in the base Datos, which the constructor creates and the other members assume exists.
 * The parameterless Obtener methods check that the batch is non-empty and single-company, then
 * delegate to overloads taking a company number. ObtenerClaves picks one of these by module and
 * turns the key arrays into codigosCampana values. Recipient lookups remove duplicates with
 * DatosEnvioEmailerItemComparer.
 */
using Modelo.Correo;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using static Modelo.Correo.AuxiliarCorreo;

namespace Comun.Auxiliar.EnvioDatos.Emailer
{
    [DataContract]
    public class EnvioDatosEmailer : EnvioDatosBase
    {

        private int? idConsulta = null;

        [DataMember]
        public new List<EnvioDatosItemEmailer> Datos
        {
            // Datos is stored in the base property and cast back here, so base.Datos must hold
            // this list type; the constructor guarantees that.
            get { return (List<EnvioDatosItemEmailer>)base.Datos; }
            private set { base.Datos = value; }
        }

        [DataMember]
        public int? IdConsulta
        {
            get { return idConsulta; }
            set { idConsulta = value; }
        }

        public int Count
        {
            get
            {
                // A null list counts as empty, so callers can test Count > 0 before touching
                // Datos.
                if (Datos != null) return Datos.Count;
                else return 0;
            }
        }

        public bool DestinatariosDiferentesEmpresas
        {
            get
            {
                if (this.Count == 0)
                    return false;

                // Every item is compared with the first one's company. For companies 3, 3, 5 the
                // third item returns true; for 3, 3, 3 the loop ends and returns false.
                int num = this.Datos.First().Empresa;

                foreach (var item in this.Datos)
                {
                    if (num != item.Empresa)
                        return true;
                }
                return false;
            }
        }

        public EnvioDatosEmailer(Modelo.Entidades.Operador operador, string subnodoplantillas) : base (operador, subnodoplantillas)
        {
            Datos = new List<EnvioDatosItemEmailer>();
        }

        public static EnvioDatosEmailer CreateFromComppressByteArray(byte[] compressByteArray)
        {
            return CreateFromComppressByteArray<EnvioDatosEmailer>(compressByteArray);
        }

        public void AddItem(EnvioDatosItemEmailer datosItem)
        {
            Datos.Add(datosItem);
        }

        public List<int> ObtenerIdDestinatarios()
        {
            // Returns an empty list both for an empty batch and for a batch spread over several
            // companies. Otherwise the first item's company, which all items then share, filters
            // the ids.
            if (this.Count > 0 && !this.DestinatariosDiferentesEmpresas)
                return ObtenerIdDestinatarios(Datos.First().Empresa);
            else
                return new List<int>();
        }

        public List<int> ObtenerIdDestinatarios(int numempresa)
        {
            // Keeps order and duplicates, so a recipient appearing in two items is returned twice.
            List<int> ids = this.Datos.Where(x => x.Empresa == numempresa).Select(y => y.IdDestinatario).ToList();

            return ids;
        }

        public List<KeyValuePair<int, int>> ObtenerIdsExpedientes()
        {
            if (this.Count > 0 && !this.DestinatariosDiferentesEmpresas)
                return ObtenerIdsExpedientes(Datos.First().Empresa);
            else
                return new List<KeyValuePair<int, int>>();
        }

        public List<object[]> ObtenerIdsFacturas()
        {
            if (this.Count > 0 && !this.DestinatariosDiferentesEmpresas)
                return ObtenerIdsFacturas(Datos.First().Empresa);
            else
                return new List<object[]>();
        }

        public List<object[]> ObtenerIdsAdjuntos()
        {
            List<object[]> ids = new List<object[]>();


            // Unlike the other parameterless queries, this one does not check that all items share
            // a company, and every item must carry a Documento key.
            if (this.Count > 0)
            {
                foreach (var item in this.Datos)
                {
                    ids.Add((object[])item.ClavesEntidadesPlantilla[EntidadPlantilla.Documento].valores);
                }
            }

            return ids;
        }

        public List<int> ObtenerIds(EntidadPlantilla eplantilla)
        {
            if (this.Count > 0 && !this.DestinatariosDiferentesEmpresas)
                return ObtenerIds(Datos.First().Empresa, eplantilla);
            else
                return new List<int>();
        }

        public List<object[]> ObtenerIdsFirmaOnline()
        {
            if (this.Count > 0 && !this.DestinatariosDiferentesEmpresas)
                return ObtenerIdsFirmaOnline(Datos.First().Empresa);
            else
                return new List<object[]>();
        }


        /// <summary>
        /// The key is element 1 of the case key and the value is element 2. When both repeat, the
        /// pair is kept once.
        /// </summary>
        public List<KeyValuePair<int, int>> ObtenerIdsExpedientes(int numempresa)
        {
            List<KeyValuePair<int, int>> ids = new List<KeyValuePair<int, int>>();
            KeyValuePair<int, int> idExpediente;

            foreach (var item in this.Datos)
            {
                // Convert.ToInt32 accepts whatever numeric or string value the key array boxes.
                // The pair is compared by value, so Contains drops repeats: keys (12, 2020), (12,
                // 2020), (12, 2021) yield two pairs.
                idExpediente = new KeyValuePair<int, int>(Convert.ToInt32(((object[])item.ClavesEntidadesPlantilla[EntidadPlantilla.FichaExpediente].valores)[1]),
                    Convert.ToInt32(((object[])item.ClavesEntidadesPlantilla[EntidadPlantilla.FichaExpediente].valores)[2]));

                if (!ids.Contains(idExpediente))
                    ids.Add(idExpediente);
            }
            return ids;
        }

        public List<object[]> ObtenerIdsFacturas(int numempresa)
        {
            List<object[]> ids = new List<object[]>();
            // Every item contributes its Facturas key array as is, with no removal of repeats;
            // ObtenerClaves reads elements 1 to 4 of these arrays.
            foreach (var item in this.Datos)
            {
                ids.Add((object[])item.ClavesEntidadesPlantilla[EntidadPlantilla.Facturas].valores);
            }
            return ids;
        }

        public List<object[]> ObtenerIdsFirmaOnline(int numempresa)
        {
            List<object[]> ids = new List<object[]>();
            foreach (var item in this.Datos)
            {
                var valor = item.ClavesEntidadesPlantilla[EntidadPlantilla.FirmaOnline].valores;
                // Array.Resize copies into a new array one slot longer and rebinds valor, so the
                // key stored on the item keeps its original length. For [a, b, c] the result is
                // [a, b, c, IdDestinatario].
                Array.Resize(ref valor, valor.Length + 1);
                valor[valor.Length - 1] = item.IdDestinatario;
                ids.Add(valor);
            }
            return ids;
        }

        public List<int> ObtenerIds(int numempresa, EntidadPlantilla eplantilla)
        {
            List<int> ids = new List<int>();
            int id;

            // Reads element 1 of the chosen entity's key array from every item, keeping each id
            // once, in order of first appearance.
            foreach (var item in this.Datos)
            {
                id = Convert.ToInt32(((object[])item.ClavesEntidadesPlantilla[eplantilla].valores)[1]);

                if (!ids.Contains(id))
                    ids.Add(id);
            }
            return ids;
        }

        public List<codigosCampana> ObtenerClaves(ModulosControl modulo)
        {
            var res = new List<codigosCampana>();

            // Only the first matching branch runs, and a module matching none of them yields an
            // empty list.
            if (modulo.EsSubmoduloClientes())
            {
                var ids = ObtenerIdDestinatarios();
                foreach (var id in ids) res.Add(new codigosCampana { codigo = id });
            }
            else if (modulo.EsModulo(ModulosControl.Facturas, ModulosControl.FacturasRecibidas))
            {
                var ids = ObtenerIdsFacturas();
                // The direct casts unbox, so elements 1 and 3 must hold a boxed int and element 2
                // a boxed int or null. A null serie becomes an empty string.
                foreach (var id in ids) res.Add(new codigosCampana { codigo = (int)id[1], iyear = (int?)id[2], codsubusu = (int)id[3], serie = id[4]?.ToString() ?? "" });
            }
            else if (modulo == ModulosControl.ControlClientes)
            {
                // The client and supplier modules differ only in which entity's element 1 becomes
                // the code.
                var ids = ObtenerIds(EntidadPlantilla.cliente);
                foreach (var id in ids) res.Add(new codigosCampana { codigo = id });
            }
            else if (modulo == ModulosControl.ControlProveedores)
            {
                var ids = ObtenerIds(EntidadPlantilla.Destinatario);
                foreach (var id in ids) res.Add(new codigosCampana { codigo = id });
            }
            else if (modulo == ModulosControl.Documentacion)
            {
                var ids = ObtenerIdsAdjuntos();
                // Element 1 is the code, 2 the attachment id and 3 the table id, each unboxed
                // directly as int.
                foreach (var id in ids) res.Add(new codigosCampana { codigo = (int)id[1], idAdjunto = (int)id[2], idTabla = (int)id[3] });
            }


            return res;
        }

        /// <summary>
        /// Returns 0 for an empty batch, which the company overloads below treat as no company and
        /// answer with null instead of a list.
        /// </summary>
        int ObtenerPrimerNumEmpresa()
        {
            if (this.Count > 0)
            {
                return this.Datos.First().Empresa;
            }
            else
                return 0;
        }

        public List<EnvioDatosItemEmailer> ObtenerDistintosItemsMismoDestinatario(int idDestinatario)
        {
            int num = this.ObtenerPrimerNumEmpresa();
            return ObtenerDistintosItemsMismoDestinatario(num, idDestinatario);
        }

        public List<EnvioDatosItemEmailer> ObtenerItemDestinatarioExpediente(int idDestinatario, int inumexp, int iyear, EntidadPlantilla eplantilla)
        {
            int num = this.ObtenerPrimerNumEmpresa();
            return ObtenerItemDestinatarioExpediente(num, idDestinatario, inumexp, iyear, eplantilla);
        }

        public List<EnvioDatosItemEmailer> ObtenerItemDestinatarioAdjuntos(int idDestinatario, int idAdjunto, int idTabla)
        {
            int num = this.ObtenerPrimerNumEmpresa();
            return ObtenerItemDestinatarioAdjuntos(num, idDestinatario, idAdjunto, idTabla);
        }

        public List<EnvioDatosItemEmailer> ObtenerItemDestinatario(int idDestinatario, int codigo, EntidadPlantilla eplantilla)
        {
            int num = this.ObtenerPrimerNumEmpresa();
            return ObtenerItemDestinatario(num, idDestinatario, codigo, eplantilla);
        }


        public List<EnvioDatosItemEmailer> ObtenerDistintosItemsMismoDestinatario(int empresa, int idDestinatario)
        {
            if (empresa == 0)
                return null;

            var lres = this.Datos.Where(x => x.Empresa == empresa && x.IdDestinatario == idDestinatario);

            return lres.Distinct(new DatosEnvioEmailerItemComparer()).ToList();
        }

        public List<EnvioDatosItemEmailer> ObtenerItemDestinatarioExpediente(int empresa, int idDestinatario, int inumexp, int iyear, EntidadPlantilla eplantilla)
        {
            if (empresa == 0)
                return null;

            // ContainsKey first skips items without this entity, so only keys that exist are
            // indexed. Elements 1 and 2 must then equal the case number and year.
            var lres = this.Datos.Where(x => x.Empresa == empresa && x.IdDestinatario == idDestinatario && x.ClavesEntidadesPlantilla.ContainsKey(eplantilla) && Convert.ToInt32(((object[])x.ClavesEntidadesPlantilla[eplantilla].valores)[1]) == inumexp && Convert.ToInt32(((object[])x.ClavesEntidadesPlantilla[eplantilla].valores)[2]) == iyear);

            lres = lres ?? new List<EnvioDatosItemEmailer>();

            return lres.Distinct(new DatosEnvioEmailerItemComparer()).ToList();
        }

        public List<EnvioDatosItemEmailer> ObtenerItemDestinatario(int empresa, int idDestinatario, int codigo, EntidadPlantilla eplantilla)
        {
            if (empresa == 0)
                return null;

            // Every item matching company and recipient is indexed for eplantilla, so each such
            // item must carry that key, and its element 1 must equal codigo.
            var lres = this.Datos.Where(x => x.Empresa == empresa && x.IdDestinatario == idDestinatario && Convert.ToInt32(((object[])x.ClavesEntidadesPlantilla[eplantilla].valores)[1]) == codigo);

            return lres.Distinct(new DatosEnvioEmailerItemComparer()).ToList();
        }

        public List<EnvioDatosItemEmailer> ObtenerItemDestinatarioAdjuntos(int empresa, int idDestinatario, int idAdjunto, int idTabla)
        {
            if (empresa == 0)
                return null;

            // The Documento key is matched on elements 2 and 3, the same positions ObtenerClaves
            // reads as attachment id and table id.
            var lres = this.Datos.Where(x => x.Empresa == empresa && x.IdDestinatario == idDestinatario && Convert.ToInt32(((object[])x.ClavesEntidadesPlantilla[EntidadPlantilla.Documento].valores)[2]) == idAdjunto && Convert.ToInt32(((object[])x.ClavesEntidadesPlantilla[EntidadPlantilla.Documento].valores)[3]) == idTabla);

            return lres.Distinct(new DatosEnvioEmailerItemComparer()).ToList();
        }

        public void AddCustomFieldToItem(int itemIndex, string key, string value)
        {
            // Rejects indexes at or past the end. A negative index passes this test and fails in
            // the list indexer instead.
            if (!(itemIndex < Datos.Count)) throw new IndexOutOfRangeException("item fuera de rango");

            EnvioDatosItemEmailer item = Datos[itemIndex];

            // An existing key keeps its first value, and the new one is silently ignored.
            if (!item.CustomFields.ContainsKey(key))
                item.CustomFields.Add(key, value);
        }

        public void AddCustomFieldToAllItems(string key, string value)
        {
            for (int i = 0; i < Datos.Count; i++)
            {
                AddCustomFieldToItem(i, key, value);
            }
        }

    }

    public class DatosEnvioEmailerItemComparer : IEqualityComparer<EnvioDatosItemEmailer>
    {
        public bool Equals(EnvioDatosItemEmailer x, EnvioDatosItemEmailer y)
        {
            // Two items match when company, recipient and key dictionaries agree. SequenceEqual
            // compares entries pairwise in enumeration order, so equal entries held in a different
            // order do not match.
            return x.Empresa == y.Empresa && x.IdDestinatario == y.IdDestinatario && x.ClavesEntidadesPlantilla.SequenceEqual(y.ClavesEntidadesPlantilla);
        }

        public int GetHashCode(EnvioDatosItemEmailer obj)
        {
            // The hash is that of the item's Json.NET text, so Distinct calls Equals only for
            // items whose serialized form hashes alike.
            string serializeObj = JsonHelper<EnvioDatosItemEmailer>.SerializeWithJsonNet(obj);
            return serializeObj.GetHashCode();
        }
    }

    public class EnvioDatosItemEmailer : EnvioDatosItemBase
    {
        public EnvioDatosItemEmailer(int numempresa, int icodcli, Dictionary<EntidadPlantilla, Modelo.Entidades.KeyManager.Key> clavesEntPlan) : base(numempresa, icodcli, clavesEntPlan)
        {
        }
    }
}
