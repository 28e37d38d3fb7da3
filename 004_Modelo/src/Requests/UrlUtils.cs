/*
 * Accepts only absolute http or https URLs. For image links it tries the URL itself, then folder
 * plus URL, and falls back to the default image.
 */
using System;

namespace Modelo.Requests
{
    public static class UrlUtils
    {
        public static bool IsValidUrl(string url)
        {
            Uri result;
            return Uri.TryCreate(url, UriKind.Absolute, out result) && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        public static string CreaUrlImagen(string url, string imageUrlFolder, string defaultImage)
        {
            if (IsValidUrl(url)) return url;
            if (IsValidUrl(imageUrlFolder + url)) return imageUrlFolder + url;
            return defaultImage;
        }
    }
}
