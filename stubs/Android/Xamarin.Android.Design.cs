// Stands in for Xamarin.Android.Design: the base of the layout classes (namespace Binding) that the Xamarin build generates.
using System;
using Android.App;
using Android.Views;

namespace Xamarin.Android.Design
{
    public delegate Java.Lang.Object OnLayoutItemNotFoundHandler(int resourceId, Type expectedViewType);

    public abstract class LayoutBinding
    {
        readonly Activity boundActivity;
        readonly View boundView;
        readonly OnLayoutItemNotFoundHandler onLayoutItemNotFound;

        protected LayoutBinding(Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
        {
            boundActivity = client;
            onLayoutItemNotFound = itemNotFoundHandler;
        }

        protected LayoutBinding(View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
        {
            boundView = client;
            onLayoutItemNotFound = itemNotFoundHandler;
        }

        protected T FindView<T>(int resourceId, ref T cachedField) where T : View
        {
            if (cachedField != null) return cachedField;
            var view = boundActivity != null ? boundActivity.FindViewById(resourceId) : boundView?.FindViewById(resourceId);
            cachedField = view as T ?? onLayoutItemNotFound?.Invoke(resourceId, typeof(T)) as T;
            return cachedField;
        }
    }
}
