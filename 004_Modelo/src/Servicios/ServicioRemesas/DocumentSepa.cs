/*
 * Object model that XmlSerializer turns into a SEPA direct debit Document. A Document holds a
 * group header and one or more payment blocks. Each block carries its creditor data and a list of
 * debit transactions with debtor, mandate and remittance details. Optional value-type elements are
 * switched on by Specified flags, alternative elements are chosen by choice identifiers, and
 * repeated elements are written as siblings with no wrapper. Reference properties left null are
 * not written, so callers fill in only what they need.
 */
using System;
using System.Xml.Serialization;

namespace Modelo.Servicios.ServicioRemesas
{
    /// <summary>
    /// Customer direct debit initiation message of the SEPA schemes (ISO 20022 pain.008.001.02),
    /// as XmlSerializer writes it. Amounts, counts and control sums are held as already formatted
    /// text.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    [XmlRoot("Document", Namespace = DocumentSepa.NS, IsNullable = false)]
    public class DocumentSepa
    {
        /// <summary>
        /// Every XmlType and XmlRoot in the file uses this namespace, so changing it changes the
        /// namespace of every element written.
        /// </summary>
        public const string NS = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";
        public CustomerDirectDebitInitiationV02 CstmrDrctDbtInitn { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class CustomerDirectDebitInitiationV02
    {
        public GroupHeader39 GrpHdr { get; set; }
        /// <summary>
        /// Each array entry becomes its own PmtInf element directly under CstmrDrctDbtInitn, and a
        /// null array writes none.
        /// </summary>
        [XmlElement("PmtInf")]
        public PaymentInstructionInformation4[] PmtInf { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class GroupHeader39
    {
        public string MsgId { get; set; }
        /// <summary>
        /// Written as a full dateTime, unlike the date-only fields further down.
        /// </summary>
        public DateTime CreDtTm { get; set; }
        public string NbOfTxs { get; set; }
        public string CtrlSum { get; set; }
        /// <summary>
        /// XmlSerializer writes CtrlSum only when this flag is true, whatever the string holds; the
        /// same rule applies to the payment block's CtrlSum.
        /// </summary>
        [XmlIgnore]
        public bool CtrlSumSpecified { get; set; }
        public PartyIdentification32 InitgPty { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PaymentInstructionInformation4
    {
        public string PmtInfId { get; set; }
        /// <summary>
        /// The enum has a single member, so PmtMtd is always written as DD.
        /// </summary>
        public PaymentMethod2Code PmtMtd { get; set; }
        public string NbOfTxs { get; set; }
        public string CtrlSum { get; set; }
        [XmlIgnore]
        public bool CtrlSumSpecified { get; set; }
        public PaymentTypeInformation20 PmtTpInf { get; set; }
        /// <summary>
        /// DataType "date" writes only the calendar day, with no time part.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime ReqdColltnDt { get; set; }
        public PartyIdentification32 Cdtr { get; set; }
        public CashAccount16 CdtrAcct { get; set; }
        public BranchAndFinancialInstitutionIdentification4 CdtrAgt { get; set; }
        public ChargeBearerType1Code ChrgBr { get; set; }
        /// <summary>
        /// ChrgBr is a value type, so the flag decides whether it appears; left false, no ChrgBr
        /// element is written.
        /// </summary>
        [XmlIgnore]
        public bool ChrgBrSpecified { get; set; }
        public PartyIdentification32 CdtrSchmeId { get; set; }
        /// <summary>
        /// Each transaction becomes a separate DrctDbtTxInf element inside the block.
        /// </summary>
        [XmlElement("DrctDbtTxInf")]
        public DirectDebitTransactionInformation9[] DrctDbtTxInf { get; set; }
    }

    /// <summary>
    /// Enum members serialize by name, so these names are exactly the codes written into the XML.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public enum PaymentMethod2Code { DD }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public enum SequenceType1Code { FRST, RCUR, FNAL, OOFF }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public enum ChargeBearerType1Code { DEBT, CRED, SHAR, SLEV }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PaymentTypeInformation20
    {
        public ServiceLevel8Choice SvcLvl { get; set; }
        public LocalInstrument2Choice LclInstrm { get; set; }
        public SequenceType1Code SeqTp { get; set; }
        /// <summary>
        /// The same rule applies to SeqTp: while this flag is false, no SeqTp element appears.
        /// </summary>
        [XmlIgnore]
        public bool SeqTpSpecified { get; set; }
    }

    /// <summary>
    /// IncludeInSchema false keeps these choice enums out of any generated schema; they only tell
    /// the serializer which element name to use.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS, IncludeInSchema = false)]
    public enum ItemChoiceType4 { Cd, Prtry }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class ServiceLevel8Choice
    {
        /// <summary>
        /// Item is written under the element that ItemElementName names, Cd or Prtry. Left unset,
        /// it defaults to Cd, the first member.
        /// </summary>
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType4 ItemElementName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS, IncludeInSchema = false)]
    public enum ItemChoiceType5 { Cd, Prtry }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class LocalInstrument2Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType5 ItemElementName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PartyIdentification32
    {
        public string Nm { get; set; }
        public PostalAddress6 PstlAdr { get; set; }
        public Party6Choice Id { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PostalAddress6
    {
        public string Ctry { get; set; }
        [XmlElement("AdrLine")]
        public string[] AdrLine { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class Party6Choice
    {
        /// <summary>
        /// The element name follows the runtime type of Item: an OrganisationIdentification4
        /// becomes OrgId and a PersonIdentification5 becomes PrvtId. Any other type fails when
        /// serialized.
        /// </summary>
        [XmlElement("OrgId", typeof(OrganisationIdentification4))]
        [XmlElement("PrvtId", typeof(PersonIdentification5))]
        public object Item { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class OrganisationIdentification4
    {
        [XmlElement("Othr")]
        public GenericOrganisationIdentification1[] Othr { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class GenericOrganisationIdentification1
    {
        public string Id { get; set; }
        public OrganisationIdentificationSchemeName1Choice SchmeNm { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS, IncludeInSchema = false)]
    public enum ItemChoiceType { Cd, Prtry }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class OrganisationIdentificationSchemeName1Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PersonIdentification5
    {
        [XmlElement("Othr")]
        public GenericPersonIdentification1[] Othr { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class GenericPersonIdentification1
    {
        public string Id { get; set; }
        public PersonIdentificationSchemeName1Choice SchmeNm { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS, IncludeInSchema = false)]
    public enum ItemChoiceType1 { Cd, Prtry }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PersonIdentificationSchemeName1Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType1 ItemElementName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class CashAccount16
    {
        public AccountIdentification4Choice Id { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class AccountIdentification4Choice
    {
        /// <summary>
        /// The choice has only one option here, so Item is always written as an IBAN element.
        /// </summary>
        [XmlElement("IBAN")]
        public string Item { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class BranchAndFinancialInstitutionIdentification4
    {
        public FinancialInstitutionIdentification7 FinInstnId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class FinancialInstitutionIdentification7
    {
        public string BIC { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class DirectDebitTransactionInformation9
    {
        public PaymentIdentification1 PmtId { get; set; }
        public ActiveOrHistoricCurrencyAndAmount InstdAmt { get; set; }
        public DirectDebitTransaction6 DrctDbtTx { get; set; }
        public BranchAndFinancialInstitutionIdentification4 DbtrAgt { get; set; }
        public PartyIdentification32 Dbtr { get; set; }
        public CashAccount16 DbtrAcct { get; set; }
        public RemittanceInformation5 RmtInf { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class PaymentIdentification1
    {
        public string EndToEndId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        /// <summary>
        /// Ccy becomes an attribute and Value becomes the element text. For example, Ccy "EUR" with
        /// Value "125.50" writes an InstdAmt carrying Ccy="EUR" and text 125.50, with the amount
        /// string copied exactly as given.
        /// </summary>
        [XmlAttribute]
        public string Ccy { get; set; }
        [XmlText]
        public string Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class DirectDebitTransaction6
    {
        public MandateRelatedInformation6 MndtRltdInf { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class MandateRelatedInformation6
    {
        public string MndtId { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DtOfSgntr { get; set; }
        /// <summary>
        /// DtOfSgntr is written only when this flag is true; otherwise the mandate carries only
        /// MndtId.
        /// </summary>
        [XmlIgnore]
        public bool DtOfSgntrSpecified { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = DocumentSepa.NS)]
    public class RemittanceInformation5
    {
        /// <summary>
        /// Each string in the array becomes its own Ustrd element.
        /// </summary>
        [XmlElement("Ustrd")]
        public string[] Ustrd { get; set; }
    }
}
