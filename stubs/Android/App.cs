// Stand-in for the Android host (Mono.Android): the activities of Android.App, with only the
// members the game calls and those the host side (Device) needs. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        // the views of the content, found by FindViewById
        readonly List<View> views = new List<View> ();

        public Window Window { get; } = new Window ();

        // host side: the view the screen shows, and whether the activity is in front and running
        public View ContentView { get; private set; }
        public bool IsResumed { get; private set; }

        protected virtual void OnCreate (Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume ()
        {
        }

        protected virtual void OnPause ()
        {
        }

        public bool RequestWindowFeature (WindowFeatures featureId)
        {
            Window.Features.Add (featureId);
            return true;
        }

        /// <summary>
        /// Inflates the layout: each element with an android:id of @+id/X becomes a view of its
        /// tag's Android.Widget class, with the id Resource.Id.X.
        /// </summary>
        public void SetContentView (int layoutResID)
        {
            views.Clear ();
            foreach (var element in XDocument.Load (Resources.Find (layoutResID)).Descendants ()) {
                var id = (string)element.Attribute (android + "id");
                if (id == null || !id.StartsWith ("@+id/"))
                    continue;
                var type = typeof (View).Assembly.GetType ("Android.Widget." + element.Name.LocalName);
                var view = (View)Activator.CreateInstance (type, this);
                view.Id = Resources.GetIdentifier (id.Substring (5), "id", null);
                views.Add (view);
            }
            ContentView = views.FirstOrDefault ();
        }

        /// <summary>
        /// Shows the view, laid out at the display's size.
        /// </summary>
        public void SetContentView (View view)
        {
            views.Clear ();
            views.Add (view);
            ContentView = view;
            view.Layout (Device.WidthPixels, Device.HeightPixels);
        }

        public T FindViewById<T> (int id) where T : View
        {
            return views.OfType<T> ().FirstOrDefault (view => view.Id == id);
        }

        public void StartActivity (Type type)
        {
            Device.Start (type);
        }

        internal void Create ()
        {
            OnCreate (null);
        }

        internal void Resume ()
        {
            if (!IsResumed) {
                IsResumed = true;
                OnResume ();
            }
        }

        internal void Pause ()
        {
            if (IsResumed) {
                IsResumed = false;
                OnPause ();
            }
        }
    }
}
