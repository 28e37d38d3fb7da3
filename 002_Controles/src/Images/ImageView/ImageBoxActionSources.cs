/*
 * Flag set recording whether an image box action came from the user.
 */
using System;

namespace Controles.Images.ImageView {
    [Flags]
    public enum ImageBoxActionSources {
        Unknown = 0,
        User = 1
    }
}
