/*
 * Reads a delimited text source one record at a time. SetDataSource opens or takes a reader and
 * resets state, each Read pulls one logical record through leerFila, which splits on
 * ColumnDelimiter and honours TextQualifier quoting, and the indexers then look values up in the
 * current record. When FirstRowHasHeader is set, the first Read consumes the header row so names
 * can be resolved. State moves from NoDataSource to Ready, Parsing and Finished, and Close returns
 * it to NoDataSource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GenericParsing
{
    /// <summary>
    /// Lector de ficheros de texto delimitados: una fila por llamada a Read, con los valores por nombre de columna (de la fila de cabecera) o por posición.
    /// Una columna que no existe devuelve null.
    /// </summary>
    public class GenericParser : IDisposable
    {
        private TextReader lector;
        private List<string> cabeceras = new List<string>();
        private List<string> valores = new List<string>();
        private bool cabeceraLeida;

        public GenericParser()
        {
            // Defaults give comma-separated values with double-quote qualifiers; both can be
            // changed before reading.
            ColumnDelimiter = ',';
            TextQualifier = '"';
            State = ParserState.NoDataSource;
        }

        public char ColumnDelimiter { get; set; }

        public char? TextQualifier { get; set; }

        public bool FirstRowHasHeader { get; set; }

        public ParserState State { get; private set; }

        public void SetDataSource(string strFileName)
        {
            // Opens the file with the system default encoding, switching to the encoding named by
            // a byte order mark when the file starts with one.
            SetDataSource(new StreamReader(strFileName, Encoding.Default, true));
        }

        public void SetDataSource(TextReader txtReader)
        {
            // Any previous reader is disposed and header and row state cleared, so one parser can
            // be reused for another source.
            if (lector != null) lector.Dispose();
            lector = txtReader;
            cabeceras.Clear();
            valores.Clear();
            cabeceraLeida = false;
            State = ParserState.Ready;
        }

        public bool Read()
        {
            // With no source, after Close or once the end was reached, Read returns false without
            // touching the reader.
            if (lector == null || State == ParserState.Finished || State == ParserState.NoDataSource) return false;
            State = ParserState.Parsing;

            // The header row is consumed only once, on the first Read; a source with no lines at
            // all ends here as Finished.
            if (FirstRowHasHeader && !cabeceraLeida)
            {
                cabeceraLeida = true;
                List<string> cabecera = leerFila();
                if (cabecera == null)
                {
                    State = ParserState.Finished;
                    return false;
                }
                cabeceras = cabecera;
            }

            List<string> fila = leerFila();
            if (fila == null)
            {
                State = ParserState.Finished;
                return false;
            }
            valores = fila;
            return true;
        }

        private List<string> leerFila()
        {
            string linea = lector.ReadLine();
            // Blank lines are skipped entirely, so they never produce an empty record; null means
            // end of input.
            while (linea != null && linea.Length == 0)
                linea = lector.ReadLine();
            if (linea == null) return null;

            List<string> campos = new List<string>();
            StringBuilder actual = new StringBuilder();
            bool entrecomillado = false;
            int i = 0;
            while (true)
            {
                if (i >= linea.Length)
                {
                    // A line end reached inside quotes continues the field on the next physical
                    // line, joined with Environment.NewLine; e.g. lines "a and b",c give the
                    // fields a+NewLine+b and c. If input ends first, the text read so far is kept.
                    if (entrecomillado)
                    {
                        string siguiente = lector.ReadLine();
                        if (siguiente == null) break;
                        actual.Append(Environment.NewLine);
                        linea = siguiente;
                        i = 0;
                        continue;
                    }
                    break;
                }

                char c = linea[i];
                if (entrecomillado)
                {
                    if (c == TextQualifier)
                    {
                        // Inside quotes a doubled qualifier is one literal qualifier and a single
                        // one closes the quoted part. Qualifiers are never copied and quoting can
                        // start mid-field, so ab"c,d"e yields the one field abc,de.
                        if (i + 1 < linea.Length && linea[i + 1] == TextQualifier)
                        {
                            actual.Append(c);
                            i++;
                        }
                        else
                            entrecomillado = false;
                    }
                    else
                        actual.Append(c);
                }
                else if (TextQualifier.HasValue && c == TextQualifier.Value)
                    entrecomillado = true;
                else if (c == ColumnDelimiter)
                {
                    campos.Add(actual.ToString());
                    actual.Clear();
                }
                else
                    actual.Append(c);
                i++;
            }
            // The last field is always added, so a,b, gives three fields with the last one empty.
            campos.Add(actual.ToString());
            return campos;
        }

        public string this[int intColumnIndex]
        {
            // Out-of-range indexes, including -1, return null rather than throwing.
            get { return intColumnIndex >= 0 && intColumnIndex < valores.Count ? valores[intColumnIndex] : null; }
        }

        public string this[string strColumnName]
        {
            // Names are matched case-sensitively against the header; an unknown name, or no header
            // at all, gives index -1 and so null.
            get { return this[cabeceras.FindIndex(x => string.Equals(x, strColumnName, StringComparison.Ordinal))]; }
        }

        public void Close()
        {
            if (lector != null) lector.Dispose();
            lector = null;
            State = ParserState.NoDataSource;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
