/*
 * Short-backed reasons, 0 to 5. undefined is 0 and has no Description, and custom displays as
 * "Manual".
 */
using System.ComponentModel;

namespace Modelo.Entidades
{
    public enum motivoBlacklist : short
    {
        undefined = 0,
        [Description("Manual")] custom = 1,
        [Description("Rebotado (hard)")] hard_bounce = 2,
        [Description("Rebotado (soft)")] soft_bounce = 3,
        [Description("Spam")] spam = 4,
        [Description("Dado de baja")] unsub = 5,
    }

}
