using System;
using System.Linq;
using Controles.PopUp;

namespace Controles
{
    /// <summary>
    /// Tiempo escrito con una máscara de horas y minutos ("00:00"), y segundos si la máscara tiene
    /// un tercer grupo ("00:00:00"). TotalSeconds es null cuando no hay ninguna cifra.
    /// </summary>
    public class TimeTextBox : ColorMaskedTextBox
    {
        public TimeTextBox()
        {
            Mask = "00:00";
        }

        private DateTime _fecha = new DateTime(1899, 12, 30);

        /// <summary>
        /// Horas más altas que se pueden escribir; 0 sin límite.
        /// </summary>
        public int MaximoHoras { get; set; }

        /// <summary>
        /// Con false, un tiempo sin cifras vale 0 en lugar de null.
        /// </summary>
        public bool AceptaNulos { get; set; } = true;

        /// <summary>
        /// La hora escrita sobre la fecha del último valor asignado.
        /// </summary>
        public DateTime? Value
        {
            get
            {
                int? segundos = TotalSeconds;
                if (segundos == null) return null;
                return _fecha.AddSeconds(segundos.Value);
            }
            set
            {
                if (value != null) _fecha = value.Value.Date;
                TotalSeconds = value == null ? (int?)null : (int)value.Value.TimeOfDay.TotalSeconds;
            }
        }

        public int? TotalSeconds
        {
            get
            {
                string[] partes = Text.Split(':');
                if (!partes.Any(p => p.Any(char.IsDigit))) return AceptaNulos ? (int?)null : 0;
                int total = 0;
                int[] factores = { 3600, 60, 1 };
                for (int i = 0; i < partes.Length && i < factores.Length; i++)
                {
                    int valor;
                    int.TryParse(partes[i].Trim(), out valor);
                    total += valor * factores[i];
                }
                return total;
            }
            set
            {
                if (value == null)
                {
                    Text = string.Empty;
                    return;
                }
                string[] grupos = (Mask ?? "00:00").Split(':');
                int segundos = Math.Abs(value.Value);
                int[] partes = { segundos / 3600, (segundos % 3600) / 60, segundos % 60 };
                Text = string.Join(":", grupos.Select((g, i) => partes[Math.Min(i, 2)].ToString().PadLeft(g.Length, '0')));
            }
        }
    }
}
