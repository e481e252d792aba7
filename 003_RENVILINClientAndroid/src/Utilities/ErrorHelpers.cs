using Android.App;
using Bellanex.AccessPoint.WebAPI;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class ErrorHelpers
    {
        /// <summary>
        /// The text to show for an error answered by the web API.
        /// </summary>
        public static string TranslateError(APICommonException exception) =>
            exception.ErrorInfo?.Message ?? Application.Context.GetString(Resource.String.Default_Http_Error);
    }
}
