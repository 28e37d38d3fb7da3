/*
 * Turns each untagged FETCH response raised during an IMAP fetch into a new row of a
 * caller-supplied DataTable. The table and the line number are fixed at construction, and the
 * handler method is attached to the fetch's untagged-response event. Each row gets that line
 * number, the route IMAP, and columns filled from the envelope, flags, date, size, UID and raw
 * header. Failures are logged and that message gets no row.
 */
using Modelo.Conversores;
using Modelo.Logs;
using LumiSoft.Net;
using System;
using System.IO;
using System.Data;
using LumiSoft.Net.IMAP;

namespace Modelo.Correo
{
  public class ParseadorFetchImap
  {
    private DataTable tabla;
    private int lineaImap;

    /// <summary>
    /// The caller owns the table, which must already have every column written below; rows are
    /// added to it in place.
    /// </summary>
    public ParseadorFetchImap(DataTable tabla, int lineaImap)
    {
      this.tabla = tabla;
      this.lineaImap = lineaImap;
    }

    public void m_pImap_Fetch_MessageItems_UntaggedResponse(object sender, EventArgs<IMAP_r_u> e)
    {
      try
      {
        // Other untagged response kinds are ignored.
        if (e.Value is IMAP_r_u_Fetch)
        {
          IMAP_r_u_Fetch iMAP_r_u_Fetch = (IMAP_r_u_Fetch)e.Value;
          DataRow dataRow = this.tabla.NewRow();
          dataRow["marca"] = 0;
          dataRow["lineaimap"] = (object)this.lineaImap;
          dataRow["ruta"] = (object)"IMAP";

          dataRow["destinatario"] = (object)CorreosImap.parseAddresses(iMAP_r_u_Fetch.Envelope.To);

          dataRow["cc"] = (object)CorreosImap.parseAddresses(iMAP_r_u_Fetch.Envelope.Cc);
          dataRow["remitente"] = (object)CorreosImap.parseAddresses(iMAP_r_u_Fetch.Envelope.From);
          dataRow["asunto"] = (object)iMAP_r_u_Fetch.Envelope.Subject != null ? (object)iMAP_r_u_Fetch.Envelope.Subject : (object)"";
          short num1 = 0;
          string str1 = "N";
          bool flag1 = false;
          // Seen gives leido -1 (otherwise 0), Flagged gives prior A (otherwise N), and Answered
          // sets tipo 8, leaving tipo untouched otherwise.
          if (iMAP_r_u_Fetch.Flags.Flags.Contains(IMAP_t_MsgFlags.Seen))
            num1 = (short)-1;
          if (iMAP_r_u_Fetch.Flags.Flags.Contains(IMAP_t_MsgFlags.Answered))
            flag1 = true;
          if (iMAP_r_u_Fetch.Flags.Flags.Contains(IMAP_t_MsgFlags.Flagged))
            str1 = "A";
          dataRow["leido"] = (object)num1;
          dataRow["prior"] = (object)str1;

          if (flag1)
            dataRow["tipo"] = 8;
          dataRow["fecha"] = (object)iMAP_r_u_Fetch.InternalDate.Date;
          DataRow dataRow1 = dataRow;
          // Size is divided by 1000, not 1024: 2048 bytes becomes 2.048, shown as "2.05 kb".
          decimal num2 = (decimal)iMAP_r_u_Fetch.Rfc822Size.Size;
          decimal num3 = new decimal(1000);
          string str2 = (num2 / num3).ToString("f2") + " kb";
          dataRow1["tamano"] = (object)str2;
          dataRow["id"] = (object)iMAP_r_u_Fetch.UID.UID;
          string text = "";
          if (iMAP_r_u_Fetch.Rfc822Header != null)
          {
            using (StreamReader streamReader = new StreamReader(iMAP_r_u_Fetch.Rfc822Header.Stream))
            {
              // Rewinds the header stream, which may already have been read, so the whole header
              // is read.
              iMAP_r_u_Fetch.Rfc822Header.Stream.Position = 0L;
              text = streamReader.ReadToEnd();
            }
          }
          text = text ?? "";

          string str3 = Cadenas.buscarCadena(text, "Content-Type: ", ";", 0);
          // Only an exact multipart/mixed match counts as having attachments.
          if (str3 == "multipart/mixed")
            dataRow["adjuntos"] = (object)1;
          else
            dataRow["adjuntos"] = (object)0;

          string str4 = Cadenas.buscarCadena(text, "X-Priority: ", 1, 0);
          if (str4 != null)
          {
            // X-Priority 1 gives A and 5 gives B; any other value leaves prioridad unset.
            if (str4 == "1")
            {
              dataRow["prioridad"] = (object)"A";
            }
            else if (str4 == "5")
              dataRow["prioridad"] = (object)"B";
          }
          // Inserting at index 0 puts each newly fetched message above those already in the table.
          this.tabla.Rows.InsertAt(dataRow, 0);
        }
      }
      catch (Exception ex)
      {
        // The row is added only as the last step, so an exception leaves no partial row.
        LogManager.RecordError("m_pImap_Fetch_MessageItems_UntaggedResponse : " + ex.ToString());
      }
    }
  }
}
