/*
 * Dialog fragment that explains why permissions are needed before asking for them. Callers chain
 * AddPermission, SetMessage, SetRequestCode and optionally SetNegativeAction before showing it,
 * and OnCreateDialog reads those fields. Pressing OK passes the collected permissions and request
 * code to the system request, whose result returns to the hosting activity.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.App;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Bellanex.Client.AndroidClient.Dialogs {
    public class PermissionsAlert : AppCompatDialogFragment {
        private readonly List<string> _permissions = new List<string>();
        public PermissionsAlert AddPermission(string permission) {
            _permissions.Add(permission);
            return this;
        }

        public PermissionsAlert SetMessage(string message) {
            _explanation = message;
            return this;
        }

        private int _requestCode;
        public PermissionsAlert SetRequestCode(int requestCode) {
            _requestCode = requestCode;
            return this;
        }

        private string _explanation;

        private System.Action _onPermissionDenied;
        public PermissionsAlert SetNegativeAction(System.Action action) {
            _onPermissionDenied = action;
            return this;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState) {
            // Both the fragment and the dialog are non-cancelable, so back presses and outside
            // taps cannot close it; the user must pick a button.
            Cancelable = false;
            var builder = new AlertDialog.Builder(Activity)
                .SetCancelable(false)
                .SetTitle(Resource.String.permissions_title)
                .SetMessage(_explanation)
                .SetPositiveButton(Resource.String.ok_response, OnPositiveResponse);
            if (_onPermissionDenied != null)
                builder.SetNegativeButton(Resource.String.cancel, OnNegativeResponse);
            return builder.Create();
        }

        private void OnNegativeResponse(object sender, DialogClickEventArgs e) {
            _onPermissionDenied?.Invoke();
        }

        private void OnPositiveResponse(object sender, DialogClickEventArgs e) {
            // The request code lets the hosting activity tell this request apart in its
            // permissions result callback.
            ActivityCompat.RequestPermissions(Activity, _permissions.ToArray(), _requestCode);
            Dismiss();
        }
    }
}
